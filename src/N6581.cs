/*
 * Holds SCPI command strings that switch an instrument between local and remote control and query
 * AC or DC current or voltage.
 */
namespace Calman
{
    class N6581
    {
        public string SysLocal = "SYST:LOC";
        public string SysRemote = "SYST:REM";
        public string MeasureCurrentAC = "MEAS:CURR:AC?";
        public string MeasureCurrentDC = "MEAS:CURR:DC?";
        public string MeasureVoltgaeAC = "MEAS:VOLT:AC?";
        public string MeasureVoltageDC = "MEAS:VOLT:DC?";
    }
}
