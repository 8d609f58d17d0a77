using System.Windows;
using System.ComponentModel;
namespace EmailBatchSend
{
    /// <summary>
    /// Wraps one reference-typed value so a binding to PropertyData refreshes whenever it is
    /// reassigned; the class constraint makes the initial value null.
    /// </summary>
    internal class SinglePropertyChanged<T> : INotifyPropertyChanged where T:class
    {
        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region T
        private T _propertyData = default(T);

        public T PropertyData
        {
            get { return _propertyData; }
            set {
                _propertyData = value;
                // Raised on every assignment, including when the same reference is set again.
                this.OnPropertyChanged("PropertyData");
            }
        }

        #endregion


        private void OnPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
