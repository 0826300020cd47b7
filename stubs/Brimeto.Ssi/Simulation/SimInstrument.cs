// Stand-in for the instruments behind the device SDK: a plain simulated instrument whose state is
// shared by all of its interfaces, so that one panel's action shows in another. Each group of
// interfaces adds itself through the partial methods below, in its own file.
using System;
using System.Collections.Generic;
using System.IO;

namespace Brimeto.Ssi.Simulation
{
    /// <summary>Base of the simulated interfaces: names the interface type for licensing.</summary>
    public abstract class SimInterface : ISsiInterface
    {
        protected SimInterface(string name)
        {
            InterfaceType = new InterfaceType(name);
        }

        public InterfaceType InterfaceType { get; private set; }
    }

    public abstract partial class SimInstrument
    {
        private readonly Dictionary<Type, ISsiInterface> _interfaces = new Dictionary<Type, ISsiInterface>();
        private readonly List<Action> _closing = new List<Action>();
        protected readonly Random Random = new Random();

        protected SimInstrument(string name, string model, string serialNumber)
        {
            Name = name;
            Model = model;
            SerialNumber = serialNumber;
            FirmwareVersion = "1.0.0";
            InstalledMemory = 512L * 1024 * 1024;
            FirmwareWarrantyDate = new DateTime(2027, 12, 31);
            AddSensorProperties();
        }

        public string Name { get; set; }

        public string Model { get; set; }

        public string SerialNumber { get; set; }

        public string FirmwareVersion { get; set; }

        public long InstalledMemory { get; set; }

        public DateTime FirmwareWarrantyDate { get; set; }

        /// <summary>Folder for the files the instrument keeps; never inside the repository.</summary>
        public string DataFolder
        {
            get
            {
                var folder = Path.Combine(Path.GetTempPath(), "SimulatedInstruments", SerialNumber);
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public T GetInterface<T>() where T : class, ISsiInterface
        {
            ISsiInterface found;
            return _interfaces.TryGetValue(typeof(T), out found) ? (T)found : null;
        }

        /// <summary>Offers an interface; the same instance is returned on every request.</summary>
        protected void Add<T>(T implementation) where T : class, ISsiInterface
        {
            _interfaces[typeof(T)] = implementation;
        }

        /// <summary>Registers what to stop (streams, timers) when the sensor disconnects.</summary>
        public void OnClose(Action action)
        {
            _closing.Add(action);
        }

        internal void Close()
        {
            foreach (var action in _closing)
            {
                action();
            }
        }

        /// <summary>Adds the interfaces that both instruments have.</summary>
        protected void AddCommonInterfaces()
        {
            AddDeviceInterfacesA();
            AddDeviceInterfacesB();
        }

        partial void AddSensorProperties();

        partial void AddDeviceInterfacesA();

        partial void AddDeviceInterfacesB();
    }

    [SimulatedDriver("Simulated Total Station", "1.0.0", "5b7f2a5e-3c1d-4c59-9a55-1f0d6c1a7e01")]
    public partial class SimTotalStation : SimInstrument
    {
        public SimTotalStation() : base("Total Station", "Simulated TS", "TS-10001")
        {
            VerticalAngle = Math.PI / 2;
            AddCommonInterfaces();
            AddTotalStationInterfacesA();
            AddTotalStationInterfacesB();
        }

        /// <summary>Horizontal angle of the telescope, in radians.</summary>
        public double HorizontalAngle { get; set; }

        /// <summary>Vertical angle of the telescope (zenith angle), in radians.</summary>
        public double VerticalAngle { get; set; }

        partial void AddTotalStationInterfacesA();

        partial void AddTotalStationInterfacesB();
    }

    [SimulatedDriver("Simulated GNSS Receiver", "1.0.0", "5b7f2a5e-3c1d-4c59-9a55-1f0d6c1a7e02")]
    public partial class SimGnssReceiver : SimInstrument
    {
        public SimGnssReceiver() : base("GNSS Receiver", "Simulated GNSS", "GR-20001")
        {
            Latitude = 47.4 * Math.PI / 180;
            Longitude = 8.5 * Math.PI / 180;
            Height = 450.0;
            AddCommonInterfaces();
            AddGnssInterfacesA();
            AddGnssInterfacesB();
        }

        /// <summary>Latitude of the antenna, in radians.</summary>
        public double Latitude { get; set; }

        /// <summary>Longitude of the antenna, in radians.</summary>
        public double Longitude { get; set; }

        /// <summary>Ellipsoidal height of the antenna, in meters.</summary>
        public double Height { get; set; }

        public int ReceiverId { get { return 20001; } }

        public int NumberOfChannels { get { return 336; } }

        partial void AddGnssInterfacesA();

        partial void AddGnssInterfacesB();
    }
}
