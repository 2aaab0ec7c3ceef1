// Stand-in for UnityScript's runtime (UnityScript.Lang) that the converted UnityScript calls.
namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static System.Type GetTypeOf(object obj)
        {
            return obj.GetType();
        }
    }
}
