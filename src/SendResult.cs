/*
 * Holds the progress and result texts of a send run as bindable state. Each setter stores the
 * value and raises PropertyChanged with its property's name, so bound controls refresh on every
 * assignment, even when the value is unchanged.
 */
using System.Windows;
using System.ComponentModel;
using System.Timers;
namespace EmailBatchSend
{
    /// <summary>
    /// 进度条显示状态值
    /// </summary>
    internal class SendResult:INotifyPropertyChanged
    {
        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region ProgressBarNumShow
        private string _progressBarNumShow = string.Empty;

        public string ProgressBarNumShow
        {
            get { return _progressBarNumShow; }
            set {
                _progressBarNumShow = value;
                // The string passed must match the property name exactly; with a mismatch,
                // bindings to this property would not refresh.
                this.OnPropertyChanged("ProgressBarNumShow");
            }
        }

        #endregion

        #region SendResultMes
        private string _sendResultMes = string.Empty;

        public string SendResultMes
        {
            get { return _sendResultMes; }
            set {
                _sendResultMes = value;
                this.OnPropertyChanged("SendResultMes");
            }
        }

        #endregion

        #region SendFailEmails
        private string _sendFailEmails = string.Empty;

        public string SendFailEmails
        {
            get { return _sendFailEmails; }
            set {
                _sendFailEmails = value;
                this.OnPropertyChanged("SendFailEmails");
            }
        }

        #endregion

        #region CurrentSendNum
        /// <summary>
        /// No initializer, so the count starts at zero.
        /// </summary>
        private int _currentSendNum;

        public int CurrentSendNum
        {
            get { return _currentSendNum; }
            set {
                _currentSendNum = value;
                this.OnPropertyChanged("CurrentSendNum");
            }
        }

        #endregion

        #region SendControlIsEnable
        /// <summary>
        /// Starts true so the send controls are usable before any run begins.
        /// </summary>
        private bool _sendControlIsEnabled=true;

        public bool SendControlIsEnabled
        {
            get { return _sendControlIsEnabled; }
            set {
                _sendControlIsEnabled = value;
                this.OnPropertyChanged("SendControlIsEnabled");
            }
        }

        #endregion

        /// <summary>
        /// Shared by all five setters; with no subscriber the event field is null and nothing is
        /// raised.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
