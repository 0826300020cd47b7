// Stand-in for the device SDK's unit formatters and parsers (Brimeto.Ssi.Components.Core.Formats).
// Angles are held in radians, distances in meters; each unit formats a value for display and
// parses it back.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Brimeto.Ssi.Components.Core.Formats
{
    public enum AngleTypes
    {
        Degrees,
        decimalDegrees,
        DMS,
        ddmmss,
        Gons,
        TwentyFourHr,
    }

    public enum DistanceTypes
    {
        Meter,
        Millimeter,
    }

    public enum PressureTypes
    {
        Hectopascal,
        Millibar,
    }

    /// <summary>A unit that formats a value for display and parses it back.</summary>
    public abstract class Units
    {
        public static readonly UnitsAngle Angles = new UnitsAngle(AngleTypes.DMS, 1);
        public static readonly UnitsDistance Distances = new UnitsDistance(DistanceTypes.Meter, 3);
        public static readonly UnitsDistance StandardDeviations = new UnitsDistance(DistanceTypes.Millimeter, 1);
        public static readonly UnitsNumber DOP = new UnitsNumber(2, string.Empty, 1);
        public static readonly UnitsNumber Percentage = new UnitsNumber(0, " %", 1);
        public static readonly UnitsNumber Speed = new UnitsNumber(2, " m/s", 1);
        public static readonly UnitsNumber Temperature = new UnitsNumber(1, " °C", 1);

        protected Units(int decimals)
        {
            Decimals = decimals;
        }

        public int Decimals { get; private set; }

        public abstract string Format(double value);

        public abstract double Parse(string text);

        protected static double ParseNumber(string text)
        {
            double value;
            if (text == null || !double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                && !double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw new FormatException(string.Format("'{0}' is not a valid number.", text));
            }

            return value;
        }

        protected string Fixed(double value)
        {
            return value.ToString("F" + Decimals, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>A plain number with a suffix; the value is shown times a factor.</summary>
    public class UnitsNumber : Units
    {
        private readonly string _suffix;
        private readonly double _factor;

        public UnitsNumber(int decimals, string suffix, double factor) : base(decimals)
        {
            _suffix = suffix;
            _factor = factor;
        }

        public override string Format(double value)
        {
            return Fixed(value * _factor) + _suffix;
        }

        public override double Parse(string text)
        {
            var trimmed = (text ?? string.Empty).Trim();
            if (_suffix.Trim().Length > 0 && trimmed.EndsWith(_suffix.Trim()))
            {
                trimmed = trimmed.Substring(0, trimmed.Length - _suffix.Trim().Length);
            }

            return ParseNumber(trimmed) / _factor;
        }
    }

    public class UnitsDistance : Units
    {
        private readonly DistanceTypes _type;

        public UnitsDistance(DistanceTypes type, int decimals) : base(decimals)
        {
            _type = type;
        }

        private double Factor { get { return _type == DistanceTypes.Millimeter ? 1000 : 1; } }

        private string Suffix { get { return _type == DistanceTypes.Millimeter ? " mm" : " m"; } }

        public override string Format(double value)
        {
            return Fixed(value * Factor) + Suffix;
        }

        public override double Parse(string text)
        {
            var trimmed = (text ?? string.Empty).Trim();
            double factor = Factor;
            if (trimmed.EndsWith("mm"))
            {
                factor = 1000;
                trimmed = trimmed.Substring(0, trimmed.Length - 2);
            }
            else if (trimmed.EndsWith("m"))
            {
                factor = 1;
                trimmed = trimmed.Substring(0, trimmed.Length - 1);
            }

            return ParseNumber(trimmed) / factor;
        }
    }

    public class UnitsPressure : UnitsNumber
    {
        public UnitsPressure(PressureTypes type, int decimals) : base(decimals, type == PressureTypes.Millibar ? " mbar" : " hPa", 1)
        {
        }
    }

    /// <summary>Angles in radians, shown in degrees (decimal or degrees-minutes-seconds), gons or hours.</summary>
    public class UnitsAngle : Units
    {
        private static readonly Regex Sexagesimal = new Regex(@"^\s*(-)?\s*(\d+(?:[.,]\d+)?)\s*[°:\s]\s*(?:(\d+(?:[.,]\d+)?)\s*['′:\s]?\s*)?(?:(\d+(?:[.,]\d+)?)\s*(?:""|″|'')?)?\s*$");
        private readonly AngleTypes _type;

        public UnitsAngle(AngleTypes type, int decimals) : base(decimals)
        {
            _type = type;
        }

        public override string Format(double value)
        {
            double degrees = value * 180 / Math.PI;
            switch (_type)
            {
                case AngleTypes.DMS:
                case AngleTypes.ddmmss:
                    var sign = degrees < 0 ? "-" : string.Empty;
                    double seconds = Math.Round(Math.Abs(degrees) * 3600, Decimals);
                    int d = (int)(seconds / 3600);
                    seconds -= d * 3600;
                    int m = (int)(seconds / 60);
                    seconds -= m * 60;
                    return string.Format(CultureInfo.CurrentCulture, "{0}{1}°{2:00}'{3}\"", sign, d, m, Fixed(seconds).PadLeft(Decimals > 0 ? Decimals + 3 : 2, '0'));
                case AngleTypes.Gons:
                    return Fixed(value * 200 / Math.PI) + " gon";
                case AngleTypes.TwentyFourHr:
                    return Fixed(value * 12 / Math.PI) + " h";
                default:
                    return Fixed(degrees) + "°";
            }
        }

        public override double Parse(string text)
        {
            var trimmed = (text ?? string.Empty).Trim();
            if (_type == AngleTypes.Gons || trimmed.EndsWith("gon"))
            {
                return ParseNumber(trimmed.Replace("gon", string.Empty)) * Math.PI / 200;
            }

            if (_type == AngleTypes.TwentyFourHr || trimmed.EndsWith("h"))
            {
                return ParseNumber(trimmed.TrimEnd('h', ' ')) * Math.PI / 12;
            }

            double plain;
            if (double.TryParse(trimmed.TrimEnd('°', ' '), NumberStyles.Float, CultureInfo.CurrentCulture, out plain))
            {
                return plain * Math.PI / 180;
            }

            var match = Sexagesimal.Match(trimmed);
            if (!match.Success)
            {
                throw new FormatException(string.Format("'{0}' is not a valid angle.", text));
            }

            double degrees = ParseNumber(match.Groups[2].Value)
                             + (match.Groups[3].Success ? ParseNumber(match.Groups[3].Value) / 60 : 0)
                             + (match.Groups[4].Success ? ParseNumber(match.Groups[4].Value) / 3600 : 0);
            return (match.Groups[1].Success ? -degrees : degrees) * Math.PI / 180;
        }
    }
}

namespace Brimeto.Ssi.Formats
{
    // Some of the application's files reach the formatters as Formats.X from within Brimeto.Ssi;
    // these names lead there.
    public enum AngleTypes
    {
        Degrees,
        decimalDegrees,
        DMS,
        ddmmss,
        Gons,
        TwentyFourHr,
    }

    public enum DistanceTypes
    {
        Meter,
        Millimeter,
    }

    public abstract class Units : Components.Core.Formats.Units
    {
        private Units() : base(0)
        {
        }
    }

    public class UnitsAngle : Components.Core.Formats.UnitsAngle
    {
        public UnitsAngle(AngleTypes type, int decimals) : base((Components.Core.Formats.AngleTypes)type, decimals)
        {
        }
    }

    public class UnitsDistance : Components.Core.Formats.UnitsDistance
    {
        public UnitsDistance(DistanceTypes type, int decimals) : base((Components.Core.Formats.DistanceTypes)type, decimals)
        {
        }
    }
}
