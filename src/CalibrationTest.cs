/*
 * Holds one instrument's calibration setup as settable properties, with no logic of its own.
 * Error_Calculation and Error_CalculationBefore read InstCode to choose a branch, AccScale and
 * Accuracy to size the tolerance band, and Loop with Hiop for the full-scale span.
 */
#region Built in namespaces

using System.Data.OleDb;
using System.Windows.Forms;

using System.Windows;
using System.Windows.Controls;

#endregion

namespace Calman
{
    #region Calibration Test Class
    internal class CalibrationTest
    {
        public string TagNo { get; set; }
        public string Inssl { get; set; }
        public string InsDesp { get; set; }
        public string Insmake { get; set; }
        /// <summary>
        /// Compared exactly against codes such as "RTD", "TC", "GAUGE" and "TTR"; an unmatched code
        /// makes the scoring methods write nothing.
        /// </summary>
        public string InstCode { get; set; }
        public double Loip { get; set; }
        public double Hiip { get; set; }
        public string IPUnit { get; set; }
        /// <summary>
        /// Lower end of the full-scale span. Example: Loop 4, Hiop 20 and Accuracy 0.25 give a band
        /// of 16 * 0.25 / 100 = 0.04.
        /// </summary>
        public double Loop { get; set; }
        /// <summary>
        /// Together with Loop, this sets the span for full-scale accuracy.
        /// </summary>
        public double Hiop { get; set; }
        public string OPUnit { get; set; }
        public double LoCal { get; set; }
        public double HiCal { get; set; }
        public string CalUnit { get; set; }
        public string CalPeriod { get; set; }
        public int PeriodValues { get; set; }
        /// <summary>
        /// Stored as float and widened to double when the band is computed, so a value like 0.1
        /// carries float rounding into the band.
        /// </summary>
        public float Accuracy { get; set; }
        /// <summary>
        /// Must read exactly "% of FS" or "% OF RDG" to give a relative band; any other text makes
        /// Accuracy an absolute band.
        /// </summary>
        public string AccScale { get; set; }
        public string ComType { get; set; }
        public string SenseType { get; set; }
        public string InstType { get; set; }
        public string Scale { get; set; }
        public float Resolution { get; set; }
        public string ResolutionScale { get; set; }
        public string InstStatus { get; set; }
        public string Setpoints { get; set; }
        public int NoOfPonits { get; set; }
        public string CalOrder { get; set; }
        public string InsOprange { get; set; }
        public string Ipmtagno { get; set; }
        public string Opmtagno { get; set; }
        public string CalDate { get; set; }
        public string CalDueDate { get; set; }
        public string Location { get; set; }
        public string CalBy { get; set; }
        public string AppBy { get; set; }
        public string NoofSwitches { get; set; }
        public string SwitchSetpoint1 { get; set; }
        public string SwitchSetpoint2 { get; set; }
    }
    #endregion
}
