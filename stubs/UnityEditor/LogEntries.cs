// Stand-in for Unity's editor (UnityEditor): the editor console's entries, cleared through the engine stand-in's console.
namespace UnityEditorInternal
{
    public static class LogEntries
    {
        public static void Clear() { UnityEngine.Debug.entries.Clear(); }
    }
}
