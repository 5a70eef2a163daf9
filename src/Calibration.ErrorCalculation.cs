/*
 * Scores one calibration point against its tolerance and stores the result. Both methods read the
 * current point from shared fields (ActualValueGrid, ReadValueGrid, ExpectedValueGrid,
 * SetValueGrid, CurrentRow), take the accuracy settings from Test, and pick a branch by
 * Test.InstCode. Each branch works out an error, a tolerance band and a PASS or FAIL remark. It
 * then runs one UPDATE on the row keyed by serial number, tag number and set value.
 * Error_Calculation writes to [Calibration] and Error_CalculationBefore to [Calibration_Bc]; both
 * then call BindGrid, and any exception is shown in a message box instead of being thrown.
 */
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using System;
using System.Data;
using System.Windows.Controls;
using System.Data.OleDb;
using System.Windows;
using System.Timers;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Calibration.xaml
    /// </summary>
    public partial class Calibration : Window
    {
        #region ON Value Change Events to update Controls
        /// <summary>
        /// Delegate types grouped under the control-update region; their parameters are a
        /// MessageBoxResult, a double, a string or nothing.
        /// </summary>
        private delegate void UpdateMyDelegateButton(System.Windows.MessageBoxResult result);
        private delegate void UpdateMyDelegateFinishButton();
        private delegate void UpdateMyDelegatedelegate(double text);
        private delegate void UpdateMyDelegatedelegateAct(double text);
        private delegate void UpdateMyDelegatedelegateExp(double text);
        private delegate void UpdateMyDelegatedelegateGraph();
        private delegate void UpdateMyDelegatedelegateGrid();
        private delegate void UpdateMyDelegatedelegateSet(string text);
        #endregion
        #region Error Calculation
        /// <summary>
        /// Scores the current point into [Calibration]. Every branch has the same shape: error,
        /// band, remark, update. A code other than RTD, TC, TG, GAUGE, TTR, PTR, VTOP or ITOP
        /// matches no branch, so nothing is written, but the grid is still rebound.
        /// </summary>
        public void Error_Calculation()
        {
            try
            {
                double Error, Accuracy;
                string Remarks;
                OleDbCommand Cmd = new OleDbCommand();
                // The shared connection is opened only when it is not already open, and it is left
                // open afterwards, so repeated calls reuse it.
                if (Con.State != ConnectionState.Open)
                    Con.Open();
                Cmd.Connection = Con;
                // OleDb binds parameters by position, not by name, so this single value fills the
                // one ? placeholder in the [Tag No] test of whichever UPDATE runs. The name @TagNo
                // is never matched against the SQL text.
                Cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                if (Test.InstCode == "RTD")
                {
                    // Error is the measured value minus the read reference. Example:
                    // ActualValueGrid 100.3 and ReadValueGrid 100.0 give 0.3, stored as 0.30 by
                    // the two-decimal format below.
                    Error = (ActualValueGrid) - (ReadValueGrid);
                    // A non-finite difference is stored as 0, so the "{0:0.00}" format writes 0.00
                    // rather than an infinity or NaN symbol.
                    if (Double.IsInfinity(Error))
                    {
                        Error = 0;
                    }
                    else if (Double.IsNaN(Error))
                    {
                        Error = 0;
                    }
                    // The scale text is compared exactly and case-sensitively. Anything other than
                    // these two spellings, including a change of case, falls to the else branch
                    // and treats Accuracy as an absolute band in measured units.
                    if (Test.AccScale == "% of FS")
                    {
                        // The span is taken from the real range ends. For Hiop 100, Loop 0 and
                        // Accuracy 0.5 the band is 100 * 0.5 / 100 = 0.5.
                        Accuracy = (Test.Hiop - Test.Loop) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else if (Test.AccScale == "% OF RDG")
                    {
                        // A reading-based band scales with the size of the measured value, so a
                        // negative reading still gives a positive band.
                        Accuracy = Math.Abs(ActualValueGrid) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else
                    {
                        // Absolute band: an Accuracy of 0.5 means plus or minus 0.5 around the
                        // reference, whatever the range or reading.
                        Accuracy = Convert.ToDouble(Test.Accuracy);
                    }
                    // Both bounds are inclusive. With ReadValueGrid 50 and a band of 0.5, any
                    // ActualValueGrid from 49.5 to 50.5 passes and 50.6 fails. The test uses the
                    // band, not Error, so resetting a non-finite Error to 0 does not by itself
                    // make the point pass.
                    if (ActualValueGrid >= ReadValueGrid - Accuracy && ActualValueGrid <= ReadValueGrid + Accuracy)
                    {
                        Remarks = "PASS";
                    }
                    else
                    {
                        Remarks = "FAIL";
                    }
                    // Only the tag number is a parameter; every other value is written into the
                    // SQL text. A row matches only when [Set Value] holds exactly the text
                    // SetValueGrid formats to under InputResolution, so a differently formatted
                    // stored value updates no row. ReadValueGrid goes to [Actual Value] and
                    // ActualValueGrid to [RTD Output].
                    Cmd.CommandText = "update [Calibration] Set [Actual Value]='" + String.Format(InputResolution, ReadValueGrid) + "',[RTD Output]='" + String.Format(OutputResolution, ActualValueGrid) + "',[Error]='" + String.Format("{0:0.00}", Error) + "',[Remarks]='" + Remarks + "' where  [S NO]=" + CurrentRow + " and [Tag No]=? and [Set Value]='" + String.Format(InputResolution, SetValueGrid) + "'";
                    Cmd.ExecuteNonQuery();
                }
                else if (Test.InstCode == "TC")
                {
                    // Scored the same way as the RTD branch; only the output column, [TC Output],
                    // differs.
                    Error = (ActualValueGrid) - (ReadValueGrid);
                    if (Double.IsInfinity(Error))
                    {
                        Error = 0;
                    }
                    else if (Double.IsNaN(Error))
                    {
                        Error = 0;
                    }
                    if (Test.AccScale == "% of FS")
                    {
                        // Hiop 10.5 and Loop 0 give a span of 10.5.
                        Accuracy = (Test.Hiop - Test.Loop) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else if (Test.AccScale == "% OF RDG")
                    {
                        // Example: ActualValueGrid -20 with Accuracy 1 gives a band of 20 * 1 /
                        // 100 = 0.2.
                        Accuracy = Math.Abs(ActualValueGrid) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test.Accuracy);
                    }
                    if (ActualValueGrid >= ReadValueGrid - Accuracy && ActualValueGrid <= ReadValueGrid + Accuracy)
                    {
                        Remarks = "PASS";
                    }
                    else
                    {
                        Remarks = "FAIL";
                    }
                    // ActualValueGrid is stored under OutputResolution in [TC Output].
                    Cmd.CommandText = "update [Calibration] Set [Actual Value]='" + String.Format(InputResolution, ReadValueGrid) + "',[TC Output]='" + String.Format(OutputResolution, ActualValueGrid) + "',[Error]='" + String.Format("{0:0.00}", Error) + "',[Remarks]='" + Remarks + "' where  [S NO]=" + CurrentRow + " and [Tag No]=? and [Set Value]='" + String.Format(InputResolution, SetValueGrid) + "'";
                    Cmd.ExecuteNonQuery();
                }
                else if (Test.InstCode == "TG" || Test.InstCode == "GAUGE")
                {
                    // TG and GAUGE are scored against ReadValueGrid, as RTD and TC are.
                    Error = (ActualValueGrid) - (ReadValueGrid);
                    if (Double.IsInfinity(Error))
                    {
                        Error = 0;
                    }
                    else if (Double.IsNaN(Error))
                    {
                        Error = 0;
                    }
                    if (Test.AccScale == "% of FS")
                    {
                        Accuracy = (Test.Hiop - Test.Loop) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else if (Test.AccScale == "% OF RDG")
                    {
                        Accuracy = Math.Abs(ActualValueGrid) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test.Accuracy);
                    }
                    if (ActualValueGrid >= ReadValueGrid - Accuracy && ActualValueGrid <= ReadValueGrid + Accuracy)
                    {
                        Remarks = "PASS";
                    }
                    else
                    {
                        Remarks = "FAIL";
                    }
                    // Here the indicated value is formatted with InputResolution rather than
                    // OutputResolution. The column name must match the table's own spelling,
                    // [Indiacated Value].
                    Cmd.CommandText = "update [Calibration] Set [Actual Value]='" + String.Format(InputResolution, ReadValueGrid) + "',[Indiacated Value]='" + String.Format(InputResolution, ActualValueGrid) + "',[Error]='" + String.Format("{0:0.00}", Error) + "',[Remarks]='" + Remarks + "' where  [S NO]=" + CurrentRow + " and [Tag No]=? and [Set Value]='" + String.Format(InputResolution, SetValueGrid) + "'";
                    Cmd.ExecuteNonQuery();
                }
                else if (Test.InstCode == "TTR")
                {
                    // TTR is scored against ExpectedValueGrid instead of ReadValueGrid. Example:
                    // expected 12.0 and actual 12.08 give an error of 0.08.
                    Error = (ActualValueGrid) - (ExpectedValueGrid);
                    if (Double.IsInfinity(Error))
                    {
                        Error = 0;
                    }
                    else if (Double.IsNaN(Error))
                    {
                        Error = 0;
                    }
                    if (Test.AccScale == "% of FS")
                    {
                        Accuracy = (Test.Hiop - Test.Loop) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else if (Test.AccScale == "% OF RDG")
                    {
                        Accuracy = Math.Abs(ActualValueGrid) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test.Accuracy);
                    }
                    // The band is centred on the expected output. With expected 12.0 and a band of
                    // 0.1, readings from 11.9 to 12.1 pass.
                    if (ActualValueGrid >= ExpectedValueGrid - Accuracy && ActualValueGrid <= ExpectedValueGrid + Accuracy)
                    {
                        Remarks = "PASS";
                    }
                    else
                    {
                        Remarks = "FAIL";
                    }
                    // Unlike the read-reference branches, this one also stores ExpectedValueGrid
                    // in [Expected Output], so both outputs appear in the row.
                    Cmd.CommandText = "update [Calibration] Set [Actual Value]='" + String.Format(InputResolution, ReadValueGrid) + "',[Actual Output]='" + String.Format(OutputResolution, ActualValueGrid) + "',[Expected Output]='" + String.Format(OutputResolution, ExpectedValueGrid) + "',[Error]='" + String.Format("{0:0.00}", Error) + "',[Remarks]='" + Remarks + "' where  [S NO]=" + CurrentRow + " and [Tag No]=? and [Set Value]='" + String.Format(InputResolution, SetValueGrid) + "'";
                    Cmd.ExecuteNonQuery();
                }
                else if (Test.InstCode == "PTR" || Test.InstCode == "VTOP" || Test.InstCode == "ITOP")
                {
                    // PTR, VTOP and ITOP use the same expected-value scoring and the same columns
                    // as TTR.
                    Error = (ActualValueGrid) - (ExpectedValueGrid);
                    if (Double.IsInfinity(Error))
                    {
                        Error = 0;
                    }
                    else if (Double.IsNaN(Error))
                    {
                        Error = 0;
                    }
                    if (Test.AccScale == "% of FS")
                    {
                        Accuracy = (Test.Hiop - Test.Loop) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else if (Test.AccScale == "% OF RDG")
                    {
                        Accuracy = Math.Abs(ActualValueGrid) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test.Accuracy);
                    }
                    if (ActualValueGrid >= ExpectedValueGrid - Accuracy && ActualValueGrid <= ExpectedValueGrid + Accuracy)
                    {
                        Remarks = "PASS";
                    }
                    else
                    {
                        Remarks = "FAIL";
                    }
                    Cmd.CommandText = "update [Calibration] Set [Actual Value]='" + String.Format(InputResolution, ReadValueGrid) + "',[Actual Output]='" + String.Format(OutputResolution, ActualValueGrid) + "',[Expected Output]='" + String.Format(OutputResolution, ExpectedValueGrid) + "',[Error]='" + String.Format("{0:0.00}", Error) + "',[Remarks]='" + Remarks + "' where  [S NO]=" + CurrentRow + " and [Tag No]=? and [Set Value]='" + String.Format(InputResolution, SetValueGrid) + "'";
                    Cmd.ExecuteNonQuery();
                }
                Cmd.Dispose();
                // The grid is rebound after the update, so it shows the values just written.
                BindGrid();
            }
            catch (Exception Err)
            {
                // Err.ToString() shows the exception type, message and stack trace. The method
                // then returns normally, so callers get no signal that the update failed.
                System.Windows.MessageBox.Show(Err.ToString());
            }
        }
        /// <summary>
        /// Same scoring as Error_Calculation, but it writes to [Calibration_Bc]. There is no RTD or
        /// TC branch, so those codes write nothing here and only the grid is rebound.
        /// </summary>
        public void Error_CalculationBefore()
        {
            try
            {
                double Error, Accuracy;
                string Remarks;
                OleDbCommand Cmd = new OleDbCommand();
                if (Con.State != ConnectionState.Open)
                    Con.Open();
                Cmd.Connection = Con;
                Cmd.Parameters.AddWithValue("@TagNo", txt_tagno.Text);
                // Gauge codes are scored against ReadValueGrid, as in Error_Calculation.
                if (Test.InstCode == "TG" || Test.InstCode == "GAUGE")
                {
                    Error = (ActualValueGrid) - (ReadValueGrid);
                    if (Double.IsInfinity(Error))
                    {
                        Error = 0;
                    }
                    else if (Double.IsNaN(Error))
                    {
                        Error = 0;
                    }
                    if (Test.AccScale == "% of FS")
                    {
                        Accuracy = (Test.Hiop - Test.Loop) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else if (Test.AccScale == "% OF RDG")
                    {
                        Accuracy = Math.Abs(ActualValueGrid) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test.Accuracy);
                    }
                    if (ActualValueGrid >= ReadValueGrid - Accuracy && ActualValueGrid <= ReadValueGrid + Accuracy)
                    {
                        Remarks = "PASS";
                    }
                    else
                    {
                        Remarks = "FAIL";
                    }
                    // This targets [Calibration_Bc] with the same key of serial number, tag
                    // parameter and formatted set value.
                    Cmd.CommandText = "update [Calibration_Bc] Set [Actual Value]='" + String.Format(InputResolution, ReadValueGrid) + "',[Indiacated Value]='" + String.Format(InputResolution, ActualValueGrid) + "',[Error]='" + String.Format("{0:0.00}", Error) + "',[Remarks]='" + Remarks + "' where  [S NO]=" + CurrentRow + " and [Tag No]=? and [Set Value]='" + String.Format(InputResolution, SetValueGrid) + "'";
                    Cmd.ExecuteNonQuery();
                }
                else if (Test.InstCode == "TTR")
                {
                    // TTR is scored against ExpectedValueGrid, so a missing expected value shows
                    // up as a large error.
                    Error = (ActualValueGrid) - (ExpectedValueGrid);
                    if (Double.IsInfinity(Error))
                    {
                        Error = 0;
                    }
                    else if (Double.IsNaN(Error))
                    {
                        Error = 0;
                    }
                    if (Test.AccScale == "% of FS")
                    {
                        Accuracy = (Test.Hiop - Test.Loop) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else if (Test.AccScale == "% OF RDG")
                    {
                        Accuracy = Math.Abs(ActualValueGrid) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test.Accuracy);
                    }
                    if (ActualValueGrid >= ExpectedValueGrid - Accuracy && ActualValueGrid <= ExpectedValueGrid + Accuracy)
                    {
                        Remarks = "PASS";
                    }
                    else
                    {
                        Remarks = "FAIL";
                    }
                    // Writes both actual and expected outputs into [Calibration_Bc].
                    Cmd.CommandText = "update [Calibration_Bc] Set [Actual Value]='" + String.Format(InputResolution, ReadValueGrid) + "',[Actual Output]='" + String.Format(OutputResolution, ActualValueGrid) + "',[Expected Output]='" + String.Format(OutputResolution, ExpectedValueGrid) + "',[Error]='" + String.Format("{0:0.00}", Error) + "',[Remarks]='" + Remarks + "' where  [S NO]=" + CurrentRow + " and [Tag No]=? and [Set Value]='" + String.Format(InputResolution, SetValueGrid) + "'";
                    Cmd.ExecuteNonQuery();
                }
                else if (Test.InstCode == "PTR" || Test.InstCode == "VTOP" || Test.InstCode == "ITOP")
                {
                    // PTR, VTOP and ITOP share the TTR scoring and columns.
                    Error = (ActualValueGrid) - (ExpectedValueGrid);
                    if (Double.IsInfinity(Error))
                    {
                        Error = 0;
                    }
                    else if (Double.IsNaN(Error))
                    {
                        Error = 0;
                    }
                    if (Test.AccScale == "% of FS")
                    {
                        Accuracy = (Test.Hiop - Test.Loop) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else if (Test.AccScale == "% OF RDG")
                    {
                        Accuracy = Math.Abs(ActualValueGrid) * Convert.ToDouble(Test.Accuracy) / 100;
                    }
                    else
                    {
                        Accuracy = Convert.ToDouble(Test.Accuracy);
                    }
                    if (ActualValueGrid >= ExpectedValueGrid - Accuracy && ActualValueGrid <= ExpectedValueGrid + Accuracy)
                    {
                        Remarks = "PASS";
                    }
                    else
                    {
                        Remarks = "FAIL";
                    }
                    Cmd.CommandText = "update [Calibration_Bc] Set [Actual Value]='" + String.Format(InputResolution, ReadValueGrid) + "',[Actual Output]='" + String.Format(OutputResolution, ActualValueGrid) + "',[Expected Output]='" + String.Format(OutputResolution, ExpectedValueGrid) + "',[Error]='" + String.Format("{0:0.00}", Error) + "',[Remarks]='" + Remarks + "' where  [S NO]=" + CurrentRow + " and [Tag No]=? and [Set Value]='" + String.Format(InputResolution, SetValueGrid) + "'";
                    Cmd.ExecuteNonQuery();
                }
                Cmd.Dispose();
                // The grid is rebound even when no branch matched.
                BindGrid();
            }
            catch (Exception Err)
            {
                // The failure is reported only in the dialog; the caller continues as if the
                // update had run.
                System.Windows.MessageBox.Show(Err.ToString());
            }
        }
        #endregion
    }
}
