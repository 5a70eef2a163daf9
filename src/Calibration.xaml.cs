/*
 * Runs the calibration window for one instrument, identified by the tag number in txt_tagno. Both
 * constructors open an OLE DB connection to a Calman.mdb file under the user's local application
 * data folder and fill three DataSets from the report table and two reading tables. Each DataSet's
 * adapter has a command builder, so rows added later can be written back with Update. The edit
 * button switches the set-point selection between a locked state and an editable state, and on
 * saving it may delete stored calibration rows and rebuild the grids. The save button writes one
 * report row and then one reading row per grid row, using Test, Master1, Master2, rowc and
 * AfterFlag as they stand at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using System.Data;
using System.Data.OleDb;
using System.IO.Ports;
using System.IO;
using System.Security;
using Ivi.Visa.FormattedIO;
using Ivi.Visa;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Righthand.RealtimeGraph;
using System.Net.Configuration;
using AppConfig = System.Configuration.ConfigurationManager;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Calibration.xaml
    /// </summary>
    public partial class Calibration : Window
    {
        #region Declare Functions

        /// <summary>
        /// Builds the window without a tag number. It opens the database and loads the tables but
        /// does not fill txt_tagno.
        /// </summary>
        public Calibration()
        {
            // Must run before any control field such as af_datagrid or txt_tagno is touched,
            // because it creates those controls.
            InitializeComponent();
            InstAddress = "ASRL11::INSTR";
            Con = new OleDbConnection();
            // The database path is the local application data folder plus Calman\Calman.mdb. If
            // that file is missing, Open throws and the window is never shown.
            Con.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source= " + System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Calman\\Calman.mdb;Persist Security Info=False;";
            Con.Open();

            Saveds = new DataSet("Savedatset");
            // Every column of the table is selected, so the DataSet schema matches the table and
            // NewRow in the save handler gets all the report columns.
            Saveda = new OleDbDataAdapter("Select * from Calpgvg", Con);
            // The builder produces the INSERT command that Saveda.Update uses when the save
            // handler adds a report row. No insert command is set by hand.
            CmdBulder = new OleDbCommandBuilder(Saveda);
            Saveda.Fill(Saveds, "Calpgvg");

            readingbfds = new DataSet("Readingbfdatset");
            readingbfda = new OleDbDataAdapter("Select * from readingbft", Con);
            readingbfbuiler = new OleDbCommandBuilder(readingbfda);
            readingbfda.Fill(readingbfds, "readingbft");

            readingafds = new DataSet("Readingafdatset");
            readingafda = new OleDbDataAdapter("Select * from reading", Con);
            readingafbuilder = new OleDbCommandBuilder(readingafda);
            readingafda.Fill(readingafds, "reading");

            // While EditStatus is true the set-point selection is locked. The first click on the
            // edit-selection button unlocks it.
            EditStatus = true;
            // Each constructor attaches the worker handlers once, so every worker event calls its
            // handler once per window.
            AfterCalWorker.DoWork += new DoWorkEventHandler(AfterCalWorker_DoWork);
            AfterCalWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(AfterCalWorker_RunWorkerCompleted);
            BeforeCalWorker.DoWork += new DoWorkEventHandler(BeforeCalWorker_DoWork);
            BeforeCalWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BeforeCalWorker_RunWorkerCompleted);
            // Both grids are read-only, so their rows change only through code and not by typing
            // in the grid.
            af_datagrid.IsReadOnly = true;
            bf_datagrid.IsReadOnly = true;
        }

        /// <summary>
        /// Same set-up as the parameterless constructor, but it also fills txt_tagno and starts
        /// loading that tag.
        /// </summary>
        public Calibration(string Tagno)
        {
            InitializeComponent();
            InstAddress = "ASRL11::INSTR";
            Con = new OleDbConnection();
            Con.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source= " + System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Calman\\Calman.mdb;Persist Security Info=False;";
            Con.Open();

            Saveds = new DataSet("Savedatset");
            Saveda = new OleDbDataAdapter("Select * from Calpgvg", Con);
            CmdBulder = new OleDbCommandBuilder(Saveda);
            Saveda.Fill(Saveds, "Calpgvg");

            readingbfds = new DataSet("Readingbfdatset");
            readingbfda = new OleDbDataAdapter("Select * from readingbft", Con);
            readingbfbuiler = new OleDbCommandBuilder(readingbfda);
            readingbfda.Fill(readingbfds, "readingbft");

            readingafds = new DataSet("Readingafdatset");
            readingafda = new OleDbDataAdapter("Select * from reading", Con);
            readingafbuilder = new OleDbCommandBuilder(readingafda);
            readingafda.Fill(readingafds, "reading");

            txt_tagno.Text = Tagno;
            // Raising LostFocus by hand runs whatever handler listens for the tag box losing
            // focus, as if the user had typed the tag and tabbed away. That handler runs before
            // EditStatus is set and before the worker handlers are attached.
            txt_tagno.RaiseEvent(new RoutedEventArgs(TextBox.LostFocusEvent, txt_tagno));
            EditStatus = true;
            AfterCalWorker.DoWork += new DoWorkEventHandler(AfterCalWorker_DoWork);
            AfterCalWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(AfterCalWorker_RunWorkerCompleted);
            BeforeCalWorker.DoWork += new DoWorkEventHandler(BeforeCalWorker_DoWork);
            BeforeCalWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BeforeCalWorker_RunWorkerCompleted);
            af_datagrid.IsReadOnly = true;
            bf_datagrid.IsReadOnly = true;
        }

        DataTable dt = new DataTable();

        /// <summary>
        /// Integer-keyed string lists. SetV is emptied when a changed selection is saved in the
        /// non-AUTOMATIC branch.
        /// </summary>
        IDictionary<int, string> SetV = new Dictionary<int, string>();
        IDictionary<int, string> SetV1 = new Dictionary<int, string>();

        private OleDbConnection Con;
        private OleDbCommandBuilder CmdBulder;
        private OleDbCommandBuilder readingbfbuiler;
        private OleDbCommandBuilder readingafbuilder;
        private OleDbCommand Commands;

        private DataSet Tds;
        private DataSet Mds;
        private DataSet Saveds;
        private DataSet readingbfds;
        private DataSet readingafds;

        private OleDbDataAdapter da;
        private OleDbDataAdapter Mda;
        private OleDbDataAdapter Saveda;
        private OleDbDataAdapter readingbfda;
        private OleDbDataAdapter readingafda;

        private OleDbDataReader MReader;

        public ChartValues<ObservableValue> Graph_SetValue { get; set; }
        public ChartValues<ObservableValue> Graph_ReadValue { get; set; }
        public ChartValues<ObservableValue> Graph_SensorValue { get; set; }
        public ChartValues<ObservableValue> Graph_ExpectedValue { get; set; }
        public SeriesCollection SeriesCollection { get; set; }

        DateTime start;
        DateTime last;

        int CurrentRow = 0;
        int HistNo = 0;

        string Calibration_Type;

        string Prevsetpt;
        string prevnoofstep;
        string prevorder;

        string StabSel;
        string SourceCode;
        string MeasuerCode;
        string SetString;
        string recieved_data;
        string InputResolution;
        string OutputResolution;

        /// <summary>
        /// Number of grid rows the save handler writes. Each save loop indexes grid items from 0 to
        /// rowc - 1, so rowc must not exceed the item count of the grid that branch reads.
        /// </summary>
        int rowc = 0;

        bool StopFlag = false;
        bool SetFlag = false;
        float Stab;
        float bandW;
        double stabcounter;
        double MinDev;
        double MaxDev;
        /// <summary>
        /// Mode flag for btn_editselection_Click: true means locked (the next click unlocks), false
        /// means editing (the next click saves).
        /// </summary>
        bool EditStatus;
        bool CalSuccess = false;
        double ReadValue;
        double ExpectedValue;
        double ActualValue;
        double SetValue;
        double ReadValueGrid;
        double ExpectedValueGrid;
        double ActualValueGrid;
        double SetValueGrid;

        CalibrationTest Test = new CalibrationTest();
        Calibration_Master Master1 = new Calibration_Master();
        Calibration_Master Master2 = new Calibration_Master();

        MTC MtcObj = new MTC();
        Metcal MetcalObj = new Metcal();
        Aoip_Calys50 AiopObj = new Aoip_Calys50();
        Presys_MCS_XV_DT PresysObj = new Presys_MCS_XV_DT();
        MPC MpcObj = new MPC();
        MFC40PLUS MFCObj = new MFC40PLUS();
        PCon PConObj = new PCon();
        PPC PPCOBJ = new PPC();

        SerialPort SourceSerial = new SerialPort();
        SerialPort MeasureSerial = new SerialPort();

        public int Llop;
        public int HHop;
        public string StringASRL;
        bool BeforeFlag = false;
        /// <summary>
        /// When true, the save handler marks the report as having after-calibration readings and
        /// copies the af_datagrid values for GAUGE, TTR, PTR, VTOP and ITOP.
        /// </summary>
        bool AfterFlag = false;
        bool ExpectedFlag = false;

        string InstAddress;

        Ivi.Visa.IMessageBasedSession session;

        Ivi.Visa.FormattedIO.MessageBasedFormattedIO formattedIO;

        BackgroundWorker BeforeCalWorker = new BackgroundWorker();
        BackgroundWorker AfterCalWorker = new BackgroundWorker();

        string VISA_ADDRESS = "ASRL11::INSTR";

        string[] Response = new string[0];
        byte slaveAddress = 1;
        ushort[] registers;

        DataRowView dataRow;
        String RoomTemp;
        String Humudity;
        int RowCount = 0;
        #endregion

        #region Construction

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        private void btn_edit_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Toggles the set-point selection between edit and save, using EditStatus as the state.
        /// Saving writes the selection to CalInstrumentDetails and copies it into Test.
        /// </summary>
        private void btn_editselection_Click(object sender, RoutedEventArgs e)
        {
            if (EditStatus)
            {
                // The current values are kept so the save step can tell whether anything changed
                // and whether the grids need rebuilding.
                Prevsetpt = cb_setpoint.Text;
                prevnoofstep = txt_setpoint.Text;
                prevorder = cb_order.Text;

                cb_setpoint.IsEnabled = true;
                cb_order.IsEnabled = true;
                txt_setpoint.IsEnabled = true;
                EditStatus = false;

                // In AUTOMATIC all three controls stay editable. In MANUAL only the set-point mode
                // combo stays editable.
                if (cb_setpoint.Text == "AUTOMATIC")
                {
                    cb_order.IsEnabled = true;
                }
                else if (cb_setpoint.Text == "MANUAL")
                {
                    cb_order.IsEnabled = false;
                    txt_setpoint.IsEnabled = false;
                }

                btn_editselection.ToolTip = "Clik Here To Save the Set Point selection";

                BitmapImage myBitmapImage = new BitmapImage();
                myBitmapImage.BeginInit();
                // The icon path is built from the current working directory, so the Images folder
                // must sit under the directory the process was started in.
                myBitmapImage.UriSource = new Uri(Directory.GetCurrentDirectory() + "\\Images\\sharp_save_black_48dp.png");
                myBitmapImage.EndInit();

                Btn_Image.Source = myBitmapImage;
            }

            else if (!EditStatus)
            {
                // In AUTOMATIC all three controls stay editable. In MANUAL only the set-point mode
                // combo stays editable.
                if (cb_setpoint.Text == "AUTOMATIC")
                {
                    // AUTOMATIC needs both a whole-number step count and an order before it can
                    // be saved. Otherwise nothing is written, the window stays in edit mode, and
                    // only a warning is shown.
                    if (txt_setpoint.Text != "" && int.TryParse(txt_setpoint.Text, out _) && cb_order.Text != "")
                    {
                        OleDbCommand cmd = new OleDbCommand();
                        if (Con.State != ConnectionState.Open) Con.Open();
                        cmd.Connection = Con;
                        // OLE DB binds ? placeholders by position, not by name. The four
                        // AddWithValue calls must stay in the same order as the placeholders: set
                        // points, steps, order, then tag.
                        cmd.CommandText = "Update [CalInstrumentDetails] set [setpoints]=?,[noofsteps]=?,[ordercal]=? where [Instrumenttagno]=?";
                        cmd.Parameters.AddWithValue("@setpoints", cb_setpoint.Text);
                        cmd.Parameters.AddWithValue("@noofsteps", txt_setpoint.Text);
                        cmd.Parameters.AddWithValue("@ordercal", cb_order.Text);
                        cmd.Parameters.AddWithValue("@tagno", txt_tagno.Text);
                        cmd.ExecuteNonQuery();
                        cb_setpoint.IsEnabled = false;
                        cb_order.IsEnabled = false;
                        txt_setpoint.IsEnabled = false;
                        EditStatus = true;
                        // Test is given the saved values so later steps work from the same
                        // selection that is now in the database.
                        Test.Setpoints = cb_setpoint.Text;

                        if (txt_setpoint.Text != "")
                        {
                            // The step count was checked as a whole number before the UPDATE.
                            Test.NoOfPonits = Convert.ToInt32(txt_setpoint.Text);
                        }

                        else
                        {
                            Test.NoOfPonits = 0;
                        }

                        Test.CalOrder = cb_order.Text;

                        // The grids are rebuilt only if the mode, step count or order differs from
                        // the values captured when editing began. Saving the same values again
                        // keeps the stored rows.
                        if (Prevsetpt != cb_setpoint.Text || prevnoofstep != txt_setpoint.Text || prevorder != cb_order.Text)
                        {
                            // Stored rows for this tag are deleted first, then new set points are
                            // assigned and the grids are bound again. This order leaves only rows
                            // for the new selection in the database.
                            ClearAllGrid();
                            AssignSetPointsAF();
                            BindGrid();
                        }
                    }

                    else
                    {
                        MessageBox.Show("Please Enter No of Steps and Oder Of Calibration", "Calman", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                    }
                }

                else
                {
                    // Used for MANUAL and for any other mode text. The selection is written
                    // without the step-count and order checks that the AUTOMATIC branch applies.
                    OleDbCommand cmd = new OleDbCommand();
                    if (Con.State != ConnectionState.Open) Con.Open();
                    cmd.Connection = Con;
                    cmd.CommandText = "Update [CalInstrumentDetails] set [setpoints]=?,[noofsteps]=?,[ordercal]=? where [Instrumenttagno]=?";
                    cmd.Parameters.AddWithValue("@setpoints", cb_setpoint.Text);
                    cmd.Parameters.AddWithValue("@noofsteps", txt_setpoint.Text);
                    cmd.Parameters.AddWithValue("@ordercal", cb_order.Text);
                    cmd.Parameters.AddWithValue("@tagno", txt_tagno.Text);
                    cmd.ExecuteNonQuery();
                    cb_setpoint.IsEnabled = false;
                    cb_order.IsEnabled = false;
                    txt_setpoint.IsEnabled = false;
                    EditStatus = true;
                    Test.Setpoints = cb_setpoint.Text;

                    if (txt_setpoint.Text != "")
                    {
                        Test.NoOfPonits = Convert.ToInt32(txt_setpoint.Text);
                    }

                    else
                    {
                        Test.NoOfPonits = 0;
                    }

                    // Only a change of mode clears and rebinds here. A changed step count or order
                    // is saved, but the stored rows are kept.
                    if (Prevsetpt != cb_setpoint.Text)
                    {
                        ClearAllGrid();
                        // The emptied grid starts a new manual list.
                        SetV.Clear();
                        BindGrid();
                    }
                }

                btn_editselection.ToolTip = "Clik Here To Edit the Set Point selection";

                BitmapImage myBitmapImage = new BitmapImage();
                myBitmapImage.BeginInit();
                myBitmapImage.UriSource = new Uri(Directory.GetCurrentDirectory() + "\\Images/sharp_edit_black_48dp.png");
                myBitmapImage.EndInit();

                Btn_Image.Source = myBitmapImage;
            }
        }

        /// <summary>
        /// Deletes the stored calibration rows for the current tag. RTD and TC instruments have
        /// rows only in Calibration. Every other code also has rows in Calibration_Bc.
        /// </summary>
        private void ClearAllGrid()
        {
            // Both branches clear Calibration. The RTD/TC branch returns right after it, so
            // Calibration_Bc is left untouched for those codes.
            if (Test.InstCode == "RTD" || Test.InstCode == "TC")
            {
                OleDbCommand cmd = new OleDbCommand();
                if (Con.State != ConnectionState.Open) Con.Open();
                cmd.Connection = Con;
                cmd.CommandText = "delete * from [Calibration] where [Tag No]=?";
                cmd.Parameters.AddWithValue("@tagno", txt_tagno.Text);
                cmd.ExecuteNonQuery();
                return;
            }

            else
            {
                OleDbCommand cmd = new OleDbCommand();
                if (Con.State != ConnectionState.Open) Con.Open();
                cmd.Connection = Con;
                cmd.CommandText = "delete * from [Calibration] where [Tag No]=?";
                cmd.Parameters.AddWithValue("@tagno", txt_tagno.Text);
                cmd.ExecuteNonQuery();
                // The same command object is reused, and its one tag parameter stays attached, so
                // the second DELETE removes Calibration_Bc rows for the same tag.
                if (Con.State != ConnectionState.Open) Con.Open();
                cmd.Connection = Con;
                cmd.CommandText = "delete * from [Calibration_Bc] where [Tag No]=?";
                cmd.ExecuteNonQuery();
            }


        }

        /// <summary>
        /// Computes the next due date from today and the instrument's period setting. It then
        /// writes both the due date and today's calibration date to CalInstrumentDetails. For a
        /// yearly, monthly or daily period, one day is taken off so the interval ends the day
        /// before the same date. For example, a 1-month period started on the 10th is due on the
        /// 9th of the next month.
        /// </summary>
        public string NextCalibrationDateCalculation()
        {
            // DateAndTime.Now is the local current time, so the period is counted from the moment
            // of saving.
            DateTime NextCal = DateAndTime.Now;

            if (Test.CalPeriod == "Year(s)")
            {
                // PeriodValues is converted to a 16-bit integer. Text that is not a number, or a
                // value outside that range, makes Convert throw before anything is written.
                NextCal = NextCal.AddYears(Convert.ToInt16(Test.PeriodValues));
                NextCal = NextCal.AddDays(-1);
            }
            else if (Test.CalPeriod == "Month(s)")
            {
                NextCal = NextCal.AddMonths(Convert.ToInt16(Test.PeriodValues));
                NextCal = NextCal.AddDays(-1);
            }
            else if (Test.CalPeriod == "Day(s)")
            {
                // For example, 30 Day(s) gives now + 30 - 1, a due date 29 days after today.
                NextCal = NextCal.AddDays(Convert.ToInt16(Test.PeriodValues));
                NextCal = NextCal.AddDays(-1);
            }
            else
            {
            }

            // Any other period text leaves NextCal at the current time with no day taken off, so
            // the due date written is today. The command uses Con without a state check, so the
            // connection must already be open.
            Commands = new OleDbCommand("update [CalInstrumentDetails] set [Next_Calibration_Date]=?,[Date_of_calibration]=? WHERE [Instrumenttagno]=?", Con);
            // The stored due date uses the culture's default DateTime text, while the returned
            // string is always dd/MM/yyyy. The database value and the report value can therefore
            // differ in format.
            Commands.Parameters.AddWithValue("@nextdate", NextCal.Date.ToString());
            Commands.Parameters.AddWithValue("@caldate", DateAndTime.Now.ToString());
            Commands.Parameters.AddWithValue("@tagno", txt_tagno.Text);
            Commands.ExecuteNonQuery();

            return NextCal.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Saves a calibration report. It asks for ambient conditions, numbers the report for this
        /// tag, stores the due date, adds the report row, and then adds reading rows whose layout
        /// depends on Test.InstCode.
        /// </summary>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            Savedialog dialog = new Savedialog();
            // ShowDialog blocks until the dialog closes. Temperature and humidity are then read
            // however the dialog was closed, so they may be empty.
            dialog.ShowDialog();
            RoomTemp = dialog.RoomTemperature;
            Humudity = dialog.Humidity;

            if (Con.State != ConnectionState.Open) Con.Open();
            OleDbCommand cmd = new OleDbCommand("Select * from [Calpgvg] where tagno=?", Con);
            cmd.Parameters.AddWithValue("@tagno", txt_tagno.Text);
            OleDbDataReader reader = cmd.ExecuteReader();

            //Checks HistoryNo
            if (reader.HasRows)
            {
                // HistNo is the number of earlier reports for this tag plus one. For example,
                // three existing rows give 4, and no rows give 1.
                HistNo = 0;
                // The rows are only counted, not read, so the count equals the number of earlier
                // reports stored for this tag.
                while (reader.Read())
                {
                    HistNo++;
                }
                HistNo += 1;
            }
            else
            {
                HistNo = 1;
            }
            reader.Close();
            cmd.Dispose();

            //Calpgvg is the name of the "Calibration Report" Table
            DataRow dr = Saveds.Tables["Calpgvg"].NewRow();

            // Columns are filled by name on a row taken from the loaded schema. A column name that
            // does not exist in Calpgvg makes the indexer throw.
            dr["tagno"] = txt_tagno.Text;
            dr["InstDescription"] = Test.InsDesp;
            dr["InstSlno"] = Test.Inssl;
            dr["Location"] = Test.Location;
            dr["InstMake"] = Test.Insmake;

            // Ranges are joined as low, "TO", high and unit. For example, LoCal 0, HiCal 100 and
            // CalUnit bar give "0 TO 100 bar".
            dr["CALRANGE"] = Test.LoCal.ToString() + " TO " + Test.HiCal + " " + Test.CalUnit;
            dr["INPRANGE"] = Test.Loip.ToString() + " TO " + Test.Hiip + " " + Test.IPUnit;
            dr["OPRANGE"] = Test.Loop.ToString() + " TO " + Test.Hiop + " " + Test.OPUnit;

            dr["InstResolution"] = Test.Resolution + " " + Test.ResolutionScale;
            dr["InstAccuracy"] = Test.Accuracy + " " + Test.AccScale;
            dr["doc"] = DateAndTime.Now.ToString("dd/MM/yyyy");
            // The due-date call also updates CalInstrumentDetails. That update runs before the
            // report row is stored, so it is already written even if a later step throws.
            dr["InstDueDate"] = NextCalibrationDateCalculation();
            dr["InstCalBy"] = Test.CalBy;
            dr["InstApprovedBy"] = Test.AppBy;
            // Suffixes are added as plain text. An empty dialog entry is stored as just "°C" or
            // "%".
            dr["InstTemp"] = RoomTemp + "°C";
            dr["InstHumidity"] = Humudity + "%";
            dr["HistNo"] = HistNo;
            dr["inpunit"] = Test.IPUnit;
            dr["outunit"] = Test.OPUnit;

            // AftCal is "True" only for codes other than TC and RTD, and only when AfterFlag is
            // set.
            if (Test.InstCode != "TC" && Test.InstCode != "RTD")
            {
                if (AfterFlag)
                {
                    dr["AftCal"] = "True";
                }
                else
                {
                    dr["AftCal"] = "False";
                }
            }

            else
            {
                dr["AftCal"] = "False";
            }

            dr["IPCDescription"] = Master1.MasterDescription;
            dr["IpCMake"] = Master1.MasterManuFacturer;
            dr["IPCModelNo"] = Master1.MasterModelNo;
            dr["IPCRANGE"] = Master1.MasterLvalue + " TO " + Master1.MasterHvalue + " " + Master1.MasterUnit;
            dr["IPCCertNo"] = Master1.MasterCertificateNo;
            dr["IPCSLNO"] = Master1.MasterSerialNo;
            dr["IPCACC"] = Master1.MasterAccuracy + " " + Master1.MasterAccuracyScale;
            dr["IPCDueDate"] = Master1.MasterDnc;

            // The output-master columns are filled only when Master2 has a tag number. Otherwise
            // they stay DBNull in the new row.
            if (Master2.MasterTagNo != null)
            {
                dr["OPCDescription"] = Master2.MasterDescription;
                dr["OpCMake"] = Master2.MasterManuFacturer;
                dr["OPCModelNo"] = Master2.MasterModelNo;
                dr["OPCRANGE"] = Master2.MasterLvalue + " TO " + Master2.MasterHvalue + " " + Master2.MasterUnit;
                dr["OPCCertNo"] = Master2.MasterCertificateNo;
                dr["OPCSLNO"] = Master2.MasterSerialNo;
                dr["OPCACC"] = Master2.MasterAccuracy + " " + Master2.MasterAccuracyScale;
                dr["OPCDueDate"] = Master2.MasterDnc;
            }

            // The row is added as new and then sent to the database through the builder's INSERT
            // command.
            Saveds.Tables["Calpgvg"].Rows.Add(dr);
            Saveda.Update(Saveds, "Calpgvg");

            // GAUGE reads set point, reading, test value, error and remarks from positions 2 to 6
            // of bf_datagrid. With AfterFlag set, it also reads positions 3 to 6 of af_datagrid
            // for the same row index.
            if (Test.InstCode == "GAUGE")
            {
                //For saving Calibration Readings
                for (int i = 0; i < rowc; i++)
                {
                    dr = readingafds.Tables["reading"].NewRow();

                    dr["Tagno"] = txt_tagno.Text;
                    // sno counts from 1. For example, with rowc 3 the rows get sno 1, 2 and 3, and
                    // all three share the revision HistNo.
                    dr["sno"] = i + 1;
                    dr["setpoint"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[2]).ToString();
                    dr["bfreadvalue"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[3]).ToString();
                    dr["bftestvalue"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[4]).ToString();
                    dr["bferror"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[5]).ToString();
                    dr["bfremarks"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[6]).ToString();

                    if (AfterFlag)
                    {
                        dr["afreadvalue"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[3]).ToString();
                        dr["aftestvalue"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[4]).ToString();
                        dr["aferror"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[5]).ToString();
                        dr["afremarks"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[6]).ToString();
                    }

                    dr["revision"] = HistNo.ToString();

                    readingafds.Tables["reading"].Rows.Add(dr);
                    // Update runs on every pass. Each call sends only rows still marked as added,
                    // then marks them unchanged, so no row is inserted twice.
                    readingafda.Update(readingafds, "reading");
                }

            }

            else if (Test.InstCode == "RTD")
            {
                // RTD takes its values from af_datagrid only, at positions 2 to 6. It stores them
                // in the bf* columns and leaves the af* columns empty.
                for (int i = 0; i < rowc; i++)
                {
                    dr = readingafds.Tables["reading"].NewRow();

                    dr["Tagno"] = txt_tagno.Text;
                    dr["sno"] = i + 1;
                    dr["setpoint"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[2]).ToString();
                    dr["bfreadvalue"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[3]).ToString();
                    dr["bftestvalue"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[4]).ToString();
                    dr["bferror"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[5]).ToString();
                    dr["bfremarks"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[6]).ToString();
                    dr["revision"] = HistNo.ToString();

                    readingafds.Tables["reading"].Rows.Add(dr);
                    readingafda.Update(readingafds, "reading");
                }
            }

            else if (Test.InstCode == "TC")
            {
                // TC follows the same layout as RTD: af_datagrid positions 2 to 6 go into the bf*
                // columns, and there are no after-calibration values.
                for (int i = 0; i < rowc; i++)
                {
                    dr = readingafds.Tables["reading"].NewRow();

                    dr["Tagno"] = txt_tagno.Text;
                    dr["sno"] = i + 1;
                    dr["setpoint"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[2]).ToString();
                    dr["bfreadvalue"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[3]).ToString();
                    dr["bftestvalue"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[4]).ToString();
                    dr["bferror"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[5]).ToString();
                    dr["bfremarks"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[6]).ToString();
                    dr["revision"] = HistNo.ToString();

                    readingafds.Tables["reading"].Rows.Add(dr);
                    readingafda.Update(readingafds, "reading");
                }
            }

            else if (Test.InstCode == "TTR")
            {
                // For TTR, readings start one position later than GAUGE, at 4 to 7 on both grids.
                // Position 3 is skipped, while the set point is still read from position 2.
                for (int i = 0; i < rowc; i++)
                {
                    dr = readingafds.Tables["reading"].NewRow();

                    dr["Tagno"] = txt_tagno.Text;
                    dr["sno"] = i + 1;
                    dr["setpoint"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[2]).ToString();
                    dr["bfreadvalue"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[4]).ToString();
                    dr["bftestvalue"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[5]).ToString();
                    dr["bferror"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[6]).ToString();
                    dr["bfremarks"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[7]).ToString();

                    if (AfterFlag)
                    {
                        dr["afreadvalue"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[4]).ToString();
                        dr["aftestvalue"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[5]).ToString();
                        dr["aferror"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[6]).ToString();
                        dr["afremarks"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[7]).ToString();
                    }

                    dr["revision"] = HistNo.ToString();

                    readingafds.Tables["reading"].Rows.Add(dr);
                    readingafda.Update(readingafds, "reading");
                }
            }

            else if (Test.InstCode == "PTR" || Test.InstCode == "VTOP" || Test.InstCode == "ITOP")
            {
                // PTR, VTOP and ITOP use the same positions as TTR. Any code not matched by these
                // branches gets the report row only, with no reading rows.
                for (int i = 0; i < rowc; i++)
                {
                    dr = readingafds.Tables["reading"].NewRow();

                    dr["Tagno"] = txt_tagno.Text;
                    dr["sno"] = i + 1;
                    dr["setpoint"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[2]).ToString();
                    dr["bfreadvalue"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[4]).ToString();
                    dr["bftestvalue"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[5]).ToString();
                    dr["bferror"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[6]).ToString();
                    dr["bfremarks"] = ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[7]).ToString();

                    if (AfterFlag)
                    {
                        dr["afreadvalue"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[4]).ToString();
                        dr["aftestvalue"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[5]).ToString();
                        dr["aferror"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[6]).ToString();
                        dr["afremarks"] = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[7]).ToString();
                    }

                    dr["revision"] = HistNo.ToString();

                    readingafds.Tables["reading"].Rows.Add(dr);
                    readingafda.Update(readingafds, "reading");
                }
            }

            // After the message, Save is disabled and Close is enabled. This window cannot add a
            // second report for the same run.
            MessageBoxResult messageBoxResult = MessageBox.Show("Record Saved", "Calman", MessageBoxButton.OK, MessageBoxImage.Warning);
            Btn_save.IsEnabled = false;
            Btn_Close.IsEnabled = true;
        }



        #endregion
    }
}
