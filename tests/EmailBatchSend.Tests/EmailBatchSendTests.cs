/*
 * Checks the mail helper and the account file against a local netDumbster SMTP server. Each test
 * gets a new class instance, so it starts a new server and begins with the account file deleted.
 * The server and the account path are shared across tests, which is why parallel runs are turned
 * off.
 */
using System;
using System.IO;
using netDumbster.smtp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmailBatchSend.Tests
{
    /// <summary>
    /// The mails go to netDumbster on localhost, port 25, the default port that SendEmail uses.
    /// </summary>
    public class EmailBatchSendTests : IDisposable
    {
        /// <summary>
        /// The same path Xml_WRHelper uses, so the tests can reset the account file and block it.
        /// </summary>
        private readonly string _filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EmailAccount.xml");
        private readonly SimpleSmtpServer _server = SimpleSmtpServer.Start(25);

        public EmailBatchSendTests()
        {
            // Every test starts with no account file; File.Delete does nothing when the file is
            // absent.
            File.Delete(_filePath);
        }

        public void Dispose()
        {
            // Frees port 25 for the next test's server.
            _server.Dispose();
        }

        private static EmailInfoEntity NewMail(string to)
        {
            return new EmailInfoEntity()
            {
                From = "sender@localhost",
                DisplayName = "Batch Sender@sender",
                Host = "localhost",
                Pwd = "pwd",
                Title = "Something for you",
                Body = "This is test to yourself!",
                To = to
            };
        }

        [Fact]
        public void AccountCheck_MailsItselfPlainTextAndSavesTheAccount()
        {
            // The one-argument overload sends plain text, which the Content-Type check below
            // confirms.
            Assert.True(EmailHelper.SendEmail(NewMail("sender@localhost")));

            SmtpMessage _mail = Assert.Single(_server.ReceivedEmail);
            Assert.Equal("sender@localhost", _mail.FromAddress.ToString());
            Assert.Equal("sender@localhost", Assert.Single(_mail.ToAddresses).ToString());
            Assert.Equal("Something for you", _mail.Subject);
            Assert.Equal("This is test to yourself!", _mail.MessageParts[0].BodyData);
            Assert.Contains("Content-Type: text/plain", _mail.Data);

            // The constructor removed any earlier file, so this node is the only one read back.
            Assert.True(Xml_WRHelper.InsertNode(new EmailAccount() { Email = "sender@localhost", Pwd = "pwd", Smtp = "localhost" }));
            EmailAccount _account = Assert.Single(Xml_WRHelper.GetAllNodes());
            Assert.Equal("sender@localhost", _account.Email);
            Assert.Equal("pwd", _account.Pwd);
            Assert.Equal("localhost", _account.Smtp);
        }

        [Fact]
        public void TestSend_MailsAnotherAddressAsHtml()
        {
            Assert.True(EmailHelper.SendEmail(NewMail("other@localhost"), true));

            SmtpMessage _mail = Assert.Single(_server.ReceivedEmail);
            Assert.Equal("other@localhost", Assert.Single(_mail.ToAddresses).ToString());
            Assert.Contains("Content-Type: text/html", _mail.Data);
        }

        [Fact]
        public void SendEmail_FalseWhenNoServerAnswers_ThrowsOnMalformedAddress()
        {
            // With the server stopped, the refused connection comes back as false rather than as
            // an exception.
            _server.Stop();
            Assert.False(EmailHelper.SendEmail(NewMail("other@localhost")));
            // "other@" fails when MailAddress is built, before any connection, so the
            // FormatException leaves SendEmail.
            Assert.Throws<FormatException>(() => EmailHelper.SendEmail(NewMail("other@")));
        }

        [Fact]
        public void XmlFile_NoAccountsBeforeItExists_KeepsEarlierAccounts_FalseWhenNotWritable()
        {
            Assert.Empty(Xml_WRHelper.GetAllNodes());

            Assert.True(Xml_WRHelper.InsertNode(new EmailAccount() { Email = "a@localhost" }));
            Assert.True(Xml_WRHelper.InsertNode(new EmailAccount() { Email = "b@localhost" }));
            // The second insert loads the existing file and appends to it, so both accounts
            // remain.
            Assert.Equal(2, Xml_WRHelper.GetAllNodes().Count);
            File.Delete(_filePath);

            // File.Exists is false for a directory, so InsertNode builds a new document, and
            // saving it over the directory path fails, which InsertNode returns as false.
            Directory.CreateDirectory(_filePath);
            try
            {
                Assert.False(Xml_WRHelper.InsertNode(new EmailAccount() { Email = "a@localhost" }));
            }
            finally
            {
                // Otherwise the directory would stay at the account path for later tests.
                Directory.Delete(_filePath);
            }
        }
    }
}
