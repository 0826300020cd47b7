// Stand-in for the device SDK's connection types (Brimeto.Ssi.Connection): states, settings and
// the connection parameters the sensor panel lists.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ssi.Connection
{
    public enum ConnectionState
    {
        Disconnected,
        Pending,
        Connected,
        ConnectionPending,
        ReconnectPending,
    }

    public enum ConnectionType
    {
        TcpIp,
        Serial,
    }

    public enum DisconnectMode
    {
        PowerOff,
        KeepPowerOn,
    }

    public class ConnectionStateChangedEventArgs : EventArgs
    {
        public ConnectionStateChangedEventArgs(ISensor sensor, ConnectionState connectionState)
        {
            Sensor = sensor;
            ConnectionState = connectionState;
        }

        public ISensor Sensor { get; private set; }

        public ConnectionState ConnectionState { get; private set; }
    }

    public interface IConnectionParameter
    {
    }

    public class ConnectionSettings
    {
        private readonly List<IConnectionParameter> _parameters;

        public ConnectionSettings(ConnectionType connectionType, IEnumerable<IConnectionParameter> parameters)
        {
            ConnectionType = connectionType;
            _parameters = (parameters ?? Enumerable.Empty<IConnectionParameter>()).ToList();
        }

        public ConnectionType ConnectionType { get; private set; }

        /// <summary>Returns the parameter of that kind, or null when the settings have none.</summary>
        public T GetParameter<T>() where T : class, IConnectionParameter
        {
            return _parameters.OfType<T>().FirstOrDefault();
        }
    }

    public enum BluetoothParameterType
    {
        Address,
        ComPort,
    }

    public interface IBluetoothParameter
    {
        BluetoothParameterType Type { get; }
    }

    public interface IBluetoothParameterAddress : IBluetoothParameter
    {
        string Address { get; }
    }

    public interface IBluetoothParameterComPort : IBluetoothParameter
    {
        int Port { get; }
    }

    public interface IConnectionParameterBluetoothSettings : IConnectionParameter
    {
        int Port { get; }
    }

    public interface IConnectionParameterBluetoothSocketSettings : IConnectionParameter
    {
        IBluetoothParameter BluetoothParameter { get; }
    }

    public interface IConnectionParameterBluetoothRadioSettings : IConnectionParameter
    {
        int Channel { get; }

        int NetworkId { get; }

        IBluetoothParameter BluetoothParameter { get; }
    }

    public interface IConnectionParameterRadioSettings : IConnectionParameter
    {
        int Channel { get; }

        int NetworkId { get; }

        int Port { get; }
    }

    public interface IConnectionParameterIPSettings : IConnectionParameter
    {
        string Host { get; }

        int Port { get; }
    }

    public interface IConnectionParameterSerialSettings : IConnectionParameter
    {
        int Port { get; }
    }

    public interface IConnectionParameterPin : IConnectionParameter
    {
        string Pin { get; }
    }

    public interface IConnectionParameterPuk : IConnectionParameter
    {
        string Puk { get; }
    }

    public interface IConnectionParameterSerialNumber : IConnectionParameter
    {
        string SerialNumber { get; }
    }

    public class ConnectionParameterIPSettings : IConnectionParameterIPSettings
    {
        public ConnectionParameterIPSettings(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; private set; }

        public int Port { get; private set; }
    }

    public class ConnectionParameterSerialSettings : IConnectionParameterSerialSettings
    {
        public ConnectionParameterSerialSettings(int port)
        {
            Port = port;
        }

        public int Port { get; private set; }
    }
}
