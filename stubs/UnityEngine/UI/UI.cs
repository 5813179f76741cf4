// Stand-in for the Unity engine: UnityEngine.UI. The scripts import this namespace but use none of its
// types; a namespace reaches another assembly only through a type, so this one holds it.
namespace UnityEngine.UI
{
    internal sealed class NamespaceHolder
    {
    }
}
