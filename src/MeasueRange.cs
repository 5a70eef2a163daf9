/*
 * Holds five strings for one range: two limit values, their unit, an accuracy and its unit, with
 * no parsing.
 */
namespace Calman
{
    public class MeasueRange
    {
        public string OpLvalue { get; set; }
        public string OpHvalue { get; set; }
        public string OpUnit { get; set; }
        public string OpAcc { get; set; }
        public string OpAccUnit { get; set; }
    }
}
