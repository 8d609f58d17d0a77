using System.Net;
using System.Net.Mail;

namespace EmailBatchSend
{
    /// <summary>
    /// 通过 SMTP 发送邮件
    /// </summary>
    internal class EmailHelper
    {
        public static bool SendEmail(EmailInfoEntity emailInfo)
        {
            return SendEmail(emailInfo, false);
        }

        /// <summary>
        /// True when the server took the mail, false when the SMTP exchange fails; a malformed
        /// address throws.
        /// </summary>
        public static bool SendEmail(EmailInfoEntity emailInfo, bool isBodyHtml)
        {
            using (MailMessage _message = new MailMessage(new MailAddress(emailInfo.From, emailInfo.DisplayName), new MailAddress(emailInfo.To)))
            using (SmtpClient _client = new SmtpClient(emailInfo.Host))
            {
                _message.Subject = emailInfo.Title;
                _message.Body = emailInfo.Body;
                _message.IsBodyHtml = isBodyHtml;
                _client.Credentials = new NetworkCredential(emailInfo.From, emailInfo.Pwd);
                try
                {
                    _client.Send(_message);
                }
                catch (SmtpException)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
