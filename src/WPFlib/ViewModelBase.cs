using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Threading;
namespace WPFlib
{
    /// <summary>
    /// Define a ViewModel Base Interface to Keep a Common Interface
    /// 
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        protected ViewModelBase()
        {
            // The dispatcher is captured only when running inside a WPF Application; otherwise
            // CurrentDispatcher stays null.
            if (Application.Current != null && Application.Current.Dispatcher != null) CurrentDispatcher = Application.Current.Dispatcher;
        }
        #endregion

        #region properties
        /// <summary>
        /// the Current thread Dispatcher
        /// </summary>
        protected Dispatcher CurrentDispatcher
        {
            get;
            // Only the constructor sets it, so it always refers to the dispatcher that existed
            // when the view model was created.
            private set;
        }
        #endregion

        #region Interface implement
        /// <summary>
        /// Define a Interface to notify property changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> for the specified property
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers this does nothing. Otherwise the event is raised on the calling
            // thread.
            if (null == PropertyChanged) return;
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Define a Interface to notify request Closed
        /// </summary>
        public event EventHandler RequestClose;
        /// <summary>
        /// Raises the <see cref="RequestClose"/>
        /// </summary>
        public void OnRequestClose()
        {
            if (RequestClose!=null)
            {
                RequestClose(this, EventArgs.Empty);
            }
        }

        #region IsBusy
        /// <summary>
        /// Define a IsBusy property
        /// </summary>
        private bool _isBusy;

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                // No equality check, so PropertyChanged is raised even when the value is
                // unchanged.
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }
        #endregion
        #endregion
    }

}
