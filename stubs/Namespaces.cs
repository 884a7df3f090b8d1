// Stands in for namespaces that the scripts only import and use nothing from: DOTween (DG.Tweening), the Facebook SDK
// (Facebook.Unity), Unity Ads (UnityEngine.Advertisements), Unity's social API (UnityEngine.SocialPlatforms(.GameCenter))
// and UnityEngine.SceneManagement. A namespace exists for `using` only when it holds a type, so each has one placeholder.

namespace DG.Tweening
{
	internal class NamespacePlaceholder { }
}

namespace Facebook.Unity
{
	internal class NamespacePlaceholder { }
}

namespace UnityEngine.Advertisements
{
	internal class NamespacePlaceholder { }
}

namespace UnityEngine.SocialPlatforms
{
	internal class NamespacePlaceholder { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	internal class NamespacePlaceholder { }
}

namespace UnityEngine.SceneManagement
{
	internal class NamespacePlaceholder { }
}
