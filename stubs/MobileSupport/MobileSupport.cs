// Stand-in for the MobileSupport plugin namespace (the scripts only import it; nothing in it is used).
namespace MobileSupport
{
	static class MobileSupportStandIn { }
}
