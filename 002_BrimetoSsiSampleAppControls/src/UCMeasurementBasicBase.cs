/*
 * Gives an ISsiMeasurement-typed control that adds nothing beyond passing its status display and
 * measurement to the base class.
 */
using Brimeto.Ssi.Interfaces.TotalStation.Observations;

namespace Brimeto.Ssi.SampleApp.Controls {
  internal class UCMeasurementBasicBase : UCBase<ISsiMeasurement> {
    public UCMeasurementBasicBase() {
    }

    protected UCMeasurementBasicBase(IStatusDisplay status, ISsiMeasurement measurement) : 
      base(status, measurement) {
    }
  }
}
