/*
 * Holds everything one SMTP send needs; MainWindow fills it from the chosen account and text
 * boxes, then sets To for each recipient.
 */
namespace EmailBatchSend
{
    /// <summary>
    /// 一封邮件的发件人、服务器与内容
    /// </summary>
    public class EmailInfoEntity
    {
        /// <summary>
        /// Used both as the sender address and as the user name of the SMTP credentials.
        /// </summary>
        public string From { get; set; }
        public string DisplayName { get; set; }
        public string Host { get; set; }
        public string Pwd { get; set; }
        public string To { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
    }
}
