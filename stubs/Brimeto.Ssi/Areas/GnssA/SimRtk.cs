// Stand-in for the RTK engine of the GNSS receiver behind the device SDK's ISsiRtkSurvey: checks
// the link and correction source settings as a receiver would, follows the survey state and, while
// corrections arrive, reports the reference station and the broadcast datum messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brimeto.Ssi.Interfaces.Gnss;
using Brimeto.Ssi.Interfaces.Gnss.Rtk;

namespace Brimeto.Ssi.Simulation
{
    internal class SimRtkSurvey : SimInterface, ISsiRtkSurvey
    {
        private readonly SimGnssReceiver _receiver;
        private readonly SimStream _corrections = new SimStream();
        private readonly ManualResetEvent _cancel = new ManualResetEvent(false);
        private readonly object _lock = new object();
        private bool _xFill;

        public SimRtkSurvey(SimGnssReceiver receiver) : base("ISsiRtkSurvey")
        {
            _receiver = receiver;
            receiver.OnClose(_corrections.Stop);
        }

        public event EventHandler<SurveyStateChangedEventArgs> SurveyStateChanged;

        public event EventHandler<ReferenceStationUpdateEventArgs> ReferenceStationUpdated;

        public event EventHandler<XFillStateChangedEventArgs> XFillStateChanged;

        public event EventHandler<DatumRtcmParametersEventArgs> DatumRTCMParametersUpdate;

        public event EventHandler<DatumRtcmGridResidualsEventArgs> DatumRTCMGridResidualsUpdate;

        public SurveyState SurveyState { get; private set; }

        public SurveySettings SurveySettings { get; private set; }

        /// <summary>True while the survey receives corrections.</summary>
        internal bool HasCorrections { get; private set; }

        internal XFillState XFillState { get; private set; }

        public IEnumerable<LinkParameterType> ListSupportedLinkParameterTypes()
        {
            return (LinkParameterType[])Enum.GetValues(typeof(LinkParameterType));
        }

        public IEnumerable<CorrectionDataSourceType> ListSupportedCorrectionDataSourceTypes(LinkParameterType linkParameterType)
        {
            return linkParameterType == LinkParameterType.Radio
                ? new[] { CorrectionDataSourceType.RadioBroadcast }
                : new[] { CorrectionDataSourceType.NTRIP, CorrectionDataSourceType.DirectIP };
        }

        /// <summary>xFill bridges correction outages of internet sources.</summary>
        public IEnumerable<RtkFeatureType> ListSupportedRtkFeatureTypes(CorrectionDataSourceType correctionDataSourceType)
        {
            return correctionDataSourceType == CorrectionDataSourceType.RadioBroadcast ? new RtkFeatureType[0] : new[] { RtkFeatureType.XFill };
        }

        public ILinkParameter CreateLinkParameter(LinkParameterType linkParameterType)
        {
            switch (linkParameterType)
            {
                case LinkParameterType.ControllerInternet:
                    return new ControllerInternetLink();
                case LinkParameterType.ReceiverModem:
                    return new ReceiverModemLink();
                default:
                    return new RadioLink();
            }
        }

        public ICorrectionDataSource CreateCorrectionDataSource(CorrectionDataSourceType correctionDataSourceType)
        {
            switch (correctionDataSourceType)
            {
                case CorrectionDataSourceType.NTRIP:
                    return new NtripSource();
                case CorrectionDataSourceType.DirectIP:
                    return new DirectIpSource();
                default:
                    return new RadioBroadcastSource();
            }
        }

        /// <summary>
        /// A missing NTRIP mount point is asked for on the calling thread before the start runs;
        /// the connection is then made on a worker thread.
        /// </summary>
        public IAsyncResult BeginStartSurvey(SurveySettings settings, AsyncCallback callback, object state = null)
        {
            var ntrip = settings == null ? null : settings.CorrectionDataSource as NtripSource;
            if (ntrip != null && string.IsNullOrEmpty(ntrip.MountPoint))
            {
                ntrip.RequestMountPoint(() => LoadSourceTable(ntrip));
            }

            return SimAsync.Run(() => StartSurvey(settings), callback, state);
        }

        private IEnumerable<string> LoadSourceTable(NtripSource source)
        {
            if (string.IsNullOrWhiteSpace(source.Host))
            {
                throw new SsiException("No caster host is set.");
            }

            // The mount points come from the simulated receiver's list in this stub, not from a
            // source table fetched from the caster as an NTRIP client does.
            return _receiver.NtripMountPoints.ToArray();
        }

        private void StartSurvey(SurveySettings settings)
        {
            if (settings == null || settings.LinkParameter == null || settings.CorrectionDataSource == null)
            {
                throw new ArgumentNullException("settings", "A link parameter and a correction data source are needed.");
            }

            if (!ListSupportedCorrectionDataSourceTypes(settings.LinkParameter.Type).Contains(settings.CorrectionDataSource.Type))
            {
                throw new ArgumentException(string.Format("{0} is not available over {1}.", settings.CorrectionDataSource.Type, settings.LinkParameter.Type), "settings");
            }

            lock (_lock)
            {
                if (SurveyState != SurveyState.Uninitialized)
                {
                    throw new InvalidOperationException("A survey is already running.");
                }

                _cancel.Reset();
                SurveyState = SurveyState.Connecting;
                SurveySettings = settings;
            }

            RaiseState(SurveyState.Connecting);
            // Connecting always takes half a second in this stub, where a real link takes as long
            // as its connection does; a cancel inside that wait ends the start.
            Exception failure = _cancel.WaitOne(500)
                ? new OperationCanceledException("The survey start was cancelled.")
                : Check(settings.LinkParameter) ?? Check(settings.CorrectionDataSource);
            if (failure != null)
            {
                SurveyState = SurveyState.Uninitialized;
                RaiseState(SurveyState.Uninitialized);
                throw failure;
            }

            _xFill = settings.RtkFeatures.Any(f => f.Type == RtkFeatureType.XFill);
            HasCorrections = true;
            SurveyState = SurveyState.Surveying;
            RaiseState(SurveyState.Surveying);
            SetXFill(_xFill ? XFillState.Ready : XFillState.Inactive);
            _corrections.Start(1000, ReceiveCorrections);
        }

        private Exception Check(ILinkParameter link)
        {
            var modem = link as ReceiverModemLink;
            if (modem != null)
            {
                // Any PIN of 4 to 8 digits unlocks the SIM in this stub, whereas a real SIM card
                // accepts only its own PIN.
                if (string.IsNullOrEmpty(modem.Pin) || modem.Pin.Length < 4 || modem.Pin.Length > 8 || !modem.Pin.All(char.IsDigit))
                {
                    return new GSMModemException("The SIM card is locked: the PIN is wrong.") { IsSimCardLocked = true };
                }

                if (string.IsNullOrWhiteSpace(modem.AccessPointName))
                {
                    return new GSMModemException("The modem link is down: no access point name is set.") { IsLinkDown = true };
                }
            }

            var radio = link as RadioLink;
            if (radio != null && (radio.Channel < 1 || radio.Channel > 40 || radio.Frequency < 403m || radio.Frequency > 473m))
            {
                return new SsiException("The radio channel must lie between 1 and 40 and the frequency between 403 and 473 MHz.");
            }

            return null;
        }

        private Exception Check(ICorrectionDataSource source)
        {
            var ntrip = source as NtripSource;
            if (ntrip != null)
            {
                if (string.IsNullOrWhiteSpace(ntrip.Host) || ntrip.Port < 1 || ntrip.Port > 65535)
                {
                    return new NTRIPSetupException("The caster host or port is invalid.") { HasSetupFailed = true };
                }

                // Any non-empty user name and password pass in this stub, while a real caster
                // checks them against its accounts.
                if (string.IsNullOrEmpty(ntrip.User) || string.IsNullOrEmpty(ntrip.Password))
                {
                    return new NTRIPSetupException("The caster refused the user name or password.") { IsAuthorizationFaulty = true };
                }

                if (!_receiver.NtripMountPoints.Contains(ntrip.MountPoint))
                {
                    return new NTRIPSetupException(string.Format("The caster has no mount point '{0}'.", ntrip.MountPoint)) { IsMountpointWrong = true };
                }
            }

            var directIp = source as DirectIpSource;
            if (directIp != null && (string.IsNullOrWhiteSpace(directIp.Host) || directIp.Port < 1 || directIp.Port > 65535))
            {
                return new SsiException("The host or port of the correction source is invalid.");
            }

            var radio = source as RadioBroadcastSource;
            if (radio != null && radio.BaseStationId < 0)
            {
                return new SsiException("The base station ID must not be negative.");
            }

            return null;
        }

        public void EndStartSurvey(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public void CancelStartSurvey()
        {
            lock (_lock)
            {
                if (SurveyState != SurveyState.Connecting)
                {
                    throw new InvalidOperationException("No survey start is pending.");
                }

                _cancel.Set();
            }
        }

        public IAsyncResult BeginEndSurvey(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                lock (_lock)
                {
                    if (SurveyState != SurveyState.Surveying)
                    {
                        throw new InvalidOperationException("No survey is running.");
                    }

                    _corrections.Stop();
                    HasCorrections = false;
                    SurveyState = SurveyState.Uninitialized;
                }

                RaiseState(SurveyState.Uninitialized);
                SetXFill(XFillState.Inactive);
            }, callback, state);
        }

        public void EndEndSurvey(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        /// <summary>Drops the correction link; with xFill the survey bridges the outage.</summary>
        public IAsyncResult BeginDisconnectCorrectionSource(LinkParameterType linkParameterType, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                lock (_lock)
                {
                    if (!HasCorrections || SurveySettings.LinkParameter.Type != linkParameterType)
                    {
                        throw new InvalidOperationException(string.Format("No correction source is connected over {0}.", linkParameterType));
                    }

                    _corrections.Stop();
                    HasCorrections = false;
                }

                SetXFill(_xFill ? XFillState.Active : XFillState.Inactive);
            }, callback, state);
        }

        public void EndDisconnectCorrectionSource(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        /// <summary>One correction epoch: the base's position and the datum messages it broadcasts.</summary>
        private void ReceiveCorrections()
        {
            var settings = SurveySettings;
            var ntrip = settings.CorrectionDataSource as NtripSource;
            var radio = settings.CorrectionDataSource as RadioBroadcastSource;
            // Each epoch the station is derived from the receiver's own position in this stub, not
            // decoded from the incoming corrections as on a real receiver.
            var station = new ReferenceStation
            {
                // The base stands one kilometre north of the receiver.
                Coordinates = new Coordinates(_receiver.Latitude + 1000 / SimGnssReceiver.EarthRadius, _receiver.Longitude, _receiver.Height - 20),
                Name = ntrip != null ? ntrip.MountPoint : settings.CorrectionDataSource.Type.ToString(),
                ID = radio != null ? radio.BaseStationId : 1,
                AntennaHeight = radio != null ? 1.8 : 0,
                AdvancedBaseData = radio != null ? new AdvancedBaseData { Code = "BASE" + radio.BaseStationId, AntennaId = 1 } : null,
            };
            var referenceHandler = ReferenceStationUpdated;
            if (referenceHandler != null)
            {
                referenceHandler(this, new ReferenceStationUpdateEventArgs(station));
            }

            var parametersHandler = DatumRTCMParametersUpdate;
            if (parametersHandler != null)
            {
                // The datum messages carry fixed transformation values centred on the receiver in
                // this stub, rather than the ones a real correction service broadcasts.
                parametersHandler(this, new DatumRtcmParametersEventArgs(new DatumParameters(_receiver.Latitude, _receiver.Longitude)));
            }

            var residualsHandler = DatumRTCMGridResidualsUpdate;
            if (residualsHandler != null)
            {
                residualsHandler(this, new DatumRtcmGridResidualsEventArgs(new GridResiduals(_receiver.Latitude, _receiver.Longitude)));
            }
        }

        private void RaiseState(SurveyState state)
        {
            SimEvents.Raise(SurveyStateChanged, this, new SurveyStateChangedEventArgs(state));
        }

        private void SetXFill(XFillState state)
        {
            bool changed = XFillState != state;
            XFillState = state;
            var handler = XFillStateChanged;
            if (changed && handler != null)
            {
                handler(this, new XFillStateChangedEventArgs(state));
            }
        }

        public class ControllerInternetLink : ILinkParameterControllerInternetSettings
        {
            public LinkParameterType Type { get { return LinkParameterType.ControllerInternet; } }

            /// <summary>Never raised here: the simulated link does not break.</summary>
            public event EventHandler ConnectionLost
            {
                add { }
                remove { }
            }
        }

        public class ReceiverModemLink : ILinkParameterReceiverModemSettings
        {
            public LinkParameterType Type { get { return LinkParameterType.ReceiverModem; } }

            public string AccessPointName { get; set; }

            public string Pin { get; set; }
        }

        public class RadioLink : ILinkParameterRadioSettings
        {
            public RadioLink()
            {
                Channel = 1;
                Frequency = 450.000m;
            }

            public LinkParameterType Type { get { return LinkParameterType.Radio; } }

            public int Channel { get; set; }

            public decimal Frequency { get; set; }
        }

        public class NtripSource : ICorrectionDataSourceNTRIPSettings
        {
            public NtripSource()
            {
                Port = 2101;
            }

            public event EventHandler<MountPointRequestedEventArgs> MountPointRequested;

            public CorrectionDataSourceType Type { get { return CorrectionDataSourceType.NTRIP; } }

            public string Host { get; set; }

            public int Port { get; set; }

            public string MountPoint { get; set; }

            public string User { get; set; }

            public string Password { get; set; }

            internal void RequestMountPoint(Func<IEnumerable<string>> loadSourceTable)
            {
                var handler = MountPointRequested;
                if (handler != null)
                {
                    var args = new MountPointRequestedEventArgs(loadSourceTable);
                    handler(this, args);
                    MountPoint = args.MountPoint;
                }
            }
        }

        public class DirectIpSource : ICorrectionDataSourceDirectIPSettings
        {
            public CorrectionDataSourceType Type { get { return CorrectionDataSourceType.DirectIP; } }

            public string Host { get; set; }

            public int Port { get; set; }
        }

        public class RadioBroadcastSource : ICorrectionDataSourceRadioBroadcastSettings
        {
            public CorrectionDataSourceType Type { get { return CorrectionDataSourceType.RadioBroadcast; } }

            public int BaseStationId { get; set; }
        }

        /// <summary>A seven-parameter transformation whose valid area is centred on the receiver.</summary>
        private class DatumParameters : IDatumRtcmParameters
        {
            public DatumParameters(double latitude, double longitude)
            {
                double extent = 1.0 * Math.PI / 180;
                ValidAreaLatOrigin = latitude - extent / 2;
                ValidAreaLongOrigin = longitude - extent / 2;
                ValidAreaLatExtents = extent;
                ValidAreaLongExtents = extent;
            }

            public int MessageNumber { get { return 1021; } }
            public int SourceNameCounter { get { return SourceName.Length; } }
            public string SourceName { get { return "ITRF2014"; } }
            public string SourceKey { get { return "S1"; } }
            public int TargetNameCounter { get { return TargetName.Length; } }
            public string TargetName { get { return "ETRS89"; } }
            public string TargetKey { get { return "T1"; } }
            public int SystemIDNumber { get { return 1; } }
            public int InvolvedTransformationMessages { get { return 2; } }
            public int PlateNumber { get { return 7; } }
            public int ComputationIndicator { get { return 0; } }
            public int HeightIndicator { get { return 0; } }
            public double ValidAreaLatOrigin { get; private set; }
            public double ValidAreaLongOrigin { get; private set; }
            public double ValidAreaLatExtents { get; private set; }
            public double ValidAreaLongExtents { get; private set; }
            public double DX { get { return 0.054; } }
            public double DY { get { return 0.051; } }
            public double DZ { get { return -0.085; } }
            public double RX { get { return 0.0021; } }
            public double RY { get { return 0.0126; } }
            public double RZ { get { return -0.0205; } }
            public double SF { get { return 0.0025; } }
            public double MoloBadekasX { get { return 0; } }
            public double MoloBadekasY { get { return 0; } }
            public double MoloBadekasZ { get { return 0; } }
            public double SourceSemiMajorAxis { get { return 6378137.0; } }
            public double SourceSemiMinorAxis { get { return 6356752.314; } }
            public double TargetSemiMajorAxis { get { return 6378137.0; } }
            public double TargetSemiMinorAxis { get { return 6356752.314; } }
            public int Horz7PQualityIndicator { get { return 1; } }
            public int Vert7PQualityIndicator { get { return 1; } }
        }

        /// <summary>A 4 x 4 residual grid around the receiver.</summary>
        private class GridResiduals : IDatumRtcmGridResiduals
        {
            public GridResiduals(double latitude, double longitude)
            {
                double spacing = 0.1 * Math.PI / 180;
                GridAreaLatOrigin = latitude - 1.5 * spacing;
                GridAreaLongOrigin = longitude - 1.5 * spacing;
                GridAreaLatSpacing = spacing;
                GridAreaLongSpacing = spacing;
                LatOffsets = Enumerable.Range(0, 16).Select(i => (i - 8) * 1e-9).ToArray();
                LongOffsets = Enumerable.Range(0, 16).Select(i => (8 - i) * 1e-9).ToArray();
                AltOffsets = Enumerable.Range(0, 16).Select(i => i * 0.001).ToArray();
                MeanLatOffset = LatOffsets.Average();
                MeanLongOffset = LongOffsets.Average();
                MeanAltOffset = AltOffsets.Average();
            }

            public int MessageNumber { get { return 1023; } }
            public int SystemIDNumber { get { return 1; } }
            public int HorizontalShiftIndicator { get { return 1; } }
            public int VerticalShiftIndicator { get { return 1; } }
            public double GridAreaLatOrigin { get; private set; }
            public double GridAreaLongOrigin { get; private set; }
            public double GridAreaLatSpacing { get; private set; }
            public double GridAreaLongSpacing { get; private set; }
            public double MeanLatOffset { get; private set; }
            public double MeanLongOffset { get; private set; }
            public double MeanAltOffset { get; private set; }
            public IEnumerable<double> LatOffsets { get; private set; }
            public IEnumerable<double> LongOffsets { get; private set; }
            public IEnumerable<double> AltOffsets { get; private set; }
            public int HorizontalInterpolationMethod { get { return 0; } }
            public int VerticalInterpolationMethod { get { return 0; } }
            public int HorizontalGridQualityIndicator { get { return 1; } }
            public int VerticalGridQualityIndicator { get { return 1; } }
            public int ModifiedJulianDate { get { return (int)(DateTime.UtcNow - new DateTime(1858, 11, 17)).TotalDays; } }
        }
    }
}
