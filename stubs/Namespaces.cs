// Stand-ins for namespaces the game's scripts import but use no member of: UnityEngine.Events,
// UnityEngine.SceneManagement and DOTween's DG.Tweening. Each holds one empty marker type so the
// namespace exists.
namespace UnityEngine.Events
{
    public static class EventsNamespace
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManagementNamespace
    {
    }
}

namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
