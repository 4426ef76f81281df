// Stand-in for spine-unity's SkeletonAnimation component (namespace Spine.Unity): a MonoBehaviour
// holding its own Skeleton; nothing is animated or drawn.
namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        Skeleton m_skeleton;

        // Made on first use; a copy made by Instantiate gets a skeleton of its own, as Unity's would.
        public Skeleton skeleton
        {
            get
            {
                if (m_skeleton == null || !ReferenceEquals(m_skeleton.m_owner, this)) { m_skeleton = new Skeleton(); m_skeleton.m_owner = this; }
                return m_skeleton;
            }
        }
    }
}
