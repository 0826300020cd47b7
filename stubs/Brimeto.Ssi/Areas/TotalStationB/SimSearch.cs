// Stand-in for the total station's target aiming and target search: a prism stands at a fixed
// place around the station; a search in a window of angles around the pointing finds it when the
// window holds it, and turns the instrument to it.
using System;
using System.Collections.Generic;
using System.Threading;
using Brimeto.Ssi.Interfaces.TotalStation.Search;
using Brimeto.Ssi.Interfaces.TotalStation.TargetAiming;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Simulation
{
    public partial class SimTotalStation
    {
        private const double Degree = Math.PI / 180;

        /// <summary>Direction (radians) and slope distance (m) of the prism that stands in the field.</summary>
        public double PrismHorizontalAngle { get; set; } = 2 * Degree;

        public double PrismVerticalAngle { get; set; } = 91 * Degree;

        public double PrismDistance { get; set; } = 123.456;

        /// <summary>Half the field of view: a prism this close to the pointing is seen.</summary>
        internal const double FieldOfView = 3 * Degree;

        /// <summary>Seconds the instrument keeps following a lost target.</summary>
        internal double LostTargetFollowTime { get; set; } = 3.0;

        /// <summary>Difference of two horizontal angles, in -PI..PI.</summary>
        internal static double HorizontalDifference(double a, double b)
        {
            return Math.IEEERemainder(a - b, 2 * Math.PI);
        }

        /// <summary>True when the prism lies within the given half-widths around the pointing.</summary>
        internal bool IsPrismWithin(double horizontalHalfWidth, double verticalHalfWidth)
        {
            return Math.Abs(HorizontalDifference(PrismHorizontalAngle, HorizontalAngle)) <= horizontalHalfWidth
                   && Math.Abs(PrismVerticalAngle - VerticalAngle) <= verticalHalfWidth;
        }
    }

    internal class SimLostTargetFollowTime : ITargetAimingParameterLostTargetFollowTime
    {
        public TargetAimingParameterType ParameterType { get { return TargetAimingParameterType.LostTargetFollowTime; } }

        public double LostTargetFollowTime { get; set; }
    }

    internal class SimTargetAiming : SimInterface, ISsiTargetAimingBeta
    {
        private readonly SimTotalStation _station;

        public SimTargetAiming(SimTotalStation station) : base("ISsiTargetAimingBeta")
        {
            _station = station;
        }

        public IEnumerable<TargetAimingParameterType> ListSupportedParameterTypes()
        {
            return new[] { TargetAimingParameterType.LostTargetFollowTime };
        }

        public ITargetAimingParameter GetTargetAimingParameter(TargetAimingParameterType parameterType)
        {
            var parameter = (SimLostTargetFollowTime)CreateParameter(parameterType);
            parameter.LostTargetFollowTime = _station.LostTargetFollowTime;
            return parameter;
        }

        public ITargetAimingParameter CreateParameter(TargetAimingParameterType parameterType)
        {
            if (parameterType != TargetAimingParameterType.LostTargetFollowTime)
            {
                throw new SsiException(string.Format("The parameter type {0} is not supported.", parameterType));
            }

            return new SimLostTargetFollowTime();
        }

        public IAsyncResult BeginSetTargetAimingParameter(ITargetAimingParameter parameter, AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() =>
            {
                var time = parameter as ITargetAimingParameterLostTargetFollowTime;
                if (time == null)
                {
                    throw new SsiException("The parameter is not supported.");
                }

                if (time.LostTargetFollowTime < 0 || time.LostTargetFollowTime > 60)
                {
                    throw new SsiException("The lost target follow time must be between 0 and 60 s.");
                }

                _station.LostTargetFollowTime = time.LostTargetFollowTime;
            }, callback, state);
        }

        public void EndSetTargetAimingParameter(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }

    /// <summary>A search window: full widths in radians, each checked against its range.</summary>
    internal class SimSearchParameter : ISearchParameterRelativeAngles, ISearchParameterHorizontalAngle
    {
        private const double Degree = Math.PI / 180;
        private double _horizontalAngle = 15 * Degree;
        private double _verticalAngle = 15 * Degree;

        public SimSearchParameter(SearchParameterType parameterType)
        {
            ParameterType = parameterType;
        }

        public SearchParameterType ParameterType { get; private set; }

        public double HorizontalAngleMinimum { get { return 1 * Degree; } }

        public double HorizontalAngleMaximum { get { return 360 * Degree; } }

        public double VerticalAngleMinimum { get { return 1 * Degree; } }

        public double VerticalAngleMaximum { get { return 90 * Degree; } }

        public double HorizontalAngle
        {
            get { return _horizontalAngle; }
            set { _horizontalAngle = Checked(value, HorizontalAngleMinimum, HorizontalAngleMaximum, "HorizontalAngle"); }
        }

        public double VerticalAngle
        {
            get { return _verticalAngle; }
            set { _verticalAngle = Checked(value, VerticalAngleMinimum, VerticalAngleMaximum, "VerticalAngle"); }
        }

        private static double Checked(double value, double minimum, double maximum, string name)
        {
            // A small margin lets a value that was formatted and parsed back pass.
            if (double.IsNaN(value) || value < minimum - 1e-9 || value > maximum + 1e-9)
            {
                throw new ArgumentOutOfRangeException(name, value, "The angle is out of range.");
            }

            return value;
        }
    }

    internal class SimSearch : SimInterface, ISsiSearch
    {
        private const int SearchDuration = 400;
        private readonly SimTotalStation _station;
        private readonly ManualResetEvent _cancel = new ManualResetEvent(false);
        private SearchState _searchState = SearchState.Idle;

        public SimSearch(SimTotalStation station) : base("ISsiSearch")
        {
            _station = station;
        }

        public event EventHandler<SearchStateChangedEventArgs> SearchStateChanged;

        public SearchState SearchState { get { return _searchState; } }

        public bool IsSupported(SearchParameterType parameterType)
        {
            return parameterType == SearchParameterType.RelativeAngles || parameterType == SearchParameterType.HorizontalAngle;
        }

        /// <summary>Only reflectors can be searched for.</summary>
        public bool IsTargetSupported(ITarget target)
        {
            return target is IPrismTarget;
        }

        public ISearchParameter CreateParameter(SearchParameterType parameterType)
        {
            if (!IsSupported(parameterType))
            {
                throw new SsiException(string.Format("The search parameter {0} is not supported.", parameterType));
            }

            return new SimSearchParameter(parameterType);
        }

        public IAsyncResult BeginSearch(ISearchParameter parameter, AsyncCallback callback, object state = null)
        {
            _cancel.Reset();
            return SimAsync.Run(() => Search(parameter as SimSearchParameter), callback, state);
        }

        private void Search(SimSearchParameter parameter)
        {
            if (parameter == null)
            {
                throw new SsiException("The search parameter was not created by this instrument.");
            }

            if (_searchState == SearchState.Searching)
            {
                throw new SsiException("A search is already running.");
            }

            SetState(SearchState.Searching);
            try
            {
                if (_cancel.WaitOne(SearchDuration))
                {
                    throw new OperationCanceledException("The search was cancelled.");
                }

                double verticalHalfWidth = parameter.ParameterType == SearchParameterType.HorizontalAngle ? Math.PI : parameter.VerticalAngle / 2;
                if (!IsTargetSupported(_station.CurrentTarget) || !_station.IsPrismWithin(parameter.HorizontalAngle / 2, verticalHalfWidth))
                {
                    throw new SsiException("No target found.");
                }

                _station.TurnTo(_station.PrismHorizontalAngle, _station.PrismVerticalAngle);
            }
            finally
            {
                SetState(SearchState.Idle);
            }
        }

        private void SetState(SearchState searchState)
        {
            _searchState = searchState;
            SimEvents.Raise(SearchStateChanged, this, new SearchStateChangedEventArgs(searchState));
        }

        public void EndSearch(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }

        public IAsyncResult BeginCancelSearch(AsyncCallback callback, object state = null)
        {
            return SimAsync.Run(() => { _cancel.Set(); }, callback, state, 0);
        }

        public void EndCancelSearch(IAsyncResult asyncResult)
        {
            SimAsync.End(asyncResult);
        }
    }
}
