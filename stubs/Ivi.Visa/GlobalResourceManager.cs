// Stand-in for the VISA library (Ivi.Visa): opens a serial resource such as "ASRL11::INSTR"
// as COM11 over System.IO.Ports. Only serial resources are served. On Windows the real
// library can replace this project.
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Ivi.Visa
{
    public interface IVisaSession
    {
        string ResourceName { get; }
    }

    public interface IMessageBasedSession : IVisaSession
    {
        bool TerminationCharacterEnabled { get; set; }
    }

    public static class GlobalResourceManager
    {
        // Ports opened so far: a later session to the same resource shares the open port, as
        // the program opens the resource again at every start without closing it.
        private static readonly Dictionary<string, SerialPort> ports = new Dictionary<string, SerialPort>();

        // "ASRL<n>::INSTR" opens COM<n> at 9600 baud, 8 data bits, no parity, one stop bit.
        public static IVisaSession Open(string resourceName)
        {
            string number = resourceName.Substring(4).Split(new[] { "::" }, StringSplitOptions.None)[0];
            SerialPort port;
            if (!ports.TryGetValue(number, out port) || !port.IsOpen)
            {
                port = new SerialPort("COM" + number, 9600, Parity.None, 8, StopBits.One);
                port.ReadTimeout = 2000;
                port.WriteTimeout = 2000;
                port.Open();
                ports[number] = port;
            }
            return new SerialSession(resourceName, port);
        }
    }

    internal class SerialSession : IMessageBasedSession
    {
        internal SerialSession(string resourceName, SerialPort port)
        {
            ResourceName = resourceName;
            Port = port;
        }

        internal SerialPort Port { get; }

        public string ResourceName { get; }

        // Stored only: replies are always read up to the termination character ('\n').
        public bool TerminationCharacterEnabled { get; set; }
    }
}
