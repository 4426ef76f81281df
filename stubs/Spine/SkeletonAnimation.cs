// Stand-in for spine-unity's SkeletonAnimation component (namespace Spine.Unity): a MonoBehaviour
// holding its own Skeleton; nothing is animated or drawn.
namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        // Made on first use; not copied by Instantiate, so a copy gets a skeleton of its own, as Unity's would.
        [System.NonSerialized] Skeleton m_skeleton;

        public Skeleton skeleton { get { return m_skeleton ?? (m_skeleton = new Skeleton()); } }
    }
}
