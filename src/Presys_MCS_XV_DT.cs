/*
 * Holds command text for a multifunction instrument as public, writable string fields, grouped by
 * task: local or remote control, channel choice, thermocouple and RTD setup, reading, pressure
 * unit selection, and current, voltage and resistance sourcing. Complete commands are sent as they
 * stand. Fragments that end in a space can be appended after a head string such as SourceTC or
 * ConfigureTC to build a longer command. Queries end in a question mark and expect a reply, and
 * the other strings only change instrument state.
 */
using System;

namespace Calman
{
    class Presys_MCS_XV_DT
    {
        public string SysLocal = "SYST:LOC";
        public string SysRemote = "SYST:REM";
        public string MeasurePressure = "SENS:PRES?";
        /// <summary>
        /// These hold the same text as ConfigureCH1 and ConfigureCH2 further down, so either name
        /// sends the identical command.
        /// </summary>
        public string ChannelSelection1 = "CONF:CHAN 1";
        public string ChannelSelection2 = "CONF:CHAN 2";
        // 온도 측정 명령어
        public string MeasureTCK = "SENS:TC:TYPE K ITS-90 INTERNAL C";
        public string MeasureTCT = "SENS:TC:TYPE T ITS-90 INTERNAL C";
        public string MeasureTCJ = "SENS:TC:TYPE J ITS-90 INTERNAL C";
        public string MeasureTCE = "SENS:TC:TYPE E ITS-90 INTERNAL C";
        public string MeasureTCN = "SENS:TC:TYPE N ITS-90 INTERNAL C";
        public string MeasureTCU = "SENS:TC:TYPE U ITS-90 INTERNAL C";
        public string MeasureTCL = "SENS:TC:TYPE L ITS-90 INTERNAL C";
        public string MeasureTCS = "SENS:TC:TYPE S ITS-90 INTERNAL C";
        public string MeasureTCR = "SENS:TC:TYPE R ITS-90 INTERNAL C";
        public string MeasureTCB = "SENS:TC:TYPE B ITS-90 INTERNAL C";
        public string MeasureTCC = "SENS:TC:TYPE C ITS-90 INTERNAL C";

        /// <summary>
        /// The RTD commands differ only in the Pt element, and all of them end with ITS-90 and the
        /// same final argument.
        /// </summary>
        public string MeasureRTDPT50 = "SENS:RTD:TYPE Pt-50 ITS-90 2";
        public string MeasureRTDPT100 = "SENS:RTD:TYPE Pt-100 ITS-90 2";
        public string MeasureRTDPT200 = "SENS:RTD:TYPE Pt-200 ITS-90 2";
        public string MeasureRTDPT500 = "SENS:RTD:TYPE Pt-500 ITS-90 2";
        public string MeasureRTDPT1000 = "SENS:RTD:TYPE Pt-1000 ITS-90 2";

        //출력값 명령어
        public string Read = "READ?";
        public string ReadInput = "READ:INPUT?";
        public string ReadOutput = "READ:OUTPUT?";
        // ********************온도*******************//
        //온도 발생 명령어
        //TC Type
        public string SourceTC = "SOUR:CONF:TC ";    //온도 명령어
        //측정&발생
        // start up config
        public string ConfigureTC = "CONF:TC ";
        public string typej = "TC-J ";
        public string typek = "TC-K ";
        public string typeb = "TC-B ";
        public string typer = "TC-R ";
        public string types = "TC-S ";
        public string typee = "TC-E ";
        public string typen = "TC-N ";
        public string typec = "TC-C ";
        //iteration
        public string typeits90 = "ITS-90 ";
        public string typeipts68 = "IPTS-68 ";
        //setpoint
        public string typeinternal = "INTERNAL ";
        public string typemanuel = "MANUAL ";

        //RTD Type
        public string SourceRTD = "SOUR:CONF:RTD ";
        //측정&발생
        public string ConfigureRTD = "CONF:RTD ";
        public string typept50 = "Pt-50 ";
        public string typept100 = "Pt-100 ";
        public string typept200 = "Pt-200 ";
        public string typerpt500 = "Pt-500 ";
        public string typerpt1000 = "Pt-1000 ";

        //Channle Config
        public string ConfigureCH1 = "CONF:CHAN 1";
        public string ConfigureCH2 = "CONF:CHAN 2";

        // 측정 인가값 종류
        public string ConfigurePressC1 = "CONF:PRES C1";
        public string ConfigurePressC2 = "CONF:PRES C2";

        //압력 발생 단위 명령어
        public string ConfigurePressUnitBar = "CONF:UNIT 11";  //bar
        public string ConfigurePressUnitPsi = "CONF:UNIT 10";  //psi
        public string ConfigurePressUnitmbar = "CONF:UNIT 12"; // mbar
        public string ConfigurePressUnitmpa = "CONF:UNIT 13";  //mpa
        public string ConfigurePressUnitkpa = "CONF:UNIT 14";  //kpa
        public string ConfigurePressUnitpa = "CONF:UNIT 15";   //pa
        public string ConfigurePressUnitatm = "CONF:UNIT 16";  //atm
        public string ConfigurePressUnitat = "CONF:UNIT 17";   //시스템 사용 x
        public string ConfigurePressUnitmmh20 = "CONF:UNIT 18";    //mmH20
        public string ConfigurePressUnitcmh20 = "CONF:UNIT 110";   //cmH20
        public string ConfigurePressUnitmh20 = "CONF:UNIT 112";    //mH20
        public string ConfigurePressUnitfth20 = "CONF:UNIT 114";   //ftH2O
        public string ConfigurePressUnitinh20 = "CONF:UNIT 116";   //inH2o
        public string ConfigurePressUnittorr = "CONF:UNIT 119";    //torr
        public string ConfigurePressUnitmmhg = "CONF:UNIT 120";    //mmHg
        public string ConfigurePressUnitcmhg = "CONF:UNIT 122";    //cmHg
        public string ConfigurePressUnitinhg = "CONF:UNIT 124"; //inHg
        public string ConfigurePressUnitgfcm2 = "CONF:UNIT 127";   // 시스템 사용 x
        public string ConfigurePressUnitkgcm2 = "CONF:UNIT 128"; //kgf/cm2
        public string ConfigurePressUnitkgm2 = "CONF:UNIT 129";    //시스템 사용 x

        //전류
        public string MeasureMA = "CONF:CURR";
        public string MeasureMAFCY = "MEAS:CURR?";
        //전압    
        public string ConfmVol = "SOUR:CONF:VOLT mV";
        public string ConfVol = "SOUR:CONF:VOLT V";
        //전류
        public string ConfmA = "SOUR:CONF:CURR";
        //저항
        public string ConfOhm = "SOUR:CONF:RES 400";
    }
}
