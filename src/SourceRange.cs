/*
 * Holds five strings for one source range: two limit values, their unit, an accuracy and its unit,
 * with no parsing.
 */
namespace Calman
{
    public class SourceRange
    {
        public string IpLvalue { get; set; }
        public string IpHvalue { get; set; }
        public string IpUnit { get; set; }
        public string IpAcc { get; set; }
        public string IpAccUnit { get; set; }
    }
}
