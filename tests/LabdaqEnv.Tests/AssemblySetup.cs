using System;
using System.IO.Ports;

// The program keeps its state in static classes: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LabdaqEnv.Tests
{
    /// <summary>
    /// Tests that start the program or search the boards. The start and the search open every
    /// listed serial port: outside the stand-ins that would be the machine's console, so such a
    /// test runs only where the stand-in boards alone are listed.
    /// </summary>
    public abstract class StandInTest
    {
        protected StandInTest()
        {
            string[] ports = SerialPort.GetPortNames();
            if (ports.Length < 2 || !Array.TrueForAll(ports, p => p.StartsWith("/dev/ttyUSB")))
            {
                throw new InvalidOperationException("run the tests under stubs/run-with-boards.sh 2");
            }
        }
    }
}
