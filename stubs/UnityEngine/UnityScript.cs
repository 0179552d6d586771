// Engine stand-in: the UnityScript runtime helpers that compiled UnityScript calls
// (UnityScript.Lang.UnityRuntimeServices), only the members the game calls.
using System.Collections;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj)
        {
            if (obj is IEnumerable e) return e.GetEnumerator();
            return new object[] { obj }.GetEnumerator();
        }

        /// <summary>Writes a changed value type back into its collection; transforms are references, so nothing to do.</summary>
        public static void Update(IEnumerator e, object newValue) { }
    }
}
