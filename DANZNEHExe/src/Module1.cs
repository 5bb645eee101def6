/*
 * Calls Functions.i and then Functions.j, always in that order.
 */
using ObvaRo.XPP;

#pragma warning disable RS0016

internal static class Module1
{
	public static void RunInitProcs()
	{
		Functions.i();
		Functions.j();
	}
}
