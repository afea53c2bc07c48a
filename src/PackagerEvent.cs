/*
 * Defines Exit, one shared string constant in the AssetsPackager namespace.
 */
namespace AssetsPackager
{
	public static class PackagerEvent
	{
		public const string Exit = "AssetsPackager.Exit";
	}
}
