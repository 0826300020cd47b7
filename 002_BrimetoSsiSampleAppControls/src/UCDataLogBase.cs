/*
 * Closes the generic control base over the GNSS survey data-log interface, with protected
 * constructors only.
 */
using Brimeto.Ssi.Interfaces.Gnss.DataLog;

namespace Brimeto.Ssi.SampleApp.Controls
{
    class UCDataLogBase : UCBase<ISsiDataLogSurvey>
    {
        protected UCDataLogBase() { }
        protected UCDataLogBase(IStatusDisplay status, ISsiDataLogSurvey dataLog)
            : base(status, dataLog) { }
    }
}
