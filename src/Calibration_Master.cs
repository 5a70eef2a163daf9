/*
 * Holds one calibration master record as plain settable properties with no logic, so nothing here
 * checks or converts any value.
 */
using System;

namespace Calman
{
    class Calibration_Master
    {
        public String MasterTagNo { get; set; }
        public String MasterCertificateNo { get; set; }
        public String MasterManuFacturer { get; set; }
        public String MasterModelNo { get; set; }
        public String MasterSerialNo { get; set; }
        public String MasterDescription { get; set; }
        public String MasterUnit { get; set; }
        /// <summary>
        /// The low and high values are kept as text, so nothing checks that they are numeric or
        /// that low is below high.
        /// </summary>
        public String MasterLvalue { get; set; }
        public String MasterHvalue { get; set; }
        public String MasterAccuracyScale { get; set; }
        /// <summary>
        /// Only the accuracy is numeric; its scale is stored separately as text in
        /// MasterAccuracyScale.
        /// </summary>
        public Single MasterAccuracy { get; set; }
        public String MasterStatus { get; set; }
        public String MasterDnc { get; set; }
        public String MasterDoc { get; set; }
        public String MasterComPort { get; set; }

    }
}
