/*
 * Binds the generic UCBase to ISsiSubscriptions and passes the status display and interface
 * through.
 */
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Subscriptions;

namespace Brimeto.Ssi.SampleApp.Controls.Subscriptions
{
  class UCSubscriptionsBase : UCBase<ISsiSubscriptions>
  {
    public UCSubscriptionsBase()
    {
    }

    protected UCSubscriptionsBase(IStatusDisplay status, ISsiSubscriptions subscriptions) : base(status, subscriptions)
    {
    }
  }
}
