using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Labdaq7;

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
        protected static string Data
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "LabdaqLoggerEnvEval", "Data"); }
        }

        protected StandInTest()
        {
            string[] ports = SerialPort.GetPortNames();
            if (ports.Length < 2 || !Array.TrueForAll(ports, p => p.StartsWith("/dev/ttyUSB")))
            {
                throw new InvalidOperationException("run the tests under stubs/run-with-boards.sh 2");
            }
        }

        /// <summary>
        /// Starts as Program.Main does. The start copies the samples from the executable's folder
        /// (the test host's) only when the Data folder lacks them, so the built ones are put there.
        /// </summary>
        protected static void Start()
        {
            Directory.CreateDirectory(Data);
            foreach (string f in new[] { clsComBase.LabdaqDatSampleFilename, clsComBase.LabdaqTxtSampleFilename })
            {
                if (!File.Exists(Path.Combine(Data, f)))
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(Data, f));
                }
            }
            Program.Startup();
        }

        /// <summary>
        /// Starts, runs script on the shown main window, then stops any measurement, closes the
        /// windows it left open and the main window (closing saves the panels).
        /// </summary>
        protected static void RunMainWindow(Action<fmMain> script)
        {
            Start();
            fmMain fm = new fmMain();
            Exception err = null;
            fm.Shown += (s, e) =>
            {
                try
                {
                    Application.DoEvents();
                    script(fm);
                }
                catch (Exception ex)
                {
                    err = ex;
                }
                DaqControl.SamplingStop = true;
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != fm).ToArray())
                {
                    f.Close();
                }
                fm.Close();
            };
            fm.ShowDialog();
            fm.Dispose();
            if (err != null)
            {
                ExceptionDispatchInfo.Capture(err).Throw();
            }
        }

        protected static T Ctl<T>(Control c, string name) where T : Control
        {
            return (T)c.Controls.Find(name, true)[0];
        }
    }
}
