// Stand-in for the device SDK's sensor properties (Brimeto.Ssi.Interfaces.SensorProperties and
// its GNSS part) and their simulated implementation.
using System;
using Brimeto.Ssi.Interfaces.Gnss.SensorProperties;
using Brimeto.Ssi.Interfaces.SensorProperties;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.Interfaces.SensorProperties
{
    public interface ISensorProperty<T>
    {
        T Value { get; }
    }

    public interface ISensorNameProperty : ISensorProperty<string> { }

    public interface ISensorModelProperty : ISensorProperty<string> { }

    public interface ISensorSerialNumberProperty : ISensorProperty<string> { }

    public interface ISensorFirmwareProperty : ISensorProperty<string> { }

    public interface ISensorInstalledMemoryProperty : ISensorProperty<long> { }

    public interface ISensorFirmwareWarrantyDateProperty : ISensorProperty<DateTime> { }

    /// <summary>Names a property; ToString gives its label.</summary>
    public class SensorPropertyType<TProperty> where TProperty : class
    {
        internal SensorPropertyType(string name, Func<SimInstrument, TProperty> read)
        {
            Name = name;
            Read = read;
        }

        public string Name { get; private set; }

        internal Func<SimInstrument, TProperty> Read { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public static class SensorPropertyType
    {
        public static readonly SensorPropertyType<ISensorNameProperty> Name =
            new SensorPropertyType<ISensorNameProperty>("Name", i => new SimTextProperty(i.Name));

        public static readonly SensorPropertyType<ISensorModelProperty> Model =
            new SensorPropertyType<ISensorModelProperty>("Model", i => new SimTextProperty(i.Model));

        public static readonly SensorPropertyType<ISensorSerialNumberProperty> SerialNumber =
            new SensorPropertyType<ISensorSerialNumberProperty>("Serial Number", i => new SimTextProperty(i.SerialNumber));

        public static readonly SensorPropertyType<ISensorFirmwareProperty> Firmware =
            new SensorPropertyType<ISensorFirmwareProperty>("Firmware", i => new SimTextProperty(i.FirmwareVersion));

        public static readonly SensorPropertyType<ISensorInstalledMemoryProperty> InstalledMemory =
            new SensorPropertyType<ISensorInstalledMemoryProperty>("Installed Memory", i => new SimMemoryProperty(i.InstalledMemory));

        public static readonly SensorPropertyType<ISensorFirmwareWarrantyDateProperty> FirmwareWarrantyDate =
            new SensorPropertyType<ISensorFirmwareWarrantyDateProperty>("Firmware Warranty Date", i => new SimDateProperty(i.FirmwareWarrantyDate));
    }

    public interface ISsiSensorProperties : ISsiInterface
    {
        /// <summary>Returns the property, or null when the instrument has none of that type.</summary>
        TProperty GetProperty<TProperty>(SensorPropertyType<TProperty> propertyType) where TProperty : class;
    }
}

namespace Brimeto.Ssi.Interfaces.Gnss.SensorProperties
{
    public interface ISensorReceiverIdProperty : ISensorProperty<int> { }

    public interface ISensorNumberOfChannelsProperty : ISensorProperty<int> { }

    public static class SensorPropertyTypeGnss
    {
        public static readonly SensorPropertyType<ISensorReceiverIdProperty> ReceiverId =
            new SensorPropertyType<ISensorReceiverIdProperty>("Receiver Id", i => i is SimGnssReceiver ? new SimNumberProperty(((SimGnssReceiver)i).ReceiverId) : null);

        public static readonly SensorPropertyType<ISensorNumberOfChannelsProperty> NumberOfChannels =
            new SensorPropertyType<ISensorNumberOfChannelsProperty>("Number Of Channels", i => i is SimGnssReceiver ? new SimNumberProperty(((SimGnssReceiver)i).NumberOfChannels) : null);
    }
}

namespace Brimeto.Ssi.Simulation
{
    internal class SimTextProperty : ISensorNameProperty, ISensorModelProperty, ISensorSerialNumberProperty, ISensorFirmwareProperty
    {
        public SimTextProperty(string value) { Value = value; }

        public string Value { get; private set; }
    }

    internal class SimMemoryProperty : ISensorInstalledMemoryProperty
    {
        public SimMemoryProperty(long value) { Value = value; }

        public long Value { get; private set; }
    }

    internal class SimDateProperty : ISensorFirmwareWarrantyDateProperty
    {
        public SimDateProperty(DateTime value) { Value = value; }

        public DateTime Value { get; private set; }
    }

    internal class SimNumberProperty : ISensorReceiverIdProperty, ISensorNumberOfChannelsProperty
    {
        public SimNumberProperty(int value) { Value = value; }

        public int Value { get; private set; }
    }

    internal class SimSensorProperties : SimInterface, ISsiSensorProperties
    {
        private readonly SimInstrument _instrument;

        public SimSensorProperties(SimInstrument instrument) : base("ISsiSensorProperties")
        {
            _instrument = instrument;
        }

        public TProperty GetProperty<TProperty>(SensorPropertyType<TProperty> propertyType) where TProperty : class
        {
            return propertyType.Read(_instrument);
        }
    }

    public abstract partial class SimInstrument
    {
        partial void AddSensorProperties()
        {
            Add<ISsiSensorProperties>(new SimSensorProperties(this));
        }
    }
}
