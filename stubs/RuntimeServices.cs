// Stand-in for the Boo language runtime (Boo.Lang.Runtime) that the converted UnityScript calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null)
            {
                return rhs == null;
            }
            return lhs.Equals(rhs);
        }

        public static string op_Addition(string lhs, string rhs)
        {
            return lhs + rhs;
        }
    }
}
