/*
 * A WPF dialog collects a room temperature and a humidity as raw text. Callers read both through
 * the two properties once the save button accepts them, either after ShowDialog returns true or
 * from the DataAvailable event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace Calman
{
    /// <summary>
    /// Interaction logic for Savedialog.xaml
    /// </summary>
    public partial class Savedialog : Window
    {
        public Savedialog()
        {
            InitializeComponent();
        }
        public event EventHandler DataAvailable;
        protected virtual void OnDataAvailable(EventArgs e)
        {
            // Raising is skipped when nothing is subscribed; the save handler passes null
            // arguments.
            if (DataAvailable != null)
                    DataAvailable(this, e);
            }
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Closing this way leaves DialogResult unset, so a ShowDialog caller gets false.
            base.Close();
        }

        public string RoomTemperature
        {
            get
            {
                return txt_roomtemp.Text;
            }
            set
            {
                txt_roomtemp.Text = value;

            }
        }
        public string Humidity
        {
            get
            {
                return txt_humidity.Text;
            }
            set
            {
                txt_humidity.Text = value;

            }
        }

        private void Btn_save_Click(object sender, RoutedEventArgs e)
        {
            // Only emptiness is checked, so whitespace or non-numeric text passes through as
            // typed.
            if(txt_humidity.Text != "" && txt_roomtemp.Text != "")
            {
                // On a window opened with ShowDialog, setting DialogResult also closes it; the
                // event is raised after that.
                this.DialogResult = true;
                OnDataAvailable(null);
            }
            else
            {
               MessageBox.Show("Enter the Room Temperature And Humudity", "Calman", MessageBoxButton.OK, MessageBoxImage.Question);
            }
           
        }
    }
}
