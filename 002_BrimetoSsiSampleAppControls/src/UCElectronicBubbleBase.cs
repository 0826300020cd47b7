/*
 * Closes the generic UCBase over ISsiElectronicBubbleBeta and passes a status display and the
 * bubble interface to it.
 */
using Brimeto.Ssi.Interfaces.Gnss.ElectronicBubble;

namespace Brimeto.Ssi.SampleApp.Controls {
    internal class UCElectronicBubbleBase : UCBase<ISsiElectronicBubbleBeta> {
        public UCElectronicBubbleBase() { 
        }

        protected UCElectronicBubbleBase(IStatusDisplay status, ISsiElectronicBubbleBeta electronicBubble)
            : base(status, electronicBubble) { 
        }
    }
}
