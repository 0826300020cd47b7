// Stand-in for the device SDK's coordinates editor (Brimeto.Ssi.Components.Controls.Windows.Common):
// latitude and longitude in degrees-minutes-seconds and a height in meters, parsed back into
// Coordinates when read.
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces.Gnss;

namespace Brimeto.Ssi.Components.Controls.Windows.Common
{
    public class ConversionErrorEventArgs : EventArgs
    {
        public ConversionErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    public class CoordinatesControl : UserControl
    {
        private static readonly UnitsAngle Angle = new UnitsAngle(AngleTypes.DMS, 5);
        private readonly TextBox _latitude = new TextBox { Name = "textBoxLatitude" };
        private readonly TextBox _longitude = new TextBox { Name = "textBoxLongitude" };
        private readonly TextBox _height = new TextBox { Name = "textBoxHeight" };
        private readonly Label _heightLabel = new Label { Text = "Height", AutoSize = true };

        public CoordinatesControl()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 66F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.Controls.Add(new Label { Text = "Latitude", AutoSize = true }, 0, 0);
            table.Controls.Add(_latitude, 1, 0);
            table.Controls.Add(new Label { Text = "Longitude", AutoSize = true }, 0, 1);
            table.Controls.Add(_longitude, 1, 1);
            table.Controls.Add(_heightLabel, 0, 2);
            table.Controls.Add(_height, 1, 2);
            foreach (var box in new[] { _latitude, _longitude, _height })
            {
                box.Dock = DockStyle.Fill;
            }

            Controls.Add(table);
        }

        /// <summary>Raised when a box cannot be read as an angle or a distance.</summary>
        public event EventHandler<ConversionErrorEventArgs> ConversionError;

        public string HeightLabel
        {
            get { return _heightLabel.Text; }
            set { _heightLabel.Text = value; }
        }

        /// <summary>The typed coordinates; null (after ConversionError) when a box does not convert.</summary>
        public Coordinates Coordinates
        {
            get
            {
                try
                {
                    return new Coordinates(Angle.Parse(_latitude.Text), Angle.Parse(_longitude.Text), Units.Distances.Parse(_height.Text));
                }
                catch (FormatException x)
                {
                    var handler = ConversionError;
                    if (handler != null)
                    {
                        handler(this, new ConversionErrorEventArgs(x.Message));
                    }

                    return null;
                }
            }

            set
            {
                _latitude.Text = value == null ? string.Empty : Angle.Format(value.Latitude);
                _longitude.Text = value == null ? string.Empty : Angle.Format(value.Longitude);
                _height.Text = value == null ? string.Empty : Units.Distances.Format(value.Height);
            }
        }
    }
}
