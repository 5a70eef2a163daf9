using System.Windows;

namespace Calman
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml: one button for each screen. Calibration and Switch
    /// Calibration open on the tag in txt_tagno when it holds one.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void btn_calibration_Click(object sender, RoutedEventArgs e)
        {
            (txt_tagno.Text == "" ? new Calibration() : new Calibration(txt_tagno.Text)).Show();
        }

        private void btn_multiple_Click(object sender, RoutedEventArgs e)
        {
            new MultipleCalibration().Show();
        }

        private void btn_switch_Click(object sender, RoutedEventArgs e)
        {
            (txt_tagno.Text == "" ? new Switch_Calibration() : new Switch_Calibration(txt_tagno.Text)).Show();
        }

        private void btn_calreport_Click(object sender, RoutedEventArgs e)
        {
            new CalReport().Show();
        }

        private void btn_switchreport_Click(object sender, RoutedEventArgs e)
        {
            // GetReport compares the type with this exact text.
            new CalReport(txt_tagno.Text, "PRESSURE SWITCH").Show();
        }

        private void btn_instreport_Click(object sender, RoutedEventArgs e)
        {
            new InstrumentReport().Show();
        }

        private void btn_user_Click(object sender, RoutedEventArgs e)
        {
            new Userprofile().Show();
        }
    }
}
