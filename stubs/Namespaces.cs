// Namespaces the scripts name only in using lines; each needs one type to exist.
namespace UnityEngine.SceneManagement { internal static class Placeholder { } }
namespace UnityEngine.Networking { internal static class Placeholder { } }
namespace UnityStandardAssets.ImageEffects { internal static class Placeholder { } }
namespace GoogleMobileAds.Api { internal static class Placeholder { } }
