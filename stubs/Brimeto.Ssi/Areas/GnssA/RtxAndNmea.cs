// Stand-in for the device SDK's RTX quick start (Brimeto.Ssi.Interfaces.Gnss.RtxQuickStart), RTK
// initialisation (Brimeto.Ssi.Interfaces.Gnss.RtkInitialization) and NMEA output
// (Brimeto.Ssi.Interfaces.Gnss.NMEAOutput) interfaces, and an empty MVVM namespace that the
// application imports.
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Gnss;

namespace Brimeto.Ssi.Interfaces.Gnss.RtxQuickStart
{
    public enum RtxInitializationState
    {
        NotInitialized,
        Initializing,
        Initialized,
    }

    public class RtxInitializationStateChangedEventArgs : EventArgs
    {
        public RtxInitializationStateChangedEventArgs(RtxInitializationState state)
        {
            State = state;
        }

        public RtxInitializationState State { get; private set; }
    }

    public interface ISsiRtxQuickStartBeta : ISsiInterface
    {
        event EventHandler<RtxInitializationStateChangedEventArgs> RtxInitializationStateChanged;

        RtxInitializationState CurrentState { get; }

        /// <summary>Starts the RTX initialisation from a known reference position.</summary>
        IAsyncResult BeginInitRtxReferencePosition(Coordinates referencePosition, AsyncCallback callback, object state = null);

        void EndInitRtxReferencePosition(IAsyncResult asyncResult);

        IAsyncResult BeginCompleteInitialization(AsyncCallback callback, object state = null);

        void EndCompleteInitialization(IAsyncResult asyncResult);

        IAsyncResult BeginCancelInitRtxReferencePosition(AsyncCallback callback, object state = null);

        void EndCancelInitRtxReferencePosition(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Interfaces.Gnss.RtkInitialization
{
    /// <summary>No member is used by the application; neither instrument offers it.</summary>
    public interface ISsiRtkInitialization : ISsiInterface
    {
    }
}

namespace Brimeto.Ssi.Interfaces.Gnss.NMEAOutput
{
    public enum NmeaDevicePort
    {
        SerialOne,
        SerialTwo,
        BluetoothOne,
        BluetoothTwo,
        BluetoothThree,
        ControllerEvent,
    }

    public enum Parity
    {
        Even,
        Odd,
        None,
    }

    /// <summary>How often a sentence is sent; Off sends none.</summary>
    public enum OutputRate
    {
        Off,
        TenHz,
        FiveHz,
        TwoHz,
        OneHz,
        FiveSeconds,
        TenSeconds,
    }

    public interface INmeaOutputSettings
    {
        NmeaDevicePort DevicePort { get; set; }

        OutputRate GGAOutputRate { get; set; }

        OutputRate GSTOutputRate { get; set; }

        OutputRate GSVOutputRate { get; set; }

        OutputRate RMCOutputRate { get; set; }

        OutputRate GGKOutputRate { get; set; }

        OutputRate VTGOutputRate { get; set; }

        OutputRate ZDAOutputRate { get; set; }

        OutputRate GLLOutputRate { get; set; }

        OutputRate GNSOutputRate { get; set; }

        OutputRate GSAOutputRate { get; set; }
    }

    public interface INmeaSerialOutputSettings : INmeaOutputSettings
    {
        int Baudrate { get; set; }

        Parity Parity { get; set; }
    }

    public class NmeaOutputEventArgs : EventArgs
    {
        public NmeaOutputEventArgs(string output)
        {
            Output = output;
        }

        /// <summary>The sentences sent, one per line.</summary>
        public string Output { get; private set; }
    }

    public interface ISsiNmeaOutputBeta : ISsiInterface
    {
        /// <summary>Raised with the sentences the receiver sends on its configured ports.</summary>
        event EventHandler<NmeaOutputEventArgs> NmeaOutputEvent;

        IEnumerable<NmeaDevicePort> ListSupportedNmeaDevicePort();

        /// <summary>Settings for the port; serial ports get INmeaSerialOutputSettings.</summary>
        INmeaOutputSettings CreateNmeaOutputSettings(NmeaDevicePort devicePort);

        IAsyncResult BeginConfigureNmeaOutput(INmeaOutputSettings settings, AsyncCallback callback, object state = null);

        void EndConfigureNmeaOutput(IAsyncResult asyncResult);
    }
}

namespace Brimeto.Ssi.Components.Core.MVVM
{
    /// <summary>Only makes the namespace exist; the application imports it without using it.</summary>
    internal static class NamespaceMarker
    {
    }
}
