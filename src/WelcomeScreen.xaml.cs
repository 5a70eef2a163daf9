/*
 * Shows a splash window whose progress bar advances by 20 each second on a dispatcher timer. After
 * five ticks it stops the timer, hides itself and opens the login dialog modally.
 */
using System.Windows;
using System.Windows.Threading;
using System;

namespace Calman
{
    /// <summary>
    /// Interaction logic for WelcomeScreen.xaml
    /// </summary>
    public partial class WelcomeScreen : Window
    {
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();
        private int progress = 0;

        public WelcomeScreen()
        {
            InitializeComponent();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();
        }
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            progress += 20;
            Pg_Welcome.Value = progress;
            // Exact equality works because the value steps 20, 40, 60, 80, 100; the fifth tick,
            // about five seconds in, lands here.
            if (Pg_Welcome.Value == 100)
            {
                // Stopped first, because the modal dialog's message loop would keep firing ticks
                // and open further login windows.
                dispatcherTimer.Stop();

                Calman.Login login = new Calman.Login();
                login.Owner = this;
                this.Hide();
                login.ShowDialog();
                // Login closed without logging in: the hidden splash is still the main window.
                if (Application.Current.MainWindow == this)
                    Application.Current.Shutdown();

              

            }
        }
         
        private void Pg_Welcome_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }
    }
}
