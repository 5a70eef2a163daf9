/*
 * Holds fixed command strings, one public field per command: menu selection, pressure reading and
 * zeroing, fifteen pressure units, IN and OUT, measurement functions with matching read commands,
 * and sub-options for passive or active, wiring, thermocouple types, cold junction and Pt sensors.
 * Every value begins with ':' and ends with '*'.
 */
namespace Calman
{
    class MFC40PLUS
    {
        /// <summary>
        /// Several fields share one string: Menu1 and MVL are both ':AS11*', PASSIVE, TCJ and Pt100
        /// are all ':AS21*', and WIRE3 and CJInternal are both ':AS31*', so a string alone does not
        /// tell which field it came from.
        /// </summary>
        public string MenuSelection = ":ASN*";
        public string Menu1 = ":AS11*";
        public string Menu2 = ":AS12*";
        public string Menu3 = ":AS13*";
        public string PressureRead = ":D*";
        public string ZERO = ":F*";
        /// <summary>
        /// The unit commands U1 to U15 have the same field names, order and text as the unit fields
        /// in MPC.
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
        public string IN = ":E1*";
        public string OUT = ":E2*";
        public string InOutMenu = ":ASS*";
        public string MVL = ":AS11*";
        public string MVH = ":AS12*";
        public string VOLT = ":AS13*";
        public string MA = ":AS14*";
        public string OHMS = ":AS15*";
        public string KOHMS = ":AS16*";
        public string TC = ":AS17*";
        public string RTD = ":AS18*";
        public string FREQUENCY = ":AS19*";
        /// <summary>
        /// Each read command B0 to B8 pairs, in order, with the selection command AS11 to AS19
        /// above it, from MVL through FREQUENCY.
        /// </summary>
        public string MVLREAD = ":B0*";
        public string MVHREAD = ":B1*";
        public string VOLTREAD = ":B2*";
        public string MAREAD = ":B3*";
        public string OHMSREAD = ":B4*";
        public string KOHMSREAD = ":B5*";
        public string TCREAD = ":B6*";
        public string RTDREAD = ":B7*";
        public string FREQUENCYREAD = ":B8*";
        public string PASSIVE = ":AS21*";
        public string ACTIVE = ":AS22*";
        public string WIRE3 = ":AS31*";
        public string WIRE4 = ":AS32*";
        public string TCJ = ":AS21*";
        public string TCK = ":AS22*";
        public string TCR = ":AS23*";
        public string TCS = ":AS24*";
        public string TCB = ":AS25*";
        public string TCN = ":AS26*";
        public string TCT = ":AS27*";
        public string TCE = ":AS28*";
        public string CJInternal = ":AS31*";
        public string CJExternal = ":AS32*";
        public string Pt100 = ":AS21*";
        public string Pt200 = ":AS22*";
        public string Pt500 = ":AS23*";
        public string Pt1000 = ":AS24*";
    }
}
