// Stand-in for the device SDK's streaming state shared by the streaming interfaces
// (Brimeto.Ssi.Interfaces).
using System;

namespace Brimeto.Ssi.Interfaces
{
    public enum StreamingState
    {
        Stopped,
        Started,
    }

    public class StreamingStateChangedEventArgs : EventArgs
    {
        public StreamingStateChangedEventArgs(StreamingState streamingState)
        {
            StreamingState = streamingState;
        }

        public StreamingState StreamingState { get; private set; }
    }
}
