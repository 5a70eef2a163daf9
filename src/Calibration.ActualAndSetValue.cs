/*
 * Reads the measured value from a chosen calibrator, drives a source to a set point, and talks to
 * a register-based device over the same serial port. Actual_Value picks a branch by MeasuerCode
 * and asks Measure_Read_Commnd for a reading, which arrives in the shared recieved_data string;
 * one meter is read through a VISA session instead. It parses a number into ActualValue and posts
 * it to txt_Act through the dispatcher. Set_SetValue builds a device-specific set command and
 * hands it to Source_Set_Command, which opens SourceSerial, writes, may read the reply into
 * recieved_data and closes the port, then posts the value to txt_Set. The register methods build
 * eight-byte Modbus RTU frames with a CRC-16 trailer, send them on SourceSerial and wait for the
 * reply by spinning on BytesToRead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Windows.Threading;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using Ivi.Visa;
using Ivi.Visa.FormattedIO;
using System.Data.SqlTypes;
using Ivi;


namespace Calman
{
    /// <summary>
    /// Interaction logic for Calibration.xaml
    /// </summary>
    



    public partial class Calibration : Window
    {
        #region ReadActualValue

        /// <summary>
        /// The branches are separate if blocks keyed on distinct MeasuerCode strings, so at most
        /// one runs and an unknown code does nothing. A parse that succeeds overwrites ActualValue;
        /// one that fails or is skipped leaves the previous value. Text box updates go through
        /// Dispatcher.BeginInvoke, so this method can run from a worker thread; the updates are
        /// queued and need not be done before it returns.
        /// </summary>
        public void Actual_Value()
        {
            try
            {
                #region MFC
                if (MeasuerCode == "MFC")
                {
                    int Len;
                    // InstCode picks the read command, and the reply is expected in recieved_data
                    // once Measure_Read_Commnd returns. An unmatched code sends nothing, so the
                    // parse below works on whatever recieved_data already held.
                    switch (Test.InstCode)
                    {
                        case "TC":
                            {
                                Measure_Read_Commnd(MFCObj.TCREAD, 10);
                                break;
                            }
                        case "RTD":
                            {
                                Measure_Read_Commnd(MFCObj.RTDREAD, 10);
                                break;
                            }
                        case "PTR":
                            {
                                Measure_Read_Commnd(MFCObj.MAREAD, 10);
                                break;
                            }
                        case "TTR":
                            {
                                Measure_Read_Commnd(MFCObj.MAREAD, 10);
                                break;
                            }
                        case "ITOP":
                            {
                                Measure_Read_Commnd(MFCObj.PressureRead, 10);
                                break;
                            }
                        case "VTOP":
                            {
                                Measure_Read_Commnd(MFCObj.PressureRead, 10);
                                break;
                            }
                        default:
                            break;
                    }

                    // Pressure replies carry the number after a 'D' marker: the single digit right
                    // after it is the length and the value follows. For "D512.34" the length is 5
                    // and the value is 12.34. No pattern check is made here, so a non-numeric
                    // value throws and ends in the catch.
                    if (Test.InstCode == "ITOP" || Test.InstCode == "VTOP")
                    {
                        int l = recieved_data.IndexOf('D');
                        if (l != -1)
                        {
                            Len = Convert.ToInt32(recieved_data.Substring(l + 1, 1));
                            ActualValue = Convert.ToDouble(recieved_data.Substring(l + 2, Len));
                           
                            txt_Act.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue), ActualValue);
                        }
                    }
                    else
                    {
                        if (recieved_data != "" || recieved_data != null)
                        {
                            int k = recieved_data.IndexOf('B');
                            if (k != -1)
                            {
                                // Other replies use a 'B' marker with one character between it and
                                // the length digit. If 'B' is at index 0 and index 2 holds '4',
                                // the four characters from index 3, such as "12.5", are the value.
                                // A Substring that runs past the end of the reply throws and is
                                // caught below.
                                Len = Convert.ToInt32(recieved_data.Substring(k + 2, 1));
                                String tmp = recieved_data.Substring(k + 3, Len);
                                // The pattern accepts an optional leading minus, digits and one
                                // optional decimal point, ending in a digit, so "-0.5" and ".5"
                                // pass but "1e3", "+2" and "5." do not. On a miss, ActualValue and
                                // the text box are left unchanged.
                                Regex rx = new Regex(@"^-?[0-9]*\.?[0-9]+$");
                                Match m = rx.Match(tmp);
                                if (m.Success)
                                {
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(k + 3, Len));
                                    txt_Act.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue), ActualValue);
                                }
                               
                            }
                        }
                    }
                     
                   
                }
                #endregion MFC

                #region MPC
                // Pressure instruments are read from the first display line and others from the
                // second; both replies carry an 'R' marker, a length digit and the value.
                if (MeasuerCode == "MPC")
                {
                    if (Test.InstCode == "ITOP" || Test.InstCode == "VTOP")
                    {
                        Measure_Read_Commnd(PPCOBJ.ReadFirstline, 10);
                        if (recieved_data != "" || recieved_data != null)
                        {
                            int l = recieved_data.IndexOf('R');
                            if (l != -1)
                            {
                                // The length is one character, so a value is at most nine
                                // characters: for "R512.34" the length is 5 and the five
                                // characters from index 2 give "12.34". NUL characters are
                                // stripped before the pattern check, so padding does not make a
                                // valid number fail.
                                int Len = Convert.ToInt32(recieved_data.Substring(l + 1, 1));
                                String tmp = recieved_data.Substring(l + 2, Len);
                                tmp = tmp.Replace("\0", "");
                                Regex rx = new Regex(@"^-?[0-9]*\.?[0-9]+$");
                                Match m = rx.Match(tmp);
                                if (m.Success)
                                {
                                    ActualValue = Convert.ToDouble(tmp);
                                    txt_Act.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue), ActualValue);
                                }
                            }
                        }
                    }
                    else
                    {
                        Measure_Read_Commnd(PPCOBJ.ReadSecondline, 10);
                        if (recieved_data != "" || recieved_data != null)
                        {
                            int l = recieved_data.IndexOf('R');
                            if (l != -1)
                            {
                                int Len = Convert.ToInt32(recieved_data.Substring(l + 1, 1));
                                // This reading takes two characters fewer than the length digit
                                // says: with 'R' at index 0 and '7' at index 1, only the five
                                // characters from index 2 are used.
                                String tmp = recieved_data.Substring(l + 2, Len-2);
                                tmp = tmp.Replace("\0", "");
                                Regex rx = new Regex(@"^-?[0-9]*\.?[0-9]+$");
                                Match m = rx.Match(tmp);
                                if (m.Success)
                                {
                                    ActualValue = Convert.ToDouble(tmp);
                                    txt_Act.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue), ActualValue);
                                }
                            }
                        }
                    }
                }
                #endregion MPC

                #region MTC
                // Replies use the same 'B'-marker layout as the MFC branch, with NULs stripped
                // before the pattern check. An InstCode other than TC, RTD or TTR sends no command
                // and the parse runs on the earlier recieved_data.
                if (MeasuerCode == "MTC")
                {
                    switch (Test.InstCode)
                    {
                        case "TC":
                            {
                                Measure_Read_Commnd(MtcObj.Read_Output_TC, 11);
                                break;
                            }
                        case "RTD":
                            {
                                Measure_Read_Commnd(MtcObj.Read_Output_RTD, 11);
                                break;
                            }
                        case "TTR":
                            {
                                Measure_Read_Commnd(MtcObj.Read_Output_MA, 11);
                                break;
                            }
                    }
                    if (recieved_data != "")
                    {
                        int l = recieved_data.IndexOf('B');
                        if (l != -1)
                        {
                            int Len = Convert.ToInt32(recieved_data.Substring(l + 2, 1));
                            string tmp = recieved_data.Substring(l + 3, Len);
                            tmp = tmp.Replace("\0", "");
                            Regex rx = new Regex(@"^-?[0-9]*\.?[0-9]+$");
                            Match m = rx.Match(tmp);
                            if (m.Success)
                            {
                                ActualValue = Convert.ToDouble(tmp);
                                txt_Act.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue), ActualValue);
                            }
                        }
                    }                 
                    
                }


                #endregion MTC

                #region METCAL
                if (MeasuerCode == "METCAL")
                {
                    switch (Test.InstCode)
                    {
                        case "TC":
                            {
                                Measure_Read_Commnd(MetcalObj.Read_Output_TC, 11);
                                break;
                            }
                        case "RTD":
                            {
                                Measure_Read_Commnd(MetcalObj.Read_Output_RTD, 11);
                                break;
                            }
                        case "TTR":
                            {
                                Measure_Read_Commnd(MetcalObj.Read_Output_MA, 11);
                                break;
                            }
                    }
                    if (recieved_data != "")
                    {
                        int l = recieved_data.IndexOf('B');
                        if (l != -1)
                        {
                            int Len = Convert.ToInt32(recieved_data.Substring(l + 2, 1));
                            ActualValue = Convert.ToDouble(recieved_data.Substring(l + 3, Len));
                            txt_Act.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue), ActualValue);
                        }
                    }
                }
              
               #endregion METCAL

                #region AOIP
                // The TC and RTD cases pick a measure command by the exact sensor type text; a
                // sense type that is not listed sends nothing and leaves ActualValue as it was.
                if (MeasuerCode == "AOIP")
                {
                    int index;
                    switch (Test.InstCode)
                    {
                        case "TC":
                            {
                                if (Test.SenseType == "TC K")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureTCK, 9);
                                    // The value is everything before the first comma except the
                                    // last character before it: for "12.5X,..." the comma is at 5
                                    // and Substring(0, 4) gives "12.5". With no comma, IndexOf
                                    // returns -1, the length becomes -2 and Substring throws into
                                    // the catch.
                                    index = recieved_data.IndexOf(',');
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                }
                                else if (Test.SenseType == "TC J")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureTCJ, 9);
                                    index = recieved_data.IndexOf(',');
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));

                                }
                                else if (Test.SenseType == "TC R")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureTCR, 9);
                                    index = recieved_data.IndexOf(',');
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                }
                                else if (Test.SenseType == "TC S")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureTCS, 9);
                                    index = recieved_data.IndexOf(',');
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                }
                                else if (Test.SenseType == "TC B")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureTCB, 9);
                                    index = recieved_data.IndexOf(',');
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                }
                                else if (Test.SenseType == "TC N")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureTCN, 9);
                                    index = recieved_data.IndexOf(',');

                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                }
                                else if (Test.SenseType == "TC T")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureTCT, 9);
                                    index = recieved_data.IndexOf(',');
                                   
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                }
                                else if (Test.SenseType == "TC E")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureTCE, 9); 
                                    index = recieved_data.IndexOf(',');
                                    
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                }
                                break;
                            }
                        case "RTD":
                            {
                                if (Test.SenseType == "PT 100")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureRTDPT100, 9);
                                    index = recieved_data.IndexOf(',');
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                    
                                }
                                else if (Test.SenseType == "PT 50")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureRTDPT50, 9);
                                    index = recieved_data.IndexOf(',');
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                    
                                }
                                
                                else if (Test.SenseType == "PT 200")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureRTDPT200, 9);
                                    index = recieved_data.IndexOf(',');
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                }
                                else if (Test.SenseType == "PT 500")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureRTDPT500, 9);
                                    index = recieved_data.IndexOf(',');
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                    
                                }
                                else if (Test.SenseType == "PT 1000")
                                {
                                    Measure_Read_Commnd(AiopObj.MeasureRTDPT1000, 9);
                                    index = recieved_data.IndexOf(',');
                                    ActualValue = Convert.ToDouble(recieved_data.Substring(0, index - 1));
                                    
                                }

                                break;
                            }
                        case "TTR":
                            {
                                Measure_Read_Commnd(AiopObj.MeasureCurrent, 7);
                                break;
                            }
                    }
                    // The display is posted whenever a reply is present, with whatever ActualValue
                    // holds at that point.
                    if (recieved_data!="")
                    {
                        txt_Act.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue), ActualValue);
                    }
                }
                #endregion AIOP

                #region PRESYS
                // For PTR, channel 1 is configured before reading; other codes send the read
                // command itself as the set-up step.
                if (MeasuerCode == "MCS-XV-DT")
                {
                    switch (Test.InstCode)
                    {
                        case "PTR":
                            {
                                MeasureInitializeCommand(PresysObj.ConfigureCH1);
                                Measure_Read_Commnd(PresysObj.Read, 3);
                                break;
                            }
                        default:
                            {
                                MeasureInitializeCommand(PresysObj.Read);
                                Measure_Read_Commnd(PresysObj.Read, 3);
                                break;
                            }
                    }
                    if (recieved_data != "")
                    {
                        // The reply is a number, a space and a unit, and the number is the text
                        // before the first space: for "4.0012 mA" the space is at 6 and
                        // ActualValue becomes 4.0012. recieved_data itself is cut down to that
                        // number.
                        int l = recieved_data.IndexOf(' ');
                        if (l != -1)
                        {
                            string unit = recieved_data.Substring(l, recieved_data.Length - l);
                            if (unit != "")
                            {
                                // The character just before the space goes through
                                // Convert.ToInt32, so it must be a digit; a reply such as "5. mA"
                                // throws here and is reported by the catch.
                                int Len = Convert.ToInt32(recieved_data.Substring(l - 1, 1));
                                recieved_data = recieved_data.Substring(0, l);
                                ActualValue = Convert.ToDouble(recieved_data);
                                txt_Act.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue), ActualValue);
                            }
                        }
                    }
                }
                
                #endregion PRESYS

                #region PCON

                // Both cases send the same command, and the reply is parsed exactly as in the
                // preceding branch, including the digit-before-space rule.
                if (MeasuerCode == "PCON")
                {
                    switch (Test.InstCode)
                    {
                        case "PTR":
                            {
                                Measure_Read_Commnd(PresysObj.MeasureMAFCY, 3);
                                break;
                            }
                        default:
                            {
                                Measure_Read_Commnd(PresysObj.MeasureMAFCY, 3);
                                break;
                            }
                    }
                    if (recieved_data != "")
                    {
                        int l = recieved_data.IndexOf(' ');
                        if (l != -1)
                        {
                            string unit = recieved_data.Substring(l, recieved_data.Length - l);
                            if (unit != "")
                            {
                                int Len = Convert.ToInt32(recieved_data.Substring(l - 1, 1));
                                recieved_data = recieved_data.Substring(0, l);
                                ActualValue = Convert.ToDouble(recieved_data);
                                txt_Act.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue), ActualValue);
                            }
                        }
                    }
                }
                #endregion

                #region AGILENT_N6581A

                // This meter is reached through the VISA formatted I/O session, not through
                // Measure_Read_Commnd and recieved_data.
                if (MeasuerCode == "N6581")
                {
                    // For serial and socket resources the termination character is enabled so that
                    // ReadLine returns at the end of the reply line.
                    if (session.ResourceName.Contains("ASRL")||session.ResourceName.Contains("SOCKET"))
                    session.TerminationCharacterEnabled = true;
                    if (Test.OPUnit == "mA")
                    {
                        formattedIO.WriteLine("MEAS:CURR:DC?");
                    }
                    else if (Test.OPUnit == "V")
                    {
                        formattedIO.WriteLine("MEAS:VOLT:AC?");
                    }
                    // The reply is split into a mantissa before 'e' and an exponent between 'e'
                    // and ';'. For "1.5e-3;", l is 3, semicolon is 6, exponent is -3 and the mantissa is "1.5".
                    string data = formattedIO.ReadLine();
                    int l = data.IndexOf('e');
                    int semicolon = data.IndexOf(';');
                    int exponent = Convert.ToInt32(data.Substring(l + 1, semicolon - 1 - l));
                    data = data.Substring(0, l);
                    // Each branch applies the exponent as a power of ten. The meter replies in A, so
                    // for an mA output the value is scaled by a further 10^3: "1.2e-2;" gives 12 mA.
                    double scale = Math.Pow(10, Test.OPUnit == "mA" ? exponent + 3 : exponent);
                    // Only exponents from -5 to 5 assign a new value, and each uses the same
                    // formula. A reply with any other exponent leaves ActualValue as it was, and
                    // that value is still posted below.
                    if (exponent == -5)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;
                        
                    }
                    else if (exponent == -4)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;

                    }
                    else if (exponent == -3)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;

                    }
                    else if (exponent == -2)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;
                        

                    }
                    else if (exponent == -1)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;
                        

                    }
                    else if (exponent == 0)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;
                    }
                    else if (exponent == 1)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;

                    }
                    else if (exponent == 2)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;
                      
                    }
                    else if (exponent == 3)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;
                        

                    }
                    else if (exponent == 4)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;
                       
                    }
                    else if (exponent == 5)
                    {
                        ActualValue = Convert.ToDouble(data) * scale;
                        
                    }
                    txt_Act.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegateAct(UpdateMyDelegateActValue), ActualValue);
                }
                #endregion
                #region AGILENT
                if (MeasuerCode == "AGILENT")
                {
                }
                #endregion AGILENT
            }


            catch (Exception ex)
            {
                // A malformed reply, a missing marker, a Substring past the end or a VISA error
                // ends the read here with a modal error box; ActualValue keeps whatever was last
                // assigned to it.
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
       
        #endregion ReadActualValue

        
        #region Source_Set_Command

        /// <summary>
        /// Sends one command on SourceSerial and, for some sources, stores the reply in
        /// recieved_data for the caller to test; when no reply is read, the field keeps its
        /// previous content. Once the try is entered, the port is closed before returning, so each
        /// call is a full open-write-close cycle.
        /// </summary>
        public void Source_Set_Command(string data)
        {
            int timeout = 0;
            // An exception from Open is outside the try, so it reaches the caller with no message
            // box and without clearing recieved_data.
            if (!SourceSerial.IsOpen)
            {
                SourceSerial.Open();
            }
            try
            {
                // These sources get the text through WriteLine, which adds the port's line
                // terminator, followed by a one-second pause. No reply is read, so recieved_data
                // is left as it was.
                if (SourceCode == "MCS-XV-DT" || SourceCode == "PCON")
                {
                    Thread.Sleep(100);
                    SourceSerial.WriteLine(data);
                    Thread.Sleep(1000);
                }
                
                #region metcal
                else if (SourceCode == "METCAL")
                {
                    // The 500 ms pause lets the reply start arriving. The loop then spins until
                    // more than three bytes are buffered or 100000 passes have counted; the limit
                    // is a count of loop passes, not a time.
                    Thread.Sleep(100);
                    SourceSerial.WriteLine(data);
                    System.Threading.Thread.Sleep(500);
                    while (SourceSerial.BytesToRead <= 3)
                    {
                        if (timeout == 100000)
                        {
                            recieved_data = "";
                            break;
                        }
                        timeout++;
                    }

                    // Whatever has arrived is read and decoded as UTF-8 into recieved_data. This
                    // includes one to three bytes left after a timeout, which then replace the
                    // empty string set in the loop.
                    if (SourceSerial.BytesToRead > 0)
                    {
                        int rx_count = SourceSerial.BytesToRead;
                        byte[] buffer = new byte[rx_count];
                        SourceSerial.Read(buffer, 0, rx_count);
                        recieved_data = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                    }
                }
                #endregion

                #region MFC 
                else if (SourceCode == "MFC")
                {
                    // Same write, wait and read steps as the METCAL branch.
                    System.Threading.Thread.Sleep(100);
                    SourceSerial.WriteLine(data);
                    System.Threading.Thread.Sleep(500);
                    while (SourceSerial.BytesToRead <= 3)
                    {
                        if (timeout == 100000)
                        {
                            recieved_data = "";
                            break;
                        }
                        timeout++;
                    }

                    if (SourceSerial.BytesToRead > 0)
                    {
                        int rx_count = SourceSerial.BytesToRead;
                        byte[] buffer = new byte[rx_count];
                        SourceSerial.Read(buffer, 0, rx_count);
                        recieved_data = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                    }
                }
                #endregion
                #region others
                else
                {
                    // Other sources get the command one ASCII byte at a time, 10 ms apart, with no
                    // terminator added, so any line ending must already be in data. Characters
                    // outside ASCII are sent as '?'.
                    byte[] tmp;
                    tmp = Encoding.ASCII.GetBytes(data);
                    foreach (byte t in tmp)
                    {
                        byte[] tmp1 = new byte[] { t };
                        SourceSerial.Write(tmp1, 0, 1);
                        System.Threading.Thread.Sleep(10);
                    }

                    System.Threading.Thread.Sleep(10);
                    
                    // AOIP replies are not read here, so for that source recieved_data keeps its
                    // earlier content; other sources use the same wait-and-read steps as above.
                    if (SourceCode != "AOIP"&&SourceCode!="MCS-XV-DT")
                    {
                        while (SourceSerial.BytesToRead <= 3)
                        {
                            if (timeout == 100000)
                            {
                                recieved_data = "";
                                break;
                            }
                            timeout++;
                        }
                        if (SourceSerial.BytesToRead > 0)
                        {
                            int rx_count = SourceSerial.BytesToRead;
                            byte[] buffer = new byte[rx_count];
                            SourceSerial.Read(buffer, 0, rx_count);
                            recieved_data = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                        }
                    }
                }
                #endregion
                // DTR and RTS are lowered and both buffers flushed before closing, so reply bytes
                // not yet read are dropped rather than seen by the next call.
                SourceSerial.DtrEnable = false;
                SourceSerial.RtsEnable = false;
                SourceSerial.DiscardInBuffer();
                SourceSerial.DiscardOutBuffer();
                SourceSerial.Close();
            }
            catch (Exception ex)
            {
                // On any failure the port is closed and recieved_data cleared, so callers that
                // test it for an empty string treat the step as having had no reply.
                SourceSerial.Close();
                recieved_data = "";
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion Source_Set_Command

        #region Source_Set
    
        public void Set_SetValue(string Value)
        {
            switch (SourceCode)
            {
                case "MTC":
                    {
                        // The set frame is ":S", the character count of Value in decimal, the
                        // value, then "*": "12.5" gives ":S412.5*", and a value of ten or more
                        // characters puts a two-digit count in the frame. The set value is shown
                        // only if a reply came back.
                        string data = ":S" + Value.Length + Value + "*";
                        Source_Set_Command(data);
                        if (recieved_data != "")
                        {
                            txt_Set.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue), (Convert.ToDouble(Value)));
                        }
                        break;
                    }
                case "METCAL":
                    {
                        string data = ":S" + Value.Length + Value + "*";
                        Source_Set_Command(data);
                        if (recieved_data != "")
                        {
                            txt_Set.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue), (Convert.ToDouble(Value)));
                        }
                        break;
                    }
                // No command is sent for this source; the display depends on recieved_data left by
                // an earlier exchange.
                case "1200HN":
                    {
                        if (recieved_data != "")
                        {
                            txt_Set.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue), (Convert.ToDouble(Value)));
                        }
                        break;
                    }
                case "AOIP":
                    {
                        string data;
                        // The command is the RTD source prefix, the value and a line feed
                        // (character 10). The byte-wise send path in Source_Set_Command adds no
                        // terminator, so this line feed ends the command. Replies are not read for
                        // this source, so the set value is shown without a reply check.
                        data = AiopObj.SourceRTDw + Value + Convert.ToChar(10).ToString();

                        Source_Set_Command(data);
                        txt_Set.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue), (Convert.ToDouble(Value)));

                        break;
                    }
                // Nothing is sent for this source; only the display is updated.
                case "MPC":
                    {
                        txt_Set.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue), (Convert.ToDouble(Value)));
                        break;
                    }
                case "MFC":
                    {
                        // For TTR, the IN command goes out first with a one-second wait before the
                        // ":S" set frame, which is built as in the MTC case. The display is
                        // updated without checking for a reply.
                        if (Test.InstCode == "TTR")
                        {
                            MeasureInitializeCommand(MFCObj.IN);
                            System.Threading.Thread.Sleep(1000);
                        }
                        string data = ":S" + Value.Length + Value + "*";
                        Source_Set_Command(data);
                        txt_Set.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue), (Convert.ToDouble(Value)));
                        break;
                    }
                case "MCS-XV-DT":
                    {
                        // For these instrument descriptions nothing is sent and only the display
                        // changes; each text must match exactly, including case.
                        if (Test.InsDesp == "PRESSURE GAUGE" || Test.InsDesp == "PRESSURE TRANSMITTER" || Test.InsDesp == "DP TRANSMITTER" || Test.InsDesp == "VACUM TRANSMITTER" || Test.InsDesp == "DP GAUGE" || Test.InsDesp == "VACUM GAUGE"||Test.InsDesp=="DRAFT GAUGE")
                        {
                            txt_Set.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue), (Convert.ToDouble(Value)));
                        }
                        else
                        {
                            // The set-point command is sent twice, each time in its own
                            // open-write-close cycle with about 1.1 s of pauses, so this case
                            // takes over two seconds.
                            string data = "SOUR:SPO " + Value;
                            Source_Set_Command(data);
                            Source_Set_Command(data);
                            txt_Set.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue), (Convert.ToDouble(Value)));
                        }
                        break;
                    }
                case "PCON":
                    {
                        // The pressure set point is sent twice in the same way as the preceding
                        // case.
                        string data = "SOUR:PRES " + Value;
                        Source_Set_Command(data);
                        Source_Set_Command(data);
                        txt_Set.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateMyDelegatedelegate(UpdateMyDelegateSetValue), (Convert.ToDouble(Value)));
                        break;
                    }
            }
        }
       
        #endregion Source_Set
        
        #region Senix_Register

        /// <summary>
        /// Writes one register with function 6 and reads any reply only to drop it. Whenever it
        /// returns, the result is "1", whatever the device answered or whether it answered at all.
        /// Unlike ReadHoldingRegisters, it leaves the port open.
        /// </summary>
        public string WriteHoldingRegisters(ushort startAddress, UInt32 SetVal)
        {
            string status = "1";
            int timeout = 0;
            if (!SourceSerial.IsOpen)
            {
                SourceSerial.Open();
            }
            if (SourceSerial.IsOpen)
            {
                // slaveAddress is a field shared with ReadHoldingRegisters.
                byte[] msg = WriteHoldingRegistersMsg(slaveAddress, startAddress, 6, SetVal);
                SourceSerial.Write(msg, 0, msg.Length);
                
                // Spins until at least seven reply bytes are buffered, or gives up after 100000
                // passes as Source_Set_Command does.
                while (SourceSerial.BytesToRead < 7)
                {
                    if (timeout == 100000)
                    {
                        break;
                    }
                    timeout++;
                }
                // After the spin, five or more buffered bytes are read and dropped and the input
                // buffer flushed; fewer stay in the buffer of the still-open port.
                if (SourceSerial.BytesToRead >= 5)
                {
                    byte[] data = new byte[SourceSerial.BytesToRead];
                    SourceSerial.Read(data, 0, SourceSerial.BytesToRead);
                   SourceSerial.DiscardInBuffer();
                }
            }
            return status;
        }
        
        /// <summary>
        /// Builds an eight-byte frame: slave address, function code, a register address fixed at
        /// 0x0002 in bytes 2 and 3, the value high byte then low byte, and the CRC in the last two
        /// bytes. Only the low 16 bits of Setmsg are sent: 0x1234 gives 0x12, 0x34, and 70000
        /// (0x11170) gives 0x11, 0x70.
        /// </summary>
        private byte[] WriteHoldingRegistersMsg(byte slaveAddress, ushort startAddress, byte function, UInt32 Setmsg)
        {
            byte[] msg = new byte[8];
            msg[0] = slaveAddress;
            msg[1] = function;
            msg[2] = 0x00;
            msg[3] = 0x02;
            msg[4] = (byte)(Setmsg >> 8);
            msg[5] = (byte)Setmsg;
            // CalculateCRC skips the last two bytes, which are still zero here, and returns the
            // low byte first, the order Modbus RTU puts on the wire.
            byte[] crc = CalculateCRC(msg);
            msg[msg.Length - 2] = crc[0];
            msg[msg.Length - 1] = crc[1];
            return msg;
        }

        /// <summary>
        /// Computes the reflected CRC-16 used by Modbus RTU, starting at 0xFFFF with polynomial
        /// 0xA001, over every byte but the last two. The caller passes the whole frame with its two
        /// CRC slots included, and gets back two bytes with the low byte at index 0.
        /// </summary>
        private byte[] CalculateCRC(byte[] data)
        {
            UInt16 crcFull = 0xFFFF;
            char crcLSB;
            byte[] CRC = new byte[2];

           
            for (int i = 0; i < data.Length - 2; i++)
            {
                crcFull = (UInt16)(crcFull ^ data[i]);

                // Each of the eight passes shifts the register right one bit and, if the bit
                // shifted out was 1, XORs in 0xA001.
                for (int j = 0; j < 8; j++)
                {
                    crcLSB = (char)(crcFull & 0x1);
                    crcFull = (UInt16)((crcFull >> 1) & 0x7FFF);
                    if (crcLSB == 1)
                        crcFull = (UInt16)(crcFull ^ 0xA001);
                }
            }

            CRC[1] = (byte)((crcFull >> 8) & 0xFF);
            CRC[0] = (byte)(crcFull & 0xFF);
            return CRC;
        }

        /// <summary>
        /// Same layout as the write frame, but bytes 2 and 3 are fixed at 0x0001 and the point
        /// count is in bytes 4 and 5, high byte first; numberOfPoints 1 gives 0x00, 0x01. Only its
        /// low 16 bits are used.
        /// </summary>
        private byte[] ReadHoldingRegistersMsg(byte slaveAddress, ushort startAddress, byte function, UInt32 numberOfPoints)
        {
            byte[] msg = new byte[8];
            msg[0] = slaveAddress;
            msg[1] = function;
            msg[2] = 0x00;

            msg[3] = 0x01;

            msg[4] = (byte)(numberOfPoints >> 8);
            msg[5] = (byte)numberOfPoints;
            byte[] crc = CalculateCRC(msg);
            msg[msg.Length - 2] = crc[0];
            msg[msg.Length - 1] = crc[1];
            return msg;
        }

        /// <summary>
        /// Reads registers with function 3 and returns the first 16-bit word as a double. It
        /// returns 1 if fewer than seven bytes end up buffered. The port is closed at the end.
        /// </summary>
        public double ReadHoldingRegisters(ushort startAddress, UInt32 numberOfPoints)
        {
            double outputvalue = 1;
            int timeout = 0;
            if (!SourceSerial.IsOpen)
            {
                SourceSerial.Open();
            }

            // The lines are lowered and the input buffer flushed before sending, so leftover bytes
            // from an earlier exchange neither count toward the seven-byte wait nor get parsed as
            // this reply.
            SourceSerial.DtrEnable = false;
            SourceSerial.RtsEnable = false;
            SourceSerial.DiscardInBuffer();
            if (SourceSerial.IsOpen)
            {
                byte[] msg = ReadHoldingRegistersMsg(slaveAddress, startAddress, 3, numberOfPoints);
                SourceSerial.Write(msg, 0, msg.Length);
                
                while (SourceSerial.BytesToRead < 7)
                {
                    if (timeout == 100000)
                    {
                        break;
                    }
                    timeout++;
                }

                
                // A reply shorter than seven bytes after the spin is not parsed, and the method
                // returns 1.
                if (SourceSerial.BytesToRead >= 7)
                {
                    
                    byte[] data = new byte[SourceSerial.BytesToRead];
                    SourceSerial.Read(data, 0, SourceSerial.BytesToRead);
                    SourceSerial.DiscardInBuffer();
                    // The payload drops the three header bytes at the front (address, function,
                    // byte count) and the two CRC bytes at the end, so a seven-byte reply leaves
                    // two bytes, one word. Only the first word becomes the result.
                    byte[] payload1 = new byte[data.Length - 5];
                    Array.Copy(data, 3, payload1, 0, payload1.Length);
                    ushort[] word = Word.ByteToUInt16(payload1);

                    outputvalue = Convert.ToDouble(word[0]);
                }
                SourceSerial.DtrEnable = false;
                SourceSerial.RtsEnable = false;
                SourceSerial.DiscardInBuffer();
                SourceSerial.DiscardOutBuffer();
                // The port is closed before returning, whether or not a reply arrived.
                SourceSerial.Close();
            }
            return outputvalue;
        }

        #endregion Senix_Register
    }
}
