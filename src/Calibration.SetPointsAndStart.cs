/*
 * Manages the calibration window's list of set points and starts a run. A set point is entered
 * through a dialog, checked against LoCal..HiCal, kept in SetV under a 1-based serial number and
 * written under the current tag to the Calibration table; for some instrument codes it also goes
 * to Calibration_Bc. Deleting a point removes its row and renumbers the rest so the serial numbers
 * have no gaps. Start either rebuilds a reading table from SetV and SetV1 or resumes at the first
 * row without a reading. It then reads the stability settings, configures both serial ports from
 * the master codes and launches the before or after worker. SetV, rowc, CurrentRow, RowCount and
 * the BeforeFlag/AfterFlag pair are shared by these handlers and by the code they call.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Calibration.xaml
    /// </summary>
    public partial class Calibration : Window
    {
        /// <summary>
        /// Switches the window between the two set-point modes picked in cb_setpoint. AUTOMATIC
        /// locks Add, Clear and Delete and opens cb_order and txt_setpoint. MANUAL does the reverse
        /// and empties those two fields. Any other text leaves every control and Test.Setpoints
        /// unchanged.
        /// </summary>
        private void cb_setpoint_DropDownClosed(object sender, EventArgs e)
        {
            if (this.cb_setpoint.Text == "AUTOMATIC")
            {
                btn_Add.IsEnabled = false;
                btn_Clear.IsEnabled = false;
                btn_Delete.IsEnabled = false;
                Test.Setpoints = "AUTOMATIC";
                cb_order.IsEnabled = true;
                txt_setpoint.IsEnabled = true;
            }
            else if (this.cb_setpoint.Text == "MANUAL")
            {
                btn_Add.IsEnabled = true;
                btn_Clear.IsEnabled = true;
                btn_Delete.IsEnabled = true;
                Test.Setpoints = "MANUAL";
                cb_order.IsEnabled = false;
                txt_setpoint.IsEnabled = false;
                // The fields are emptied as well as disabled, so no order or set-point text is
                // left in them while MANUAL is chosen.
                txt_setpoint.Text = "";
                cb_order.Text = "";
            }
        }

        /// <summary>
        /// Removes every set point stored for the tag in txt_tagno. RTD and TC codes touch only the
        /// Calibration table. Every other code also empties Calibration_Bc. SetV is emptied after
        /// the deletes, and BindGrid then refreshes the grids.
        /// </summary>
        private void btn_Clear_Click(object sender, RoutedEventArgs e)
        {
            if ((Test.InstCode == "RTD") || (Test.InstCode == "TC"))
            {
                //Clearing Data in Calibration table


                OleDbCommand cmd = new OleDbCommand();
                // The connection is opened only when it is not already open, and it is not closed
                // here, so later handlers find it open.
                if (Con.State != ConnectionState.Open) Con.Open();
                cmd.Connection = Con;

                // OleDb placeholders are positional, so the single parameter added next fills the
                // ? whatever name it is given.
                cmd.CommandText = "delete * from [Calibration] where [Tag No]=?";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);

                cmd.ExecuteNonQuery();
            }
            else
            {
                //Clearing Data in Calibration table and Calibration_Bc table
                OleDbCommand cmd = new OleDbCommand();
                if (Con.State != ConnectionState.Open) Con.Open();
                cmd.Connection = Con;

                cmd.CommandText = "delete * from [Calibration] where [Tag No]=?";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);

                cmd.ExecuteNonQuery();

                // Reusing cmd works because Parameters is cleared before the tag is added again.
                // Without the Clear the command would carry two parameters for its one
                // placeholder.
                cmd.CommandText = "delete * from [Calibration_Bc] where [Tag No]=?";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);

                cmd.ExecuteNonQuery();
            }

            //Clearing the Data in Setvalues
            SetV.Clear();

            //Rebinding Grid
            this.BindGrid();
        }

        /// <summary>
        /// Asks for one set point through InputDialog and passes it to ADD as text shaped by the
        /// InputResolution format string.
        /// </summary>
        private void btn_Add_Click(object sender, RoutedEventArgs e)
        {
            /// Adding New Setvalue 

            //// creating Input dialog
            double val;

            InputDialog Set = new InputDialog();
            // ShowDialog blocks until the dialog closes, so Answer is read only after the user has
            // finished with it.
            Set.ShowDialog();

            // A null or empty answer is skipped with no message. Only text that reaches the parse
            // below can bring up the range warning.
            if (Set.Answer != "" && Set.Answer != null)
            {
                // Both ends of the range are inclusive. For example, with LoCal 0 and HiCal 100,
                // both 0 and 100 are accepted. Text that is not a number gets the same warning.
                if (double.TryParse(Set.Answer, out val) && val >= this.Test.LoCal && val <= this.Test.HiCal)
                {
                    //counting values in setv
                    ADD(String.Format(InputResolution, val));
                }

                else
                {
                    //// displaying error message as value is out of range
                    MessageBox.Show("Enter a value within the Calibration Range", "Calman", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

        }

        /// <summary>
        /// Adding Selected Point to Calibratin Space.
        /// </summary>
        public void ADD(String value)
        {

            // Stores one set point under the next serial number, in the tables and in SetV. The
            // number is one past SetV's count, so with three points held the new one becomes S NO
            // 4. This holds only while SetV's keys run 1..Count with no gaps, which the
            // renumbering in btn_Delete_Click keeps.
            int count = SetV.Count + 1;
            ////Insert Values into Calibration table
            if ((Test.InstCode == "TTR") || (Test.InstCode == "GAUGE") || (Test.InstCode == "PTR"))
            {
                // For TTR, GAUGE and PTR the same S NO, tag and value are also written to
                // Calibration_Bc, so that table and Calibration gain matching rows.
                OleDbCommand cmd1 = new OleDbCommand();
                if (Con.State != ConnectionState.Open) Con.Open();
                cmd1.Connection = Con;

                cmd1.CommandText = "insert into [Calibration_Bc] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@sno", Convert.ToString(count));
                cmd1.Parameters.AddWithValue("@tag", txt_tagno.Text);
                cmd1.Parameters.AddWithValue("@value", value);
                // The adapter's Fill runs the INSERT command. The table it fills is then bound to
                // bf_datagrid.
                OleDbDataAdapter sda1 = new OleDbDataAdapter(cmd1);
                dt = new System.Data.DataTable();
                sda1.Fill(dt);
                bf_datagrid.ItemsSource = dt.AsDataView();
            }

            // Every instrument code gets the row in Calibration, after any Calibration_Bc row,
            // with the same serial number.
            OleDbCommand cmd = new OleDbCommand();
            if (Con.State != ConnectionState.Open) Con.Open();
            cmd.Connection = Con;

            cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@sno", Convert.ToString(count));
            cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
            cmd.Parameters.AddWithValue("@value", value);
            OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
            dt = new System.Data.DataTable();
            sda.Fill(dt);
            af_datagrid.ItemsSource = dt.AsDataView();
            //Rebinding Grid
            this.BindGrid();
            // SetV changes only after both inserts have run. An exception from either insert
            // leaves ADD before the point is added here.
            SetV.Add(count, value);
            // Start and Save walk rowc rows, so the count follows the new point.
            rowc = SetV.Count;
        }

        /// <summary>
        /// Deletes the selected set point and renumbers the rest so S NO again runs 1, 2, 3 with no
        /// gaps. For example, with points 1 to 4 and row 2 selected: row 2 is deleted, the grid
        /// then holds 1, 3 and 4, all of the tag's rows are removed, and the three are written back
        /// as 1, 2 and 3. RTD and TC codes work on Calibration only. Other codes repeat the steps
        /// on Calibration_Bc from bf_datagrid. With nothing selected, no table changes.
        /// </summary>
        private void btn_Delete_Click(object sender, RoutedEventArgs e)
        {
            // c counts the rows read back from a grid, which is how many rows the reinsert loop
            // then writes.
            int c = 0;
            if ((Test.InstCode == "RTD") || (Test.InstCode == "TC"))
            {
                // Only the first selected item is deleted, even when several rows are selected.
                if (af_datagrid.SelectedItems.Count > 0)
                {
                    DataRowView delrow = (DataRowView)af_datagrid.SelectedItems[0];

                    OleDbCommand cmd = new OleDbCommand();
                    if (Con.State != ConnectionState.Open) Con.Open();
                    cmd.Connection = Con;

                    cmd.CommandText = "delete  from [Calibration] where [Tag No]=? and [S NO]=?";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                    // S NO is read as text and converted to a 16-bit integer for the match. Text
                    // that is not a number, or is outside the Int16 range, makes Convert throw.
                    cmd.Parameters.AddWithValue("@sno", Convert.ToInt16(delrow["S NO"].ToString()));

                    cmd.ExecuteNonQuery();
                    //Rebinding Grid
                    this.BindGrid();
                    // SetV is rebuilt from the grid after BindGrid has run, so its contents come
                    // from what af_datagrid shows after the delete, not from the old SetV.
                    SetV.Clear();
                    // assigning delete value
                    for (int i = 0; i < af_datagrid.Items.Count; i++)
                    {
                        // Column 2 of each row's ItemArray is taken as the set value. The key is
                        // the row's position plus one, which gives the gap-free numbering.
                        String setValue = (af_datagrid.Items[i] as DataRowView).Row.ItemArray[2].ToString();
                        //add to existing list
                        SetV.Add(i + 1, setValue);
                        c++;

                    }
                    // All of the tag's rows are removed before the renumbered ones go back, so no
                    // old S NO can remain next to a new one.
                    cmd.CommandText = "delete * from [Calibration] where [Tag No]=?";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);

                    cmd.ExecuteNonQuery();
                    //assigning assigned values to proper
                    for (int i = 0; i < c; i++)
                    {
                        // Each pass writes the i-th key and the i-th value of SetV as one row, the
                        // key becoming the new S NO.
                        cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@sno", Convert.ToString(SetV.Keys.ElementAt(i)));
                        cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                        cmd.Parameters.AddWithValue("@value", SetV.Values.ElementAt(i));
                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                        dt = new System.Data.DataTable();
                        sda.Fill(dt);
                        af_datagrid.ItemsSource = dt.AsDataView();
                    }

                    // A last BindGrid shows the renumbered rows.
                    this.BindGrid();
                }
            }
            else
            {
                // For other codes a selection in either grid is accepted, and af_datagrid's
                // selection wins when both grids have one. The chosen S NO is then deleted from
                // both Calibration and Calibration_Bc.
                if ((af_datagrid.SelectedItems.Count > 0) || (bf_datagrid.SelectedItems.Count > 0))
                {
                    DataRowView delrow;
                    if (af_datagrid.SelectedItems.Count > 0)
                    {
                        delrow = (DataRowView)af_datagrid.SelectedItems[0];
                    }
                    else
                    {
                        delrow = (DataRowView)bf_datagrid.SelectedItems[0];
                    }
                    OleDbCommand cmd = new OleDbCommand();
                    if (Con.State != ConnectionState.Open) Con.Open();
                    cmd.Connection = Con;

                    // Calibration is handled first, with the same delete, read-back and reinsert
                    // steps as the RTD/TC branch.
                    cmd.CommandText = "delete  from [Calibration] where [Tag No]=? and [S NO]=?";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                    cmd.Parameters.AddWithValue("@sno", Convert.ToInt16(delrow["S NO"].ToString()));

                    cmd.ExecuteNonQuery();
                    //Rebinding Grid
                    this.BindGrid();
                    SetV.Clear();
                    // assigning delete value
                    for (int i = 0; i < af_datagrid.Items.Count; i++)
                    {
                        String setValue = (af_datagrid.Items[i] as DataRowView).Row.ItemArray[2].ToString();
                        //add to existing list
                        SetV.Add(i + 1, setValue);
                        c++;

                    }
                    cmd.CommandText = "delete * from [Calibration] where [Tag No]=?";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);

                    cmd.ExecuteNonQuery();
                    //assigning assigned values to proper
                    for (int i = 0; i < c; i++)
                    {
                        cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@sno", Convert.ToString(SetV.Keys.ElementAt(i)));
                        cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                        cmd.Parameters.AddWithValue("@value", SetV.Values.ElementAt(i));
                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                        dt = new System.Data.DataTable();
                        sda.Fill(dt);
                        af_datagrid.ItemsSource = dt.AsDataView();

                    }

                    this.BindGrid();


                    // The same S NO is then deleted from Calibration_Bc. This relies on both
                    // tables using matching serial numbers for a point.
                    cmd.CommandText = "delete  from [Calibration_Bc] where [Tag No]=? and [S NO]=?";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                    cmd.Parameters.AddWithValue("@sno", Convert.ToInt16(delrow["S NO"].ToString()));

                    cmd.ExecuteNonQuery();
                    //Rebinding Grid
                    this.BindGrid();
                    // SetV and c are reset here, so when this branch ends SetV holds the points
                    // read from bf_datagrid, not those from af_datagrid.
                    SetV.Clear();
                    c = 0;
                    // assigning delete value
                    for (int i = 0; i < bf_datagrid.Items.Count; i++)
                    {
                        String setValue = (bf_datagrid.Items[i] as DataRowView).Row.ItemArray[2].ToString();
                        //add to existing list
                        SetV.Add(i + 1, setValue);
                        c++;

                    }
                    // As with Calibration, all of the tag's Calibration_Bc rows are cleared before
                    // the renumbered list is written back.
                    cmd.CommandText = "delete * from [Calibration_Bc] where [Tag No]=?";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);

                    cmd.ExecuteNonQuery();
                    //assigning assigned values to proper
                    for (int i = 0; i < c; i++)
                    {
                        // Rows are rewritten from the bf-derived SetV with keys 1 to c, and
                        // bf_datagrid is bound to each fill result.
                        cmd.CommandText = "insert into [Calibration_Bc] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@sno", Convert.ToString(SetV.Keys.ElementAt(i)));
                        cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                        cmd.Parameters.AddWithValue("@value", SetV.Values.ElementAt(i));
                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                        dt = new System.Data.DataTable();
                        sda.Fill(dt);
                        bf_datagrid.ItemsSource = dt.AsDataView();

                    }
                    this.BindGrid();
                }
            }
            // rowc follows SetV on every path, including when nothing was selected and no table
            // changed.
            rowc = SetV.Count;
        }

        /// <summary>
        /// Sets the line settings of SourceSerial from Master1 and MeasureSerial from Master2
        /// according to SourceCode and MeasuerCode, so those codes must be assigned first;
        /// btn_start_Click does this just before calling. Every listed code uses 8 data bits, no
        /// parity, one stop bit and no handshake, and only the baud rate differs. An unlisted code
        /// leaves that port's settings as they were, and neither port is opened here. Setting
        /// PortName on a port that is already open throws.
        /// </summary>
        private void SerialPortInitialize()
        {
            // INSTANTIATING SERIAL PORT
            if ((SourceCode == "MTC") || (SourceCode == "METCAL") || (SourceCode == "MFC"))
            {
                // Source Initialize
                SourceSerial.PortName = Master1.MasterComPort;
                SourceSerial.BaudRate = 9600;
                SourceSerial.Handshake = System.IO.Ports.Handshake.None;
                SourceSerial.Parity = System.IO.Ports.Parity.None;
                SourceSerial.DataBits = 8;
                SourceSerial.StopBits = System.IO.Ports.StopBits.One;
                // Timeouts are in milliseconds: a read waits at most 200 ms and a write 50 ms
                // before the port throws a TimeoutException.
                SourceSerial.ReadTimeout = 200;
                SourceSerial.WriteTimeout = 50;
            }
            else if ((SourceCode == "1200HN"))
            {
                // Source Initialize
                SourceSerial.PortName = Master1.MasterComPort;
                SourceSerial.BaudRate = 9600;
                SourceSerial.Handshake = System.IO.Ports.Handshake.None;
                SourceSerial.Parity = System.IO.Ports.Parity.None;
                SourceSerial.DataBits = 8;
                SourceSerial.StopBits = System.IO.Ports.StopBits.One;
                SourceSerial.ReadTimeout = 200;
                SourceSerial.WriteTimeout = 50;
            }
            else if (SourceCode == "MPC")
            {
                // Source Initialize
                SourceSerial.PortName = Master1.MasterComPort;
                SourceSerial.BaudRate = 9600;
                SourceSerial.Handshake = System.IO.Ports.Handshake.None;
                SourceSerial.Parity = System.IO.Ports.Parity.None;
                SourceSerial.DataBits = 8;
                SourceSerial.StopBits = System.IO.Ports.StopBits.One;
                SourceSerial.ReadTimeout = 200;
                SourceSerial.WriteTimeout = 50;
            }
            else if (SourceCode == "MCS-XV-DT")
            {
                // Source Initialize
                SourceSerial.PortName = Master1.MasterComPort;
                SourceSerial.BaudRate = 9600;
                SourceSerial.Handshake = System.IO.Ports.Handshake.None;
                SourceSerial.Parity = System.IO.Ports.Parity.None;
                SourceSerial.DataBits = 8;
                SourceSerial.StopBits = System.IO.Ports.StopBits.One;
                SourceSerial.ReadTimeout = 200;
                SourceSerial.WriteTimeout = 50;
            }
            else if (SourceCode == "PCON")
            {
                // Source Initialize
                SourceSerial.PortName = Master1.MasterComPort;
                SourceSerial.BaudRate = 9600;
                SourceSerial.Handshake = System.IO.Ports.Handshake.None;
                SourceSerial.Parity = System.IO.Ports.Parity.None;
                SourceSerial.DataBits = 8;
                SourceSerial.StopBits = System.IO.Ports.StopBits.One;
                SourceSerial.ReadTimeout = 200;
                SourceSerial.WriteTimeout = 50;
            }

            // The measuring port follows the same pattern from Master2. AOIP and N6581 run at
            // 115200 baud, while every other listed code runs at 9600.
            if ((MeasuerCode == "MTC") || (MeasuerCode == "METCAL") || (MeasuerCode == "MFC"))
            {
                // Measure Initialize
                MeasureSerial.PortName = Master2.MasterComPort;
                MeasureSerial.BaudRate = 9600;
                MeasureSerial.Handshake = System.IO.Ports.Handshake.None;
                MeasureSerial.Parity = System.IO.Ports.Parity.None;
                MeasureSerial.DataBits = 8;
                MeasureSerial.StopBits = System.IO.Ports.StopBits.One;
                MeasureSerial.ReadTimeout = 200;
                MeasureSerial.WriteTimeout = 50;
            }
            else if (MeasuerCode == "MPC")
            {
                // Measure Initialize
                MeasureSerial.PortName = Master2.MasterComPort;
                MeasureSerial.BaudRate = 9600;
                MeasureSerial.Handshake = System.IO.Ports.Handshake.None;
                MeasureSerial.Parity = System.IO.Ports.Parity.None;
                MeasureSerial.DataBits = 8;
                MeasureSerial.StopBits = System.IO.Ports.StopBits.One;
                MeasureSerial.ReadTimeout = 200;
                MeasureSerial.WriteTimeout = 50;
            }
            else if (MeasuerCode == "AOIP")
            {
                // Measure Initialize
                MeasureSerial.PortName = Master2.MasterComPort;
                // AOIP is one of the two measure codes at 115200 baud. None of the source codes
                // uses this rate.
                MeasureSerial.BaudRate = 115200;
                MeasureSerial.Handshake = System.IO.Ports.Handshake.None;
                MeasureSerial.Parity = System.IO.Ports.Parity.None;
                MeasureSerial.DataBits = 8;
                MeasureSerial.StopBits = System.IO.Ports.StopBits.One;
                MeasureSerial.ReadTimeout = 200;
                MeasureSerial.WriteTimeout = 50;
            }
            else if (MeasuerCode == "MCS-XV-DT")
            {
                // Measure Initialize
                MeasureSerial.PortName = Master2.MasterComPort;
                MeasureSerial.BaudRate = 9600;
                MeasureSerial.Handshake = System.IO.Ports.Handshake.None;
                MeasureSerial.Parity = System.IO.Ports.Parity.None;
                MeasureSerial.DataBits = 8;
                MeasureSerial.StopBits = System.IO.Ports.StopBits.One;
                MeasureSerial.ReadTimeout = 200;
                MeasureSerial.WriteTimeout = 50;
            }
            else if (MeasuerCode == "PCON")
            {
                MeasureSerial.PortName = Master2.MasterComPort;
                MeasureSerial.BaudRate = 9600;
                MeasureSerial.Handshake = System.IO.Ports.Handshake.None;
                MeasureSerial.Parity = System.IO.Ports.Parity.None;
                MeasureSerial.DataBits = 8;
                MeasureSerial.StopBits = System.IO.Ports.StopBits.One;
                MeasureSerial.ReadTimeout = 200;
                MeasureSerial.WriteTimeout = 50;
            }
            else if (MeasuerCode == "N6581")
            {
                MeasureSerial.PortName = Master2.MasterComPort;
                MeasureSerial.BaudRate = 115200;
                MeasureSerial.Handshake = System.IO.Ports.Handshake.None;
                MeasureSerial.Parity = System.IO.Ports.Parity.None;
                MeasureSerial.DataBits = 8;
                MeasureSerial.StopBits = System.IO.Ports.StopBits.One;
                MeasureSerial.ReadTimeout = 200;
                MeasureSerial.WriteTimeout = 50;
            }
        }

        /// <summary>
        /// Prepares and launches one calibration run. The active phase (BeforeFlag, then AfterFlag)
        /// decides which table is rebuilt or resumed. The shared state is then set up, the ports
        /// are configured and the matching worker is started. Any exception is shown to the user,
        /// and the buttons return to their idle state.
        /// </summary>
        private void btn_start_Click(object sender, RoutedEventArgs e)
        {
            // -1 is the marker the resume searches below look for. It stays -1 only when every row
            // already holds a reading.
            CurrentRow = -1;
            RowCount = 0;
            // j indexes SetV1 apart from k, because SetV1 rows start at its first entry however
            // many SetV rows came before them.
            int j = 0;
            try
            {

                // The before phase. OK wipes the tag's Calibration_Bc rows and rebuilds them from
                // the set points. Cancel keeps the existing readings and resumes at the first row
                // whose reading is empty.
                if (BeforeFlag)
                {
                    MessageBoxResult msg = MessageBox.Show("Do you Want to Delete the Excisting Reading", "Calman", MessageBoxButton.OKCancel, MessageBoxImage.Warning);

                    if (msg == MessageBoxResult.OK)
                    {
                        ///  Deleting The Excising Data
                        OleDbCommand cmd = new OleDbCommand();
                        if (Con.State != ConnectionState.Open) Con.Open();
                        cmd.Connection = Con;

                        cmd.CommandText = "delete * from [Calibration_Bc] where [Tag No]=?";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);

                        cmd.ExecuteNonQuery();
                        
                        //deleting the existing value s at the instance and adding the new values at the moment
                        if (this.cb_setpoint.Text == "AUTOMATIC")
                        {
                            // In AUTOMATIC mode AssignSetvaluesAlone runs before the rows are
                            // written, so the loop reads SetV and SetV1 as that call leaves them.
                            AssignSetvaluesAlone();
                        }

                        // rowc bounds the loop. With any order but BOTH it must not exceed
                        // SetV.Count, since ElementAt throws past the end and the catch at the
                        // bottom then reports it.
                        for (int k = 0; k < rowc; k++)
                        {
                            
                            if (Test.CalOrder == "BOTH")
                            {
                                // With order "BOTH", the first SetV.Count rows take SetV
                                // values and every later row takes SetV1 values through its own
                                // index j. For example, with 5 points and rowc = 9, rows 1–5
                                // come from SetV[0..4] and rows 6–9 from SetV1[0..3].
                                if (k < SetV.Count)
                                {
                                    // A null value ends the loop early, so later rows are not
                                    // written and RowCount stops at the rows already written.
                                    if (SetV.Values.ElementAt(k) != null)
                                    {
                                        if (Con.State != ConnectionState.Open) Con.Open();

                                        cmd.Connection = Con;

                                        cmd.CommandText = "insert into [Calibration_Bc] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                                        cmd.Parameters.Clear();
                                        // S NO is k + 1, so rows are numbered from 1 in the order
                                        // they are written, whichever list a value comes from.
                                        cmd.Parameters.AddWithValue("@sno", Convert.ToString(k + 1));
                                        cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                                        cmd.Parameters.AddWithValue("@value", String.Format(InputResolution, SetV.Values.ElementAt(k)));
                                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                                        dt = new System.Data.DataTable();
                                        sda.Fill(dt);
                                        bf_datagrid.ItemsSource = dt.AsDataView();

                                        //Rebinding Grid
                                        this.BindGrid();

                                        
                                        // RowCount counts each row this loop writes.
                                        RowCount++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    // SetV1 must hold at least rowc minus SetV.Count entries here,
                                    // or ElementAt throws once j passes its end.
                                    if (SetV1.Values.ElementAt(j) != null)
                                    {
                                        if (Con.State != ConnectionState.Open) Con.Open();
                                        cmd.Connection = Con;

                                        cmd.CommandText = "insert into [Calibration_Bc] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.AddWithValue("@sno", Convert.ToString(k + 1));
                                        cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                                        cmd.Parameters.AddWithValue("@value", String.Format(InputResolution, SetV1.Values.ElementAt(j)));
                                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                                        dt = new System.Data.DataTable();
                                        sda.Fill(dt);
                                        bf_datagrid.ItemsSource = dt.AsDataView();

                                        //Rebinding Grid
                                        this.BindGrid();
                                        RowCount++;
                                        j++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Orders other than BOTH take every row from SetV by position k.
                                if (SetV.Values.ElementAt(k) != null)
                                {
                                    if (Con.State != ConnectionState.Open) Con.Open();

                                    cmd.Connection = Con;

                                    cmd.CommandText = "insert into [Calibration_Bc] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("@sno", Convert.ToString(k + 1));
                                    cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                                    cmd.Parameters.AddWithValue("@value", String.Format(InputResolution, SetV.Values.ElementAt(k)));
                                    OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                                    dt = new System.Data.DataTable();
                                    sda.Fill(dt);
                                    bf_datagrid.ItemsSource = dt.AsDataView();

                                    //Rebinding Grid
                                    this.BindGrid();
                                    RowCount++;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        // After a rebuild both indexes restart, and CurrentRow 0 starts the run at
                        // the first row.
                        j = 0;
                        CurrentRow = 0;
                    }

                    else
                    {
                        //determine the rows not completed

                        for (int i = 0; i < bf_datagrid.Items.Count; i++)
                        {
                            // Column 3 of each bf row is tested for an empty string, and the first
                            // such row is where the run resumes. A DBNull cell also counts, since
                            // DBNull.Value.ToString() gives an empty string.
                            if ((bf_datagrid.Items[i] as DataRowView).Row.ItemArray[3].ToString() == "")
                            {
                                CurrentRow = i;
                                break;
                            }
                        }

                        // If every row already has a value, the before phase is treated as
                        // finished. The flags switch so the after block below runs in this same
                        // click.
                        if (CurrentRow == -1)
                        {
                            BeforeFlag = false;
                            AfterFlag = true;
                        }
                    }

                    // BC_Tab is focused whichever button was pressed.
                    BC_Tab.Focus();
                }
                // This is a separate if, not an else. It also runs right after the before branch
                // has switched the flags, so the user is asked a second time, now about
                // Calibration.
                if (AfterFlag)
                {
                    MessageBoxResult msg = MessageBox.Show("Do you Want to Delete the Excisting Reading", "Calman", MessageBoxButton.OKCancel, MessageBoxImage.Warning);

                    if (msg == MessageBoxResult.OK)
                    {
                        //clearing excisting values from calibration database table
                        OleDbCommand cmd = new OleDbCommand();
                        if (Con.State != ConnectionState.Open) Con.Open();
                        cmd.Connection = Con;

                        // OK here wipes the tag's Calibration rows, the after-phase table, before
                        // they are rebuilt.
                        cmd.CommandText = "delete * from [Calibration] where [Tag No]=?";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);

                        cmd.ExecuteNonQuery();

                        if (this.cb_setpoint.Text == "AUTOMATIC")
                        {
                            // As in the before phase, AUTOMATIC mode refreshes the set-point lists
                            // before the rows are written.
                            AssignSetvaluesAlone();
                        }


                        {
                            // Same row building as the before block, but into Calibration and
                            // af_datagrid. j is 0 on every path that reaches here, so SetV1 is
                            // read from its start.
                            for (int k = 0; k < rowc; k++)
                            {
                                if (Test.CalOrder == "BOTH")
                                {
                                    if (k < SetV.Count)
                                    {
                                        if (SetV.Values.ElementAt(k) != null)
                                        {
                                            if (Con.State != ConnectionState.Open) Con.Open();

                                            cmd.Connection = Con;

                                            cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                                            cmd.Parameters.Clear();
                                            cmd.Parameters.AddWithValue("@sno", Convert.ToString(k + 1));
                                            cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                                            cmd.Parameters.AddWithValue("@value", String.Format(InputResolution, SetV.Values.ElementAt(k)));
                                            OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                                            dt = new System.Data.DataTable();
                                            sda.Fill(dt);
                                            af_datagrid.ItemsSource = dt.AsDataView();

                                            //Rebinding Grid
                                            this.BindGrid();
                                            RowCount++;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (SetV1.Values.ElementAt(j) != null)
                                        {
                                            if (Con.State != ConnectionState.Open) Con.Open();
                                            cmd.Connection = Con;

                                            cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                                            cmd.Parameters.Clear();
                                            cmd.Parameters.AddWithValue("@sno", Convert.ToString(k + 1));
                                            cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                                            cmd.Parameters.AddWithValue("@value", String.Format(InputResolution, SetV1.Values.ElementAt(j)));
                                            OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                                            dt = new System.Data.DataTable();
                                            sda.Fill(dt);
                                            af_datagrid.ItemsSource = dt.AsDataView();

                                            //Rebinding Grid
                                            this.BindGrid();
                                            RowCount++;
                                            j++;
                                        }

                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    if (SetV.Values.ElementAt(k) != null)
                                    {
                                        if (Con.State != ConnectionState.Open) Con.Open();

                                        cmd.Connection = Con;

                                        cmd.CommandText = "insert into [Calibration] ([S NO] ,[Tag No] ,[Set Value]) values (?, ?, ?)";
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.AddWithValue("@sno", Convert.ToString(k + 1));
                                        cmd.Parameters.AddWithValue("@tag", txt_tagno.Text);
                                        cmd.Parameters.AddWithValue("@value", String.Format(InputResolution, SetV.Values.ElementAt(k)));
                                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                                        dt = new System.Data.DataTable();
                                        sda.Fill(dt);
                                        af_datagrid.ItemsSource = dt.AsDataView();

                                        //Rebinding Grid
                                        this.BindGrid();
                                        RowCount++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // Both indexes restart so the run begins at the first rebuilt row.
                            CurrentRow = 0; j = 0;
                        }

                        // AC_Tab is focused only after a rebuild. The resume path below leaves
                        // focus where it is.
                        AC_Tab.Focus();
                    }
                    else
                    {
                        // determine the row incomplerte
                        for (int i = 0; i < af_datagrid.Items.Count; i++)
                        {
                            // Same resume search as the before block, on column 3 of af_datagrid.
                            if ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[3].ToString() == "")
                            {
                                CurrentRow = i;
                                break;
                            }
                        }

                        // if all rows completed , change to row 1
                        if (CurrentRow == -1)
                        {
                            // Unlike the before phase, a fully read after table changes no flag.
                            // The run simply starts again at row 0.
                            CurrentRow = 0;
                        }
                    }

                }

                // Assigning Time Values
                last = start = System.DateTime.Now;


                // Assigning Stability Values
                StabSel = cb_st.Text;
                // Convert.ToSingle parses with the current culture and throws on empty or
                // non-numeric text. The catch below then shows the message, but rows already
                // deleted and rewritten above stay as they are.
                Stab = Convert.ToSingle(txt_st.Text);
                // bandW is parsed the same way from txt_bw, with the same failure behaviour.
                bandW = Convert.ToSingle(txt_bw.Text);


                // Assigning Flag For Setpoint Selection
                SetFlag = true;

                // Assigning Flag For Start / Stop
                StopFlag = false;

                // Assigning Calibration Type
                Calibration_Type = cb_caltype.Text;

                // Disabling Unwanted Buttons
                btn_start.IsEnabled = false;
                // Stop is the only run control left active. If anything below throws, the catch
                // block restores the other buttons.
                btn_stop.IsEnabled = true;
                Btn_continue.IsEnabled = false;
                Btn_save.IsEnabled = false;
                Btn_Close.IsEnabled = false;
                btn_Add.IsEnabled = false;
                btn_Clear.IsEnabled = false;
                btn_Delete.IsEnabled = false;
                // Assigning Master Codes
                SourceCode = this.AssignMasterCode(Master1.MasterModelNo);

                // Both codes must be set before SerialPortInitialize, which chooses each port's
                // settings from them.
                MeasuerCode = this.AssignMasterCode(Master2.MasterModelNo);



                // Instantiating Serial Ports
                this.SerialPortInitialize();

                // Initialize_Chart is called the same way in either phase.
                if (AfterFlag)
                {
                    this.Initialize_Chart();
                }
                else
                {
                    this.Initialize_Chart();
                }

                // Initialize Testr & Measurement Instance
                InitializeDisplay();


                // BeforeFlag is tested first, so at most one worker starts per click, and none
                // starts when neither flag is set.
                if (BeforeFlag)
                {
                    BeforeCalWorker.RunWorkerAsync();
                }
                else if (AfterFlag)
                {
                    AfterCalWorker.RunWorkerAsync();
                }



            }
            catch (Exception ex)
            {
                // On any failure the message is shown and the buttons return to their idle state:
                // Stop disabled, and Start, Continue, Save, Close, Add, Clear and Delete enabled
                // again.
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                btn_start.IsEnabled = true;
                btn_stop.IsEnabled = false;
                Btn_continue.IsEnabled = true;
                Btn_save.IsEnabled = true;
                Btn_Close.IsEnabled = true;
                btn_Add.IsEnabled = true;
                btn_Clear.IsEnabled = true;
                btn_Delete.IsEnabled = true;
            }
        }

    }
}
