// Stand-in for the VISA library's formatted I/O (Ivi.Visa.FormattedIO): writes and reads
// lines ended by '\n' on the serial port of a session from GlobalResourceManager.Open.
// On Windows the real library can replace this project.
using System.IO.Ports;

namespace Ivi.Visa.FormattedIO
{
    public class MessageBasedFormattedIO
    {
        private readonly SerialPort port;

        public MessageBasedFormattedIO(IMessageBasedSession session)
        {
            port = ((SerialSession)session).Port;
            port.NewLine = "\n";
        }

        public void WriteLine(string data)
        {
            port.WriteLine(data);
        }

        // Reads up to the termination character, which is not returned.
        public string ReadLine()
        {
            return port.ReadLine();
        }
    }
}
