/*
 * Sets up the connected source and measuring devices for the current test by sending a sequence of
 * device commands. The commands are chosen from Test's unit, instrument code, sensor type and
 * scale fields. InitializeDisplay runs a switch on SourceCode and then a switch on MeasuerCode, so
 * all source setup finishes before any measure setup starts. Command values come from per-device
 * objects and go to SourceInitializeCommand or MeasureInitializeCommand, each followed by a fixed
 * Thread.Sleep that blocks the calling thread. Some branches stop on a modal Yes/No box offering a
 * ZERO command, and AssignSourceAOIP holds the AOIP source sequence.
 */
using System;
using System.IO.Ports;
using System.Timers;
using System.Data.OleDb;
using Calman;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Righthand.RealtimeGraph;
using Ivi.Visa;
using Ivi.Visa.FormattedIO;
using System.Text.RegularExpressions;
using System.Threading;


namespace Calman
{
	/// <summary>
	/// Interaction logic for Calibration.xaml
	/// </summary>
	public partial class Calibration : Window
    {
        /// <summary>
        /// Runs two switches in sequence. The first picks the source device commands by SourceCode
        /// and the second picks the measuring device commands by MeasuerCode. Codes and units are
        /// compared as exact, case-sensitive strings, and a code listed in neither switch sends
        /// nothing. When both codes are equal, the same device gets both sequences: with both set
        /// to "MFC", the MFC source steps run first and the MFC measure steps follow. Every command
        /// is followed by a sleep, so one call can take several seconds.
        /// </summary>
        public void InitializeDisplay()
        {
                switch (SourceCode)
                {
                    // MTC source sets only the temperature unit. IPUnit must be exactly "°C" or
                    // "°F", degree sign included. Any other unit sends no command and leaves the
                    // device's unit unchanged.
                    case "MTC":
                        if (Test.IPUnit == "°C")
                        {
                            // Unit commands in this method are followed by 750 ms, while menu
                            // navigation steps below use 1000 ms. Changing these pauses changes
                            // how closely commands follow each other on the device.
                            SourceInitializeCommand(MtcObj.DegC);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "°F")
                        {
                            this.SourceInitializeCommand(this.MtcObj.DegF);
                            Thread.Sleep(750);
                        }
                        break;

                    // MenuSelection is sent for every InstCode, with a 1000 ms pause. InstCode
                    // then picks a path: GAUGE and PTR set a pressure unit from IPUnit and offer a
                    // zero, VTOP and ITOP set an output signal type, and TTR builds an RTD setup.
                    // Any other InstCode stops after MenuSelection.
                    case "MFC":
                        this.SourceInitializeCommand(this.MFCObj.MenuSelection);
                        Thread.Sleep(1000);
                        if (Test.InstCode == "GAUGE" || Test.InstCode == "PTR")
                        {
                            // Menu2 comes before the unit command. The chain below matches "Kpa"
                            // exactly, while the MPC and PCON chains further down test "KPa". If
                            // IPUnit matches none of these units, only Menu2 is sent before the
                            // zero prompt.
                            this.SourceInitializeCommand(this.MFCObj.Menu2);
                            Thread.Sleep(1000);
                            if (Test.IPUnit == "mbar")
                            {
                                this.SourceInitializeCommand(this.MFCObj.mbar);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "bar")
                            {
                                this.SourceInitializeCommand(this.MFCObj.bar);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "atm")
                            {
                                this.SourceInitializeCommand(this.MFCObj.atm);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "kg/cm2")
                            {
                                this.SourceInitializeCommand(this.MFCObj.kgcm2);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "mH2o")
                            {
                                this.SourceInitializeCommand(this.MFCObj.mH2o);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "psi")
                            {
                                this.SourceInitializeCommand(this.MFCObj.psi);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "inHg")
                            {
                                this.SourceInitializeCommand(this.MFCObj.inHg);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "ftH2o")
                            {
                                this.SourceInitializeCommand(this.MFCObj.ftH2o);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "Kpa")
                            {
                                this.SourceInitializeCommand(this.MFCObj.Kpa);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "inH2o")
                            {
                                this.SourceInitializeCommand(this.MFCObj.inH2o);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "mmHg")
                            {
                                this.SourceInitializeCommand(this.MFCObj.mmHg);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "mbar")
                            {
                                this.SourceInitializeCommand(this.MFCObj.mbar);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "cmH2o")
                            {
                                this.SourceInitializeCommand(this.MFCObj.cmH2o);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "mmH2o")
                            {
                                this.SourceInitializeCommand(this.MFCObj.mmH2o);
                                Thread.Sleep(750);
                            }

                            else if (Test.IPUnit == "Pa")
                            {
                                this.SourceInitializeCommand(this.MFCObj.Pa);
                                Thread.Sleep(750);
                            }

                            // The zero prompt appears whatever unit matched, including when none
                            // did. Because the box is modal, the sequence waits for the operator.
                            // Yes sends MFCObj.ZERO and then waits 3000 ms, longer than the 750 ms
                            // used after the MPC zero. No goes on to the measure switch.
                            MessageBoxResult result = System.Windows.MessageBox.Show("Do you Want to adjust ZERO Span", "Calman", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                            if (result == System.Windows.MessageBoxResult.Yes)
                            {
                                this.SourceInitializeCommand(this.MFCObj.ZERO);
                                Thread.Sleep(3000);
                            }
                        }
                        else if (Test.InstCode == "VTOP" || Test.InstCode == "ITOP")
                        {
                            // OUT and then InOutMenu are sent before the signal type. IPUnit "mV"
                            // adds Menu3 and MVL, and "mA" adds Menu3, MA and PASSIVE. Any other
                            // IPUnit leaves the device after InOutMenu with no signal type chosen.
                            this.SourceInitializeCommand(this.MFCObj.OUT);
                            Thread.Sleep(750);
                            this.SourceInitializeCommand(this.MFCObj.InOutMenu);
                            Thread.Sleep(750);
                            if (Test.IPUnit == "mV")
                            {
                                this.SourceInitializeCommand(this.MFCObj.Menu3);
                                Thread.Sleep(750);
                                this.SourceInitializeCommand(this.MFCObj.MVL);
                                Thread.Sleep(1000);
                            }
                            else   if (Test.IPUnit == "mA")
                            {
                                // On the mA path the pauses from OUT to PASSIVE add up to
                                // 750+750+750+1000+1000 = 4250 ms. This comes on top of the 1000
                                // ms after the first MenuSelection.
                                this.SourceInitializeCommand(this.MFCObj.Menu3);
                                Thread.Sleep(750);
                                this.SourceInitializeCommand(this.MFCObj.MA);
                                Thread.Sleep(1000);
                                this.SourceInitializeCommand(this.MFCObj.PASSIVE);
                                Thread.Sleep(1000);
                            }
                        }
                        //for mfc tx
                        else if (Test.InstCode == "TTR")
                        {
                            // TTR sends MenuSelection a second time, since it was already sent
                            // above for every MFC InstCode. Menu1, OUT and InOutMenu follow, each
                            // with a 1000 ms pause.
                            this.SourceInitializeCommand(this.MFCObj.MenuSelection);
                            Thread.Sleep(1000);

                            this.SourceInitializeCommand(this.MFCObj.Menu1);
                            Thread.Sleep(1000);

                            this.SourceInitializeCommand(this.MFCObj.OUT);
                            Thread.Sleep(1000);

                            this.SourceInitializeCommand(this.MFCObj.InOutMenu);
                            Thread.Sleep(1000);

                             // InsDesp is compared with the full description text exactly as
                             // spelled here. Only the RTD description leads to more commands. The
                             // RTD, element and wiring commands in this block come from MetcalObj,
                             // not MFCObj.
                             if (Test.InsDesp == "TEMPREATURE TRANSMITTER[RTD INPUT]")
                            {
                                this.SourceInitializeCommand(this.MetcalObj.RTD);
                                Thread.Sleep(1000);
                                // SenseType picks the element: "PT 100", "PT 200" or "PT 1000".
                                // Each match waits 1000 ms before and after its command, so there
                                // are 2000 ms between RTD and the element command. An unmatched
                                // SenseType, such as "PT 500", which the MFC measure path accepts,
                                // sends no element command.
                                if (Test.SenseType == "PT 100")
                                {
                                    Thread.Sleep(1000);
                                    this.SourceInitializeCommand(this.MetcalObj.Pt100);
                                    Thread.Sleep(1000);
                                }
                                else if (Test.SenseType == "PT 200")
                                {
                                    Thread.Sleep(1000);
                                    this.SourceInitializeCommand(this.MetcalObj.Pt200);
                                    Thread.Sleep(1000);
                                }
                                else if (Test.SenseType == "PT 1000")
                                {
                                    Thread.Sleep(1000);
                                    this.SourceInitializeCommand(this.MetcalObj.Pt1000);
                                    Thread.Sleep(1000);
                                }

                                // Scale holds the wiring here, "4 WIRE" or "3 WIRE". Any other
                                // value sends no wiring command. If SenseType also matched
                                // nothing, the RTD command is the last one sent on this path.
                                if (Test.Scale == "4 WIRE")
                                {
                                    this.SourceInitializeCommand(this.MetcalObj.Wire_4);
                                    Thread.Sleep(1000);
                                }
                                else if (Test.Scale == "3 WIRE")
                                {
                                    this.SourceInitializeCommand(this.MetcalObj.Wire_3);
                                    Thread.Sleep(1000);
                                }



                            }
                            else if (Test.InsDesp == "TEMPERATURE TRANSMITTER[TC INPUT]")
                            {
                                
                            }
                        }
                        break;


                    case "METCAL":
                      
                        // METCAL source follows the MTC rule using MetcalObj: only "°C" or "°F" in
                        // IPUnit sends a unit command, followed by 750 ms. Other units send
                        // nothing.
                        if (Test.IPUnit == "°C")
                        {
                            this.SourceInitializeCommand(this.MetcalObj.DegC); Thread.Sleep(750);
                        }

                        else   if (Test.IPUnit == "°F")
                        {
                            this.SourceInitializeCommand(this.MetcalObj.DegF); Thread.Sleep(750);
                        }
                        break;
                    // AOIP source setup is done by AssignSourceAOIP below, which resets the device
                    // before choosing a mode.
                    case "AOIP":
                        this.AssignSourceAOIP();
                        break;
                    case "MPC":
                        // MenuPage and GaugePage are sent from PPCOBJ, not MpcObj, before the unit
                        // command. After each one, the shared field recieved_data is checked in
                        // whatever state it holds at that moment.
                        this.SourceInitializeCommand(this.PPCOBJ.MenuPage);
                        if (recieved_data != "")
                        {
                            // Every '?' is removed, and the field keeps the stripped text. The
                            // character right after the first 'S' is taken: "?S2?" becomes "S2",
                            // IndexOf returns 0, and lstmode is "2". With no 'S', IndexOf returns
                            // -1 and the first character is taken instead. Substring throws if the
                            // stripped text is empty or ends in 'S'. A null field passes the != ""
                            // check and makes Regex.Replace throw.
                            recieved_data = Regex.Replace(recieved_data, @"[?]", "");
                            int i = recieved_data.IndexOf('S');
                            string lstmode = recieved_data.Substring(i + 1, 1);
                        }
                        // GaugePage repeats the same read. Since the field was already stripped
                        // above, this check sees the text left from MenuPage unless recieved_data
                        // changed in between.
                        this.SourceInitializeCommand(this.PPCOBJ.GaugePage);
                        if (recieved_data != "")
                        {
                            recieved_data = Regex.Replace(recieved_data, @"[?]", "");
                            int i = recieved_data.IndexOf('S');
                            string lstmode = recieved_data.Substring(i + 1, 1);
                        }
                        // IPUnit selects a MpcObj unit command. The comparisons are
                        // case-sensitive, so this chain matches "KPa" but not "Kpa". An unmatched
                        // unit sends nothing before the zero prompt.
                        if (Test.IPUnit == "mbar")
                        {
                            this.SourceInitializeCommand(this.MpcObj.mbar);
                            Thread.Sleep(750);
                        }

                        else   if (Test.IPUnit == "bar")
                        {
                            this.SourceInitializeCommand(this.MpcObj.bar);
                            Thread.Sleep(750);
                        }

                        else   if (Test.IPUnit == "atm")
                        {
                            this.SourceInitializeCommand(this.MpcObj.atm);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "kg/cm2")
                        {
                            this.SourceInitializeCommand(this.MpcObj.kgcm2);
                            Thread.Sleep(750);
                        }

                        else  if (Test.IPUnit == "mH2o")
                        {
                            this.SourceInitializeCommand(this.MpcObj.mH2o);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "psi")
                        {
                            this.SourceInitializeCommand(this.MpcObj.psi);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "inHg")
                        {
                            this.SourceInitializeCommand(this.MpcObj.inHg);
                            Thread.Sleep(750);
                        }

                         else if (Test.IPUnit == "ftH2o")
                        {
                            this.SourceInitializeCommand(this.MpcObj.ftH2o);
                            Thread.Sleep(750);
                        }

                         else if (Test.IPUnit == "KPa")
                        {
                            this.SourceInitializeCommand(this.MpcObj.Kpa);
                            Thread.Sleep(750);
                        }

                         else if (Test.IPUnit == "inH2o")
                        {
                            this.SourceInitializeCommand(this.MpcObj.inH2o);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "mmHg")
                        {
                            this.SourceInitializeCommand(this.MpcObj.mmHg);
                            Thread.Sleep(750);
                        }

                         else if (Test.IPUnit == "mbar")
                        {
                            this.SourceInitializeCommand(this.MpcObj.mbar);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "cmH2o")
                        {
                            this.SourceInitializeCommand(this.MpcObj.cmH2o);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "mmH2o")
                        {
                            this.SourceInitializeCommand(this.MpcObj.mmH2o);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "Pa")
                        {
                            this.SourceInitializeCommand(this.MpcObj.Pa);
                            Thread.Sleep(750);
                        }
                        // The MPC zero prompt runs for every MPC source setup, whatever the unit.
                        // Yes sends MpcObj.ZERO with a 750 ms pause.
                        MessageBoxResult r = System.Windows.MessageBox.Show("Do you Want to adjust ZERO Span", "Calman", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                        if (r == MessageBoxResult.Yes)
                        {
                            this.SourceInitializeCommand(this.MpcObj.ZERO);
                            Thread.Sleep(750);
                        }
                        break;
                    // MCS-XV-DT source setup is handed entirely to AssignSourcePresys.
                    case "MCS-XV-DT":
                        this.AssignSourcePresys();
                        break;
                    // PCON sets only the pressure unit from IPUnit through PConObj and matches
                    // "KPa" rather than "Kpa". Unlike MPC and MFC, it sends no page commands and
                    // shows no zero prompt.
                    case "PCON":
                        if (Test.IPUnit == "mbar")
                        {
                            this.SourceInitializeCommand(this.PConObj.mbar);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "bar")
                        {
                            this.SourceInitializeCommand(this.PConObj.bar);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "atm")
                        {
                            this.SourceInitializeCommand(this.PConObj.atm);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "kg/cm2")
                        {
                            this.SourceInitializeCommand(this.PConObj.kgcm2);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "mH2o")
                        {
                            this.SourceInitializeCommand(this.PConObj.mH2o);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "psi")
                        {
                            this.SourceInitializeCommand(this.PConObj.psi);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "inHg")
                        {
                            this.SourceInitializeCommand(this.PConObj.inHg);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "ftH2o")
                        {
                            this.SourceInitializeCommand(this.PConObj.ftH2o);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "KPa")
                        {
                            this.SourceInitializeCommand(this.PConObj.Kpa);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "inH2o")
                        {
                            this.SourceInitializeCommand(this.PConObj.inH2o);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "mmHg")
                        {
                            this.SourceInitializeCommand(this.PConObj.mmHg);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "mbar")
                        {
                            this.SourceInitializeCommand(this.PConObj.mbar);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "cmH2o")
                        {
                            this.SourceInitializeCommand(this.PConObj.cmH2o);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "mmH2o")
                        {
                            this.SourceInitializeCommand(this.PConObj.mmH2o);
                            Thread.Sleep(750);
                        }

                        else if (Test.IPUnit == "Pa")
                        {
                            this.SourceInitializeCommand(this.PConObj.Pa);
                            Thread.Sleep(750);
                        }
                        break;

                }

                // This switch starts only after the source switch has returned, so source commands
                // and any source zero prompt come before the first measure command. Units here are
                // read from Test.OPUnit, not IPUnit.
                switch (MeasuerCode)
                {
                    // MTC and METCAL measure setups are delegated to their AssignMeasure helpers.
                    case "MTC":
                        this.AssignMeasureMTC();
                        break;
                    case "METCAL":
                        this.AssignMeasureMETCAL();
                        break;
                    // Uses the same unit chain as the MPC source branch, but keyed on OPUnit and
                    // sent through MeasureInitializeCommand. It also accepts electrical outputs:
                    // "mA" sends MpcObj.mA and "V" sends MpcObj.Volt. The page commands and
                    // recieved_data parsing of the source branch are not repeated here.
                    case "MPC":
                            if (Test.OPUnit == "mbar")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.mbar);
                                Thread.Sleep(750);
                            }

                            else  if (Test.OPUnit == "bar")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.bar);
                                Thread.Sleep(750);
                            }

                            else  if (Test.OPUnit == "atm")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.atm);
                                Thread.Sleep(750);
                            }

                            else  if (Test.OPUnit == "kg/cm2")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.kgcm2);
                                Thread.Sleep(750);
                            }

                            else if (Test.OPUnit == "mH2o")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.mH2o);
                                Thread.Sleep(750);
                            }

                            else   if (Test.OPUnit == "psi")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.psi);
                                Thread.Sleep(750);
                            }

                            else if (Test.OPUnit == "inHg")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.inHg);
                                Thread.Sleep(750);
                            }

                           else if (Test.OPUnit == "ftH2o")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.ftH2o);
                                Thread.Sleep(750);
                            }

                           else if (Test.OPUnit == "KPa")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.Kpa);
                                Thread.Sleep(750);
                            }

                          else  if (Test.OPUnit == "inH2o")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.inH2o);
                                Thread.Sleep(750);
                            }

                           else if (Test.OPUnit == "mmHg")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.mmHg);
                                Thread.Sleep(750);
                            }

                           else  if (Test.OPUnit == "mbar")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.mbar);
                                Thread.Sleep(750);
                            }

                            else if (Test.OPUnit == "cmH2o")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.cmH2o);
                                Thread.Sleep(750);
                            }

                            else if (Test.OPUnit == "mmH2o")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.mmH2o);
                                Thread.Sleep(750);
                            }

                         else  if (Test.OPUnit == "Pa")
                            {
                                this.MeasureInitializeCommand(this.MpcObj.Pa);
                                Thread.Sleep(750);
                            }
                        else if (Test.OPUnit == "mA")
                        {
                            this.MeasureInitializeCommand(this.MpcObj.mA);
                            Thread.Sleep(750);
                        }
                        else if (Test.OPUnit == "V")
                        {
                            this.MeasureInitializeCommand(this.MpcObj.Volt);
                            Thread.Sleep(750);
                        }
                        // As in the source branch, this prompt appears whatever OPUnit was,
                        // including mA and V. Yes sends MpcObj.ZERO through
                        // MeasureInitializeCommand with 750 ms.
                        MessageBoxResult r3 = System.Windows.MessageBox.Show("Do you Want to adjust ZERO Span", "Calman", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                        if (r3 == MessageBoxResult.Yes)
                        {
                            this.MeasureInitializeCommand(this.MpcObj.ZERO);
                            Thread.Sleep(750);
                        }
                        break;
                    // The PTR/TTR, RTD and TC paths each start with a 1000 ms pause and send
                    // MFCObj.IN through SourceInitializeCommand. The menu and mode commands that
                    // follow go through MeasureInitializeCommand. PTR and TTR end in the mA setup
                    // of InOutMenu, MA and PASSIVE. An InstCode outside PTR, TTR, RTD, TC, ITOP
                    // and VTOP sends nothing.
                    case "MFC":
                        if (Test.InstCode == "PTR" || Test.InstCode == "TTR")
                        {
                            Thread.Sleep(1000);

                            this.SourceInitializeCommand(this.MFCObj.IN);
                            Thread.Sleep(1000);

                            this.MeasureInitializeCommand(this.MFCObj.InOutMenu);
                            Thread.Sleep(1000);


                            this.MeasureInitializeCommand(this.MFCObj.MA);
                            Thread.Sleep(1000);

                            this.MeasureInitializeCommand(this.MFCObj.PASSIVE);
                            Thread.Sleep(1000);

                        }
                        else if (Test.InstCode == "RTD")
                        {
                            Thread.Sleep(1000);

                            this.SourceInitializeCommand(this.MFCObj.IN);
                            Thread.Sleep(1000);

                            this.MeasureInitializeCommand(this.MFCObj.InOutMenu);
                            Thread.Sleep(1000);

                            // The RTD command has no pause of its own; the pause comes from
                            // whichever SenseType block matches. If SenseType is none of the four
                            // listed elements, the wiring command follows RTD with no gap.
                            this.MeasureInitializeCommand(this.MFCObj.RTD);

                            // Unlike the MFC source path, this list accepts "PT 500" and uses
                            // MFCObj's own element commands. Each matched element adds 1000 ms
                            // before and after its command.
                            if (Test.SenseType == "PT 100")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.Pt100);
                                Thread.Sleep(1000);
                            }
                            else if (Test.SenseType == "PT 200")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.Pt200);
                                Thread.Sleep(1000);
                            }
                            else if (Test.SenseType == "PT 1000")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.Pt1000);
                                Thread.Sleep(1000);
                            }
                            else if (Test.SenseType == "PT 500")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.Pt500);
                                Thread.Sleep(1000);
                            }

                            // Scale selects "4 WIRE" or "3 WIRE", and other values send no wiring
                            // command. These use MFCObj.WIRE4 and WIRE3, while the MFC source path
                            // used MetcalObj.Wire_4 and Wire_3.
                            if (Test.Scale == "4 WIRE")
                            {
                                this.MeasureInitializeCommand(this.MFCObj.WIRE4);
                                Thread.Sleep(1000);
                            }
                            else if (Test.Scale == "3 WIRE")
                            {
                                this.MeasureInitializeCommand(this.MFCObj.WIRE3);
                                Thread.Sleep(1000);
                            }


                        }
                        else if (Test.InstCode == "TC")
                        {
                            Thread.Sleep(1000);

                            this.SourceInitializeCommand(this.MFCObj.IN);
                            Thread.Sleep(1000);

                            this.MeasureInitializeCommand(this.MFCObj.InOutMenu);
                            Thread.Sleep(1000);

                            // Follows the same layout as the RTD path. TC is sent with no pause,
                            // then the type from SenseType ("TC J", "TC K", "TC R", "TC S", "TC
                            // B", "TC N", "TC T" or "TC E"), then the CJ choice from Scale. An
                            // unknown SenseType sends no type command.
                            this.MeasureInitializeCommand(this.MFCObj.TC);

                            if (Test.SenseType == "TC J")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.TCJ);
                                Thread.Sleep(1000);
                            }
                            else if (Test.SenseType == "TC K")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.TCK);
                                Thread.Sleep(1000);
                            }
                            else if (Test.SenseType == "TC R")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.TCR);
                                Thread.Sleep(1000);
                            }
                            else if (Test.SenseType == "TC S")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.TCS);
                                Thread.Sleep(1000);
                            }
                            else if (Test.SenseType == "TC B")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.TCB);
                                Thread.Sleep(1000);
                            }
                            else if (Test.SenseType == "TC N")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.TCN);
                                Thread.Sleep(1000);
                            }
                            else if (Test.SenseType == "TC T")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.TCT);
                                Thread.Sleep(1000);
                            }
                            else if (Test.SenseType == "TC E")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.TCE);
                                Thread.Sleep(1000);
                            }

                            // Here Scale holds "Internal" or "External" and picks CJInternal or
                            // CJExternal. Any other value ends the path after the type command.
                            // When SenseType matched nothing but Scale did, the 1000 ms before the
                            // CJ command is the only gap after TC.
                            if (Test.Scale == "Internal")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.CJInternal);
                                Thread.Sleep(1000);
                            }
                            else if (Test.Scale == "External")
                            {
                                Thread.Sleep(1000);
                                this.MeasureInitializeCommand(this.MFCObj.CJExternal);
                                Thread.Sleep(1000);
                            }
                        }
                       else if (Test.InstCode == "ITOP" || Test.InstCode == "VTOP")
                        {
                                
                                // Menu2 is sent for every unit in this list. Only some of the
                                // listed units (mbar, bar, atm, kg/cm2, mH2o, psi, inHg, ftH2o, Kpa,
                                // inH2o, mmHg, cmH2o, mmH2o, Pa) have a unit command below. Units
                                // such as "torr" or "Hpa" get Menu2 and the zero prompt but no
                                // unit selection.
                                if (Test.OPUnit == "bar" ||
                                  Test.OPUnit == "mbar" ||
                                  Test.OPUnit == "atm" ||
                                  Test.OPUnit == "Pa" ||
                                  Test.OPUnit == "Hpa" ||
                                  Test.OPUnit == "Kpa" ||
                                  Test.OPUnit == "Mpa" ||
                                  Test.OPUnit == "kg/cm2" ||
                                  Test.OPUnit == "kg/m2" ||
                                  Test.OPUnit == "psi" ||
                                  Test.OPUnit == "mmHg" ||
                                  Test.OPUnit == "cmHg" ||
                                  Test.OPUnit == "mHg" ||
                                  Test.OPUnit == "mmH2o" ||
                                  Test.OPUnit == "cmH2o" ||
                                  Test.OPUnit == "mH2o" ||
                                  Test.OPUnit == "torr" ||
                                  Test.OPUnit == "lb/ft2" ||
                                  Test.OPUnit == "inHg" ||
                                  Test.OPUnit == "inH2o" ||
                                  Test.OPUnit == "inH2o4" ||
                                  Test.OPUnit == "ftH2o" ||
                                  Test.OPUnit == "ftH2o4")

                                {

                                    // Menu2 and the unit command are sent through
                                    // SourceInitializeCommand even though this is the measure
                                    // switch, and the unit comes from OPUnit. This chain matches
                                    // "Kpa", not "KPa".
                                    this.SourceInitializeCommand(this.MFCObj.Menu2);
                                           Thread.Sleep(750);
                                           if (Test.OPUnit == "mbar")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.mbar);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "bar")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.bar);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "atm")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.atm);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "kg/cm2")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.kgcm2);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "mH2o")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.mH2o);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "psi")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.psi);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "inHg")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.inHg);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "ftH2o")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.ftH2o);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "Kpa")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.Kpa);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "inH2o")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.inH2o);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "mmHg")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.mmHg);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "mbar")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.mbar);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "cmH2o")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.cmH2o);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "mmH2o")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.mmH2o);
                                               Thread.Sleep(750);
                                           }

                                           else if (Test.OPUnit == "Pa")
                                           {
                                               this.SourceInitializeCommand(this.MFCObj.Pa);
                                               Thread.Sleep(750);
                                           }

                                        // The prompt sits inside the unit-list check, so OPUnit
                                        // values outside that list, such as "mA" or "V", skip both
                                        // Menu2 and the prompt. Yes sends MFCObj.ZERO through
                                        // SourceInitializeCommand and waits 3000 ms.
                                        MessageBoxResult res11 = System.Windows.MessageBox.Show("Do you Want to adjust ZERO Span", "Calman", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                                        if (res11 == MessageBoxResult.Yes)
                                        {
                                            this.SourceInitializeCommand(this.MFCObj.ZERO);
                                            Thread.Sleep(3000);
                                        }


                                }
                        }

                       

                        break;
                    // AOIP measure setup goes to AssignMeasureAOIP. MCS-XV-DT and PCON both
                    // measure through AssignMaseurePresys, although their source setups above
                    // differ.
                    case "AOIP":
                        this.AssignMeasureAOIP();
                         break;
                    case "MCS-XV-DT":
                        this.AssignMaseurePresys();
                        break;
                    case "PCON":
                        this.AssignMaseurePresys();
                        break;
                    // AGILENT matches a case but sends no command and opens no session.
                    case "AGILENT":
                        break;
                    case "N6581":
                        // Opens the VISA resource at VISA_ADDRESS and stores it in the shared
                        // session and formattedIO fields, replacing what they held. The as cast
                        // yields null when the opened resource is not message-based. No command is
                        // sent to the device in this branch.
                        session = Ivi.Visa.GlobalResourceManager.Open(VISA_ADDRESS) as IMessageBasedSession;
                        formattedIO = new MessageBasedFormattedIO(session);


                        break;

                }
            
        }
        /// <summary>
        /// Always sends Rst, Cls and Rem in that order, with 250, 250 and 750 ms pauses (1250 ms in
        /// all), so the mode commands come only after these three. InstCode "TTR" then sets up an
        /// RTD source and "TTC" a TC source. Any other InstCode stops after Rem.
        /// </summary>
        public void AssignSourceAOIP()
        {
            this.SourceInitializeCommand(this.AiopObj.Rst);
            Thread.Sleep(250);
            this.SourceInitializeCommand(this.AiopObj.Cls);
            Thread.Sleep(250);
            this.SourceInitializeCommand(this.AiopObj.Rem);
            Thread.Sleep(750);

            // Sends SourceRTD, then the element chosen by SenseType. "PT 100" uses SourceRTDPT100,
            // while PT 50, 200, 500 and 1000 use the Sense-named commands. Each match adds 750 ms
            // before and after. An unmatched SenseType leaves only SourceRTD sent, and no wiring
            // command is sent on this path.
            if (Test.InstCode == "TTR")
            {
                this.SourceInitializeCommand(this.AiopObj.SourceRTD);
                Thread.Sleep(750);
                if (Test.SenseType == "PT 100")
                {
                    Thread.Sleep(750);
                    this.SourceInitializeCommand(this.AiopObj.SourceRTDPT100);
                    Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 50")
                {
                    Thread.Sleep(750);
                    this.SourceInitializeCommand(this.AiopObj.SenseRTDPT50);
                    Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 200")
                {
                    Thread.Sleep(750);
                    this.SourceInitializeCommand(this.AiopObj.SenseRTDPT200);
                    Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 500")
                {
                    Thread.Sleep(750);
                    this.SourceInitializeCommand(this.AiopObj.SenseRTDPT500);
                    Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 1000")
                {
                    Thread.Sleep(750);
                    this.SourceInitializeCommand(this.AiopObj.SenseRTDPT1000);
                    Thread.Sleep(750);
                }

            }

            else if (Test.InstCode == "TTC")
            {
                //set to TC source mode
                    this.SourceInitializeCommand(this.AiopObj.SenseTCouple);
                    Thread.Sleep(750);

                    // "TC J" through "TC E" each pick a type command wrapped in 750 ms pauses. A
                    // matched type is sent 1500 ms after SenseTCouple: 750 ms after the mode
                    // command plus 750 ms before the type. An unknown SenseType leaves only the TC
                    // mode command sent.
                    if (Test.SenseType == "TC J")
                    {
                        Thread.Sleep(750);
                        this.SourceInitializeCommand(this.AiopObj.SenseTCJ);
                        Thread.Sleep(750);
                    }

                    else if (Test.SenseType == "TC K")
                    {
                        Thread.Sleep(750);
                        this.SourceInitializeCommand(this.AiopObj.SenseTCK);
                        Thread.Sleep(750);
                    }

                    else if (Test.SenseType == "TC R")
                    {
                        Thread.Sleep(750);
                        this.SourceInitializeCommand(this.AiopObj.SenseTCR);
                        Thread.Sleep(750);
                    }

                    else if (Test.SenseType == "TC S")
                    {
                        Thread.Sleep(750);
                        this.SourceInitializeCommand(this.AiopObj.SenseTCS);
                        Thread.Sleep(750);
                    }

                    else if (Test.SenseType == "TC B")
                    {
                        Thread.Sleep(750);
                        this.SourceInitializeCommand(this.AiopObj.SenseTCB);
                        Thread.Sleep(750);
                    }

                    else if (Test.SenseType == "TC N")
                    {
                        Thread.Sleep(750);
                        this.SourceInitializeCommand(this.AiopObj.SenseTCN);
                        Thread.Sleep(750);
                    }

                    else if (Test.SenseType == "TC T")
                    {
                        Thread.Sleep(750);
                        this.SourceInitializeCommand(this.AiopObj.SenseTCT);
                        Thread.Sleep(750);
                    }

                    else if (Test.SenseType == "TC E")
                    {
                        Thread.Sleep(750);
                        this.SourceInitializeCommand(this.AiopObj.SenseTCE);
                        Thread.Sleep(750);
                    }
            }
        }
    }
}
