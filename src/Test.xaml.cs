/*
 * Drives two progress bars from 0 to 100 in steps of 10, each in a different way. progressBar1 has
 * a Message object as its DataContext, and a background thread updates it. progressBar2 is set
 * directly inside its click handler. A third button centers and shows wrapPanel1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;

namespace EmailBatchSend
{
    /// <summary>
    /// Test.xaml 的交互逻辑
    /// </summary>
    public partial class Test : Window
    {
        /// <summary>
        /// Both loops use this as bar maximum and end value; with a step of 10 they make 11
        /// updates, about 11 seconds at one second each.
        /// </summary>
        private const int _sum = 100;
        private Message _mes = null;
        private Thread _thread=null;
        public Test()
        {
            InitializeComponent();

            _mes = new Message();
            // DoWork never touches progressBar1 itself; it only sets _mes.Value, the object given
            // here as the bar's DataContext.
            progressBar1.DataContext = _mes;
        }


        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // One worker at a time: DoWork ends by aborting _thread, which must be its own thread.
            if (_thread != null && _thread.IsAlive)
            {
                return;
            }
            progressBar1.Maximum = _sum;
            _thread = new Thread(new ParameterizedThreadStart(DoWork));
            _thread.Start("Starting ");
        }

        private void DoWork(object obj)
        {
            Console.WriteLine(obj);
            for (int i = 0; i <= _sum; i += 10)
            {
                _mes.Value = i;
                Thread.Sleep(1000);
            }
            _thread.Abort();
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            progressBar2.Value = 0d;
            progressBar2.Maximum = _sum;
            // Runs on the thread that raised the click, sleeping one second per step, so the
            // handler returns only after all 11 steps.
            for (int i = 0; i <= _sum; i += 10)
            {
                progressBar2.Value = i;
                Thread.Sleep(1000);
            }
        }

        private void ListBoxItem_Selected(object sender, RoutedEventArgs e)
        {
            
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            wrapPanel1.VerticalAlignment = VerticalAlignment.Center;
            wrapPanel1.HorizontalAlignment = HorizontalAlignment.Center;
            wrapPanel1.Visibility = Visibility.Visible;
        }
    }
    internal class Message : System.ComponentModel.INotifyPropertyChanged
    {
        private double _value = 0;
        public double Value
        {
            get { return _value; }
            set
            {
                // Equal values are skipped, so no PropertyChanged is raised when the same number
                // is set again.
                if (_value == value) return;
                _value = value;
                this.SetPropertyChanged("Value");
            }
        }
        #region INotifyPropertyChanged 成员 
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void SetPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

    }
}
