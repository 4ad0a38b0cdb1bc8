// Stand-in for the UnityEngine namespaces the game names only in `using` directives. A namespace is seen from another assembly only through a type in it, hence one internal placeholder each.
namespace UnityEngine.SceneManagement
{
	internal static class SceneManagementPlaceholder { }
}

namespace UnityEngine.U2D
{
	internal static class U2DPlaceholder { }
}

namespace UnityEngine.Rendering
{
	internal static class RenderingPlaceholder { }
}
