/*
 * Sends setup command sequences over two serial ports to prepare a source instrument and a
 * measuring instrument for a calibration run, and builds the list of set points. The Assign
 * methods read the shared Test, Master1/Master2 and cb_pressure selections. They pick command
 * strings from PresysObj, AiopObj, MetcalObj or MtcObj and pass each one to
 * SourceInitializeCommand (SourceSerial) or MeasureInitializeCommand (MeasureSerial). Each of
 * these senders opens its port if it is closed, writes one command and closes the port again, so
 * every command is its own open, write and close cycle. Only the source sender reads a reply, and
 * it stores that reply in the shared recieved_data field. AssignSetvaluesAlone turns the Test
 * range, point count and order into evenly spaced, formatted set points in SetV and SetV1 and
 * records the row count in rowc.
 */
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Threading;
using System.IO.Ports;
using System.Threading;
using System.Text;

using System.Windows.Forms;
using System;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Calibration.xaml
    /// </summary>
    /// 
    public partial class Calibration : System.Windows.Window
    {
        /// <summary>
        /// Configures the source port from Test.InstCode and Test.InsDesp by sending a channel
        /// selection, then a pressure channel, then a unit command. Every Thread.Sleep blocks the
        /// calling thread for 750 ms, so a full pressure setup pauses that thread for several
        /// seconds. An InstCode other than GAUGE or PTR sends nothing.
        /// </summary>
        public void AssignSourcePresys()
        {
            // GAUGE branches on the instrument description. A description that matches none of the
            // listed strings sends no command at all.
            if (Test.InstCode == "GAUGE")
            {
                // All four gauge descriptions share one sequence: ChannelSelection1, then the
                // pressure channel, then the unit.
                if (Test.InsDesp == "PRESSURE GAUGE" || Test.InsDesp == "DP GAUGE" || Test.InsDesp == "VACUM GAUGE" || Test.InsDesp == "DRAFT GAUGE")
                {
                    // The sleeps on both sides of each command space it out from the commands
                    // before and after it. Each SourceInitializeCommand call also closes the port
                    // before it returns, so the next call opens it again.
                    System.Threading.Thread.Sleep(750);
                    SourceInitializeCommand(PresysObj.ChannelSelection1);
                    System.Threading.Thread.Sleep(750);

                    // The channel comes from the visible combo box text, not from Test. Any text
                    // other than "CHANNEL 1" or "CHANNEL 2" skips the pressure-channel command,
                    // but the unit command is still sent.
                    if (cb_pressure.Text == "CHANNEL 1")
                    {
                        System.Threading.Thread.Sleep(750);
                        SourceInitializeCommand(PresysObj.ConfigurePressC1);
                        System.Threading.Thread.Sleep(750);
                    }

                    else if (cb_pressure.Text == "CHANNEL 2")
                    {
                        System.Threading.Thread.Sleep(750);
                        SourceInitializeCommand(PresysObj.ConfigurePressC2);
                        System.Threading.Thread.Sleep(750);
                    }

                    // Unit matching uses exact, case-sensitive strings such as "Kpa" and "mH2o". A
                    // unit not in this chain sends no unit command, so the source keeps whatever
                    // unit it already had. Only mbar and bar sleep before sending; every unit
                    // sleeps afterwards.
                    if (Test.IPUnit == "mbar") { System.Threading.Thread.Sleep(750); SourceInitializeCommand(PresysObj.ConfigurePressUnitmbar); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "bar") { System.Threading.Thread.Sleep(750); SourceInitializeCommand(PresysObj.ConfigurePressUnitBar); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "atm") { SourceInitializeCommand(PresysObj.ConfigurePressUnitatm); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "kg/cm2") { SourceInitializeCommand(PresysObj.ConfigurePressUnitkgcm2); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "mH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitmh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "psi") { SourceInitializeCommand(PresysObj.ConfigurePressUnitPsi); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "inHg") { SourceInitializeCommand(PresysObj.ConfigurePressUnitinhg); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "ftH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitfth20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "Kpa") { SourceInitializeCommand(PresysObj.ConfigurePressUnitkpa); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "inH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitinh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "mmHg") { SourceInitializeCommand(PresysObj.ConfigurePressUnitmmhg); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "cmH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitcmh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "mmH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitmmh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "Pa") { SourceInitializeCommand(PresysObj.ConfigurePressUnitpa); System.Threading.Thread.Sleep(750); }
                }

                else if (Test.InsDesp == "VOLTMETER")
                {
                    // The voltmeter accepts only "mV" or "V". Any other unit sends nothing.
                    if (Test.IPUnit == "mV") { System.Threading.Thread.Sleep(750); SourceInitializeCommand(PresysObj.ConfmVol); }
                    else if (Test.IPUnit == "V") { System.Threading.Thread.Sleep(750); SourceInitializeCommand(PresysObj.ConfVol); }
                }

                else if (Test.InsDesp == "AMMETER")
                {
                    // The ammeter and ohm meter cases send a single command with no unit step.
                    System.Threading.Thread.Sleep(750); SourceInitializeCommand(PresysObj.ConfmA);
                }

                else if (Test.InsDesp == "OHM METER")
                {
                    System.Threading.Thread.Sleep(750); SourceInitializeCommand(PresysObj.ConfOhm);
                }
            }

            else if (Test.InstCode == "PTR")
            {
                // When both masters carry the same tag number, the PTR setup selects
                // ChannelSelection2; otherwise it selects ChannelSelection1. Apart from that, both
                // branches send the same channel and unit sequence as the gauge case.
                if (Master1.MasterTagNo == Master2.MasterTagNo)
                {
                    System.Threading.Thread.Sleep(750);
                    SourceInitializeCommand(PresysObj.ChannelSelection2);
                    System.Threading.Thread.Sleep(750);

                    if (cb_pressure.Text == "CHANNEL 1")
                    {
                        System.Threading.Thread.Sleep(750);
                        SourceInitializeCommand(PresysObj.ConfigurePressC1);
                        System.Threading.Thread.Sleep(750);
                    }

                    else if (cb_pressure.Text == "CHANNEL 2")
                    {
                        System.Threading.Thread.Sleep(750);
                        SourceInitializeCommand(PresysObj.ConfigurePressC2);
                        System.Threading.Thread.Sleep(750);
                    }

                    // This is the same unit chain as the gauge case. It must stay in step with the
                    // other two copies when a unit is added.
                    if (Test.IPUnit == "mbar") { System.Threading.Thread.Sleep(750); SourceInitializeCommand(PresysObj.ConfigurePressUnitmbar); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "bar") { System.Threading.Thread.Sleep(750); SourceInitializeCommand(PresysObj.ConfigurePressUnitBar); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "atm") { SourceInitializeCommand(PresysObj.ConfigurePressUnitatm); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "kg/cm2") { SourceInitializeCommand(PresysObj.ConfigurePressUnitkgcm2); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "mH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitmh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "psi") { SourceInitializeCommand(PresysObj.ConfigurePressUnitPsi); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "inHg") { SourceInitializeCommand(PresysObj.ConfigurePressUnitinhg); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "ftH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitfth20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "Kpa") { SourceInitializeCommand(PresysObj.ConfigurePressUnitkpa); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "inH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitinh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "mmHg") { SourceInitializeCommand(PresysObj.ConfigurePressUnitmmhg); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "cmH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitcmh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "mmH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitmmh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "Pa") { SourceInitializeCommand(PresysObj.ConfigurePressUnitpa); System.Threading.Thread.Sleep(750); }
                    
                }

                else
                {
                    // Different master tags fall back to ChannelSelection1, the same selection the
                    // pressure gauges use.
                    System.Threading.Thread.Sleep(750);
                    SourceInitializeCommand(PresysObj.ChannelSelection1);
                    System.Threading.Thread.Sleep(750);

                    if (cb_pressure.Text == "CHANNEL 1")
                    {
                        System.Threading.Thread.Sleep(750);
                        SourceInitializeCommand(PresysObj.ConfigurePressC1);
                        System.Threading.Thread.Sleep(750);
                    }

                    else if (cb_pressure.Text == "CHANNEL 2")
                    {
                        System.Threading.Thread.Sleep(750);
                        SourceInitializeCommand(PresysObj.ConfigurePressC2);
                        System.Threading.Thread.Sleep(750);
                    }

                    if (Test.IPUnit == "mbar") { System.Threading.Thread.Sleep(750); SourceInitializeCommand(PresysObj.ConfigurePressUnitmbar); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "bar") { System.Threading.Thread.Sleep(750); SourceInitializeCommand(PresysObj.ConfigurePressUnitBar); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "atm") { SourceInitializeCommand(PresysObj.ConfigurePressUnitatm); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "kg/cm2") { SourceInitializeCommand(PresysObj.ConfigurePressUnitkgcm2); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "mH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitmh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "psi") { SourceInitializeCommand(PresysObj.ConfigurePressUnitPsi); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "inHg") { SourceInitializeCommand(PresysObj.ConfigurePressUnitinhg); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "ftH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitfth20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "Kpa") { SourceInitializeCommand(PresysObj.ConfigurePressUnitkpa); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "inH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitinh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "mmHg") { SourceInitializeCommand(PresysObj.ConfigurePressUnitmmhg); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "cmH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitcmh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "mmH2o") { SourceInitializeCommand(PresysObj.ConfigurePressUnitmmh20); System.Threading.Thread.Sleep(750); }
                    else if (Test.IPUnit == "Pa") { SourceInitializeCommand(PresysObj.ConfigurePressUnitpa); System.Threading.Thread.Sleep(750); }

                }
            }
        }

        /// <summary>
        /// Sends one measure-mode command to the measure port, only when InstCode is PTR or TTR.
        /// Any other code sends nothing.
        /// </summary>
        public void AssignMaseurePresys()
        {
            // The measure port handles this command, not the source port. MeasureInitializeCommand
            // writes it without reading any reply.
            if (Test.InstCode == "PTR" || Test.InstCode == "TTR")
            {
                System.Threading.Thread.Sleep(750); MeasureInitializeCommand(PresysObj.MeasureMAFCY);
                System.Threading.Thread.Sleep(750);
            }
        }

        /// <summary>
        /// Sets up the measure instrument behind AiopObj. It first sends Rem, then a sensor-family
        /// command, then a sensor-type command chosen from Test.InstCode and Test.SenseType. An
        /// InstCode other than RTD, TC or TTR sends only Rem.
        /// </summary>
        public void AssignMeasureAOIP()
        {

            // Rem always goes first, before any sense selection, and for every InstCode.
            MeasureInitializeCommand(AiopObj.Rem);
            System.Threading.Thread.Sleep(750);
            // The family command (SenseRTD) is sent before the specific type, so the type command
            // follows the family selection.
            if (Test.InstCode == "RTD")
            {
                MeasureInitializeCommand(AiopObj.SenseRTD);
                System.Threading.Thread.Sleep(750);

                // Five RTD types are matched exactly as written, for example "PT 100". An
                // unmatched SenseType leaves only the family command sent.
                if (Test.SenseType == "PT 100")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseRTDPT100);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 50")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseRTDPT50);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 200")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseRTDPT200);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 500")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseRTDPT500);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 1000")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseRTDPT1000);
                    System.Threading.Thread.Sleep(750);
                }
            }

            else if (Test.InstCode == "TC")
            {
                // The thermocouple family is selected first, then one of eight types from "TC J"
                // to "TC E". An unknown type sends no type command.
                MeasureInitializeCommand(AiopObj.SenseTCouple);
                System.Threading.Thread.Sleep(750);

                if (Test.SenseType == "TC J")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseTCJ);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC K")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseTCK);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC R")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseTCR);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC S")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseTCS);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC B")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseTCB);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC N")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseTCN);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC T")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseTCT);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC E")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(AiopObj.SenseTCE);
                    System.Threading.Thread.Sleep(750);
                }
            }

            else if (Test.InstCode == "TTR")
            {
                // Transmitter setup sends three commands in a fixed order: current sensing, then
                // range, then supply.
                System.Threading.Thread.Sleep(750);
                MeasureInitializeCommand(AiopObj.SenseCurrent);
                System.Threading.Thread.Sleep(750);
                MeasureInitializeCommand(AiopObj.SenseCurrentRange);
                System.Threading.Thread.Sleep(750);
                // No sleep follows the last command. A call made right after this method reaches
                // the port without the 750 ms gap.
                MeasureInitializeCommand(AiopObj.SenseCurrentSupply);
            }

          
        }

        /// <summary>
        /// Sets up the measure instrument behind MetcalObj. It opens the output selection page,
        /// then sends the sensor family, the sensor type and a wiring or cold-junction option.
        /// Test.Scale is read as the wire count for RTD and as the cold-junction source for TC.
        /// </summary>
        public void AssignMeasureMETCAL()
        {
            // The output selection page is sent before anything else, for every InstCode,
            // including codes that send nothing more.
            MeasureInitializeCommand(MetcalObj.OutPutSelectionPage);
            System.Threading.Thread.Sleep(750);
            if (Test.InstCode == "RTD")
            {

                // Only the RTD path sets OutputResolution, to two decimals. For example, a reading
                // of 100.456 is shown as "100.46". TC and TTR leave the value as it was.
                OutputResolution = "{0:0.00}";
                MeasureInitializeCommand(MetcalObj.RTD);
                System.Threading.Thread.Sleep(750);

                if (Test.SenseType == "PT 100")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.Pt100);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 200")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.Pt200);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 500")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.Pt500);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "PT 1000")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.Pt1000);
                    System.Threading.Thread.Sleep(750);
                }

                // The wire mode is sent after the RTD type. A Scale other than "4 WIRE" or "3
                // WIRE" sends no wiring command.
                if (Test.Scale == "4 WIRE")
                {
                    MeasureInitializeCommand(MetcalObj.Wire_4);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.Scale == "3 WIRE")
                {
                    MeasureInitializeCommand(MetcalObj.Wire_3);
                    System.Threading.Thread.Sleep(750);
                }
            }

            else if (Test.InstCode == "TC")
            {
                // The thermocouple family is sent first, then the type, then the cold-junction
                // option.
                MeasureInitializeCommand(MetcalObj.TC);
                System.Threading.Thread.Sleep(750);

                if (Test.SenseType == "TC J")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.TCJ);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC K")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.TCK);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC R")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.TCR);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC S")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.TCS);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC B")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.TCB);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC N")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.TCN);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC T")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.TCT);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC E")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.TCE);
                    System.Threading.Thread.Sleep(750);
                }

                // The cold-junction command follows the type. A Scale other than "Internal" or
                // "External" sends none.
                if(Test.Scale == "Internal")
                {
                  
                     System.Threading.Thread.Sleep(750); MeasureInitializeCommand(MetcalObj.CJInternal);
                      System.Threading.Thread.Sleep(750);
                }

                else if (Test.Scale == "External")
                {
                    System.Threading.Thread.Sleep(750);
                    MeasureInitializeCommand(MetcalObj.CJExternal);
                    System.Threading.Thread.Sleep(750);
                }
            }

            else if (Test.InstCode == "TTR")
            {
                // A transmitter needs only the mA measure selection, with no type or option step.
                MeasureInitializeCommand(MetcalObj.MA);
                System.Threading.Thread.Sleep(750);
            }
        }

        /// <summary>
        /// Follows the same order as AssignMeasureMETCAL but uses MtcObj commands: selection page,
        /// sensor family, type, then wiring or cold junction. For RTD only "PT 100" sends a type
        /// command. Other RTD types still get the family and wire commands.
        /// </summary>
        public void AssignMeasureMTC()
        {
            MeasureInitializeCommand(MtcObj.OutPutSelectionPage);
            System.Threading.Thread.Sleep(750);
            if (Test.InstCode == "RTD")
            {
                MeasureInitializeCommand(MtcObj.RTD);
                System.Threading.Thread.Sleep(750);

                // This check is a separate if, not part of an else-if chain, so the wire check
                // below runs whatever SenseType holds.
                if (Test.SenseType == "PT 100")
                {
                    MeasureInitializeCommand(MtcObj.Pt100);
                    System.Threading.Thread.Sleep(750);
                }

                // The wiring choice comes from Test.Scale, the same field the TC branch reads for
                // cold junction.
                if (Test.Scale == "4 WIRE")
                {
                    MeasureInitializeCommand(MtcObj.Wire_4);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.Scale == "3 WIRE")
                {
                    MeasureInitializeCommand(MtcObj.Wire_3);
                    System.Threading.Thread.Sleep(750);
                }
            }

            else if (Test.InstCode == "TC")
            {
                MeasureInitializeCommand(MtcObj.TC);
                System.Threading.Thread.Sleep(750);

                if (Test.SenseType == "TC J")
                {
                    MeasureInitializeCommand(MtcObj.TCJ);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC K")
                {
                    MeasureInitializeCommand(MtcObj.TCK);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC R")
                {
                    MeasureInitializeCommand(MtcObj.TCR);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC S")
                {
                    MeasureInitializeCommand(MtcObj.TCS);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC B")
                {
                    MeasureInitializeCommand(MtcObj.TCB);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC N")
                {
                    MeasureInitializeCommand(MtcObj.TCN);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC T")
                {
                    MeasureInitializeCommand(MtcObj.TCT);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.SenseType == "TC E")
                {
                    MeasureInitializeCommand(MtcObj.TCE);
                    System.Threading.Thread.Sleep(750);
                }

                // The cold-junction option is sent last, after the type command.
                if(Test.Scale == "Internal")
                {
                    System.Threading.Thread.Sleep(750); MeasureInitializeCommand(MtcObj.CJInternal);
                    System.Threading.Thread.Sleep(750);
                }

                else if (Test.Scale == "External")
                {
                    System.Threading.Thread.Sleep(750); MeasureInitializeCommand(MtcObj.CJExternal);
                    System.Threading.Thread.Sleep(750);
                }
            }

            else if (Test.InstCode == "TTR") { MeasureInitializeCommand(MtcObj.MA); }
        }

        /// <summary>
        /// Writes one command to the source port and tries to capture its reply in recieved_data.
        /// The port is closed when the method finishes, both on success and after an error. Open
        /// sits outside the try, so a failure to open is not caught here and reaches the caller.
        /// </summary>
        private void SourceInitializeCommand(string data)
        {
            // Counts the passes that got no reply; the limit check below uses it.
            int count = 0;
            if (!SourceSerial.IsOpen)
                SourceSerial.Open();

            try
            {
                // The command is sent again on every pass until some bytes are waiting to be read.
                // The METCAL 40+ check below leaves the loop without a reply, and after ten resends
                // with no reply the loop gives up with recieved_data empty.
                while (true)
                {
                    // MPC and METCAL sources get the whole string in one write followed by a 1 s
                    // wait. Other sources get the string one ASCII byte at a time, 10 ms apart,
                    // with no wait after the last byte.
                    if (SourceCode == "MPC" || SourceCode == "METCAL")
                    {
                        SourceSerial.Write(data);
                        System.Threading.Thread.Sleep(1000);
                    }
                    else
                    {
                        // Encoding.ASCII turns any character outside ASCII into '?', so commands
                        // are expected to be plain ASCII.
                        byte[] temp = Encoding.ASCII.GetBytes(data);

                        foreach (byte c in temp)
                        {
                            byte[] cm = { c };

                            SourceSerial.Write(cm, 0, 1);
                            Thread.Sleep(10);
                        }
                    }
                    // This match is case-sensitive: "Metcal" differs from the "METCAL" tested
                    // above. When it matches, the loop ends after one send, without reading a
                    // reply, and recieved_data keeps its earlier value.
                    if (Test.Ipmtagno == "METCAL 40+" && SourceCode != "Metcal")
                    {
                        break;
                    }

                    // Only the bytes already buffered at this moment are taken. A reply that is
                    // still arriving can be split, and the rest stays in the buffer.
                    if (SourceSerial.BytesToRead > 0)
                    {
                        int data_length = SourceSerial.BytesToRead;

                        byte[] buffer = new byte[data_length];

                        SourceSerial.Read(buffer, 0, data_length);

                        // The reply is decoded as UTF-8 even though the command was encoded as
                        // ASCII. recieved_data is shared, so every call replaces the previous
                        // reply.
                        recieved_data = System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                        break;
                    }
                    // The count check comes after the read, and count starts at 0. The command is
                    // therefore sent up to 11 times: for example, the pass with count 10 sends,
                    // finds nothing and stops.
                    if (count == 10)
                    {
                        recieved_data = "";
                        break;
                    }
                    count++;

                }
                // The port is closed after every command, so the next call opens it again.
                SourceSerial.Close();
            }
            catch (Exception e)
            {
                // A serial error is reported in a message box and not rethrown, so the calling
                // Assign method keeps sending the commands that follow.
                SourceSerial.Close();
                System.Windows.MessageBox.Show(e.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }


        }

        /// <summary>
        /// Writes one command to the measure port and does not read anything back. Any bytes the
        /// instrument sends are discarded before the port closes.
        /// </summary>
        private void MeasureInitializeCommand(string data)
        {
            // The open happens before the try, so an open failure reaches the caller instead of
            // the message box below.
            if (!MeasureSerial.IsOpen)
                MeasureSerial.Open();

            try
            {
                // Only MCS-XV-DT gets WriteLine, which appends the port's NewLine string. Every
                // other measure device gets the raw bytes with no terminator added.
                if (MeasuerCode == "MCS-XV-DT")
                {
                    MeasureSerial.WriteLine(data);
                    System.Threading.Thread.Sleep(750);
                }

                else
                {
                    // Each byte is written on its own with a 10 ms gap, the same pacing the source
                    // port uses.
                    byte[] temp = Encoding.ASCII.GetBytes(data);

                    foreach (byte c in temp)
                    {
                        byte[] cm = { c };

                        MeasureSerial.Write(cm, 0, 1);

                        Thread.Sleep(10);
                    }
                }

                // DTR and RTS are lowered before closing, and both buffers are cleared. Any reply
                // that has arrived by now is dropped and never reaches later calls.
                MeasureSerial.DtrEnable = false;
                MeasureSerial.RtsEnable = false;
                MeasureSerial.DiscardInBuffer();
                MeasureSerial.DiscardOutBuffer();

                // The port is closed after each command, so every call in an Assign sequence opens
                // it again.
                MeasureSerial.Close();
            }
            catch (Exception e)
            {
                MeasureSerial.Close();
                System.Windows.MessageBox.Show(e.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Builds cp evenly spaced set points between Test.LoCal and Test.HiCal, formatted with
        /// InputResolution and keyed from 1. CalOrder "BOTH" also adds a downward pass in SetV1. An
        /// unknown CalOrder clears both lists and leaves rowc unchanged.
        /// </summary>
        private void AssignSetvaluesAlone()
        {
            int cp, i, j, k;
            double lo = Test.LoCal;
            double ho = Test.HiCal;
            double step;
            double point = Test.LoCal;
            // The point count comes from Test.NoOfPonits.
            cp = Test.NoOfPonits;

            // Example: LoCal 0, HiCal 100 and cp 5 give step 25. With cp 1 this divides by zero in
            // double arithmetic, but only the first point is ever stored, so step is never used in
            // a stored value.
            step = (ho - lo) / (cp - 1);

            // Both lists are cleared first, so rows from an earlier run never carry over.
            SetV.Clear(); SetV1.Clear();

            if (Test.CalOrder == "ASCENDING")
            {
                for (i = 0; i < cp; i++)
                {
                    // Each point is found by adding step to the previous one instead of computing
                    // lo + i*step, so rounding error can build up. The format string hides it at
                    // the shown precision. Example: 0, 25, 50, 75, 100.
                    SetV.Add(i + 1, String.Format(InputResolution, point));

                    point = point + step;
                }

                // rowc is set before BindGrid runs in this branch.
                rowc = SetV.Count;

                BindGrid();
            }


            else if (Test.CalOrder == "DESCENDING")
            {
                // The descending pass starts at HiCal and subtracts step. Example: 100, 75, 50,
                // 25, 0.
                point = Test.HiCal;

                for (j = 0; j < cp; j++)
                {
                    SetV.Add(j + 1, String.Format(InputResolution, point));

                    point = point - step;
                }

                rowc = SetV.Count;

                BindGrid();
            }

            else if (Test.CalOrder == "BOTH")
            {
                // The first pass of BOTH is identical to ASCENDING and fills SetV from LoCal up to
                // HiCal.
                for (k = 0; k < cp; k++)
                {
                    SetV.Add(k + 1, String.Format(InputResolution, point));

                    point = point + step;
                }
                // The return pass starts one step below HiCal so the top point is not listed
                // twice. Example: SetV1 gets 75, 50, 25, 0.
                point = Test.HiCal - step;

                // This loop runs cp - 1 times, so with cp 1 the return pass adds nothing.
                for (int L = 0; L < cp - 1; L++)
                {
                    SetV1.Add(L + 1, String.Format(InputResolution, point));

                    point = point - step;
                }

                // In this branch BindGrid runs before rowc is updated, unlike the other two
                // branches.
                BindGrid();

                // The total counts both passes. Example: 5 + 4 gives rowc 9.
                rowc = SetV.Count + SetV1.Count;
            }
        }
    }
}
