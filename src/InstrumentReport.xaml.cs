/*
 * Shows a filterable report of instrument calibration records held in an Access database. The
 * constructor opens one OLE DB connection to Calman.mdb under the user's local application data
 * folder, and that connection stays open for every later query. It then fills the description and
 * location combo boxes with the distinct values from CalInstrumentDetails. Picking a value in one
 * combo box while the other is empty narrows the other box's list, and Reset restores both full
 * lists. The Show button goes through ShowFilteredReport, which picks one of 28 query methods from
 * the exact set of filters in use. Each query method clears the shared DataTable, fills it, and
 * binds it to the embedded InstReport.rdlc report as the InsDataset source.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;

namespace Calman
{
    /// <summary>
    /// Interaction logic for InstrumentReport.xaml
    /// </summary>
    public partial class InstrumentReport : Window
    {
        /// <summary>
        /// Opened once in the constructor and shared by every query in the window, so it must be
        /// open before any other method here runs.
        /// </summary>
        OleDbConnection Con;
        /// <summary>
        /// Reused by the constructor, the combo-box handlers, Reset and the four non-date report
        /// methods; each of them overwrites it with a new command before using it.
        /// </summary>
        OleDbCommand cmd;
        /// <summary>
        /// Holds the reader for whichever distinct-value query is running, and each use closes it
        /// before the field is given another reader.
        /// </summary>
        OleDbDataReader Reader;

        /// <summary>
        /// Every report method clears and refills this one table and hands it to the report viewer
        /// as the InsDataset source, so only one report's rows are held at a time.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Runs two distinct-value queries in sequence on the newly opened connection, one for each
        /// combo box. If the database file or the ACE provider cannot be opened, Open throws here
        /// and the window is never constructed.
        /// </summary>
        public InstrumentReport()
        {
            InitializeComponent();
            Con = new OleDbConnection();
            // The database path is the local application data folder plus Calman\Calman.mdb. The
            // connection is opened at once because the two queries below need it.
            Con.ConnectionString = ("Provider=Microsoft.ACE.OLEDB.12.0;Data Source= " + System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Calman\\Calman.mdb;Persist Security Info=False;"); Con.Open();
            // Lists each description value once, so the calibration-type combo box offers no
            // duplicates.
            cmd = new OleDbCommand("Select distinct description from CalInstrumentDetails", Con);
            Reader = cmd.ExecuteReader();
            cb_caltype.Items.Clear();
            // Creates the shared table that the report methods fill. Without it, their first call
            // to dt.Clear would find no table.
            dt = new DataTable();
            while (Reader.Read())
            {
                // GetValue(0).ToString() turns a database null into an empty string, so a row with
                // no description shows up as a blank item in the list.
                cb_caltype.Items.Add(Reader.GetValue(0).ToString());
            }
            // Closes the first reader before the location query runs on the same connection, and
            // disposes the command before the field is reused.
            Reader.Close();
            cmd.Dispose();
            // Lists each instrument location once for the location combo box, in the same way as
            // the description query above.
            cmd = new OleDbCommand("Select distinct instlocation from CalInstrumentDetails", Con);
            Reader = cmd.ExecuteReader();
            // Clearing first keeps a repeated fill from adding the same locations twice.
            cb_Location.Items.Clear();
            while (Reader.Read())
            {
                cb_Location.Items.Add(Reader.GetValue(0).ToString());
            }
            Reader.Close();
            cmd.Dispose();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// When the description list closes and no location is set, this refills the location list
        /// with only the locations that hold the chosen description. If a location is already set,
        /// the list is left as it is.
        /// </summary>
        private void cb_caltype_DropDownClosed(object sender, EventArgs e)
        {
            // Narrowing only when the location is empty lets the user choose the description first
            // and then pick from matching locations. It also leaves a location that is already
            // chosen alone.
            if (cb_Location.Text == "")
            {
                cmd = new OleDbCommand("Select distinct instlocation from CalInstrumentDetails where description= @Desp", Con);
                // Binds whatever text the description box shows when it closes. If the list was
                // closed with nothing picked, that text is empty and is sent as the value.
                cmd.Parameters.AddWithValue("@Desp", cb_caltype.Text);
                Reader = cmd.ExecuteReader();
                // The old items are removed before the matching ones are added, so after this
                // handler runs the location list holds only matches for the chosen description.
                cb_Location.Items.Clear();
                while (Reader.Read())
                {
                    cb_Location.Items.Add(Reader.GetValue(0).ToString());
                }
                Reader.Close();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Does the reverse of the description handler. Closing the location list while no
        /// description is set limits the description list to the descriptions found at the chosen
        /// location.
        /// </summary>
        private void cb_Location_DropDownClosed(object sender, EventArgs e)
        {
            // The description list is narrowed only when no description is chosen yet, so a
            // description the user has already picked stays in place.
            if (cb_caltype.Text == "")
            {
                // The filter value is bound through the @Loc parameter rather than built into the
                // SQL text.
                cmd = new OleDbCommand("Select distinct description from CalInstrumentDetails where instlocation= @Loc", Con);
                cmd.Parameters.AddWithValue("@Loc", cb_Location.Text);
                Reader = cmd.ExecuteReader();
                cb_caltype.Items.Clear();
                while (Reader.Read())
                {
                    cb_caltype.Items.Add(Reader.GetValue(0).ToString());
                }
                Reader.Close();
                cmd.Dispose();
            }
        }

        private void dp_doc_CalendarClosed(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Clears every filter control, then reloads both combo boxes with all distinct values,
        /// because the drop-down handlers may have left either list narrowed.
        /// </summary>
        private void btn_Reset_Click(object sender, RoutedEventArgs e)
        {
            // Emptying all eight filter inputs makes the next Show run take the ShowAll branch of
            // ShowFilteredReport, unless the user sets new filters first.
            cb_caltype.Text = ""; cb_Location.Text = "";  dp_Cfrm.Text = ""; dp_CTo.Text = ""; dp_Dfrm.Text = ""; dp_DTo.Text = ""; opt_DueRecord.IsChecked = false; opt_Expiry.IsChecked = false;

            // Repeats the constructor's unfiltered description query, so any narrowing done by the
            // location handler is undone.
            cmd = new OleDbCommand("Select distinct description from CalInstrumentDetails", Con);
            Reader = cmd.ExecuteReader();
            cb_caltype.Items.Clear();
            // Replaces the shared table with a fresh one. The next report fills this new object
            // rather than the one the viewer last showed.
            dt = new DataTable();
            while (Reader.Read())
            {
                cb_caltype.Items.Add(Reader.GetValue(0).ToString());
            }
            Reader.Close();
            cmd.Dispose();
            // Reloads every distinct location, undoing any narrowing done by the description
            // handler.
            cmd = new OleDbCommand("Select distinct instlocation from CalInstrumentDetails " , Con);
            Reader = cmd.ExecuteReader();
            cb_Location.Items.Clear();
            while (Reader.Read())
            {
                cb_Location.Items.Add(Reader.GetValue(0).ToString());
            }
            Reader.Close();
            cmd.Dispose();
        }

        /// <summary>
        /// Checks that at most one of the two date-range start pickers is set before any report is
        /// built. Both set is the only case that is refused.
        /// </summary>
        private void btn_Show_Click(object sender, RoutedEventArgs e)
        {
            // The three accepted cases are neither start date, only the calibration start, or only
            // the due start, and all three call ShowFilteredReport.
            if (dp_Cfrm.Text == "" && dp_Dfrm.Text =="")
            { ShowFilteredReport(); }
            else if(dp_Cfrm.Text != "" && dp_Dfrm.Text =="")
            {
                ShowFilteredReport();
            }
            else if (dp_Cfrm.Text == "" && dp_Dfrm.Text != "")
            {
                ShowFilteredReport();

            }
            else
            {
                // The report in the viewer is not changed when both start dates are set.
                MessageBox.Show("Select Either Calibration date or Due Date", "Calman Plus", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Maps the current state of the eight filter inputs to one query method. Each branch tests
        /// every input for empty or not, or for checked or not, so exactly one combination matches
        /// it. A combination no branch lists does nothing, and the viewer keeps its last report.
        /// Examples are a To date without its From date, a date together with either option, or
        /// both options checked.
        /// </summary>
        public void ShowFilteredReport()
        {
            // With no filter at all, every record is shown. IsChecked is a nullable bool, so a
            // null state matches neither == true nor == false, and no branch is taken.
            if (cb_caltype.Text == "" && cb_Location.Text == "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked==false && opt_Expiry.IsChecked == false)
            {
                // Branches come in groups of four: neither combo box, description only, location
                // only, then both, each paired with the same date or option setting.
                ShowAll();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text == "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowDespOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text != "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowLocOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text != "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowDespLocOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text == "" && dp_Cfrm.Text != ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                // This group covers the calibration From date alone with an empty To date, which
                // gives a single-day calibration search.
                ShowCalFromOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text == "" && dp_Cfrm.Text != ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowDespCalFromOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text != "" && dp_Cfrm.Text != ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowLocCalFromOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text != "" && dp_Cfrm.Text != ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowDespLocCalFromOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text == "" && dp_Cfrm.Text != ""  && dp_CTo.Text != "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                // This group has both calibration pickers set and both due pickers empty, which
                // gives a calibration date range.
                ShowCalFromTOOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text == "" && dp_Cfrm.Text != ""  && dp_CTo.Text != "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowDespCalFromTOOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text != "" && dp_Cfrm.Text != ""  && dp_CTo.Text != "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowLocCalFromTOOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text != "" && dp_Cfrm.Text != ""  && dp_CTo.Text != "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowDespLocCalFromTOOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text == "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text != ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                // This group has only the due From date, which gives a single-date search on
                // Next_Calibration_Date.
                ShowDueFromOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text == "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text != ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowDespDueFromOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text != "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text != ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowLocDueFromOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text != "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text != ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowDespLocDueFromOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text == "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text != ""  && dp_DTo.Text != "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                // This group has both due pickers set, which gives a due date range.
                ShowDueFromTOOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text == "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text != ""  && dp_DTo.Text != "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowDespDueFromTOOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text != "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text != ""  && dp_DTo.Text != "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowLocDueFromTOOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text != "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text != ""  && dp_DTo.Text != "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == false)
            {
                ShowDespLocDueFromTOOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text == "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == true && opt_Expiry.IsChecked == false)
            {
                // The due-record option with every date empty gives the search for calibrations
                // due within the next week.
                ShowDueRecordOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text == "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == true && opt_Expiry.IsChecked == false)
            {
                ShowDespDueRecordOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text != "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == true && opt_Expiry.IsChecked == false)
            {
                ShowLocDueRecordOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text != "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == true && opt_Expiry.IsChecked == false)
            {
                ShowDespLocDueRecordOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text == "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == true)
            {
                // The expiry option with every date empty gives the search for instruments whose
                // next calibration date has already passed.
                ShowExpOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text == "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == true)
            {
                ShowDespExpOnly();
            }
            else if (cb_caltype.Text == "" && cb_Location.Text != "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == true)
            {
                ShowLocExpOnly();
            }
            else if (cb_caltype.Text != "" && cb_Location.Text != "" && dp_Cfrm.Text == ""  && dp_CTo.Text == "" && dp_Dfrm.Text == ""  && dp_DTo.Text == "" && opt_DueRecord.IsChecked == false && opt_Expiry.IsChecked == true)
            {
                // This is the last branch. Any other combination falls through with no query and
                // no change to the report.
                ShowDespLocExpOnly();
            }
        }

        /// <summary>
        /// Lists instruments whose next calibration falls from today up to seven days ahead, with
        /// both ends included by BETWEEN.
        /// </summary>
        public void ShowDueRecordOnly()
        {
            // Clear removes the old rows but keeps the table's columns. Fill then adds this
            // query's rows to the same table the viewer will be given.
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;

                // DateTime.Today is midnight of the current date. For example, on 10 March the
                // range runs from 10 March 00:00 to 17 March 00:00, so a due date stored late on
                // 17 March falls outside it.
                from1 = DateTime.Today;
                to1 = DateTime.Today.AddDays(7);

                // The OLE DB provider binds parameters by position and not by name. These calls
                // must therefore follow the order of the placeholders in the query: @Start first,
                // then @End.
                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);


                // The adapter opens nothing of its own here. It runs the command on the shared
                // connection, which is already open, and adds the rows to dt.
                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                // Reset puts the viewer back to its default state. The data source and the
                // embedded report definition must then be set again after it, in this order,
                // before RefreshReport renders.
                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                // The name given here must match the dataset name used in the InstReport.rdlc
                // definition, or the report cannot find its rows.
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                // The report layout is read from an embedded resource in the assembly, so the
                // .rdlc file must be compiled in under this name.
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                // Renders the report with the rows now in dt. Every report method ends with the
                // same Reset, bind and refresh sequence.
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the same seven-day due search as ShowDueRecordOnly, limited to the description
        /// chosen in the calibration-type box.
        /// </summary>
        public void ShowDespDueRecordOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End AND description= @Desp";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string desp;
                from1 = DateTime.Today;
                to1 = DateTime.Today.AddDays(7);
                desp = cb_caltype.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                // @Desp is added after the two dates because it comes after them in the query.
                // Parameters bind by position, so swapping the order would compare the wrong
                // values.
                searchCommand.Parameters.AddWithValue("@Desp", desp);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the seven-day due search limited to the chosen location, using the same
        /// today-to-today-plus-seven range.
        /// </summary>
        public void ShowLocDueRecordOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string loc;
                from1 = DateTime.Today;
                to1 = DateTime.Today.AddDays(7);
                loc = cb_Location.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                // The location parameter is added last, matching where @Loc sits in the query
                // text.
                searchCommand.Parameters.AddWithValue("@Loc", loc);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the seven-day due search limited to both the chosen description and the chosen
        /// location.
        /// </summary>
        public void ShowDespLocDueRecordOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End AND description= @Desp AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string loc, desp;

                from1 = DateTime.Today;
                to1 = DateTime.Today.AddDays(7);
                loc = cb_Location.Text;
                desp = cb_caltype.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                // The order is Start, End, Desp, Loc, matching the placeholders from left to
                // right. Since binding is positional, adding @Loc before @Desp would test
                // description against the location text.
                searchCommand.Parameters.AddWithValue("@Desp", desp);
                searchCommand.Parameters.AddWithValue("@Loc", loc);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }


        /// <summary>
        /// Lists instruments whose next calibration date is earlier than the start of today.
        /// </summary>
        public void ShowExpOnly()
        {
            dt.Clear();

            // The comparison is a strict less-than against today's midnight. A record due today is
            // therefore not counted as expired, while one due any time yesterday is.
            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date < @Start";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime today;

                // Today carries no time of day, so a date stored at 00:00 on the current day is
                // excluded, because it is not less than @Start.
                today = DateTime.Today;

                searchCommand.Parameters.AddWithValue("@Start", today);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the expiry search limited to the chosen description.
        /// </summary>
        public void ShowDespExpOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date < @Start AND description= @Desp";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime today;
                string desp;
                today = DateTime.Today;
                desp = cb_caltype.Text;

                searchCommand.Parameters.AddWithValue("@Start", today);
                // @Desp follows @Start, in the same order as the query, for positional binding.
                searchCommand.Parameters.AddWithValue("@Desp", desp);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the expiry search limited to the chosen location.
        /// </summary>
        public void ShowLocExpOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date < @Start AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime today;
                string loc;
                today = DateTime.Today;
                loc = cb_Location.Text;

                searchCommand.Parameters.AddWithValue("@Start", today);
                // The location value is bound second, matching the query's placeholder order.
                searchCommand.Parameters.AddWithValue("@Loc", loc);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the expiry search limited to both description and location.
        /// </summary>
        public void ShowDespLocExpOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date < @Start AND description= @Desp AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime today;
                string loc, desp;
                today = DateTime.Today;
                desp = cb_caltype.Text;
                loc = cb_Location.Text;

                searchCommand.Parameters.AddWithValue("@Start", today);
                // This must stay Start, Desp, Loc, the left-to-right order of the query's
                // placeholders.
                searchCommand.Parameters.AddWithValue("@Desp", desp);
                searchCommand.Parameters.AddWithValue("@Loc", loc);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }


        /// <summary>
        /// Shows every row of CalInstrumentDetails. ShowFilteredReport reaches this when no filter
        /// is set, which is also the state right after Reset.
        /// </summary>
        public void ShowAll()
        {
            dt.Clear();
            // Unlike the date methods, this stores its command in the shared cmd field instead of
            // a local one in a using block.
            cmd = new OleDbCommand("Select * from CalInstrumentDetails", Con);
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            da.Fill(dt);

            ReportView.Reset();
            ReportView.LocalReport.DataSources.Clear();
            ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
            ReportView.LocalReport.DataSources.Add(datasource);
            ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
            ReportView.RefreshReport();
        }

        /// <summary>
        /// Shows all records for the chosen description, with no date limit.
        /// </summary>
        public void ShowDespOnly()
        {
            dt.Clear();
            cmd = new OleDbCommand("Select * from CalInstrumentDetails where description= @Desp", Con);
            // The description text is bound as a parameter rather than joined into the SQL, so
            // quotes in a description do not change the query.
            cmd.Parameters.AddWithValue("@Desp", cb_caltype.Text);
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            da.Fill(dt);

            ReportView.Reset();
            ReportView.LocalReport.DataSources.Clear();
            ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
            ReportView.LocalReport.DataSources.Add(datasource);
            ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
            ReportView.RefreshReport();
        }

        /// <summary>
        /// Shows all records at the chosen location, with no date limit.
        /// </summary>
        public void ShowLocOnly()
        {
            dt.Clear();
            cmd = new OleDbCommand("Select * from CalInstrumentDetails where instlocation= @Loc", Con);
            // The location text is passed as the single @Loc parameter.
            cmd.Parameters.AddWithValue("@Loc", cb_Location.Text);
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            da.Fill(dt);

            ReportView.Reset();
            ReportView.LocalReport.DataSources.Clear();
            ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
            ReportView.LocalReport.DataSources.Add(datasource);
            ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
            ReportView.RefreshReport();
        }

        /// <summary>
        /// Shows all records that match both the chosen description and the chosen location.
        /// </summary>
        public void ShowDespLocOnly()
        {
            dt.Clear();
            cmd = new OleDbCommand("Select * from CalInstrumentDetails where description= @Desp and instlocation = @Loc", Con);
            // Description is added before location because @Desp comes first in the query. Binding
            // is positional, so this order must match.
            cmd.Parameters.AddWithValue("@Desp", cb_caltype.Text);
            cmd.Parameters.AddWithValue("@Loc", cb_Location.Text);
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            da.Fill(dt);

            ReportView.Reset();
            ReportView.LocalReport.DataSources.Clear();
            ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
            ReportView.LocalReport.DataSources.Add(datasource);
            ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
            ReportView.RefreshReport();
        }

        /// <summary>
        /// Start and end are both taken from the calibration From picker; the end is the last
        /// second of that day, as Date_of_calibration is stored with the time of day.
        /// </summary>
        public void ShowCalFromOnly()
        {
            // Begins the single-day calibration search by discarding the rows of the previous
            // report.
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Date_of_calibration BETWEEN @Start AND @End";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;

                // The picked date is read from SelectedDate, so it does not depend on the system's
                // short date format. ShowFilteredReport only gets here when the picker's text is set.
                from1 = dp_Cfrm.SelectedDate.Value;
                // Adding one day and taking off one second turns the picked date into its last
                // second. For example, 5 June gives 5 June 00:00:00 to 5 June 23:59:59, so the
                // whole day is covered.
                to1 = dp_Cfrm.SelectedDate.Value.AddDays(1).AddSeconds(-1);

                // Start and end are added in query order. SelectedDate.Value throws if the picker
                // has no selected date at this point.
                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the single-day calibration search limited to the chosen description.
        /// </summary>
        public void ShowDespCalFromOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Date_of_calibration BETWEEN @Start AND @End AND description= @Desp";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string desp;
                from1 = dp_Cfrm.SelectedDate.Value;
                // The end is the last second of the same picked day, as in ShowCalFromOnly.
                to1 = dp_Cfrm.SelectedDate.Value.AddDays(1).AddSeconds(-1);
                desp = cb_caltype.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                // @Desp is bound third, after the two dates, in the order the query uses.
                searchCommand.Parameters.AddWithValue("@Desp", desp);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the single-day calibration search limited to the chosen location.
        /// </summary>
        public void ShowLocCalFromOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Date_of_calibration BETWEEN @Start AND @End AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string loc;
                from1 = dp_Cfrm.SelectedDate.Value;
                to1 = dp_Cfrm.SelectedDate.Value.AddDays(1).AddSeconds(-1);
                loc = cb_Location.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                // @Loc is bound last, matching its position in the query.
                searchCommand.Parameters.AddWithValue("@Loc", loc);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the single-day calibration search limited to both description and location.
        /// </summary>
        public void ShowDespLocCalFromOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Date_of_calibration BETWEEN @Start AND @End AND description= @Desp AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string loc, desp;
                from1 = dp_Cfrm.SelectedDate.Value;
                to1 = dp_Cfrm.SelectedDate.Value.AddDays(1).AddSeconds(-1);

                loc = cb_Location.Text;
                desp = cb_caltype.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                // The order Start, End, Desp, Loc must match the query, because OLE DB ignores the
                // parameter names.
                searchCommand.Parameters.AddWithValue("@Desp", desp);
                searchCommand.Parameters.AddWithValue("@Loc", loc);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// This covers calibration dates from the From picker to the end of the To picker's day.
        /// If From is later than To, BETWEEN matches nothing and the report is empty.
        /// </summary>
        public void ShowCalFromTOOnly()
        {
            // Discards the previous report's rows before the range query fills the table.
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Date_of_calibration BETWEEN @Start AND @End";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;

                // Both dates are the pickers' selected dates, whatever the system's date format.
                from1 = dp_Cfrm.SelectedDate.Value;
                // The end is pushed to the last second of the To date. For example, From 1 May and
                // To 3 May give 1 May 00:00:00 to 3 May 23:59:59, so all three days are included.
                to1 = dp_CTo.SelectedDate.Value.AddDays(1).AddSeconds(-1);

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the calibration date range search limited to the chosen description.
        /// </summary>
        public void ShowDespCalFromTOOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Date_of_calibration BETWEEN @Start AND @End AND description= @Desp";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string desp;
                from1 = dp_Cfrm.SelectedDate.Value;
                // The range runs from the start of the From date to 23:59:59 on the To date, as in
                // ShowCalFromTOOnly.
                to1 = dp_CTo.SelectedDate.Value.AddDays(1).AddSeconds(-1);
                desp = cb_caltype.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                searchCommand.Parameters.AddWithValue("@Desp", desp);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the calibration date range search limited to the chosen location.
        /// </summary>
        public void ShowLocCalFromTOOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Date_of_calibration BETWEEN @Start AND @End AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string loc;
                from1 = dp_Cfrm.SelectedDate.Value;
                // The end of the range is the last second of the To date.
                to1 = dp_CTo.SelectedDate.Value.AddDays(1).AddSeconds(-1);
                loc = cb_Location.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                searchCommand.Parameters.AddWithValue("@Loc", loc);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the calibration date range search limited to both description and location. It
        /// binds Start, End, Desp, then Loc, in query order.
        /// </summary>
        public void ShowDespLocCalFromTOOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Date_of_calibration BETWEEN @Start AND @End AND description= @Desp AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string desp, loc;
                from1 = dp_Cfrm.SelectedDate.Value;
                to1 = dp_CTo.SelectedDate.Value.AddDays(1).AddSeconds(-1);
                desp = cb_caltype.Text;
                loc = cb_Location.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                searchCommand.Parameters.AddWithValue("@Desp", desp);
                searchCommand.Parameters.AddWithValue("@Loc", loc);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does a due-date search on the single date picked in the due From picker.
        /// </summary>
        public void ShowDueFromOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;

                // This reads the picked date the same way as the calibration pickers.
                from1 = dp_Dfrm.SelectedDate.Value;
                // Start and end are both the picked date at midnight, with no end-of-day extension
                // as in the calibration searches. BETWEEN therefore matches only a
                // Next_Calibration_Date equal to that date at 00:00.
                to1 = dp_Dfrm.SelectedDate.Value;

                // The two identical values are still bound separately, because the query has two
                // placeholders and binding is positional.
                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the single-date due search limited to the chosen description, using the same
        /// midnight-to-midnight range.
        /// </summary>
        public void ShowDespDueFromOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End AND description= @Desp";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string desp;
                from1 = dp_Dfrm.SelectedDate.Value;
                // The end equals the start, so only a due date at exactly midnight of the picked
                // day matches.
                to1 = dp_Dfrm.SelectedDate.Value;
                desp = cb_caltype.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                // @Desp goes third, after @Start and @End, following the query.
                searchCommand.Parameters.AddWithValue("@Desp", desp);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the single-date due search limited to the chosen location.
        /// </summary>
        public void ShowLocDueFromOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string loc;
                from1 = dp_Dfrm.SelectedDate.Value;
                // As above, start and end are the same midnight value.
                to1 = dp_Dfrm.SelectedDate.Value;
                loc = cb_Location.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                searchCommand.Parameters.AddWithValue("@Loc", loc);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the single-date due search limited to both description and location.
        /// </summary>
        public void ShowDespLocDueFromOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End AND description= @Desp AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string loc, desp;
                from1 = dp_Dfrm.SelectedDate.Value;
                to1 = dp_Dfrm.SelectedDate.Value;

                loc = cb_Location.Text;
                desp = cb_caltype.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                searchCommand.Parameters.AddWithValue("@Desp", desp);
                // @Loc is the fourth and last positional parameter, after @Desp, as the query
                // lists them.
                searchCommand.Parameters.AddWithValue("@Loc", loc);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does a due-date range search between the two due pickers, with both ends included.
        /// </summary>
        public void ShowDueFromTOOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;

                from1 = dp_Dfrm.SelectedDate.Value;
                // The end is the To date at midnight, not the end of that day. For example, From 1
                // May and To 3 May match due dates from 1 May 00:00 up to 3 May 00:00, so a later
                // time on 3 May is not included.
                to1 = dp_DTo.SelectedDate.Value;

                // Added in query order, because binding is positional.
                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);


                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the due-date range search limited to the chosen description.
        /// </summary>
        public void ShowDespDueFromTOOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End AND description= @Desp";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string desp;
                from1 = dp_Dfrm.SelectedDate.Value;
                // The To date is used at midnight, as in ShowDueFromTOOnly.
                to1 = dp_DTo.SelectedDate.Value;
                desp = cb_caltype.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                // @Desp follows the two dates, matching the query.
                searchCommand.Parameters.AddWithValue("@Desp", desp);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the due-date range search limited to the chosen location.
        /// </summary>
        public void ShowLocDueFromTOOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string loc;
                from1 = dp_Dfrm.SelectedDate.Value;
                to1 = dp_DTo.SelectedDate.Value;
                loc = cb_Location.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                // @Loc is bound after both dates, as it appears in the query.
                searchCommand.Parameters.AddWithValue("@Loc", loc);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }

        /// <summary>
        /// Does the due-date range search limited to both description and location, rendered like
        /// every other report method.
        /// </summary>
        public void ShowDespLocDueFromTOOnly()
        {
            dt.Clear();

            string query = "SELECT * FROM CalInstrumentDetails WHERE  Next_Calibration_Date BETWEEN @Start AND @End AND description= @Desp AND instlocation= @Loc";
            using (OleDbCommand searchCommand = new OleDbCommand(query, Con))
            {
                DateTime from1;
                DateTime to1;
                string desp, loc;
                from1 = dp_Dfrm.SelectedDate.Value;
                to1 = dp_DTo.SelectedDate.Value;
                desp = cb_caltype.Text;
                loc = cb_Location.Text;

                searchCommand.Parameters.AddWithValue("@Start", from1);
                searchCommand.Parameters.AddWithValue("@End", to1);
                // Desp must be added before Loc to match the query text, because the provider
                // pairs values with placeholders by position only.
                searchCommand.Parameters.AddWithValue("@Desp", desp);
                searchCommand.Parameters.AddWithValue("@Loc", loc);

                OleDbDataAdapter da = new OleDbDataAdapter(searchCommand);
                da.Fill(dt);

                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                ReportDataSource datasource = new ReportDataSource("InsDataset", dt);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.InstReport.rdlc";
                ReportView.RefreshReport();
            }
        }
    }
}
