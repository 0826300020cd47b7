// Stand-in for the device SDK's target search (Brimeto.Ssi.Interfaces.TotalStation.Search): a
// search in a window of angles that turns the instrument to the target it finds.
using System;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Interfaces.TotalStation.Search
{
    public enum SearchParameterType
    {
        RelativeAngles,
        HorizontalAngle,
    }

    public enum SearchState
    {
        Idle,
        Searching,
    }

    public class SearchStateChangedEventArgs : EventArgs
    {
        public SearchStateChangedEventArgs(SearchState searchState)
        {
            SearchState = searchState;
        }

        public SearchState SearchState { get; private set; }
    }

    public interface ISearchParameter
    {
        SearchParameterType ParameterType { get; }
    }

    /// <summary>A window centred on the pointing; the setters throw ArgumentOutOfRangeException.</summary>
    public interface ISearchParameterRelativeAngles : ISearchParameter
    {
        double HorizontalAngle { get; set; }

        double VerticalAngle { get; set; }

        double HorizontalAngleMinimum { get; }

        double HorizontalAngleMaximum { get; }

        double VerticalAngleMinimum { get; }

        double VerticalAngleMaximum { get; }
    }

    /// <summary>A horizontal window centred on the pointing, over the whole vertical range.</summary>
    public interface ISearchParameterHorizontalAngle : ISearchParameter
    {
        double HorizontalAngle { get; set; }

        double HorizontalAngleMinimum { get; }

        double HorizontalAngleMaximum { get; }
    }

    public interface ISsiSearch : ISsiInterface
    {
        event EventHandler<SearchStateChangedEventArgs> SearchStateChanged;

        SearchState SearchState { get; }

        bool IsSupported(SearchParameterType parameterType);

        bool IsTargetSupported(ITarget target);

        ISearchParameter CreateParameter(SearchParameterType parameterType);

        /// <summary>EndSearch throws when no target is found or the search is cancelled.</summary>
        IAsyncResult BeginSearch(ISearchParameter parameter, AsyncCallback callback, object state = null);

        void EndSearch(IAsyncResult asyncResult);

        IAsyncResult BeginCancelSearch(AsyncCallback callback, object state = null);

        void EndCancelSearch(IAsyncResult asyncResult);
    }

    /// <summary>No member is used by the application; no simulated instrument offers it.</summary>
    public interface ISsiMultiTargetSearch : ISsiInterface
    {
    }
}
