/*
 * Sends one test message to an address typed into the window. The message is built by the
 * GetEmailInfoEntityFun delegate, which the caller must assign before the button is clicked, and
 * only its recipient is replaced.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace EmailBatchSend
{
    /// <summary>
    /// SendTest.xaml 的交互逻辑
    /// </summary>
    public partial class SendTest : Window
    {
        Func<EmailInfoEntity> _GetEmailInfoEntityFun;
        public Func<EmailInfoEntity> GetEmailInfoEntityFun
        {
            get { return _GetEmailInfoEntityFun; }
            set { _GetEmailInfoEntityFun = value; }
        }
        public SendTest()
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
                if (pos <= 0)
                {
                    MessageBox.Show("请输入正确的email！");
                }
                else
                {
                    bool isSuc = false;
                    EmailInfoEntity emailInfo = null;
                    try
                    {
                        // If the delegate was never assigned, Invoke throws a
                        // NullReferenceException, which the catch below reports instead of letting
                        // it escape the handler.
                        emailInfo = GetEmailInfoEntityFun.Invoke();
                        emailInfo.To=_email;
                        isSuc = EmailHelper.SendEmail(emailInfo, true);
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
 
                  // emailInfo is non-null here because any failure in the try block returns early.
                  MessageBox.Show(emailInfo.From+ ",Send isSuc :" +isSuc);
                }
            }
        }
    }
}
