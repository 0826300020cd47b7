// UCDataLog imports this namespace and uses nothing of it; it is declared so that the import holds.
namespace Brimeto.Ssi.SampleApp.Utility
{
}
