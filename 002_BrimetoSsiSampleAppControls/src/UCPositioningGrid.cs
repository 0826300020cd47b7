/*
 * Shows a set of GNSS observations as name/value rows in a two-column details list that fills the
 * control. A caller passes an observation container to SetObservations from any thread. The call
 * is marshalled to the UI thread, the list is emptied through Clear, and one or more rows are
 * appended for each observation type the container reports as present, in a fixed order. Latitude
 * and longitude are formatted with an angle unit held in a field, while other values go through
 * the library's unit formatters or plain ToString. Clear can also be called on its own to blank
 * the display.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces.Gnss;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// User Control to Display position grid
    /// </summary>
    public partial class UCPositioningGrid : UserControl
    {
        /// <summary>
        /// Angle formatter created once per control and reused for the latitude and longitude of
        /// both the coordinate and the ground coordinate observations. Velocity heading uses the
        /// shared Units.Angles formatter instead, so changing this field affects positions only.
        /// </summary>
        private UnitsAngle _angleUnit = new UnitsAngle(AngleTypes.ddmmss, 8);

        /// <summary>
        /// Initializes a new instance of the <see cref="UCPositioningGrid"/> class.
        /// </summary>
        public UCPositioningGrid()
        {
            // Builds the list view with its Name and Value columns, each 160 pixels wide. It must
            // run before any method touches listView.
            InitializeComponent();
        }

        /// <summary>
        /// Clears this instance. 
        /// </summary>
        public void Clear()
        {
            // ListView items may only be changed on the thread that created the control, so a call
            // from another thread is forwarded to it.
            if (InvokeRequired)
            {
                // Invoke is synchronous: the calling thread waits until the UI thread has cleared
                // the list, so the caller can rely on the list being empty afterwards.
                Invoke(new Action(Clear));
                // Returning here keeps the remaining line from running a second time on the wrong
                // thread.
                return;
            }

            // Removes every row; the columns defined in the designer stay.
            listView.Items.Clear();
        }

        /// <summary>
        /// Display observation messages
        /// </summary>
        /// <param name="observations">The observations.</param>
        public void SetObservations(IObservationContainer observations)
        {
            // A null container or a disposed control is ignored silently, leaving whatever rows
            // were shown before. The disposal check comes before marshalling because
            // Control.Invoke on a disposed control throws.
            if (observations == null || IsDisposed) return;
            // Called off the UI thread, the method re-enters itself through Invoke with the same
            // container, so the checks above run again on the UI thread.
            if (InvokeRequired)
            {
                // The object array carries the single container argument to the delegate, and the
                // caller blocks until the whole list has been rebuilt.
                Invoke(new Action<IObservationContainer>(SetObservations), new object[] { observations });
                return;
            }
            // Rebuilds from scratch, so rows from an observation missing in this container do not
            // linger from the previous call. Clear runs directly here because this point is
            // already on the UI thread.
            Clear();
            // Suspends repainting while many rows are added. It is paired with EndUpdate at the
            // end of the method, where the list redraws once.
            listView.BeginUpdate();

            // Each block below follows the same pattern: HasObservation is checked before
            // GetObservation for the same type key, and only present observations add rows. If
            // none is present the list ends empty. Row order follows the order of these blocks,
            // not the container.
            if (observations.HasObservation<ISolutionTypeObservation>(ObservationType.SolutionType))
            {
                var obsSol = observations.GetObservation<ISolutionTypeObservation>(ObservationType.SolutionType);
                listView.Items.Add(new ListViewItem(new[] { "Solution type", obsSol.SolutionType.ToString() }));
            }

            if (observations.HasObservation<IHDSolutionTypeObservation>(ObservationType.HDSolutionType))
            {
                var obsSol = observations.GetObservation<IHDSolutionTypeObservation>(ObservationType.HDSolutionType);
                listView.Items.Add(new ListViewItem(new[] { "HD Solution type", obsSol.HDSolutionType.ToString() }));
            }

            if (observations.HasObservation<IGpsTimeObservation>(ObservationType.GpsTime))
            {
                var obsTime = observations.GetObservation<IGpsTimeObservation>(ObservationType.GpsTime);
                // The custom format prints day, month and four-digit year separated by dots, then
                // a 24-hour time with four digits of fractional seconds.
                listView.Items.Add(new ListViewItem(new[] { "GPSTime", obsTime.GpsTime.ToString("dd.MM.yyyy HH:mm:ss.ffff") }));
                listView.Items.Add(new ListViewItem(new[] { "GPSUTCOffset", obsTime.GpsUtcOffset.ToString() }));
            }

            if (observations.HasObservation<ICorrectionAgeObservation>(ObservationType.CorrectionAge))
            {
                var obsTime = observations.GetObservation<ICorrectionAgeObservation>(ObservationType.CorrectionAge);
                listView.Items.Add(new ListViewItem(new[] { "Age", obsTime.Age.ToString() }));
            }

            if (observations.HasObservation<IRmsObservation>(ObservationType.Rms))
            {
                var obsTime = observations.GetObservation<IRmsObservation>(ObservationType.Rms);
                // RMS, the precision values and the VCV entries all pass through the
                // StandardDeviations formatter, so one unit setting governs how they display.
                listView.Items.Add(new ListViewItem(new[] { "RMS", Units.StandardDeviations.Format(obsTime.Rms) }));
            }

            if (observations.HasObservation<IRatioAtInitializationObservation>(ObservationType.RatioAtInitialization))
            {
                var obsTime = observations.GetObservation<IRatioAtInitializationObservation>(ObservationType.RatioAtInitialization);
                listView.Items.Add(new ListViewItem(new[] { "RatioAtInitialization", obsTime.Ratio.ToString()}));
            }

            if (observations.HasObservation<IPrecisionObservation>(ObservationType.Precision))
            {
                var obsVolume = observations.GetObservation<IPrecisionObservation>(ObservationType.Precision);
                listView.Items.Add(new ListViewItem(new[] { "Horizontal precision", Units.StandardDeviations.Format(obsVolume.HorizontalPrecision) }));
                listView.Items.Add(new ListViewItem(new[] { "Vertical precision", Units.StandardDeviations.Format(obsVolume.VerticalPrecision) }));
            }
            if (observations.HasObservation<IGroundPrecisionObservation>(ObservationType.GroundPrecision))
            {
                var obsVolume = observations.GetObservation<IGroundPrecisionObservation>(ObservationType.GroundPrecision);
                listView.Items.Add(new ListViewItem(new[] { "Ground Horizontal precision", Units.StandardDeviations.Format(obsVolume.HorizontalPrecision) }));
                listView.Items.Add(new ListViewItem(new[] { "Ground Vertical precision", Units.StandardDeviations.Format(obsVolume.VerticalPrecision) }));
            }
            if (observations.HasObservation<IVCVObservation>(ObservationType.VCV))
            {
                var obsTime = observations.GetObservation<IVCVObservation>(ObservationType.VCV);
                // Seven rows: the six entries named xx through zz, plus the unit variance, all
                // formatted as standard deviations.
                listView.Items.Add(new ListViewItem(new[] { "VCV Matrix (xx)", Units.StandardDeviations.Format(obsTime.VCVxx) }));
                listView.Items.Add(new ListViewItem(new[] { "VCV Matrix (xy)", Units.StandardDeviations.Format(obsTime.VCVxy) }));
                listView.Items.Add(new ListViewItem(new[] { "VCV Matrix (xz)", Units.StandardDeviations.Format(obsTime.VCVxz) }));
                listView.Items.Add(new ListViewItem(new[] { "VCV Matrix (yy)", Units.StandardDeviations.Format(obsTime.VCVyy) }));
                listView.Items.Add(new ListViewItem(new[] { "VCV Matrix (yz)", Units.StandardDeviations.Format(obsTime.VCVyz) }));
                listView.Items.Add(new ListViewItem(new[] { "VCV Matrix (zz)", Units.StandardDeviations.Format(obsTime.VCVzz) }));
                listView.Items.Add(new ListViewItem(new[] { "VCV Matrix (unit)", Units.StandardDeviations.Format(obsTime.UnitVariance) }));
            }

            if (observations.HasObservation<ICoordinateObservation>(ObservationType.Coordinate))
            {
                var obsCoords = observations.GetObservation<ICoordinateObservation>(ObservationType.Coordinate);
                Coordinates pos = obsCoords.Coordinates;
                // Latitude and longitude use the field's angle unit rather than Units.Angles;
                // height uses the distance formatter.
                listView.Items.Add(new ListViewItem(new[] { "Latitude", _angleUnit.Format(pos.Latitude) }));
                listView.Items.Add(new ListViewItem(new[] { "Longitude", _angleUnit.Format(pos.Longitude) }));
                listView.Items.Add(new ListViewItem(new[] { "Height", Units.Distances.Format(pos.Height) }));
            }

            if (observations.HasObservation<IGeoidUndulationObservation>(ObservationType.GeoidUndulation))
            {
                IGeoidUndulationObservation geoid = observations.GetObservation<IGeoidUndulationObservation>(ObservationType.GeoidUndulation);
                listView.Items.Add(new ListViewItem(new[] { "Geoid Undulation", Units.Distances.Format(geoid.Deviation) }));
            }

            if (observations.HasObservation<IVelocityObservation>(ObservationType.Velocity))
            {
                var obsVelocity = observations.GetObservation<IVelocityObservation>(ObservationType.Velocity);
                listView.Items.Add(new ListViewItem(new[] { "Velocity Heading", Units.Angles.Format(obsVelocity.Heading) }));
                listView.Items.Add(new ListViewItem(new[] { "Velocity Horizontal", Units.Speed.Format(obsVelocity.Horizontal) }));
                listView.Items.Add(new ListViewItem(new[] { "Velocity Vertical", Units.Speed.Format(obsVelocity.Vertical) }));
            }

            if (observations.HasObservation<IGroundCoordinateObservation>(ObservationType.GroundCoordinate))
            {
                var obsCoords = observations.GetObservation<IGroundCoordinateObservation>(ObservationType.GroundCoordinate);
                Coordinates pos = obsCoords.Coordinates;
                // Same layout as the coordinate block, with labels prefixed by Ground so both
                // positions can be shown together.
                listView.Items.Add(new ListViewItem(new[] { "Ground Latitude", _angleUnit.Format(pos.Latitude) }));
                listView.Items.Add(new ListViewItem(new[] { "Ground Longitude", _angleUnit.Format(pos.Longitude) }));
                listView.Items.Add(new ListViewItem(new[] { "Ground Height", Units.Distances.Format(pos.Height) }));
            }

            if (observations.HasObservation<IMagneticDisturbanceObservation>(ObservationType.MagneticDisturbance))
            {
                var obsMd = observations.GetObservation<IMagneticDisturbanceObservation>(ObservationType.MagneticDisturbance);
                // The magnetic disturbance values, like the ratio and tilt values elsewhere, are
                // shown with plain ToString and no unit formatter.
                listView.Items.Add(new ListViewItem(new[] { "Magnetic Dir Dist", obsMd.MagneticDirectionDisturbance.ToString() }));
                listView.Items.Add(new ListViewItem(new[] { "Magnetic Str Dist", obsMd.MagneticStrengthDisturbance.ToString() }));
            }

            if (observations.HasObservation<IDilutionOfPrecisionObservation>(ObservationType.DilutionOfPrecision))
            {
                var obsDop = observations.GetObservation<IDilutionOfPrecisionObservation>(ObservationType.DilutionOfPrecision);
                // These three labels reappear in the extended block below. When a container holds
                // both observations, the list shows HDOP, VDOP and PDOP twice, with nothing
                // telling the pairs apart.
                listView.Items.Add(new ListViewItem(new[] { "HDOP", Units.DOP.Format(obsDop.HDOP) }));
                listView.Items.Add(new ListViewItem(new[] { "VDOP", Units.DOP.Format(obsDop.VDOP) }));
                listView.Items.Add(new ListViewItem(new[] { "PDOP", Units.DOP.Format(obsDop.PDOP) }));
            }

            if (observations.HasObservation<IExtendedDilutionOfPrecisionObservation>(ObservationType.ExtendedDilutionOfPrecision))
            {
                var obsEDop = observations.GetObservation<IExtendedDilutionOfPrecisionObservation>(ObservationType.ExtendedDilutionOfPrecision);
                listView.Items.Add(new ListViewItem(new[] { "HDOP", Units.DOP.Format(obsEDop.HDOP) }));
                listView.Items.Add(new ListViewItem(new[] { "VDOP", Units.DOP.Format(obsEDop.VDOP) }));
                listView.Items.Add(new ListViewItem(new[] { "PDOP", Units.DOP.Format(obsEDop.PDOP) }));
                // TDOP and GDOP rows appear only when the extended observation is present.
                listView.Items.Add(new ListViewItem(new[] { "TDOP", Units.DOP.Format(obsEDop.TDOP) }));
                listView.Items.Add(new ListViewItem(new[] { "GDOP", Units.DOP.Format(obsEDop.GDOP) }));
            }

            if (observations.HasObservation<IEpochObservation>(ObservationType.Epoch))
            {
                var obsEpochs = observations.GetObservation<IEpochObservation>(ObservationType.Epoch);
                // Epoch count and, below, satellite count are shown as their raw ToString text.
                listView.Items.Add(new ListViewItem(new[] { "Epochs", obsEpochs.Epoch.ToString() }));
            }
            if (observations.HasObservation<ISatellitesObservation>(ObservationType.Satellites))
            {
                var obsSats = observations.GetObservation<ISatellitesObservation>(ObservationType.Satellites);
                listView.Items.Add(new ListViewItem(new[] { "Satellites", obsSats.NumberOfSatellites.ToString() }));
            }
            if (observations.HasObservation<ITiltObservation>(ObservationType.Tilt))
            {
                var obsTilt = observations.GetObservation<ITiltObservation>(ObservationType.Tilt);
                // Pitch, roll and yaw are written with default ToString and no unit conversion,
                // unlike the velocity heading, which goes through Units.Angles.
                listView.Items.Add(new ListViewItem(new[] { "Pitch", obsTilt.Pitch.ToString() }));
                listView.Items.Add(new ListViewItem(new[] { "Roll", obsTilt.Roll.ToString() }));
                listView.Items.Add(new ListViewItem(new[] { "Yaw", obsTilt.Yaw.ToString() }));
            }
            if (observations.HasObservation<ITiltPrecisionObservation>(ObservationType.TiltPrecision))
            {
                var obsTiltPrecision = observations.GetObservation<ITiltPrecisionObservation>(ObservationType.TiltPrecision);
                listView.Items.Add(new ListViewItem(new[] { "Pitch Std", obsTiltPrecision.PitchPrecision.ToString() }));
                listView.Items.Add(new ListViewItem(new[] { "Roll Std", obsTiltPrecision.RollPrecision.ToString() }));
                listView.Items.Add(new ListViewItem(new[] { "Yaw Std", obsTiltPrecision.YawPrecision.ToString() }));
            }

            if (observations.HasObservation<IRtkStatusObservation>(ObservationType.RtkStatus))
            {
                var obsRtkStatus = observations.GetObservation<IRtkStatusObservation>(ObservationType.RtkStatus);
                listView.Items.Add(new ListViewItem(new[] { "RtkErrorStatus", obsRtkStatus.RTKErrorStatus.ToString() })); 
            }

            if (observations.HasObservation<IReferenceSystemObservation>(ObservationType.ReferenceSystem))
            {
                // The observation is fetched inline, and the row shows its reference system's
                // ToString text.
                listView.Items.Add(new ListViewItem(new[] { "ReferenceSystem", observations.GetObservation<IReferenceSystemObservation>(ObservationType.ReferenceSystem).ReferenceSystem.ToString() }));
            }

            if (observations.HasObservation<IITRFObservation>(ObservationType.ITRF))
            {
                var obsItrf = observations.GetObservation<IITRFObservation>(ObservationType.ITRF);
                listView.Items.Add(new ListViewItem(new[] { "TectonicPlate", obsItrf.TectonicPlate.ToString() }));
                // The ITRF epoch uses the general G format with the current culture, so its
                // separators follow the user's regional settings.
                listView.Items.Add(new ListViewItem(new[] { "ITRFEpoch", obsItrf.Epoch.ToString("G", System.Globalization.CultureInfo.CurrentCulture) }));
            }

            if (observations.HasObservation<IRTXPositionTypeObservation>(ObservationType.RTXPositioningType))
            {
                var obsRtxType = observations.GetObservation<IRTXPositionTypeObservation>(ObservationType.RTXPositioningType);
                listView.Items.Add(new ListViewItem(new[] { "RTXPositionType", obsRtxType.RtxPositionType.ToString() }));
            }

            if (observations.HasObservation<IRTXVelocityObservation>(ObservationType.RTXVelocity))
            {
                var obsRtxVel = observations.GetObservation<IRTXVelocityObservation>(ObservationType.RTXVelocity);
                // RTX velocity components use the invariant culture, so a value such as 1.5 always
                // prints as 1.5 with a dot, whatever the regional settings.
                listView.Items.Add(new ListViewItem(new[] { "RTX Velocity X", obsRtxVel.X.ToString(System.Globalization.CultureInfo.InvariantCulture) }));
                listView.Items.Add(new ListViewItem(new[] { "RTX Velocity Y", obsRtxVel.Y.ToString(System.Globalization.CultureInfo.InvariantCulture) }));
                listView.Items.Add(new ListViewItem(new[] { "RTX Velocity Z", obsRtxVel.Z.ToString(System.Globalization.CultureInfo.InvariantCulture) }));
            }
            // Resumes painting, and the rows added since BeginUpdate appear in one redraw.
            listView.EndUpdate();
        }
    }
}
