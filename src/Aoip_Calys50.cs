/*
 * Holds the text of SCPI-style commands and queries for an instrument that both measures and
 * sources signals. Callers read the public string fields and send them. Nearly every string is
 * complete and ends in a line feed, which marks the end of a command. The set-command prefixes
 * instead end in a space with no terminator, so the caller must append a value and the line feed.
 * The class has no methods and keeps no state beyond these strings, so the order of commands is
 * left to the caller.
 */
using System;

namespace Calman
{
    /// <summary>
    /// Every field is an instance field, not a constant, so code must create an object to reach the
    /// strings, and each object builds its own copies.
    /// </summary>
    class Aoip_Calys50
    {
        /// <summary>
        /// Convert.ToChar(10) yields the line-feed character, so Rem is the eight characters
        /// SYST:REM followed by '\n', nine characters in all.
        /// </summary>
        public string Rem = "SYST:REM" + Convert.ToChar(10);
        public string Local = "SYSTem:LOCal" + Convert.ToChar(10);
        /// <summary>
        /// *RST and *CLS are IEEE 488.2 common commands: the first returns the instrument to its
        /// default setup, and the second clears its status registers and error queue.
        /// </summary>
        public string Rst = "*RST" + Convert.ToChar(10);
        public string Cls = "*CLS" + Convert.ToChar(10);
        //Thermocouple temp
        public string SenseTCouple = "SENSe:FUNCtion TCouple" + Convert.ToChar(10);
        /// <summary>
        /// These strings only choose the thermocouple type; SenseTCouple is the string that selects
        /// thermocouple measurement as the active function.
        /// </summary>
        public string SenseTCK = "SENSe:TCouple:TYPE K" + Convert.ToChar(10);
        public string SenseTCT = "SENSe:TCouple:TYPE T" + Convert.ToChar(10);
        public string SenseTCJ = "SENSe:TCouple:TYPE J" + Convert.ToChar(10);
        public string SenseTCE = "SENSe:TCouple:TYPE E" + Convert.ToChar(10);
        public string SenseTCN = "SENSe:TCouple:TYPE N" + Convert.ToChar(10);
        public string SenseTCU = "SENSe:TCouple:TYPE U" + Convert.ToChar(10);
        public string SenseTCL = "SENSe:TCouple:TYPE L" + Convert.ToChar(10);
        public string SenseTCS = "SENSe:TCouple:TYPE S" + Convert.ToChar(10);
        public string SenseTCR = "SENSe:TCouple:TYPE R" + Convert.ToChar(10);
        public string SenseTCB = "SENSe:TCouple:TYPE B" + Convert.ToChar(10);
        public string SenseTCC = "SENSe:TCouple:TYPE C" + Convert.ToChar(10);
        /// <summary>
        /// Each measure query carries the function and type in its own parameters, TC followed by
        /// the letter, so the query names the sensor by itself. The reply has to be read back after
        /// the write.
        /// </summary>
        public string MeasureTCK = "MEAS:TEMP? TC,K" + Convert.ToChar(10);
        public string MeasureTCT = "MEAS:TEMP? TC,T" + Convert.ToChar(10);
        public string MeasureTCJ = "MEAS:TEMP? TC,J" + Convert.ToChar(10);
        public string MeasureTCE = "MEAS:TEMP? TC,E" + Convert.ToChar(10);
        public string MeasureTCN = "MEAS:TEMP? TC,N" + Convert.ToChar(10);
        public string MeasureTCU = "MEAS:TEMP? TC,U" + Convert.ToChar(10);
        public string MeasureTCL = "MEAS:TEMP? TC,L" + Convert.ToChar(10);
        public string MeasureTCS = "MEAS:TEMP? TC,S" + Convert.ToChar(10);
        public string MeasureTCR = "MEAS:TEMP? TC,R" + Convert.ToChar(10);
        public string MeasureTCB = "MEAS:TEMP? TC,B" + Convert.ToChar(10);
        public string MeasureTCC = "MEAS:TEMP? TC,C" + Convert.ToChar(10);
        // RTD Temp
        public string SenseRTD = "SENSe:FUNCtion RTD" + Convert.ToChar(10);
        /// <summary>
        /// The same type names appear in the sense, source and measure groups. Adding a new RTD
        /// type means adding one string to each of the three groups to keep them matching.
        /// </summary>
        public string SenseRTDPT50 = "SENSe:RTD:TYPE PT50" + Convert.ToChar(10);
        public string SenseRTDPT100 = "SENSe:RTD:TYPE PT100" + Convert.ToChar(10);
        public string SenseRTDPT200 = "SENSe:RTD:TYPE PT200" + Convert.ToChar(10);
        public string SenseRTDPT500 = "SENSe:RTD:TYPE PT500" + Convert.ToChar(10);
        public string SenseRTDPT1000 = "SENSe:RTD:TYPE PT1000" + Convert.ToChar(10);
        public string SenseRTDPT100_3916 = "SENSe:RTD:TYPE PT100_3916" + Convert.ToChar(10);
        public string SenseRTDPT100_3926 = "SENSe:RTD:TYPE PT100_3926" + Convert.ToChar(10);
        public string SenseRTDNI100 = "SENSe:RTD:TYPE NI100" + Convert.ToChar(10);
        public string SenseRTDNI120 = "SENSe:RTD:TYPE NI120" + Convert.ToChar(10);
        public string SenseRTDNI1000 = "SENSe:RTD:TYPE NI1000" + Convert.ToChar(10);
        public string SenseRTDCU10 = "SENSe:RTD:TYPE CU10" + Convert.ToChar(10);
        public string SenseRTDCU50 = "SENSe:RTD:TYPE CU50" + Convert.ToChar(10);
        /// <summary>
        /// The SOURce strings set up the simulated output rather than the input. SourceRTD selects
        /// RTD output and the following strings choose its type, while the output value itself is
        /// sent with the SourceRTDw prefix.
        /// </summary>
        public string SourceRTD = "SOURce:FUNCtion RTD" + Convert.ToChar(10);
        public string SourceRTDPT50 = "SOURce:RTD:TYPE PT50" + Convert.ToChar(10);
        public string SourceRTDPT100 = "SOURce:RTD:TYPE PT100" + Convert.ToChar(10);
        public string SourceRTDPT200 = "SOURce:RTD:TYPE PT200" + Convert.ToChar(10);
        public string SourceRTDPT500 = "SOURce:RTD:TYPE PT500" + Convert.ToChar(10);
        public string SourceRTDPT1000 = "SOURce:RTD:TYPE PT1000" + Convert.ToChar(10);
        public string SourceRTDPT100_3916 = "SOURce:RTD:TYPE PT100_3916" + Convert.ToChar(10);
        public string SourceRTDPT100_3926 = "SOURce:RTD:TYPE PT100_3926" + Convert.ToChar(10);
        public string SourceRTDNI100 = "SOURce:RTD:TYPE NI100" + Convert.ToChar(10);
        public string SourceRTDNI120 = "SOURce:RTD:TYPE NI120" + Convert.ToChar(10);
        public string SourceRTDNI1000 = "SOURce:RTD:TYPE NI1000" + Convert.ToChar(10);
        public string SourceRTDCU10 = "SOURce:RTD:TYPE CU10" + Convert.ToChar(10);
        public string SourceRTDCU50 = "SOURce:RTD:TYPE CU50" + Convert.ToChar(10);
        public string MeasureRTDPT50 = "MEAS:TEMP? RTD,PT50" + Convert.ToChar(10);
        public string MeasureRTDPT100 = "MEAS:TEMP? RTD,PT100" + Convert.ToChar(10);
        public string MeasureRTDPT200 = "MEAS:TEMP? RTD,PT200" + Convert.ToChar(10);
        public string MeasureRTDPT500 = "MEAS:TEMP? RTD,PT500" + Convert.ToChar(10);
        public string MeasureRTDPT1000 = "MEAS:TEMP? RTD,PT1000" + Convert.ToChar(10);
        public string MeasureRTDPT100_3916 = "MEAS:TEMP? RTD,PT100_3916" + Convert.ToChar(10);
        public string MeasureRTDPT100_3926 = "MEAS:TEMP? RTD,PT100_3926" + Convert.ToChar(10);
        public string MeasureRTDNI100 = "MEAS:TEMP? RTD,NI100" + Convert.ToChar(10);
        public string MeasureRTDNI120 = "MEAS:TEMP? RTD,NI120" + Convert.ToChar(10);
        public string MeasureRTDNI1000 = "MEAS:TEMP? RTD,NI1000" + Convert.ToChar(10);
        public string MeasureRTDCU10 = "MEAS:TEMP? RTD,CU10" + Convert.ToChar(10);
        public string MeasureRTDCU50 = "MEAS:TEMP? RTD,CU50" + Convert.ToChar(10);
        // Current
        public string SenseCurrent = "SENSe:FUNCtion CURRent" + Convert.ToChar(10);
        /// <summary>
        /// The range is fixed at 50mA in this string, and the supply is turned on by the next one;
        /// any other range needs a separate string.
        /// </summary>
        public string SenseCurrentRange = "SENSe:CURRent:RANGe 50mA" + Convert.ToChar(10);
        public string SenseCurrentSupply = "SENSe:CURRent:SUPPly ON" + Convert.ToChar(10);
        //Set Command
        public string SourceRTDw = "SOURce:RTD ";
        public string SourceTC = "SOURce:TC ";
        public string SourceCurrent = "SOURce:CURR ";
        public string SourceVoltage = "SOURce:VOLT ";
        public string SourceResistance = "SOURce:RES ";
        public string SourceFrequency = "SOURce:FREQ ";
        //Measure Command
        public string MeasureCurrent = "MEAS:CURRent?" + Convert.ToChar(10);
        public string MeasureVoltage = "MEAS:VOLTage?" + Convert.ToChar(10);
        public string MeasureResistance = "MEAS:RES?" + Convert.ToChar(10);
        public string MeasureFrequency = "MEAS:FREQ?" + Convert.ToChar(10);
    }
}
