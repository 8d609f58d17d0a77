/*
 * Runs the batch send window. The constructor binds the result model to the window and the saved
 * accounts to the account box. The send button checks that an account is chosen and that there are
 * recipients, builds one mail shared by all of them, resets the results and disables the send
 * controls. A worker thread then sends to each address in turn, adds failures to the results and
 * re-enables the controls when the batch ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;

namespace EmailBatchSend
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Shared by the UI thread, which resets it before a batch, and DoWork, which fills in
        /// progress and failures.
        /// </summary>
        private SendResult _sendResult = null;
        private SinglePropertyChanged<List<EmailAccount>> _accounts = null;
        /// <summary>
        /// Built on the UI thread before the worker starts; DoWork overwrites its To for each
        /// recipient, so one object serves the whole batch.
        /// </summary>
        private EmailInfoEntity _emailInfo = null;

        public MainWindow()
        {
            InitializeComponent();

            _sendResult = new SendResult();
            this.DataContext = _sendResult;
            _accounts = new SinglePropertyChanged<List<EmailAccount>>();
            cmbAccount.DataContext = _accounts;
            _accounts.PropertyData = Xml_WRHelper.GetAllNodes();
        }

        /// <summary>
        /// The mail of the chosen account with the title and body; the send test and the batch
        /// fill in To.
        /// </summary>
        private EmailInfoEntity GetEmailInfoEntity()
        {
            // An account must be selected here; btnSend checks SelectedItem before it calls this.
            EmailAccount _account = (EmailAccount)cmbAccount.SelectedItem;
            return new EmailInfoEntity()
            {
                From = _account.Email,
                Pwd = _account.Pwd,
                Host = _account.Smtp,
                Title = txtTitle.Text,
                Body = txtBody.Text
            };
        }

        private void btnAccount_Click(object sender, RoutedEventArgs e)
        {
            EmailAccountManager _manager = new EmailAccountManager();
            _manager.ShowDialog();
            // Reloads from the file after the dialog closes, so accounts added in the manager
            // reach the account box.
            _accounts.PropertyData = Xml_WRHelper.GetAllNodes();
        }

        private void btnSendTest_Click(object sender, RoutedEventArgs e)
        {
            SendTest _sendTest = new SendTest();
            // Passes the method rather than a built mail, so the mail reflects the selection and
            // text at whatever time SendTest calls it.
            _sendTest.GetEmailInfoEntityFun = GetEmailInfoEntity;
            _sendTest.ShowDialog();
        }

        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
            new Test().Show();
        }

        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            // Addresses are split on line breaks and spaces, with empty pieces dropped; "a@x
            // b@y\r\n\r\nc@z" gives three. Duplicates are kept, and each one is sent.
            string[] _emails = txtTo.Text.Split(new char[] { '\r', '\n', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (cmbAccount.SelectedItem == null)
            {
                MessageBox.Show("请选择发件账号！");
            }
            else if (_emails.Length == 0)
            {
                MessageBox.Show("请输入收件人email！");
            }
            else
            {
                _emailInfo = GetEmailInfoEntity();
                progressBar1.Maximum = _emails.Length;
                _sendResult.CurrentSendNum = 0;
                _sendResult.ProgressBarNumShow = string.Empty;
                _sendResult.SendResultMes = string.Empty;
                _sendResult.SendFailEmails = string.Empty;
                // Stays false until DoWork ends the batch, which keeps a second batch from
                // changing _emailInfo while the first still uses it.
                _sendResult.SendControlIsEnabled = false;
                // DoWork runs on a worker thread; the bound controls follow it through _sendResult.
                Thread _thread = new Thread(new ParameterizedThreadStart(DoWork));
                _thread.Start(_emails);
            }
        }

        private void DoWork(object obj)
        {
            string[] _emails = (string[])obj;
            int _failNum = 0;
            for (int i = 0; i < _emails.Length; i++)
            {
                bool isSuc = false;
                try
                {
                    _emailInfo.To = _emails[i];
                    isSuc = EmailHelper.SendEmail(_emailInfo, true);
                }
                catch (Exception)
                {
                    // A malformed address counts as failed, like a refused send.
                }
                if (!isSuc)
                {
                    _failNum++;
                    // Failed addresses build up one per line, in send order.
                    _sendResult.SendFailEmails += _emails[i] + Environment.NewLine;
                }
                // Counts are 1-based after each attempt: for 3 recipients the display runs 1/3,
                // 2/3, 3/3.
                _sendResult.CurrentSendNum = i + 1;
                _sendResult.ProgressBarNumShow = string.Format("{0}/{1}", i + 1, _emails.Length);
            }
            // Successes are the total minus failures: 5 addresses with 2 failures reports 3 and 2.
            _sendResult.SendResultMes = string.Format("发送完成：成功 {0}，失败 {1}", _emails.Length - _failNum, _failNum);
            _sendResult.SendControlIsEnabled = true;
        }
    }
}
