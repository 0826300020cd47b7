/*
 * Hosts a satellite view for a streaming satellite interface: a polar sky chart, a data grid of
 * satellites, enable/disable of one satellite, and editing of the receiver's satellite mask.
 * OnLoad subscribes to the streaming-state and satellite-update events, fills the type list and
 * creates one mask parameter object for each supported mask type. Each update stores its container
 * in _lastSatellites, which the grid binding, chart painting, stop handling and enable/disable
 * lookups all read. Get Mask and Set Mask use Begin/End pairs whose callbacks, like the two event
 * handlers, re-invoke themselves on the UI thread before touching controls and then report through
 * the status display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Gnss.Satellites;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Owns the UI for satellite streaming; the inherited _Interface and _Status members are the
    /// device interface and the status sink used by every handler below.
    /// </summary>
    internal class UCSatellites : UCSatellitesBase
    {
        /// <summary>
        /// Shared empty source bound to the grid whenever no satellite data is held, so the grid
        /// shows no rows instead of stale ones.
        /// </summary>
        private readonly IEnumerable<ISatellite> _emptySatellites = Enumerable.Empty<ISatellite>();
        /// <summary>
        /// Each mask parameter field is created in OnLoad only when the interface lists that
        /// parameter type and is null otherwise. Get Mask and Set Mask test these fields for null,
        /// so a null field means that parameter is neither sent nor updated.
        /// </summary>
        private          ISatelliteMaskParameterMinElevation _minElevationParameter;
        /// <summary>
        /// Latest container from a satellite update; null before the first update and after a
        /// successful stop, which the grid, chart and enable/disable lookups all treat as no
        /// satellites.
        /// </summary>
        private          ISatelliteContainer _lastSatellites;
        private ISatelliteMaskParameterTrackGPS _trackGPSParameter;
        private ISatelliteMaskParameterTrackGlonass _trackGlonassParameter;
        private ISatelliteMaskParameterTrackGalileo _trackGalileoParameter;
        private ISatelliteMaskParameterTrackBeiDou _trackBeiDouParameter;
        private ISatelliteMaskParameterTrackQZSS _trackQZSSParameter;
        private ISatelliteMaskParameterTrackL2C _trackL2CParameter;
        private ISatelliteMaskParameterTrackL5 _trackL5Parameter;

        private IContainer components;
        private Button buttonStartStreaming;
        private Label labelSatelliteNumber;
        private Button buttonDisable;
        private Button buttonEnable;
        private TextBox textBox1;
        private SplitContainer splitContainer1;
        private Panel panelSatellites;
        private DataGridView dataGridViewSatellites;
        private Panel panel2;
        private GroupBox groupBoxMask;
        private Panel panelMinElevation;
        private NumericUpDown numericUpDownMinimumElevation;
        private Panel panelTrackGlonass;
        private CheckBox checkBoxTrackGlonass;
        private Label labelTrackGlonass;
        private Label labelMinElevation;
        private Button buttonSetMask;
        private Button buttonStopStreaming;
        private Panel panelTrackGalileo;
        private Label label1;
        private CheckBox checkBoxTrackGalileo;
        private ComboBox cmbSatTypes;
        private Label label2;
        private SplitContainer splitContainer2;
        private GroupBox groupBoxSatellites;
        private Label labelStreamingState;
        private Panel panelStreamingState;
        private TextBox textBoxStreamingState;
        private Panel panelTrackBeiDou;
        private Label label3;
        private CheckBox checkBoxTrackBeiDou;
        private Panel panelTrackQZSS;
        private Label label4;
        private CheckBox checkBoxTrackQZSS;
        private Panel panelTrackL2C;
        private Label label6;
        private CheckBox checkBoxTrackL2C;
        private Panel panelTrackL5;
        private Label label5;
        private CheckBox checkBoxTrackL5;
        private Button buttonGetMask;
        private Panel panelTrackGPS;
        private CheckBox checkBoxTrackGPS;
        private Label label7;

        /// <summary>
        /// Only builds the controls here; every query to the interface waits until OnLoad.
        /// </summary>
        public UCSatellites(IStatusDisplay statusDisplay, ISsiSatellites satellites)
            : base(statusDisplay, satellites)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes both handlers so the interface no longer calls into this control after
                // it is disposed.
                _Interface.StreamingStateChanged -= OnStreamingStateChanged;
                _Interface.SatellitesUpdate -= InterfaceOnSatellitesUpdate;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Shows the current state at once; later changes arrive only through the
            // StreamingStateChanged handler subscribed next.
            textBoxStreamingState.Text = _Interface.CurrentStreamingState.ToString();
            _Interface.StreamingStateChanged += OnStreamingStateChanged;
            _Interface.SatellitesUpdate += InterfaceOnSatellitesUpdate;
            var satelliteTypes = _Interface.ListSupportedSatelliteTypes();
            foreach (var st in satelliteTypes)
            {
                cmbSatTypes.Items.Add(st);
            }
            // Leaves no type selected, so Enable and Disable report "select a satellite type"
            // until the user picks one.
            cmbSatTypes.SelectedIndex = -1;

            // Materialized once so the eight Contains checks below all run against the same list.
            var maskParameterTypes = _Interface.ListSupportedSatelliteMaskParameterTypes().ToList();
            if (maskParameterTypes.Contains(SatelliteMaskParameterType.MinElevation))
            {
                panelMinElevation.Visible = true;
                // This object is kept for the control's lifetime: it supplies the spin box range
                // here, and Set Mask later writes the spin box value into it and sends it.
                _minElevationParameter = (ISatelliteMaskParameterMinElevation)_Interface.CreateSatelliteMaskParameter(SatelliteMaskParameterType.MinElevation);
                // Minimum and Maximum are set before Value because NumericUpDown throws when Value
                // lies outside its range.
                numericUpDownMinimumElevation.Minimum = (decimal)_minElevationParameter.MinElevationMinimum;
                numericUpDownMinimumElevation.Maximum = (decimal)_minElevationParameter.MinElevationMaximum;
                numericUpDownMinimumElevation.Value = (decimal)_minElevationParameter.MinElevation;
            }
            else
            {
                panelMinElevation.Visible = false;
                _minElevationParameter = null;
            }
            // The remaining parameter types follow the same pattern: show the panel, create the
            // parameter and copy its flag into the check box, or hide the panel and null the field
            // so Get and Set Mask skip it.
            if (maskParameterTypes.Contains(SatelliteMaskParameterType.TrackGPS))
            {
                panelTrackGPS.Visible = true;
                _trackGPSParameter = (ISatelliteMaskParameterTrackGPS)_Interface.CreateSatelliteMaskParameter(SatelliteMaskParameterType.TrackGPS);
                checkBoxTrackGPS.Checked = _trackGPSParameter.TrackGPS;
            }
            else
            {
                panelTrackGPS.Visible = false;
                _trackGPSParameter = null;
            }
            if (maskParameterTypes.Contains(SatelliteMaskParameterType.TrackGlonass))
            {
                panelTrackGlonass.Visible = true;
                _trackGlonassParameter = (ISatelliteMaskParameterTrackGlonass)_Interface.CreateSatelliteMaskParameter(SatelliteMaskParameterType.TrackGlonass);
                checkBoxTrackGlonass.Checked = _trackGlonassParameter.TrackGlonass;
            }
            else
            {
                panelTrackGlonass.Visible = false;
                _trackGlonassParameter = null;
            }
            if (maskParameterTypes.Contains(SatelliteMaskParameterType.TrackGalileo))
            {
                panelTrackGalileo.Visible = true;
                _trackGalileoParameter = (ISatelliteMaskParameterTrackGalileo)_Interface.CreateSatelliteMaskParameter(SatelliteMaskParameterType.TrackGalileo);
                checkBoxTrackGalileo.Checked = _trackGalileoParameter.TrackGalileo;
            }
            else
            {
                panelTrackGalileo.Visible = false;
                _trackGalileoParameter = null;
            }
            if (maskParameterTypes.Contains(SatelliteMaskParameterType.TrackBeiDou))
            {
                panelTrackBeiDou.Visible = true;
                _trackBeiDouParameter = (ISatelliteMaskParameterTrackBeiDou)_Interface.CreateSatelliteMaskParameter(SatelliteMaskParameterType.TrackBeiDou);
                checkBoxTrackBeiDou.Checked = _trackBeiDouParameter.TrackBeiDou;
            }
            else
            {
                panelTrackBeiDou.Visible = false;
                _trackBeiDouParameter = null;
            }
            if (maskParameterTypes.Contains(SatelliteMaskParameterType.TrackQZSS))
            {
                panelTrackQZSS.Visible = true;
                _trackQZSSParameter = (ISatelliteMaskParameterTrackQZSS)_Interface.CreateSatelliteMaskParameter(SatelliteMaskParameterType.TrackQZSS);
                checkBoxTrackQZSS.Checked = _trackQZSSParameter.TrackQZSS;
            }
            else
            {
                panelTrackQZSS.Visible = false;
                _trackQZSSParameter = null;
            }
            if (maskParameterTypes.Contains(SatelliteMaskParameterType.TrackL5))
            {
                panelTrackL5.Visible = true;
                _trackL5Parameter = (ISatelliteMaskParameterTrackL5)_Interface.CreateSatelliteMaskParameter(SatelliteMaskParameterType.TrackL5);
                checkBoxTrackL5.Checked = _trackL5Parameter.TrackL5;
            }
            else
            {
                panelTrackL5.Visible = false;
                _trackL5Parameter = null;
            }
            if (maskParameterTypes.Contains(SatelliteMaskParameterType.TrackL2C))
            {
                panelTrackL2C.Visible = true;
                _trackL2CParameter = (ISatelliteMaskParameterTrackL2C)_Interface.CreateSatelliteMaskParameter(SatelliteMaskParameterType.TrackL2C);
                checkBoxTrackL2C.Checked = _trackL2CParameter.TrackL2C;
            }
            else
            {
                panelTrackL2C.Visible = false;
                _trackL2CParameter = null;
            }

        }

        private void OnStreamingStateChanged(object state, StreamingStateChangedEventArgs e)
        {
            // The event can be raised off the UI thread; Invoke re-enters this method on the UI
            // thread and blocks the raising thread until the text is set.
            if (InvokeRequired)
            {
                Invoke(new Action<object, StreamingStateChangedEventArgs>(OnStreamingStateChanged), state, e);
                return;
            }
            textBoxStreamingState.Text = e.StreamingState.ToString();
        }

        private void InterfaceOnSatellitesUpdate(object sender, SatelliteUpdateEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, SatelliteUpdateEventArgs>(InterfaceOnSatellitesUpdate), sender, e);
                return;
            }
            // Stored before both refreshes because UpdateDataSet and UpdateSatellitePainting read
            // the field rather than taking the container as an argument.
            _lastSatellites = e.SatelliteContainer;
            UpdateDataSet();
            UpdateSatellitePainting();
        }

        private void UpdateDataSet()
        {
            dataGridViewSatellites.DataSource = _lastSatellites == null ? _emptySatellites : _lastSatellites.Satellites;
        }

        /// <summary>
        /// Draws the sky chart straight onto the panel with its own Graphics, so it can be called
        /// from updates, stop, paint and resize alike. Elevation rings and satellite positions both
        /// use radius cos(elevation) * diameter / 2 from the centre, so a satellite sits on the
        /// ring of its elevation.
        /// </summary>
        private void UpdateSatellitePainting()
        {
            var satelliteContainer = _lastSatellites;
            var pen = new Pen(Color.Black);
            var backBrush = new SolidBrush(panelSatellites.BackColor);
            // The chart is a square as large as the panel's shorter side, less one pixel; for the
            // 805 x 391 designer size the diameter is 390.
            var diameter = new[] { panelSatellites.Height, panelSatellites.Width }.Min() - 1;
            // Centre of the chart square, which starts at the panel's top-left corner; with
            // diameter 390 it is (195, 195).
            var center = new Point(diameter / 2, diameter / 2);
            var gr = panelSatellites.CreateGraphics();
            // Clears the panel to its back colour so marks from the previous drawing or a larger
            // size do not remain.
            gr.FillRectangle(backBrush, new Rectangle(panelSatellites.Location, panelSatellites.Size));
            gr.FillRectangle(Brushes.White, 0, 0, diameter + 0, diameter + 0);
            gr.FillEllipse(Brushes.LightGray, 0, 0, diameter, diameter);
            // Draws rings every 10 degrees from 0 (outer edge) to 90 (a zero-size ellipse at the
            // centre).
            for (var elev = 0; elev <= 90; elev += 10)
            {
                // Inset of the ring from the square's edge. Example with diameter 390: elev 60
                // gives (1 - 0.5) * 390 / 2 = 97.5, truncated to 97, so the ring spans 97..293 and
                // has radius 98, about cos(60°) * 195.
                var a = (int)(((1 - Math.Cos((elev / 180d) * Math.PI)) * diameter) / 2);
                gr.DrawEllipse(pen, a, a, diameter - 2 * a, diameter - 2 * a);
            }

            if (satelliteContainer != null)
            {
                // Only enabled satellites are plotted; disabled ones still appear in the grid.
                foreach (var sat in satelliteContainer.Satellites.Where(s => s.Enabled))
                {
                    // Math.Sin and Math.Cos take radians, so Azimuth and Elevation are used as
                    // radians here. Azimuth 0 points up and increases clockwise; example with
                    // diameter 390, azimuth 0 and elevation 0 gives y = 195 - 195 = 0, x = 195,
                    // the top of the outer circle.
                    var y = center.Y - (int)(Math.Cos(sat.Azimuth) * Math.Cos(sat.Elevation) * diameter / 2);
                    var x = center.X + (int)(Math.Sin(sat.Azimuth) * Math.Cos(sat.Elevation) * diameter / 2);
                    // Draws a 5-pixel cross centred on the satellite position.
                    gr.DrawLine(pen, x - 2, y, x + 2, y);
                    gr.DrawLine(pen, x, y - 2, x, y + 2);
                    // Label is the type character followed by the number, e.g. "X5" for type char
                    // X and number 5, placed one pixel right of and below the cross centre.
                    gr.DrawString(sat.SatelliteTypeChar.ToString(CultureInfo.CurrentCulture) + sat.Number.ToString(CultureInfo.CurrentCulture), SystemFonts.DefaultFont, Brushes.DarkBlue, x + 1, y + 1);
                }
            }

            // Graphics, brush and pen are created on every call and released here.
            gr.Dispose();
            backBrush.Dispose();
            pen.Dispose();
        }

        private void ButtonStartStreamingOnClick(object sender, EventArgs e)
        {
            try
            {
                _Status.SetOperationBegin("Start satellite streaming");
                _Interface.StartSatelliteStreaming();
                _Status.SetOperationSuccess("Start satellite streaming");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Start satellite streaming", ex);
            }
        }

        private void ButtonStopStreamingOnClick(object sender, EventArgs e)
        {
            try
            {
                _Status.SetOperationBegin("Stop satellite streaming");
                _Interface.StopSatelliteStreaming();
                _Status.SetOperationSuccess("Stop satellite streaming");
                // Cleared only after a successful stop; if StopSatelliteStreaming throws, the last
                // data stays on screen.
                _lastSatellites = null;
                UpdateSatellitePainting();
                UpdateDataSet();
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Stop satellite streaming", ex);
            }
        }

        private void PanelSatellitesOnPaint(object sender, PaintEventArgs e)
        {
            // Redraws the whole chart through UpdateSatellitePainting rather than painting with
            // e.Graphics.
            UpdateSatellitePainting();
        }

        private void ButtonEnableOnClick(object sender, EventArgs e)
        {
            // Checks run in order: a type, then non-empty text, then a parseable number; each
            // failure only sets status text and sends nothing.
            if (cmbSatTypes.SelectedIndex == -1 || cmbSatTypes.SelectedItem == null)
            {
                _Status.SetStatusText("Enabling Satellite failed: select a satellite type");
                return;
            }

            if (string.IsNullOrEmpty(textBox1.Text))
            {
                _Status.SetStatusText("Enabling Satellite failed: satellite number is required");
                return;
            }

            int number;
            // int.TryParse accepts surrounding spaces and a sign, so " 12" gives 12, while "12a"
            // or a value beyond int range fails here.
            if (!int.TryParse(textBox1.Text, out number))
            {
                _Status.SetStatusText("Enabling Satellite failed: satellite number is invalid");
                return;
            }
            // The satellite is null when no update has arrived (or streaming was stopped) or when
            // no satellite has this type and number, and that null is passed on to
            // SetSatelliteEnabled. More than one match throws here, before the try block.
            var sat = _lastSatellites == null ? null : _lastSatellites.Satellites.SingleOrDefault(s => s.Number == number && s.SatelliteType == (SatelliteType)cmbSatTypes.SelectedItem);
            try
            {
                _Status.SetOperationBegin("Enabling Satellite");
                _Interface.SetSatelliteEnabled(sat, true);
                _Status.SetOperationSuccess("Enabling Satellite");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Enabling Satellite", ex);
            }
        }

        private void ButtonDisableOnClick(object sender, EventArgs e)
        {
            if (cmbSatTypes.SelectedIndex == -1 || cmbSatTypes.SelectedItem == null)
            {
                _Status.SetStatusText("Disabling Satellite failed: select a satellite type");
                return;
            }

            if (string.IsNullOrEmpty(textBox1.Text))
            {
                _Status.SetStatusText("Disabling Satellite failed: satellite number is required");
                return;
            }

            int number;
            if (!int.TryParse(textBox1.Text, out number))
            {
                _Status.SetStatusText("Disabling Satellite failed: satellite number is invalid");
                return;
            }
            // Same lookup as in Enable. No update or a missing satellite gives null, and duplicate
            // matches throw outside the try block.
            var sat = _lastSatellites == null ? null : _lastSatellites.Satellites.SingleOrDefault(s => s.Number == number && s.SatelliteType == (SatelliteType)cmbSatTypes.SelectedItem);
            try
            {
                _Status.SetOperationBegin("Disabling Satellite");
                _Interface.SetSatelliteEnabled(sat, false);
                _Status.SetOperationSuccess("Disabling Satellite");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Disabling Satellite", ex);
            }
        }

        private void DataGridViewSatellitesOnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Built from column names on each call, so it follows whatever indexes the grid
            // assigned when the satellite properties were bound; the Select runs lazily when
            // Contains enumerates it.
            var angleColumns = (new[] { "Azimuth", "Elevation" })
                .Select(c =>
                {
                    var column = dataGridViewSatellites.Columns[c];
                    return column == null ? 0 : column.Index;
                });
            if (angleColumns.Contains(e.ColumnIndex))
            {
                // The cell value is unboxed as double and replaced by the text from
                // Units.Angles.Format.
                e.Value = Units.Angles.Format((double)e.Value);
                // Tells the grid the value is already final, so it applies no formatting of its
                // own.
                e.FormattingApplied = true;
            }
        }

        private void ButtonGetMaskOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Getting Satellite Mask");
            // Only the begin is reported here; success or failure is reported in
            // OnGetMaskCompleted when the operation finishes.
            _Interface.BeginGetSatelliteMask(OnGetMaskCompleted, null);
        }

        private void OnGetMaskCompleted(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                // The completion callback can run off the UI thread; it is re-invoked on the UI
                // thread before any control is touched.
                Invoke(new AsyncCallback(OnGetMaskCompleted), ar);
                return;
            }

            try
            {
                // EndGetSatelliteMask is inside the try so an error from the operation is reported
                // as a failed get.
                var mask = _Interface.EndGetSatelliteMask(ar);
                _Status.SetOperationSuccess("Getting Satellite Mask");
                // Values are copied into the parameter objects created in OnLoad, so a later Set
                // Mask sends what was read. A parameter whose field is null, or whose type has no
                // case, is ignored.
                foreach (var parameter in mask.Parameters)
                {
                    switch (parameter.Type)
                    {
                        case SatelliteMaskParameterType.MinElevation:
                            if (_minElevationParameter != null)
                            {
                                _minElevationParameter.MinElevation = ((ISatelliteMaskParameterMinElevation)parameter).MinElevation;
                                // A value outside the spin box range throws here and is reported
                                // through the catch as a failure.
                                numericUpDownMinimumElevation.Value = (decimal)_minElevationParameter.MinElevation;
                            }
                            break;
                        case SatelliteMaskParameterType.TrackGPS:
                            if (_trackGPSParameter != null)
                            {
                                _trackGPSParameter.TrackGPS = ((ISatelliteMaskParameterTrackGPS)parameter).TrackGPS;
                                checkBoxTrackGPS.Checked = _trackGPSParameter.TrackGPS;
                            }
                            break;
                        case SatelliteMaskParameterType.TrackGlonass:
                            if (_trackGlonassParameter != null)
                            {
                                _trackGlonassParameter.TrackGlonass = ((ISatelliteMaskParameterTrackGlonass)parameter).TrackGlonass;
                                checkBoxTrackGlonass.Checked = _trackGlonassParameter.TrackGlonass;
                            }
                            break;
                        case SatelliteMaskParameterType.TrackGalileo:
                            if (_trackGalileoParameter != null)
                            {
                                _trackGalileoParameter.TrackGalileo = ((ISatelliteMaskParameterTrackGalileo)parameter).TrackGalileo;
                                checkBoxTrackGalileo.Checked = _trackGalileoParameter.TrackGalileo;
                            }
                            break;
                        case SatelliteMaskParameterType.TrackBeiDou:
                            if (_trackBeiDouParameter != null)
                            {
                                _trackBeiDouParameter.TrackBeiDou = ((ISatelliteMaskParameterTrackBeiDou)parameter).TrackBeiDou;
                                checkBoxTrackBeiDou.Checked = _trackBeiDouParameter.TrackBeiDou;
                            }
                            break;
                        case SatelliteMaskParameterType.TrackQZSS:
                            if (_trackQZSSParameter != null)
                            {
                                _trackQZSSParameter.TrackQZSS = ((ISatelliteMaskParameterTrackQZSS)parameter).TrackQZSS;
                                checkBoxTrackQZSS.Checked = _trackQZSSParameter.TrackQZSS;
                            }
                            break;
                        case SatelliteMaskParameterType.TrackL2C:
                            if (_trackL2CParameter != null)
                            {
                                _trackL2CParameter.TrackL2C = ((ISatelliteMaskParameterTrackL2C)parameter).TrackL2C;
                                checkBoxTrackL2C.Checked = _trackL2CParameter.TrackL2C;
                            }
                            break;
                        case SatelliteMaskParameterType.TrackL5:
                            if (_trackL5Parameter != null)
                            {
                                _trackL5Parameter.TrackL5 = ((ISatelliteMaskParameterTrackL5)parameter).TrackL5;
                                checkBoxTrackL5.Checked = _trackL5Parameter.TrackL5;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Getting Satellite Mask", ex);
            }
        }

        private void ButtonSetMaskOnClick(object sender, EventArgs e)
        {
            // Gathers the current UI values into the held parameter objects; only parameters
            // created in OnLoad are added, in the order min elevation, GPS, GLONASS, Galileo,
            // BeiDou, QZSS, L2C, L5.
            var parameters = new List<ISatelliteMaskParameter>();
            if (_minElevationParameter != null)
            {
                _minElevationParameter.MinElevation = (double)numericUpDownMinimumElevation.Value;
                parameters.Add(_minElevationParameter);
            }
            if (_trackGPSParameter != null)
            {
                _trackGPSParameter.TrackGPS = checkBoxTrackGPS.Checked;
                parameters.Add(_trackGPSParameter);
            }
            if (_trackGlonassParameter != null)
            {
                _trackGlonassParameter.TrackGlonass = checkBoxTrackGlonass.Checked;
                parameters.Add(_trackGlonassParameter);
            }
            if (_trackGalileoParameter != null)
            {
                _trackGalileoParameter.TrackGalileo = checkBoxTrackGalileo.Checked;
                parameters.Add(_trackGalileoParameter);
            }
            if (_trackBeiDouParameter != null)
            {
                _trackBeiDouParameter.TrackBeiDou = checkBoxTrackBeiDou.Checked;
                parameters.Add(_trackBeiDouParameter);
            }
            if (_trackQZSSParameter != null)
            {
                _trackQZSSParameter.TrackQZSS = checkBoxTrackQZSS.Checked;
                parameters.Add(_trackQZSSParameter);
            }
            if (_trackL2CParameter != null)
            {
                _trackL2CParameter.TrackL2C = checkBoxTrackL2C.Checked;
                parameters.Add(_trackL2CParameter);
            }
            if (_trackL5Parameter != null)
            {
                _trackL5Parameter.TrackL5 = checkBoxTrackL5.Checked;
                parameters.Add(_trackL5Parameter);
            }
            _Status.SetOperationBegin("Setting Satellite Mask");
            // The mask wraps the collected list, possibly empty when no mask type is supported;
            // the result is reported in OnSetMaskCompleted.
            _Interface.BeginSetSatelliteMask(new SatelliteMask(parameters), OnSetMaskCompleted, null);
        }

        private void OnSetMaskCompleted(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                // Same UI-thread re-entry as the get callback.
                Invoke(new AsyncCallback(OnSetMaskCompleted), ar);
                return;
            }

            try
            {
                // EndSetSatelliteMask surfaces any error from the set operation, which the catch
                // reports as a failure.
                _Interface.EndSetSatelliteMask(ar);
                _Status.SetOperationSuccess("Setting Satellite Mask");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Setting Satellite Mask", ex);
            }
        }

        private void PanelSatellitesOnSizeChanged(object sender, EventArgs e)
        {
            // The chart diameter depends on the panel size, so a resize redraws it at the new
            // size.
            UpdateSatellitePainting();
        }

        /// <summary>
        /// Builds the control tree: a top bar with Start, Stop and the read-only streaming state,
        /// and below it a horizontal split whose upper part is the chart panel with the
        /// enable/disable and mask groups docked right, and whose lower part is the read-only grid.
        /// It also wires the Click, Paint, SizeChanged and CellFormatting handlers. In the mask
        /// group, the min elevation and GPS panels are docked to the top and the others sit at
        /// fixed locations, so hiding a fixed panel leaves a gap.
        /// </summary>
        private void InitializeComponent()
        {
            var defaultCellStyle = new DataGridViewCellStyle();
            this.buttonStartStreaming = new Button();
            this.cmbSatTypes = new ComboBox();
            this.label2 = new Label();
            this.buttonDisable = new Button();
            this.buttonEnable = new Button();
            this.textBox1 = new TextBox();
            this.labelSatelliteNumber = new Label();
            this.splitContainer1 = new SplitContainer();
            this.panelSatellites = new Panel();
            this.splitContainer2 = new SplitContainer();
            this.groupBoxSatellites = new GroupBox();
            this.groupBoxMask = new GroupBox();
            this.buttonGetMask = new Button();
            this.buttonSetMask = new Button();
            this.panelTrackL5 = new Panel();
            this.label5 = new Label();
            this.checkBoxTrackL5 = new CheckBox();
            this.panelTrackL2C = new Panel();
            this.label6 = new Label();
            this.checkBoxTrackL2C = new CheckBox();
            this.panelTrackQZSS = new Panel();
            this.label4 = new Label();
            this.checkBoxTrackQZSS = new CheckBox();
            this.panelTrackBeiDou = new Panel();
            this.label3 = new Label();
            this.checkBoxTrackBeiDou = new CheckBox();
            this.panelTrackGalileo = new Panel();
            this.label1 = new Label();
            this.checkBoxTrackGalileo = new CheckBox();
            this.panelTrackGlonass = new Panel();
            this.labelTrackGlonass = new Label();
            this.checkBoxTrackGlonass = new CheckBox();
            this.panelMinElevation = new Panel();
            this.labelMinElevation = new Label();
            this.numericUpDownMinimumElevation = new NumericUpDown();
            this.dataGridViewSatellites = new DataGridView();
            this.panel2 = new Panel();
            this.panelStreamingState = new Panel();
            this.textBoxStreamingState = new TextBox();
            this.labelStreamingState = new Label();
            this.buttonStopStreaming = new Button();
            this.panelTrackGPS = new Panel();
            this.label7 = new Label();
            this.checkBoxTrackGPS = new CheckBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelSatellites.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBoxSatellites.SuspendLayout();
            this.groupBoxMask.SuspendLayout();
            this.panelTrackL5.SuspendLayout();
            this.panelTrackL2C.SuspendLayout();
            this.panelTrackQZSS.SuspendLayout();
            this.panelTrackBeiDou.SuspendLayout();
            this.panelTrackGalileo.SuspendLayout();
            this.panelTrackGlonass.SuspendLayout();
            this.panelMinElevation.SuspendLayout();
            ((ISupportInitialize)this.numericUpDownMinimumElevation).BeginInit();
            ((ISupportInitialize)this.dataGridViewSatellites).BeginInit();
            this.panel2.SuspendLayout();
            this.panelStreamingState.SuspendLayout();
            this.panelTrackGPS.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonStartStreaming
            // 
            this.buttonStartStreaming.Location = new Point(3, 3);
            this.buttonStartStreaming.Name = "buttonStartStreaming";
            this.buttonStartStreaming.Size = new Size(58, 25);
            this.buttonStartStreaming.TabIndex = 0;
            this.buttonStartStreaming.Text = "Start";
            this.buttonStartStreaming.UseVisualStyleBackColor = true;
            this.buttonStartStreaming.Click += ButtonStartStreamingOnClick;
            // 
            // cmbSatTypes
            // 
            this.cmbSatTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSatTypes.FormattingEnabled = true;
            this.cmbSatTypes.Location = new Point(86, 13);
            this.cmbSatTypes.Name = "cmbSatTypes";
            this.cmbSatTypes.Size = new Size(93, 21);
            this.cmbSatTypes.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 42);
            this.label2.Name = "label2";
            this.label2.Size = new Size(47, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Number:";
            // 
            // buttonDisable
            // 
            this.buttonDisable.Location = new Point(99, 63);
            this.buttonDisable.Name = "buttonDisable";
            this.buttonDisable.Size = new Size(80, 23);
            this.buttonDisable.TabIndex = 3;
            this.buttonDisable.Text = "Disable";
            this.buttonDisable.UseVisualStyleBackColor = true;
            this.buttonDisable.Click += ButtonDisableOnClick;
            // 
            // buttonEnable
            // 
            this.buttonEnable.Location = new Point(9, 63);
            this.buttonEnable.Name = "buttonEnable";
            this.buttonEnable.Size = new Size(80, 23);
            this.buttonEnable.TabIndex = 2;
            this.buttonEnable.Text = "Enable";
            this.buttonEnable.UseVisualStyleBackColor = true;
            this.buttonEnable.Click += ButtonEnableOnClick;
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(86, 39);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(93, 20);
            this.textBox1.TabIndex = 1;
            // 
            // labelSatelliteNumber
            // 
            this.labelSatelliteNumber.AutoSize = true;
            this.labelSatelliteNumber.Location = new Point(6, 16);
            this.labelSatelliteNumber.Name = "labelSatelliteNumber";
            this.labelSatelliteNumber.Size = new Size(74, 13);
            this.labelSatelliteNumber.TabIndex = 0;
            this.labelSatelliteNumber.Text = "Satellite Type:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Location = new Point(0, 31);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.panelSatellites);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewSatellites);
            this.splitContainer1.Size = new Size(805, 556);
            this.splitContainer1.SplitterDistance = 391;
            this.splitContainer1.TabIndex = 3;
            // 
            // panelSatellites
            // 
            this.panelSatellites.Controls.Add(this.splitContainer2);
            this.panelSatellites.Dock = DockStyle.Fill;
            this.panelSatellites.Location = new Point(0, 0);
            this.panelSatellites.MinimumSize = new Size(200, 200);
            this.panelSatellites.Name = "panelSatellites";
            this.panelSatellites.Size = new Size(805, 391);
            this.panelSatellites.TabIndex = 2;
            this.panelSatellites.Paint += PanelSatellitesOnPaint;
            this.panelSatellites.SizeChanged += PanelSatellitesOnSizeChanged;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Right;
            this.splitContainer2.FixedPanel = FixedPanel.Panel1;
            this.splitContainer2.Location = new Point(613, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.groupBoxSatellites);
            this.splitContainer2.Panel2.Controls.Add(this.groupBoxMask);
            this.splitContainer2.Size = new Size(192, 391);
            this.splitContainer2.SplitterDistance = 92;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBoxSatellites
            // 
            this.groupBoxSatellites.Controls.Add(this.cmbSatTypes);
            this.groupBoxSatellites.Controls.Add(this.labelSatelliteNumber);
            this.groupBoxSatellites.Controls.Add(this.label2);
            this.groupBoxSatellites.Controls.Add(this.textBox1);
            this.groupBoxSatellites.Controls.Add(this.buttonDisable);
            this.groupBoxSatellites.Controls.Add(this.buttonEnable);
            this.groupBoxSatellites.Dock = DockStyle.Fill;
            this.groupBoxSatellites.Location = new Point(0, 0);
            this.groupBoxSatellites.Name = "groupBoxSatellites";
            this.groupBoxSatellites.Size = new Size(192, 92);
            this.groupBoxSatellites.TabIndex = 6;
            this.groupBoxSatellites.TabStop = false;
            this.groupBoxSatellites.Text = "Enable/Disable";
            // 
            // groupBoxMask
            // 
            this.groupBoxMask.Controls.Add(this.panelTrackGPS);
            this.groupBoxMask.Controls.Add(this.buttonGetMask);
            this.groupBoxMask.Controls.Add(this.buttonSetMask);
            this.groupBoxMask.Controls.Add(this.panelTrackL5);
            this.groupBoxMask.Controls.Add(this.panelTrackL2C);
            this.groupBoxMask.Controls.Add(this.panelTrackQZSS);
            this.groupBoxMask.Controls.Add(this.panelTrackBeiDou);
            this.groupBoxMask.Controls.Add(this.panelTrackGalileo);
            this.groupBoxMask.Controls.Add(this.panelTrackGlonass);
            this.groupBoxMask.Controls.Add(this.panelMinElevation);
            this.groupBoxMask.Dock = DockStyle.Fill;
            this.groupBoxMask.Location = new Point(0, 0);
            this.groupBoxMask.Name = "groupBoxMask";
            this.groupBoxMask.Size = new Size(192, 295);
            this.groupBoxMask.TabIndex = 0;
            this.groupBoxMask.TabStop = false;
            this.groupBoxMask.Text = "Satellite Masks";
            // 
            // buttonGetMask
            // 
            this.buttonGetMask.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonGetMask.Location = new Point(30, 266);
            this.buttonGetMask.Name = "buttonGetMask";
            this.buttonGetMask.Size = new Size(75, 23);
            this.buttonGetMask.TabIndex = 11;
            this.buttonGetMask.Text = "Get Mask";
            this.buttonGetMask.UseVisualStyleBackColor = true;
            this.buttonGetMask.Click += ButtonGetMaskOnClick;
            // 
            // buttonSetMask
            // 
            this.buttonSetMask.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSetMask.Location = new Point(111, 266);
            this.buttonSetMask.Name = "buttonSetMask";
            this.buttonSetMask.Size = new Size(75, 23);
            this.buttonSetMask.TabIndex = 2;
            this.buttonSetMask.Text = "Set Mask";
            this.buttonSetMask.UseVisualStyleBackColor = true;
            this.buttonSetMask.Click += ButtonSetMaskOnClick;
            // 
            // panelTrackL5
            // 
            this.panelTrackL5.Controls.Add(this.label5);
            this.panelTrackL5.Controls.Add(this.checkBoxTrackL5);
            this.panelTrackL5.Location = new Point(3, 213);
            this.panelTrackL5.Name = "panelTrackL5";
            this.panelTrackL5.Size = new Size(186, 28);
            this.panelTrackL5.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(3, 7);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Track L5:";
            // 
            // checkBoxTrackL5
            // 
            this.checkBoxTrackL5.AutoSize = true;
            this.checkBoxTrackL5.Location = new Point(107, 6);
            this.checkBoxTrackL5.Name = "checkBoxTrackL5";
            this.checkBoxTrackL5.Size = new Size(15, 14);
            this.checkBoxTrackL5.TabIndex = 4;
            this.checkBoxTrackL5.UseVisualStyleBackColor = true;
            // 
            // panelTrackL2C
            // 
            this.panelTrackL2C.Controls.Add(this.label6);
            this.panelTrackL2C.Controls.Add(this.checkBoxTrackL2C);
            this.panelTrackL2C.Location = new Point(3, 185);
            this.panelTrackL2C.Name = "panelTrackL2C";
            this.panelTrackL2C.Size = new Size(186, 28);
            this.panelTrackL2C.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(3, 7);
            this.label6.Name = "label6";
            this.label6.Size = new Size(60, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Track L2C:";
            // 
            // checkBoxTrackL2C
            // 
            this.checkBoxTrackL2C.AutoSize = true;
            this.checkBoxTrackL2C.Location = new Point(107, 6);
            this.checkBoxTrackL2C.Name = "checkBoxTrackL2C";
            this.checkBoxTrackL2C.Size = new Size(15, 14);
            this.checkBoxTrackL2C.TabIndex = 4;
            this.checkBoxTrackL2C.UseVisualStyleBackColor = true;
            // 
            // panelTrackQZSS
            // 
            this.panelTrackQZSS.Controls.Add(this.label4);
            this.panelTrackQZSS.Controls.Add(this.checkBoxTrackQZSS);
            this.panelTrackQZSS.Location = new Point(3, 157);
            this.panelTrackQZSS.Name = "panelTrackQZSS";
            this.panelTrackQZSS.Size = new Size(186, 28);
            this.panelTrackQZSS.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(3, 7);
            this.label4.Name = "label4";
            this.label4.Size = new Size(70, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Track QZSS:";
            // 
            // checkBoxTrackQZSS
            // 
            this.checkBoxTrackQZSS.AutoSize = true;
            this.checkBoxTrackQZSS.Location = new Point(107, 6);
            this.checkBoxTrackQZSS.Name = "checkBoxTrackQZSS";
            this.checkBoxTrackQZSS.Size = new Size(15, 14);
            this.checkBoxTrackQZSS.TabIndex = 4;
            this.checkBoxTrackQZSS.UseVisualStyleBackColor = true;
            // 
            // panelTrackBeiDou
            // 
            this.panelTrackBeiDou.Controls.Add(this.label3);
            this.panelTrackBeiDou.Controls.Add(this.checkBoxTrackBeiDou);
            this.panelTrackBeiDou.Location = new Point(3, 129);
            this.panelTrackBeiDou.Name = "panelTrackBeiDou";
            this.panelTrackBeiDou.Size = new Size(186, 28);
            this.panelTrackBeiDou.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 7);
            this.label3.Name = "label3";
            this.label3.Size = new Size(76, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Track BeiDou:";
            // 
            // checkBoxTrackBeiDou
            // 
            this.checkBoxTrackBeiDou.AutoSize = true;
            this.checkBoxTrackBeiDou.Location = new Point(107, 6);
            this.checkBoxTrackBeiDou.Name = "checkBoxTrackBeiDou";
            this.checkBoxTrackBeiDou.Size = new Size(15, 14);
            this.checkBoxTrackBeiDou.TabIndex = 4;
            this.checkBoxTrackBeiDou.UseVisualStyleBackColor = true;
            // 
            // panelTrackGalileo
            // 
            this.panelTrackGalileo.Controls.Add(this.label1);
            this.panelTrackGalileo.Controls.Add(this.checkBoxTrackGalileo);
            this.panelTrackGalileo.Location = new Point(3, 101);
            this.panelTrackGalileo.Name = "panelTrackGalileo";
            this.panelTrackGalileo.Size = new Size(186, 28);
            this.panelTrackGalileo.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(73, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Track Galileo:";
            // 
            // checkBoxTrackGalileo
            // 
            this.checkBoxTrackGalileo.AutoSize = true;
            this.checkBoxTrackGalileo.Location = new Point(107, 6);
            this.checkBoxTrackGalileo.Name = "checkBoxTrackGalileo";
            this.checkBoxTrackGalileo.Size = new Size(15, 14);
            this.checkBoxTrackGalileo.TabIndex = 4;
            this.checkBoxTrackGalileo.UseVisualStyleBackColor = true;
            // 
            // panelTrackGlonass
            // 
            this.panelTrackGlonass.Controls.Add(this.labelTrackGlonass);
            this.panelTrackGlonass.Controls.Add(this.checkBoxTrackGlonass);
            this.panelTrackGlonass.Location = new Point(3, 73);
            this.panelTrackGlonass.Name = "panelTrackGlonass";
            this.panelTrackGlonass.Size = new Size(186, 28);
            this.panelTrackGlonass.TabIndex = 2;
            // 
            // labelTrackGlonass
            // 
            this.labelTrackGlonass.AutoSize = true;
            this.labelTrackGlonass.Location = new Point(3, 7);
            this.labelTrackGlonass.Name = "labelTrackGlonass";
            this.labelTrackGlonass.Size = new Size(92, 13);
            this.labelTrackGlonass.TabIndex = 5;
            this.labelTrackGlonass.Text = "Track GLONASS:";
            // 
            // checkBoxTrackGlonass
            // 
            this.checkBoxTrackGlonass.AutoSize = true;
            this.checkBoxTrackGlonass.Location = new Point(107, 6);
            this.checkBoxTrackGlonass.Name = "checkBoxTrackGlonass";
            this.checkBoxTrackGlonass.Size = new Size(15, 14);
            this.checkBoxTrackGlonass.TabIndex = 4;
            this.checkBoxTrackGlonass.UseVisualStyleBackColor = true;
            // 
            // panelMinElevation
            // 
            this.panelMinElevation.Controls.Add(this.labelMinElevation);
            this.panelMinElevation.Controls.Add(this.numericUpDownMinimumElevation);
            this.panelMinElevation.Dock = DockStyle.Top;
            this.panelMinElevation.Location = new Point(3, 16);
            this.panelMinElevation.Name = "panelMinElevation";
            this.panelMinElevation.Size = new Size(186, 29);
            this.panelMinElevation.TabIndex = 0;
            // 
            // labelMinElevation
            // 
            this.labelMinElevation.AutoSize = true;
            this.labelMinElevation.Location = new Point(3, 7);
            this.labelMinElevation.Name = "labelMinElevation";
            this.labelMinElevation.Size = new Size(98, 13);
            this.labelMinElevation.TabIndex = 3;
            this.labelMinElevation.Text = "Minimum Elevation:";
            // 
            // numericUpDownMinimumElevation
            // 
            this.numericUpDownMinimumElevation.DecimalPlaces = 2;
            this.numericUpDownMinimumElevation.Location = new Point(107, 5);
            this.numericUpDownMinimumElevation.Name = "numericUpDownMinimumElevation";
            this.numericUpDownMinimumElevation.Size = new Size(79, 20);
            this.numericUpDownMinimumElevation.TabIndex = 2;
            // 
            // dataGridViewSatellites
            // 
            this.dataGridViewSatellites.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataGridViewSatellites.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Control;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridViewSatellites.DefaultCellStyle = defaultCellStyle;
            this.dataGridViewSatellites.Dock = DockStyle.Fill;
            this.dataGridViewSatellites.Location = new Point(0, 0);
            this.dataGridViewSatellites.Name = "dataGridViewSatellites";
            this.dataGridViewSatellites.ReadOnly = true;
            this.dataGridViewSatellites.Size = new Size(805, 161);
            this.dataGridViewSatellites.TabIndex = 3;
            this.dataGridViewSatellites.CellFormatting += DataGridViewSatellitesOnCellFormatting;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panelStreamingState);
            this.panel2.Controls.Add(this.buttonStopStreaming);
            this.panel2.Controls.Add(this.buttonStartStreaming);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(805, 31);
            this.panel2.TabIndex = 4;
            // 
            // panelStreamingState
            // 
            this.panelStreamingState.Controls.Add(this.textBoxStreamingState);
            this.panelStreamingState.Controls.Add(this.labelStreamingState);
            this.panelStreamingState.Dock = DockStyle.Right;
            this.panelStreamingState.Location = new Point(613, 0);
            this.panelStreamingState.Name = "panelStreamingState";
            this.panelStreamingState.Size = new Size(192, 31);
            this.panelStreamingState.TabIndex = 2;
            // 
            // textBoxStreamingState
            // 
            this.textBoxStreamingState.Location = new Point(91, 3);
            this.textBoxStreamingState.Name = "textBoxStreamingState";
            this.textBoxStreamingState.ReadOnly = true;
            this.textBoxStreamingState.Size = new Size(88, 20);
            this.textBoxStreamingState.TabIndex = 3;
            // 
            // labelStreamingState
            // 
            this.labelStreamingState.AutoSize = true;
            this.labelStreamingState.Location = new Point(5, 5);
            this.labelStreamingState.Name = "labelStreamingState";
            this.labelStreamingState.Size = new Size(85, 13);
            this.labelStreamingState.TabIndex = 1;
            this.labelStreamingState.Text = "Streaming State:";
            // 
            // buttonStopStreaming
            // 
            this.buttonStopStreaming.Location = new Point(67, 3);
            this.buttonStopStreaming.Name = "buttonStopStreaming";
            this.buttonStopStreaming.Size = new Size(58, 25);
            this.buttonStopStreaming.TabIndex = 4;
            this.buttonStopStreaming.Text = "Stop";
            this.buttonStopStreaming.UseVisualStyleBackColor = true;
            this.buttonStopStreaming.Click += ButtonStopStreamingOnClick;
            // 
            // panelTrackGPS
            // 
            this.panelTrackGPS.Controls.Add(this.checkBoxTrackGPS);
            this.panelTrackGPS.Controls.Add(this.label7);
            this.panelTrackGPS.Dock = DockStyle.Top;
            this.panelTrackGPS.Location = new Point(3, 45);
            this.panelTrackGPS.Name = "panelTrackGPS";
            this.panelTrackGPS.Size = new Size(186, 28);
            this.panelTrackGPS.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(3, 7);
            this.label7.Name = "label7";
            this.label7.Size = new Size(60, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Track GPS";
            // 
            // checkBoxTrackGPS
            // 
            this.checkBoxTrackGPS.AutoSize = true;
            this.checkBoxTrackGPS.Location = new Point(107, 6);
            this.checkBoxTrackGPS.Name = "checkBoxTrackGPS";
            this.checkBoxTrackGPS.Size = new Size(15, 14);
            this.checkBoxTrackGPS.TabIndex = 1;
            this.checkBoxTrackGPS.UseVisualStyleBackColor = true;
            // 
            // UCSatellites
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel2);
            this.Name = "UCSatellites";
            this.Size = new Size(805, 587);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelSatellites.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBoxSatellites.ResumeLayout(false);
            this.groupBoxSatellites.PerformLayout();
            this.groupBoxMask.ResumeLayout(false);
            this.panelTrackL5.ResumeLayout(false);
            this.panelTrackL5.PerformLayout();
            this.panelTrackL2C.ResumeLayout(false);
            this.panelTrackL2C.PerformLayout();
            this.panelTrackQZSS.ResumeLayout(false);
            this.panelTrackQZSS.PerformLayout();
            this.panelTrackBeiDou.ResumeLayout(false);
            this.panelTrackBeiDou.PerformLayout();
            this.panelTrackGalileo.ResumeLayout(false);
            this.panelTrackGalileo.PerformLayout();
            this.panelTrackGlonass.ResumeLayout(false);
            this.panelTrackGlonass.PerformLayout();
            this.panelMinElevation.ResumeLayout(false);
            this.panelMinElevation.PerformLayout();
            ((ISupportInitialize)this.numericUpDownMinimumElevation).EndInit();
            ((ISupportInitialize)this.dataGridViewSatellites).EndInit();
            this.panel2.ResumeLayout(false);
            this.panelStreamingState.ResumeLayout(false);
            this.panelStreamingState.PerformLayout();
            this.panelTrackGPS.ResumeLayout(false);
            this.panelTrackGPS.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
