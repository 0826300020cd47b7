// Stand-in for the total station's targets as the instrument keeps them: the target kinds it
// knows, the current target, and the ISsiTargets interface that sets it.
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Simulation
{
    /// <summary>A target with default settings; copied whenever it crosses the interface.</summary>
    internal class SimTarget : ITarget
    {
        public SimTarget(TargetType targetType)
        {
            TargetType = targetType;
        }

        public TargetType TargetType { get; private set; }

        public SimTarget Clone()
        {
            return (SimTarget)MemberwiseClone();
        }

        /// <summary>The reason the instrument refuses the settings, or null.</summary>
        public virtual string Check()
        {
            return null;
        }
    }

    internal class SimPrismTarget : SimTarget, IPrismTarget
    {
        public SimPrismTarget(TargetType targetType) : base(targetType)
        {
        }

        public double PrismConstant { get; set; }

        public override string Check()
        {
            return Math.Abs(PrismConstant) > 1 ? "The prism constant must be between -1 m and 1 m." : null;
        }
    }

    internal class SimActivePrismTarget : SimPrismTarget, IPrismIdTarget
    {
        public SimActivePrismTarget() : base(TargetType.ActivePrism)
        {
            TargetId = 1;
        }

        public int TargetId { get; private set; }
    }

    internal class SimPrism360DegreeTarget : SimPrismTarget, IPrism360DegreeTarget, IPrismWithSizeTarget
    {
        public SimPrism360DegreeTarget() : base(TargetType.Prism360Degree)
        {
            TargetSize = 0.02;
        }

        public double TargetSize { get; set; }

        public Prism360DegreeTargetLockMode TargetLockMode { get; set; }

        public IEnumerable<Prism360DegreeTargetLockMode> ListSupportedTargetLockModes()
        {
            return (Prism360DegreeTargetLockMode[])Enum.GetValues(typeof(Prism360DegreeTargetLockMode));
        }

        public override string Check()
        {
            return TargetSize <= 0 ? "The target size must be greater than 0." : base.Check();
        }
    }

    internal class SimLaserTarget : SimTarget, IGreenHighPowerLaserTarget
    {
        public SimLaserTarget() : base(TargetType.GreenHighPowerLaser)
        {
        }

        public GreenHighPowerLaserMode LaserMode { get; set; }

        public double Distance { get; set; }

        public GreenHighPowerLaserState State { get; set; }

        public override string Check()
        {
            return Distance < 0 ? "The distance must not be negative." : null;
        }
    }

    public partial class SimTotalStation
    {
        private readonly object _targetLock = new object();
        private SimTarget _currentTarget = new SimPrismTarget(TargetType.Prism);

        /// <summary>The target the instrument measures to (a copy).</summary>
        public ITarget CurrentTarget
        {
            get { lock (_targetLock) { return _currentTarget.Clone(); } }
        }

        partial void AddTotalStationInterfacesB()
        {
            Add<ISsiTargets>(new SimTargets(this));
            Add<Interfaces.TotalStation.TargetAiming.ISsiTargetAimingBeta>(new SimTargetAiming(this));
            Add<Interfaces.TotalStation.Search.ISsiSearch>(new SimSearch(this));
            Add<Interfaces.TotalStation.Observations.ISsiMeasurement>(new SimMeasurement(this));
            Add<Interfaces.TotalStation.Observations.ISsiTracking>(new SimTracking(this));
        }

        internal static SimTarget CreateTarget(TargetType targetType)
        {
            if (Equals(targetType, TargetType.Prism360Degree))
            {
                return new SimPrism360DegreeTarget();
            }

            if (Equals(targetType, TargetType.ActivePrism))
            {
                return new SimActivePrismTarget();
            }

            if (Equals(targetType, TargetType.GreenHighPowerLaser))
            {
                return new SimLaserTarget();
            }

            if (Equals(targetType, TargetType.Prism))
            {
                return new SimPrismTarget(TargetType.Prism);
            }

            if (Equals(targetType, TargetType.DirectReflex))
            {
                return new SimTarget(TargetType.DirectReflex);
            }

            throw new ArgumentException(string.Format("The target type {0} is not supported.", targetType), "targetType");
        }

        /// <summary>Makes a copy of the target the current one; returns the copy to report.</summary>
        internal ITarget SetCurrentTarget(ITarget target)
        {
            var simTarget = target as SimTarget;
            if (simTarget == null)
            {
                throw new SsiException("The target was not created by this instrument.");
            }

            var reason = simTarget.Check();
            if (reason != null)
            {
                throw new SsiException(reason);
            }

            var copy = simTarget.Clone();
            var laser = copy as SimLaserTarget;
            if (laser != null)
            {
                laser.State = laser.LaserMode == GreenHighPowerLaserMode.Off ? GreenHighPowerLaserState.Off : GreenHighPowerLaserState.On;
            }

            lock (_targetLock)
            {
                _currentTarget = copy;
                return copy.Clone();
            }
        }
    }

    internal class SimTargets : SimInterface, ISsiTargets
    {
        private static readonly TargetType[] SupportedTypes =
        {
            TargetType.Prism, TargetType.Prism360Degree, TargetType.ActivePrism, TargetType.DirectReflex, TargetType.GreenHighPowerLaser,
        };

        private readonly SimTotalStation _station;

        public SimTargets(SimTotalStation station) : base("ISsiTargets")
        {
            _station = station;
        }

        public event EventHandler<TargetChangedEventArgs> TargetChanged;

        public IEnumerable<TargetType> ListSupportedTargetTypes()
        {
            return SupportedTypes;
        }

        public ITarget GetTarget()
        {
            return _station.CurrentTarget;
        }

        public ITarget CreateTarget(TargetType targetType)
        {
            return SimTotalStation.CreateTarget(targetType);
        }

        public IAsyncResult BeginSetTarget(ITarget target, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                var current = _station.SetCurrentTarget(target);
                SimEvents.Raise(TargetChanged, this, new TargetChangedEventArgs(current));
            }, callback, state);
        }

        public void EndSetTarget(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }
}
