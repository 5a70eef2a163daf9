using System.Windows;

namespace Calman
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml: one button for each screen.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void btn_calibration_Click(object sender, RoutedEventArgs e)
        {
            new Calibration().Show();
        }

        private void btn_multiple_Click(object sender, RoutedEventArgs e)
        {
            new MultipleCalibration().Show();
        }

        private void btn_switch_Click(object sender, RoutedEventArgs e)
        {
            new Switch_Calibration().Show();
        }

        private void btn_calreport_Click(object sender, RoutedEventArgs e)
        {
            new CalReport().Show();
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
