// Stand-in for Boo.Lang, the Boo language runtime (not served on NuGet): only the addition that
// GUI_match_control calls, which joins its two operands as text.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return a + b; }

		public static string op_Addition(string a, int b) { return a + b; }
	}
}
