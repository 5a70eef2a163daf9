/*
 * Holds SCPI-style command strings for a pressure device: three queries read pressure, current or
 * voltage, fifteen commands select the pressure unit, and three set the output mode. Each string
 * is complete and sent unchanged, and only the queries end in a question mark and return a value.
 */
namespace Calman
{
    class PCon
    {
        // Measure Command

        public string ReadPressure = "MEASure:PRESsure?";
        public string ReadmA = "MEAS:SCAL:CURR:DC?";
        public string ReadVOL = "MEAS:SCAL:VOLT:DC?";

        // Control Pressure Unit Command
        public string Mpa = "UNIT:PRESsure MPa";    // Mpa
        public string atm = "UNIT:PRESsure atm";
        public string bar = "UNIT:PRESsure bar";
        public string kgcm2 = "UNIT:PRESsure kgf/cm2";
        public string mH2o = "UNIT:PRESsure mH2O";
        public string psi = "UNIT:PRESsure psi";
        public string inHg = "UNIT:PRESsure inHg";
        public string ftH2o = "UNIT:PRESsure ftH2O";
        public string Kpa = "UNIT:PRESsure kPa";
        public string inH2o = "UNIT:PRESsure inH2O";
        public string mmHg = "UNIT:PRESsure mmHg";
        public string mbar = "UNIT:PRESsure mbar";
        public string cmH2o = "UNIT:PRESsure cmH2O";
        public string mmH2o = "UNIT:PRESsure mmH2O";
        public string Pa = "UNIT:PRESsure Pa";

        // Measure Mode

        public string ControlMode = "OUTPUT:MODE CONT";
        public string VentMode = "OUTPUT:MODE VENT";
        public string MeasureMode = "OUTPUT:MODE MEAS";
    }
}
