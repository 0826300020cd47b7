namespace Brimeto.Ssi.SampleApp.Controls.RadioConfigurationBetaControls
{
    /// <summary>
    /// Interface to handle UC events
    /// </summary>
    interface IRadioConfigurationBetaUC
    {
        /// <summary>
        /// Property to indicate if current panel has valid data
        /// </summary>
        bool isValid { get; }
    }
}
