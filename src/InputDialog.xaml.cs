using System.Windows;
namespace Calman
{
    /// <summary>
    /// Interaction logic for InputDialog.xaml: asks for one set value; Answer stays null when
    /// cancelled.
    /// </summary>
    public partial class InputDialog : Window
    {
        public InputDialog()
        {
            InitializeComponent();
        }

        public string Answer { get; private set; }

        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            Answer = txt_answer.Text;
            this.DialogResult = true;
        }
    }
}
