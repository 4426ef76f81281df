// Stand-in for UnityEngine.UI (uGUI): the UI components as plain state (Text, Image, Button, Slider,
// Toggle, InputField), RectTransform's size, and the mesh-effect pieces: VertexHelper really keeps
// vertices and indices, so a caller can run a BaseMeshEffect on them.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public partial class RectTransform
    {
        public Vector2 sizeDelta { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        string m_text = "";

        public string text { get { return m_text; } set { m_text = value ?? ""; } }

        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic
    {
        float m_fillAmount = 1f;

        public Sprite sprite { get; set; }

        public float fillAmount { get { return m_fillAmount; } set { m_fillAmount = Mathf.Clamp01(value); } }

        // A blank sprite has no pixel size to take, so the rect keeps its size.
        public void SetNativeSize() { }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        // Listeners added at run time are not copied by Instantiate, as in Unity.
        [field: System.NonSerialized]
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable { }

    public class Slider : Selectable
    {
        float m_value;

        // Kept within the default range of a new slider, 0 to 1.
        public float value { get { return m_value; } set { m_value = Mathf.Clamp01(value); } }
    }

    public class InputField : Selectable
    {
        string m_text = "";

        public string text { get { return m_text; } set { m_text = value ?? ""; } }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    /// <summary>The vertices and triangle indices of a UI mesh: a quad is 4 vertices and 6 indices.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> m_verts = new List<UIVertex>();
        readonly List<int> m_indices = new List<int>();

        public int currentVertCount { get { return m_verts.Count; } }

        public int currentIndexCount { get { return m_indices.Count; } }

        public void Clear() { m_verts.Clear(); m_indices.Clear(); }

        public void AddVert(UIVertex v) { m_verts.Add(v); }

        void AddTriangle(int idx0, int idx1, int idx2) { m_indices.Add(idx0); m_indices.Add(idx1); m_indices.Add(idx2); }

        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = m_verts.Count;
            for (int i = 0; i < 4; i++) m_verts.Add(verts[i]);
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_verts[i]; }

        public void SetUIVertex(UIVertex vertex, int i) { m_verts[i] = vertex; }

        /// <summary>One vertex per index: each quad becomes the six vertices of its two triangles.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_indices) stream.Add(m_verts[i]);
        }
    }
}
