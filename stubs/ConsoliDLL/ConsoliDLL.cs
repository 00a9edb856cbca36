// Stands in for the ConsoliDLL assembly of the ConsoliAds SDK: endlessmodeControl.cs imports its
// namespace and uses nothing from it, so the namespace only has to exist.
namespace ConsoliDLL
{
	internal static class NamespaceHolder
	{
	}
}
