/*
 * Shows a calibration report for one instrument tag in an embedded report viewer, reading from a
 * local Access database whose connection is opened in the constructor and kept on Con. Choosing an
 * instrument description in cb_caltype fills cb_tagno with matching tags from Calpgvg and
 * Press_Switch. GetReport or btn_report_Click then picks the tag's record whose HistNo equals its
 * row count, chooses one of three rdlc layouts and binds that record as the main data source. The
 * chosen number is kept in histNo, which LocalReport_SubreportProcessing reads later to load the
 * matching readings for each subreport. The two-argument constructor runs this whole chain at once
 * for a given tag and description.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows;

namespace Calman
{
    public partial class CalReport: Window
    {
        /// <summary>
        /// Opened in either constructor and left open for the window's lifetime; every query in
        /// this class runs on it.
        /// </summary>
        OleDbConnection Con;
       

        /// <summary>
        /// the calreport Constructor
        /// </summary>
        public CalReport()
        {
            InitializeComponent();
            Con = new OleDbConnection();
            // The database path is built under the user's local application data folder, as
            // ...\Calman\Calman.mdb, and Open throws if the ACE OLE DB provider is not installed.
            Con.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source= " +
                                   Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Calman\\Calman.mdb;Persist Security Info=False;";
            Con.Open();
            OleDbCommand command;
            DataTable dt1 = new DataTable();
            // Only Calpgvg descriptions are listed here, as stored; no tags or report are loaded
            // until the user chooses a type.
            command = new OleDbCommand("Select distinct InstDescription from Calpgvg", Con);
            OleDbDataAdapter da1 = new OleDbDataAdapter(command);
            da1.Fill(dt1);
            for (int i = 0; i < dt1.Rows.Count; ++i)
            {
                cb_caltype.Items.Add(dt1.Rows[i]["InstDescription"].ToString());
            }

        }
        /// <summary>
        /// the calreport Constructor with parameters
        /// </summary>
        /// <param name="Tagno"></param>
        /// <param name="Description"></param>
        public CalReport(string Tagno,string Description)
        {
            InitializeComponent();
            Con = new OleDbConnection();
            Con.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source= " +
                                   Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Calman\\Calman.mdb;Persist Security Info=False;";

            Con.Open();
            OleDbCommand command;
            DataTable dt1 = new DataTable();
            command = new OleDbCommand("Select distinct InstDescription from Calpgvg", Con);
            OleDbDataAdapter da1 = new OleDbDataAdapter(command);
            da1.Fill(dt1);
            for (int i = 0; i < dt1.Rows.Count; ++i)
            {
                // Descriptions are upper-cased here, and the later checks compare cb_caltype.Text
                // to "PRESSURE SWITCH" case-sensitively, so a caller's Description must be
                // upper-case too to reach the switch branch.
                cb_caltype.Items.Add(dt1.Rows[i]["InstDescription"].ToString().ToUpper());
            }
            // The same table and adapter variable are reused for Press_Switch; Clear empties the
            // rows, so only the Press_Switch descriptions are appended by the next loop.
            dt1.Clear();
            da1.Dispose();
            command.Dispose();
            command = new OleDbCommand("Select distinct InstDescription from Press_Switch", Con);
            da1 = new OleDbDataAdapter(command);
            da1.Fill(dt1);
            for (int i = 0; i < dt1.Rows.Count; ++i)
            {
                cb_caltype.Items.Add(dt1.Rows[i]["InstDescription"].ToString().ToUpper());
            }
            da1.Dispose();
            command.Dispose();
            // Order matters: GetTagno filters by cb_caltype.Text and then clears and refills
            // cb_tagno, so the tag is set only after that, and GetReport reads both boxes.
            cb_caltype.Text = Description;
            GetTagno();
            cb_tagno.Text = Tagno;
            GetReport();
           

        }

        /// <summary>
        /// Record number of the report last shown, that is, the tag's row count at that time;
        /// LocalReport_SubreportProcessing reads it, so it must be set before RefreshReport.
        /// </summary>
        int histNo;

        /// <summary>
        /// For Getting the tagnumber
        /// </summary>
        public void GetTagno()
        {
            OleDbCommand command;
            DataTable dt1 = new DataTable();
            // Tag numbers come from Calpgvg and from Press_Switch, so pressure switch types list
            // their tags too.
            command = new OleDbCommand("Select distinct tagno from Calpgvg where [InstDescription]=? union Select tagno from Press_Switch where [InstDescription]=?", Con);
            // OLE DB binds ? placeholders by position, not by name, so the same description is
            // added twice, once for each side of the union; null text becomes an empty string.
            command.Parameters.AddWithValue("@InstDescription", cb_caltype.Text ?? "");
            command.Parameters.AddWithValue("@InstDescription2", cb_caltype.Text ?? "");
            // UNION also drops tags found in both tables, so each tag appears once in the list.
            OleDbDataAdapter da1 = new OleDbDataAdapter(command);
            da1.Fill(dt1);
            // Clearing before the loop replaces the old list rather than appending to it.
            cb_tagno.Items.Clear();
            for (int i = 0; i < dt1.Rows.Count; ++i)
            {
                cb_tagno.Items.Add(dt1.Rows[i]["tagno"].ToString());
            }
        }
        /// <summary>
        /// For Getting the report
        /// </summary>
        public void GetReport()
        {
            OleDbCommand command;
            OleDbDataReader reader;
            // Exact, case-sensitive match; every other description is treated as a gauge stored in
            // Calpgvg.
            if (cb_caltype.Text == "PRESSURE SWITCH")
            {


                // The tag's row count is used as the HistNo to show: a tag with 3 rows in
                // Press_Switch selects HistNo 3, and a tag with no rows gives 0.
                command = new OleDbCommand("Select Count(*) from Press_Switch where Tagno=?", Con);
                command.Parameters.AddWithValue("@Tagno", cb_tagno.Text ?? "");
                histNo = Convert.ToInt32(command.ExecuteScalar());
                command.Dispose();
                command = new OleDbCommand("Select * from Press_Switch where Tagno=? and HistNo=?", Con);
                command.Parameters.AddWithValue("@Tagno", cb_tagno.Text ?? "");
                command.Parameters.AddWithValue("@HistNo", histNo.ToString());
                reader = command.ExecuteReader();
                reader.Read();
                reader.Close();
                
                // Reset drops the previous report definition and its data, so the new layout
                // starts empty.
                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                DataTable tbl = GetSwitchRecord(histNo);
                // The source name must match the dataset name inside SwitchCal.rdlc, or the report
                // cannot bind this table.
                Microsoft.Reporting.WinForms.ReportDataSource datasource = new Microsoft.Reporting.WinForms.ReportDataSource("SwitchDataset", tbl);
                ReportView.LocalReport.DataSources.Add(datasource);
                // Subreports in the layout get their readings through
                // LocalReport_SubreportProcessing, which uses the histNo set above.
                ReportView.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.SwitchCal.rdlc";
                ReportView.RefreshReport();
            }
            else
            {

                // Same count-as-HistNo rule as the switch branch, applied to Calpgvg: 2 rows for
                // the tag selects HistNo 2.
                command = new OleDbCommand("Select Count(*) from Calpgvg where Tagno=?", Con);
                command.Parameters.AddWithValue("@Tagno", cb_tagno.Text ?? "");
                histNo = Convert.ToInt32(command.ExecuteScalar());
                command.Dispose();
                command = new OleDbCommand("Select AftCal from Calpgvg where Tagno=? and HistNo=?", Con);
                command.Parameters.AddWithValue("@Tagno", cb_tagno.Text ?? "");
                command.Parameters.AddWithValue("@HistNo", histNo.ToString());
                reader = command.ExecuteReader();
                // No row means no record has that HistNo, for example an unknown tag whose count
                // is 0; the viewer is blanked and a warning shown.
                if (!reader.Read())
                {
                    reader.Close();
                    ReportView.Reset();
                    MessageBox.Show("No Record Found", "Calman", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // AftCal is compared as text: only the exact string "False" chooses the
                // before-calibration layout GaugeBefore.rdlc, while "True", a null value (which
                // gives an empty string) and any other value use gauge.rdlc.
                if (reader.GetValue(0).ToString() == "False")
                {
                    ReportView.Reset();
                    ReportView.LocalReport.DataSources.Clear();
                    DataTable tbl = GetCalRecord(histNo);
                    // Each layout expects its own dataset name, GaugeBf here and Caldata below,
                    // but both get the same full Calpgvg row from GetCalRecord.
                    Microsoft.Reporting.WinForms.ReportDataSource datasource = new Microsoft.Reporting.WinForms.ReportDataSource("GaugeBf", tbl);
                    ReportView.LocalReport.DataSources.Add(datasource);
                    ReportView.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                    ReportView.LocalReport.ReportEmbeddedResource = "Calman.GaugeBefore.rdlc";
                    ReportView.RefreshReport();
                }
                else
                {


                    ReportView.Reset();
                    ReportView.LocalReport.DataSources.Clear();
                    DataTable tbl = GetCalRecord(histNo);
                    Microsoft.Reporting.WinForms.ReportDataSource datasource = new Microsoft.Reporting.WinForms.ReportDataSource("Caldata", tbl);
                    ReportView.LocalReport.DataSources.Add(datasource);
                    ReportView.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                    ReportView.LocalReport.ReportEmbeddedResource = "Calman.gauge.rdlc";
                    ReportView.RefreshReport();
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Handles the Click Event of the Close control
        /// </summary>
        /// <param name="sender">The Source of the event</param>
        /// <param name="e">The <see cref="RoutedEventArgs args"/>instance containing the event data</param>
        private void Close_Click(object sender, RoutedEventArgs e)
        {

            base.Close();
        }
        /// <summary>
        /// Gets the Press_Switch record of the tag and HistNo.
        /// </summary>
        /// <param name="HistNo"></param>
        /// <returns>A DataTable</returns>
        private DataTable GetSwitchRecord(int HistNo)
        {
            // Reads the tag from cb_tagno rather than from a parameter, so it must be called while
            // the box still holds the tag that HistNo was counted for.
            OleDbCommand cmd;
            DataTable tbl = new DataTable();
            cmd = new OleDbCommand("Select * from Press_Switch where tagno=? and HistNo=?", Con);
            cmd.Parameters.AddWithValue("@tagno", cb_tagno.Text ?? "");
            cmd.Parameters.AddWithValue("@HistNo", HistNo.ToString());
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            da.Fill(tbl);
            return (tbl);


        }
        /// <summary>
        /// Gets the Calpgvg record of the tag and HistNo.
        /// </summary>
        /// <param name="HistNo"></param>
        /// <returns>A DataTable</returns>
        private DataTable GetCalRecord(int HistNo)
        {
            OleDbCommand cmd;
            DataTable tbl = new DataTable();
            // Returns every column of the matching Calpgvg row; an unmatched tag and HistNo pair
            // gives a table with columns but no rows.
            cmd = new OleDbCommand("Select * from Calpgvg where tagno=? and HistNo=?", Con);
            cmd.Parameters.AddWithValue("@tagno", cb_tagno.Text ?? "");
            cmd.Parameters.AddWithValue("@HistNo", HistNo.ToString());
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            da.Fill(tbl);
            return (tbl);
        }
        /// <summary>
        /// Gets the readings of the tag and revision, in sno order.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="HistNo"></param>
        /// <returns>A DataTable</returns>
        private DataTable GetReadings(string tag, int HistNo)
        {
            OleDbCommand cmd;
            DataTable tbl = new DataTable();
            // The revision column here holds the same value as HistNo in the record tables, so
            // HistNo 3 loads the rows with revision 3, sorted by sno.
            cmd = new OleDbCommand("Select * from reading where Tagno=? and revision=? order by sno", Con);
            cmd.Parameters.AddWithValue("@Tagno", tag ?? "");
            cmd.Parameters.AddWithValue("@revision", HistNo.ToString());
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            da.Fill(tbl);
            return tbl;
        }
        /// <summary>
        /// Handles the SubreportProcessing Event of the LocalReport control
        /// </summary>
        /// <param name="sender">The Source of the event</param>
        /// <param name="e">The <see cref="Microsoft.Reporting.WinForms.SubreportProcessingEventArgs"/>instance containing the event data</param>
        private void LocalReport_SubreportProcessing(object sender, Microsoft.Reporting.WinForms.SubreportProcessingEventArgs e)
        {
            // TagNO must be the parameter name declared in the subreport, and only its first value
            // is used as the tag.
            string tag = e.Parameters["TagNO"].Values[0].ToString();
            // Uses the field histNo, not a subreport parameter, so the readings follow the record
            // last chosen in GetReport or btn_report_Click.
            DataTable readings = GetReadings(tag, histNo);
            // The name gaugeread must match the subreport's dataset name; the handler runs for
            // each subreport instance as the report renders.
            Microsoft.Reporting.WinForms.ReportDataSource datasource = new Microsoft.Reporting.WinForms.ReportDataSource("gaugeread", readings);
            e.DataSources.Add(datasource);
        }
        /// <summary>
        /// Handles the Click Event of the btn_report control
        /// </summary>
        /// <param name="sender">The Source of the event</param>
        /// <param name="e">The <see cref="RoutedEventArgs args"/>instance containing the event data</param>
        private void btn_report_Click(object sender, RoutedEventArgs e)
        {
            OleDbCommand command;
            OleDbDataReader reader;
            // A pressure switch type takes GetReport's PRESSURE SWITCH branch; every other type
            // looks up Calpgvg here.
            if (cb_caltype.Text == "PRESSURE SWITCH")
            {
                GetReport();
                return;
            }
            // Repeats GetReport's gauge branch here: counting the Calpgvg rows for the tag chooses
            // HistNo, so 2 rows selects HistNo 2.
            command = new OleDbCommand("Select Count(*) from Calpgvg where Tagno=?", Con);
            command.Parameters.AddWithValue("@Tagno", cb_tagno.Text ?? "");
            histNo = Convert.ToInt32(command.ExecuteScalar());
            command.Dispose();
            command = new OleDbCommand("Select AftCal from Calpgvg where Tagno=? and HistNo=?", Con);
            command.Parameters.AddWithValue("@Tagno", cb_tagno.Text ?? "");
            command.Parameters.AddWithValue("@HistNo", histNo.ToString());
            reader = command.ExecuteReader();
            if (!reader.Read())
            {
                reader.Close();
                ReportView.Reset();
                MessageBox.Show("No Record Found", "Calman", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Only the exact text "True" gives gauge.rdlc; a null value, "False" or any other text
            // gives GaugeBefore.rdlc.
            if (reader.GetValue(0).ToString() != "True")
            {
                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                DataTable tbl = GetCalRecord(histNo);
                Microsoft.Reporting.WinForms.ReportDataSource datasource = new Microsoft.Reporting.WinForms.ReportDataSource("GaugeBf", tbl);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.GaugeBefore.rdlc";
                ReportView.RefreshReport();
            }
            else
            {
                ReportView.Reset();
                ReportView.LocalReport.DataSources.Clear();
                DataTable tbl = GetCalRecord(histNo);
                Microsoft.Reporting.WinForms.ReportDataSource datasource = new Microsoft.Reporting.WinForms.ReportDataSource("Caldata", tbl);
                ReportView.LocalReport.DataSources.Add(datasource);
                ReportView.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                ReportView.LocalReport.ReportEmbeddedResource = "Calman.gauge.rdlc";
                ReportView.RefreshReport();
                    }
            reader.Close();
        }
        /// <summary>
        /// Handles the DropDownClosed Event of the cb_caltype control
        /// </summary>
        /// <param name="sender">The Source of the event</param>
        /// <param name="e">The <see cref="EventArgs args"/>instance containing the event data</param>
        private void cb_caltype_DropDownClosed(object sender, EventArgs e)  
        {
            // Empty text means nothing was chosen, so the tag list is left as it was.
            if (cb_caltype.Text != "")
            {
                OleDbCommand command;
                DataTable dt1 = new DataTable();
                // Same union query as GetTagno, but bound to the selected item rather than to the
                // box text.
                command = new OleDbCommand("Select distinct tagno from Calpgvg where [InstDescription]=? union Select tagno from Press_Switch where [InstDescription]=?", Con);
                command.Parameters.AddWithValue("@InstDescription", cb_caltype.SelectedItem.ToString());
                command.Parameters.AddWithValue("@InstDescription2", cb_caltype.SelectedItem.ToString());
                OleDbDataAdapter da1 = new OleDbDataAdapter(command);
                da1.Fill(dt1);
                // Clearing before the loop replaces the tags of the previous type rather than
                // appending to them.
                cb_tagno.Items.Clear();
                for (int i = 0; i < dt1.Rows.Count; ++i)
                {
                    cb_tagno.Items.Add(dt1.Rows[i]["tagno"].ToString());
                }
               
            }
        }
      
    }
}
