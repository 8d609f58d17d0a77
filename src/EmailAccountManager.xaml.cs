/*
 * Registers a sender account from the email and password typed into the window. The click handler
 * checks both fields and derives an SMTP host from the address's domain. It then sends a test
 * message from the address to itself through EmailHelper.SendEmail. The account is then saved with
 * Xml_WRHelper.InsertNode. A send that returns false is only reported and does not stop the save,
 * while a send that throws shows the exception and saves nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace EmailBatchSend
{
    /// <summary>
    /// EmailAccountManager.xaml 的交互逻辑
    /// </summary>
    public partial class EmailAccountManager : Window
    {
        public EmailAccountManager()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            string _email=this.txtEmail.Text.Trim();
            if (string.IsNullOrEmpty(_email))
            {
                MessageBox.Show("请输入email！");
            }
            else
            {
                int pos = _email.IndexOf('@');
                // IndexOf returns -1 when there is no '@' and 0 when the text starts with it; both
                // cases are rejected, so a non-empty part before the '@' is required.
                if (pos <= 0)
                {
                    MessageBox.Show("请输入正确的email！");
                }
                else
                {
                    string _pwd = this.txtPwd.Text.Trim();
                    if (string.IsNullOrEmpty(_pwd))
                    {
                        MessageBox.Show("请输入pwd！");
                    }
                    else
                    {
                        string _shostFromEmail = _email.Substring(pos + 1);
                        string _shostStr = string.Format("smtp.{0}", _shostFromEmail);
                        bool isSuc=false;
                        try
                        {
                            isSuc = EmailHelper.SendEmail(new EmailInfoEntity()
                            {
                                From = _email,
                                DisplayName = "Batch Sender@sender",
                                Host = _shostStr,
                                Body = "    This is test to yourself!   "+DateTime.Now.ToString(),
                                Pwd = _pwd,
                                Title = "Something for you",
                                To = _email
                            });
                        }
                        catch(Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            return;
                        }
                        if (!isSuc)
                        {
                            MessageBox.Show("Send isSuc :"+ isSuc);
                        }

                        isSuc = Xml_WRHelper.InsertNode(new EmailAccount()
                         {
                             Email=_email,
                             Pwd=_pwd,
                             Smtp=_shostStr
                         });
                        MessageBox.Show("InsertNode isSuc :" + isSuc);
                    }

                }
            }
        }
    }
}
