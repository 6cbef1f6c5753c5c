// Namespaces that the game's files import and use nothing from: Unity's Timeline, iOS, Sprites and
// Assertions, and TextMesh Pro. They only need to exist.
namespace UnityEngine.Timeline { internal static class Placeholder { } }
namespace UnityEngine.iOS { internal static class Placeholder { } }
namespace UnityEngine.Sprites { internal static class Placeholder { } }
namespace UnityEngine.Assertions { internal static class Placeholder { } }
namespace TMPro { internal static class Placeholder { } }
