/*
 * Receives progress messages from the controls: a begin message, then a success or a failure,
 * optionally with its exception.
 */
using System;

namespace Brimeto.Ssi.SampleApp
{
    public interface IStatusDisplay
    {
        void SetStatusText(string status);

        void SetOperationFail(string operation, Exception exception);

        void SetOperationFail(string operation);

        void SetOperationSuccess(string operation);

        void SetOperationBegin(string operation);
    }
}
