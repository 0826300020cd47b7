/*
 * Writes GNSS positioning readings to a semicolon-separated CSV file on a background thread, but
 * only when the LogPositioning application setting is true. StartLogging subscribes to an
 * ISsiPositioning event and starts a worker thread. Each event becomes one value row, plus a
 * header row for a new file, which is queued under a lock before a ManualResetEvent is signaled.
 * The worker waits on that event, drains the queue into the file and resets the event. StopLogging
 * detaches the handler, clears the flag, queue and path, and wakes the worker so it can end. The
 * queue, event and flag belong to the single instance, so every session reuses them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;

namespace Brimeto.Ssi.SampleApp
{
    internal class PositionLogger
    {
        /// <summary>
        /// Relative path, so the file is created in the process's current directory; StartLogging
        /// sets it and StopLogging empties it.
        /// </summary>
        private string _filePath;
        /// <summary>
        /// Kept so that StopLogging can unsubscribe the same handler from the same source it was
        /// attached to.
        /// </summary>
        private ISsiPositioning _ssiPositioning;
        /// <summary>
        /// True from StartLogging until StopLogging; both the worker's outer loop and its drain
        /// loop test it, and clearing it is what ends the worker.
        /// </summary>
        private bool _notStopped;
        private static PositionLogger _instance;

        public static PositionLogger Instance
        {
            get
            {
                // The setting is read on every access, and a missing key or the value false yields
                // null, so callers must check for null before using the logger.
                if (ConfigurationManager.AppSettings["LogPositioning"] == null)
                    return null;

                // bool.Parse accepts only true or false, ignoring case and surrounding whitespace,
                // and throws FormatException on anything else, such as 1 or yes.
                bool logPositioning = bool.Parse(ConfigurationManager.AppSettings["LogPositioning"]);
                if (!logPositioning)
                    return null;

                // Created on the first enabled access and returned by every later one, so all
                // logging sessions share one queue, event and flag.
                return _instance ?? (_instance = new PositionLogger());
            }
        }

        /// <summary>
        /// Holds rows in arrival order; it is also the lock object guarding the queue, the path
        /// reset in StopLogging and the event reset in the worker.
        /// </summary>
        private readonly Queue<string> _queue = new Queue<string>();
        /// <summary>
        /// Manual reset: once set, it stays signaled until the worker resets it, so a Set that
        /// happens before the worker reaches WaitOne is not lost.
        /// </summary>
        private readonly ManualResetEvent _manualResetEvent = new ManualResetEvent(false);

        /// <summary>
        /// Private, so instances are obtained only through Instance.
        /// </summary>
        private PositionLogger()
        {
        }

        public void StartLogging(ISsiPositioning ssiPositioning)
        {
            // A second start while running first stops the current session, which detaches the old
            // handler and empties the shared queue before a new file name is chosen.
            if (_notStopped)
                StopLogging();

            _ssiPositioning = ssiPositioning;
            // create new file name every time when recording starts      
            FileName = "positions_" + DateTime.Now.ToString("yy.MM.dd.HH.mm.ss") + ".csv";
            // The name comes from the local clock to the second, with two-digit year, month, day,
            // hour, minute and second joined by dots. Two starts within the same second give the
            // same name, so the second session appends to the existing file and, since that file
            // exists, writes no new header.
            _filePath = FileName;
            // The handler is attached before the worker starts, so a reading can be queued early;
            // it simply waits in the queue with the event already set.
            _ssiPositioning.NewPositioningObservations += ssiPositioning_NewPositioningObservations;

            // The flag is set before the worker starts, because the worker reads it first. The
            // worker is a background thread, so it never keeps the application alive.
            _notStopped = true;
            var thread = new Thread(WriteFromQueue) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Worker body, run on the background thread until _notStopped is false. Each pass waits
        /// for a signal, then, under the lock, writes the queued rows in order and resets the
        /// event.
        /// </summary>
        private void WriteFromQueue()
        {
            while (_notStopped)
            {
                // Waits only when the queue is empty; the handler sets the event after enqueuing,
                // so a row added between this check and the wait still wakes the worker. Count is
                // read without the lock, as enumerating the queue while the handler adds could throw.
                if (_queue.Count == 0)
                {
                    _manualResetEvent.WaitOne();
                }

                lock (_queue)
                {
                    // The flag is rechecked before each row, so a stop ends the drain after the
                    // row in progress.
                    while (_queue.Any() && _notStopped)
                    {
                        // The file is opened in append mode and closed again for every row, so
                        // each row reaches the file on its own. The first write creates the file,
                        // and its existence is what stops the handler from queuing further
                        // headers.
                        using (var writer = File.AppendText(_filePath))
                        {
                            writer.WriteLine(_queue.Dequeue());
                        }
                    }

                    // The reset runs under the same lock the handler holds while enqueuing and
                    // setting, so no row can arrive between the drain and the reset; any later row
                    // sets the event again.
                    _manualResetEvent.Reset();
                }
            }

            lock (_queue)
            {
                // Rows left after the loop are discarded so they are not written into a later
                // session's file through the shared queue.
                _queue.Clear();
            }
        }

        /// <summary>
        /// Stopping detaches the handler and clears the flag, then clears the path and the queue
        /// under the worker's lock, so a row being written keeps its path; the worker notices the
        /// flag after its current row ends or when it is woken from its wait. A stop while not
        /// logging does nothing.
        /// </summary>
        public void StopLogging()
        {
            if (!_notStopped)
                return;

            // _ssiPositioning is assigned here, because the flag only becomes true after
            // StartLogging has set it.
            _ssiPositioning.NewPositioningObservations -= ssiPositioning_NewPositioningObservations;
            _notStopped = false;
            lock (_queue)
            {
                _filePath = "";
                _queue.Clear();
                // Setting wakes a worker blocked in WaitOne, so it sees the cleared flag and ends.
                _manualResetEvent.Set();
            }
        }

        public string FileName { get; private set; }

        /// <summary>
        /// Runs on whichever thread raises the event. It builds a header row and a value row side
        /// by side; each column adds a name and ';' to one and a value, possibly empty, and ';' to
        /// the other, so both rows have the same field count and end with a separator.
        /// </summary>
        private void ssiPositioning_NewPositioningObservations(object sender, PositioningObservationEventArgs e)
        {
            var observationContainer = e.GetObservations();

            var observationNamesList = new StringBuilder();
            var observationValuesList = new StringBuilder();

            // One Solution Type column is filled from either observation kind, with SolutionType
            // preferred; when neither is present, the column is left empty.
            if (observationContainer.HasObservation(ObservationType.SolutionType))
            {
                AddObservation(observationContainer, ObservationType.SolutionType, "Solution Type",
                    obs => obs.SolutionType.ToString(), observationNamesList, observationValuesList);
            }
            else if (observationContainer.HasObservation(ObservationType.HDSolutionType))
            {
                AddObservation(observationContainer, ObservationType.HDSolutionType, "Solution Type",
                    obs => obs.HDSolutionType.ToString(), observationNamesList, observationValuesList);
            }
            else
            {
                observationNamesList.Append("Solution Type;");
                observationValuesList.Append(";");
            }

            observationNamesList.Append("UTC Time;");
            // This column is the logger's own clock at handling time, converted from local to UTC
            // with four fractional digits, not a time reported by the receiver.
            observationValuesList.Append(DateTime.Now.ToUniversalTime().ToString("yyyyMMdd HH:mm:ss.ffff"));
            observationValuesList.Append(";");

            // Both GPS columns come from the same GpsTime observation, and this date is written
            // day.month.year, unlike the UTC column.
            AddObservation(observationContainer, ObservationType.GpsTime, "GPSTime", obs => obs.GpsTime.ToString("dd.MM.yyyy HH:mm:ss.ffff"), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.GpsTime, "GPSUTCOffset", obs => obs.GpsUtcOffset.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.CorrectionAge, "Age", obs => obs.Age.ToString(), observationNamesList, observationValuesList);

            // Numbers are formatted with the current culture, so the decimal separator follows
            // machine settings; a comma decimal separator does not clash with the semicolon field
            // separator.
            AddObservation(observationContainer, ObservationType.Rms, "RMS", obs => obs.Rms.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.Precision, "Horizontal Precision", obs => obs.HorizontalPrecision.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.Precision, "Vertical Precision", obs => obs.VerticalPrecision.ToString(), observationNamesList, observationValuesList);

            // These columns read properties with the same names as the Precision columns, but take
            // them from the GroundPrecision observation.
            AddObservation(observationContainer, ObservationType.GroundPrecision, "Ground Horizontal Precision", obs => obs.HorizontalPrecision.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.GroundPrecision, "Ground Vertical Precision", obs => obs.VerticalPrecision.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.Coordinate, "Latitude(Rad)", obs => obs.Coordinates.Latitude.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.Coordinate, "Longitude(Rad)", obs => obs.Coordinates.Longitude.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.Coordinate, "Height", obs => obs.Coordinates.Height.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.GeoidUndulation, "Geoid Undulation", obs => obs.Deviation.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.Velocity, "VelocityHeading(Rad)", obs => obs.Heading.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.Velocity, "VelocityHorizontal", obs => obs.Horizontal.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.Velocity, "VelocityVertical", obs => obs.Vertical.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.GroundCoordinate, "Ground Latitude(Rad)", obs => obs.Coordinates.Latitude.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.GroundCoordinate, "Ground Longitude(Rad)", obs => obs.Coordinates.Longitude.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.GroundCoordinate, "Ground Height", obs => obs.Coordinates.Height.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.MagneticDisturbance, "Magnetic Dir Dist", obs => obs.MagneticDirectionDisturbance.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.MagneticDisturbance, "Magnetic Str Dist", obs => obs.MagneticStrengthDisturbance.ToString(), observationNamesList, observationValuesList);

            // DOP always fills five columns. The basic observation fills HDOP, VDOP and PDOP and
            // leaves TDOP and GDOP empty, the extended one fills all five, and having neither
            // gives five empty fields. For example, basic values 1.2, 1.8 and 2.1 give
            // '1.2;1.8;2.1;;;'.
            if (observationContainer.HasObservation(ObservationType.DilutionOfPrecision))
            {
                AddObservation(observationContainer, ObservationType.DilutionOfPrecision, "HDOP", obs => obs.HDOP.ToString(), observationNamesList, observationValuesList);
                AddObservation(observationContainer, ObservationType.DilutionOfPrecision, "VDOP", obs => obs.VDOP.ToString(), observationNamesList, observationValuesList);
                AddObservation(observationContainer, ObservationType.DilutionOfPrecision, "PDOP", obs => obs.PDOP.ToString(), observationNamesList, observationValuesList);
                observationNamesList.Append("TDOP;GDOP;");
                observationValuesList.Append(";;");
            }
            else if (observationContainer.HasObservation(ObservationType.ExtendedDilutionOfPrecision))
            {
                AddObservation(observationContainer, ObservationType.ExtendedDilutionOfPrecision, "HDOP", obs => obs.HDOP.ToString(), observationNamesList, observationValuesList);
                AddObservation(observationContainer, ObservationType.ExtendedDilutionOfPrecision, "VDOP", obs => obs.VDOP.ToString(), observationNamesList, observationValuesList);
                AddObservation(observationContainer, ObservationType.ExtendedDilutionOfPrecision, "PDOP", obs => obs.PDOP.ToString(), observationNamesList, observationValuesList);

                AddObservation(observationContainer, ObservationType.ExtendedDilutionOfPrecision, "TDOP", obs => obs.TDOP.ToString(), observationNamesList, observationValuesList);
                AddObservation(observationContainer, ObservationType.ExtendedDilutionOfPrecision, "GDOP", obs => obs.GDOP.ToString(), observationNamesList, observationValuesList);
            }
            else
            {
                observationNamesList.Append("HDOP;VDOP;PDOP;TDOP;GDOP;");
                observationValuesList.Append(";;;;;");
            }

            AddObservation(observationContainer, ObservationType.Epoch, "Epochs", obs => obs.Epoch.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.Satellites, "Satellites", obs => obs.NumberOfSatellites.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.Tilt, "Pitch", obs => obs.Pitch.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.Tilt, "Roll", obs => obs.Roll.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.Tilt, "Yaw", obs => obs.Yaw.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.TiltPrecision, "Pitch Std", obs => obs.PitchPrecision.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.TiltPrecision, "Roll Std", obs => obs.RollPrecision.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.TiltPrecision, "Yaw Std", obs => obs.YawPrecision.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.RtkStatus, "RtkErrorStatus", obs => obs.RTKErrorStatus.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.ReferenceSystem, "ReferenceSystem", obs => obs.ReferenceSystem.ToString(), observationNamesList, observationValuesList);

            // ITRFEpoch reads the Epoch property of the ITRF observation, which is a separate
            // source from the Epochs column taken from the Epoch observation.
            AddObservation(observationContainer, ObservationType.ITRF, "TectonicPlate", obs => obs.TectonicPlate.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.ITRF, "ITRFEpoch", obs => obs.Epoch.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.VCV, "VCV Matrix (xx)", obs => obs.VCVxx.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.VCV, "VCV Matrix (xy)", obs => obs.VCVxy.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.VCV, "VCV Matrix (xz)", obs => obs.VCVxz.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.VCV, "VCV Matrix (yy)", obs => obs.VCVyy.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.VCV, "VCV Matrix (yz)", obs => obs.VCVyz.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.VCV, "VCV Matrix (zz)", obs => obs.VCVzz.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.VCV, "VCV Matrix (unit)", obs => obs.UnitVariance.ToString(), observationNamesList, observationValuesList);

            AddObservation(observationContainer, ObservationType.PositionSigma, "Sigma North", obs => obs.SigmaNorth.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.PositionSigma, "Sigma East", obs => obs.SigmaEast.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.PositionSigma, "Sigma Height", obs => obs.SigmaHeight.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.PositionSigma, "Covariance NE", obs => obs.CovarianceNE.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.PositionSigma, "Semi Major Axis", obs => obs.SemiMajorAxis.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.PositionSigma, "Semi Minor Axis", obs => obs.SemiMinorAxis.ToString(), observationNamesList, observationValuesList);
            AddObservation(observationContainer, ObservationType.PositionSigma, "Orientation", obs => obs.Orientation.ToString(), observationNamesList, observationValuesList);

            // The header row is queued only while the file does not exist yet and nothing is queued
            // for it, so it lands once at the top of each new file, even when several readings
            // arrive before the worker creates the file.
            lock (_queue)
            {
                // File.Exists on the current path decides the header, so a file left by an earlier
                // session under the same name also suppresses it.
                if (!File.Exists(_filePath) && _queue.Count == 0)
                {
                    _queue.Enqueue(observationNamesList.ToString());
                }
                _queue.Enqueue(observationValuesList.ToString());
                _manualResetEvent.Set();
            }
        }

        /// <summary>
        /// Appends the column name to the header whatever happens, then the formatted value or
        /// nothing, followed by ';'. The typed ObservationType lets GetObservation return the
        /// concrete observation that the delegate reads. Example: with no Rms observation the
        /// header gains 'RMS;' and the values ';'; with an Rms of 0.5 under a dot-decimal culture
        /// the values gain '0.5;'.
        /// </summary>
        private void AddObservation<TObservation>(IObservationContainer observationContainer, ObservationType<TObservation> observationType, string observationTypeString, Func<TObservation, string> toStringDelegate, StringBuilder headerString, StringBuilder valueString)
            where TObservation : class, IObservation
        {
            headerString.Append(observationTypeString);
            headerString.Append(";");

            if (!observationContainer.HasObservation(observationType))
            {
                valueString.Append(";");
                return;
            }

            var observation = observationContainer.GetObservation(observationType);
            // A container that reports the observation but returns null is treated like a missing
            // one and leaves an empty field.
            if (observation == null)
            {
                valueString.Append(";");
                return;
            }

            valueString.Append(toStringDelegate(observation));
            valueString.Append(";");
        }
    }
}
