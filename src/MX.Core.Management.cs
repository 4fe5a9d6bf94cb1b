// PreferenceSelection uses this namespace; nothing is declared in it.
namespace MX.Core.Management
{
}
