// Stand-ins for Unity namespaces that src/ names in using lines alone.
namespace UnityEngine.Events
{
}

namespace UnityEngine.Serialization
{
}

namespace UnityEngine.Advertisements
{
}
