/*
 * Holds fixed command strings, one public field each, for two channels, reading the first and
 * second line, zeroing, the same fifteen unit strings as MFC40PLUS, and mA and Volt. Every value
 * begins with ':' and ends with '*'.
 */
namespace Calman
{
    class MPC
    {
        public string Channel1 = ":P1*";
        public string Channel2 = ":P2*";
        
        public string ReadFirstline = ":R1*";
        public string ReadSecondline = ":R2*";
        /// <summary>
        /// Zeroing here is ':Z*', where MFC40PLUS uses ':F*'.
        /// </summary>
        public string ZERO = ":Z*";
        public string Mpa = ":U1*";
        public string atm = ":U2*";
        public string bar = ":U3*";
        public string kgcm2 = ":U4*";
        public string mH2o = ":U5*";
        public string psi = ":U6*";
        public string inHg = ":U7*";
        public string ftH2o = ":U8*";
        public string Kpa = ":U9*";
        public string inH2o = ":U10*";
        public string mmHg = ":U11*";
        public string mbar = ":U12*";
        public string cmH2o = ":U13*";
        public string mmH2o = ":U14*";
        public string Pa = ":U15*";
        public string mA = ":A1*";

        public string Volt = ":A2*";
    }
}
