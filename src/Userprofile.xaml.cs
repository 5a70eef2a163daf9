/*
 * Lets the user list, add, edit and delete the user records of the syssecurity table in the
 * application's Access database. BindGrid loads the whole table into a DataSet and shows only the
 * userid and username columns in the grid. A left click on a grid row finds the matching table row
 * and caches its password, prompt and superuser values. The Edit and Add buttons then unlock the
 * input boxes, and Save or Delete writes the change back through the adapter and reloads the grid.
 * Whether the Save button is enabled is how the code tells that an add or edit is in progress.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Userprofile.xaml
    /// </summary>
    public partial class Userprofile : Window
    {
        /// <summary>
        /// One connection, opened in the constructor and closed when the window closes, is shared
        /// by every load and update.
        /// </summary>
        private OleDbConnection Con;
        private OleDbCommand Commands;
        private OleDbCommandBuilder CmdBulder;
        /// <summary>
        /// Replaced on each BindGrid call; its command builder supplies the insert, update and
        /// delete commands that Update needs.
        /// </summary>
        private OleDbDataAdapter da;
        DataSet Tds;

        /// <summary>
        /// False means Save inserts a new row; true means Save overwrites the row at index row.
        /// </summary>
        bool editflag;
        /// <summary>
        /// pass, prompt and superuser hold the values of the last clicked user until the next
        /// click, and Edit copies them into the boxes.
        /// </summary>
        string pass;
        string prompt;
        bool superuser;
        DataView DV;
        /// <summary>
        /// Index into the DataSet's syssecurity rows, not into the grid; -1 means no user is
        /// selected.
        /// </summary>
        int row;
                
        DataTable dt = new DataTable();
        
        public Userprofile()
        {
            InitializeComponent();
            
            //Makes a connection      
            Con = new OleDbConnection();
            // The database file sits in a Calman folder under the current user's local application
            // data folder.
            Con.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source= " + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Calman\Calman.mdb;Persist Security Info=False;";
            Con.Open();
            Closed += (s, ev) => Con.Close();

            // Read only mode. display existing Users
            userDetails.IsReadOnly = true;
            // Must run after the connection is opened, because it reads through Con.
            BindGrid();
            this.txt_useid.IsEnabled = false;
            this.txt_username.IsEnabled = false;
            this.txt_password.IsEnabled = false;
            this.txt_promptword.IsEnabled = false;
            this.Chk_superuser.IsEnabled = false;
            this.btn_add.IsEnabled = true;
            this.btn_edit.IsEnabled = true;
            this.btn_cancel.IsEnabled = false;
            this.btn_save.IsEnabled = false;
            this.btn_delete.IsEnabled = true;
            
        }

        /// <summary>
        /// Rebuilds the DataSet, adapter and command builder each time, so any earlier changes that
        /// were not saved are dropped.
        /// </summary>
        public void BindGrid() 
        {
            dt = new DataTable();    // reset datatable to start again!
            
            OleDbCommand cmd = new OleDbCommand();
            // Reopens the shared connection if it was closed.
            if (Con.State != ConnectionState.Open) Con.Open();
            cmd.Connection = Con;
            cmd.CommandText = "Select * from syssecurity";

            //Makes the data acessible to the data source.
            da = new OleDbDataAdapter(cmd);

            //Enable changes made on the DataSet to be effective in the database.
            CmdBulder = new OleDbCommandBuilder(da);

            Tds = new DataSet("SysDataset");

            //Fill tds with syssecurity
            da.Fill(Tds, "syssecurity");

            // Passing true removes duplicate userid and username pairs, so the grid can have fewer
            // rows than the table and the grid's indices cannot be used on the table directly.
            dt = Tds.Tables[0].DefaultView.ToTable(true, new string[] { "userid", "username" });
            userDetails.ItemsSource = dt.DefaultView;   
            // Every save and delete calls this method, so after either one a user must be clicked
            // again before Edit or Delete will act.
            row = -1;   // the reloaded grid has no selected user

        }
        
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btn_edit_Click(object sender, RoutedEventArgs e)
        {
            if (row < 0) return;   // no user selected
            editflag = true; // edit of user and not an add new user
            this.txt_useid.IsEnabled = true;
            this.txt_password.IsEnabled = true;
            this.txt_username.IsEnabled = true;
            this.txt_promptword.IsEnabled = true;
            this.Chk_superuser.IsEnabled = true;
            this.btn_add.IsEnabled = false;
            this.btn_edit.IsEnabled = false;
            this.btn_cancel.IsEnabled = true;
            this.btn_save.IsEnabled = true;
            this.btn_delete.IsEnabled = false;
            
            // The id and name are read from the table row at index row; the other three fields
            // come from the values cached by the last click.
            txt_useid.Text = Tds.Tables["syssecurity"].Rows[row]["userid"].ToString();
            txt_username.Text = Tds.Tables["syssecurity"].Rows[row]["username"].ToString();
            txt_password.Text = pass;
            txt_promptword.Text = prompt;
            if (superuser==true) {Chk_superuser.IsChecked = true; } else {Chk_superuser.IsChecked = false;}
            
        }

        private void userDetails_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //    1) display all details for desired user so edit form works
            //    2) Allow changes to occur

            DataRowView dr = (DataRowView)userDetails.SelectedItem;
            if (dr == null) return;
            // The click still changes the grid's selection, but row and the cached values stay as
            // they were.
            if (btn_save.IsEnabled) return;   // an add or edit is open: Save must keep its user and boxes
            txt_useid.Text = dr[0].ToString();
            txt_username.Text = dr[1].ToString();
            // Used as a fallback when no table row matches; otherwise the loop below replaces it.
            row = userDetails.SelectedIndex;
            DataRowCollection rows = Tds.Tables["syssecurity"].Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                // Takes the first table row whose userid and username both match. For example,
                // with table rows X/Ann and Y/Bob, clicking Bob sets row to 1.
                if (rows[i]["userid"].ToString() == dr[0].ToString() && rows[i]["username"].ToString() == dr[1].ToString()) { row = i; break; }
            }
            pass = Tds.Tables["syssecurity"].Rows[row]["pass"].ToString();
            
            // Only a stored value whose text is "1" counts as superuser; any other value,
            // including an empty field, gives false.
            if (Tds.Tables["syssecurity"].Rows[row]["superuser"].ToString() == "1") {superuser = true;} else { superuser = false;}

            prompt = Tds.Tables["syssecurity"].Rows[row]["prompt"].ToString();
            
        }

        private void userDetails_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            
        }

        private void btn_ad_Click(object sender, RoutedEventArgs e)
        {
            // The selected row and cached values are kept, but Save ignores them while editflag is
            // false.
            editflag = false; // adding new user
            this.txt_useid.IsEnabled = true;
            this.txt_password.IsEnabled = true;
            this.txt_username.IsEnabled = true;
            this.txt_promptword.IsEnabled = true;
            this.Chk_superuser.IsEnabled = true;
            this.btn_add.IsEnabled = false;
            this.btn_edit.IsEnabled = false;
            this.btn_cancel.IsEnabled = true;
            this.btn_save.IsEnabled = true;
            this.btn_delete.IsEnabled = false;

            txt_useid.Text = "";
            txt_password.Text = "";
            txt_username.Text = "";
            txt_promptword.Text = "";
            Chk_superuser.IsChecked = false;
            
            
        }

        /// <summary>
        /// Only resets the controls; row and the cached user values are unchanged, so Edit can be
        /// pressed again for the same user.
        /// </summary>
        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.txt_useid.IsEnabled = false;
            this.txt_password.IsEnabled = false;
            this.txt_username.IsEnabled = false;
            this.txt_promptword.IsEnabled = false;
            this.Chk_superuser.IsEnabled = false;
            this.btn_add.IsEnabled = true;
            this.btn_edit.IsEnabled = true;
            this.btn_cancel.IsEnabled = false;
            this.btn_save.IsEnabled = false;
            this.btn_delete.IsEnabled = true;
            txt_useid.Text = "";
            txt_password.Text = "";
            txt_username.Text = "";
            txt_promptword.Text = "";
            Chk_superuser.IsChecked = false;
        }

        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            if (editflag == false)     // it;s a new user
            {
                DataRow drUser = Tds.Tables["syssecurity"].NewRow();
                drUser["username"] = txt_username.Text;
                // Passwords are uppercased before they are stored, both here and on edit.
                drUser["pass"] = txt_password.Text.ToUpper();
                drUser["userid"] = txt_useid.Text;
                if (Chk_superuser.IsChecked == true) { drUser["superuser"] = "1"; } else { drUser["superuser"] = "0"; }           
                drUser["prompt"] = txt_promptword.Text;
                
                Tds.Tables["syssecurity"].Rows.Add(drUser);
                // Sends the pending insert to the database, and BindGrid then reloads the table
                // from it.
                da.Update(Tds, "syssecurity");
                BindGrid();
            }
            else              // update changes to existing user
            {
                // Overwrites the row chosen by the last click, since the mouse handler ignores
                // clicks while Save is enabled.
                Tds.Tables["syssecurity"].Rows[row]["userid"] = txt_useid.Text;
                Tds.Tables["syssecurity"].Rows[row]["username"] = txt_username.Text;
                Tds.Tables["syssecurity"].Rows[row]["pass"] = txt_password.Text.ToUpper();
                if (Chk_superuser.IsChecked == true) { Tds.Tables["syssecurity"].Rows[row]["superuser"] = "1"; } else { Tds.Tables["syssecurity"].Rows[row]["superuser"] = "0"; }
                Tds.Tables["syssecurity"].Rows[row]["prompt"] = txt_promptword.Text;

                da.Update(Tds, "syssecurity");
                BindGrid();
            }

            // Back to read-only mode: the boxes are locked and cleared, and only Add, Edit and
            // Delete stay enabled.
            this.txt_useid.IsEnabled = false;
            this.txt_password.IsEnabled = false;
            this.txt_username.IsEnabled = false;
            this.txt_promptword.IsEnabled = false;
            this.Chk_superuser.IsEnabled = false;
            this.btn_add.IsEnabled = true;
            this.btn_edit.IsEnabled = true;
            this.btn_cancel.IsEnabled = false;
            this.btn_save.IsEnabled = false;
            this.btn_delete.IsEnabled = true;
            txt_useid.Text = "";
            txt_password.Text = "";
            txt_username.Text = "";
            txt_promptword.Text = "";
            Chk_superuser.IsChecked = false;

        }

        private void btn_delete_Click(object sender, RoutedEventArgs e)
        {
            if (row < 0) return;   // no user selected
            // Delete only marks the row; the following Update sends the DELETE to the database.
            Tds.Tables["syssecurity"].Rows[row].Delete();
            da.Update(Tds, "syssecurity");
            BindGrid();

            //Reset text boxes
            this.txt_useid.IsEnabled = false;
            this.txt_password.IsEnabled = false;
            this.txt_username.IsEnabled = false;
            this.txt_promptword.IsEnabled = false;
            this.Chk_superuser.IsEnabled = false;
            this.btn_add.IsEnabled = true;
            this.btn_edit.IsEnabled = true;
            this.btn_cancel.IsEnabled = false;
            this.btn_save.IsEnabled = false;
            this.btn_delete.IsEnabled = true;
            txt_useid.Text = "";
            txt_password.Text = "";
            txt_username.Text = "";
            txt_promptword.Text = "";
            Chk_superuser.IsChecked = false;
        }

        
    }
}
