using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace EmailBatchSend
{
    /// <summary>
    /// 发件账号保存在程序目录下的 EmailAccount.xml
    /// </summary>
    internal class Xml_WRHelper
    {
        private static readonly string _filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EmailAccount.xml");

        /// <summary>
        /// Adds the account as a node, making the file when it is missing; false when the file
        /// cannot be written.
        /// </summary>
        public static bool InsertNode(EmailAccount account)
        {
            try
            {
                XDocument _doc = File.Exists(_filePath) ? XDocument.Load(_filePath) : new XDocument(new XElement("EmailAccounts"));
                _doc.Root.Add(new XElement("EmailAccount",
                    new XElement("Email", account.Email),
                    new XElement("Pwd", account.Pwd),
                    new XElement("Smtp", account.Smtp)));
                _doc.Save(_filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// All saved accounts, none when the file does not exist yet.
        /// </summary>
        public static List<EmailAccount> GetAllNodes()
        {
            List<EmailAccount> _accounts = new List<EmailAccount>();
            if (File.Exists(_filePath))
            {
                foreach (XElement _node in XDocument.Load(_filePath).Root.Elements("EmailAccount"))
                {
                    _accounts.Add(new EmailAccount()
                    {
                        Email = (string)_node.Element("Email"),
                        Pwd = (string)_node.Element("Pwd"),
                        Smtp = (string)_node.Element("Smtp")
                    });
                }
            }
            return _accounts;
        }
    }
}
