/*
 * Holds command strings for a second pressure device, each starting with a colon and ending with
 * an asterisk. They choose a channel, read a display line, zero the reading, select the pressure
 * unit, switch setup pages and select current or voltage mode.
 */
namespace Calman
{
    class PPC
    {
        // Channel

        public string Channel1 = ":P1*";
        public string Channel2 = ":P2*";

        // Command Read

        public string ReadFirstline = ":R1*";
        public string ReadSecondline = ":D*";

        // Command Pressure Unit 

        public string ZERO = ":Z*";
        /// <summary>
        /// Unit codes run from U1 to U15 in the same order as PCon's unit fields. For example, psi
        /// is U6 here and the sixth unit there.
        /// </summary>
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

        // Command Parameter Setting

        public string MenuPage = ":SS0*";
        public string GaugePage = ":SS1*";
        public string TransPage = ":SS2*";
        public string SwitchPage = ":SS3*";
        public string MA = ":A1*";
        public string Volt = ":A2*";
    }
}
