// Stand-in for Boo.Lang.Runtime.RuntimeServices (runtime of UnityScript-converted code): string concatenation.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string left, string right) { return left + right; }
        public static string op_Addition(string left, object right) { return left + right; }
    }
}
