/*
 * A WPF settings dialog fills its port list with the serial ports present when it loads. Its
 * properties expose bandwidth, stabilisation time, port, channel and stabilisation choice as
 * strings read straight from its text boxes and combo boxes. The OK button sets DialogResult true
 * and raises DataAvailable, after which callers read the properties.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
namespace Calman
{
    /// <summary>
    /// Interaction logic for Setting.xaml
    /// </summary>
    public partial class Setting : Window
    {
        public Setting()
        {
            InitializeComponent();
        }
        public event EventHandler DataAvailable;
        protected virtual void OnDataAvailable(EventArgs e)
        {
            if (DataAvailable != null)
                DataAvailable(this, e);
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // Clearing first keeps ports from being listed twice if Loaded fires again.
            cb_port.Items.Clear();
            foreach (string s in SerialPort.GetPortNames())
            {
                cb_port.Items.Add(s);
            }
        }

  
        public string Bandwidth
        {
            get
            {
                return txt_bandwidth.Text;
            }
            set
            {
                txt_bandwidth.Text = value;
          
            }
        }
        public string StableTime
        {
            get
            {
                return txt_stabtime.Text;
            }
            set
            {
                txt_stabtime.Text = value;

            }
        }
        public string ComValue
        {
            get
            {
                // Combo box Text gives the shown selection or typed text, so it need not be one of
                // the listed port names.
                return cb_port.Text;
            }
            set
            {
                cb_port.Text = value;

            }
        }
        public string ChannelSelection
        {
            get
            {
                return cb_channel.Text;
            }
            set
            {
                cb_channel.Text = value;

            }
        }
        public string StabSelection
        {
            get
            {
                return cb_stabtime.Text;
            }
            set
            {
                cb_stabtime.Text = value;

            }
        }

        /// <summary>
        /// Unlike the save dialog, OK accepts every field as is, including empty ones.
        /// </summary>
        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            OnDataAvailable(null); 
        }
    }
}
