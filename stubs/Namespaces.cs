// Stand-ins for outside assets' namespaces that src/ names in using lines alone.
namespace ArabicSupport
{
}

namespace UnityStandardAssets.CrossPlatformInput
{
}

namespace UnityStandardAssets.Utility
{
}
