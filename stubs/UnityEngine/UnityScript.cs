// Engine stand-in: the UnityScript runtime's namespace (UnityScript.Lang), which the scripts'
// using lines name; no script calls its helpers.
namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
    }
}
