/*
 * Gates the application behind a trial-period check and a username/password check against a local
 * Access database. The constructor opens the shared OleDb connection and reads or creates a
 * registry start date. Either the login button or Enter in the password box then runs the same
 * counting query. A count of exactly one closes the connection, hides this window and makes a new
 * MainWindow the application's main window; any other count leaves the login showing with a
 * message.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Microsoft.VisualBasic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : Window
    {
        /// <summary>
        /// Shared by both login paths; opened in the constructor and closed after a successful
        /// login, so each attempt reopens it when it is not open.
        /// </summary>
        private OleDbConnection Con;
        private OleDbCommandBuilder CmdBulder;
        private DataTable dt = new DataTable();
        private DataSet Tds;
        private OleDbDataAdapter da;
        /// <summary>
        /// dtt holds the stored start date and dtt1 the current time; Temp holds the raw registry
        /// text that dtt is parsed from.
        /// </summary>
        private DateTime dtt, dtt1;
        private string Temp;

        public Login()
        {
            this.InitializeComponent();

            Con = new OleDbConnection();
            // Points at Calman.mdb in a Calman folder under the user's local application data
            // folder, through the ACE OLE DB provider.
            Con.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source= " + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Calman\\Calman.mdb;"
               + "Persist Security Info=False;";             
            Con.Open();         

            // An existing key means the trial period has already started; a missing key marks the
            // first run and is created in the else branch with today's date.
            RegistryKey MyKey1 = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Calman Plus");
            if (MyKey1 != null)
            {
                 Temp = MyKey1.GetValue("Date").ToString();
                        // The '/' in the format stands for the current culture's date separator
                        // both here and where the value is written, so reading and writing agree
                        // while the culture stays the same.
                        dtt = DateTime.ParseExact(Temp, "dd/MM/yyyy", null);
                dtt1 = DateTime.Now;
                // Days counts only whole elapsed days: a start date nine days and some hours ago
                // gives 9, so the message reads 6 Left; at 15 or more the expiry branch runs
                // instead.
                TimeSpan Days = dtt1.Subtract(dtt);
                if (Days.Days >= 15)
                {
                    System.Windows.MessageBox.Show("Software Expired", "Calman Plus", MessageBoxButton.OK, MessageBoxImage.Information);
                    System.Windows.Application.Current.Shutdown();
                }
                else
                {
                    System.Windows.MessageBox.Show((15 - Days.Days) + " Left", "Calman Plus", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else
            {
                RegistryKey MyKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Calman Plus");
                // Stores the first-run date in the same dd/MM/yyyy form that the ParseExact call
                // above expects.
                MyKey.SetValue("Date", DateAndTime.Now.ToString("dd/MM/yyyy"));
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();

        }
       
        /// <summary>
        /// Handles the login button; txt_pass_KeyDown repeats this logic for the Enter key, so a
        /// change to the check has to be made in both.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if ((txt_user.Text != "") && (txt_pass.Password != ""))
            {
                OleDbCommand cmd = new OleDbCommand();                
              
                if (Con.State != System.Data.ConnectionState.Open)
                    Con.Open();
                cmd.Connection = Con;
                // OleDb binds '?' placeholders by position, so the two parameters must be added in
                // this order; their names are not used for matching.
                cmd.CommandText = "Select Count(*) from SysSecurity where username=? and pass=?";
                cmd.Parameters.AddWithValue("@username", txt_user.Text);
                // The entered password is upper-cased before it is compared with the pass column.
                cmd.Parameters.AddWithValue("@pass", txt_pass.Password.ToUpper());
                int n = Convert.ToInt32(cmd.ExecuteScalar());
                // Exactly one matching row is required; zero rows, or duplicate rows with the same
                // username and password, both fall to the invalid message.
                if (n == 1)
                {
                    cmd.Dispose();
                    Con.Close();
                    MainWindow frm = new MainWindow();
                    frm.Owner = this;
                    this.Hide();
                    // Hands the application's main window role to frm, while this hidden login
                    // window stays as its owner.
                    System.Windows.Application.Current.MainWindow = frm;
                    frm.Show();  
                }
                else
                {
                    txt_msg.Text = "Invalid userid and password ";                  
                    cmd.Dispose();
                }
               
            }
            else
            {
                txt_msg.Text = "Enter a Userid and Password";
            }
        }

        private void Button_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
          
        }

        /// <summary>
        /// Acts only on Enter; every other key is ignored.
        /// </summary>
        private void txt_pass_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                if ((txt_user.Text != "") && (txt_pass.Password != ""))
                {
                    OleDbCommand cmd = new OleDbCommand();                   
                  
                    if (Con.State != System.Data.ConnectionState.Open)
                        Con.Open();
                    cmd.Connection = Con;
                    cmd.CommandText = "Select Count(*) from SysSecurity where username=? and pass=?";
                    cmd.Parameters.AddWithValue("@username", txt_user.Text);
                    cmd.Parameters.AddWithValue("@pass", txt_pass.Password.ToUpper());
                    int n = Convert.ToInt32(cmd.ExecuteScalar());
                    if (n == 1)
                    {
                        cmd.Dispose();
                        Con.Close();
                        MainWindow frm = new MainWindow();
                        frm.Owner = this;
                        this.Hide();
                        System.Windows.Application.Current.MainWindow = frm;
                        frm.Show();                       
                    }
                    else
                    {
                        cmd.Dispose();
                        txt_msg.Text = "Invalid userid and password ";                      
                    }
                    
                }
                else
                {
                    txt_msg.Text = "Enter a Userid and Password";
                }
            }
        }

       
    }
}
