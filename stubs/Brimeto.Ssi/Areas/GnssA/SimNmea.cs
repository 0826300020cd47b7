// Stand-in for the NMEA output of the GNSS receiver behind the device SDK's ISsiNmeaOutputBeta:
// each configured port sends the chosen sentences at their rates, built from the receiver's
// position and time; the sentences sent are reported through NmeaOutputEvent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Brimeto.Ssi.Interfaces.Gnss.NMEAOutput;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;

namespace Brimeto.Ssi.Simulation
{
    internal class SimNmeaOutput : SimInterface, ISsiNmeaOutputBeta
    {
        private const int TickMs = 100;
        private static readonly int[] BaudRates = { 4800, 9600, 19200, 38400, 57600, 115200 };
        private readonly SimGnssReceiver _receiver;
        private readonly SimStream _stream = new SimStream();
        private readonly Dictionary<NmeaDevicePort, OutputSettings> _ports = new Dictionary<NmeaDevicePort, OutputSettings>();
        private int _tick;

        public SimNmeaOutput(SimGnssReceiver receiver) : base("ISsiNmeaOutputBeta")
        {
            _receiver = receiver;
            receiver.OnClose(_stream.Stop);
        }

        public event EventHandler<NmeaOutputEventArgs> NmeaOutputEvent;

        public IEnumerable<NmeaDevicePort> ListSupportedNmeaDevicePort()
        {
            return (NmeaDevicePort[])Enum.GetValues(typeof(NmeaDevicePort));
        }

        public INmeaOutputSettings CreateNmeaOutputSettings(NmeaDevicePort devicePort)
        {
            return devicePort == NmeaDevicePort.SerialOne || devicePort == NmeaDevicePort.SerialTwo
                ? new SerialOutputSettings { DevicePort = devicePort, Baudrate = 9600, Parity = Parity.None }
                : new OutputSettings { DevicePort = devicePort };
        }

        public IAsyncResult BeginConfigureNmeaOutput(INmeaOutputSettings settings, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                if (settings == null)
                {
                    throw new ArgumentNullException("settings");
                }

                var serial = settings as INmeaSerialOutputSettings;
                if (serial != null && !BaudRates.Contains(serial.Baudrate))
                {
                    throw new ArgumentOutOfRangeException("settings", serial.Baudrate, "The baud rate is not supported.");
                }

                var copy = new OutputSettings { DevicePort = settings.DevicePort };
                foreach (var sentence in Sentences)
                {
                    copy.Rates[sentence] = Rate(settings, sentence);
                }

                bool sending;
                lock (_ports)
                {
                    _ports[settings.DevicePort] = copy;
                    sending = _ports.Values.Any(p => p.Rates.Values.Any(r => r != OutputRate.Off));
                }

                if (sending && !_stream.IsRunning)
                {
                    _stream.Start(TickMs, Send);
                }
                else if (!sending)
                {
                    _stream.Stop();
                }
            }, callback, state);
        }

        public void EndConfigureNmeaOutput(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        private static readonly string[] Sentences = { "GGA", "GST", "GSV", "RMC", "GGK", "VTG", "ZDA", "GLL", "GNS", "GSA" };

        private static OutputRate Rate(INmeaOutputSettings s, string sentence)
        {
            switch (sentence)
            {
                case "GGA": return s.GGAOutputRate;
                case "GST": return s.GSTOutputRate;
                case "GSV": return s.GSVOutputRate;
                case "RMC": return s.RMCOutputRate;
                case "GGK": return s.GGKOutputRate;
                case "VTG": return s.VTGOutputRate;
                case "ZDA": return s.ZDAOutputRate;
                case "GLL": return s.GLLOutputRate;
                case "GNS": return s.GNSOutputRate;
                default: return s.GSAOutputRate;
            }
        }

        /// <summary>Number of 100 ms ticks between two sentences; 0 when off.</summary>
        private static int Period(OutputRate rate)
        {
            switch (rate)
            {
                case OutputRate.TenHz: return 1;
                case OutputRate.FiveHz: return 2;
                case OutputRate.TwoHz: return 5;
                case OutputRate.OneHz: return 10;
                case OutputRate.FiveSeconds: return 50;
                case OutputRate.TenSeconds: return 100;
                default: return 0;
            }
        }

        private void Send()
        {
            int tick = ++_tick;
            var output = new StringBuilder();
            lock (_ports)
            {
                foreach (var port in _ports.Values)
                {
                    foreach (var pair in port.Rates)
                    {
                        int period = Period(pair.Value);
                        if (period > 0 && tick % period == 0)
                        {
                            output.Append(Sentence(pair.Key)).Append(Environment.NewLine);
                        }
                    }
                }
            }

            var handler = NmeaOutputEvent;
            if (output.Length > 0 && handler != null)
            {
                handler(this, new NmeaOutputEventArgs(output.ToString()));
            }
        }

        private string Sentence(string type)
        {
            var r = _receiver;
            var now = DateTime.UtcNow;
            var inv = CultureInfo.InvariantCulture;
            string time = now.ToString("HHmmss.ff", inv);
            string lat = Angle(r.Latitude, 2) + (r.Latitude < 0 ? ",S" : ",N");
            string lon = Angle(r.Longitude, 3) + (r.Longitude < 0 ? ",W" : ",E");
            var solution = r.CurrentSolution;
            int quality = solution == SolutionType.RtkFixed ? 4 : solution == SolutionType.RtkFloat ? 5 : 1;
            string sats = r.NumberOfSatellites.ToString("00", inv);
            string height = r.Height.ToString("F3", inv);
            var precision = r.CurrentPrecision;
            string body;
            switch (type)
            {
                case "GGA":
                    // HDOP 0.9 and geoid separation 0 are fixed in this stub, whereas a real
                    // receiver reports the values it computes.
                    body = string.Join(",", "GPGGA", time, lat, lon, quality, sats, "0.9", height, "M", "0.000", "M", "", "");
                    break;
                case "GST":
                    body = string.Join(",", "GPGST", time, precision[0].ToString("F3", inv), precision[0].ToString("F3", inv), precision[0].ToString("F3", inv), "0.0",
                        precision[0].ToString("F3", inv), precision[0].ToString("F3", inv), precision[1].ToString("F3", inv));
                    break;
                case "GSV":
                    // The satellite list is fixed in this stub, while a real receiver lists the
                    // satellites it tracks.
                    body = "GPGSV,1,1,04,02,45,090,45,05,60,180,47,12,30,270,42,25,15,010,38";
                    break;
                case "RMC":
                    // Speed and course are always zero in this stub, unlike a real receiver, which
                    // reports its measured motion.
                    body = string.Join(",", "GPRMC", time, "A", lat, lon, "0.0", "0.0", now.ToString("ddMMyy", inv), "", "", "A");
                    break;
                case "GGK":
                    body = string.Join(",", "PTNL,GGK", time, now.ToString("MMddyy", inv), lat, lon, quality == 4 ? 3 : 1, sats, "0.9", "EHT" + height, "M");
                    break;
                case "VTG":
                    body = "GPVTG,0.0,T,,M,0.0,N,0.0,K,A";
                    break;
                case "ZDA":
                    body = string.Join(",", "GPZDA", time, now.ToString("dd", inv), now.ToString("MM", inv), now.ToString("yyyy", inv), "00", "00");
                    break;
                case "GLL":
                    body = string.Join(",", "GPGLL", lat, lon, time, "A", "A");
                    break;
                case "GNS":
                    body = string.Join(",", "GNGNS", time, lat, lon, quality == 4 ? "RR" : quality == 5 ? "FF" : "AA", sats, "0.9", height, "0.000", "", "");
                    break;
                default:
                    // As with GSV, the satellites and dilution values are fixed in this stub
                    // rather than taken from the current fix.
                    body = "GPGSA,A,3,02,05,12,25,,,,,,,,,1.7,0.9,1.4";
                    break;
            }

            byte checksum = 0;
            foreach (char c in body)
            {
                checksum ^= (byte)c;
            }

            return "$" + body + "*" + checksum.ToString("X2", inv);
        }

        /// <summary>Degrees and decimal minutes (ddmm.mmmmmm) of an angle in radians.</summary>
        private static string Angle(double radians, int degreeDigits)
        {
            double degrees = Math.Abs(radians * 180 / Math.PI);
            int d = (int)degrees;
            double minutes = (degrees - d) * 60;
            return d.ToString(new string('0', degreeDigits), CultureInfo.InvariantCulture) + minutes.ToString("00.000000", CultureInfo.InvariantCulture);
        }

        private class OutputSettings : INmeaOutputSettings
        {
            public readonly Dictionary<string, OutputRate> Rates = new Dictionary<string, OutputRate>();

            public NmeaDevicePort DevicePort { get; set; }

            public OutputRate GGAOutputRate { get; set; }

            public OutputRate GSTOutputRate { get; set; }

            public OutputRate GSVOutputRate { get; set; }

            public OutputRate RMCOutputRate { get; set; }

            public OutputRate GGKOutputRate { get; set; }

            public OutputRate VTGOutputRate { get; set; }

            public OutputRate ZDAOutputRate { get; set; }

            public OutputRate GLLOutputRate { get; set; }

            public OutputRate GNSOutputRate { get; set; }

            public OutputRate GSAOutputRate { get; set; }
        }

        private class SerialOutputSettings : OutputSettings, INmeaSerialOutputSettings
        {
            public int Baudrate { get; set; }

            public Parity Parity { get; set; }
        }
    }
}
