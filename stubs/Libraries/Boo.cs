// Replaces Boo's runtime helper for the string joins that TruckGamePlay makes.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right) { return left + right; }
	}
}
