// Stand-in for Boo.Lang's RuntimeServices, which no registry serves: only the string join that
// rateus calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
    }
}
