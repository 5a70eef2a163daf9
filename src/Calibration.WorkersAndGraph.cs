/*
 * Runs the calibration passes of the Calibration window on background workers and feeds the
 * window's read-outs and trend chart. Each worker walks its grid row by row. It loads the row's
 * setpoint and polls Read_Value and, except in semi-automatic mode, Actual_Value. Once the reading
 * has stayed strictly inside setpoint ± bandW for the stabilisation time, it stores the values and
 * queues Error_CalculationBefore or Error_Calculation on the UI thread. SetFlag, CurrentRow,
 * StopFlag, stabcounter and the value fields are shared between the worker loops and the UI-thread
 * handlers they reach through Dispatcher.BeginInvoke. Initialize_Chart must seed the three
 * 61-point series before UpdateMyDelegateGraph runs, because that method slides a fixed-size
 * window.
 */
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Righthand.RealtimeGraph;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Calibration.xaml
    /// </summary>
    public partial class Calibration : Window

    {
        /// <summary>
        /// Runs the first pass over bf_datagrid. Before it starts, SetFlag must be true and
        /// CurrentRow must index an existing row, so the first iteration loads a setpoint. It
        /// returns once StopFlag is set, either by Stop or by finishing the last row, or once
        /// cancellation is requested; every exit path sets e.Cancel.
        /// </summary>
        private void BeforeCalWorker_DoWork(object Sender, DoWorkEventArgs e)
        {
            // DateTime.UtcNow.Ticks / 1e7 is seconds that do not wrap at midnight, so every
            // deadline here is that value plus a number of seconds.
            double nextGraphRefresh = DateTime.UtcNow.Ticks / 1e7, dummy = -1;
            // Cleared so that a success left over from an earlier run cannot mark the first row
            // done before it stabilises.
            CalSuccess = false;
            // The deadline starts at now, and stays there if StabSel is neither "Min's" nor
            // "Sec's".
            stabcounter = nextGraphRefresh;
            // Stab is whole-number text. With "Min's" and Stab "5" the deadline is now + 300.
            // Convert.ToInt16 throws if Stab is not an integer within the Int16 range.
            if (StabSel == "Min's")
            {
                stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab) * 60);
            }

            else if (StabSel == "Sec's")
            {
                stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab));
            }

            // One iteration per poll. The outer loop keeps reading until the value enters the
            // band; each entry into the band starts a fresh stabilisation timer in the inner loop.
            do
            {



                // True for the first row and again after each stored row, so the setpoint is read
                // from the grid once per row rather than once per poll.
                if (SetFlag)//Set value is set for every new setpoint entry
                {
                    SetString = (this.bf_datagrid.Items[CurrentRow] as System.Data.DataRowView).Row.ItemArray[2].ToString();

                    // The band is open on both sides. With setpoint 100 and bandW 0.5, a reading
                    // must be above 99.5 and below 100.5; exactly 99.5 counts as outside.
                    MinDev = (Convert.ToDouble(SetString)) - (bandW);
                    MaxDev = (Convert.ToDouble(SetString)) + (bandW);

                    // Called with the unrounded text, while SetValue below holds the four-place
                    // rounding that is later written to the grid.
                    Set_SetValue(SetString);

                    SetValue = Math.Round(Convert.ToDouble(SetString), 4);

                    // This deadline is set again when the reading enters the band, so only the
                    // later reset decides when the row succeeds.
                    if (StabSel == "Min's")
                    {
                        stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab) * 60);
                    }
                    else if (StabSel == "Sec's")
                    {
                        stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab));
                    }
                    SetFlag = false;

                    // The first chart update after a new setpoint waits 10 seconds; after that the
                    // chart refreshes at most once a second.
                    nextGraphRefresh = DateTime.UtcNow.Ticks / 1e7 + (10);

                }
                
                    Read_Value();


                    // Semi-automatic runs take no sensor reading here; their actual value comes
                    // from the operator once the row is stable.
                    if (Calibration_Type != "SEMI AUTOMATIC")
                    {
                        Actual_Value();//Actual Value has has been obtained
                    }

                    // ReadValue is passed as an argument when queued, so the expected value is
                    // computed from this poll's reading even if the UI thread runs the handler
                    // later.
                    if (ExpectedFlag)
                    {
                        this.txt_Exp.Dispatcher.BeginInvoke(
System.Windows.Threading.DispatcherPriority.Normal,
new UpdateMyDelegatedelegateExp(UpdatemyDelegateExpValue),
ReadValue);
                    }

                    // The graph handler takes no arguments and reads the shared value fields when
                    // it runs on the UI thread, not the values at the moment it was queued.
                    if (DateTime.UtcNow.Ticks / 1e7 > nextGraphRefresh)
                    {
                        this.Graph.Dispatcher.BeginInvoke(
                   System.Windows.Threading.DispatcherPriority.Normal,
                 new UpdateMyDelegatedelegateGraph(UpdateMyDelegateGraph));
                        nextGraphRefresh = DateTime.UtcNow.Ticks / 1e7 + (1);
                    }

                    // Strictly inside the band. Outside it no timer runs, and the outer loop
                    // simply polls again.
                    if ((ReadValue > MinDev) && (ReadValue < MaxDev))//Condition to STabilize
                    {

                        // The stabilisation clock starts when the reading is first seen in the
                        // band. Example: Stab "30" with "Sec's", entering at time T, gives a
                        // deadline of T+30.
                        if (StabSel == "Min's")
                        {
                            stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab) * 60);
                        }
                        else if (StabSel == "Sec's")
                        {
                            stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab));
                        }

                        // Keeps polling while the deadline lies ahead and the reading stays in
                        // band. Leaving the band at T+12 ends the loop without success, and the
                        // next in-band poll restarts the full 30 seconds. If StabSel is neither
                        // unit the deadline is not moved, so it may already be past and this loop
                        // runs once.
                        do//Stabilize has been obtained
                        {
                            Read_Value();


                            if (Calibration_Type != "SEMI AUTOMATIC")
                            {


                                Actual_Value();//Actual Value has has been obtained
                            }
                            if (ExpectedFlag)
                            {
                                this.txt_Exp.Dispatcher.BeginInvoke(
      System.Windows.Threading.DispatcherPriority.Normal,
      new UpdateMyDelegatedelegateExp(UpdatemyDelegateExpValue),
      ReadValue);
                            }

                            if (DateTime.UtcNow.Ticks / 1e7 > nextGraphRefresh)
                            {


                                this.Graph.Dispatcher.BeginInvoke(
                           System.Windows.Threading.DispatcherPriority.Normal,
                         new UpdateMyDelegatedelegateGraph(UpdateMyDelegateGraph));
                                nextGraphRefresh = DateTime.UtcNow.Ticks / 1e7 + (1);
                            }


                            // Checked on every poll so that Stop or CancelAsync takes effect
                            // within one reading, even mid-stabilisation. Returning here skips
                            // storing the row.
                            if (BeforeCalWorker.CancellationPending || StopFlag)
                            {
                                e.Cancel = true;
                                return;
                            }

                        } while ((DateTime.UtcNow.Ticks / 1e7 < stabcounter) && ((ReadValue > MinDev) && (ReadValue < MaxDev)));

                        // Succeeds only when the time is strictly past the deadline; a loop that
                        // ended because the reading left the band leaves CalSuccess false.
                        if (DateTime.UtcNow.Ticks / 1e7 > stabcounter)
                        {
                            CalSuccess = true;
                        }
                    }
            

                // Only a stabilised row is stored and advanced; otherwise the same row is retried
                // on the next iteration.
                if (CalSuccess)
                {

                    if (Calibration_Type != "SEMI AUTOMATIC")
                    {

                        // These grid fields are what the queued Error_CalculationBefore call runs
                        // with. They are overwritten only when the next row stabilises.
                        SetValueGrid = SetValue;
                        ReadValueGrid = ReadValue;
                        ActualValueGrid = ActualValue;

                        if (ExpectedFlag)
                        {
                            ExpectedValueGrid = ExpectedValue;
                        }

                    }
                    else
                    {
                        string typedValue;
                        // Blocks the worker until the operator types a number. An empty reply,
                        // which is also what Cancel returns, fails TryParse, so the prompt appears
                        // again; dummy only receives the parsed value.
                        do
                        {
                         typedValue  =    Microsoft.VisualBasic.Interaction.InputBox("Enter the Test Instrument Value", "Calman Plus", "", -1, -1);

                           
                        } while (!(double.TryParse(typedValue, out dummy)));
                        // Parsed a second time because TryParse's result went into dummy. Both
                        // parses use the current culture, so this one accepts what TryParse
                        // accepted.
                        ActualValueGrid = Convert.ToDouble(typedValue);
                        Read_Value();
                        SetValueGrid = Math.Round(SetValue, 4);
                        ReadValueGrid = ReadValue;

                        if (ExpectedFlag)
                        {
                            ExpectedValueGrid = ExpectedValue;
                        }
                    }


                    // Queued on the grid's dispatcher; the worker does not wait for it to run.
                    this.bf_datagrid.Dispatcher.BeginInvoke(
                     System.Windows.Threading.DispatcherPriority.Normal,
                       new UpdateMyDelegatedelegateGrid(Error_CalculationBefore));


                    // SetFlag makes the next iteration load the following row's setpoint.
                    // CalSuccess is cleared so that row must stabilise on its own.
                    SetFlag = true;
                    CalSuccess = false;

                    // Once the last row is stored, CurrentRow equals Items.Count, which is the
                    // completion test below.
                    CurrentRow++;
                }

                // The end test is equality rather than >=, so CurrentRow must never step past the
                // row count.
                if (CurrentRow == this.bf_datagrid.Items.Count)
                {
                    // Setting StopFlag makes the check below cancel the worker, so a finished run
                    // also reaches RunWorkerCompleted with Cancelled set.
                    StopFlag = true;
                    // Sends a zero setpoint at the end of the run.
                    Set_SetValue("0");


                    // Both boxes are shown from the worker thread and block it until answered. The
                    // Yes/No answer is handed to UpdatemyDelegateButton on the UI thread.
                    MessageBox.Show("Calibration Completed", "Success", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
                    var result = MessageBox.Show("Do You Want To Continue After Calibration", "Success", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                    btn_start.Dispatcher.BeginInvoke(
                     System.Windows.Threading.DispatcherPriority.Normal,
                       new UpdateMyDelegateButton(UpdatemyDelegateButton), result);

                }



                // Catches a stop raised outside the stabilisation loop, including the completion
                // above.
                if (BeforeCalWorker.CancellationPending || StopFlag)
                {
                    e.Cancel = true;
                    break;
                }
            } while (!StopFlag);
        }




        /// <summary>
        /// Both branches are empty, so a stopped run, a finished run and a cancelled run all end
        /// the same way here.
        /// </summary>
        private void BeforeCalWorker_RunWorkerCompleted(object Sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {

            }
            else
            {

            }
        }




        /// <summary>
        /// Second pass over af_datagrid. It follows BeforeCalWorker_DoWork step for step, with
        /// three differences: the first chart update after a new setpoint comes after 1 second,
        /// stored rows go to Error_Calculation, and finishing shows one message and calls
        /// UpdatemyDelegateFinishButton without asking a question.
        /// </summary>
        private void AfterCalWorker_DoWork(object Sender, DoWorkEventArgs e)
        {
            double nextGraphRefresh = DateTime.UtcNow.Ticks / 1e7, dummy = -1;
            CalSuccess = false;
            stabcounter = nextGraphRefresh;
            if (StabSel == "Min's")
            {
                stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab) * 60);
            }

            else if (StabSel == "Sec's")
            {
                stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab));
            }

            do
            {



                if (SetFlag)//Set value is set for every new setpoint entry
                {
                    // CurrentRow keeps whatever value was set last. It must index a row of
                    // af_datagrid whenever SetFlag is true.
                    SetString = (this.af_datagrid.Items[CurrentRow] as System.Data.DataRowView).Row.ItemArray[2].ToString();
                    MinDev = (Convert.ToDouble(SetString)) - (bandW);
                    MaxDev = (Convert.ToDouble(SetString)) + (bandW);

                    Set_SetValue(SetString);
                    SetValue = Math.Round(Convert.ToDouble(SetString), 4);

                    if (StabSel == "Min's")
                    {
                        stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab) * 60);
                    }
                    else if (StabSel == "Sec's")
                    {
                        stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab));
                    }
                    SetFlag = false;

                    // One second here, against ten in the first pass.
                    nextGraphRefresh = DateTime.UtcNow.Ticks / 1e7 + (1);
                }
                Read_Value();


                if (Calibration_Type != "SEMI AUTOMATIC")
                {
                    Actual_Value();//Actual Value has has been obtained
                }

                if (ExpectedFlag)
                {
                    this.txt_Exp.Dispatcher.BeginInvoke(
System.Windows.Threading.DispatcherPriority.Normal,
new UpdateMyDelegatedelegateExp(UpdatemyDelegateExpValue),
ReadValue);
                }

                if (DateTime.UtcNow.Ticks / 1e7 > nextGraphRefresh)
                {
                    this.Graph.Dispatcher.BeginInvoke(
               System.Windows.Threading.DispatcherPriority.Normal,
             new UpdateMyDelegatedelegateGraph(UpdateMyDelegateGraph));
                    nextGraphRefresh = DateTime.UtcNow.Ticks / 1e7 + (1);
                }

                // Same open band as the first pass; entering it restarts the deadline below.
                if ((ReadValue > MinDev) && (ReadValue < MaxDev))//Condition to STabilize
                {

                    if (StabSel == "Min's")
                    {
                        stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab) * 60);
                    }
                    else if (StabSel == "Sec's")
                    {
                        stabcounter = DateTime.UtcNow.Ticks / 1e7 + (Convert.ToInt16(Stab));
                    }

                    // Ends either on the deadline or on leaving the band; only the deadline path
                    // can succeed in the check after it.
                    do//Stabilize has been obtained
                    {
                        Read_Value();


                        if (Calibration_Type != "SEMI AUTOMATIC")
                        {

                            Actual_Value();//Actual Value has has been obtained
                        }

                        if (ExpectedFlag)
                        {
                            this.txt_Exp.Dispatcher.BeginInvoke(
      System.Windows.Threading.DispatcherPriority.Normal,
      new UpdateMyDelegatedelegateExp(UpdatemyDelegateExpValue),
      ReadValue);
                        }

                        if (DateTime.UtcNow.Ticks / 1e7 > nextGraphRefresh)
                        {
                            this.Graph.Dispatcher.BeginInvoke(
                       System.Windows.Threading.DispatcherPriority.Normal,
                     new UpdateMyDelegatedelegateGraph(UpdateMyDelegateGraph));
                            nextGraphRefresh = DateTime.UtcNow.Ticks / 1e7 + (1);
                        }

                        // Cancelling here drops the row being stabilised without storing it.
                        if (AfterCalWorker.CancellationPending || StopFlag)
                        {
                            e.Cancel = true;
                            return;
                        }

                    } while ((DateTime.UtcNow.Ticks / 1e7 < stabcounter) && ((ReadValue > MinDev) && (ReadValue < MaxDev)));

                    if (DateTime.UtcNow.Ticks / 1e7 > stabcounter)
                    {
                        CalSuccess = true;
                    }
                }

                if (CalSuccess)
                {

                    if (Calibration_Type != "SEMI AUTOMATIC")
                    {

                        SetValueGrid = SetValue;
                        ReadValueGrid = ReadValue;
                        ActualValueGrid = ActualValue;
                        if (ExpectedFlag)
                        {
                            ExpectedValueGrid = ExpectedValue;
                        }
                    }
                    else
                    {
                        string typedValue;
                        // Same operator prompt as the first pass; the worker waits until a number
                        // is entered.
                        do
                        {
                            typedValue = Microsoft.VisualBasic.Interaction.InputBox("Enter the Test Instrument Value", "Calman Plus", "", -1, -1);


                        } while (!(double.TryParse(typedValue, out dummy)));
                        ActualValueGrid = Convert.ToDouble(typedValue);

                        Read_Value();
                        // No extra rounding is applied here because SetValue was already rounded
                        // to four places when the row was loaded.
                        SetValueGrid = SetValue;
                        ReadValueGrid = ReadValue;
                        if (ExpectedFlag)
                        {
                            ExpectedValueGrid = ExpectedValue;
                        }
                    }


                    // Queued on af_datagrid's dispatcher, using the grid fields just set.
                    this.af_datagrid.Dispatcher.BeginInvoke(
                     System.Windows.Threading.DispatcherPriority.Normal,
                       new UpdateMyDelegatedelegateGrid(Error_Calculation));

                    SetFlag = true;
                    CalSuccess = false;

                    CurrentRow++;

                }

                // Completion test against the second grid's row count.
                if (CurrentRow == this.af_datagrid.Items.Count)
                {
                    StopFlag = true;
                    Set_SetValue("0");
                    // Shown from the worker thread; its OK/Cancel answer is not read.
                    MessageBox.Show("Calibration Completed", "Success", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);

                    btn_start.Dispatcher.BeginInvoke(
                     System.Windows.Threading.DispatcherPriority.Normal,
                       new UpdateMyDelegateFinishButton(UpdatemyDelegateFinishButton));


                }


                if (AfterCalWorker.CancellationPending || StopFlag)
                {
                    e.Cancel = true;
                    break;
                }
            } while (!StopFlag);
        }




        private void AfterCalWorker_RunWorkerCompleted(object Sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {

            }
            else
            {

            }
        }


        private void GraphWorker_Dowork(object sender, DoWorkEventArgs e)
        {
        }
        private void GraphWorker_RunWorkerCompleted(object Sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {

            }
            else
            {

            }
        }







        /// <summary>
        /// Shows a new setpoint on the UI thread. The text box and the Y-axis use the raw value,
        /// while the progress bar gets the value divided by the factor listed for Test.IPUnit.
        /// Example: IPUnit "mbar" and 2500 puts 2.5 on Prg_Set. Unit names match exactly and
        /// case-sensitively, and any unlisted name passes the value through unchanged.
        /// </summary>
        private void UpdateMyDelegateSetValue(double text)
        {
            double sn = 0;




            if (Test.IPUnit =="bar")
            {
                sn = text;
            }
            else if (Test.IPUnit == "mbar")
            {
                sn = text / 1000;
            }
            else if (Test.IPUnit == "atm")
            {
                sn = text / 0.9869;
            }
            else if (Test.IPUnit == "Pa")
            {
                sn = text / 100000;
            }
            else if (Test.IPUnit == "Hpa")
            {
                sn = text / 1000;
            }
            else if (Test.IPUnit == "psi")
            {
                sn = text / 14.5038;
            }
            else if (Test.IPUnit == "KPa")
            {
                sn = text / 100;
            }
            else if (Test.IPUnit == "Mpa")
            {
                sn = text / 0.1;
            }
            else if (Test.IPUnit == "kg/cm2")
            {
                sn = text / 1.0197;
            }
            else if (Test.IPUnit == "kg/m2")
            {
                sn = text / 10197.16;
            }
            else if (Test.IPUnit == "mmHg")
            {
                sn = text / 750.06;
            }
            else if (Test.IPUnit == "cmHg")
            {
                sn = text / 75.006;
            }
            else if (Test.IPUnit == "mHg")
            {
                sn = text / 0.75006;
            }
            else if (Test.IPUnit == "mmH2o")
            {
                sn = text / 10197;
            }
            else if (Test.IPUnit == "cmH2o")
            {
                sn = text / 1019.716;
            }
            else if (Test.IPUnit == "mH2o")
            {
                sn = text / 10.19716;
            }
            else if (Test.IPUnit == "torr")
            {
                sn = text / 750.0638;
            }
            else if (Test.IPUnit == "lb/ft2")
            {
                sn = text / 2088.54;
            }
            else if (Test.IPUnit == "inHg")
            {
                sn = text / 29.53;
            }
            else if (Test.IPUnit == "inH2o")
            {
                sn = text / 401.47;
            }
            else if (Test.IPUnit == "inH2o4")
            {
                sn = text / 401.47;
            }
            else if (Test.IPUnit == "ftH2o")
            {
                sn = text / 33.456;
            }
            else if (Test.IPUnit == "ftH2o4")
            {
                sn = text / 33.456;
            }
            else  
            {
                sn = text;
            }




            // The Y-axis is set from the raw value. TTR gets a fixed range of 0 to 20; other
            // instruments get a window of ±2.5 around the setpoint, so 100 gives 97.5 to 102.5.
            this.Prg_Set.Value = sn;
            if (Test.InstCode == "TTR")
            {
                YAxiess.MinValue = 0;
                YAxiess.MaxValue = 20;
            }
            else
            {
                YAxiess.MinValue = text-2.5;
                YAxiess.MaxValue = text + 2.5;
            }
            // InputResolution is the composite format string, so the value appears in the text
            // only through its {0} placeholder.
            this.txt_Set.Text = String.Format(InputResolution, text);

        }

        /// <summary>
        /// Applies the same unit scaling as UpdateMyDelegateSetValue, for the read value. It also
        /// stores the raw value in ReadValue, the field the workers compare with MinDev and MaxDev,
        /// so the band check works in the input unit rather than the scaled one.
        /// </summary>
        private void UpdateMyDelegateReadValue(double text)
        {

            double sn = 0;

            if (Test.IPUnit == "bar")
            {
                sn = text;
            }
            else if (Test.IPUnit == "mbar")
            {
                sn = text / 1000;
            }
            else if (Test.IPUnit == "atm")
            {
                sn = text / 0.9869;
            }
            else if (Test.IPUnit == "Pa")
            {
                sn = text / 100000;
            }
            else if (Test.IPUnit == "Hpa")
            {
                sn = text / 1000;
            }
            else if (Test.IPUnit == "KPa")
            {
                sn = text / 100;
            }
            else if (Test.IPUnit == "Mpa")
            {
                sn = text / 0.1;
            }
            else if (Test.IPUnit == "psi")
            {
                sn = text / 14.5038;
            }
            else if (Test.IPUnit == "kg/cm2")
            {
                sn = text / 1.0197;
            }
            else if (Test.IPUnit == "kg/m2")
            {
                sn = text / 10197.16;
            }
            else if (Test.IPUnit == "mmHg")
            {
                sn = text / 750.06;
            }
            else if (Test.IPUnit == "cmHg")
            {
                sn = text / 75.006;
            }
            else if (Test.IPUnit == "mHg")
            {
                sn = text / 0.75006;
            }
            else if (Test.IPUnit == "mmH2o")
            {
                sn = text / 10197;
            }
            else if (Test.IPUnit == "cmH2o")
            {
                sn = text / 1019.716;
            }
            else if (Test.IPUnit == "mH2o")
            {
                sn = text / 10.19716;
            }
            else if (Test.IPUnit == "torr")
            {
                sn = text / 750.0638;
            }
            else if (Test.IPUnit == "lb/ft2")
            {
                sn = text / 2088.54;
            }
            else if (Test.IPUnit == "inHg")
            {
                sn = text / 29.53;
            }
            else if (Test.IPUnit == "inH2o")
            {
                sn = text / 401.47;
            }
            else if (Test.IPUnit == "inH2o4")
            {
                sn = text / 401.47;
            }
            else if (Test.IPUnit == "ftH2o")
            {
                sn = text / 33.456;
            }
            else if (Test.IPUnit == "ftH2o4")
            {
                sn = text / 33.456;
            }
            else
            {
                sn = text;
            }
            this.Prg_Read.Value = sn;
            this.txt_Read.Text = String.Format(InputResolution, text);
            ReadValue = text;

        }



        /// <summary>
        /// No unit scaling: the bar and the text get the value unchanged, the text formatted with
        /// OutputResolution. The value is stored in ActualValue for the grid and the chart.
        /// </summary>
        private void UpdateMyDelegateActValue(double text)
        {
            this.Prg_Act.Value = text;
            this.txt_Act.Text = String.Format(OutputResolution, text);
            ActualValue = text;

        }



        /// <summary>
        /// Maps a reading linearly from the input range Loip..Hiip onto the output range
        /// Loop..Hiop. Example: Loip 0, Hiip 100, Loop 4 and Hiop 20 give a slope of 0.16, so a
        /// reading of 50 yields 4 + 50 × 0.16 = 12.
        /// </summary>
        private void UpdatemyDelegateExpValue(double text)
        {



            double expected; double rise;
            
            double inputOffset = text - Test.Loip;

            rise = (Test.Hiop - Test.Loop) / (Test.Hiip - Test.Loip);



            expected = Test.Loop + (inputOffset * rise);



            this.txt_Exp.Text = String.Format(OutputResolution, expected);
            ExpectedValue = Convert.ToDouble(this.txt_Exp.Text);

            this.txt_Exp.Text = String.Format(OutputResolution, expected);
            this.Prg_Exp.Value = ExpectedValue;

        }




        /// <summary>
        /// Advances the trend by one point per call. Removing index 0 and inserting at 60 keeps
        /// each series at 61 points, with the oldest dropping off the left. With fewer than 61
        /// points, the Insert at 60 throws, so Initialize_Chart must have run first.
        /// </summary>
        private void UpdateMyDelegateGraph()
        {
            // Which series move depends on Test.InstCode. A series not advanced keeps its old
            // points, and codes other than these four update nothing.
            if (Test.InstCode == "RTD" || Test.InstCode == "TC")
            {
                Graph_ReadValue.RemoveAt(0);
                Graph_ReadValue.Insert(60, new ObservableValue(ReadValue));

                // Semi-automatic runs have no sensor reading, so the sensor series is not advanced
                // and the actual-value bar is hidden as well.
                if ( Calibration_Type != "SEMI AUTOMATIC")
                {
                    Graph_SensorValue.RemoveAt(0);
                    Graph_SensorValue.Insert(60, new ObservableValue(ActualValue));

                    
                    Prg_Exp.Visibility = Visibility.Hidden;
                }
                else
                {
                    Prg_Act.Visibility = Visibility.Hidden;
                    Prg_Exp.Visibility = Visibility.Hidden;
                }

            }
            else if (Test.InstCode == "GAUGE")
            {
                Graph_ReadValue.RemoveAt(0);
                Graph_ReadValue.Insert(60, new ObservableValue(ReadValue));

                    Prg_Act.Visibility = Visibility.Hidden;
                    Prg_Exp.Visibility = Visibility.Hidden;
            }
            else if (Test.InstCode == "TTR")
            {
                // TTR plots the sensor against the expected value; the read series is left as it
                // was.
                Graph_SensorValue.RemoveAt(0);
                Graph_SensorValue.Insert(60, new ObservableValue(ActualValue));

                Graph_ExpectedValue.RemoveAt(0);
                Graph_ExpectedValue.Insert(60, new ObservableValue(ExpectedValue));

            }

        }


        /// <summary>
        /// Seeds the read, sensor and expected trends with 61 zero points each, the window that
        /// UpdateMyDelegateGraph slides along, and binds the chart to their series.
        /// </summary>
        public void Initialize_Chart()
        {
            Graph_ReadValue = new ChartValues<ObservableValue>();
            Graph_SensorValue = new ChartValues<ObservableValue>();
            Graph_ExpectedValue = new ChartValues<ObservableValue>();
            for (int i = 0; i < 61; i++)
            {
                Graph_ReadValue.Add(new ObservableValue(0));
                Graph_SensorValue.Add(new ObservableValue(0));
                Graph_ExpectedValue.Add(new ObservableValue(0));
            }

            // Builds one trend line; the three lines differ only in title, values and colour, and
            // are drawn without point markers or fill.
            LineSeries Trend(string title, ChartValues<ObservableValue> values, Color colour)
            {
                return new LineSeries { Title = title, Values = values, StrokeThickness = 3, Fill = Brushes.Transparent, Stroke = new SolidColorBrush(colour), PointGeometrySize = 0 };
            }

            SeriesCollection = new SeriesCollection
            {
                Trend("Read Value", Graph_ReadValue, Color.FromRgb(255, 123, 137)),
                Trend("Sensor Value", Graph_SensorValue, Color.FromRgb(71, 202, 204)),
                Trend("Expected Value", Graph_ExpectedValue, Color.FromRgb(249, 83, 53))
            };
            // Cleared first so that a second start, with DataContext already this window, still
            // makes the chart's Series binding read the new SeriesCollection.
            DataContext = null;
            DataContext = this;
        }

        /// <summary>
        /// Applies the answer given after the first pass, on the UI thread. Yes disables Stop,
        /// re-enables Start and sets AfterFlag. No disables both and enables Save. BeforeFlag is
        /// cleared on either answer; any other result changes nothing.
        /// </summary>
        private void UpdatemyDelegateButton(MessageBoxResult Result)
        {
            if (Result == MessageBoxResult.Yes)
            {
                this.btn_stop.IsEnabled = false;
                this.btn_start.IsEnabled = true;
                AfterFlag = true;
                BeforeFlag = false;
            }
            else if (Result == MessageBoxResult.No)
            {
                this.btn_stop.IsEnabled = false;
                this.btn_start.IsEnabled = false;
                this.Btn_save.IsEnabled = true;
                BeforeFlag = false;
            }
        }



        /// <summary>
        /// Ends the second pass on the UI thread: Start and Stop are disabled, leaving Save as the
        /// only enabled button of the three.
        /// </summary>
        private void UpdatemyDelegateFinishButton()
        {
            this.btn_stop.IsEnabled = false;
            this.btn_start.IsEnabled = false;
            this.Btn_save.IsEnabled = true;
            BeforeFlag = false;
        }
    }


}
