/*
 * Loads a calibration job when a tag number is entered: it reads the instrument's row from
 * CalInstrumentDetails into Test, then looks up the source master (Ipmtagno) and the measure
 * master (Opmtagno) in InputStd, with range rows from SourceRange or MeasureRange, into Master1
 * and Master2. The instrument fields must be loaded first, because the master lookups use its tag
 * numbers and its input and output units. The description and InstCode then set the calibration
 * type, the set-point controls and the Before, After and Expected flags. Only if at least one
 * master is ONLINE does it bind the grid, run the initializers and copy the grid's set points into
 * SetV. The connection, adapters, data sets, reader and flags are fields shared with the rest of
 * the window.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Calibration.xaml
    /// </summary>
    public partial class Calibration : System.Windows.Window
    {
        /// <summary>
        /// Runs when the tag box loses focus, so every focus change with a non-empty tag reloads
        /// everything and overwrites Test, Master1, Master2 and the controls.
        /// </summary>
        private void txt_tagno_LostFocus(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            // An empty tag does nothing at all, not even a warning.
            if (txt_tagno.Text != "")
            {
                OleDbCommand cmd;
                cmd = new OleDbCommand();
                // This parses as (State == Open) != true, so the shared connection is opened only
                // when it is not already open, and it is left open afterwards for the other
                // queries and handlers.
                if (Con.State==ConnectionState.Open != true)
                    Con.Open();
                cmd.Connection = Con;
                // The OleDb provider binds positional "?" markers by order, so the parameter name
                // given to AddWithValue does not matter, only the order of Add calls.
                cmd.CommandText = "Select * from CalInstrumentDetails where Instrumenttagno=?";
                cmd.Parameters.AddWithValue("?", txt_tagno.Text);
                da = new OleDbDataAdapter(cmd);
                // The builder attaches to da, so that da can derive insert, update and delete
                // commands from this single-table select if it is later used to write changes
                // back.
                CmdBulder = new OleDbCommandBuilder(da);
                // A new DataSet on each load keeps rows from an earlier tag out of the table,
                // since Fill into an existing table would add to it.
                Tds = new DataSet("TestDataSet");
                // The table name given here is the key that every Rows[0] lookup below uses.
                da.Fill(Tds, "CalInstrumentDetails");

                //Loading instument Details for testing

                if (Tds.Tables["CalInstrumentDetails"].Rows.Count == 1)
                {
                    // Only an exact single match is used: zero rows give the "Tagno NotAvaliable"
                    // warning, and two or more rows with the same tag also fall to that warning.
                    Test.InsDesp = Tds.Tables["CalInstrumentDetails"].Rows[0]["description"].ToString();
                    Test.Inssl = Tds.Tables["CalInstrumentDetails"].Rows[0]["Instrumentsl"].ToString();
                    Test.Insmake = Tds.Tables["CalInstrumentDetails"].Rows[0]["make"].ToString();
                    Test.Loip = Convert.ToDouble(Tds.Tables["CalInstrumentDetails"].Rows[0]["loip"].ToString());
                    Test.Hiip = Convert.ToDouble(Tds.Tables["CalInstrumentDetails"].Rows[0]["hiip"].ToString());
                    Test.IPUnit = Tds.Tables["CalInstrumentDetails"].Rows[0]["Input_Unit"].ToString();
                    Test.Loop = Convert.ToDouble(Tds.Tables["CalInstrumentDetails"].Rows[0]["loop"].ToString());
                    Test.Hiop = Convert.ToDouble(Tds.Tables["CalInstrumentDetails"].Rows[0]["hiop"].ToString());
                    Test.OPUnit = Tds.Tables["CalInstrumentDetails"].Rows[0]["Output_Unit"].ToString();
                    Test.LoCal = Convert.ToDouble(Tds.Tables["CalInstrumentDetails"].Rows[0]["CALIPLORANGE"].ToString());
                    Test.HiCal = Convert.ToDouble(Tds.Tables["CalInstrumentDetails"].Rows[0]["CALIOHIRANGE"].ToString());
                    Test.CalUnit = Tds.Tables["CalInstrumentDetails"].Rows[0]["Cal_Unit"].ToString();
                    // float.Parse behaves the same way: a blank resolution or accuracy throws
                    // rather than becoming zero.
                    Test.Resolution = float.Parse(Tds.Tables["CalInstrumentDetails"].Rows[0]["resolution"].ToString());
                    Test.ResolutionScale = Tds.Tables["CalInstrumentDetails"].Rows[0]["resolutionunit"].ToString();
                    Test.Accuracy = float.Parse(Tds.Tables["CalInstrumentDetails"].Rows[0]["accuracy"].ToString());
                    Test.AccScale = Tds.Tables["CalInstrumentDetails"].Rows[0]["accscale"].ToString();
                    Test.Location = Tds.Tables["CalInstrumentDetails"].Rows[0]["instlocation"].ToString();

                    Test.Ipmtagno = (Tds.Tables["CalInstrumentDetails"].Rows[0]["ipmtagno"].ToString());
                    Test.Opmtagno = (Tds.Tables["CalInstrumentDetails"].Rows[0]["opmtagno"].ToString());
                    Test.InstType = (Tds.Tables["CalInstrumentDetails"].Rows[0]["instype"].ToString());
                    Test.CalBy = (Tds.Tables["CalInstrumentDetails"].Rows[0]["calby"].ToString());
                    Test.AppBy = (Tds.Tables["CalInstrumentDetails"].Rows[0]["ApprovedBy"].ToString());
                    // A period value that is blank or outside -32768 to 32767 throws, because
                    // Convert.ToInt16 accepts neither.
                    Test.PeriodValues = System.Convert.ToInt16(Tds.Tables["CalInstrumentDetails"].Rows[0]["periodvalues"].ToString());
                    Test.CalPeriod = (Tds.Tables["CalInstrumentDetails"].Rows[0]["Calperiod"].ToString());
                    Test.InstStatus = (Tds.Tables["CalInstrumentDetails"].Rows[0]["Inststatus"].ToString());
                    Test.CalDate = (Tds.Tables["CalInstrumentDetails"].Rows[0]["Date_of_calibration"].ToString());
                    Test.Setpoints = (Tds.Tables["CalInstrumentDetails"].Rows[0]["setpoints"].ToString());
                    // Only the step count is guarded against blank text; a blank becomes 0, and
                    // for automatic set points that 0 is later shown in txt_setpoint.
                    if (Tds.Tables["CalInstrumentDetails"].Rows[0]["noofsteps"].ToString() != "")
                    {
                        Test.NoOfPonits = System.Convert.ToInt16(Tds.Tables["CalInstrumentDetails"].Rows[0]["noofsteps"].ToString());
                    }
                    else
                    {
                        Test.NoOfPonits = 0;
                    }

                    Test.CalOrder = (Tds.Tables["CalInstrumentDetails"].Rows[0]["ordercal"].ToString());

                    //Thermocouple Information
                    if (Test.InsDesp == "RTD" || Test.InsDesp == "THERMOCOUPLE" || Test.InsDesp == "TEMPREATURE TRANSMITTER[RTD INPUT]")
                    {
                        // The sensor, scale and compensation columns are read only for these three
                        // exact description strings; the comparison is case-sensitive.
                        Test.SenseType = (Tds.Tables["CalInstrumentDetails"].Rows[0]["sensortype"].ToString());
                        Test.Scale = (Tds.Tables["CalInstrumentDetails"].Rows[0]["scale"].ToString());
                        Test.ComType = (Tds.Tables["CalInstrumentDetails"].Rows[0]["comptype"].ToString());
                    }
                    else
                    {
                        // Every other instrument gets the literal "NONE" in all three fields, so
                        // later code sees a value rather than an empty cell.
                        Test.SenseType = ("NONE");
                        Test.Scale = ("NONE");
                        Test.ComType = ("NONE");

                    }



                    // The code returned from the description drives the pressure-unit and flag
                    // choices in the automatic branch below.
                    Test.InstCode = AssignCode(Test.InsDesp);

                    //Loading Input Master Information
                    OleDbCommand masterCmd = new OleDbCommand();
                    // The source master lookup reuses the shared connection opened above; no
                    // command builder is attached to this adapter.
                    masterCmd.CommandText = "Select * from InputStd where ipTagno=?";
                    masterCmd.Parameters.AddWithValue("?", Test.Ipmtagno);
                    masterCmd.Connection = Con;
                    Mda = new OleDbDataAdapter(masterCmd);
                    Mds = new DataSet("MasterDataSet");
                    Mda.Fill(Mds, "InputStd");
                    // If the source master tag is missing or duplicated, the user is warned, but
                    // loading carries on, and Master1 keeps whatever it held from the previous
                    // tag.
                    if (Mds.Tables["InputStd"].Rows.Count == 1)
                    {
                        Master1.MasterTagNo = (Mds.Tables["InputStd"].Rows[0]["ipTagno"].ToString());
                        // The source box shows the tag with its COM port in brackets, for example
                        // "M01 (COM3)" for tag M01 on port COM3.
                        txt_source.Text = (Master1.MasterTagNo + " (" + Mds.Tables["InputStd"].Rows[0]["comport"].ToString() + ")");
                        Master1.MasterSerialNo = (Mds.Tables["InputStd"].Rows[0]["ipSerialno"].ToString());
                        Master1.MasterDescription = (Mds.Tables["InputStd"].Rows[0]["ipDescription"].ToString());
                        Master1.MasterManuFacturer = (Mds.Tables["InputStd"].Rows[0]["ipManufacturer"].ToString());
                        Master1.MasterCertificateNo = (Mds.Tables["InputStd"].Rows[0]["ipCertno"].ToString());
                        Master1.MasterStatus = (Mds.Tables["InputStd"].Rows[0]["IpInstStatus"].ToString());
                        Master1.MasterModelNo = (Mds.Tables["InputStd"].Rows[0]["IpModelno"].ToString());
                        Master1.MasterDoc = (Mds.Tables["InputStd"].Rows[0]["ipDoC"].ToString());
                        Master1.MasterDnc = (Mds.Tables["InputStd"].Rows[0]["ipDnC"].ToString());
                        Master1.MasterComPort = Mds.Tables["InputStd"].Rows[0]["comport"].ToString();

                        // For these exact model numbers, the range rows are taken without matching
                        // units; every row read overwrites the previous one, so the last
                        // SourceRange row for the tag wins.
                        if (Master1.MasterModelNo == "MPC-B+" || Master1.MasterModelNo == "MPC-H+" || Master1.MasterModelNo == "MPC-B" || Master1.MasterModelNo == "MPC-H" || Master1.MasterModelNo == "MPC E" || Master1.MasterModelNo == "MP Series")
                        {
                            Commands = new OleDbCommand("Select * from SourceRange where ipTagno=?", Con);
                            Commands.Parameters.AddWithValue("?", Test.Ipmtagno);
                            // The reader uses the open connection; it is closed right after the
                            // loop, since OleDb allows only one open reader per connection and
                            // more commands follow.
                            MReader = Commands.ExecuteReader();
                            while (MReader.Read())
                            {
                                // Columns are read by position, so SourceRange must keep low,
                                // high, unit, accuracy and accuracy scale at indexes 1 to 5; index
                                // 0 is skipped.
                                Master1.MasterLvalue = MReader.GetValue(1).ToString();
                                Master1.MasterHvalue = MReader.GetValue(2).ToString();
                                Master1.MasterUnit = MReader.GetValue(3).ToString();
                                Master1.MasterAccuracy = float.Parse(MReader.GetValue(4).ToString());
                                Master1.MasterAccuracyScale = (MReader.GetValue(5).ToString());
                            }
                            MReader.Close();
                        }
                        else
                        {
                            Commands = new OleDbCommand("Select * from SourceRange where ipTagno=?", Con);
                            Commands.Parameters.AddWithValue("?", Test.Ipmtagno);
                            MReader = Commands.ExecuteReader();
                            while (MReader.Read())
                            {
                                // Other models keep only the rows whose unit equals the
                                // instrument's input unit exactly. For example, rows in "bar" and
                                // "psi" with IPUnit "bar" keep the bar row; with no match,
                                // Master1's range fields are left unchanged.
                                if (MReader.GetValue(3).ToString() == Test.IPUnit)
                                {
                                    Master1.MasterLvalue = MReader.GetValue(1).ToString();
                                    Master1.MasterHvalue = MReader.GetValue(2).ToString();
                                    Master1.MasterUnit = MReader.GetValue(3).ToString();
                                    Master1.MasterAccuracy = float.Parse(MReader.GetValue(4).ToString());
                                    Master1.MasterAccuracyScale = (MReader.GetValue(5).ToString());
                                }
                            }
                            MReader.Close();

                        }


                    }
                    else
                    {
                        // The warning does not stop the rest of the load.
                        System.Windows.MessageBox.Show(("Source Master NotAvaliable"), ("Calman"), (MessageBoxButton.OK), (MessageBoxImage.Warning));
                    }

                    // /Loading Output Master Information
                    masterCmd.CommandText = "Select * from InputStd where ipTagno=?";
                    // The same command object is reused, so the old parameter has to be cleared;
                    // otherwise the query would have two positional values.
                    masterCmd.Parameters.Clear();
                    masterCmd.Parameters.AddWithValue("?", Test.Opmtagno);
                    masterCmd.Connection = Con;
                    Mda = new OleDbDataAdapter(masterCmd);
                    Mds = new DataSet("MasterDataSet");
                    Mda.Fill(Mds, "InputStd");
                    // The output query has already run by this point; for Opmtagno "NONE" its
                    // result is ignored, and Master2 and txt_measure keep their previous contents.
                    if (Test.Opmtagno != "NONE")
                    {

                        // The rule is the same as for the source master: exactly one row, or a
                        // warning and no update to Master2.
                        if (Mds.Tables["InputStd"].Rows.Count == 1)
                        {
                            Master2.MasterTagNo = (Mds.Tables["InputStd"].Rows[0]["ipTagno"].ToString());
                            txt_measure.Text = (Master2.MasterTagNo + " (" + Mds.Tables["InputStd"].Rows[0]["comport"].ToString() + ")");
                            Master2.MasterSerialNo = (Mds.Tables["InputStd"].Rows[0]["ipSerialno"].ToString());
                            Master2.MasterDescription = (Mds.Tables["InputStd"].Rows[0]["ipDescription"].ToString());
                            Master2.MasterManuFacturer = (Mds.Tables["InputStd"].Rows[0]["ipManufacturer"].ToString());
                            Master2.MasterCertificateNo = (Mds.Tables["InputStd"].Rows[0]["ipCertno"].ToString());
                            Master2.MasterStatus = (Mds.Tables["InputStd"].Rows[0]["IpInstStatus"].ToString());
                            Master2.MasterModelNo = (Mds.Tables["InputStd"].Rows[0]["IpModelno"].ToString());
                            Master2.MasterDoc = (Mds.Tables["InputStd"].Rows[0]["ipDoC"].ToString());
                            Master2.MasterDnc = (Mds.Tables["InputStd"].Rows[0]["ipDnC"].ToString());
                            Master2.MasterComPort = Mds.Tables["InputStd"].Rows[0]["comport"].ToString();

                            // The measure ranges come from MeasureRange, not SourceRange, and are
                            // always matched on the instrument's output unit, whatever the model.
                            Commands = new OleDbCommand("Select * from MeasureRange where ipTagno=?", Con);
                            Commands.Parameters.AddWithValue("?", Test.Opmtagno);
                            MReader = Commands.ExecuteReader();
                            while (MReader.Read())
                            {
                                // If several rows share the output unit, the last one read wins.
                                if (MReader.GetValue(3).ToString() == Test.OPUnit)
                                {
                                    Master2.MasterLvalue = MReader.GetValue(1).ToString();
                                    Master2.MasterHvalue = (MReader.GetValue(2).ToString());
                                    Master2.MasterUnit = (MReader.GetValue(3).ToString());
                                    Master2.MasterAccuracy = float.Parse(MReader.GetValue(4).ToString());
                                    Master2.MasterAccuracyScale = (MReader.GetValue(5).ToString());
                                }
                            }
                            MReader.Close();


                        }
                        else
                        {
                            System.Windows.MessageBox.Show(("Measure Master NotAvaliable"), ("Calman"), (MessageBoxButton.OK), (MessageBoxImage.Warning));
                        }

                    }


                    // /Intitalize setpoint decision according to instument Group
                    if (Test.InsDesp == "PRESSURE GAUGE" || Test.InsDesp == "VOLTMETER" || Test.InsDesp == "AMMETER" || Test.InsDesp == "OHM METER" || Test.InsDesp == "TEMPERATURE GAUGE" || Test.InsDesp == "DP GAUGE" || Test.InsDesp == "VACUM GAUGE" || Test.InsDesp == "DRAFT GAUGE")
                    {
                        // Gauges and meters offer only semi-automatic or manual calibration. The
                        // list is rebuilt each time, and the automatic branch below only sets
                        // Text, so the items last loaded here stay in place.
                        cb_caltype.Items.Clear();
                        cb_caltype.Items.Add(("SEMI AUTOMATIC"));
                        cb_caltype.Items.Add(("MANUAL"));
                        cb_caltype.Text = ("SEMI AUTOMATIC");
                        // The set-point mode, step count and order come from the stored record;
                        // the controls are then locked, so the user cannot change them for this
                        // tag.
                        cb_setpoint.Text = Test.Setpoints;
                        // The step count and order are shown only for automatic set points; in
                        // manual mode they keep earlier text.
                        if (Test.Setpoints == "AUTOMATIC")
                        {
                            txt_setpoint.Text = System.Convert.ToString(Test.NoOfPonits);
                            cb_order.Text = Test.CalOrder;
                        }
                        cb_setpoint.IsEnabled = false;
                        cb_order.IsEnabled = false;
                        // /To Enable Pressure Unit Selection according to Instruments
                        if (Test.InsDesp == "PRESSURE GAUGE" || Test.InsDesp == "DP GAUGE" || Test.InsDesp == "VACUM GAUGE" || Test.InsDesp == "DRAFT GAUGE")
                        {
                            // Only the pressure-type gauges allow a choice of pressure unit.
                            cb_pressure.IsEnabled = true;
                        }
                        else
                        {
                            cb_pressure.IsEnabled = false;
                        }

                        txt_setpoint.IsEnabled = false;

                        // Gauges take readings before adjustment and not after; ExpectedFlag is
                        // not set on this path, so it keeps its earlier value.
                        BeforeFlag = true;
                        AfterFlag = false;



                    }
                    else
                    {
                        // All other instruments are calibrated automatically, with every set-point
                        // control disabled.
                        cb_caltype.Text = ("AUTOMATIC");
                        txt_setpoint.Text = System.Convert.ToString(Test.NoOfPonits);
                        cb_setpoint.Text = Test.Setpoints;
                        cb_order.Text = Test.CalOrder;
                        cb_pressure.IsEnabled = false;
                        cb_setpoint.IsEnabled = false;
                        cb_order.IsEnabled = false;
                        txt_setpoint.IsEnabled = false;
                        // /To Enable Pressure Unit Selection according to Instruments
                        if (Test.InstCode == "PTR" || Test.InstCode == "ITOP" || Test.InstCode == "VTOP")
                        {
                            // The pressure unit can be chosen only for these three instrument
                            // codes.
                            cb_pressure.IsEnabled = true;
                        }
                        else
                        {
                            cb_pressure.IsEnabled = false;
                        }

                        if (Test.InstCode == "RTD" || Test.InstCode == "TC")
                        {
                            // RTD and thermocouple codes use only after-readings and no expected
                            // values; all other codes use before-readings with expected values.
                            BeforeFlag = false;
                            AfterFlag = true;
                            ExpectedFlag = false;
                        }
                        else
                        {
                            BeforeFlag = true;
                            AfterFlag = false;
                            ExpectedFlag = true;

                        }
                    }

                    // /For Master Checking
                    if (Master1.MasterStatus != "ONLINE" && Master2.MasterStatus != "ONLINE")
                    {
                        // The warning appears only when neither master is ONLINE; with either one
                        // ONLINE, for example Master1 ONLINE and Master2 blank, calibration setup
                        // goes ahead.
                        System.Windows.MessageBox.Show("Master NotAvaliable. To calibrate Please Change the Status of Master to Online and do Calibration", "Calman", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {

                        //Binding Grid
                        BindGrid();

                        // The initializers run after BindGrid and after the Test and master fields
                        // are filled above.
                        Initialize_StabandBandwidth();
                        InitializeResolution();
                        InitializeAngularGauge();


                        // /For setting Directly Calibration Values

                        // An earlier tag may have filled SetV.
                        SetV.Clear();
                        // Set points are generated only when the bound grid came back empty and
                        // the mode is AUTOMATIC; a grid that already has rows keeps them.
                        if (af_datagrid.Items.Count == 0)
                        {
                            if (Test.Setpoints == "AUTOMATIC")
                            {
                                // After this call, af_datagrid is read below as the source of the
                                // set points.
                                AssignSetvaluesAlone();
                            }

                        }

                        // To Store Setpointvalues To Insert these values in database
                        if (Test.CalOrder != "BOTH")
                        {

                            // The grids have no new-row placeholder, so every item is a set
                            // point. Example: 5 items give 5 setpoints, keys 0 to 4.
                            for (int i = 0; i < af_datagrid.Items.Count; i++)
                            {
                                // The set value is read from column index 2 of each bound row, as
                                // text; each item must be a DataRowView, or the cast yields null
                                // and .Row throws.
                                string Setvalue = ((af_datagrid.Items[i] as DataRowView).Row.ItemArray[2]).ToString();
                                SetV.Add(i, Setvalue);

                            }

                            // rowc is updated only here, so when the order is BOTH, SetV stays
                            // empty and rowc keeps its earlier value.
                            rowc = SetV.Count;
                        }


                        // Only manual set points let the user add, clear or delete grid rows; in
                        // automatic mode the three buttons are disabled.
                        if (Test.Setpoints == "MANUAL")
                        {
                            btn_Add.IsEnabled = true;
                            btn_Clear.IsEnabled = true;
                            btn_Delete.IsEnabled = true;
                        }
                        else
                        {
                            btn_Add.IsEnabled = false;
                            btn_Clear.IsEnabled = false;
                            btn_Delete.IsEnabled = false;
                        }

                    }



                }
                else
                {
                    // This warning appears when the tag matched zero rows or more than one.
                    System.Windows.MessageBox.Show(("Tagno NotAvaliable"), ("Calman"), (MessageBoxButton.OK), (MessageBoxImage.Warning));

                }

            }
        }
    }
}
