/*
 * One sending account, as saved to and read back from the account XML file.
 */
namespace EmailBatchSend
{
    /// <summary>
    /// 保存的发件账号
    /// </summary>
    public class EmailAccount
    {
        public string Email { get; set; }
        public string Pwd { get; set; }
        public string Smtp { get; set; }
    }
}
