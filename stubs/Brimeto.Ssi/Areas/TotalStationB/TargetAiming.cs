// Stand-in for the device SDK's target aiming parameters
// (Brimeto.Ssi.Interfaces.TotalStation.TargetAiming).
using System;
using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.TotalStation.TargetAiming
{
    public enum TargetAimingParameterType
    {
        LostTargetFollowTime,
    }

    public interface ITargetAimingParameter
    {
        TargetAimingParameterType ParameterType { get; }
    }

    public interface ITargetAimingParameterLostTargetFollowTime : ITargetAimingParameter
    {
        /// <summary>How long the instrument keeps following a lost target, in seconds.</summary>
        double LostTargetFollowTime { get; set; }
    }

    public interface ISsiTargetAimingBeta : ISsiInterface
    {
        IEnumerable<TargetAimingParameterType> ListSupportedParameterTypes();

        /// <summary>The parameter with the instrument's current value.</summary>
        ITargetAimingParameter GetTargetAimingParameter(TargetAimingParameterType parameterType);

        /// <summary>A new parameter of the type, to be filled and set.</summary>
        ITargetAimingParameter CreateParameter(TargetAimingParameterType parameterType);

        IAsyncResult BeginSetTargetAimingParameter(ITargetAimingParameter parameter, AsyncCallback callback, object state = null);

        void EndSetTargetAimingParameter(IAsyncResult asyncResult);
    }
}
