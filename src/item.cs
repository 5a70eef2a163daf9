/*
 * Carries one record as a flat set of auto-implemented string properties with no validation or
 * behaviour; unset properties stay null.
 */
namespace Calman
{
    public class item
    {
        public string TagNo { get; set; }
        public string Inssl { get; set; }
        public string InsDesp { get; set; }
        public string Insmake { get; set; }
        public string InsIprange { get; set; }
        public string InsOprange { get; set; }
        public string Ipmtagno { get; set; }
        public string Opmtagno { get; set; }
        /// <summary>
        /// Dates are kept as text, so parsing or ordering them is left to the code that reads them.
        /// </summary>
        public string CalDate { get; set; }
        public string CalDueDate { get; set; }
        public string Location { get; set; }
        public string CalBy { get; set; }
        public string AppBy { get; set; }
        /// <summary>
        /// A second M-prefixed group follows, which adds MInsmodel and MInsCerti.
        /// </summary>
        public string MTagNo { get; set; }
        public string MInssl { get; set; }
        public string MInsDesp { get; set; }
        public string MInsmake { get; set; }
        public string MInsmodel { get; set; }
        public string MInsCerti { get; set; }
        public string MCalDate { get; set; }
        public string MCalDueDate { get; set; }
    }
}
