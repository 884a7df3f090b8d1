// Stand-in for namespaces that the scripts only import and use nothing from: DOTween (DG.Tweening), the Facebook SDK
// (Facebook.Unity), Unity Ads (UnityEngine.Advertisements), Unity's social API (UnityEngine.SocialPlatforms(.GameCenter))
// and UnityEngine.SceneManagement. A namespace exists for `using` only when it holds a type, so each has one placeholder.

namespace DG.Tweening
{
	// Placeholder so the namespace exists.
	internal class NamespacePlaceholder { }
}

namespace Facebook.Unity
{
	// Placeholder so the namespace exists.
	internal class NamespacePlaceholder { }
}

namespace UnityEngine.Advertisements
{
	// Placeholder so the namespace exists.
	internal class NamespacePlaceholder { }
}

namespace UnityEngine.SocialPlatforms
{
	// Placeholder so the namespace exists.
	internal class NamespacePlaceholder { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	// Placeholder so the namespace exists.
	internal class NamespacePlaceholder { }
}

namespace UnityEngine.SceneManagement
{
	// Placeholder so the namespace exists.
	internal class NamespacePlaceholder { }
}
