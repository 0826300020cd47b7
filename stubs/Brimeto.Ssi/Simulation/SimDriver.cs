// Stand-in for the device SDK's drivers and sensors: two simulated instruments (a total station
// and a GNSS receiver) reached through the SDK's driver and sensor types. No device is contacted;
// a connection is made after a short delay when the settings are valid.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverManagement;

[assembly: DriverAssembly]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyProduct("Simulated instruments")]

namespace Brimeto.Ssi.Simulation
{
    /// <summary>Names the simulated instrument that a driver creates.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SimulatedDriverAttribute : Attribute
    {
        public SimulatedDriverAttribute(string displayName, string version, string uniqueId)
        {
            DisplayName = displayName;
            Version = version;
            UniqueId = new Guid(uniqueId);
        }

        public string DisplayName { get; private set; }

        public string Version { get; private set; }

        public Guid UniqueId { get; private set; }
    }

    public class SimDriverInformation : IDriverInformation
    {
        private SimDriverInformation(SimulatedDriverAttribute attribute, Type instrumentType)
        {
            DisplayName = attribute.DisplayName;
            Version = attribute.Version;
            UniqueId = attribute.UniqueId;
            InstrumentType = instrumentType;
        }

        public string DisplayName { get; private set; }

        public string Version { get; private set; }

        public Guid UniqueId { get; private set; }

        internal Type InstrumentType { get; private set; }

        internal static IEnumerable<SimDriverInformation> Find(Assembly assembly)
        {
            return from type in assembly.GetTypes()
                   where typeof(SimInstrument).IsAssignableFrom(type) && !type.IsAbstract
                   let attribute = (SimulatedDriverAttribute)Attribute.GetCustomAttribute(type, typeof(SimulatedDriverAttribute))
                   where attribute != null
                   orderby attribute.DisplayName
                   select new SimDriverInformation(attribute, type);
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>No licence can be had: no advanced feature is allowed.</summary>
    internal class SimDriverLicense : IDriverLicense
    {
        public bool IsTotalStationAdvancedAllowed()
        {
            return false;
        }

        public bool IsGNSSAdvancedAllowed()
        {
            return false;
        }
    }

    internal class SimDriver : IDriver
    {
        private readonly List<SimSensor> _sensors = new List<SimSensor>();
        private readonly SimDriverInformation _information;

        public SimDriver(SimDriverInformation information)
        {
            _information = information;
            License = new SimDriverLicense();
        }

        public IDriverInformation Information { get { return _information; } }

        public IDriverLicense License { get; private set; }

        public ISensor CreateSensor()
        {
            var sensor = new SimSensor(() => (SimInstrument)Activator.CreateInstance(_information.InstrumentType));
            _sensors.Add(sensor);
            return sensor;
        }

        public void RemoveSensor(ISensor sensor)
        {
            _sensors.Remove(sensor as SimSensor);
        }

        public void Dispose()
        {
            foreach (var sensor in _sensors.ToList())
            {
                sensor.Disconnect();
            }

            _sensors.Clear();
        }
    }

    public class SimSensor : ISensor
    {
        private readonly Func<SimInstrument> _createInstrument;
        private readonly object _lock = new object();
        private SimInstrument _instrument;
        private ConnectionState _connectionState = ConnectionState.Disconnected;

        public SimSensor(Func<SimInstrument> createInstrument)
        {
            _createInstrument = createInstrument;
        }

        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        public event EventHandler<SensorErrorEventArgs> ErrorOccurred;

        public ConnectionState ConnectionState { get { return _connectionState; } }

        public ConnectionSettings ConnectionSettings { get; private set; }

        /// <summary>The connected instrument, or null.</summary>
        public SimInstrument Instrument { get { return _instrument; } }

        public IEnumerable<ConnectionType> ListSupportedConnectionTypes()
        {
            return new[] { ConnectionType.TcpIp, ConnectionType.Serial };
        }

        public IEnumerable<DisconnectMode> ListSupportedDisconnectModes()
        {
            return new[] { DisconnectMode.PowerOff, DisconnectMode.KeepPowerOn };
        }

        public IAsyncResult BeginConnect(ConnectionSettings settings, AsyncCallback callback, object state = null)
        {
            lock (_lock)
            {
                if (_connectionState != ConnectionState.Disconnected)
                {
                    throw new InvalidOperationException("The sensor is not disconnected.");
                }

                _connectionState = ConnectionState.Pending;
            }

            RaiseConnectionStateChanged();
            return SimAsync.Run(() => CompleteConnect(settings), callback, state, 300);
        }

        private void CompleteConnect(ConnectionSettings settings)
        {
            Exception failure = null;
            lock (_lock)
            {
                if (_connectionState != ConnectionState.Pending)
                {
                    failure = new OperationCanceledException("The connect was cancelled.");
                }
                else
                {
                    failure = Validate(settings);
                }

                if (failure == null)
                {
                    ConnectionSettings = settings;
                    _instrument = _createInstrument();
                    _connectionState = ConnectionState.Connected;
                }
                else
                {
                    _connectionState = ConnectionState.Disconnected;
                }
            }

            RaiseConnectionStateChanged();
            if (failure != null)
            {
                throw failure;
            }
        }

        private static Exception Validate(ConnectionSettings settings)
        {
            if (settings == null)
            {
                return new ArgumentNullException("settings");
            }

            var ip = settings.GetParameter<IConnectionParameterIPSettings>();
            var serial = settings.GetParameter<IConnectionParameterSerialSettings>();
            if (settings.ConnectionType == ConnectionType.TcpIp)
            {
                if (ip == null || string.IsNullOrWhiteSpace(ip.Host))
                {
                    return new SsiException("The host is empty.");
                }

                if (ip.Port <= 0 || ip.Port > 65535)
                {
                    return new SsiException(string.Format("The port {0} is invalid.", ip.Port));
                }
            }
            else if (serial == null || serial.Port <= 0)
            {
                return new SsiException("The serial port is invalid.");
            }

            return null;
        }

        public void EndConnect(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginCancelConnect(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                lock (_lock)
                {
                    if (_connectionState == ConnectionState.Pending)
                    {
                        _connectionState = ConnectionState.Disconnected;
                    }
                }
            }, callback, state, 0);
        }

        public void EndCancelConnect(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginDisconnect(DisconnectMode mode, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(Disconnect, callback, state);
        }

        public void EndDisconnect(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public void Disconnect()
        {
            SimInstrument instrument;
            lock (_lock)
            {
                if (_connectionState != ConnectionState.Connected)
                {
                    return;
                }

                instrument = _instrument;
                _instrument = null;
                _connectionState = ConnectionState.Disconnected;
            }

            instrument.Close();
            RaiseConnectionStateChanged();
        }

        public T GetInterface<T>() where T : class, ISsiInterface
        {
            var instrument = _instrument;
            return instrument == null ? null : instrument.GetInterface<T>();
        }

        public T GetInterface<T>(InterfaceType<T> interfaceType) where T : class, ISsiInterface
        {
            return GetInterface<T>();
        }

        public bool IsLicensed(InterfaceType interfaceType)
        {
            // No licence can be had for any interface.
            return false;
        }

        private void RaiseConnectionStateChanged()
        {
            var handler = ConnectionStateChanged;
            if (handler == null)
            {
                return;
            }

            var args = new ConnectionStateChangedEventArgs(this, _connectionState);
            foreach (EventHandler<ConnectionStateChangedEventArgs> subscriber in handler.GetInvocationList())
            {
                // A subscriber that an earlier one removed (e.g. a panel disposed while the main
                // window rebuilt its tree) is not called any more.
                var current = ConnectionStateChanged;
                if (current != null && Array.IndexOf(current.GetInvocationList(), subscriber) >= 0)
                {
                    try
                    {
                        subscriber(this, args);
                    }
                    catch (Exception x)
                    {
                        // A failing subscriber (e.g. a window that is closing) does not stop the
                        // others from hearing of the change, nor the operation that made it.
                        Trace.WriteLine(x);
                    }
                }
            }
        }
    }
}
