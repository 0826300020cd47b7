/*
 * Builds the setup for the panel tests. A DriverManager under the developer identity picks a
 * driver by a substring of its display name, creates a sensor and connects it synchronously over
 * TcpIp to localhost, port 5017, before showing an empty host form. Open then fetches the
 * interfaces that a catalogue entry needs and lets the entry build its control with a
 * StatusRecorder, so the tests can assert the status lines. Pump and WaitFor keep the Windows
 * Forms message loop running on the test thread. The assembly attribute turns off parallel test
 * collections, so the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brimeto.Ssi;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverManagement;
using Brimeto.Ssi.SampleApp;
using Brimeto.Ssi.Simulation;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SampleApp.Tests
{
    /// <summary>Records what a panel reports on the status line.</summary>
    internal class StatusRecorder : IStatusDisplay
    {
        /// <summary>
        /// Add and Last take a lock on this list.
        /// </summary>
        public readonly List<string> Lines = new List<string>();

        /// <summary>
        /// Returns an empty string when nothing has been recorded, so Contains checks never meet
        /// null.
        /// </summary>
        public string Last { get { lock (Lines) { return Lines.LastOrDefault() ?? string.Empty; } } }

        private void Add(string line) { lock (Lines) { Lines.Add(line); } }

        public void SetStatusText(string status) { Add(status); }

        /// <summary>
        /// The operation name comes first and a suffix follows, for example "Change face ok" or
        /// "Change face failed: message"; the tests match on these forms.
        /// </summary>
        public void SetOperationFail(string operation, Exception exception) { Add(operation + " failed: " + exception.Message); }

        public void SetOperationFail(string operation) { Add(operation + " failed"); }

        public void SetOperationSuccess(string operation) { Add(operation + " ok"); }

        public void SetOperationBegin(string operation) { Add(operation + " ..."); }
    }

    /// <summary>
    /// Connects a simulated instrument through the driver manager and opens a panel of the
    /// application's catalogue on it, hosted in a form, as the main window does.
    /// </summary>
    internal sealed class PanelRig : IDisposable
    {
        public readonly StatusRecorder Status = new StatusRecorder();
        public readonly ISensor Sensor;
        public readonly Form Host = new Form();
        public UserControl Panel;

        public PanelRig(string driverName)
        {
            var manager = new DriverManager(IsvDetails.Developer);
            // Single throws unless exactly one available driver's display name contains the given
            // text.
            var information = manager.ListAvailableDrivers().Single(d => d.DisplayName.Contains(driverName));
            Sensor = manager.CreateDriver(information).CreateSensor();
            var settings = new ConnectionSettings(ConnectionType.TcpIp, new IConnectionParameter[] { new ConnectionParameterIPSettings("localhost", 5017) });
            // EndConnect blocks until the connect begun here completes, so the sensor is connected
            // before any panel is opened.
            Sensor.EndConnect(Sensor.BeginConnect(settings, null));
            Host.Show();
        }

        public static PanelRig TotalStation() { return new PanelRig("Total Station"); }

        public static PanelRig Gnss() { return new PanelRig("GNSS"); }

        /// <summary>
        /// The cast holds only for the simulation drivers.
        /// </summary>
        public SimInstrument Instrument { get { return ((SimSensor)Sensor).Instrument; } }

        /// <summary>Opens the catalogue entry's panel as the main window does.</summary>
        public T Open<T>(InterfaceInfo info) where T : UserControl
        {
            // The catalogue entry's runtime type carries, as its generic arguments, the interface
            // types its panel needs.
            var types = info.GetType().GetGenericArguments();
            // The empty type array selects the parameterless GetInterface overload, which is then
            // closed over each interface type in turn.
            var getInterface = typeof(ISsiInterfaceProvider).GetMethod("GetInterface", new Type[0]);
            var interfaces = types.Select(t => (ISsiInterface)getInterface.MakeGenericMethod(t).Invoke(Sensor, null)).ToArray();
            // Each call replaces Panel, while earlier panels stay in Host; Find searches only the
            // latest one.
            Panel = info.CreateControl(Status, interfaces);
            Panel.Dock = DockStyle.Fill;
            Host.Controls.Add(Panel);
            Pump();
            return (T)Panel;
        }

        /// <summary>Finds a child control by its designer name.</summary>
        public TControl Find<TControl>(string name) where TControl : Control
        {
            return (TControl)Panel.Controls.Find(name, true).Single();
        }

        public void Click(string buttonName)
        {
            Find<Button>(buttonName).PerformClick();
            Pump();
        }

        /// <summary>Runs the message loop until the condition holds; fails after the timeout.</summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            var watch = Stopwatch.StartNew();
            // The condition is checked before each pump, so the method returns at once if it
            // already holds. Otherwise it throws once more than timeoutMs milliseconds (5000 by
            // default) have passed.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                {
                    throw new TimeoutException("Condition not reached.");
                }

                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Pump(int ms = 100)
        {
            var watch = Stopwatch.StartNew();
            // Because this is a do-while, at least one DoEvents runs even when ms is 0.
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (watch.ElapsedMilliseconds < ms);
        }

        public void WaitForStatus(string fragment, int timeoutMs = 5000)
        {
            WaitFor(() => Status.Last.Contains(fragment), timeoutMs);
        }

        public void Dispose()
        {
            // Disposing the host form, with its panels, comes before disconnecting the sensor.
            Host.Dispose();
            Sensor.Disconnect();
        }
    }
}
