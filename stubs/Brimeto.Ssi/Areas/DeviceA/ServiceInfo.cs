// Stand-in for the device SDK's service information (Brimeto.Ssi.Interfaces.ServiceInfo and its
// total station part) and the simulated instrument's service state: the runtime counts up while
// the instrument is connected; the service date and interval decide whether service is due.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Brimeto.Ssi.Interfaces.ServiceInfo;
using Brimeto.Ssi.Interfaces.TotalStation.ServiceInfo;
using Brimeto.Ssi.Simulation;

namespace Brimeto.Ssi.Interfaces.ServiceInfo
{
    /// <summary>Names a kind of service information; other instrument kinds add their own.</summary>
    public class ServiceInfoType
    {
        public static readonly ServiceInfoType NextServiceDate = new ServiceInfoType("Next Service Date");
        public static readonly ServiceInfoType RuntimeLeft = new ServiceInfoType("Runtime Left");
        public static readonly ServiceInfoType Runtime = new ServiceInfoType("Runtime");
        public static readonly ServiceInfoType ServiceRequired = new ServiceInfoType("Service Required");

        protected internal ServiceInfoType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public interface INextServiceDateInfo
    {
        DateTime Value { get; }
    }

    public interface IRuntimeLeftInfo
    {
        TimeSpan Value { get; }
    }

    public interface IRuntimeInfo
    {
        TimeSpan Value { get; }
    }

    public interface IServiceRequiredInfo
    {
        bool Value { get; }
    }

    public interface ISsiServiceInfo : ISsiInterface
    {
        bool HasInfo(ServiceInfoType type);

        /// <summary>Returns the information of the type; fails for a type the instrument lacks.</summary>
        TInfo GetInfo<TInfo>(ServiceInfoType type) where TInfo : class;
    }
}

namespace Brimeto.Ssi.Interfaces.TotalStation.ServiceInfo
{
    public static class ServiceInfoTypeTotalStation
    {
        public static readonly ServiceInfoType LaserNeedsService = new ServiceInfoType("Laser Needs Service");
        public static readonly ServiceInfoType LaserLowPowerRuntime = new ServiceInfoType("Laser Low Power Runtime");
        public static readonly ServiceInfoType LaserHighPowerRuntime = new ServiceInfoType("Laser High Power Runtime");
    }

    public interface ILaserNeedsServiceInfo
    {
        bool Value { get; }
    }

    public interface ILaserLowPowerRuntimeInfo
    {
        TimeSpan Value { get; }
    }

    public interface ILaserHighPowerRuntimeInfo
    {
        TimeSpan Value { get; }
    }
}

namespace Brimeto.Ssi.Simulation
{
    public abstract partial class SimInstrument
    {
        private readonly Stopwatch _runningSince = Stopwatch.StartNew();
        private TimeSpan _runtimeAtStart = TimeSpan.FromHours(1480);

        /// <summary>Hours the instrument has run; counts up while it is connected.</summary>
        public TimeSpan Runtime
        {
            get { return _runtimeAtStart + _runningSince.Elapsed; }
            set { _runtimeAtStart = value - _runningSince.Elapsed; }
        }

        public TimeSpan RuntimeAtLastService { get; set; } = TimeSpan.FromHours(1000);

        public TimeSpan ServiceInterval { get; set; } = TimeSpan.FromHours(2000);

        public DateTime LastServiceDate { get; set; } = DateTime.Today.AddMonths(-5);

        public DateTime NextServiceDate { get { return LastServiceDate.AddYears(1); } }

        public TimeSpan RuntimeLeft { get { return ServiceInterval - (Runtime - RuntimeAtLastService); } }

        public bool ServiceRequired { get { return RuntimeLeft <= TimeSpan.Zero || DateTime.Today >= NextServiceDate; } }
    }

    public partial class SimTotalStation
    {
        public TimeSpan LaserLowPowerRuntime { get; set; } = TimeSpan.FromHours(310);

        public TimeSpan LaserHighPowerRuntime { get; set; } = TimeSpan.FromHours(42);

        /// <summary>Hours of high power after which the laser needs service.</summary>
        public TimeSpan LaserHighPowerLimit { get; set; } = TimeSpan.FromHours(500);

        public bool LaserNeedsService { get { return LaserHighPowerRuntime >= LaserHighPowerLimit; } }
    }

    internal class SimServiceValue : INextServiceDateInfo, IRuntimeLeftInfo, IRuntimeInfo, IServiceRequiredInfo,
        ILaserNeedsServiceInfo, ILaserLowPowerRuntimeInfo, ILaserHighPowerRuntimeInfo
    {
        private readonly object _value;

        public SimServiceValue(object value)
        {
            _value = value;
        }

        DateTime INextServiceDateInfo.Value { get { return (DateTime)_value; } }

        TimeSpan IRuntimeLeftInfo.Value { get { return (TimeSpan)_value; } }

        TimeSpan IRuntimeInfo.Value { get { return (TimeSpan)_value; } }

        bool IServiceRequiredInfo.Value { get { return (bool)_value; } }

        bool ILaserNeedsServiceInfo.Value { get { return (bool)_value; } }

        TimeSpan ILaserLowPowerRuntimeInfo.Value { get { return (TimeSpan)_value; } }

        TimeSpan ILaserHighPowerRuntimeInfo.Value { get { return (TimeSpan)_value; } }
    }

    internal class SimServiceInfo : SimInterface, ISsiServiceInfo
    {
        private readonly Dictionary<ServiceInfoType, KeyValuePair<Type, Func<object>>> _infos =
            new Dictionary<ServiceInfoType, KeyValuePair<Type, Func<object>>>();

        public SimServiceInfo(SimInstrument instrument) : base("ISsiServiceInfo")
        {
            Offer<INextServiceDateInfo>(ServiceInfoType.NextServiceDate, () => instrument.NextServiceDate);
            Offer<IRuntimeLeftInfo>(ServiceInfoType.RuntimeLeft, () => instrument.RuntimeLeft);
            Offer<IRuntimeInfo>(ServiceInfoType.Runtime, () => instrument.Runtime);
            Offer<IServiceRequiredInfo>(ServiceInfoType.ServiceRequired, () => instrument.ServiceRequired);
            var station = instrument as SimTotalStation;
            if (station != null)
            {
                Offer<ILaserNeedsServiceInfo>(ServiceInfoTypeTotalStation.LaserNeedsService, () => station.LaserNeedsService);
                Offer<ILaserLowPowerRuntimeInfo>(ServiceInfoTypeTotalStation.LaserLowPowerRuntime, () => station.LaserLowPowerRuntime);
                Offer<ILaserHighPowerRuntimeInfo>(ServiceInfoTypeTotalStation.LaserHighPowerRuntime, () => station.LaserHighPowerRuntime);
            }
        }

        private void Offer<TInfo>(ServiceInfoType type, Func<object> read)
        {
            _infos[type] = new KeyValuePair<Type, Func<object>>(typeof(TInfo), read);
        }

        public bool HasInfo(ServiceInfoType type)
        {
            return type != null && _infos.ContainsKey(type);
        }

        public TInfo GetInfo<TInfo>(ServiceInfoType type) where TInfo : class
        {
            KeyValuePair<Type, Func<object>> info;
            if (type == null || !_infos.TryGetValue(type, out info))
            {
                throw new SsiException(string.Format("The instrument has no service information '{0}'.", type));
            }

            if (info.Key != typeof(TInfo))
            {
                throw new ArgumentException(string.Format("'{0}' is read as {1}.", type, info.Key.Name));
            }

            return (TInfo)(object)new SimServiceValue(info.Value());
        }
    }
}
