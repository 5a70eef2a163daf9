// Stand-in for the report viewer control of Microsoft.ReportViewer.WinForms: an empty WinForms
// control holding a LocalReport. RefreshReport processes the report; nothing is drawn.
// On Windows the real ReportViewer package can replace this project.
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : Control
    {
        public LocalReport LocalReport { get; private set; } = new LocalReport();

        // A new LocalReport: the old definition, data sources and handlers are dropped.
        public void Reset()
        {
            LocalReport = new LocalReport();
        }

        public void RefreshReport()
        {
            LocalReport.Refresh();
        }
    }
}
