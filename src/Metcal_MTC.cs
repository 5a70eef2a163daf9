/*
 * Two classes hold colon-prefixed, asterisk-terminated strings in public, writable instance
 * fields, so each instance gets its own copy and any holder can change them. Every field the two
 * classes share carries the same text, and several fields within a class share one value.
 */
using System;

namespace Calman
{
    /// <summary>
    /// Each Metcal field is an ordinary assignable field, not a constant, so code must not treat
    /// these values as fixed once other code holds an instance.
    /// </summary>
    internal class Metcal
    {
        public String DegC = ":ASUC*";
        public String DegF = ":ASUF*";
        public String OutPutSelectionPage = ":ASS*";
        public String MvL = ":AS11*";
        public String MvH = ":AS12*";
        public String Volt = ":AS13*";
        public String MA = ":AS14*";
        public String OHMS = ":AS15*";
        public String KOHMS = ":AS16*";
        public String TC = ":AS17*";
        public String RTD = ":AS18*";
        public String TCJ = ":AS21*";
        public String TCK = ":AS22*";
        public String TCR = ":AS23*";
        public String TCS = ":AS24*";
        public String TCB = ":AS25*";
        public String TCN = ":AS26*";
        public String TCT = ":AS27*";
        public String TCE = ":AS28*";
        public String CJInternal = ":AS31*";
        public String CJExternal = ":AS32*";
        /// <summary>
        /// These strings repeat the TCJ to TCS values, so Pt100 and TCJ are both ":AS21*", and
        /// Pt1000 equals TCS; the string alone cannot tell them apart.
        /// </summary>
        public String Pt100 = ":AS21*";
        public String Pt200 = ":AS22*";
        public String Pt500 = ":AS23*";
        public String Pt1000 = ":AS24*";
        /// <summary>
        /// Wire_4 and Wire_3 reuse the CJInternal and CJExternal strings.
        /// </summary>
        public String Wire_4 = ":AS31*";
        public String Wire_3 = ":AS32*";
        public String Read_Input = ":R*";
        /// <summary>
        /// The Read_Output fields run ":B0*" to ":B7*" in the same order as the MvL to RTD fields,
        /// which run ":AS11*" to ":AS18*".
        /// </summary>
        public String Read_Output_MvL = ":B0*";
        public String Read_Output_MvH = ":B1*";
        public String Read_Output_Volt = ":B2*";
        public String Read_Output_MA = ":B3*";
        public String Read_Output_OHMS = ":B4*";
        public String Read_Output_KOHMS = ":B5*";
        public String Read_Output_TC = ":B6*";
        public String Read_Output_RTD = ":B7*";
    }
    /// <summary>
    /// MTC carries the same text as Metcal for every field they share, but has no Pt200, Pt500 or
    /// Pt1000.
    /// </summary>
    internal class MTC
    {
        public String DegC = ":ASUC*";
        public String DegF = ":ASUF*";
        public String OutPutSelectionPage = ":ASS*";
        public String MvL = ":AS11*";
        public String MvH = ":AS12*";
        public String Volt = ":AS13*";
        public String MA = ":AS14*";
        public String OHMS = ":AS15*";
        public String KOHMS = ":AS16*";
        public String TC = ":AS17*";
        public String RTD = ":AS18*";
        public String TCJ = ":AS21*";
        public String TCK = ":AS22*";
        public String TCR = ":AS23*";
        public String TCS = ":AS24*";
        public String TCB = ":AS25*";
        public String TCN = ":AS26*";
        public String TCT = ":AS27*";
        public String TCE = ":AS28*";
        public String CJInternal = ":AS31*";
        public String CJExternal = ":AS32*";
        /// <summary>
        /// As in Metcal, this equals TCJ, and the wire fields below equal the CJ fields.
        /// </summary>
        public String Pt100 = ":AS21*";
        public String Wire_4 = ":AS31*";
        public String Wire_3 = ":AS32*";

        public String Read_Input = ":R*";

        public String Read_Output_MvL = ":B0*";
        public String Read_Output_MvH = ":B1*";
        public String Read_Output_Volt = ":B2*";
        public String Read_Output_MA = ":B3*";
        public String Read_Output_OHMS = ":B4*";
        public String Read_Output_KOHMS = ":B5*";
        public String Read_Output_TC = ":B6*";
        public String Read_Output_RTD = ":B7*";

    }
}
