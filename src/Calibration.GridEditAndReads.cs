/*
 * Grid edits and serial instrument reads for the calibration window share state through fields of
 * this partial class. A BeginningEdit or double-click handler stores the selected row in dataRow
 * and its column 2 set value in SetValueGrid. The matching CellEditEnding handler parses the
 * edited cell and, for most instrument types, writes it back into dataRow, running the error
 * calculation once both the read and actual cells hold text. Source_Read_Command and
 * Measure_Read_Commnd send a command over a serial port and leave the reply in recieved_data.
 * Read_Value parses that reply by SourceCode and posts ReadValue to txt_Read.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Threading;

using Ivi.Visa;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Calibration.xaml
    /// </summary>
    public partial class Calibration : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Handles the end of an edit in the before grid. The edited text is parsed into the shared
        /// grid value fields and, for GAUGE, TTR and PTR, is also written into the row that
        /// bf_datagrid_BeginningEdit or the double-click handler stored in dataRow, so one of those
        /// must have run for the same row first.
        /// </summary>
        private void bf_datagrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                // SelectedIndex is zero-based and is -1 when nothing is selected, so CurrentRow
                // becomes the 1-based row number, or 0 with no selection.
                CurrentRow = bf_datagrid.SelectedIndex + 1;

                // An emptied cell is ignored, leaving the shared fields and the row as they were.
                // The cast assumes the editing element is a TextBox; any other element type throws
                // and ends in the catch below.
                if (((System.Windows.Controls.TextBox)e.EditingElement).Text != "")
                {
                    if (Test.InstCode == "RTD" || Test.InstCode == "TC")
                    {
                        // Columns are chosen by DisplayIndex, the on-screen position, so if the
                        // grid's columns are reordered an edit lands in a different field.
                        switch (e.Column.DisplayIndex)
                        {

                            case 3: //Readvalue update
                                ReadValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));

                                break;
                            case 4://Actual value
                                ActualValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));

                                break;

                        }
                    }
                    else if (Test.InstCode == "GAUGE")
                    {
                        switch (e.Column.DisplayIndex)
                        {

                            case 3: //Readvalue update
                                ReadValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                // The parsed value is written back in its ToString form, so the
                                // row holds the normalised number before the other column is
                                // checked.
                                dataRow.Row[3] = ReadValueGrid.ToString();

                                // The calculation runs only when the actual value column already
                                // has text, so whichever of the two cells is filled second
                                // triggers it.
                                if (dataRow.Row.ItemArray[4].ToString() != "")
                                {
                                    Error_CalculationBefore();
                                }
                                break;
                            case 4://Actual value
                                ActualValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[4] = ActualValueGrid.ToString();
                                if (dataRow.Row.ItemArray[3].ToString() != "")
                                {
                                    Error_CalculationBefore();
                                }

                                break;

                        }
                    }
                    else if (Test.InstCode == "TTR")
                    {
                        double result, ratio;

                        switch (e.Column.DisplayIndex)
                        {

                            case 3: //Readvalue update
                                ReadValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[3] = ReadValueGrid.ToString();
                                // TTR maps the read value linearly from the input range Loip..Hiip
                                // onto the output range Loop..Hiop. With Loip 4, Hiip 20, Loop 0
                                // and Hiop 100, a read of 12 gives an offset of 8, a ratio of 100
                                // / 16 = 6.25 and an expected value of 50. Because these are
                                // doubles, equal Hiip and Loip give an infinite or NaN ratio
                                // rather than an exception.
                                double inputOffset = ReadValueGrid - Test.Loip;
                                ratio = (Test.Hiop - Test.Loop) / (Test.Hiip - Test.Loip);
                                result = Test.Loop + (inputOffset * ratio);
                                // The expected value fills column 4 and ExpectedValueGrid, which
                                // is why the TTR actual value lives in column 5.
                                dataRow.Row[4] = result.ToString();
                                ExpectedValueGrid = result;

                                // Column 5, not 4, is checked here, because column 4 now holds the
                                // computed expected value rather than a user entry.
                                if (dataRow.Row.ItemArray[5].ToString() != "")
                                {
                                    Error_CalculationBefore();
                                }
                                break;
                            case 5://Actual value
                                // For TTR the actual value is column 5, and the calculation waits
                                // until the read value in column 3 is present.
                                ActualValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[5] = ActualValueGrid.ToString();
                                if (dataRow.Row.ItemArray[3].ToString() != "")
                                {
                                    Error_CalculationBefore();
                                }
                                break;

                        }
                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR repeats the TTR mapping and column layout line for line, so a change
                        // to one branch needs the same change in the other.
                        double result, ratio;

                        switch (e.Column.DisplayIndex)
                        {

                            case 3: //Readvalue update
                                ReadValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[3] = ReadValueGrid.ToString();
                                double inputOffset = ReadValueGrid - Test.Loip;
                                ratio = (Test.Hiop - Test.Loop) / (Test.Hiip - Test.Loip);
                                result = Test.Loop + (inputOffset * ratio);
                                dataRow.Row[4] = result.ToString();
                                ExpectedValueGrid = result;

                                if (dataRow.Row.ItemArray[5].ToString() != "")
                                {
                                    Error_CalculationBefore();
                                }
                                break;
                            case 5://Actual value
                                ActualValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[5] = ActualValueGrid.ToString();
                                if (dataRow.Row.ItemArray[3].ToString() != "")
                                {
                                    Error_CalculationBefore();
                                }
                                break;

                        }


                    }
                }



            }
            catch (Exception t)
            {
                // Any failure, such as a parse error or a null dataRow, shows the full exception
                // text. e.Cancel is not set, so the grid still commits the edit.
                MessageBox.Show(t.ToString(), "Bfgrid Editend");
            }
        }

        /// <summary>
        /// Stores the row about to be edited in dataRow and parses its column 2 set value into
        /// SetValueGrid. af_datagrid_CellEditEnding writes into this row, so it relies on this
        /// handler running first.
        /// </summary>
        private void Af_datagrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            try
            {
                // SelectedItem is cast to DataRowView, so the grid must be bound to a DataView.
                // With no selection dataRow becomes null and the next line throws into the catch.
                dataRow = (DataRowView)af_datagrid.SelectedItem;
                // The set value in column 2 goes through the same InputResolution formatting and
                // conversion as the edited cells.
                SetValueGrid = Convert.ToDouble(String.Format(InputResolution, dataRow.Row.ItemArray[2].ToString()));
            }
            catch (Exception t)
            {
                MessageBox.Show(t.ToString(), "Afgrid Beginning edit");
            }
        }
        /// <summary>
        /// Captures the row in the same way as the after-grid version, but for bf_datagrid, feeding
        /// bf_datagrid_CellEditEnding.
        /// </summary>
        private void bf_datagrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            try
            {
                dataRow = (DataRowView)bf_datagrid.SelectedItem;
                SetValueGrid = Convert.ToDouble(String.Format(InputResolution, dataRow.Row.ItemArray[2].ToString()));
            }
            catch (Exception t)
            {
                MessageBox.Show(t.ToString(), "Bfgrid Beginning edit");
            }
        }
        /// <summary>
        /// A double-click captures the row the same way BeginningEdit does, so dataRow and
        /// SetValueGrid are current even before an edit starts.
        /// </summary>
        private void bf_datagrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                dataRow = (DataRowView)bf_datagrid.SelectedItem;
                SetValueGrid = Convert.ToDouble(String.Format(InputResolution, dataRow.Row.ItemArray[2].ToString()));
            }
            catch (Exception t)
            {
                MessageBox.Show(t.ToString(), "BF grid Double click");
            }

        }

        /// <summary>
        /// Handles the end of an edit in the after grid. It differs from the before-grid handler in
        /// four ways: it sets AfterFlag, writes RTD and TC values into the row, and calls
        /// Error_Calculation instead of Error_CalculationBefore. A PTR edit here updates only
        /// CurrentRow and AfterFlag.
        /// </summary>
        private void af_datagrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                CurrentRow = af_datagrid.SelectedIndex + 1;
                // AfterFlag is set before the empty-text check, so even clearing a cell marks the
                // after grid as edited.
                AfterFlag = true;
                if (((System.Windows.Controls.TextBox)e.EditingElement).Text != "")
                {
                    if (Test.InstCode == "RTD" || Test.InstCode == "TC")
                    {

                        switch (e.Column.DisplayIndex)
                        {

                            // For RTD and TC the after grid uses columns 3 and 4 like GAUGE,
                            // writing each value back before checking the other column.
                            case 3: //Readvalue update
                                ReadValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[3] = ReadValueGrid.ToString();

                                if (dataRow.Row.ItemArray[4].ToString() != "")
                                {
                                    Error_Calculation();
                                }
                                break;
                            case 4://Actual value
                                ActualValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[4] = ActualValueGrid.ToString();
                                if (dataRow.Row.ItemArray[3].ToString() != "")
                                {
                                    Error_Calculation();
                                }

                                break;
                        }
                    }
                    else if (Test.InstCode == "GAUGE")
                    {
                        switch (e.Column.DisplayIndex)
                        {

                            case 3: //Readvalue update
                                ReadValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[3] = ReadValueGrid.ToString();


                                if (dataRow.Row.ItemArray[4].ToString() != "")
                                {
                                    Error_Calculation();
                                }
                                break;
                            case 4://Actual value
                                ActualValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[4] = ActualValueGrid.ToString();
                                if (dataRow.Row.ItemArray[3].ToString() != "")
                                {
                                    Error_Calculation();
                                }

                                break;

                        }
                    }
                    else if (Test.InstCode == "TTR")
                    {
                        switch (e.Column.DisplayIndex)
                        {

                            case 3: //Readvalue update
                                ReadValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[3] = ReadValueGrid.ToString();
                                double result, ratio;
                                // This uses the same linear mapping as the before grid: expected =
                                // Loop + (read − Loip) × (Hiop − Loop) / (Hiip − Loip). The result
                                // is stored in column 4 and in ExpectedValueGrid.
                                double inputOffset = ReadValueGrid - Test.Loip;
                                ratio = (Test.Hiop - Test.Loop) / (Test.Hiip - Test.Loip);
                                result = Test.Loop + (inputOffset * ratio);
                                dataRow.Row[4] = result.ToString();
                                ExpectedValueGrid = result;

                                // For TTR the actual value is column 5, so the calculation runs
                                // only once that column is filled.
                                if (dataRow.Row.ItemArray[5].ToString() != "")
                                {
                                    Error_Calculation();
                                }


                                break;
                            case 5://Actual value
                                ActualValueGrid = Convert.ToDouble(String.Format(InputResolution, ((System.Windows.Controls.TextBox)e.EditingElement).Text));
                                dataRow.Row[5] = ActualValueGrid.ToString();
                                if (dataRow.Row.ItemArray[3].ToString() != "")
                                {
                                    Error_Calculation();
                                }
                                break;

                        }
                    }
                }
            }
            catch (Exception t)
            {
                System.Windows.MessageBox.Show(t.ToString(), "Af grid end edit");
            }
        }


        /// <summary>
        /// Double-clicking the after grid captures the row and set value the same way
        /// Af_datagrid_BeginningEdit does.
        /// </summary>
        private void af_datagrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                dataRow = (DataRowView)af_datagrid.SelectedItem;
                SetValueGrid = Convert.ToDouble(String.Format(InputResolution, dataRow.Row.ItemArray[2].ToString()));
            }
            catch (Exception t)
            {
                MessageBox.Show(t.ToString(), "AF grid Double click");
            }

        }

        /// <summary>
        /// Sets StopFlag, then leaves the continue button enabled and the stop button disabled
        /// until other code changes them.
        /// </summary>
        private void btn_stop_Click(object sender, RoutedEventArgs e)
        {
            StopFlag = true;
            Btn_continue.IsEnabled = true;
            btn_stop.IsEnabled = false;

        }
      
        /// <summary>
        /// Sends data to the source instrument and leaves its reply in recieved_data, or an empty
        /// string on timeout or error. Callers test recieved_data, since there is no return value.
        /// Inside the try, the port is closed again on every branch and in the catch.
        /// </summary>
        public void Source_Read_Command(string data, int length)
        {
            int count = 0;
            bool timedOut = false;
            // Open is outside the try, so a port that cannot be opened throws to the caller
            // instead of reaching the message box below. Read_Value swallows that exception.
            if (!SourceSerial.IsOpen)
            {
                SourceSerial.Open();
            }

            try
            {

                // DTR and RTS are held low and both buffers are cleared, so stale bytes from an
                // earlier exchange are not read as this reply.
                SourceSerial.DtrEnable = false;
                SourceSerial.RtsEnable = false;
                SourceSerial.DiscardInBuffer();
                SourceSerial.DiscardOutBuffer();

                // MCS-XV-DT and PCON receive the whole command through WriteLine, which appends
                // the port's NewLine, and must answer with more than length bytes.
                if (SourceCode == "MCS-XV-DT" || SourceCode == "PCON")
                {

                    SourceSerial.WriteLine(data);
                    Thread.Sleep(750);
                    // After the fixed 750 ms pause, BytesToRead is polled up to 10000 times
                    // without sleeping, so this extra wait is a spin count rather than a time.
                    // With length 9, at least 10 bytes must arrive.
                    while (SourceSerial.BytesToRead <= length)
                    {
                        if (count < 10000)
                        {
                            count++;
                        }
                        else
                        {
                            recieved_data = "";
                            timedOut = true;
                            break;
                        }

                    }

                    // After a timeout recieved_data is already empty. Otherwise the bytes counted
                    // in BytesToRead are requested in one Read call and decoded as UTF-8, so the
                    // reply may be longer than length.
                    if (!timedOut && SourceSerial.BytesToRead > 0)
                    {
                        int size = SourceSerial.BytesToRead;
                        byte[] readbyte = new byte[size];
                        SourceSerial.Read(readbyte, 0, size);
                        recieved_data = System.Text.Encoding.UTF8.GetString(readbyte, 0, readbyte.Length);
                    }
                    // The lines are reset and the buffers cleared again before Close, so nothing
                    // carries over to the next open.
                    SourceSerial.DtrEnable = false;
                    SourceSerial.RtsEnable = false;
                    SourceSerial.DiscardInBuffer();
                    SourceSerial.DiscardOutBuffer();
                    SourceSerial.Close();
                }
                else
                {
                    // Other sources receive the command as ASCII, one byte per write with 10 ms
                    // between bytes, and no line terminator is added.
                    byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);
                    foreach (byte b in buffer)
                    {
                        byte[] temp = new byte[] { b };
                        SourceSerial.Write(temp, 0, 1);
                        Thread.Sleep(10);

                    }
                   
                    Thread.Sleep(1000);
                    // After a 1 s pause, this branch waits for more than 4 bytes within 10000
                    // spins, whatever length is passed.
                    while (SourceSerial.BytesToRead <= 4)
                    {
                        if (count < 10000)
                        {
                            count++;
                        }
                        else
                        {
                            recieved_data = "";
                            timedOut = true;
                            break;
                        }
                    }

                    if (!timedOut && SourceSerial.BytesToRead > 0)
                    {
                        int size = SourceSerial.BytesToRead;
                        byte[] readbyte = new byte[size];
                        SourceSerial.Read(readbyte, 0, size);
                        recieved_data = System.Text.Encoding.UTF8.GetString(readbyte, 0, readbyte.Length);
                    }

                    SourceSerial.DtrEnable = false;
                    SourceSerial.RtsEnable = false;
                    SourceSerial.DiscardInBuffer();
                    SourceSerial.DiscardOutBuffer();
                    SourceSerial.Close();
                }
            }

            catch (Exception t)
            {
                // On any error the port is closed and recieved_data emptied, so Read_Value skips
                // parsing; only the exception message is shown.
                SourceSerial.Close();
                recieved_data = "";
                MessageBox.Show(t.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }
        /// <summary>
        /// The measuring-instrument counterpart of Source_Read_Command, using MeasureSerial and
        /// choosing its protocol by MeasuerCode. It writes to the same recieved_data field, so a
        /// measure read replaces any source reply that has not yet been parsed.
        /// </summary>
        public void Measure_Read_Commnd(string data, int length)
        {
            int count = 0;
            bool timedOut = false;
            if (!MeasureSerial.IsOpen)
            {
                MeasureSerial.Open();
            }
            try
            {

                MeasureSerial.DtrEnable = false;
                MeasureSerial.RtsEnable = false;
                MeasureSerial.DiscardInBuffer();
                MeasureSerial.DiscardOutBuffer();

                // MCS-XV-DT and PCON: a line-terminated command, a 1 s pause, then up to 100000
                // spins waiting for more than length bytes.
                if (MeasuerCode == "MCS-XV-DT" || MeasuerCode == "PCON")
                {
                    MeasureSerial.WriteLine(data);
                    Thread.Sleep(1000);
                    while (MeasureSerial.BytesToRead <= length)
                    {
                        if (count == 100000)
                        {
                            recieved_data = "";
                            break;
                        }
                        count++;
                    }
                    // No timeout flag is kept in this branch, so bytes already buffered when the
                    // spin limit empties recieved_data still replace it.
                    if (MeasureSerial.BytesToRead > 0)
                    {
                        int size = MeasureSerial.BytesToRead;
                        byte[] readbyte = new byte[size];
                        MeasureSerial.Read(readbyte, 0, size);
                        recieved_data = System.Text.Encoding.UTF8.GetString(readbyte, 0, readbyte.Length);

                    }
                    MeasureSerial.DtrEnable = false;
                    MeasureSerial.RtsEnable = false;
                    MeasureSerial.DiscardInBuffer();
                    MeasureSerial.DiscardOutBuffer();
                    MeasureSerial.Close();
                }
                else if (MeasuerCode == "MPC")
                {
                    // MPC resends the command after every 1000 empty polls, and gives up with
                    // recieved_data empty after ten resends with no more than length bytes.
                    bool resend;
                    int resends = 0;
                    do
                    {
                        resend = false;
                        // count is reset for each attempt, so every write gets its own 1000 polls
                        // after a 2 s pause.
                        count = 0;
                        MeasureSerial.WriteLine(data);
                        Thread.Sleep(2000);
                        while (MeasureSerial.BytesToRead <= length)
                        {
                            if (count == 1000)
                            {
                                recieved_data = "";
                                // resends++ compares before it increments. Attempts 1 to 10 see 0
                                // to 9 and resend, and the eleventh sees 10 and stops. That makes
                                // up to 11 writes and about 22 s of pauses.
                                resend = resends++ < 10;
                                break;
                            }
                            count++;
                        }
                    } while (resend);
                    
                    // As in the branch above, whatever is buffered is read even after the last
                    // attempt gave up.
                    if (MeasureSerial.BytesToRead > 0)
                    {
                        int size = MeasureSerial.BytesToRead;
                        byte[] readbyte = new byte[size];
                        MeasureSerial.Read(readbyte, 0, size);
                        recieved_data = System.Text.Encoding.UTF8.GetString(readbyte, 0, readbyte.Length);

                    }
                    MeasureSerial.DtrEnable = false;
                    MeasureSerial.RtsEnable = false;
                    MeasureSerial.DiscardInBuffer();
                    MeasureSerial.DiscardOutBuffer();
                    MeasureSerial.Close();



                }
                else
                {
                    // Other measuring instruments receive the command one ASCII byte at a time
                    // with 1 ms gaps, followed by a 750 ms pause.
                    byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);
                    foreach (byte b in buffer)
                    {
                        byte[] temp = new byte[] { b };
                        MeasureSerial.Write(temp, 0, 1);
                        Thread.Sleep(1);

                    }
                    Thread.Sleep(750);

                    // Here the wait ends at length bytes or more, not more than length, within up
                    // to one million spins. The timeout flag stops a partial buffer from being
                    // read.
                    while (MeasureSerial.BytesToRead < length)
                    {
                        if (count == 1000000)
                        {
                            recieved_data = "";
                            timedOut = true;
                            break;
                        }
                        count++;

                    }
                    
                    if (!timedOut && MeasureSerial.BytesToRead > 0)
                    {
                        int size = MeasureSerial.BytesToRead;
                        byte[] readbyte = new byte[size];
                        MeasureSerial.Read(readbyte, 0, size);
                        recieved_data = System.Text.Encoding.UTF8.GetString(readbyte, 0, readbyte.Length);

                    }
                    MeasureSerial.DtrEnable = false;
                    MeasureSerial.RtsEnable = false;
                    MeasureSerial.DiscardInBuffer();
                    MeasureSerial.DiscardOutBuffer();
                    MeasureSerial.Close();
                }

            }

            catch (Exception t)
            {
                // Errors are handled as in the source read: the port is closed, recieved_data is
                // emptied and the message is shown.
                MeasureSerial.Close();
                recieved_data = "";
                MessageBox.Show(t.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Queries the source instrument chosen by SourceCode, parses recieved_data into ReadValue
        /// and posts it to txt_Read; an unlisted SourceCode does nothing. Any exception, such as a
        /// failed open or a reply that does not parse, is caught and ignored, so no new value
        /// reaches txt_Read.
        /// </summary>
        public void Read_Value()
        {
            try
            {
                switch (SourceCode)
                {
                    case "MTC":



                        // The second argument is the byte count the reply must exceed before it is
                        // read.
                        Source_Read_Command(MtcObj.Read_Input, 9);
                        if (recieved_data != "")
                        {
                            // The reply must contain 'R' followed by one digit giving a length,
                            // then the value. For "R51.25", i is 0, Len is 5, and the four
                            // characters from index 2 give 1.25. A non-digit after the marker, or
                            // a reply too short for the substring, throws into the catch.
                            int i = recieved_data.IndexOf('R');
                            int Len = Convert.ToInt32(recieved_data.Substring(i + 1, 1));
                            ReadValue = Convert.ToDouble(recieved_data.Substring(i + 2, Len - 1));

                            // BeginInvoke queues the update on txt_Read's UI thread without
                            // waiting, so Read_Value can run off the UI thread and may return
                            // before the text box changes.
                            txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue), ReadValue);
                        }
                        break;

                    case "METCAL":
                        Source_Read_Command(MetcalObj.Read_Input, 9);
                        if (recieved_data != "")
                        {
                            int i = recieved_data.IndexOf('R');
                            int Len = Convert.ToInt32(recieved_data.Substring(i + 1, 1));
                            // METCAL uses the same marker but takes Len characters rather than Len
                            // − 1: for "R41.25", Len 4 gives "1.25".
                            ReadValue = Convert.ToDouble(recieved_data.Substring(i + 2, Len));

                            txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue), ReadValue);
                        }
                        break;
                    case "MFC":
                        // For ITOP, VTOP and TTR the MFC is not queried; the read value is taken
                        // as the current SetValue.
                        if (Test.InstCode == "ITOP" || Test.InstCode == "VTOP")
                        {
                            ReadValue = SetValue;

                            txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue), ReadValue);
                        }
                        else if (Test.InstCode == "PTR" || Test.InstCode == "GAUGE")
                        {
                            // The pressure reply is parsed only when it contains 'D'. As with the
                            // 'R' replies, one length digit follows the marker, then Len
                            // characters of value.
                            Source_Read_Command(MFCObj.PressureRead, 10);
                            if (recieved_data != "")
                            {
                                int i = recieved_data.IndexOf('D');
                                if (i != -1)
                                {
                                    int Len = Convert.ToInt32(recieved_data.Substring(i + 1, 1));
                                    ReadValue = Convert.ToDouble(recieved_data.Substring(i + 2, Len));

                                    txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue), ReadValue);
                                }
                            }
                        }
                        else if (Test.InstCode == "TTR")
                        {

                            ReadValue = SetValue;

                            txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue), ReadValue);

                        }

                        break;
                    case "MPC":

                        // MPC replies are cleaned before parsing. Question marks are removed
                        // first, then every character other than digits, capital letters, colon,
                        // comma, period, backslash, asterisk and hyphen.
                        Source_Read_Command(PPCOBJ.ReadFirstline, 10);
                        if (recieved_data != "")
                        {
                            int i = recieved_data.IndexOf('R');
                            recieved_data = System.Text.RegularExpressions.Regex.Replace(recieved_data, @"\?", "");
                            recieved_data = System.Text.RegularExpressions.Regex.Replace(recieved_data, @"[^0-9A-Z:,.\\*-]+", "");
                            // 'R' is searched for again because the removals shift positions,
                            // which makes the index found before cleaning stale.
                            i = recieved_data.IndexOf('R');
                            int j = recieved_data.IndexOf('*');

                            // The value runs from two characters after 'R' up to the '*'. In
                            // "R:12.5*", i is 0 and j is 6, so Substring(2, 4) gives 12.5. A
                            // missing '*' makes the length negative and throws.
                            string temp = recieved_data.Substring(i + 2, j - (i + 2));
                            ReadValue = Convert.ToDouble(temp);

                            txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue), ReadValue);
                        }
                        break;
                    case "PCON":
                        Source_Read_Command(PConObj.ReadPressure, 10);
                        if (recieved_data != "")
                        {
                            // PCON's value is the text before the first '|', so "0.75|..." gives
                            // 0.75. A reply without '|' is ignored.
                            int i = recieved_data.IndexOf('|');
                            if (i != -1)
                            {
                                string temp = recieved_data.Substring(0, i);
                                temp = temp.Replace("\0", "");
                                ReadValue = Convert.ToDouble(temp);

                                txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue), ReadValue);
                            }
                        }
                        break;

                    case "MCS-XV-DT":

                        // For instruments other than PTR, the command depends on InsDesp:
                        // VOLTMETER, AMMETER and OHM METER send a fixed query string, and all
                        // others send PresysObj.Read.
                        if (Test.InstCode != "PTR")
                        {
                            if ((Test.InsDesp == "VOLTMETER") || (Test.InsDesp == "AMMETER") || Test.InsDesp == "OHM METER")
                            {
                                Source_Read_Command("SOUR:SPO?", 9);
                            }
                            else
                            {
                                Source_Read_Command(PresysObj.Read, 9);
                            }



                            if (recieved_data != "")
                            {
                                // The value is the text before the first space, with the remainder
                                // treated as a unit; a reply without a space is ignored. The
                                // character just before the space is converted to an int, so it
                                // must be a digit. For "12.5 V", i is 4, '5' converts, and the
                                // value is 12.5.
                                int i = recieved_data.IndexOf(' ');
                                if (i != -1)
                                {
                                    string temp_unit = recieved_data.Substring(i, recieved_data.Length - i);

                                    if (temp_unit != "")
                                    {

                                        int Len = Convert.ToInt32(recieved_data.Substring(i - 1, 1));
                                        recieved_data = recieved_data.Substring(0, i);

                                        ReadValue = Convert.ToDouble(recieved_data);
                                        txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue), ReadValue);
                                    }
                                }
                            }
                        }
                        else
                        {

                            // For PTR, channel 2 is configured through SourceInitializeCommand
                            // before each read. The reply is parsed the same way but without the
                            // space check, so a reply lacking a space throws into the catch.
                            SourceInitializeCommand(PresysObj.ConfigureCH2);
                            Source_Read_Command(PresysObj.Read, 9);
                            if (recieved_data != "")
                            {
                                int i = recieved_data.IndexOf(' ');

                                int Len = Convert.ToInt32(recieved_data.Substring(i - 1, 1));
                                recieved_data = recieved_data.Substring(0, i);

                                ReadValue = Convert.ToDouble(recieved_data);
                                txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue), ReadValue);
                            }
                        }
                        break;
                    case "FCY-15":
                        // FCY-15 sends MeasureMAFCY through the source port and uses the same
                        // space-delimited parse as the PTR path.
                        Source_Read_Command(PresysObj.MeasureMAFCY, 9);
                        if (recieved_data != "")
                        {
                            int i = recieved_data.IndexOf(' ');

                            int Len = Convert.ToInt32(recieved_data.Substring(i - 1, 1));
                            recieved_data = recieved_data.Substring(0, i);

                            ReadValue = Convert.ToDouble(recieved_data);
                            txt_Read.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateReadValue), ReadValue);
                        }
                        break;

                }
            }
            catch (Exception t)
            {

            }
        }
    }
}
