using UnityEngine;

namespace Player
{
    /// <summary>
    /// What the missing prefab files hold where the game's code looks inside them: a trap group's
    /// targets and a ball's body. Every other prefab stays a blank placeholder.
    /// </summary>
    public static class Prefabs
    {
        public static GameObject Make(string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (path.StartsWith("Prefab/MainGame/TrapGroup_")) return TrapGroup(name);
            if (path.StartsWith("Prefab/Ball/")) return Ball(name);
            return null;
        }

        /// <summary>
        /// A TrapGroupView over two "trap" targets, a "bump" and a "strap" group: one piece, and the
        /// loose body it breaks into, hidden until then. The group finds its targets among its children.
        /// </summary>
        static GameObject TrapGroup(string name)
        {
            GameObject group = FrameLoop.NewPrefab(name);
            Part("trap", group.transform, new Vector3(-2f, 0f, 0f)).AddComponent<TrapView>();
            Part("trap", group.transform, new Vector3(2f, 0f, 0f)).AddComponent<TrapView>();
            Part("bump", group.transform, new Vector3(0f, -2f, 0f)).AddComponent<TrapView>().m_isBump = true;
            GameObject strap = FrameLoop.NewPrefab("strapGroup");
            strap.transform.SetParent(group.transform, false);
            STrapGroupView sg = strap.AddComponent<STrapGroupView>();
            STrapView piece = Part("strap", strap.transform, new Vector3(0f, 2f, 0f)).AddComponent<STrapView>();
            piece.m_STrapGroupView = sg;
            GameObject body = Part("Untagged", strap.transform, new Vector3(0f, 2f, 0f));
            body.SetActive(false);
            sg.m_trapObjs = new[] { piece };
            sg.m_bodys = new[] { body.GetComponent<Rigidbody>() };
            group.AddComponent<TrapGroupView>();
            return group;
        }

        static GameObject Part(string tag, Transform parent, Vector3 at)
        {
            GameObject go = FrameLoop.NewPrefab(tag);
            go.tag = tag;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = at;
            go.AddComponent<Rigidbody>();
            go.AddComponent<BoxCollider>();
            return go;
        }

        static GameObject Ball(string name)
        {
            GameObject ball = FrameLoop.NewPrefab(name);
            ball.AddComponent<Rigidbody>();
            ball.AddComponent<BoxCollider>();
            ball.AddComponent<BallView>();
            return ball;
        }
    }
}
