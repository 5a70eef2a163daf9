/*
 * Runs a WPF window that calibrates up to four temperature sensors together against a source
 * calibrator (Master1) and a measuring instrument (Master2), keeping instrument data in an OleDb
 * .mdb database. Picking tags loads each sensor's record into Test and builds its channel table.
 * Each added set point goes into Set_Values and into every tagged channel's table. Start
 * configures the serial ports and runs CalWorker, which sends each set point and polls the source
 * until the reading holds inside the band. It then takes the sensor values and has
 * Error_Calculation fill row RunningRow on the UI thread. Save writes a history row and reading
 * rows for each tagged channel.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using Microsoft.VisualBasic;

namespace Calman
{
    public partial class MultipleCalibration : Window
    {
        /// <summary>
        /// One connection, opened in the constructor and left open, serves every query in the
        /// window. Commands and Reader are shared fields that each handler overwrites, so only one
        /// of them can be in use at a time. The nested range lookups read through MReader while
        /// Reader is still open.
        /// </summary>
        private OleDbConnection Con;
        private OleDbCommandBuilder CmdBulder, readingbfbuiler, readingafbuilder;
        private OleDbCommand Commands;
        /// <summary>
        /// Saveds holds the whole Calpgvg table and readingafds the whole reading table. Btn_save
        /// adds new rows to them and pushes them back through Saveda and readingafda, whose command
        /// builders supply the insert commands.
        /// </summary>
        private DataSet Tds, Mds, Saveds, readingbfds, readingafds;
        private OleDbDataAdapter da, Mda, Saveda, readingbfda, readingafda;
        private OleDbDataReader MReader, Reader;
        private DataTable dt = new DataTable();
        private DateTime start, last;
        private int CurrentRow, HistNo;
        private string[,] SetValues = new string[100, 2];
        private string Calibration_Type, Prevsetpt, prevnoofstep, prevorder;
        /// <summary>
        /// StabSel is cb_st's text and SourceCode and MeasuerCode come from AssignMasterCode.
        /// recieved_data holds the last serial reply from whichever exchange helper ran last, and
        /// the parsers read it right after their own exchange.
        /// </summary>
        private string StabSel, SourceCode, MeasuerCode, SetString, recieved_data, InputResolution, OutputResolution;

        /// <summary>
        /// One CalibrationTest per channel, indexed 0 to 3 by sensor position and filled by
        /// Read_Data. The grid layout, the accuracy rule and the display unit for every channel
        /// come from Test[0].
        /// </summary>
        private CalibrationTest[] Test = new CalibrationTest[4];
        /// <summary>
        /// Master1 is the source. Its model picks SourceCode, its COM port feeds SourceSerial, and
        /// its range comes from SourceRange. Master2 is the measuring instrument, paired with
        /// MeasureRange, MeasuerCode and MeasureSerial.
        /// </summary>
        private Calibration_Master Master1 = new Calibration_Master();
        private Calibration_Master Master2 = new Calibration_Master();
        private MTC MtcObj = new MTC();
        private Metcal MetcalObj = new Metcal();
        private Aoip_Calys50 AiopObj = new Aoip_Calys50();
        private Presys_MCS_XV_DT PresysObj = new Presys_MCS_XV_DT();
        private MPC MpcObj = new MPC();
        /// <summary>
        /// Both ports are configured by SerialPortInitialize and opened on demand by the exchange
        /// helpers. The source helpers and the non-MCS measure branch close the port again after
        /// every exchange, so settings stay and only the open state changes.
        /// </summary>
        private SerialPort SourceSerial = new SerialPort(), MeasureSerial = new SerialPort();
        /// <summary>
        /// CalWorker_DoWork runs off the UI thread, so every control update it makes goes through a
        /// Dispatcher.
        /// </summary>
        private System.ComponentModel.BackgroundWorker CalWorker = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// StopFlag is written by the Stop button on the UI thread and by the worker at the end of
        /// a run. The worker loops and the register wait in ReadHoldingACTRegisters read it.
        /// SetFlag tells the worker to send the next set point on its next pass.
        /// </summary>
        private bool StopFlag, SetFlag;
        /// <summary>
        /// Stab is the hold time in the unit chosen in cb_st ("Min's" or "Sec's"). bandW is the
        /// half-width of the band around the set point, in the source's unit.
        /// </summary>
        private float Stab, bandW;
        /// <summary>
        /// stabcounter is the deadline, in seconds, that a reading must stay in band until. MinDev
        /// and MaxDev are the band's open bounds, recomputed each time a set point is sent.
        /// </summary>
        private double stabcounter, MinDev, MaxDev;
        /// <summary>
        /// CalSuccess is set by the hold loop when a point passes and cleared once the point has
        /// been recorded. DoWork also clears it at start, so a resumed run never records a stale
        /// pass.
        /// </summary>
        private bool EditStatus, CalSuccess;
        private string[] Response = new string[0];
        /// <summary>
        /// Channel numbers for ISOSCAN-H reads, each taken as the last character of its channel
        /// box; for example, text ending in "3" gives "3".
        /// </summary>
        private string Sensor1CH, Sensor2CH, Sensor3CH, Sensor4CH;
        /// <summary>
        /// Start sets these true for each channel that has a tag. They gate the sensor reads, the
        /// operator prompts, the sensor display and Error_Calculation.
        /// </summary>
        private bool Sensor1Bool, Sensor2Bool, Sensor3Bool, Sensor4Bool;
        /// <summary>
        /// ReadValue is the latest source reading parsed by Read_Value. SetValue is the current set
        /// point rounded to four places.
        /// </summary>
        private double ReadValue, ExpectedValue, ActualValue, SetValue;
        /// <summary>
        /// The worker fills these snapshots when a point passes. Error_Calculation reads them
        /// together with RunningRow, so they must not change until it returns.
        /// </summary>
        private double ReadValueGrid, ExpectedValueGrid, Actual1ValueGrid, Actual2ValueGrid, Actual3ValueGrid, Actual4ValueGrid, SetValueGrid;
        public int Llop, HHop;
        /// <summary>
        /// Index of the table row that Error_Calculation writes. It is set from CurrentRow when a
        /// point passes.
        /// </summary>
        public int RunningRow;
        private bool BeforeFlag, AfterFlag, ExpectedFlag;
        private string InstAddress;
        /// <summary>
        /// One table per channel, bound to Chennal1grid to Chennal4grid. Columns 0 to 6 are S NO,
        /// Tag No, Set Value, Actual Value, the sensor output, Error and Remarks, and Btn_save
        /// reads them by position.
        /// </summary>
        public DataTable ch1Table = new DataTable();
        public DataTable ch2Table = new DataTable();
        public DataTable ch3Table = new DataTable();
        public DataTable ch4Table = new DataTable();
        /// <summary>
        /// Set points as strings, in the order entered. The worker sends Set_Values[CurrentRow],
        /// and btn_Delete rebuilds every channel table from this list.
        /// </summary>
        System.Collections.Generic.List<string> Set_Values = new System.Collections.Generic.List<string>();
        private DataRowView dataRow;
        /// <summary>
        /// Room conditions from Savedialog. Every channel's history row written in the same save
        /// gets them.
        /// </summary>
        private string RoomTemp, Humudity;

        /// <summary>
        /// Initialize_Chart replaces these at each Start. UpdateMyDelegateGraph shifts
        /// Graph_ReadValue as readings arrive.
        /// </summary>
        public ChartValues<ObservableValue> Graph_SetValue { get; set; }
        public ChartValues<ObservableValue> Graph_ReadValue { get; set; }
        public ChartValues<ObservableValue> Graph_SensorValue { get; set; }
        public ChartValues<ObservableValue> Graph_ExpectedValue { get; set; }
        public SeriesCollection SeriesCollection { get; set; }

        /// <summary>
        /// Number of set points added so far. Each new row's S NO is StepCount + 1, and Delete and
        /// Clear recount it.
        /// </summary>
        private int StepCount = 0;
        /// <summary>
        /// Delegate types used to post UI work from the worker thread through
        /// Dispatcher.BeginInvoke or Invoke.
        /// </summary>
        private delegate void UpdateMyDelegatedelegate(double text);
        private delegate void UpdateMyDelegatedelegateSet(string text);
        private delegate void UpdateMyDelegatedelegateExp(double text);
        private delegate void UpdateMyDelegatedelegateGraph();
        private delegate void UpdateMyDelegatedelegateAct();
        private delegate void UpdateMyDelegatedelegateGrid();
        private delegate void UpdateMyDelegateButton();
        /// <summary>
        /// Slave address placed in every register-read frame sent to the measuring instrument.
        /// </summary>
        private const byte slaveAddress = 1;

        /// <summary>
        /// Only the first tag box starts enabled, and each tag choice unlocks the next. The
        /// constructor opens the connection and leaves it open, fills the tag and master lists, and
        /// loads Calpgvg and reading whole so Btn_save can append to them. It also wires the
        /// worker's events. A missing database file or provider makes Con.Open throw, and the
        /// window is not built.
        /// </summary>
        public MultipleCalibration()
        {
            InitializeComponent();

            cb_Tagno1.IsEnabled = true;
            cb_Tagno1Channel.IsEnabled = true;
            cb_Tagno2.IsEnabled = false;
            cb_Tagno2Channel.IsEnabled = false;
            cb_Tagno3.IsEnabled = false;
            cb_Tagno3Channel.IsEnabled = false;
            cb_Tagno4.IsEnabled = false;
            cb_Tagno4Channel.IsEnabled = false;
            cb_Master1.IsEnabled = false;
            cb_master2.IsEnabled = false;

            Test[0] = new CalibrationTest();
            Test[1] = new CalibrationTest();
            Test[2] = new CalibrationTest();
            Test[3] = new CalibrationTest();

            Con = new OleDbConnection();
            // The database file sits in a Calman subfolder of the user's local application data
            // folder.
            Con.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source= " +
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Calman\\Calman.mdb;Persist Security Info=False;";
            Con.Open();
            Commands = new OleDbCommand("Select * from [CalInstrumentDetails] where description='RTD' or description='THERMOCOUPLE'", Con);
            Reader = Commands.ExecuteReader();
            if (Reader.HasRows)
            {
                while (Reader.Read())
                {
                    // Column 0 of each RTD or THERMOCOUPLE instrument goes into all four tag
                    // lists, so any listed instrument can be chosen for any channel, and the same
                    // one can be chosen twice.
                    cb_Tagno1.Items.Add(Reader.GetValue(0));
                    cb_Tagno2.Items.Add(Reader.GetValue(0));
                    cb_Tagno3.Items.Add(Reader.GetValue(0));
                    cb_Tagno4.Items.Add(Reader.GetValue(0));
                }
            }
            Reader.Close();
            Commands.Dispose();

            //Calibrated History Initialization
            Saveds = new DataSet("Savedatset");
            Saveda = new OleDbDataAdapter("Select * from Calpgvg", Con);
            // The command builder derives the insert command from this SELECT. Saveda.Update needs
            // it to write the rows that Btn_save adds.
            CmdBulder = new OleDbCommandBuilder(Saveda);
            Saveda.Fill(Saveds, "Calpgvg");

            //Readings Initialization
            readingafds = new DataSet("Readingafdatset");
            readingafda = new OleDbDataAdapter("Select * from reading", Con);
            readingafbuilder = new OleDbCommandBuilder(readingafda);
            readingafda.Fill(readingafds, "reading");

            StepCount = 0;
            Commands = new OleDbCommand("Select * from InputStd where ipDescription ='TEMPERATURE CALIBRATOR'", Con);
            Reader = Commands.ExecuteReader();
            while (Reader.Read())
            {
                cb_Master1.Items.Add(Reader["ipTagno"].ToString());
            }
            Reader.Close();
            Commands.Dispose();
            // The measuring list holds one fixed entry. cb_master2_DropDownClosed looks it up by
            // model number, and AssignMasterCode maps it to the ISOSCAN-H code that Actual_Value
            // handles.
            cb_master2.Items.Add("ISOSCAN-H");
            // RunWorkerCompleted is wired, but its handler takes no action for either outcome.
            CalWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(CalWorker_DoWork);
            CalWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(CalWorker_RunWorkerCompleted);
        }

        private void cb_caltype_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Choosing sensor 1 also sets the defaults (AUTOMATIC, band 1, hold time 5) and only then
        /// enables the master boxes. The masters' range lookups match Test[0].IPUnit, so sensor 1
        /// has to be loaded first for the right range row to be found.
        /// </summary>
        private void cb_Tagno1_DropDownClosed(object sender, EventArgs e)
        {
            Read_Data(cb_Tagno1.Text, 0);

            cb_Tagno2.IsEnabled = true;
            cb_Tagno2Channel.IsEnabled = true;

            cb_caltype.Text = "AUTOMATIC";
            txt_bw.Text = "1";
            txt_st.Text = "5";
            cb_Master1.IsEnabled = true;
            cb_master2.IsEnabled = true;
        }

        /// <summary>
        /// Loads sensor 2 and unlocks the third tag, so tags are chosen in order from 1 to 4.
        /// </summary>
        private void cb_Tagno2_DropDownClosed(object sender, EventArgs e)
        {
            Read_Data(cb_Tagno2.Text, 1);

            cb_Tagno3.IsEnabled = true;
            cb_Tagno3Channel.IsEnabled = true;
        }

        private void cb_Tagno3_DropDownClosed(object sender, EventArgs e)
        {
            Read_Data(cb_Tagno3.Text, 2);

            cb_Tagno4.IsEnabled = true;
            cb_Tagno4Channel.IsEnabled = true;
        }

        private void cb_Tagno4_DropDownClosed(object sender, EventArgs e)
        {
            Read_Data(cb_Tagno4.Text, 3);
        }

        /// <summary>
        /// Loads the source calibrator's record into Master1 by tag number. Its range comes from
        /// the SourceRange row whose unit (column 3) equals sensor 1's input unit; columns 1, 2, 4
        /// and 5 give low, high, accuracy and accuracy scale. If several rows match, the last one
        /// read wins. If none match, the range fields keep their earlier values. A non-numeric
        /// accuracy makes float.Parse throw.
        /// </summary>
        private void cb_Master1_DropDownClosed(object sender, EventArgs e)
        {
            Commands = new OleDbCommand("Select * from InputStd where ipTagno=?", Con);
            Commands.Parameters.AddWithValue("@ipTagno", cb_Master1.Text);
            Reader = Commands.ExecuteReader();
            if (Reader.HasRows)
            {
                while (Reader.Read())
                {
                    Master1.MasterTagNo = Reader["ipTagno"].ToString();
                    Master1.MasterSerialNo = Reader["ipSerialno"].ToString();
                    Master1.MasterDescription = Reader["ipDescription"].ToString();
                    Master1.MasterManuFacturer = Reader["ipManufacturer"].ToString();
                    Master1.MasterCertificateNo = Reader["ipCertno"].ToString();
                    Master1.MasterStatus = Reader["IpInstStatus"].ToString();
                    Master1.MasterModelNo = Reader["IpModelno"].ToString();
                    Master1.MasterDoc = Reader["ipDoC"].ToString();
                    Master1.MasterDnc = Reader["ipDnC"].ToString();
                    Master1.MasterComPort = Reader["comport"].ToString();

                    // Replacing Commands here does not disturb Reader, which keeps the command it
                    // was opened with.
                    Commands = new OleDbCommand("Select * from SourceRange where ipTagno=?", Con);
                    Commands.Parameters.AddWithValue("@ipTagno", Master1.MasterTagNo);
                    MReader = Commands.ExecuteReader();
                    while (MReader.Read())
                    {
                        if (MReader.GetValue(3).ToString() == Test[0].IPUnit)
                        {
                            Master1.MasterLvalue = MReader.GetValue(1).ToString();
                            Master1.MasterHvalue = MReader.GetValue(2).ToString();
                            Master1.MasterUnit = MReader.GetValue(3).ToString();
                            Master1.MasterAccuracy = float.Parse(MReader.GetValue(4).ToString());
                            Master1.MasterAccuracyScale = MReader.GetValue(5).ToString();
                        }
                    }
                    MReader.Close();
                }
            }
            Reader.Close();
        }

        private void Btn_continue_Click(object sender, RoutedEventArgs e)
        {
            // While the stopped run is still finishing its serial exchange, Continue does nothing
            // and can be pressed again once the worker has ended.
            if (CalWorker.IsBusy)
            {
                return;
            }
            Btn_continue.IsEnabled = false;
            btn_stop.IsEnabled = true;
            StopFlag = false;
            // The worker resumes at the CurrentRow where it stopped. SetFlag keeps its value, so
            // the set point already sent is sent again only if the stop came right after a point
            // passed and SetFlag was still true.
            CalWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The due date is the interval added to today, minus one day. For example, 1 Year(s) from
        /// 15/03 gives 14/03 of the next year, and 30 Day(s) from 1/06 gives 30/06. An unknown
        /// period leaves today's date. The database gets the local-format string, and the caller
        /// gets dd/MM/yyyy.
        /// </summary>
        public string NextCalibrationDateCalculation(int sensorIndex, string Tag_no)
        {
            DateTime NextDate = new DateTime();
            // DateAndTime.Now carries the time of day, which stays in the string stored in the
            // database. Only the returned dd/MM/yyyy string drops it.
            NextDate = DateAndTime.Now;

            if (Test[sensorIndex].CalPeriod == "Year(s)")
            {
                // AddYears clamps a leap day before the day is taken off. For example, 1 Year(s)
                // from 29/02 gives 28/02 and then 27/02 of the next year.
                NextDate = NextDate.AddYears(Convert.ToInt16(Test[sensorIndex].PeriodValues));
                NextDate = NextDate.AddDays(-1);
            }
            else if (Test[sensorIndex].CalPeriod == "Month(s)")
            {
                // AddMonths clamps to the last day of the target month, so 1 Month(s) from 31/01
                // gives 28/02 in a common year and then 27/02.
                NextDate = NextDate.AddMonths(Convert.ToInt16(Test[sensorIndex].PeriodValues));
                NextDate = NextDate.AddDays(-1);
            }
            else if (Test[sensorIndex].CalPeriod == "Day(s)")
            {
                NextDate = NextDate.AddDays(Convert.ToInt16(Test[sensorIndex].PeriodValues));
                NextDate = NextDate.AddDays(-1);
            }
            else
            {

            }

            // This updates the instrument record as a side effect, before the caller adds its
            // history row. Every CalInstrumentDetails row with that tag gets the same date.
            Commands = new OleDbCommand("update CalInstrumentDetails set Next_Calibration_Date=? WHERE Instrumenttagno=?", Con);
            Commands.Parameters.AddWithValue("@NextDate", NextDate.ToString());
            Commands.Parameters.AddWithValue("@Tagno", Tag_no);
            Commands.ExecuteNonQuery();

            return NextDate.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Asks for room conditions and then saves each channel that has a tag. Each one gets a
        /// Calpgvg history row and one reading row for each data row of its grid. Each channel is
        /// written on its own, so an exception in a later channel leaves the earlier ones saved.
        /// The masters, room conditions and AfterFlag are shared by all four records.
        /// </summary>
        private void Btn_save_Click(object sender, RoutedEventArgs e)
        {
            OleDbCommand Commands;
            OleDbDataReader Reader;

            Savedialog sd = new Savedialog();
            // ShowDialog blocks until the dialog closes. Whatever text it returns is used as is,
            // and the unit signs are added when the row is built.
            sd.ShowDialog();
            RoomTemp = sd.RoomTemperature;
            Humudity = sd.Humidity;

            if (cb_Tagno1.Text != "")
            {
                // The connection is reopened only if something has closed it since the constructor
                // opened it.
                if (Con.State != ConnectionState.Open)
                    Con.Open();
                Commands = new OleDbCommand("Select * from [Calpgvg] where tagno=?", Con);
                Commands.Parameters.AddWithValue("@tagno", cb_Tagno1.Text);
                Reader = Commands.ExecuteReader();
                // HistNo is the number of existing history rows for this tag plus one, counted by
                // reading every row. Two earlier saves give revision 3, and a new tag gets 1. The
                // same number tags this save's reading rows as their revision.
                if (Reader.HasRows)
                {
                    HistNo = 0;
                    while (Reader.Read())
                    {
                        HistNo += 1;
                    }
                    HistNo += 1;
                }
                else
                {
                    HistNo = 1;
                }
                Reader.Close();
                Commands.Dispose();

                DataRow row = Saveds.Tables["Calpgvg"].NewRow();
                row["tagno"] = cb_Tagno1.Text;
                row["InstDescription"] = Test[0].InsDesp;
                row["InstSlno"] = Test[0].Inssl;
                row["Location"] = Test[0].Location;
                row["InstMake"] = Test[0].Insmake;
                row["CALRANGE"] = Test[0].LoCal + " TO " + Test[0].HiCal + " " + Test[0].CalUnit;
                row["INPRANGE"] = Test[0].Loip + " TO " + Test[0].Hiip + " " + Test[0].IPUnit;
                row["OPRANGE"] = Test[0].Loop + " TO " + Test[0].Hiop + " " + Test[0].OPUnit;
                row["InstResolution"] = Test[0].Resolution + " " + Test[0].ResolutionScale;
                row["InstAccuracy"] = Test[0].Accuracy + " " + Test[0].AccScale;
                row["doc"] = DateAndTime.Now.ToString("dd/MM/yyyy");
                // Calling the due-date helper also writes Next_Calibration_Date to the instrument
                // record.
                row["InstDueDate"] = NextCalibrationDateCalculation(0, cb_Tagno1.Text);
                row["InstCalBy"] = Test[0].CalBy;
                row["InstApprovedBy"] = Test[0].AppBy;
                row["InstTemp"] = RoomTemp + "°C";
                row["InstHumidity"] = Humudity + "%";
                row["HistNo"] = HistNo;
                row["inpunit"] = Test[0].IPUnit;
                row["outunit"] = Test[0].OPUnit;

                // AftCal stores the flag as the text True or False.
                if (AfterFlag)
                {
                    row["AftCal"] = "True";
                }
                else
                {
                    row["AftCal"] = "False";
                }
                row["IPCDescription"] = Master1.MasterDescription;
                row["IpCMake"] = Master1.MasterManuFacturer;
                row["IPCModelNo"] = Master1.MasterModelNo;
                row["IPCRANGE"] = Master1.MasterLvalue + " TO " + Master1.MasterHvalue + " " + Master1.MasterUnit;
                row["IPCCertNo"] = Master1.MasterCertificateNo;
                row["IPCSLNO"] = Master1.MasterSerialNo;
                row["IPCACC"] = Master1.MasterAccuracy + " " + Master1.MasterAccuracyScale;
                row["IPCDueDate"] = Master1.MasterDnc;

                // The OPC columns are filled only once a measuring master has been loaded;
                // otherwise they keep the table's defaults.
                if (Master2.MasterTagNo != null)
                {
                    row["OPCDescription"] = Master2.MasterDescription;
                    row["OpCMake"] = Master2.MasterManuFacturer;
                    row["OPCModelNo"] = Master2.MasterModelNo;
                    row["OPCRANGE"] = Master2.MasterLvalue + " TO " + Master2.MasterHvalue + " " + Master2.MasterUnit;
                    row["OPCCertNo"] = Master2.MasterCertificateNo;
                    row["OPCSLNO"] = Master2.MasterSerialNo;
                    row["OPCACC"] = Master2.MasterAccuracy + " " + Master2.MasterAccuracyScale;
                    row["OPCDueDate"] = Master2.MasterDnc;
                }

                Saveds.Tables["Calpgvg"].Rows.Add(row);
                // Update sends only the rows added since the last update, so earlier history rows
                // are not written again.
                Saveda.Update(Saveds, "Calpgvg");

                // The grid's last item is not saved, matching the Items.Count - 1 bound the worker
                // uses to end the run. Columns 2 to 6 go to setpoint, bfreadvalue (the source
                // reading shown as Actual Value), bftestvalue (the sensor output), bferror and
                // bfremarks.
                for (int i = 0; i < Chennal1grid.Items.Count - 1; i++)
                {
                    row = readingafds.Tables["reading"].NewRow();
                    row["Tagno"] = cb_Tagno1.Text;
                    row["sno"] = (i + 1);
                    row["setpoint"] = (Chennal1grid.Items[i] as DataRowView).Row.ItemArray[2].ToString();
                    row["bfreadvalue"] = (Chennal1grid.Items[i] as DataRowView).Row.ItemArray[3].ToString();
                    row["bftestvalue"] = (Chennal1grid.Items[i] as DataRowView).Row.ItemArray[4].ToString();
                    row["bferror"] = (Chennal1grid.Items[i] as DataRowView).Row.ItemArray[5].ToString();
                    row["bfremarks"] = (Chennal1grid.Items[i] as DataRowView).Row.ItemArray[6].ToString();
                    row["revision"] = HistNo.ToString();

                    readingafds.Tables["reading"].Rows.Add(row);
                    // Each reading row is sent as soon as it is added, so an exception part-way
                    // leaves this channel's earlier rows stored.
                    readingafda.Update(readingafds, "reading");
                }
            }

            // Sensor 2 is saved the same way, using Test[1], cb_Tagno2 and Chennal2grid, and gets
            // its own HistNo from its own history count.
            if (cb_Tagno2.Text != "")
            {
                if (Con.State != ConnectionState.Open)
                    Con.Open();
                Commands = new OleDbCommand("Select * from [Calpgvg] where tagno=?", Con);
                Commands.Parameters.AddWithValue("@tagno", cb_Tagno2.Text);
                Reader = Commands.ExecuteReader();
                if (Reader.HasRows)
                {
                    HistNo = 0;
                    while (Reader.Read())
                    {
                        HistNo += 1;
                    }
                    HistNo += 1;
                }
                else
                {
                    HistNo = 1;
                }
                Reader.Close();
                Commands.Dispose();

                DataRow row = Saveds.Tables["Calpgvg"].NewRow();
                row["tagno"] = cb_Tagno2.Text;
                row["InstDescription"] = Test[1].InsDesp;
                row["InstSlno"] = Test[1].Inssl;
                row["Location"] = Test[1].Location;
                row["InstMake"] = Test[1].Insmake;
                row["CALRANGE"] = Test[1].LoCal + " TO " + Test[1].HiCal + " " + Test[1].CalUnit;
                row["INPRANGE"] = Test[1].Loip + " TO " + Test[1].Hiip + " " + Test[1].IPUnit;
                row["OPRANGE"] = Test[1].Loop + " TO " + Test[1].Hiop + " " + Test[1].OPUnit;
                row["InstResolution"] = Test[1].Resolution + " " + Test[1].ResolutionScale;
                row["InstAccuracy"] = Test[1].Accuracy + " " + Test[1].AccScale;
                row["doc"] = DateAndTime.Now.ToString("dd/MM/yyyy");
                row["InstDueDate"] = NextCalibrationDateCalculation(1, cb_Tagno2.Text);
                row["InstCalBy"] = Test[1].CalBy;
                row["InstApprovedBy"] = Test[1].AppBy;
                row["InstTemp"] = RoomTemp + "°C";
                row["InstHumidity"] = Humudity + "%";
                row["HistNo"] = HistNo;
                row["inpunit"] = Test[1].IPUnit;
                row["outunit"] = Test[1].OPUnit;

                if (AfterFlag)
                {
                    row["AftCal"] = "True";
                }
                else
                {
                    row["AftCal"] = "False";
                }
                row["IPCDescription"] = Master1.MasterDescription;
                row["IpCMake"] = Master1.MasterManuFacturer;
                row["IPCModelNo"] = Master1.MasterModelNo;
                row["IPCRANGE"] = Master1.MasterLvalue + " TO " + Master1.MasterHvalue + " " + Master1.MasterUnit;
                row["IPCCertNo"] = Master1.MasterCertificateNo;
                row["IPCSLNO"] = Master1.MasterSerialNo;
                row["IPCACC"] = Master1.MasterAccuracy + " " + Master1.MasterAccuracyScale;
                row["IPCDueDate"] = Master1.MasterDnc;

                if (Master2.MasterTagNo != null)
                {
                    row["OPCDescription"] = Master2.MasterDescription;
                    row["OpCMake"] = Master2.MasterManuFacturer;
                    row["OPCModelNo"] = Master2.MasterModelNo;
                    row["OPCRANGE"] = Master2.MasterLvalue + " TO " + Master2.MasterHvalue + " " + Master2.MasterUnit;
                    row["OPCCertNo"] = Master2.MasterCertificateNo;
                    row["OPCSLNO"] = Master2.MasterSerialNo;
                    row["OPCACC"] = Master2.MasterAccuracy + " " + Master2.MasterAccuracyScale;
                    row["OPCDueDate"] = Master2.MasterDnc;
                }

                Saveds.Tables["Calpgvg"].Rows.Add(row);
                Saveda.Update(Saveds, "Calpgvg");

                for (int i = 0; i < Chennal2grid.Items.Count - 1; i++)
                {
                    row = readingafds.Tables["reading"].NewRow();
                    row["Tagno"] = cb_Tagno2.Text;
                    row["sno"] = (i + 1);
                    row["setpoint"] = (Chennal2grid.Items[i] as DataRowView).Row.ItemArray[2].ToString();
                    row["bfreadvalue"] = (Chennal2grid.Items[i] as DataRowView).Row.ItemArray[3].ToString();
                    row["bftestvalue"] = (Chennal2grid.Items[i] as DataRowView).Row.ItemArray[4].ToString();
                    row["bferror"] = (Chennal2grid.Items[i] as DataRowView).Row.ItemArray[5].ToString();
                    row["bfremarks"] = (Chennal2grid.Items[i] as DataRowView).Row.ItemArray[6].ToString();
                    row["revision"] = HistNo.ToString();

                    readingafds.Tables["reading"].Rows.Add(row);
                    readingafda.Update(readingafds, "reading");
                }
            }

            // Sensor 3 is saved the same way, using Test[2], cb_Tagno3 and Chennal3grid.
            if (cb_Tagno3.Text != "")
            {
                if (Con.State != ConnectionState.Open)
                    Con.Open();
                Commands = new OleDbCommand("Select * from [Calpgvg] where tagno=?", Con);
                Commands.Parameters.AddWithValue("@tagno", cb_Tagno3.Text);
                Reader = Commands.ExecuteReader();
                if (Reader.HasRows)
                {
                    HistNo = 0;
                    while (Reader.Read())
                    {
                        HistNo += 1;
                    }
                    HistNo += 1;
                }
                else
                {
                    HistNo = 1;
                }
                Reader.Close();
                Commands.Dispose();

                DataRow row = Saveds.Tables["Calpgvg"].NewRow();
                row["tagno"] = cb_Tagno3.Text;
                row["InstDescription"] = Test[2].InsDesp;
                row["InstSlno"] = Test[2].Inssl;
                row["Location"] = Test[2].Location;
                row["InstMake"] = Test[2].Insmake;
                row["CALRANGE"] = Test[2].LoCal + " TO " + Test[2].HiCal + " " + Test[2].CalUnit;
                row["INPRANGE"] = Test[2].Loip + " TO " + Test[2].Hiip + " " + Test[2].IPUnit;
                row["OPRANGE"] = Test[2].Loop + " TO " + Test[2].Hiop + " " + Test[2].OPUnit;
                row["InstResolution"] = Test[2].Resolution + " " + Test[2].ResolutionScale;
                row["InstAccuracy"] = Test[2].Accuracy + " " + Test[2].AccScale;
                row["doc"] = DateAndTime.Now.ToString("dd/MM/yyyy");
                row["InstDueDate"] = NextCalibrationDateCalculation(2, cb_Tagno3.Text);
                row["InstCalBy"] = Test[2].CalBy;
                row["InstApprovedBy"] = Test[2].AppBy;
                row["InstTemp"] = RoomTemp + "°C";
                row["InstHumidity"] = Humudity + "%";
                row["HistNo"] = HistNo;
                row["inpunit"] = Test[2].IPUnit;
                row["outunit"] = Test[2].OPUnit;

                if (AfterFlag)
                {
                    row["AftCal"] = "True";
                }
                else
                {
                    row["AftCal"] = "False";
                }
                row["IPCDescription"] = Master1.MasterDescription;
                row["IpCMake"] = Master1.MasterManuFacturer;
                row["IPCModelNo"] = Master1.MasterModelNo;
                row["IPCRANGE"] = Master1.MasterLvalue + " TO " + Master1.MasterHvalue + " " + Master1.MasterUnit;
                row["IPCCertNo"] = Master1.MasterCertificateNo;
                row["IPCSLNO"] = Master1.MasterSerialNo;
                row["IPCACC"] = Master1.MasterAccuracy + " " + Master1.MasterAccuracyScale;
                row["IPCDueDate"] = Master1.MasterDnc;

                if (Master2.MasterTagNo != null)
                {
                    row["OPCDescription"] = Master2.MasterDescription;
                    row["OpCMake"] = Master2.MasterManuFacturer;
                    row["OPCModelNo"] = Master2.MasterModelNo;
                    row["OPCRANGE"] = Master2.MasterLvalue + " TO " + Master2.MasterHvalue + " " + Master2.MasterUnit;
                    row["OPCCertNo"] = Master2.MasterCertificateNo;
                    row["OPCSLNO"] = Master2.MasterSerialNo;
                    row["OPCACC"] = Master2.MasterAccuracy + " " + Master2.MasterAccuracyScale;
                    row["OPCDueDate"] = Master2.MasterDnc;
                }

                Saveds.Tables["Calpgvg"].Rows.Add(row);
                Saveda.Update(Saveds, "Calpgvg");

                for (int i = 0; i < Chennal3grid.Items.Count - 1; i++)
                {
                    row = readingafds.Tables["reading"].NewRow();
                    row["Tagno"] = cb_Tagno3.Text;
                    row["sno"] = (i + 1);
                    row["setpoint"] = (Chennal3grid.Items[i] as DataRowView).Row.ItemArray[2].ToString();
                    row["bfreadvalue"] = (Chennal3grid.Items[i] as DataRowView).Row.ItemArray[3].ToString();
                    row["bftestvalue"] = (Chennal3grid.Items[i] as DataRowView).Row.ItemArray[4].ToString();
                    row["bferror"] = (Chennal3grid.Items[i] as DataRowView).Row.ItemArray[5].ToString();
                    row["bfremarks"] = (Chennal3grid.Items[i] as DataRowView).Row.ItemArray[6].ToString();
                    row["revision"] = HistNo.ToString();

                    readingafds.Tables["reading"].Rows.Add(row);
                    readingafda.Update(readingafds, "reading");
                }
            }

            // Sensor 4 is saved the same way, using Test[3], cb_Tagno4 and Chennal4grid.
            if (cb_Tagno4.Text != "")
            {
                if (Con.State != ConnectionState.Open)
                    Con.Open();
                Commands = new OleDbCommand("Select * from [Calpgvg] where tagno=?", Con);
                Commands.Parameters.AddWithValue("@tagno", cb_Tagno4.Text);
                Reader = Commands.ExecuteReader();
                if (Reader.HasRows)
                {
                    HistNo = 0;
                    while (Reader.Read())
                    {
                        HistNo += 1;
                    }
                    HistNo += 1;
                }
                else
                {
                    HistNo = 1;
                }
                Reader.Close();
                Commands.Dispose();

                DataRow row = Saveds.Tables["Calpgvg"].NewRow();
                row["tagno"] = cb_Tagno4.Text;
                row["InstDescription"] = Test[3].InsDesp;
                row["InstSlno"] = Test[3].Inssl;
                row["Location"] = Test[3].Location;
                row["InstMake"] = Test[3].Insmake;
                row["CALRANGE"] = Test[3].LoCal + " TO " + Test[3].HiCal + " " + Test[3].CalUnit;
                row["INPRANGE"] = Test[3].Loip + " TO " + Test[3].Hiip + " " + Test[3].IPUnit;
                row["OPRANGE"] = Test[3].Loop + " TO " + Test[3].Hiop + " " + Test[3].OPUnit;
                row["InstResolution"] = Test[3].Resolution + " " + Test[3].ResolutionScale;
                row["InstAccuracy"] = Test[3].Accuracy + " " + Test[3].AccScale;
                row["doc"] = DateAndTime.Now.ToString("dd/MM/yyyy");
                row["InstDueDate"] = NextCalibrationDateCalculation(3, cb_Tagno4.Text);
                row["InstCalBy"] = Test[3].CalBy;
                row["InstApprovedBy"] = Test[3].AppBy;
                row["InstTemp"] = RoomTemp + "°C";
                row["InstHumidity"] = Humudity + "%";
                row["HistNo"] = HistNo;
                row["inpunit"] = Test[3].IPUnit;
                row["outunit"] = Test[3].OPUnit;

                if (AfterFlag)
                {
                    row["AftCal"] = "True";
                }
                else
                {
                    row["AftCal"] = "False";
                }
                row["IPCDescription"] = Master1.MasterDescription;
                row["IpCMake"] = Master1.MasterManuFacturer;
                row["IPCModelNo"] = Master1.MasterModelNo;
                row["IPCRANGE"] = Master1.MasterLvalue + " TO " + Master1.MasterHvalue + " " + Master1.MasterUnit;
                row["IPCCertNo"] = Master1.MasterCertificateNo;
                row["IPCSLNO"] = Master1.MasterSerialNo;
                row["IPCACC"] = Master1.MasterAccuracy + " " + Master1.MasterAccuracyScale;
                row["IPCDueDate"] = Master1.MasterDnc;

                if (Master2.MasterTagNo != null)
                {
                    row["OPCDescription"] = Master2.MasterDescription;
                    row["OpCMake"] = Master2.MasterManuFacturer;
                    row["OPCModelNo"] = Master2.MasterModelNo;
                    row["OPCRANGE"] = Master2.MasterLvalue + " TO " + Master2.MasterHvalue + " " + Master2.MasterUnit;
                    row["OPCCertNo"] = Master2.MasterCertificateNo;
                    row["OPCSLNO"] = Master2.MasterSerialNo;
                    row["OPCACC"] = Master2.MasterAccuracy + " " + Master2.MasterAccuracyScale;
                    row["OPCDueDate"] = Master2.MasterDnc;
                }

                Saveds.Tables["Calpgvg"].Rows.Add(row);
                Saveda.Update(Saveds, "Calpgvg");

                for (int i = 0; i < Chennal4grid.Items.Count - 1; i++)
                {
                    row = readingafds.Tables["reading"].NewRow();
                    row["Tagno"] = cb_Tagno4.Text;
                    row["sno"] = (i + 1);
                    row["setpoint"] = (Chennal4grid.Items[i] as DataRowView).Row.ItemArray[2].ToString();
                    row["bfreadvalue"] = (Chennal4grid.Items[i] as DataRowView).Row.ItemArray[3].ToString();
                    row["bftestvalue"] = (Chennal4grid.Items[i] as DataRowView).Row.ItemArray[4].ToString();
                    row["bferror"] = (Chennal4grid.Items[i] as DataRowView).Row.ItemArray[5].ToString();
                    row["bfremarks"] = (Chennal4grid.Items[i] as DataRowView).Row.ItemArray[6].ToString();
                    row["revision"] = HistNo.ToString();

                    readingafds.Tables["reading"].Rows.Add(row);
                    readingafda.Update(readingafds, "reading");
                }
            }

            // The message is shown after all four checks, even when no tag was set and nothing was
            // written.
            MessageBox.Show("Calibration Readings Saved", "Calman Plus", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Loads the chosen instrument's record into Test[sensorIndex] and builds the grid columns for that
        /// channel. The numeric ranges are parsed with Convert.ToInt16, so decimal values or values
        /// outside −32768 to 32767 throw. An empty noofsteps becomes 0.
        /// </summary>
        public void Read_Data(string Tag_no, int sensorIndex)
        {
            Commands = new OleDbCommand("Select * from [CalInstrumentDetails] where Instrumenttagno=?", Con);
            Commands.Parameters.AddWithValue("@Instrumenttagno", Tag_no);
            Reader = Commands.ExecuteReader();

            // If no record matches, Test keeps its earlier values and no grid is built. If several
            // match, each one overwrites Test and rebinds the grid, so the last one wins.
            if (Reader.HasRows)
            {
                while (Reader.Read())
                {
                    Test[sensorIndex].InsDesp = Reader["description"].ToString();
                    Test[sensorIndex].Inssl = Reader["Instrumentsl"].ToString();
                    Test[sensorIndex].Insmake = Reader["make"].ToString();
                    // Convert.ToInt16 on the field text also throws for an empty field, so every
                    // range column must hold a whole number.
                    Test[sensorIndex].Loip = Convert.ToInt16(Reader["loip"].ToString());
                    Test[sensorIndex].Hiip = Convert.ToInt16(Reader["hiip"].ToString());
                    Test[sensorIndex].IPUnit = Reader["Input_Unit"].ToString();
                    Test[sensorIndex].Loop = Convert.ToInt16(Reader["loop"].ToString());
                    Test[sensorIndex].Hiop = Convert.ToInt16(Reader["hiop"].ToString());
                    Test[sensorIndex].OPUnit = Reader["Output_Unit"].ToString();
                    Test[sensorIndex].LoCal = Convert.ToInt16(Reader["CALIPLORANGE"].ToString());
                    Test[sensorIndex].HiCal = Convert.ToInt16(Reader["CALIOHIRANGE"].ToString());
                    Test[sensorIndex].CalUnit = Reader["Cal_Unit"].ToString();
                    // float.Parse follows the current culture, so the stored decimal separator
                    // must match the machine's settings.
                    Test[sensorIndex].Resolution = float.Parse(Reader["resolution"].ToString());
                    Test[sensorIndex].ResolutionScale = Reader["resolutionunit"].ToString();
                    Test[sensorIndex].Accuracy = float.Parse(Reader["accuracy"].ToString());
                    Test[sensorIndex].AccScale = Reader["accscale"].ToString();
                    Test[sensorIndex].Location = Reader["instlocation"].ToString();
                    Test[sensorIndex].Ipmtagno = Reader["ipmtagno"].ToString();
                    Test[sensorIndex].Opmtagno = Reader["opmtagno"].ToString();
                    Test[sensorIndex].InstType = Reader["instype"].ToString();
                    Test[sensorIndex].CalBy = Reader["calby"].ToString();
                    Test[sensorIndex].AppBy = Reader["ApprovedBy"].ToString();
                    Test[sensorIndex].PeriodValues = Convert.ToInt16(Reader["periodvalues"].ToString());
                    Test[sensorIndex].CalPeriod = Reader["Calperiod"].ToString();
                    Test[sensorIndex].InstStatus = Reader["Inststatus"].ToString();
                    Test[sensorIndex].CalDate = Reader["Date_of_calibration"].ToString();
                    Test[sensorIndex].Setpoints = Reader["setpoints"].ToString();

                    if (Reader["noofsteps"].ToString() != "")
                    {
                        Test[sensorIndex].NoOfPonits = Convert.ToInt16(Reader["noofsteps"].ToString());
                    }
                    else
                    {
                        Test[sensorIndex].NoOfPonits = 0;
                    }

                    Test[sensorIndex].CalOrder = Reader["ordercal"].ToString();

                    // The RTD-input transmitter is matched by its stored spelling. The TC-input
                    // transmitter, gauges and every other description get NONE for sensor type,
                    // scale and compensation.
                    if ((Test[sensorIndex].InsDesp == "RTD") || (Test[sensorIndex].InsDesp == "THERMOCOUPLE") || (Test[sensorIndex].InsDesp == "TEMPREATURE TRANSMITTER[RTD INPUT]"))
                    {
                        Test[sensorIndex].SenseType = Reader["sensortype"].ToString();
                        Test[sensorIndex].Scale = Reader["scale"].ToString();
                        Test[sensorIndex].ComType = Reader["comptype"].ToString();
                    }
                    else 
                    {
                        Test[sensorIndex].SenseType = "NONE";
                        Test[sensorIndex].Scale = "NONE";
                        Test[sensorIndex].ComType = "NONE";
                    }
                    // InstCode drives the grid columns and Error_Calculation. Only RTD and TC get
                    // columns and results.
                    Test[sensorIndex].InstCode = AssignCode(Test[sensorIndex].InsDesp);

                    // BindGrid runs after Test[sensorIndex] is filled because it reads
                    // Test[0].InstCode; for sensor 1 that is the record just read.
                    BindGrid(sensorIndex);
                }
            }
            Reader.Close();
        }

        /// <summary>
        /// Looks up the measuring master by model number rather than tag, so if several instruments
        /// share the model, the last row read fills Master2. Its range comes from the MeasureRange
        /// rows in sensor 1's input unit, as for Master1. Afterwards the calibration type box is
        /// set by index: 1 for the model text MCS-XV-DT-FH, 0 for anything else.
        /// </summary>
        private void cb_master2_DropDownClosed(object sender, EventArgs e)
        {
            Commands = new OleDbCommand("Select * from InputStd where IpModelno=?", Con);
            Commands.Parameters.AddWithValue("@IpModelno", cb_master2.Text);
            Reader = Commands.ExecuteReader();
            if (Reader.HasRows)
            {
                while (Reader.Read())
                {
                    Master2.MasterTagNo = Reader["ipTagno"].ToString();
                    Master2.MasterSerialNo = Reader["ipSerialno"].ToString();
                    Master2.MasterDescription = Reader["ipDescription"].ToString();
                    Master2.MasterManuFacturer = Reader["ipManufacturer"].ToString();
                    Master2.MasterCertificateNo = Reader["ipCertno"].ToString();
                    Master2.MasterStatus = Reader["IpInstStatus"].ToString();
                    Master2.MasterModelNo = Reader["IpModelno"].ToString();
                    Master2.MasterDoc = Reader["ipDoC"].ToString();
                    Master2.MasterDnc = Reader["ipDnC"].ToString();
                    Master2.MasterComPort = Reader["comport"].ToString();

                    Commands = new OleDbCommand("Select * from MeasureRange where ipTagno=?", Con);
                    Commands.Parameters.AddWithValue("@ipTagno", Master2.MasterTagNo);
                    MReader = Commands.ExecuteReader();
                    while (MReader.Read())
                    {
                        if (MReader.GetValue(3).ToString() == Test[0].IPUnit)
                        {
                            Master2.MasterLvalue = MReader.GetValue(1).ToString();
                            Master2.MasterHvalue = MReader.GetValue(2).ToString();
                            Master2.MasterUnit = MReader.GetValue(3).ToString();
                            Master2.MasterAccuracy = float.Parse(MReader.GetValue(4).ToString());
                            Master2.MasterAccuracyScale = MReader.GetValue(5).ToString();
                        }
                    }
                    MReader.Close();
                }
            }
            Reader.Close();
            if (cb_master2.Text == "MCS-XV-DT-FH")
            {
                cb_caltype.SelectedIndex = 1;
            }
            else
            {
                cb_caltype.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Adds the seven display columns for the given channel's table and binds it to the grid.
        /// The column for the sensor output is named "RTD Output" or "TC Output", and
        /// Error_Calculation writes to that exact name. Every channel is decided by Test[0]'s code.
        /// If a tag is picked again, the columns are kept with their rows and only the output
        /// column is renamed (for sensor 1, in every channel's table).
        /// </summary>
        private void BindGrid(int sensorIndex)
        {
            if (sensorIndex == 0)
            {
                if (ch1Table.Columns.Count > 0)
                {
                    // Every channel's output column is named by sensor 1's type, so the other
                    // channels' tables are renamed with it.
                    ch1Table.Columns[4].ColumnName = Test[0].InstCode + " Output";
                    Chennal1grid.ItemsSource = ch1Table.AsDataView();
                    if (ch2Table.Columns.Count > 0) { ch2Table.Columns[4].ColumnName = Test[0].InstCode + " Output"; Chennal2grid.ItemsSource = ch2Table.AsDataView(); }
                    if (ch3Table.Columns.Count > 0) { ch3Table.Columns[4].ColumnName = Test[0].InstCode + " Output"; Chennal3grid.ItemsSource = ch3Table.AsDataView(); }
                    if (ch4Table.Columns.Count > 0) { ch4Table.Columns[4].ColumnName = Test[0].InstCode + " Output"; Chennal4grid.ItemsSource = ch4Table.AsDataView(); }
                }
                else if (Test[0].InstCode == "RTD")
                {
                    ch1Table.Columns.Add("S NO", Type.GetType("System.String"));
                    ch1Table.Columns.Add("Tag No", Type.GetType("System.String"));
                    ch1Table.Columns.Add("Set Value", Type.GetType("System.String"));
                    ch1Table.Columns.Add("Actual Value", Type.GetType("System.String"));
                    ch1Table.Columns.Add("RTD Output", Type.GetType("System.String"));
                    ch1Table.Columns.Add("Error", Type.GetType("System.String"));
                    ch1Table.Columns.Add("Remarks", Type.GetType("System.String"));
                    Chennal1grid.ItemsSource = ch1Table.AsDataView();
                }
                else if (Test[0].InstCode == "TC")
                {
                    ch1Table.Columns.Add("S NO", Type.GetType("System.String"));
                    ch1Table.Columns.Add("Tag No", Type.GetType("System.String"));
                    ch1Table.Columns.Add("Set Value", Type.GetType("System.String"));
                    ch1Table.Columns.Add("Actual Value", Type.GetType("System.String"));
                    ch1Table.Columns.Add("TC Output", Type.GetType("System.String"));
                    ch1Table.Columns.Add("Error", Type.GetType("System.String"));
                    ch1Table.Columns.Add("Remarks", Type.GetType("System.String"));
                    Chennal1grid.ItemsSource = ch1Table.AsDataView();
                }
            }
            else if (sensorIndex == 1)
            {
                // Sensor 2 follows sensor 1's code, not its own. If its table already has columns,
                // only the output column's name is refreshed and its rows stay.
                if (ch2Table.Columns.Count > 0)
                {
                    ch2Table.Columns[4].ColumnName = Test[0].InstCode + " Output";
                    Chennal2grid.ItemsSource = ch2Table.AsDataView();
                }
                else if (Test[0].InstCode == "RTD")
                {
                    ch2Table.Columns.Add("S NO", Type.GetType("System.String"));
                    ch2Table.Columns.Add("Tag No", Type.GetType("System.String"));
                    ch2Table.Columns.Add("Set Value", Type.GetType("System.String"));
                    ch2Table.Columns.Add("Actual Value", Type.GetType("System.String"));
                    ch2Table.Columns.Add("RTD Output", Type.GetType("System.String"));
                    ch2Table.Columns.Add("Error", Type.GetType("System.String"));
                    ch2Table.Columns.Add("Remarks", Type.GetType("System.String"));
                    Chennal2grid.ItemsSource = ch2Table.AsDataView();
                }
                else if (Test[0].InstCode == "TC")
                {
                    ch2Table.Columns.Add("S NO", Type.GetType("System.String"));
                    ch2Table.Columns.Add("Tag No", Type.GetType("System.String"));
                    ch2Table.Columns.Add("Set Value", Type.GetType("System.String"));
                    ch2Table.Columns.Add("Actual Value", Type.GetType("System.String"));
                    ch2Table.Columns.Add("TC Output", Type.GetType("System.String"));
                    ch2Table.Columns.Add("Error", Type.GetType("System.String"));
                    ch2Table.Columns.Add("Remarks", Type.GetType("System.String"));
                    Chennal2grid.ItemsSource = ch2Table.AsDataView();
                }
            }
            else if (sensorIndex == 2)
            {
                if (ch3Table.Columns.Count > 0)
                {
                    ch3Table.Columns[4].ColumnName = Test[0].InstCode + " Output";
                    Chennal3grid.ItemsSource = ch3Table.AsDataView();
                }
                else if (Test[0].InstCode == "RTD")
                {
                    ch3Table.Columns.Add("S NO", Type.GetType("System.String"));
                    ch3Table.Columns.Add("Tag No", Type.GetType("System.String"));
                    ch3Table.Columns.Add("Set Value", Type.GetType("System.String"));
                    ch3Table.Columns.Add("Actual Value", Type.GetType("System.String"));
                    ch3Table.Columns.Add("RTD Output", Type.GetType("System.String"));
                    ch3Table.Columns.Add("Error", Type.GetType("System.String"));
                    ch3Table.Columns.Add("Remarks", Type.GetType("System.String"));
                    Chennal3grid.ItemsSource = ch3Table.AsDataView();
                }
                else if (Test[0].InstCode == "TC")
                {
                    ch3Table.Columns.Add("S NO", Type.GetType("System.String"));
                    ch3Table.Columns.Add("Tag No", Type.GetType("System.String"));
                    ch3Table.Columns.Add("Set Value", Type.GetType("System.String"));
                    ch3Table.Columns.Add("Actual Value", Type.GetType("System.String"));
                    ch3Table.Columns.Add("TC Output", Type.GetType("System.String"));
                    ch3Table.Columns.Add("Error", Type.GetType("System.String"));
                    ch3Table.Columns.Add("Remarks", Type.GetType("System.String"));
                    Chennal3grid.ItemsSource = ch3Table.AsDataView();
                }
            }
            else if (sensorIndex == 3)
            {
                if (ch4Table.Columns.Count > 0)
                {
                    ch4Table.Columns[4].ColumnName = Test[0].InstCode + " Output";
                    Chennal4grid.ItemsSource = ch4Table.AsDataView();
                }
                else if (Test[0].InstCode == "RTD")
                {
                    ch4Table.Columns.Add("S NO", Type.GetType("System.String"));
                    ch4Table.Columns.Add("Tag No", Type.GetType("System.String"));
                    ch4Table.Columns.Add("Set Value", Type.GetType("System.String"));
                    ch4Table.Columns.Add("Actual Value", Type.GetType("System.String"));
                    ch4Table.Columns.Add("RTD Output", Type.GetType("System.String"));
                    ch4Table.Columns.Add("Error", Type.GetType("System.String"));
                    ch4Table.Columns.Add("Remarks", Type.GetType("System.String"));
                    Chennal4grid.ItemsSource = ch4Table.AsDataView();
                }
                else if (Test[0].InstCode == "TC")
                {
                    ch4Table.Columns.Add("S NO", Type.GetType("System.String"));
                    ch4Table.Columns.Add("Tag No", Type.GetType("System.String"));
                    ch4Table.Columns.Add("Set Value", Type.GetType("System.String"));
                    ch4Table.Columns.Add("Actual Value", Type.GetType("System.String"));
                    ch4Table.Columns.Add("TC Output", Type.GetType("System.String"));
                    ch4Table.Columns.Add("Error", Type.GetType("System.String"));
                    ch4Table.Columns.Add("Remarks", Type.GetType("System.String"));
                    Chennal4grid.ItemsSource = ch4Table.AsDataView();
                }
            }
        }

        /// <summary>
        /// Maps an instrument description to the short code used for grid columns and results. Both
        /// transmitter kinds give TTR. Any description not listed, including a differently spelled
        /// one, gives GAUGE. The RTD-input transmitter case is spelled TEMPREATURE and matches only
        /// that spelling.
        /// </summary>
        public string AssignCode(string Description)
        {
            switch (Description)
            {
                case "RTD":
                    return "RTD";
                case "THERMOCOUPLE":
                    return "TC";
                case "TEMPERATURE GAUGE":
                    return "GAUGE";
                case "TEMPREATURE TRANSMITTER[RTD INPUT]":
                    return "TTR";
                case "TEMPERATURE TRANSMITTER[TC INPUT]":
                    return "TTR";
                default:
                    return "GAUGE";
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Adds one set point to every channel that has a tag. A channel with no tag gets no row,
        /// which can leave the tables with different lengths. Non-numeric input adds nothing.
        /// </summary>
        private void btn_Add_Click(object sender, RoutedEventArgs e)
        {
            decimal setval;
            InputDialog IDialog = new InputDialog();
            IDialog.ShowDialog();
            // The empty and null checks run before TryParse, which uses the current culture.
            // decimal keeps the typed scale, so 100.50 is stored and shown as 100.50, not 100.5.
            if (IDialog.Answer != "" && IDialog.Answer != null && decimal.TryParse(IDialog.Answer, out setval))
            {
                // Set_Values gets the point even when no channel has a tag, and StepCount still
                // advances, so the list and the step numbers stay in step with each other.
                Set_Values.Add(setval.ToString());
                if (cb_Tagno1.Text != "")
                {
                    DataRow row = ch1Table.NewRow();
                    // All channels use the same S NO for a step, so row i of each full table holds
                    // the same set point.
                    row["S NO"] = StepCount + 1;
                    row["Tag No"] = cb_Tagno1.Text;
                    row["Set Value"] = setval.ToString();
                    ch1Table.Rows.Add(row);
                }
                if (cb_Tagno2.Text != "")
                {
                    DataRow row = ch2Table.NewRow();
                    row["S NO"] = StepCount + 1;
                    row["Tag No"] = cb_Tagno2.Text;
                    row["Set Value"] = setval.ToString();
                    ch2Table.Rows.Add(row);
                }
                if (cb_Tagno3.Text != "")
                {
                    DataRow row = ch3Table.NewRow();
                    row["S NO"] = StepCount + 1;
                    row["Tag No"] = cb_Tagno3.Text;
                    row["Set Value"] = setval.ToString();
                    ch3Table.Rows.Add(row);
                }
                if (cb_Tagno4.Text != "")
                {
                    DataRow row = ch4Table.NewRow();
                    row["S NO"] = StepCount + 1;
                    row["Tag No"] = cb_Tagno4.Text;
                    row["Set Value"] = setval.ToString();
                    ch4Table.Rows.Add(row);
                }
                StepCount += 1;
            }
        }

        /// <summary>
        /// Removes the selected step of the current tab's grid from Set_Values and then rebuilds
        /// every channel table from the list. Nothing happens unless some grid has a selection and
        /// the current tab's grid has one.
        /// </summary>
        private void btn_Delete_Click(object sender, RoutedEventArgs e)
        {
            int Del = 0;
            if ((Chennal1grid.SelectedIndex != -1) || (Chennal2grid.SelectedIndex != -1) || (Chennal3grid.SelectedIndex != -1) || (Chennal4grid.SelectedIndex != -1))
            {
                if (tabControl.SelectedIndex == 0)
                {
                    Del = Chennal1grid.SelectedIndex;
                }
                else if (tabControl.SelectedIndex == 1)
                {
                    Del = Chennal2grid.SelectedIndex;
                }
                else if (tabControl.SelectedIndex == 2)
                {
                    Del = Chennal3grid.SelectedIndex;
                }
                else if (tabControl.SelectedIndex == 3)
                {
                    Del = Chennal4grid.SelectedIndex;
                }
                if (Del != -1)
                {
                    // The grid row index is used as the Set_Values index. This holds while the
                    // table has one row for each set point, in entry order.
                    Set_Values.RemoveAt(Del);

                    // Rebuilding recreates rows with only S NO, Tag No and Set Value, so measured
                    // values in every table are lost and steps are renumbered. For example, with
                    // 10, 20 and 30 and 20 deleted, the rows become 1 → 10 and 2 → 30.
                    ch1Table.Rows.Clear();
                    ch2Table.Rows.Clear();
                    ch3Table.Rows.Clear();
                    ch4Table.Rows.Clear();

                    // StepCount is recounted from zero, so it ends equal to the number of
                    // remaining set points.
                    StepCount = 0;
                    for (int i = 0; i < Set_Values.Count; i++)
                    {
                        if (cb_Tagno1.Text != "")
                        {
                            DataRow row = ch1Table.NewRow();
                            row["S NO"] = StepCount + 1;
                            row["Tag No"] = cb_Tagno1.Text;
                            row["Set Value"] = Set_Values[i];
                            ch1Table.Rows.Add(row);
                        }
                        if (cb_Tagno2.Text != "")
                        {
                            DataRow row = ch2Table.NewRow();
                            row["S NO"] = StepCount + 1;
                            row["Tag No"] = cb_Tagno2.Text;
                            row["Set Value"] = Set_Values[i];
                            ch2Table.Rows.Add(row);
                        }
                        if (cb_Tagno3.Text != "")
                        {
                            DataRow row = ch3Table.NewRow();
                            row["S NO"] = StepCount + 1;
                            row["Tag No"] = cb_Tagno3.Text;
                            row["Set Value"] = Set_Values[i];
                            ch3Table.Rows.Add(row);
                        }
                        if (cb_Tagno4.Text != "")
                        {
                            DataRow row = ch4Table.NewRow();
                            row["S NO"] = StepCount + 1;
                            row["Tag No"] = cb_Tagno4.Text;
                            row["Set Value"] = Set_Values[i];
                            ch4Table.Rows.Add(row);
                        }
                        StepCount += 1;
                    }
                }
            }
        }

        /// <summary>
        /// StepCount is reset here, so step numbers added after a Clear start from 1 again.
        /// </summary>
        private void btn_Clear_Click(object sender, RoutedEventArgs e)
        {
            StepCount = 0;
            Set_Values.Clear();
            // Clearing rows keeps the columns, so the next Add can fill the tables without
            // BindGrid running again.
            ch1Table.Rows.Clear();
            ch2Table.Rows.Clear();
            ch3Table.Rows.Clear();
            ch4Table.Rows.Clear();
        }

        /// <summary>
        /// Only raises StopFlag. The worker notices it at its next check, after the current serial
        /// exchange, and the register wait in ReadHoldingACTRegisters also ends on it. Continue is
        /// enabled at once but does nothing while the worker is still busy.
        /// </summary>
        private void btn_stop_Click(object sender, RoutedEventArgs e)
        {
            StopFlag = true;
            Btn_continue.IsEnabled = true;
            btn_stop.IsEnabled = false;
        }

        private void btn_start_Click(object sender, RoutedEventArgs e)
        {
            // Applies the same rule as the master box, so a type changed by hand since then is set
            // back to index 1 for MCS-XV-DT-FH.
            if (cb_master2.Text == "MCS-XV-DT-FH")
            {
                cb_caltype.SelectedIndex = 1;
            }

            // Type text other than AUTOMATIC or SEMI AUTOMATIC starts nothing.
            if (cb_caltype.Text == "AUTOMATIC")
            {
                if (cb_Tagno1.Text != "")
                {
                    Sensor1Bool = true;
                    // The channel number is the last character of the channel box, so the box must
                    // not be empty, or Substring(-1) throws. A channel ending in 0 gives "0",
                    // which ReadHoldingACTRegisters maps to register 0, the same as channel 1.
                    Sensor1CH = cb_Tagno1Channel.Text.Substring(cb_Tagno1Channel.Text.Length - 1);
                }
                if (cb_Tagno2.Text != "")
                {
                    Sensor2Bool = true;
                    Sensor2CH = cb_Tagno2Channel.Text.Substring(cb_Tagno2Channel.Text.Length - 1);
                }
                if (cb_Tagno3.Text != "")
                {
                    Sensor3Bool = true;
                    Sensor3CH = cb_Tagno3Channel.Text.Substring(cb_Tagno3Channel.Text.Length - 1);
                }
                if (cb_Tagno4.Text != "")
                {
                    Sensor4Bool = true;
                    Sensor4CH = cb_Tagno4Channel.Text.Substring(cb_Tagno4Channel.Text.Length - 1);
                }
                // The checks run left to right, so an empty list shows the message before any
                // index is read. CurrentRow still holds its value from an earlier run here and is
                // reset to 0 only after the checks pass.
                if ((Set_Values.Count == 0) || (Set_Values[0] == "") || (Set_Values[CurrentRow] == null))
                {
                    // The buttons in this message are not read; either one just returns.
                    MessageBox.Show("Enter Set Value Before Starting the Calibration", "Success", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                }
                else 
                {
                    Calibration_Type = "AUTOMATIC";
                    StabSel = cb_st.Text;
                    // Convert.ToSingle throws on a non-numeric hold time or band before any port
                    // or worker is touched.
                    Stab = Convert.ToSingle(txt_st.Text);
                    bandW = Convert.ToSingle(txt_bw.Text);
                    // A master not yet chosen has a null model number, which the switch sends to
                    // the default code GAUGE. SerialPortInitialize then leaves that port's
                    // settings alone, and no exchange helper sends or reads anything for it.
                    SourceCode = AssignMasterCode(Master1.MasterModelNo);
                    MeasuerCode = AssignMasterCode(Master2.MasterModelNo);
                    SerialPortInitialize();
                    // Initialize_Chart must run before the worker starts, because the worker's
                    // graph updates shift Graph_ReadValue.
                    Initialize_Chart();
                    CurrentRow = 0;
                    // SetFlag true makes the worker send the first set point on its first pass.
                    SetFlag = true;
                    StopFlag = false;
                    btn_start.IsEnabled = false;
                    btn_stop.IsEnabled = true;
                    Btn_continue.IsEnabled = false;
                    Btn_save.IsEnabled = false;
                    Btn_Close.IsEnabled = false;
                    btn_Add.IsEnabled = false;
                    btn_Clear.IsEnabled = false;
                    btn_Delete.IsEnabled = false;
                    CalWorker.RunWorkerAsync();
                }
            }
            else if (cb_caltype.Text == "SEMI AUTOMATIC")
            {
                // In semi-automatic mode only the sensor flags are set. Channel numbers are not
                // needed because the operator types the sensor values.
                if (cb_Tagno1.Text != "")
                {
                    Sensor1Bool = true;
                }
                if (cb_Tagno2.Text != "")
                {
                    Sensor2Bool = true;
                }
                if (cb_Tagno3.Text != "")
                {
                    Sensor3Bool = true;
                }
                if (cb_Tagno4.Text != "")
                {
                    Sensor4Bool = true;
                }
                if ((Set_Values.Count == 0) || (Set_Values[0] == "") || (Set_Values[CurrentRow] == null))
                {
                    MessageBox.Show("Enter Set Value Before Starting the Calibration", "Success", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                }
                else
                {
                    Calibration_Type = "SEMI AUTOMATIC";
                    StabSel = cb_st.Text;
                    Stab = Convert.ToSingle(txt_st.Text);
                    bandW = Convert.ToSingle(txt_bw.Text);
                    SourceCode = AssignMasterCode(Master1.MasterModelNo);
                    MeasuerCode = AssignMasterCode(Master2.MasterModelNo);
                    SerialPortInitialize();
                    Initialize_Chart();
                    CurrentRow = 0;
                    SetFlag = true;
                    StopFlag = false;
                    btn_start.IsEnabled = false;
                    btn_stop.IsEnabled = true;
                    Btn_continue.IsEnabled = false;
                    Btn_save.IsEnabled = false;
                    Btn_Close.IsEnabled = false;
                    btn_Add.IsEnabled = false;
                    btn_Clear.IsEnabled = false;
                    btn_Delete.IsEnabled = false;
                    CalWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Works through Set_Values on the worker thread. For each set point it sends the value
        /// once, then polls: each poll reads the source and, in automatic mode, the sensors. When
        /// the reading enters the band, a hold timer starts. Staying in band until the deadline
        /// passes the point; leaving the band sends the poll back to waiting. A passed point is
        /// recorded through Error_Calculation, and the next one is sent. The run ends at the last
        /// row or when StopFlag is set.
        /// </summary>
        private void CalWorker_DoWork(object Sender, System.ComponentModel.DoWorkEventArgs e)
        {
            double Timer;
            double number = -1;
            string value;

            CalSuccess = false;

            // stabcounter is an absolute deadline in seconds counted from UTC ticks, so it does
            // not wrap at midnight as the seconds-since-midnight DateAndTime.Timer did.
            stabcounter = DateTime.UtcNow.Ticks / 1e7;
            // Timer paces the graph: it is refreshed at most once a second, however fast the polls
            // run.
            stabcounter = Timer = DateTime.UtcNow.Ticks / 1e7;
            if (StabSel == "Min's")
            {
                // Convert.ToInt16 rounds the hold time to a whole number, halves to even: 5 Min's
                // gives 300 s and 2.5 Sec's gives 2 s. With any other unit text the deadline stays
                // at the current time, so a single in-band reading passes a point.
                stabcounter = DateTime.UtcNow.Ticks / 1e7 + Convert.ToInt16(Stab) * 60;
            }
            else if (StabSel == "Sec's")
            {
                stabcounter = DateTime.UtcNow.Ticks / 1e7 + Convert.ToInt16(Stab);
            }
            do
            {
                if (SetFlag)
                {
                    SetString = Set_Values[CurrentRow];
                    // The band is the set point ± bandW with open ends. Set 100 with band 1 gives
                    // 99 < reading < 101, so a reading of exactly 99 or 101 is outside.
                    MinDev = Convert.ToDouble(SetString) - bandW;
                    MaxDev = Convert.ToDouble(SetString) + bandW;
                    // The set point is sent from the worker thread, and the serial exchange blocks
                    // this loop until it ends.
                    Set_SetValue(SetString);
                    SetValue = Math.Round(Convert.ToDouble(SetString), 4);

                    if (StabSel == "Min's")
                    {
                        stabcounter = DateTime.UtcNow.Ticks / 1e7 + Convert.ToInt16(Stab) * 60;
                    }
                    else if (StabSel == "Sec's")
                    {
                        stabcounter = DateTime.UtcNow.Ticks / 1e7 + Convert.ToInt16(Stab);
                    }
                    SetFlag = false;
                }

                // Read_Value changes ReadValue only for MTC and METCAL sources with a non-empty
                // reply; otherwise the previous reading is used again.
                Read_Value();

                // Automatic runs read every tagged sensor on each poll, so the Actual*ValueGrid
                // fields already hold current values when a point passes. Semi-automatic runs ask
                // the operator for them after the pass instead.
                if (Calibration_Type != "SEMI AUTOMATIC")
                {
                    Actual_Value();
                }
                
                if (DateTime.UtcNow.Ticks / 1e7 > Timer)
                {
                    UpdateMyDelegatedelegateGraph d3 = new UpdateMyDelegatedelegateGraph(UpdateMyDelegateGraph);
                    Graph.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, d3);
                    Timer = DateTime.UtcNow.Ticks / 1e7 + 1;
                }

                if ((ReadValue > MinDev) && (ReadValue < MaxDev))
                {
                    if (StabSel == "Min's")
                    {
                        // The deadline restarts on entering the band, so the reading must stay
                        // inside for the whole hold time in one stretch. With 5 Sec's, a reading
                        // that leaves after 4 s starts the wait over on its next entry.
                        stabcounter = DateTime.UtcNow.Ticks / 1e7 + Convert.ToInt16(Stab) * 60;
                    }
                    else if (StabSel == "Sec's")
                    {
                        stabcounter = DateTime.UtcNow.Ticks / 1e7 + Convert.ToInt16(Stab);
                    }
                    do
                    {
                        Read_Value();

                        if (Calibration_Type != "SEMI AUTOMATIC")
                        {
                            Actual_Value();
                        }
                        
                        if (DateTime.UtcNow.Ticks / 1e7 > Timer)
                        {
                            UpdateMyDelegatedelegateGraph d3 = new UpdateMyDelegatedelegateGraph(UpdateMyDelegateGraph);
                            Graph.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, d3);
                            Timer = DateTime.UtcNow.Ticks / 1e7 + 1;
                        }

                        // Stop is checked after every poll inside the hold loop, and the worker
                        // returns at once without recording the point.
                        if (CalWorker.CancellationPending || StopFlag)
                        {
                            e.Cancel = true;
                            return;
                        }
                    } while ((DateTime.UtcNow.Ticks / 1e7 < stabcounter) && ((ReadValue > MinDev) && (ReadValue < MaxDev)));

                    // Success depends only on the deadline having passed. If the last poll fell
                    // out of band just as the deadline went by, the point still passes.
                    if (DateTime.UtcNow.Ticks / 1e7 > stabcounter)
                    {
                        CalSuccess = true;
                    }
                }

                if (CalSuccess == true)
                {
                    if (Calibration_Type != "SEMI AUTOMATIC")
                    {
                        // In automatic mode the recorded values are those of the last poll in the
                        // hold loop.
                        RunningRow = CurrentRow;
                        SetValueGrid = SetValue;
                        ReadValueGrid = ReadValue;
                        if (ExpectedFlag == true)
                        {
                            ExpectedValueGrid = ExpectedValue;
                        }
                    }
                    else
                    {
                        RunningRow = CurrentRow;
                        // Each tagged sensor is asked for in turn, and the prompt repeats until
                        // the text parses as a number. A cancelled box returns an empty string, so
                        // it is asked again.
                        if (Sensor1Bool == true)
                        {
                            do
                            {
                                value = Interaction.InputBox("Enter the Sensor 1 Value", "Calman Plus");
                            } while (double.TryParse(value, out number) == false);
                            Actual1ValueGrid = Convert.ToDouble(value);
                        }
                        if (Sensor2Bool == true)
                        {
                            do
                            {
                                value = Interaction.InputBox("Enter the Sensor 2 Value", "Calman Plus");
                            } while (double.TryParse(value, out number) == false);
                            Actual2ValueGrid = Convert.ToDouble(value);
                        }
                        if (Sensor3Bool == true)
                        {
                            do
                            {
                                value = Interaction.InputBox("Enter the Sensor 3 Value", "Calman Plus");
                            } while (double.TryParse(value, out number) == false);
                            Actual3ValueGrid = Convert.ToDouble(value);
                        }
                        if (Sensor4Bool == true)
                        {
                            do
                            {
                                value = Interaction.InputBox("Enter the Sensor 4 Value", "Calman Plus");
                            } while (double.TryParse(value, out number) == false);
                            Actual4ValueGrid = Convert.ToDouble(value);
                        }
                        // The source is read again after the operator's entries, so the recorded
                        // reading is the one at the time the values were typed.
                        Read_Value();
                        SetValueGrid = Math.Round(SetValue, 4);
                        ReadValueGrid = ReadValue;
                        if (ExpectedFlag == true)
                        {
                            ExpectedValueGrid = ExpectedValue;
                        }
                    }
                    // The error calculation runs on the UI thread through Invoke, so this thread
                    // waits for it before the next poll overwrites the shared *Grid fields and
                    // RunningRow.
                    UpdateMyDelegatedelegateGrid d4 = new UpdateMyDelegatedelegateGrid(Error_Calculation);
                    Chennal1grid.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, d4);
                    // SetFlag makes the next pass send Set_Values[CurrentRow] for the new row.
                    SetFlag = true;
                    CalSuccess = false;
                    CurrentRow++;
                }
                // The run length is Chennal1grid.Items.Count - 1, the same bound Btn_save uses, so
                // channel 1's grid decides it for all channels. The check runs on every pass, but
                // CurrentRow only changes when a point passes.
                if (CurrentRow == Chennal1grid.Items.Count - 1)
                {
                    StopFlag = true;
                    // The source is sent 0 at the end of the run. The message box is then shown
                    // from the worker thread and blocks it until it is closed, before the button
                    // update is posted.
                    Set_SetValue("0");
                    MessageBox.Show("Calibration Completed", "Success", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                    UpdateMyDelegateButton d5 = new UpdateMyDelegateButton(UpdatemyDelegateButton);
                    btn_start.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, d5);
                }
                if (CalWorker.CancellationPending || StopFlag == true)
                {
                    // e.Cancel is set on a normal finish as well as on a stop, so
                    // RunWorkerCompleted reports Cancelled in both cases.
                    e.Cancel = true;
                    break;
                }
            } while (StopFlag != true);
        }

        private void CalWorker_RunWorkerCompleted(object Sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if ((e.Cancelled == true))
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// Sends a set point to the source in the format its code needs and shows it on the UI
        /// thread. MTC and METCAL frame the value with its length, so 150.5 becomes :S5150.5*. AOIP
        /// appends a line feed to the AiopObj prefix, MCS-XV-DT sends a text command, and MPC only
        /// updates the display. Any other code does nothing.
        /// </summary>
        public void Set_SetValue(string Value)
        {
            string cmd;
            switch (SourceCode)
            {
                case "MTC":
                    {
                        cmd = ":S" + Value.Length + Value + "*";
                        Source_Set_Command(cmd);
                        // MTC and METCAL update the display only when the source replied; the AOIP
                        // and MCS-XV-DT cases update it without a reply check.
                        if (recieved_data != "")
                        {
                            UpdateMyDelegatedelegate ReadDelegate = new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue);
                            txt_Set.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, ReadDelegate, Convert.ToDouble(Value));
                        }
                        break;
                    }
                case "METCAL":
                    {
                        cmd = ":S" + Value.Length + Value + "*";
                        Source_Set_Command(cmd);
                        if (recieved_data != "")
                        {
                            UpdateMyDelegatedelegate ReadDelegate = new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue);
                            txt_Set.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, ReadDelegate, Convert.ToDouble(Value));
                        }
                        break;
                    }
                case "AOIP":
                    {
                        cmd = AiopObj.SourceRTDw + (Value) + Convert.ToChar(10);
                        Source_Set_Command(cmd);
                        UpdateMyDelegatedelegate ReadDelegate2 = new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue);
                        txt_Set.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, ReadDelegate2, Convert.ToDouble(Value));
                        break;
                    }
                case "MPC":
                    {
                        UpdateMyDelegatedelegate ReadDelegate2 = new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue);
                        txt_Set.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, ReadDelegate2, Convert.ToDouble(Value));
                        break;
                    }
                case "MCS-XV-DT":
                    {
                        cmd = "SENS:OUT:SETPOINT " + Value;
                        Source_Set_Command(cmd);
                        UpdateMyDelegatedelegate ReadDelegate2 = new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue);
                        txt_Set.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, ReadDelegate2, Convert.ToDouble(Value));
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens SourceSerial if needed, writes the command and, except for AOIP, waits for a
        /// reply. The reply goes to recieved_data, and the port is reset and closed again. The Open
        /// call sits outside the try, so a port that cannot be opened throws to the caller.
        /// </summary>
        public void Source_Set_Command(string data)
        {
            int timeouttimer = 0;
            if (SourceSerial.IsOpen != true)
            {
                SourceSerial.Open();
            }
            try
            {
                if (SourceCode == "MCS-XV-DT")
                {
                    // WriteLine appends the port's NewLine text to the command.
                    SourceSerial.WriteLine(data);
                }
                else
                {
                    // Other codes get the command one byte at a time with 10 ms after each byte. A
                    // 9-byte command therefore takes at least about 100 ms, counting the final
                    // pause.
                    byte[] bytedata = System.Text.Encoding.ASCII.GetBytes(data);
                    foreach (var b in bytedata)
                    {
                        byte[] by = { b };
                        SourceSerial.Write(by, 0, 1);
                        Thread.Sleep(10);
                    }
                    Thread.Sleep(10);
                }

                // For AOIP no reply is awaited, so recieved_data keeps whatever an earlier
                // exchange left in it.
                if (SourceCode != "AOIP")
                {
                    // The wait spins until more than 3 bytes are queued or the counter reaches
                    // 100,000,000. The counter is a busy loop, not a clock, so how long it lasts
                    // depends on the machine.
                    while (!(SourceSerial.BytesToRead > 3))
                    {
                        if (timeouttimer == 100000000)
                        {
                            recieved_data = "";
                            break;
                        }
                        timeouttimer += 1;
                    }
                    // After a timeout, any 1 to 3 bytes that did arrive are still read and replace
                    // the empty string.
                    if (SourceSerial.BytesToRead > 0)
                    {
                        int nobytes = SourceSerial.BytesToRead;
                        byte[] recBuffer = new byte[nobytes];
                        SourceSerial.Read(recBuffer, 0, nobytes);
                        recieved_data = System.Text.Encoding.UTF8.GetString(recBuffer, 0, recBuffer.Length);
                    }
                }
                // The port is reset and closed after each exchange, so the next command reopens
                // it.
                SourceSerial.DtrEnable = false;
                SourceSerial.RtsEnable = false;
                SourceSerial.DiscardInBuffer();
                SourceSerial.DiscardOutBuffer();
                SourceSerial.Close();
            }
            catch (Exception e)
            {
                // On a serial error recieved_data is cleared, so the MTC and METCAL cases skip the
                // display update.
                SourceSerial.Close();
                recieved_data = "";
                MessageBox.Show(e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Asks the source for its reading, parses it into ReadValue and posts the text to
        /// txt_Read. Only MTC and METCAL sources are read; other codes leave ReadValue as it was.
        /// </summary>
        public void Read_Value()
        {
            switch (SourceCode)
            {
                case "MTC":
                    {
                        Source_Read_Command(MtcObj.Read_Input);
                        int Length, index;
                        // An empty reply, from a timeout or a serial error, leaves ReadValue
                        // unchanged.
                        if (recieved_data != "")
                        {
                            // The digit after R gives a length. MTC takes one character fewer than
                            // that length, METCAL the full length: for the reply R6123.45, MTC
                            // parses 123.4 and METCAL 123.45. A reply without R gives index -1, so
                            // its first character is taken as the length.
                            index = recieved_data.IndexOf('R');
                            Length = System.Convert.ToInt32(recieved_data.Substring(index + 1, 1));
                            ReadValue = System.Convert.ToDouble(recieved_data.Substring(index + 2, Length - 1));
                            UpdateMyDelegatedelegate ReadDelegate = new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue);
                            txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, ReadDelegate, ReadValue);
                        }
                        break;
                    }
                case "METCAL":
                    {
                        Source_Read_Command(MetcalObj.Read_Input);
                        int Length, index;
                        if (recieved_data != "")
                        {
                            index = recieved_data.IndexOf('R');
                            Length = System.Convert.ToInt32(recieved_data.Substring(index + 1, 1));
                            ReadValue = System.Convert.ToDouble(recieved_data.Substring(index + 2, Length)); //FOR Metcal
                            UpdateMyDelegatedelegate ReadDelegate = new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue);
                            txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, ReadDelegate, ReadValue);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Keeps a fixed window of 61 points. Dropping the first leaves 60, so inserting at 60
        /// appends the new reading at the end. It needs Graph_ReadValue to still hold the 61 points
        /// that Initialize_Chart builds.
        /// </summary>
        private void UpdateMyDelegateGraph()
        {
            Graph_ReadValue.RemoveAt(0);
            Graph_ReadValue.Insert(60, new ObservableValue(ReadValue));
        }

        /// <summary>
        /// End-of-run state: results can be saved and the window closed, while Start and Stop stay
        /// disabled.
        /// </summary>
        private void UpdatemyDelegateButton()
        {
            btn_stop.IsEnabled = false;
            btn_start.IsEnabled = false;
            Btn_save.IsEnabled = true;
            Btn_Close.IsEnabled = true;
        }

        /// <summary>
        /// Centres the chart's Y axis on the set point with 2.5 either side, so 100 gives 97.5 to
        /// 102.5. It shows two decimals when the source box reads METCAL 40 and one otherwise, with
        /// sensor 1's input unit.
        /// </summary>
        private void UpdateMyDelegateSetValue(double text)
        {
            YAxiess.MinValue = text - 2.5;
            YAxiess.MaxValue = text + 2.5;
            if (cb_Master1.Text == "METCAL 40")
            {
                txt_Set.Text = string.Format("{0:0.00}", text) + " " + Test[0].IPUnit;
            }
            else
            {
                txt_Set.Text = string.Format("{0:0.0}", text) + " " + Test[0].IPUnit;
            }
        }

        /// <summary>
        /// Also stores the value back into ReadValue from the UI thread; it is the same value the
        /// worker posted.
        /// </summary>
        private void UpdateMyDelegateReadValue(double text)
        {
            if (cb_Master1.Text == "METCAL 40")
            {
                txt_Read.Text = string.Format("{0:0.00}", text) + " " + Test[0].IPUnit;
            }
            else
            {
                txt_Read.Text = string.Format("{0:0.0}", text) + " " + Test[0].IPUnit;
            }
            ReadValue = text;
        }

        /// <summary>
        /// Shows each tagged sensor's latest value with one decimal and sensor 1's input unit.
        /// </summary>
        private void UpdateMyDelegateActValue()
        {
            if (Sensor1Bool == true)
            {
                txt_sensor1.Text = string.Format("{0:0.0}", Actual1ValueGrid) + " " + Test[0].IPUnit;
            }
            if (Sensor2Bool == true)
            {
                txt_sensor2.Text = string.Format("{0:0.0}", Actual2ValueGrid) + " " + Test[0].IPUnit;
            }
            if (Sensor3Bool == true)
            {
                txt_sensor3.Text = string.Format("{0:0.0}", Actual3ValueGrid) + " " + Test[0].IPUnit;
            }
            if (Sensor4Bool == true)
            {
                txt_sensor4.Text = string.Format("{0:0.0}", Actual4ValueGrid) + " " + Test[0].IPUnit;
            }
        }

        /// <summary>
        /// The same exchange as Source_Set_Command, except that it always writes byte by byte and
        /// waits for more than 9 reply bytes.
        /// </summary>
        public void Source_Read_Command(string data)
        {
            int timeouttimer = 0;
            if (SourceSerial.IsOpen != true)
            {
                SourceSerial.Open();
            }
            try
            {
                byte[] bytedata = System.Text.Encoding.ASCII.GetBytes(data);
                foreach (var b in bytedata)
                {
                    byte[] by = { b };
                    SourceSerial.Write(by, 0, 1);
                    Thread.Sleep(10);
                }
                Thread.Sleep(10);
                while (!(SourceSerial.BytesToRead > 9))
                {
                    if (timeouttimer == 100000000)
                    {
                        recieved_data = "";
                        break;
                    }
                    timeouttimer += 1;
                }

                // After a timeout nothing is read, and the bytes that did arrive are discarded
                // below, so recieved_data stays empty.
                if (timeouttimer < 100000000 && SourceSerial.BytesToRead > 0)
                {
                    int nobytes = SourceSerial.BytesToRead;
                    byte[] recBuffer = new byte[nobytes];
                    SourceSerial.Read(recBuffer, 0, nobytes);
                    recieved_data = System.Text.Encoding.UTF8.GetString(recBuffer, 0, recBuffer.Length);
                }

                SourceSerial.DtrEnable = false;
                SourceSerial.RtsEnable = false;
                SourceSerial.DiscardInBuffer();
                SourceSerial.DiscardOutBuffer();
                SourceSerial.Close();
            }
            catch (Exception e)
            {
                SourceSerial.Close();
                recieved_data = "";
                MessageBox.Show(e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Maps a model number to the code that picks the serial settings and command format. All
        /// MTC sizes share one code, and so do all METCAL sizes. 34461A maps to AGILENT, for which
        /// no branch in this window sends or reads anything. Unknown or null models give GAUGE.
        /// </summary>
        public string AssignMasterCode(string Description)
        {
            switch (Description)
            {
                case "MTC 40":
                    return "MTC";
                case "MTC 350":
                    return "MTC";
                case "MTC 650":
                    return "MTC";
                case "MTC 1200":
                    return "MTC";
                case "METCAL 40":
                    return "METCAL";
                case "METCAL 350":
                    return "METCAL";
                case "METCAL 650":
                    return "METCAL";
                case "METCAL 1200":
                    return "METCAL";
                case "CALYS 50":
                    return "AOIP";
                case "34461A":
                    return "AGILENT";
                case "MPC-B":
                    return "MPC";
                case "MPC-H":
                    return "MPC";
                case "MCS-XV-DT":
                    return "MCS-XV-DT";
                case "ISOSCAN-H":
                    return "ISOSCAN-H";
                default:
                    return "GAUGE";
            }
        }

        /// <summary>
        /// Only sets port properties; the exchange helpers open the ports. Sources: MTC, METCAL and
        /// MCS-XV-DT at 9600 baud, MPC at 4800. Measuring instruments: MTC, METCAL, MCS-XV-DT and
        /// ISOSCAN-H at 9600, AOIP at 115200. All of them use 8 data bits, no parity, one stop bit
        /// and no handshake.
        /// </summary>
        private void SerialPortInitialize()
        {
            if ((SourceCode == "MTC") || (SourceCode == "METCAL"))
            {
                SourceSerial.PortName = Master1.MasterComPort;
                SourceSerial.BaudRate = 9600;
                SourceSerial.Handshake = Handshake.None;
                SourceSerial.Parity = Parity.None;
                SourceSerial.DataBits = 8;
                SourceSerial.StopBits = StopBits.One;
                // ReadTimeout and WriteTimeout (200 ms and 50 ms) apply to Read and Write calls.
                // The reply waits poll BytesToRead and do not use them.
                SourceSerial.ReadTimeout = 200;
                SourceSerial.WriteTimeout = 50;
            }
            else if (SourceCode == "MPC")
            {
                SourceSerial.PortName = Master1.MasterComPort;
                SourceSerial.BaudRate = 4800;
                SourceSerial.Handshake = Handshake.None;
                SourceSerial.Parity = Parity.None;
                SourceSerial.DataBits = 8;
                SourceSerial.StopBits = StopBits.One;
                SourceSerial.ReadTimeout = 200;
                SourceSerial.WriteTimeout = 50;
            }
            else if (SourceCode == "MCS-XV-DT")
            {
                SourceSerial.PortName = Master1.MasterComPort;
                SourceSerial.BaudRate = 9600;
                SourceSerial.Handshake = Handshake.None;
                SourceSerial.Parity = Parity.None;
                SourceSerial.DataBits = 8;
                SourceSerial.StopBits = StopBits.One;
                SourceSerial.ReadTimeout = 200;
                SourceSerial.WriteTimeout = 50;
            }
            if ((MeasuerCode == "MTC") || (MeasuerCode == "METCAL"))
            {
                MeasureSerial.PortName = Master2.MasterComPort;
                MeasureSerial.BaudRate = 9600;
                MeasureSerial.Handshake = Handshake.None;
                MeasureSerial.Parity = Parity.None;
                MeasureSerial.DataBits = 8;
                MeasureSerial.StopBits = StopBits.One;
                MeasureSerial.ReadTimeout = 200;
                MeasureSerial.WriteTimeout = 50;
            }
            else if (MeasuerCode == "AOIP")
            {
                MeasureSerial.PortName = Master2.MasterComPort;
                MeasureSerial.BaudRate = 115200;
                MeasureSerial.Handshake = Handshake.None;
                MeasureSerial.Parity = Parity.None;
                MeasureSerial.DataBits = 8;
                MeasureSerial.StopBits = StopBits.One;
                MeasureSerial.ReadTimeout = 200;
                MeasureSerial.WriteTimeout = 50;
            }
            else if (MeasuerCode == "MCS-XV-DT")
            {
                MeasureSerial.PortName = Master2.MasterComPort;
                MeasureSerial.BaudRate = 9600;
                MeasureSerial.Handshake = Handshake.None;
                MeasureSerial.Parity = Parity.None;
                MeasureSerial.DataBits = 8;
                MeasureSerial.StopBits = StopBits.One;
                MeasureSerial.ReadTimeout = 200;
                MeasureSerial.WriteTimeout = 50;
            }
            else if (MeasuerCode == "ISOSCAN-H")
            {
                MeasureSerial.PortName = Master2.MasterComPort;
                MeasureSerial.BaudRate = 9600;
                MeasureSerial.Handshake = Handshake.None;
                MeasureSerial.Parity = Parity.None;
                MeasureSerial.DataBits = 8;
                MeasureSerial.StopBits = StopBits.One;
                MeasureSerial.ReadTimeout = 200;
                MeasureSerial.WriteTimeout = 50;
            }
        }

        /// <summary>
        /// Reads every tagged channel from an ISOSCAN-H measuring instrument and posts the values
        /// to the sensor boxes. Other measuring codes leave the Actual*ValueGrid fields unchanged.
        /// </summary>
        public void Actual_Value()
        {
            switch (MeasuerCode)
            {
                case "ISOSCAN-H":
                    {
                        if (Sensor1Bool == true)
                        {
                            // The register value is divided by 10, so 1234 gives 123.4. A failed
                            // read returns 1, which shows as 0.1.
                            Actual1ValueGrid = (((ReadHoldingACTRegisters(Sensor1CH))) / 10);
                        }
                        if (Sensor2Bool == true)
                        {
                            Actual2ValueGrid = (((ReadHoldingACTRegisters(Sensor2CH))) / 10);
                        }
                        if (Sensor3Bool == true)
                        {
                            Actual3ValueGrid = (((ReadHoldingACTRegisters(Sensor3CH))) / 10);
                        }
                        if (Sensor4Bool == true)
                        {
                            Actual4ValueGrid = (((ReadHoldingACTRegisters(Sensor4CH))) / 10);
                        }
                        UpdateMyDelegatedelegateAct ActValeDelegate = new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue);
                        txt_sensor1.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, ActValeDelegate);
                        break;
                    }
            }
        }

        /// <summary>
        /// Sends a query to the measuring instrument, waits for more than length bytes and stores
        /// the reply in recieved_data. The MCS-XV-DT branch writes a line and leaves the port open.
        /// The other branch writes byte by byte with 1 ms gaps and closes the port afterwards. On
        /// an exception the port is closed, but recieved_data is left as it was.
        /// </summary>
        public void Measure_Read_Commnd(string data, int length)
        {
            int timeouttimer = 0;

            if (MeasureSerial.IsOpen != true)
            {
                MeasureSerial.Open();
            }
            try
            {
                if (MeasuerCode == "MCS-XV-DT")
                {
                    MeasureSerial.WriteLine(data);
                    while (!(MeasureSerial.BytesToRead > length))
                    {
                        if (timeouttimer == 100000000)
                        {
                            recieved_data = "";
                            break;
                        }
                        timeouttimer += 1;
                    }

                    if (MeasureSerial.BytesToRead > 0)
                    {
                        int nobytes = MeasureSerial.BytesToRead;
                        byte[] recBuffer = new byte[nobytes];
                        MeasureSerial.Read(recBuffer, 0, nobytes);
                        recieved_data = System.Text.Encoding.UTF8.GetString(recBuffer, 0, recBuffer.Length);
                    }
                }
                else
                {
                    byte[] bytedata = System.Text.Encoding.ASCII.GetBytes(data);
                    foreach (var b in bytedata)
                    {
                        byte[] by = { b };
                        MeasureSerial.Write(by, 0, 1);
                        Thread.Sleep(1);
                    }

                    Thread.Sleep(10);

                    while (!(MeasureSerial.BytesToRead > length))
                    {
                        if (timeouttimer == 100000000)
                        {
                            recieved_data = "";
                            break;
                        }
                        timeouttimer += 1;
                    }

                    // As in Source_Read_Command, a timeout leaves recieved_data empty, and the
                    // partial reply is discarded.
                    if (timeouttimer < 100000000 && MeasureSerial.BytesToRead > 0)
                    {
                        int nobytes = MeasureSerial.BytesToRead;
                        byte[] recBuffer = new byte[nobytes];
                        MeasureSerial.Read(recBuffer, 0, nobytes);
                        recieved_data = System.Text.Encoding.UTF8.GetString(recBuffer, 0, recBuffer.Length);
                    }
                    
                    MeasureSerial.DtrEnable = false;
                    MeasureSerial.RtsEnable = false;
                    MeasureSerial.DiscardInBuffer();
                    MeasureSerial.DiscardOutBuffer();
                    MeasureSerial.Close();
                }

            }
            catch (Exception e)
            {
                MeasureSerial.Close();
                MessageBox.Show(e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke and fills row RunningRow of each tagged channel's
        /// table from the *Grid snapshot. Every channel is judged with Test[0]'s code, accuracy,
        /// scale and output range. Each tagged channel's table needs a row at RunningRow.
        /// </summary>
        public void Error_Calculation()
        {
            double ErrorGrid, Accuracy;
            string remarks;

            if (Sensor1Bool == true)
            {
                if (Test[0].InstCode == "RTD")
                {
                    // The error is the sensor value's difference from the source reading, as a
                    // percent of that reading: 101 against 100 gives 1.0. A reading of 0 gives
                    // infinity or NaN, which is stored as 0.
                    ErrorGrid = ((Actual1ValueGrid - ReadValueGrid) / ReadValueGrid) * 100;

                    if (double.IsInfinity(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    else if (double.IsNaN(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    // "% of FS" takes accuracy as a percentage of the output span. For example,
                    // Loop 0, Hiop 400 and accuracy 0.5 give ±2. "% OF RDG" scales by the size of
                    // the sensor value, so a sub-zero reading still gets a positive band. Any other
                    // scale uses the accuracy figure as an absolute tolerance.
                    // The two scale strings differ in letter case and must match the stored text
                    // exactly.
                    if (Test[0].AccScale == "% of FS")
                    {
                        Accuracy = ((Convert.ToInt16(Test[0].Hiop) - Convert.ToInt16(Test[0].Loop)) * Convert.ToDouble(Test[0].Accuracy)) / 100;
                    }
                    else if (Test[0].AccScale == "% OF RDG")
                    {
                        Accuracy = (Convert.ToDouble(Test[0].Accuracy) * Math.Abs(Actual1ValueGrid)) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test[0].Accuracy);
                    }

                    // PASS needs the sensor value within the reading ± Accuracy, ends included: a
                    // reading of 100 with accuracy 0.5 passes 99.5 to 100.5.
                    if ((Actual1ValueGrid >= (ReadValueGrid - Accuracy)) && (Actual1ValueGrid <= (ReadValueGrid + Accuracy)))
                    {
                        remarks = "PASS";
                    }
                    else
                    {
                        remarks = "FAIL";
                    }

                    // Actual Value gets the source reading, and the output column gets the sensor
                    // value. The {0:0.0} format has no effect on the PASS or FAIL string.
                    ch1Table.Rows[RunningRow].SetField("Actual Value", String.Format("{0:0.0}", ReadValueGrid));
                    ch1Table.Rows[RunningRow].SetField("RTD Output", String.Format("{0:0.0}", Actual1ValueGrid));
                    ch1Table.Rows[RunningRow].SetField("Error", String.Format("{0:0.0}", ErrorGrid));
                    ch1Table.Rows[RunningRow].SetField("Remarks", String.Format("{0:0.0}", remarks));
                }
                else if (Test[0].InstCode == "TC")
                {
                    // A TC sensor follows the same steps; only the output column name differs.
                    ErrorGrid = ((Actual1ValueGrid - ReadValueGrid) / ReadValueGrid) * 100;

                    if (double.IsInfinity(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    else if (double.IsNaN(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    if (Test[0].AccScale == "% of FS")
                    {
                        Accuracy = ((Convert.ToInt16(Test[0].Hiop) - Convert.ToInt16(Test[0].Loop)) * Convert.ToDouble(Test[0].Accuracy)) / 100;
                    }
                    else if (Test[0].AccScale == "% OF RDG")
                    {
                        Accuracy = (Convert.ToDouble(Test[0].Accuracy) * Math.Abs(Actual1ValueGrid)) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test[0].Accuracy);
                    }

                    if ((Actual1ValueGrid >= (ReadValueGrid - Accuracy)) && (Actual1ValueGrid <= (ReadValueGrid + Accuracy)))
                    {
                        remarks = "PASS";
                    }
                    else
                    {
                        remarks = "FAIL";
                    }

                    ch1Table.Rows[RunningRow].SetField("Actual Value", String.Format("{0:0.0}", ReadValueGrid));
                    ch1Table.Rows[RunningRow].SetField("TC Output", String.Format("{0:0.0}", Actual1ValueGrid));
                    ch1Table.Rows[RunningRow].SetField("Error", String.Format("{0:0.0}", ErrorGrid));
                    ch1Table.Rows[RunningRow].SetField("Remarks", String.Format("{0:0.0}", remarks));
                }
            }
            // Sensors 2 to 4 repeat the calculation with their own value and table, still using
            // Test[0]'s settings.
            if (Sensor2Bool == true)
            {
                if (Test[0].InstCode == "RTD")
                {
                    ErrorGrid = ((Actual2ValueGrid - ReadValueGrid) / ReadValueGrid) * 100;

                    if (double.IsInfinity(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    else if (double.IsNaN(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    if (Test[0].AccScale == "% of FS")
                    {
                        Accuracy = ((Convert.ToInt16(Test[0].Hiop) - Convert.ToInt16(Test[0].Loop)) * Convert.ToDouble(Test[0].Accuracy)) / 100;
                    }
                    else if (Test[0].AccScale == "% OF RDG")
                    {
                        Accuracy = (Convert.ToDouble(Test[0].Accuracy) * Math.Abs(Actual2ValueGrid)) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test[0].Accuracy);
                    }

                    if ((Actual2ValueGrid >= (ReadValueGrid - Accuracy)) && (Actual2ValueGrid <= (ReadValueGrid + Accuracy)))
                    {
                        remarks = "PASS";
                    }
                    else
                    {
                        remarks = "FAIL";
                    }

                    ch2Table.Rows[RunningRow].SetField("Actual Value", String.Format("{0:0.0}", ReadValueGrid));
                    ch2Table.Rows[RunningRow].SetField("RTD Output", String.Format("{0:0.0}", Actual2ValueGrid));
                    ch2Table.Rows[RunningRow].SetField("Error", String.Format("{0:0.0}", ErrorGrid));
                    ch2Table.Rows[RunningRow].SetField("Remarks", String.Format("{0:0.0}", remarks));
                }
                else if (Test[0].InstCode == "TC")
                {
                    ErrorGrid = ((Actual2ValueGrid - ReadValueGrid) / ReadValueGrid) * 100;

                    if (double.IsInfinity(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    else if (double.IsNaN(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    if (Test[0].AccScale == "% of FS")
                    {
                        Accuracy = ((Convert.ToInt16(Test[0].Hiop) - Convert.ToInt16(Test[0].Loop)) * Convert.ToDouble(Test[0].Accuracy)) / 100;
                    }
                    else if (Test[0].AccScale == "% OF RDG")
                    {
                        Accuracy = (Convert.ToDouble(Test[0].Accuracy) * Math.Abs(Actual2ValueGrid)) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test[0].Accuracy);
                    }

                    if ((Actual2ValueGrid >= (ReadValueGrid - Accuracy)) && (Actual2ValueGrid <= (ReadValueGrid + Accuracy)))
                    {
                        remarks = "PASS";
                    }
                    else
                    {
                        remarks = "FAIL";
                    }

                    ch2Table.Rows[RunningRow].SetField("Actual Value", String.Format("{0:0.0}", ReadValueGrid));
                    ch2Table.Rows[RunningRow].SetField("TC Output", String.Format("{0:0.0}", Actual2ValueGrid));
                    ch2Table.Rows[RunningRow].SetField("Error", String.Format("{0:0.0}", ErrorGrid));
                    ch2Table.Rows[RunningRow].SetField("Remarks", String.Format("{0:0.0}", remarks));
                }
            }
            if (Sensor3Bool == true)
            {
                if (Test[0].InstCode == "RTD")
                {
                    ErrorGrid = ((Actual3ValueGrid - ReadValueGrid) / ReadValueGrid) * 100;

                    if (double.IsInfinity(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    else if (double.IsNaN(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    if (Test[0].AccScale == "% of FS")
                    {
                        Accuracy = ((Convert.ToInt16(Test[0].Hiop) - Convert.ToInt16(Test[0].Loop)) * Convert.ToDouble(Test[0].Accuracy)) / 100;
                    }
                    else if (Test[0].AccScale == "% OF RDG")
                    {
                        Accuracy = (Convert.ToDouble(Test[0].Accuracy) * Math.Abs(Actual3ValueGrid)) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test[0].Accuracy);
                    }

                    if ((Actual3ValueGrid >= (ReadValueGrid - Accuracy)) && (Actual3ValueGrid <= (ReadValueGrid + Accuracy)))
                    {
                        remarks = "PASS";
                    }
                    else
                    {
                        remarks = "FAIL";
                    }

                    ch3Table.Rows[RunningRow].SetField("Actual Value", String.Format("{0:0.0}", ReadValueGrid));
                    ch3Table.Rows[RunningRow].SetField("RTD Output", String.Format("{0:0.0}", Actual3ValueGrid));
                    ch3Table.Rows[RunningRow].SetField("Error", String.Format("{0:0.0}", ErrorGrid));
                    ch3Table.Rows[RunningRow].SetField("Remarks", String.Format("{0:0.0}", remarks));
                }
                else if (Test[0].InstCode == "TC")
                {
                    ErrorGrid = ((Actual3ValueGrid - ReadValueGrid) / ReadValueGrid) * 100;

                    if (double.IsInfinity(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    else if (double.IsNaN(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    if (Test[0].AccScale == "% of FS")
                    {
                        Accuracy = ((Convert.ToInt16(Test[0].Hiop) - Convert.ToInt16(Test[0].Loop)) * Convert.ToDouble(Test[0].Accuracy)) / 100;
                    }
                    else if (Test[0].AccScale == "% OF RDG")
                    {
                        Accuracy = (Convert.ToDouble(Test[0].Accuracy) * Math.Abs(Actual3ValueGrid)) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test[0].Accuracy);
                    }

                    if ((Actual3ValueGrid >= (ReadValueGrid - Accuracy)) && (Actual3ValueGrid <= (ReadValueGrid + Accuracy)))
                    {
                        remarks = "PASS";
                    }
                    else
                    {
                        remarks = "FAIL";
                    }

                    ch3Table.Rows[RunningRow].SetField("Actual Value", String.Format("{0:0.0}", ReadValueGrid));
                    ch3Table.Rows[RunningRow].SetField("TC Output", String.Format("{0:0.0}", Actual3ValueGrid));
                    ch3Table.Rows[RunningRow].SetField("Error", String.Format("{0:0.0}", ErrorGrid));
                    ch3Table.Rows[RunningRow].SetField("Remarks", String.Format("{0:0.0}", remarks));
                }
            }
            if (Sensor4Bool == true)
            {
                if (Test[0].InstCode == "RTD")
                {
                    ErrorGrid = ((Actual4ValueGrid - ReadValueGrid) / ReadValueGrid) * 100;

                    if (double.IsInfinity(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    else if (double.IsNaN(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    if (Test[0].AccScale == "% of FS")
                    {
                        Accuracy = ((Convert.ToInt16(Test[0].Hiop) - Convert.ToInt16(Test[0].Loop)) * Convert.ToDouble(Test[0].Accuracy)) / 100;
                    }
                    else if (Test[0].AccScale == "% OF RDG")
                    {
                        Accuracy = (Convert.ToDouble(Test[0].Accuracy) * Math.Abs(Actual4ValueGrid)) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test[0].Accuracy);
                    }

                    if ((Actual4ValueGrid >= (ReadValueGrid - Accuracy)) && (Actual4ValueGrid <= (ReadValueGrid + Accuracy)))
                    {
                        remarks = "PASS";
                    }
                    else
                    {
                        remarks = "FAIL";
                    }

                    ch4Table.Rows[RunningRow].SetField("Actual Value", String.Format("{0:0.0}", ReadValueGrid));
                    ch4Table.Rows[RunningRow].SetField("RTD Output", String.Format("{0:0.0}", Actual4ValueGrid));
                    ch4Table.Rows[RunningRow].SetField("Error", String.Format("{0:0.0}", ErrorGrid));
                    ch4Table.Rows[RunningRow].SetField("Remarks", String.Format("{0:0.0}", remarks));
                }
                else if (Test[0].InstCode == "TC")
                {
                    ErrorGrid = ((Actual4ValueGrid - ReadValueGrid) / ReadValueGrid) * 100;

                    if (double.IsInfinity(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    else if (double.IsNaN(ErrorGrid))
                    {
                        ErrorGrid = 0;
                    }
                    if (Test[0].AccScale == "% of FS")
                    {
                        Accuracy = ((Convert.ToInt16(Test[0].Hiop) - Convert.ToInt16(Test[0].Loop)) * Convert.ToDouble(Test[0].Accuracy)) / 100;
                    }
                    else if (Test[0].AccScale == "% OF RDG")
                    {
                        Accuracy = (Convert.ToDouble(Test[0].Accuracy) * Math.Abs(Actual4ValueGrid)) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test[0].Accuracy);
                    }

                    if ((Actual4ValueGrid >= (ReadValueGrid - Accuracy)) && (Actual4ValueGrid <= (ReadValueGrid + Accuracy)))
                    {
                        remarks = "PASS";
                    }
                    else
                    {
                        remarks = "FAIL";
                    }

                    ch4Table.Rows[RunningRow].SetField("Actual Value", String.Format("{0:0.0}", ReadValueGrid));
                    ch4Table.Rows[RunningRow].SetField("TC Output", String.Format("{0:0.0}", Actual4ValueGrid));
                    ch4Table.Rows[RunningRow].SetField("Error", String.Format("{0:0.0}", ErrorGrid));
                    ch4Table.Rows[RunningRow].SetField("Remarks", String.Format("{0:0.0}", remarks));
                }
            }
        }

        /// <summary>
        /// Reads one holding register for a channel from the measuring instrument over Modbus RTU
        /// and returns its raw value as a double. Channel text "1" to "8" selects register 0 to 7,
        /// and any other text reads register 0. The port is opened if needed and left open.
        /// </summary>
        public double ReadHoldingACTRegisters(string Chno)
        {
            ushort ChannelNo = 0;
            // 1 is the value returned when no complete reply arrives.
            double data = 1;
            int timeouttimer = 0;
            if (Chno == "1")
            {
                ChannelNo = 0;
            }
            else if (Chno == "2")
            {
                ChannelNo = 1;
            }
            else if (Chno == "3")
            {
                ChannelNo = 2;
            }
            else if (Chno == "4")
            {
                ChannelNo = 3;
            }
            else if (Chno == "5")
            {
                ChannelNo = 4;
            }
            else if (Chno == "6")
            {
                ChannelNo = 5;
            }
            else if (Chno == "7")
            {
                ChannelNo = 6;
            }
            else if (Chno == "8")
            {
                ChannelNo = 7;
            }
            if (MeasureSerial.IsOpen != true)
            {
                MeasureSerial.Open();
            }
            if (MeasureSerial.IsOpen == true)
            {
                // The request uses function 3 for one register, starting at the channel's
                // register.
                byte[] ReadSerialPackets = ReadHoldingRegistersActMsg(slaveAddress, ChannelNo, 3, 1);
                // A reply left over from a read that gave up is dropped, so it is not taken as
                // this channel's reply.
                MeasureSerial.DiscardInBuffer();
                MeasureSerial.Write(ReadSerialPackets, 0, ReadSerialPackets.Length);
                // This loop waits for at least 7 bytes. It gives up after the same busy count as
                // the other serial reads, or as soon as Stop is pressed, and then the reply is not
                // read and the method returns 1.
                while (MeasureSerial.BytesToRead < 7)
                {
                    if (timeouttimer == 100000000 || StopFlag)
                    {
                        break;
                    }
                    timeouttimer += 1;
                }
                // A reply that arrived after the loop gave up is still read if 7 bytes are present
                // by this point.
                if (MeasureSerial.BytesToRead >= 7)
                {
                    byte[] buffer = new byte[MeasureSerial.BytesToRead];
                    MeasureSerial.Read(buffer, 0, MeasureSerial.BytesToRead);           // get actual values
                    MeasureSerial.DiscardInBuffer();
                    // The payload drops the 3 leading bytes (address, function, byte count) and
                    // the 2 CRC bytes, so a 7-byte reply leaves 2 bytes, one register. Only the
                    // first register is used.
                    byte[] payload = new byte[buffer.Length - 5];
                    Array.Copy(buffer, 3, payload, 0, payload.Length);
                    ushort[] recivedValue = Word.ByteToUInt16(payload);
                    data = Convert.ToDouble(recivedValue[0]);
                }
            }

            return data;
        }

        /// <summary>
        /// Builds the 8-byte request: slave address, function, start address high and low, count
        /// high and low, then the CRC low and high bytes. The high start byte is always 0 and the
        /// low byte truncates, so only start addresses 0 to 255 are sent as given; channels 1 to 8
        /// use 0 to 7.
        /// </summary>
        private byte[] ReadHoldingRegistersActMsg(byte slaveAddress, ushort startAddress, byte function, uint numberOfPoints)
        {
            byte[] frame = new byte[8];
            frame[0] = slaveAddress;
            frame[1] = function;
            frame[2] = 0;
            frame[3] = (byte)startAddress;
            frame[4] = (byte)(numberOfPoints >> 8);
            frame[5] = (byte)numberOfPoints;

            byte[] crc = CalculateCRC(frame);
            frame[frame.Length - 2] = crc[0];
            frame[frame.Length - 1] = crc[1];
            return frame;
        }

        /// <summary>
        /// Computes the Modbus CRC-16 (start 0xFFFF, reflected polynomial 0xA001) over every byte
        /// except the last two, which are the slots it fills. It returns the result low byte first,
        /// the order the frame stores it in.
        /// </summary>
        private byte[] CalculateCRC(byte[] data)
        {
            ushort CRCFull = 0xFFFF;
            char CRCLSB;
            byte[] CRC = new byte[2];
            for (int i = 0; i < (data.Length) - 2; i++)
            {
                CRCFull = (ushort)(CRCFull ^ data[i]);

                for (int j = 0; j < 8; j++)
                {
                    CRCLSB = (char)(CRCFull & 0x0001);
                    CRCFull = (ushort)((CRCFull >> 1) & 0x7FFF);

                    if (CRCLSB == 1)
                        CRCFull = (ushort)(CRCFull ^ 0xA001);
                }
            }
            CRC[1] = (byte)((CRCFull >> 8) & 0xFF);
            CRC[0] = (byte)(CRCFull & 0xFF);
            return CRC;
        }

        /// <summary>
        /// Builds a fresh 61-point series of zeros for the read value, so the graph starts at full
        /// width and UpdateMyDelegateGraph can shift it. All three calibration types get the same
        /// single series. DataContext is set to the window after the collections exist.
        /// </summary>
        public void Initialize_Chart()
        {
            Graph_ReadValue = new ChartValues<ObservableValue>
            {
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0), new ObservableValue(0),
                  new ObservableValue(0)
            };

            LineSeries Readvalues = new LineSeries()
            {
                Title = "Read Value",
                Values = Graph_ReadValue,
                StrokeThickness = 3,
                Fill = Brushes.Transparent,
                Stroke = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 123, 137)),
                PointGeometrySize = 0,
            };

            if (Calibration_Type == "AUTOMATIC")
            {
                SeriesCollection = new SeriesCollection { Readvalues };
            }
            else if (Calibration_Type == "SEMI AUTOMATIC")
            {
                SeriesCollection = new SeriesCollection { Readvalues };
            }
            else
            {
                SeriesCollection = new SeriesCollection { Readvalues };
            }
            DataContext = this;
        }
    }
}
