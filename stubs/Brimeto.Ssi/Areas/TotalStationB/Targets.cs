// Stand-in for the device SDK's total station targets (Brimeto.Ssi.Interfaces.TotalStation.Targets):
// the target kinds an instrument measures to, and the interface that sets the current one.
using System;
using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.TotalStation.Targets
{
    /// <summary>A kind of target; two types are equal when their names are.</summary>
    public sealed class TargetType
    {
        public static readonly TargetType Prism = new TargetType("Prism");
        public static readonly TargetType Prism360Degree = new TargetType("360° Prism");
        public static readonly TargetType ActivePrism = new TargetType("Active Prism");
        public static readonly TargetType DirectReflex = new TargetType("Direct Reflex");
        public static readonly TargetType GreenHighPowerLaser = new TargetType("Green High-Power Laser");

        private TargetType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as TargetType;
            return other != null && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public interface ITarget
    {
        TargetType TargetType { get; }
    }

    /// <summary>A reflector; the prism constant (m) is added to the measured distance.</summary>
    public interface IPrismTarget : ITarget
    {
        double PrismConstant { get; set; }
    }

    public interface IPrismWithSizeTarget : ITarget
    {
        /// <summary>Diameter of the prism, in meters.</summary>
        double TargetSize { get; set; }
    }

    public interface IPrismIdTarget : ITarget
    {
        int TargetId { get; }
    }

    public enum Prism360DegreeTargetLockMode
    {
        Standard,
        Extended,
    }

    public interface IPrism360DegreeTarget : ITarget
    {
        IEnumerable<Prism360DegreeTargetLockMode> ListSupportedTargetLockModes();

        Prism360DegreeTargetLockMode TargetLockMode { get; set; }
    }

    public enum GreenHighPowerLaserMode
    {
        Off,
        OnFull,
        OnPartial,
    }

    public enum GreenHighPowerLaserState
    {
        Off,
        On,
    }

    public interface IGreenHighPowerLaserTarget : ITarget
    {
        GreenHighPowerLaserMode LaserMode { get; set; }

        /// <summary>Distance to the target, in meters.</summary>
        double Distance { get; set; }

        GreenHighPowerLaserState State { get; }
    }

    public class TargetChangedEventArgs : EventArgs
    {
        public TargetChangedEventArgs(ITarget target)
        {
            Target = target;
        }

        public ITarget Target { get; private set; }
    }

    public interface ISsiTargets : ISsiInterface
    {
        event EventHandler<TargetChangedEventArgs> TargetChanged;

        IEnumerable<TargetType> ListSupportedTargetTypes();

        /// <summary>The current target (a copy).</summary>
        ITarget GetTarget();

        /// <summary>A new target of the type with default settings, not yet set.</summary>
        ITarget CreateTarget(TargetType targetType);

        IAsyncResult BeginSetTarget(ITarget target, AsyncCallback callback, object state = null);

        void EndSetTarget(IAsyncResult asyncResult);
    }
}
