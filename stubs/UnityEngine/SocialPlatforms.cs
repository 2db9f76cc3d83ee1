// Headless stand-in of the Unity engine: UnityEngine.SocialPlatforms. src/ imports the namespace and
// uses nothing from it; this marker lets the import resolve.
namespace UnityEngine.SocialPlatforms
{
    internal static class NamespaceMarker { }
}
