// Stand-in for the device SDK's root namespace (Brimeto.Ssi): interface provider, sensor, driver
// and the SDK's exceptions. Only the members the application uses are declared.
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Connection;

namespace Brimeto.Ssi
{
    /// <summary>Base of every instrument interface.</summary>
    public interface ISsiInterface
    {
        InterfaceType InterfaceType { get; }
    }

    /// <summary>Names an instrument interface; used for licensing questions.</summary>
    public class InterfaceType
    {
        public InterfaceType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class InterfaceType<T> : InterfaceType where T : class, ISsiInterface
    {
        public InterfaceType(string name) : base(name)
        {
        }
    }

    public interface ISsiInterfaceProvider
    {
        /// <summary>Returns the interface, or null when the instrument does not have it.</summary>
        T GetInterface<T>() where T : class, ISsiInterface;

        T GetInterface<T>(InterfaceType<T> interfaceType) where T : class, ISsiInterface;
    }

    public interface ISensor : ISsiInterfaceProvider
    {
        event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        event EventHandler<SensorErrorEventArgs> ErrorOccurred;

        ConnectionState ConnectionState { get; }

        ConnectionSettings ConnectionSettings { get; }

        IEnumerable<ConnectionType> ListSupportedConnectionTypes();

        IEnumerable<DisconnectMode> ListSupportedDisconnectModes();

        IAsyncResult BeginConnect(ConnectionSettings settings, AsyncCallback callback, object state = null);

        void EndConnect(IAsyncResult asyncResult);

        IAsyncResult BeginCancelConnect(AsyncCallback callback, object state = null);

        void EndCancelConnect(IAsyncResult asyncResult);

        IAsyncResult BeginDisconnect(DisconnectMode mode, AsyncCallback callback, object state = null);

        void EndDisconnect(IAsyncResult asyncResult);

        void Disconnect();

        bool IsLicensed(InterfaceType interfaceType);
    }

    public class SensorErrorEventArgs : EventArgs
    {
        public SensorErrorEventArgs(ISensor sensor, Exception exception)
        {
            Sensor = sensor;
            Exception = exception;
        }

        public ISensor Sensor { get; private set; }

        public Exception Exception { get; private set; }
    }

    public interface IDriverInformation
    {
        string DisplayName { get; }

        string Version { get; }

        Guid UniqueId { get; }
    }

    public interface IDriverLicense
    {
        bool IsTotalStationAdvancedAllowed();

        bool IsGNSSAdvancedAllowed();
    }

    public interface IDriver : IDisposable
    {
        IDriverInformation Information { get; }

        IDriverLicense License { get; }

        ISensor CreateSensor();

        void RemoveSensor(ISensor sensor);
    }

    /// <summary>Raised when the ISV identity does not allow a driver.</summary>
    public class LicenseException : Exception
    {
        public LicenseException(string message) : base(message)
        {
        }
    }

    /// <summary>Raised when a driver cannot create a sensor.</summary>
    public class SensorCreationException : Exception
    {
        public SensorCreationException(string message) : base(message)
        {
        }
    }

    /// <summary>Failure reported by an instrument.</summary>
    public class SsiException : Exception
    {
        public SsiException(string message) : base(message)
        {
        }
    }

    /// <summary>Horizontal and vertical angle, in radians.</summary>
    public class SphericalAngles
    {
        public SphericalAngles(double horizontalAngle, double verticalAngle)
        {
            HorizontalAngle = horizontalAngle;
            VerticalAngle = verticalAngle;
        }

        public double HorizontalAngle { get; private set; }

        public double VerticalAngle { get; private set; }
    }
}
