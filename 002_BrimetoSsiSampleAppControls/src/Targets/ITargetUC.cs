/*
 * Lets target panels report whether their current input is valid.
 */
namespace Brimeto.Ssi.SampleApp.Controls.Targets
{
    interface ITargetUC
    {
        bool IsValid { get; }
    }

}
