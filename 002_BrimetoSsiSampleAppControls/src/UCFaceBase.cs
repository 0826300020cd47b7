/*
 * Closes UCBase over the face interface; the parameterless constructor lets the designer create
 * the panel.
 */
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls
{
    class UCFaceBase : UCBase<ISsiFace>
    {
        public UCFaceBase()
        {
        }

        protected UCFaceBase(IStatusDisplay status, ISsiFace face)
            : base(status, face)
        {
        }
    }
}
