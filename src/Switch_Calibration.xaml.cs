namespace Calman
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.VisualBasic;

    /// <summary>
    /// Interaction logic for Switch_Calibration.xaml
    /// </summary>
    public partial class Switch_Calibration
    {
        private OleDbConnection Con;
        private OleDbCommandBuilder CmdBulder;
        private OleDbCommand Commands;
        private DataTable dt = new DataTable();
        private DataSet Tds;
        private DataSet Mds;
        private DataSet Saveds;
        private OleDbDataAdapter da;
        private OleDbDataAdapter Mda;
        private OleDbDataAdapter Saveda;
        private CalibrationTest Test = new CalibrationTest();
        private Calibration_Master Master1 = new Calibration_Master();
        private Calibration_Master Master2 = new Calibration_Master();
        private int HistNo;
        private OleDbDataReader MReader;
        /// <summary>
        /// Initializes a new instance of the <see cref="Switch_Calibration" /> class.
        /// </summary>
        public Switch_Calibration()
        {
            this.InitializeComponent();
            this.Con = new OleDbConnection();
            // This constructor opens the Access file under the user's local application data
            // folder. The tag constructor instead uses the DB_Connect connection string from
            // configuration.
            this.Con.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source= " + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Calman\Calman.mdb;Persist Security Info=False;";
            this.Con.Open();
            this.Closed += (s, ev) => this.Con.Close();
            this.Saveds = new DataSet("Savedatset");
            // The whole Press_Switch table is loaded into Saveds. The command builder creates the
            // insert command that Saveda.Update uses when the new row is saved.
            this.Saveda = new OleDbDataAdapter("Select * from Press_Switch", this.Con);
            this.CmdBulder = new OleDbCommandBuilder(this.Saveda);
            // The connection stays open for the life of the window. Later handlers reopen it only
            // if its state is no longer Open.
            this.Saveda.Fill(this.Saveds, "Press_Switch");
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Switch_Calibration" /> class.
        /// </summary>
        /// <param name="Tagno">The tagno.</param>
        public Switch_Calibration(string Tagno)
        {
            this.InitializeComponent();
            this.Con = new OleDbConnection();
            this.Con.ConnectionString = ConfigurationManager.ConnectionStrings["DB_Connect"].ToString();
            this.Con.Open();
            this.Closed += (s, ev) => this.Con.Close();
            this.Saveds = new DataSet("Savedatset");
            this.Saveda = new OleDbDataAdapter("Select * from Press_Switch", this.Con);
            this.CmdBulder = new OleDbCommandBuilder(this.Saveda);
            this.Saveda.Fill(this.Saveds, "Press_Switch");
            this.txt_tagno.Text = Tagno;
            // Raising LostFocus by hand runs the same tag lookup as leaving the box, so a window
            // opened with a tag arrives with the instrument, range and set points already loaded.
            this.txt_tagno.RaiseEvent(new RoutedEventArgs(LostFocusEvent, this.txt_tagno));
        }
        /// <summary>
        /// Handles the Click event of the Close control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }
        /// <summary>
        /// Handles the TextChanged event of the txt_BFsw1Setat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs" /> instance containing the event data.</param>
        private void txt_BFsw1Setat_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(this.txt_BFsw1Setat.Text, out double reading))
                this.txt_BFsw1ErSetat.Text = string.Format("{0:0.00}", reading - Convert.ToDouble(this.Test.SwitchSetpoint1));
        }
        /// <summary>
        /// Handles the TextChanged event of the txt_BFsw1ReSetat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs" /> instance containing the event data.</param>
        private void txt_BFsw1ReSetat_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The reset error is also measured against the set point, not against a separate reset
            // value. A reset at 4.80 against a 5.00 set point gives -0.20.
            if (double.TryParse(this.txt_BFsw1ReSetat.Text, out double reading))
                this.txt_BFsw1ErReSetat.Text = string.Format("{0:0.00}", reading - Convert.ToDouble(this.Test.SwitchSetpoint1));
        }
        /// <summary>
        /// Handles the TextChanged event of the txt_BFsw2Setat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs" /> instance containing the event data.</param>
        private void txt_BFsw2Setat_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Switch 2 errors use SwitchSetpoint2, which the lookup fills only when the instrument
            // has two switches.
            if (double.TryParse(this.txt_BFsw2Setat.Text, out double reading))
                this.txt_BFsw2ErSetat.Text = string.Format("{0:0.00}", reading - Convert.ToDouble(this.Test.SwitchSetpoint2));
        }
        /// <summary>
        /// Handles the TextChanged event of the txt_BFsw2ReSetat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs" /> instance containing the event data.</param>
        private void txt_BFsw2ReSetat_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(this.txt_BFsw2ReSetat.Text, out double reading))
                this.txt_BFsw2ErReSetat.Text = string.Format("{0:0.00}", reading - Convert.ToDouble(this.Test.SwitchSetpoint2));
        }
        /// <summary>
        /// Handles the TextChanged event of the txt_AFsw1Setat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs" /> instance containing the event data.</param>
        private void txt_AFsw1Setat_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(this.txt_AFsw1Setat.Text, out double reading))
                this.txt_AFsw1ErSetat.Text = string.Format("{0:0.00}", reading - Convert.ToDouble(this.Test.SwitchSetpoint1));
        }
        /// <summary>
        /// Handles the TextChanged event of the txt_AFsw1ReSetat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs" /> instance containing the event data.</param>
        private void txt_AFsw1ReSetat_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(this.txt_AFsw1ReSetat.Text, out double reading))
                this.txt_AFsw1ErReSetat.Text = string.Format("{0:0.00}", reading - Convert.ToDouble(this.Test.SwitchSetpoint1));
        }
        /// <summary>
        /// Handles the TextChanged event of the txt_AFsw2Setat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs" /> instance containing the event data.</param>
        private void txt_AFsw2Setat_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(this.txt_AFsw2Setat.Text, out double reading))
                this.txt_AFsw2ErSetat.Text = string.Format("{0:0.00}", reading - Convert.ToDouble(this.Test.SwitchSetpoint2));
        }
        /// <summary>
        /// Handles the TextChanged event of the txt_AFsw2ReSetat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs" /> instance containing the event data.</param>
        private void txt_AFsw2ReSetat_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (double.TryParse(this.txt_AFsw2ReSetat.Text, out double reading))
                this.txt_AFsw2ErReSetat.Text = string.Format("{0:0.00}", reading - Convert.ToDouble(this.Test.SwitchSetpoint2));
        }
        /// <summary>
        /// Handles the LostFocus event of the txt_BFsw1Setat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void txt_BFsw1Setat_LostFocus(object sender, RoutedEventArgs e)
        {
            // Reformatting the reading to two decimals changes the text, which fires TextChanged
            // again and recomputes the error from the rounded value. For example, 5.126 becomes
            // 5.13 and its error is taken from 5.13.
            if (double.TryParse(this.txt_BFsw1Setat.Text, out double reading))
                this.txt_BFsw1Setat.Text = string.Format("{0:0.00}", reading);
        }
        /// <summary>
        /// Handles the LostFocus event of the txt_BFsw1ReSetat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void txt_BFsw1ReSetat_LostFocus(object sender, RoutedEventArgs e)
        {
            if (double.TryParse(this.txt_BFsw1ReSetat.Text, out double reading))
                this.txt_BFsw1ReSetat.Text = string.Format("{0:0.00}", reading);
        }
        /// <summary>
        /// Handles the LostFocus event of the txt_BFsw2Setat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void txt_BFsw2Setat_LostFocus(object sender, RoutedEventArgs e)
        {
            if (double.TryParse(this.txt_BFsw2Setat.Text, out double reading))
                this.txt_BFsw2Setat.Text = string.Format("{0:0.00}", reading);
        }
        /// <summary>
        /// Handles the LostFocus event of the txt_BFsw2ReSetat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void txt_BFsw2ReSetat_LostFocus(object sender, RoutedEventArgs e)
        {
            if (double.TryParse(this.txt_BFsw2ReSetat.Text, out double reading))
                this.txt_BFsw2ReSetat.Text = string.Format("{0:0.00}", reading);
        }
        /// <summary>
        /// Handles the LostFocus event of the txt_AFsw1Setat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void txt_AFsw1Setat_LostFocus(object sender, RoutedEventArgs e)
        {
            if (double.TryParse(this.txt_AFsw1Setat.Text, out double reading))
                this.txt_AFsw1Setat.Text = string.Format("{0:0.00}", reading);
        }
        /// <summary>
        /// Handles the LostFocus event of the txt_AFsw1ReSetat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void txt_AFsw1ReSetat_LostFocus(object sender, RoutedEventArgs e)
        {
            if (double.TryParse(this.txt_AFsw1ReSetat.Text, out double reading))
                this.txt_AFsw1ReSetat.Text = string.Format("{0:0.00}", reading);
        }
        /// <summary>
        /// Handles the LostFocus event of the txt_AFsw2Setat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void txt_AFsw2Setat_LostFocus(object sender, RoutedEventArgs e)
        {
            if (double.TryParse(this.txt_AFsw2Setat.Text, out double reading))
                this.txt_AFsw2Setat.Text = string.Format("{0:0.00}", reading);
        }
        /// <summary>
        /// Handles the LostFocus event of the txt_AFsw2ReSetat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void txt_AFsw2ReSetat_LostFocus(object sender, RoutedEventArgs e)
        {
            if (double.TryParse(this.txt_AFsw2ReSetat.Text, out double reading))
                this.txt_AFsw2ReSetat.Text = string.Format("{0:0.00}", reading);
        }
        /// <summary>
        /// Handles the Click event of the btn_save control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            // Each save reopens the connection only if it has been closed since the window was
            // created.
            if (this.Con.State != ConnectionState.Open)
                this.Con.Open();
            // The history count comes from a fresh query, so rows saved by earlier clicks in this
            // same window are included.
            var command = new OleDbCommand("Select * from [Press_Switch] where tagno=?", this.Con);
            command.Parameters.AddWithValue("@tagno", this.txt_tagno.Text);
            var dr = command.ExecuteReader();
            if (dr.HasRows)
            {
                // HistNo is the count of earlier Press_Switch rows for this tag plus one. For
                // example, three earlier rows give a HistNo of 4, and no rows gives 1.
                this.HistNo = 0;
                while (dr.Read())
                {
                    this.HistNo += 1;
                }

                this.HistNo += 1;
            }
            else
            {
                this.HistNo = 1;
            }

            dr.Close();
            command.Dispose();
            DataRow dr1 = this.Saveds.Tables["Press_Switch"].NewRow();
            dr1["tagno"] = this.txt_tagno.Text;
            dr1["InstDescription"] = this.Test.InsDesp;
            dr1["InstSlno"] = this.Test.Inssl;
            dr1["Location"] = this.Test.Location;
            dr1["InstMake"] = this.Test.Insmake;
            // Range fields are stored as text in the form "low TO high unit", built from the
            // values loaded by the tag lookup.
            dr1["CALRANGE"] = this.Test.LoCal + " TO " + this.Test.HiCal + " " + this.Test.CalUnit;
            dr1["INPRANGE"] = this.Test.Loip + " TO " + this.Test.Hiip + " " + this.Test.IPUnit;
            dr1["OPRANGE"] = this.Test.Loop + " TO " + this.Test.Hiop + " " + this.Test.OPUnit;
            dr1["InstResolution"] = this.Test.Resolution + " " + this.Test.ResolutionScale;
            dr1["InstAccuracy"] = this.Test.Accuracy + " " + this.Test.AccScale;
            // The calibration date is stored as a dd/MM/yyyy string, not as a date value.
            dr1["doc"] = DateAndTime.Now.ToString("dd/MM/yyyy");
            // This call also writes the next due date and calibration date into
            // CalInstrumentDetails. That update runs before the new Press_Switch row is added and
            // saved, so the instrument record changes even if the insert below fails.
            dr1["InstDueDate"] = this.NextCalibrationDateCalculation();
            dr1["InstCalBy"] = this.Test.CalBy;
            dr1["InstApprovedBy"] = this.Test.AppBy;
            // Temperature and humidity are stored as entered with their unit appended, with no
            // numeric check. An empty box is stored as just "°C" or "%".
            dr1["InstTemp"] = this.txt_Roomtemp.Text + "°C";
            dr1["InstHumidity"] = this.txt_Humidity.Text + "%";
            dr1["HistNo"] = this.HistNo;
            dr1["inpunit"] = this.Test.IPUnit;
            dr1["outunit"] = this.Test.OPUnit;
            dr1["IPCDescription"] = this.Master1.MasterDescription;
            dr1["IpCMake"] = this.Master1.MasterManuFacturer;
            dr1["IPCModelNo"] = this.Master1.MasterModelNo;
            dr1["IPCRANGE"] = this.Master1.MasterLvalue + " TO " + this.Master1.MasterHvalue + " " + this.Master1.MasterUnit;
            dr1["IPCCertNo"] = this.Master1.MasterCertificateNo;
            dr1["IPCSLNO"] = this.Master1.MasterSerialNo;
            dr1["IPCACC"] = this.Master1.MasterAccuracy + " " + this.Master1.MasterAccuracyScale;
            dr1["IPCDueDate"] = this.Master1.MasterDnc;
            // Set points are saved as the two-decimal strings produced during lookup. For a
            // one-switch instrument, switch 2 fields hold their default.
            dr1["InstSetPoint1"] = this.Test.SwitchSetpoint1;
            dr1["InstSetPoint2"] = this.Test.SwitchSetpoint2;
            // After-calibration readings and errors go to the plain columns, and
            // before-calibration values go to the Bc-prefixed columns.
            dr1["setat1"] = this.txt_AFsw1Setat.Text;
            dr1["setat2"] = this.txt_AFsw2Setat.Text;
            dr1["resetat1"] = this.txt_AFsw1ReSetat.Text;
            dr1["resetat2"] = this.txt_AFsw2ReSetat.Text;
            dr1["err_set1"] = this.txt_AFsw1ErSetat.Text;
            dr1["err_set2"] = this.txt_AFsw2ErSetat.Text;
            dr1["err_reset1"] = this.txt_AFsw1ErReSetat.Text;
            dr1["err_reset2"] = this.txt_AFsw2ErReSetat.Text;
            dr1["Bcsetat1"] = this.txt_BFsw1Setat.Text;
            dr1["Bcsetat2"] = this.txt_BFsw2Setat.Text;
            dr1["Bcresetat1"] = this.txt_BFsw1ReSetat.Text;
            dr1["Bcresetat2"] = this.txt_BFsw2ReSetat.Text;
            dr1["Bcerr_set1"] = this.txt_BFsw1ErSetat.Text;
            dr1["Bcerr_set2"] = this.txt_BFsw2ErSetat.Text;
            dr1["Bcerr_reset1"] = this.txt_BFsw1ErReSetat.Text;
            dr1["Bcerr_reset2"] = this.txt_BFsw2ErReSetat.Text;
            this.Saveds.Tables["Press_Switch"].Rows.Add(dr1);
            // Update inserts only the newly added row, because rows that came from Fill are
            // unchanged.
            this.Saveda.Update(this.Saveds, "Press_Switch");
            MessageBox.Show("Record Saved", "Calman", MessageBoxButton.OK, MessageBoxImage.Warning);
            // Clearing a reading fires its TextChanged handler, but empty text does not parse, so it
            // is skipped. The error boxes are cleared explicitly, because emptying a reading does not
            // reset its error.
            this.txt_AFsw1Setat.Text = string.Empty;
            this.txt_AFsw2Setat.Text = string.Empty;
            this.txt_AFsw1ReSetat.Text = string.Empty;
            this.txt_AFsw2ReSetat.Text = string.Empty;
            this.txt_AFsw1ErSetat.Text = string.Empty;
            this.txt_AFsw2ErSetat.Text = string.Empty;
            this.txt_AFsw1ErReSetat.Text = string.Empty;
            this.txt_AFsw2ErReSetat.Text = string.Empty;
            this.txt_BFsw1Setat.Text = string.Empty;
            this.txt_BFsw2Setat.Text = string.Empty;
            this.txt_BFsw1ReSetat.Text = string.Empty;
            this.txt_BFsw2ReSetat.Text = string.Empty;
            this.txt_BFsw1ErSetat.Text = string.Empty;
            this.txt_BFsw2ErSetat.Text = string.Empty;
            this.txt_BFsw1ErReSetat.Text = string.Empty;
            this.txt_BFsw2ErReSetat.Text = string.Empty;
            // Clearing the tag box does not reset Test or Master1. The next save without a new
            // lookup still uses the previous instrument's details.
            this.txt_tagno.Text = string.Empty;
            this.txt_range.Text = string.Empty;
            this.txt_set1.Text = string.Empty;
            this.txt_set2.Text = string.Empty;
            this.txt_Roomtemp.Text = string.Empty;
            this.txt_Humidity.Text = string.Empty;
        }
        /// <summary>
        /// Nexts the calibration date calculation.
        /// </summary>
        /// <returns>String Value</returns>
        public string NextCalibrationDateCalculation()
        {
            // The due date starts from now and moves forward by the instrument's period. If
            // CalPeriod matches none of the three strings, the due date stays at today.
            DateTime NexDate = DateAndTime.Now;
            if (this.Test.CalPeriod == "Year(s)")
            {
                // For Year(s) and Month(s), the period is added and then one day is taken off. A
                // one-year period from the 10th of a month gives the 9th of that month the next
                // year.
                NexDate = NexDate.AddYears(Convert.ToInt16(this.Test.PeriodValues));
                NexDate = NexDate.AddDays(-1);
            }
            else if (this.Test.CalPeriod == "Month(s)")
            {
                NexDate = NexDate.AddMonths(Convert.ToInt16(this.Test.PeriodValues));
                NexDate = NexDate.AddDays(-1);
            }
            else if (this.Test.CalPeriod == "Day(s)")
            {
                // For Day(s), the period is added and one day is taken off, as for Year(s) and
                // Month(s). A 30-day period therefore lands 29 days from now.
                NexDate = NexDate.AddDays(Convert.ToInt16(this.Test.PeriodValues));
                NexDate = NexDate.AddDays(-1);
            }

            // The update matches on Instrumenttagno with the tag box text. If the tag matches no
            // row, nothing is updated and no error is raised.
            this.Commands = new OleDbCommand("update [CalInstrumentDetails] set [Next_Calibration_Date]=?,[Date_of_calibration]=? WHERE [Instrumenttagno]=?", this.Con);
            // Only the date part is written to Next_Calibration_Date, while Date_of_calibration
            // gets the full current date and time. The value returned for the Press_Switch row is
            // formatted as dd/MM/yyyy.
            this.Commands.Parameters.AddWithValue("@nextdate", NexDate.Date.ToString());
            this.Commands.Parameters.AddWithValue("@caldate", DateAndTime.Now.ToString());
            this.Commands.Parameters.AddWithValue("@tagno", this.txt_tagno.Text);
            this.Commands.ExecuteNonQuery();
            return NexDate.ToString("dd/MM/yyyy");
        }
        /// <summary>
        /// Handles the Click event of the Btn_Close control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }
        /// <summary>
        /// Handles the LostFocus event of the txt_tagno control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void txt_tagno_LostFocus(object sender, RoutedEventArgs e)
        {
            // An empty tag skips the lookup and the master status check.
            if (this.txt_tagno.Text != string.Empty)
            {
                OleDbCommand cmd = new OleDbCommand();
                if (this.Con.State != ConnectionState.Open)
                    this.Con.Open();
                cmd.Connection = this.Con;
                cmd.CommandText = "Select * from CalInstrumentDetails where Instrumenttagno=?";
                cmd.Parameters.AddWithValue("@tagno", this.txt_tagno.Text);
                // A new adapter and DataSet are built on every lookup, so results from a previous
                // tag do not accumulate in Tds.
                this.da = new OleDbDataAdapter(cmd);
                this.CmdBulder = new OleDbCommandBuilder(this.da);
                this.Tds = new DataSet("TestDataSet");
                this.da.Fill(this.Tds, "CalInstrumentDetails");
                // Instrument values are taken only when exactly one row matches the tag. With zero
                // or several matches, Test and Master1 stay empty, so nothing from an earlier
                // lookup is saved under this tag.
                this.Test = new CalibrationTest();
                this.Master1 = new Calibration_Master();
                if (this.Tds.Tables["CalInstrumentDetails"].Rows.Count == 1)
                {
                    this.Test.InsDesp = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["description"].ToString();
                    this.Test.Inssl = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["Instrumentsl"].ToString();
                    this.Test.Insmake = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["make"].ToString();
                    // Ranges are parsed as Int16, so a stored range with a decimal part or outside
                    // -32768 to 32767 throws here.
                    this.Test.Loip = Convert.ToInt16(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["loip"].ToString());
                    this.Test.Hiip = Convert.ToInt16(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["hiip"].ToString());
                    this.Test.IPUnit = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["Input_Unit"].ToString();
                    this.txt_range.Text = this.Test.Loip + " To " + this.Test.Hiip + " " + this.Test.IPUnit;
                    this.Test.Loop = Convert.ToInt16(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["loop"].ToString());
                    this.Test.Hiop = Convert.ToInt16(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["hiop"].ToString());
                    this.Test.OPUnit = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["Output_Unit"].ToString();
                    this.Test.LoCal = Convert.ToInt16(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["CALIPLORANGE"].ToString());
                    this.Test.HiCal = Convert.ToInt16(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["CALIOHIRANGE"].ToString());
                    this.Test.CalUnit = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["Cal_Unit"].ToString();
                    this.Test.Resolution = float.Parse(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["resolution"].ToString());
                    this.Test.ResolutionScale = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["resolutionunit"].ToString();
                    this.Test.Accuracy = float.Parse(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["accuracy"].ToString());
                    this.Test.AccScale = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["accscale"].ToString();
                    this.Test.Location = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["instlocation"].ToString();
                    this.Test.Ipmtagno = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["ipmtagno"].ToString();
                    this.Test.Opmtagno = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["opmtagno"].ToString();
                    this.Test.InstType = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["instype"].ToString();
                    this.Test.CalBy = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["calby"].ToString();
                    this.Test.AppBy = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["ApprovedBy"].ToString();
                    // PeriodValues is parsed as Int16 and later passed to AddYears, AddMonths or
                    // AddDays, depending on CalPeriod.
                    this.Test.PeriodValues = Convert.ToInt16(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["periodvalues"].ToString());
                    this.Test.CalPeriod = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["Calperiod"].ToString();
                    this.Test.InstStatus = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["Inststatus"].ToString();
                    // The previous calibration date is read as text. The due date calculation does
                    // not use it and always starts from now.
                    this.Test.CalDate = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["Date_of_calibration"].ToString();
                    this.Test.Setpoints = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["setpoints"].ToString();
                    this.Test.NoofSwitches = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["no_switches"].ToString();
                    this.txt_set1.Text = this.Test.SwitchSetpoint1 = string.Format("{0:0.00}", Convert.ToDouble(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["setpoint1"]));
                    // Only the exact string "2" enables the switch 2 boxes. Any other count,
                    // including "02" or blank, disables them.
                    if (this.Test.NoofSwitches == "2")
                    {
                        this.txt_set2.Text = this.Test.SwitchSetpoint2 = string.Format("{0:0.00}", Convert.ToDouble(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["setpoint2"]));
                        this.txt_BFsw2Setat.IsEnabled = true;
                        this.txt_BFsw2ReSetat.IsEnabled = true;
                        this.txt_BFsw2ErSetat.IsEnabled = true;
                        this.txt_BFsw2ErReSetat.IsEnabled = true;
                        this.txt_AFsw2Setat.IsEnabled = true;
                        this.txt_AFsw2ReSetat.IsEnabled = true;
                        this.txt_AFsw2ErSetat.IsEnabled = true;
                        this.txt_AFsw2ErReSetat.IsEnabled = true;
                    }
                    else
                    {
                        this.txt_BFsw2Setat.IsEnabled = false;
                        this.txt_BFsw2ReSetat.IsEnabled = false;
                        this.txt_BFsw2ErSetat.IsEnabled = false;
                        this.txt_BFsw2ErReSetat.IsEnabled = false;
                        this.txt_AFsw2Setat.IsEnabled = false;
                        this.txt_AFsw2ReSetat.IsEnabled = false;
                        this.txt_AFsw2ErSetat.IsEnabled = false;
                        this.txt_AFsw2ErReSetat.IsEnabled = false;
                    }
                    // A blank step count is stored as 0 instead of being parsed.
                    if (this.Tds.Tables["CalInstrumentDetails"].Rows[0]["noofsteps"].ToString() != string.Empty)
                    {
                        this.Test.NoOfPonits = Convert.ToInt16(this.Tds.Tables["CalInstrumentDetails"].Rows[0]["noofsteps"].ToString());
                    }
                    else
                    {
                        this.Test.NoOfPonits = 0;
                    }

                    this.Test.CalOrder = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["ordercal"].ToString();
                    // Sensor type, scale and compensation are read only for these three exact
                    // descriptions. Every other instrument gets "NONE" for all three.
                    if (this.Test.InsDesp == "RTD" || this.Test.InsDesp == "THERMOCOUPLE" || this.Test.InsDesp == "TEMPREATURE TRANSMITTER[RTD INPUT]")
                    {
                        this.Test.SenseType = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["sensortype"].ToString();
                        this.Test.Scale = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["scale"].ToString();
                        this.Test.ComType = this.Tds.Tables["CalInstrumentDetails"].Rows[0]["comptype"].ToString();
                    }
                    else
                    {
                        this.Test.SenseType = "NONE";
                        this.Test.Scale = "NONE";
                        this.Test.ComType = "NONE";
                    }

                    OleDbCommand com = new OleDbCommand();
                    com.CommandText = "Select * from InputStd where ipTagno=?";
                    com.Parameters.AddWithValue("@ipTagno", this.Test.Ipmtagno);
                    com.Connection = this.Con;
                    this.Mda = new OleDbDataAdapter(com);
                    this.Mds = new DataSet("MasterDataSet");
                    this.Mda.Fill(this.Mds, "InputStd");
                    // The reference standard is used only when exactly one InputStd row matches
                    // the instrument's input standard tag.
                    if (this.Mds.Tables["InputStd"].Rows.Count == 1)
                    {
                        this.Master1.MasterTagNo = this.Mds.Tables["InputStd"].Rows[0]["ipTagno"].ToString();
                        this.Master1.MasterSerialNo = this.Mds.Tables["InputStd"].Rows[0]["ipSerialno"].ToString();
                        this.Master1.MasterDescription = this.Mds.Tables["InputStd"].Rows[0]["ipDescription"].ToString();
                        this.Master1.MasterManuFacturer = this.Mds.Tables["InputStd"].Rows[0]["ipManufacturer"].ToString();
                        this.Master1.MasterCertificateNo = this.Mds.Tables["InputStd"].Rows[0]["ipCertno"].ToString();
                        this.Master1.MasterStatus = this.Mds.Tables["InputStd"].Rows[0]["IpInstStatus"].ToString();
                        this.Master1.MasterModelNo = this.Mds.Tables["InputStd"].Rows[0]["IpModelno"].ToString();
                        this.Master1.MasterDoc = this.Mds.Tables["InputStd"].Rows[0]["ipDoC"].ToString();
                        this.Master1.MasterDnc = this.Mds.Tables["InputStd"].Rows[0]["ipDnC"].ToString();
                        this.Master1.MasterComPort = this.Mds.Tables["InputStd"].Rows[0]["comport"].ToString();
                        // SourceRange rows are read by column position. Column 1 is the low value,
                        // 2 the high value, 3 the unit, 4 the accuracy and 5 the accuracy scale,
                        // so reordering the table's columns changes what is read.
                        this.Commands = new OleDbCommand("Select * from SourceRange where ipTagno=?", this.Con);
                        this.Commands.Parameters.AddWithValue("@ipTagno", this.Test.Ipmtagno);
                        this.MReader = this.Commands.ExecuteReader();
                        while (this.MReader.Read())
                        {
                            // Only a range whose unit equals the instrument's input unit is taken.
                            // If several rows match, the last one read wins. If none match,
                            // Master1's range values stay empty.
                            if (this.MReader.GetValue(3).ToString() == this.Test.IPUnit)
                            {
                                this.Master1.MasterLvalue = this.MReader.GetValue(1).ToString();
                                this.Master1.MasterHvalue = this.MReader.GetValue(2).ToString();
                                this.Master1.MasterUnit = this.MReader.GetValue(3).ToString();
                                this.Master1.MasterAccuracy = float.Parse(this.MReader.GetValue(4).ToString());
                                this.Master1.MasterAccuracyScale = this.MReader.GetValue(5).ToString();
                            }
                        }
                        this.MReader.Close();
                    }
                    else
                    {
                        MessageBox.Show("Source Master NotAvaliable", "Calman", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }

                // Master2 is never loaded on this screen, so its status stays as first created.
                // The warning therefore follows Master1's status. This check runs even when the
                // tag lookup found no instrument, and then warns, as Master1 is empty.
                if (this.Master1.MasterStatus != "ONLINE" && this.Master2.MasterStatus != "ONLINE")
                {
                    MessageBox.Show("Master NotAvaliable. To calibrate Please Change the Status of Master to Online and do Calibration", "Calman", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }
    }
}
