/*
 * Builds, stores and shows the calibration rows of one tag for the Calibration window. Set points
 * come either from the range and point count in Test (AssignSetPointsAF) or from values already
 * held in SetV (AssignValueManuel). They are inserted through the shared OleDb connection Con into
 * [Calibration] (after grid) and [Calibration_Bc] (before grid), then read back by BindGrid with a
 * column set chosen by Test.InstCode. cb_caltype_DropDownClosed drives that sequence: after the
 * user confirms deletion it calls ClearAllGrid, one of the two assign methods, and then BindGrid.
 * The remaining handlers map descriptions to short codes, set default band width and stability
 * time, edit the master COM port, initialize a pressure source channel and resume a calibration
 * worker. Every query replaces the shared dt field, and Con is opened when needed and left open.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Data.OleDb;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Configuration;
using LiveCharts;
using LiveCharts.Wpf;
using LiveCharts.Defaults;
using System.Windows.Threading;
using Microsoft.VisualBasic;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Calibration.xaml
    /// </summary>
    public partial class Calibration : Window
    {
        /// <summary>
        /// Builds the set-point rows for the current tag from the range in Test and writes them to
        /// [Calibration] (after grid) and, except for RTD and TC, [Calibration_Bc] (before grid).
        /// Rows are appended, not replaced, so callers clear the tables first. At the end SetV is
        /// rebuilt from what the grid shows.
        /// </summary>
        private void AssignSetPointsAF()
        {
            int i;
            double start_val = Test.LoCal;
            double end_val = Test.HiCal;
            double startop_val = Test.Loop;
            double endop_val = Test.Hiop;
            // i is the point count. Each loop below runs i times, and the BOTH return leg runs i -
            // 1 times. With i = 1 the divisor (i - 1) is zero, so the double division gives
            // infinity, or NaN when LoCal equals HiCal.
            i = Test.NoOfPonits;

            double step, stepop, point;
            point = Test.LoCal;
            double pointop = Test.Loop;
            // The step spreads i points evenly from LoCal to HiCal inclusive. Example: LoCal 0,
            // HiCal 100, 5 points gives step = 100 / 4 = 25, and set points 0, 25, 50, 75, 100.
            step = (end_val - start_val) / (i - 1);
            stepop = (endop_val - startop_val) / (i - 1);

            int step_count;
            #region value assigning
            // SetV is emptied before the switch so the keys 1..i added in the ASCENDING and
            // DESCENDING loops start from an empty collection. These entries only last until SetV
            // is rebuilt from the grid further down.
            SetV.Clear();
            // An unrecognised CalOrder reaches default and inserts nothing. SetV then ends up
            // holding whatever rows the tables already have for this tag.
            switch (Test.CalOrder)
            {
                case "ASCENDING":

                    for (step_count = 0; step_count < i; step_count++)
                    {
                        // Each row gets a new command. Filling a DataTable from an INSERT runs the
                        // insert but returns no rows, so the grid is bound to an empty view until
                        // BindGrid rebinds it after the switch.
                        OleDbCommand cmd = new OleDbCommand();
                        // Con is shared by every query in the window. It is opened only when it is
                        // not already open and is left open for the next command.
                        if (Con.State != ConnectionState.Open)
                        {
                            Con.Open();
                        }
                        cmd.Connection = Con;
                        cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                        cmd.Parameters.AddWithValue("@SNo", (step_count + 1).ToString());
                        cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                        // [Set Value] is stored as text in the InputResolution format. S NO is
                        // passed as text into a LONG column, so "order by [S NO]" in BindGrid
                        // sorts it as a number.
                        cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, point));
                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                        dt = new DataTable();
                        sda.Fill(dt);
                        af_datagrid.ItemsSource = dt.AsDataView();
                        // This key starts at 1 and matches S NO. The whole collection is discarded
                        // by the Clear after BindGrid.
                        SetV.Add(step_count + 1, String.Format(InputResolution, point));
                        // point advances by repeated addition. Formatting with InputResolution on
                        // each insert sets how many digits reach the table.
                        point = point + step;
                    }

                    // RTD and TC use only the after table. For them BindGrid reads [Calibration]
                    // alone and hides the before tab.
                    if (Test.InstCode != "RTD" && Test.InstCode != "TC")
                    {
                        // The first loop left point one step above HiCal, so it must be reset to
                        // LoCal before the before table is filled. step is recomputed from the
                        // same range and keeps its value.
                        point = Test.LoCal;
                        pointop = Test.Loop;
                        step = (end_val - start_val) / (i - 1);
                        for (step_count = 0; step_count < i; step_count++)
                        {
                            OleDbCommand cmd = new OleDbCommand();
                            if (Con.State != ConnectionState.Open)
                            {
                                Con.Open();
                            }
                            cmd.Connection = Con;
                            cmd.CommandText = "insert into [Calibration_Bc] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                            cmd.Parameters.AddWithValue("@SNo", (step_count + 1).ToString());
                            cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                            cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, point));
                            OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                            dt = new DataTable();
                            sda.Fill(dt);
                            bf_datagrid.ItemsSource = dt.AsDataView();
                            point = point + step;
                        }
                    }

                    break;

                case "DESCENDING":
                    // DESCENDING starts at the top and subtracts. With 0..100 and 5 points the
                    // rows are S NO 1..5 holding 100, 75, 50, 25, 0.
                    point = Test.HiCal;
                    for (step_count = 0; step_count < i; step_count++)
                    {
                        OleDbCommand cmd = new OleDbCommand();
                        if (Con.State != ConnectionState.Open)
                        {
                            Con.Open();
                        }
                        cmd.Connection = Con;
                        cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                        cmd.Parameters.AddWithValue("@SNo", (step_count + 1).ToString());
                        cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                        cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, point));
                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                        dt = new DataTable();
                        sda.Fill(dt);
                        af_datagrid.ItemsSource = dt.AsDataView();

                        SetV.Add(step_count + 1, String.Format(InputResolution, point));
                        point = point - step;
                    }
                    
                    if (Test.InstCode != "RTD" && Test.InstCode != "TC")
                    {
                        pointop = Test.Loop;
                        step = (end_val - start_val) / (i - 1);
                        // The after loop left point one step below LoCal. Resetting it to HiCal
                        // makes the before table repeat the same descending values.
                        point = Test.HiCal;
                        for (step_count = 0; step_count < i; step_count++)
                        {
                            OleDbCommand cmd = new OleDbCommand();
                            if (Con.State != ConnectionState.Open)
                            {
                                Con.Open();
                            }
                            cmd.Connection = Con;
                            cmd.CommandText = "insert into [Calibration_Bc] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                            cmd.Parameters.AddWithValue("@SNo", (step_count + 1).ToString());
                            cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                            cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, point));
                            OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                            dt = new DataTable();
                            sda.Fill(dt);
                            bf_datagrid.ItemsSource = dt.AsDataView();
                            point = point - step;
                        }
                    }
                    break;

                // BOTH writes an up leg of i rows and then a down leg of i - 1 rows, 2i - 1 rows
                // in all. It relies on point still being LoCal from its initialisation. Unlike the
                // other orders, this case adds nothing to SetV; SetV is filled only from the grid
                // afterwards.
                case "BOTH":

                    for (step_count = 0; step_count < i; step_count++)
                    {
                        OleDbCommand cmd = new OleDbCommand();
                        if (Con.State != ConnectionState.Open)
                        {
                            Con.Open();
                        }
                        cmd.Connection = Con;
                        cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                        cmd.Parameters.AddWithValue("@SNo", (step_count + 1).ToString());
                        cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                        cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, point));
                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                        dt = new DataTable();
                        sda.Fill(dt);
                        af_datagrid.ItemsSource = dt.AsDataView();
                        point = point + step;
                    }

                    // Starting one step below HiCal keeps the top value from being written twice.
                    // The down leg ends at LoCal. With 0..100 and 5 points: 75, 50, 25, 0.
                    point = Test.HiCal - step;
                    for (step_count = 0; step_count < (i - 1); step_count++)
                    {
                        OleDbCommand cmd = new OleDbCommand();
                        if (Con.State != ConnectionState.Open)
                        {
                            Con.Open();
                        }
                        cmd.Connection = Con;
                        cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                        // S NO continues from i + 1 so that "order by [S NO]" in BindGrid lists
                        // the up leg before the down leg. With i = 5 the down rows are numbered 6
                        // to 9.
                        cmd.Parameters.AddWithValue("@SNo", (i + step_count + 1).ToString());
                        cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                        cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, point));
                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                        dt = new DataTable();
                        sda.Fill(dt);
                        af_datagrid.ItemsSource = dt.AsDataView();
                        point = point - step;
                    }

                    if (Test.InstCode != "RTD" && Test.InstCode != "TC")
                    {
                        // point is reset to LoCal for the before table, which gets the same
                        // up-and-down sequence with the same S NO values as the after table.
                        point = Test.LoCal;
                        pointop = Test.Loop;
                        step = (end_val - start_val) / (i - 1);
                        for (step_count = 0; step_count < i; step_count++)
                        {
                            OleDbCommand cmd = new OleDbCommand();
                            if (Con.State != ConnectionState.Open)
                            {
                                Con.Open();
                            }
                            cmd.Connection = Con;
                            cmd.CommandText = "insert into [Calibration_Bc] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                            cmd.Parameters.AddWithValue("@SNo", (step_count + 1).ToString());
                            cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                            cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, point));
                            OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                            dt = new DataTable();
                            sda.Fill(dt);
                            bf_datagrid.ItemsSource = dt.AsDataView();
                            point = point + step;
                        }

                        // As in the after table, the down leg starts one step below HiCal with S
                        // NO from i + 1. For 5 points that gives 9 before rows, matching the 9
                        // after rows.
                        point = Test.HiCal - step;
                        for (step_count = 0; step_count < (i - 1); step_count++)
                        {
                            OleDbCommand cmd = new OleDbCommand();
                            if (Con.State != ConnectionState.Open)
                            {
                                Con.Open();
                            }
                            cmd.Connection = Con;
                            cmd.CommandText = "insert into [Calibration_Bc] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                            cmd.Parameters.AddWithValue("@SNo", (i + step_count + 1).ToString());
                            cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                            cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, point));
                            OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                            dt = new DataTable();
                            sda.Fill(dt);
                            bf_datagrid.ItemsSource = dt.AsDataView();
                            point = point - step;
                        }
                    }
                    break;

                default:
                    break;
            }
            #endregion

            #region fetching_all_set_values_using_grid
            // BindGrid re-queries the tables for this tag with the instrument's column set. This
            // replaces the empty views left by the insert loops.
            BindGrid();
            #endregion
            #region fetching_setpoint_values

            // SetV is rebuilt from the rows actually stored, in S NO order. Here the keys start at
            // 0, not at 1 as in the loops above. Example: the 9 BOTH rows become keys 0..8.
            SetV.Clear();
            // If the after grid is empty, the set values are taken from the before grid instead.
            if (af_datagrid.Items.Count != 0)
            {
                for (int i1 = 0; i1 < af_datagrid.Items.Count; i1++)
                {
                    // Index 2 is [Set Value], the third column in every BindGrid select. The value
                    // is the stored text, already formatted with InputResolution.
                    String setValue = ((af_datagrid.Items[i1] as DataRowView).Row.ItemArray[2].ToString());
                    SetV.Add(i1, setValue);
                }
            }
            else
            {
                // This branch runs only when the after grid shows no rows. It then reads the set
                // values from the before grid's current view instead.
                for (int i1 = 0; i1 < bf_datagrid.Items.Count; i1++)
                {
                    String setValue = ((bf_datagrid.Items[i1] as DataRowView).Row.ItemArray[2].ToString());
                    SetV.Add(i1, setValue);
                }
            }
            // rowc is the number of set points, for example 5 for ASCENDING with 5 points or 9 for
            // BOTH.
            rowc = SetV.Count;

            #endregion

        }
       

        /// <summary>
        /// Sets default band width, stability time and time unit for each instrument code. RTD, TC
        /// and TTR get 1 with 5 minutes. GAUGE, PTR, ITOP and VTOP get 0.5 with 10 seconds. TTR,
        /// PTR, ITOP and VTOP also move focus to the before tab. Any other code leaves the three
        /// fields as they were.
        /// </summary>
        private void Initialize_StabandBandwidth()
        {
            // Applying Stability Time and Band Width Based Upon Instrument Type

            if (Test.InstCode == "RTD")
            {
                txt_bw.Text = "1";
                txt_st.Text = "5";
                cb_st.Text = "Min's";
            }
            else if (Test.InstCode == "TC")
            {
                txt_bw.Text = "1";
                txt_st.Text = "5";
                cb_st.Text = "Min's";
            }
            else if (Test.InstCode == "GAUGE")
            {
                txt_bw.Text = "0.5";
                txt_st.Text = "10";
                cb_st.Text = "Sec's";
            }
            else if (Test.InstCode == "TTR")
            {
                BC_Tab.Focus();
                txt_bw.Text = "1";
                txt_st.Text = "5";
                cb_st.Text = "Min's";
            }
            else if (Test.InstCode == "PTR")
            {
                BC_Tab.Focus();
                txt_bw.Text = "0.5";
                txt_st.Text = "10";
                cb_st.Text = "Sec's";
            }
            else if (Test.InstCode == "ITOP")
            {
                BC_Tab.Focus();
                txt_bw.Text = "0.5";
                txt_st.Text = "10";
                cb_st.Text = "Sec's";
            }
            else if (Test.InstCode == "VTOP")
            {
                BC_Tab.Focus();
                txt_bw.Text = "0.5";
                txt_st.Text = "10";
                cb_st.Text = "Sec's";
            }

        }

        /// <summary>
        /// RTD and TC read only [Calibration], with an output column named for the type, and hide
        /// the before tab. GAUGE, TTR, PTR, ITOP and VTOP read [Calibration_Bc] into the before
        /// grid and then [Calibration] into the after grid. Any other code binds nothing. Column
        /// names such as [Indiacated Value] are used exactly as they stand in the tables.
        /// </summary>
        private void BindGrid()
        {
            // To Bind Grid on OverAll Basis

            if (Test.InstCode == "RTD")
            {

                OleDbCommand cmd = new OleDbCommand();
                if (Con.State != ConnectionState.Open)
                {
                    Con.Open();
                }
                cmd.Connection = Con;
                cmd.CommandText = "Select [S NO] ,[Tag No] ,[Set Value] ,[Actual Value],[RTD Output],[Error],[Remarks] from [Calibration] where [Tag No]=? order by [S NO]";
                cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                dt = new DataTable();
                sda.Fill(dt);
                af_datagrid.ItemsSource = dt.AsDataView();
                // Hiding the before tab and focusing the after tab leaves only the after grid in
                // view for these single-table types.
                BC_Tab.Visibility = Visibility.Hidden;
                AC_Tab.Focus();
            }

            else if (Test.InstCode == "TC")
            {
                OleDbCommand cmd = new OleDbCommand();
                if (Con.State != ConnectionState.Open)
                {
                    Con.Open();
                }
                cmd.Connection = Con;
                cmd.CommandText = "Select [S NO] ,[Tag No] ,[Set Value] ,[Actual Value],[TC Output],[Error],[Remarks] from [Calibration] where [Tag No]=? order by [S NO]";
                cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                dt = new DataTable();
                sda.Fill(dt);
                af_datagrid.ItemsSource = dt.AsDataView();
                BC_Tab.Visibility = Visibility.Hidden;
                AC_Tab.Focus();
            }

            else if (Test.InstCode == "GAUGE")
            {
                OleDbCommand cmd = new OleDbCommand();
                if (Con.State != ConnectionState.Open)
                {
                    Con.Open();
                }
                cmd.Connection = Con;
                cmd.CommandText = "Select [S NO] ,[Tag No] ,[Set Value] ,[Actual Value],[Indiacated Value],[Error],[Remarks] from [Calibration_Bc] where [Tag No]=? order by [S NO]";
                cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                dt = new DataTable();
                sda.Fill(dt);
                bf_datagrid.ItemsSource = dt.AsDataView();

                // The same command object is reused with only CommandText changed. The @TagNo
                // parameter added above stays attached, so the second query filters on the same
                // tag.
                if (Con.State != ConnectionState.Open)
                {
                    Con.Open();
                }
                cmd.Connection = Con;
                cmd.CommandText = "Select [S NO] ,[Tag No] ,[Set Value] ,[Actual Value],[Indiacated Value],[Error],[Remarks] from [Calibration] where [Tag No]=? order by [S NO]";
                OleDbDataAdapter sda1 = new OleDbDataAdapter(cmd);
                dt = new DataTable();
                sda1.Fill(dt);
                af_datagrid.ItemsSource = dt.AsDataView();
            }

            else if (Test.InstCode == "TTR")
            {
                OleDbCommand cmd = new OleDbCommand();
                if (Con.State != ConnectionState.Open)
                {
                    Con.Open();
                }
                cmd.Connection = Con;
                cmd.CommandText = "Select [S NO] ,[Tag No] ,[Set Value] ,[Actual Value],[Expected Output],[Actual Output],[Error],[Remarks] from [Calibration_Bc] where [Tag No]=? order by [S NO]";
                cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                dt = new DataTable();
                sda.Fill(dt);
                bf_datagrid.ItemsSource = dt.AsDataView();

                // The same command and tag parameter are reused for the after-table query. The
                // same applies to the PTR and ITOP/VTOP branches.
                if (Con.State != ConnectionState.Open)
                {
                    Con.Open();
                }
                cmd.Connection = Con;
                cmd.CommandText = "Select [S NO] ,[Tag No] ,[Set Value] ,[Actual Value],[Expected Output],[Actual Output],[Error],[Remarks] from [Calibration] where [Tag No]=? order by [S NO]";
                OleDbDataAdapter sda1 = new OleDbDataAdapter(cmd);
                dt = new DataTable();
                sda1.Fill(dt);
                af_datagrid.ItemsSource = dt.AsDataView();
            }

            else if (Test.InstCode == "PTR")
            {
                OleDbCommand cmd = new OleDbCommand();
                if (Con.State != ConnectionState.Open)
                {
                    Con.Open();
                }
                cmd.Connection = Con;
                cmd.CommandText = "Select [S NO] ,[Tag No] ,[Set Value] ,[Actual Value],[Expected Output],[Actual Output],[Error],[Remarks] from [Calibration_Bc] where [Tag No]=? order by [S NO]";
                cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                OleDbDataAdapter sda1 = new OleDbDataAdapter(cmd);
                dt = new DataTable();
                sda1.Fill(dt);
                bf_datagrid.ItemsSource = dt.AsDataView();

                if (Con.State != ConnectionState.Open)
                {
                    Con.Open();
                }
                cmd.Connection = Con;
                cmd.CommandText = "Select [S NO] ,[Tag No] ,[Set Value] ,[Actual Value],[Expected Output],[Actual Output],[Error],[Remarks] from [Calibration] where [Tag No]=? order by [S NO]";
                OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                dt = new DataTable();
                sda.Fill(dt);
                af_datagrid.ItemsSource = dt.AsDataView();
            }

            else if (Test.InstCode == "ITOP" || Test.InstCode == "VTOP")
            {
                OleDbCommand cmd = new OleDbCommand();
                if (Con.State != ConnectionState.Open)
                {
                    Con.Open();
                }
                cmd.Connection = Con;
                cmd.CommandText = "Select [S NO] ,[Tag No] ,[Set Value] ,[Actual Value],[Expected Output],[Actual Output],[Error],[Remarks] from [Calibration_Bc] where [Tag No]=? order by [S NO]";
                cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                dt = new DataTable();
                sda.Fill(dt);
                bf_datagrid.ItemsSource = dt.AsDataView();

                if (Con.State != ConnectionState.Open)
                {
                    Con.Open();
                }
                cmd.Connection = Con;
                cmd.CommandText = "Select [S NO] ,[Tag No] ,[Set Value] ,[Actual Value],[Expected Output],[Actual Output],[Error],[Remarks] from [Calibration] where [Tag No]=? order by [S NO]";
                OleDbDataAdapter sda1 = new OleDbDataAdapter(cmd);
                dt = new DataTable();
                sda1.Fill(dt);
                af_datagrid.ItemsSource = dt.AsDataView();
            }
        }

        /// <summary>
        /// Opens the Setting dialog with Master1's current COM port filled in. The port is copied
        /// back only when the dialog returns true; cancelling or closing leaves it unchanged.
        /// </summary>
        private void Btn_Setting_Click(object sender, RoutedEventArgs e)
        {
            Setting s = new Setting();
            s.ComValue = Master1.MasterComPort;
            if (s.ShowDialog() == true)
                Master1.MasterComPort = s.ComValue;
        }

        /// <summary>
        /// Maps an instrument description to the short code that the rest of the window switches
        /// on. Matching is exact and case-sensitive on the strings as written, including "VACUM
        /// TRANSMITTER" and "TEMPREATURE TRANSMITTER[RTD INPUT]". Pressure, DP and vacuum
        /// transmitters all map to PTR, and both temperature transmitter inputs map to TTR. Any
        /// unmatched description falls back to GAUGE.
        /// </summary>
        public String AssignCode(String Description)
        {
            switch (Description)
            {
                //Test Item
                case "RTD":
                    return "RTD";

                case "THERMOCOUPLE":
                    return "TC";

                case "TEMPERATURE GAUGE":
                    return "GAUGE";

                case "PRESSURE TRANSMITTER":
                    return "PTR";

                case "DP TRANSMITTER":
                    return "PTR";

                case "VACUM TRANSMITTER":
                    return "PTR";

                case "TEMPREATURE TRANSMITTER[RTD INPUT]":
                    return "TTR";

                case "TEMPERATURE TRANSMITTER[TC INPUT]":
                    return "TTR";

                case "I TO P CONVERTER":
                    return "ITOP";

                case "V TO P CONVERTER":
                    return "VTOP";


                default:
                    return "GAUGE";
            }
        }

        /// <summary>
        /// Resumes calibration after a pause. It disables Continue, enables Stop and clears
        /// StopFlag, then starts the before worker if BeforeFlag is set, otherwise the after worker
        /// if AfterFlag is set. BeforeFlag is checked first. If neither flag is set, the buttons
        /// still change but no worker starts.
        /// </summary>
        private void Btn_Continue_Click(object sender, RoutedEventArgs e)
        {
            Btn_continue.IsEnabled = false;
            btn_stop.IsEnabled = true;
            StopFlag = false;

            if (BeforeFlag == true)
            {                
               BeforeCalWorker.RunWorkerAsync();
            }

            else if (AfterFlag == true)
            {
                AfterCalWorker.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Maps a master instrument model name to a driver code. Several models share a code: the
        /// MTC and METCAL ranges, the MPC variants, MCS-XV-RM with MCS-XV-DT, and PCON for two
        /// models. Matching is exact, and unknown models fall back to "GAUGE", as AssignCode does.
        /// </summary>
        public String AssignMasterCode(String Description)
        {
            switch (Description)
            {
                case "MTC 40":
                    return "MTC";

                case "MTC 40(PLUS)":
                    return "MTC";

                case "MTC 350":
                    return "MTC";

                case "MTC 650":
                    return "MTC";

                case "MTC 1200":
                    return "MTC";

                case "METCAL 40":
                    return "METCAL";

                case "METCAL 40+":
                    return "METCAL";

                case "METCAL 350":
                    return "METCAL";

                case "METCAL 650":
                    return "METCAL";

                case "METCAL 1200":
                    return "METCAL";

                case "1200 HN":
                    return "1200HN";

                case "CALYS 50":
                    return "AOIP";

                case "34461A":
                    return "AGILENT";

                case "MPC-B":
                    return "MPC";

                case "MP Series":
                    return "MPC";

                case "MPC-H":
                    return "MPC";

                case "MCS-XV-DT":
                    return "MCS-XV-DT";

                case "MCS-XV-RM":
                    return "MCS-XV-DT";

                case "MFC 40":
                    return "MFC";

                case "N6581":
                    return "N6581";

                case "PCON KOMP-T18-FS":
                    return "PCON";

                case "FCY-15":
                    return "PCON";

                default:
                    return "GAUGE";
            }
        }

        /// <summary>
        /// Recomputes the source and measure codes from both masters' model numbers and initializes
        /// the serial ports. Unless the source is MCS-XV-DT, it then sends the initialise command
        /// for the channel picked in cb_pressure. Text other than "CHANNEL 1" or "CHANNEL 2" sends
        /// nothing.
        /// </summary>
        private void cb_pressure_DropDownClosed(object sender, EventArgs e)
        {
            SourceCode = AssignMasterCode(Master1.MasterModelNo);
            MeasuerCode = AssignMasterCode(Master2.MasterModelNo);
            SerialPortInitialize();

            if (SourceCode == "MCS-XV-DT")
            {
            }

            else
            {
                if (cb_pressure.Text == "CHANNEL 1")
                {
                    SourceInitializeCommand(MpcObj.Channel1);
                }

                else if (cb_pressure.Text == "CHANNEL 2")
                {
                    SourceInitializeCommand(MpcObj.Channel2);
                }
            }

        }

        /// <summary>
        /// Writes the manually entered SetV values as rows, in the dictionary's enumeration order.
        /// It stops at the first null value, so later entries are never written. RTD and TC get
        /// only after rows. Other types get the same values in both tables.
        /// </summary>
        public void AssignValueManuel()
        {
            #region updating datagrid for manuel entry
            // One command object serves every insert in this method. Its parameters are cleared on
            // each pass because AddWithValue appends, and OleDb binds "?" placeholders by
            // position.
            OleDbCommand cmd = new OleDbCommand();
            if (Test.InstCode == "RTD" || Test.InstCode == "TC")
            {
                // Each row's S NO is its position in SetV plus 1, not its key. Example: keys 0, 1,
                // 2 become S NO 1, 2, 3.
                for (int i = 0; i < SetV.Count; i++)
                {
                    if(SetV.Values.ElementAt(i) != null)
                    { 
                     if (Con.State != ConnectionState.Open)
                     {
                        Con.Open();
                     }
                     cmd.Connection = Con;
                     cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                     cmd.Parameters.Clear();
                     cmd.Parameters.AddWithValue("@SNo", (i + 1).ToString());
                     cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                     // The stored text is the SetV value formatted with InputResolution, the same
                     // format AssignSetPointsAF uses for generated points.
                     cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, (SetV.Values.ElementAt(i))));
                     OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                     dt = new DataTable();
                     sda.Fill(dt);
                     bf_datagrid.ItemsSource = dt.AsDataView();
                     // BindGrid runs after every insert, so the grids are re-read once per row and
                     // show the rows written so far.
                     BindGrid();
                }
                 else
                    {
                       break;
                    }
                }
            }
            

            else
            {
                // Non-RTD/TC types get all before rows first and then all after rows. Both loops
                // stop at the same first null, so the two tables end with the same S NO values and
                // set values.
                for (int i = 0; i < SetV.Count; i++)
                {
                    if (SetV.Values.ElementAt(i) != null)
                    {
                        if (Con.State != ConnectionState.Open)
                        {
                            Con.Open();
                        }
                        cmd.Connection = Con;
                        cmd.CommandText = "insert into [Calibration_Bc] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@SNo", (i + 1).ToString());
                        cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                        cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, (SetV.Values.ElementAt(i))));
                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                        dt = new DataTable();
                        sda.Fill(dt);
                        bf_datagrid.ItemsSource = dt.AsDataView();
                        BindGrid();
                    }
                      else
                      {
                           break;
                      }
                }
                // The second pass walks SetV again from the start and writes the same values into
                // [Calibration] with matching S NO.
                for (int i = 0; i < SetV.Count; i++)
                {
                    if (SetV.Values.ElementAt(i) != null)
                    {
                        if (Con.State != ConnectionState.Open)
                        {
                            Con.Open();
                        }
                        cmd.Connection = Con;
                        cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@SNo", (i + 1).ToString());
                        cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                        cmd.Parameters.AddWithValue("@SetValue", string.Format(InputResolution, (SetV.Values.ElementAt(i))));
                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                        dt = new DataTable();
                        sda.Fill(dt);
                        af_datagrid.ItemsSource = dt.AsDataView(); 
                        BindGrid();
                }
                     else
                     {
                        break;
                     }

                }

            }
            #endregion
        }

        /// <summary>
        /// Sets the mode chosen in cb_caltype. AUTOMATIC and SEMI AUTOMATIC enable Start, Stop and
        /// Continue and make both grids read-only. MANUAL disables those buttons and makes the
        /// grids editable. Each mode then asks whether to delete the existing readings. Only OK
        /// clears the grids and regenerates rows from the set-point mode; Cancel leaves the stored
        /// rows as they are.
        /// </summary>
        private void cb_caltype_DropDownClosed(object sender, EventArgs e)
        {
            MessageBoxResult mr;

            if (cb_caltype.Text == "AUTOMATIC")
            {
                btn_start.IsEnabled = true;
                btn_stop.IsEnabled = true;
                Btn_continue.IsEnabled = true;

                bf_datagrid.IsReadOnly = true;
                af_datagrid.IsReadOnly = true;
                // In AUTOMATIC mode AfterFlag is reset before the prompt, so it is cleared even
                // when the user cancels. The other two modes reset it only after OK.
                AfterFlag = false;

                mr = MessageBox.Show("Do you Want to Delete the Excisting Reading", "Calman", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);

                if (mr == MessageBoxResult.OK)
                {
                    // ClearAllGrid runs before rows are generated. Both assign methods add rows
                    // rather than replace them, so without it the new rows would sit beside the
                    // old ones with the same S NO values.
                    ClearAllGrid();
                    // cb_setpoint chooses where the set points come from: generated from the range
                    // in Test, or taken from the values in SetV. Any other text leaves the cleared
                    // state with no new rows.
                    if (cb_setpoint.Text == "AUTOMATIC")
                    {
                        AssignSetPointsAF();
                        BindGrid();
                    }

                    else if (cb_setpoint.Text == "MANUAL")
                    {
                        AssignValueManuel();
                        BindGrid();
                    }

                }

                else if (mr == MessageBoxResult.Cancel)
                {

                }

            }

            else if (cb_caltype.Text == "SEMI AUTOMATIC")
            {
                btn_start.IsEnabled = true;
                btn_stop.IsEnabled = true;
                Btn_continue.IsEnabled = true;

                bf_datagrid.IsReadOnly = true;
                af_datagrid.IsReadOnly = true;

                mr = MessageBox.Show("Do you Want to Delete the Excisting Reading", "Calman", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
                if (mr == MessageBoxResult.OK)
                {
                    ClearAllGrid();
                    AfterFlag = false;

                    // Same sequence as in AUTOMATIC mode: generate or copy the set points, then
                    // re-read both grids.
                    if (cb_setpoint.Text == "AUTOMATIC")
                    {
                        AssignSetPointsAF();
                        BindGrid();
                    }

                    else if (cb_setpoint.Text == "MANUAL")
                    {
                        AssignValueManuel();
                        BindGrid();
                    }
                }

                else if (mr == MessageBoxResult.Cancel)
                {

                }
            }

            else if (cb_caltype.Text == "MANUAL")
            {
                btn_start.IsEnabled = false;
                btn_stop.IsEnabled = false;
                Btn_continue.IsEnabled = false;

                bf_datagrid.IsReadOnly = false;
                af_datagrid.IsReadOnly = false;

                mr = MessageBox.Show("Do you Want to Delete the Excisting Reading", "Calman", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
                if (mr == MessageBoxResult.OK)
                {
                    ClearAllGrid();
                    AfterFlag = false;
                    // MANUAL calibration still regenerates the set-point rows. Only the actual
                    // readings are then entered by hand in the editable grids.
                    if (cb_setpoint.Text == "AUTOMATIC")
                    {
                        AssignSetPointsAF();
                        BindGrid();
                    }

                    else if (cb_setpoint.Text == "MANUAL")
                    {
                        AssignValueManuel();
                        BindGrid();
                    }

                }

                else if (mr == MessageBoxResult.Cancel)
                {

                }
            }

        }
    }
}
