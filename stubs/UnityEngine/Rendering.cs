// Stand-in for Unity's rendering side as plain state: Camera, renderers, Material/Shader, textures,
// sprites, particle systems, the legacy Animation component and TextAsset. Nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour { }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material() { }

        public Material(Shader shader) { }

        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        Material m_material;

        public int sortingOrder { get; set; }

        /// <summary>This renderer's material: a new white Material made on first read (there is no shared
        /// material here to copy); a copy made by Instantiate shares it.</summary>
        public Material material { get { return m_material ?? (m_material = new Material()); } }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class ParticleSystem : Component { }

    /// <summary>The legacy Animation component; Play does nothing.</summary>
    public class Animation : Behaviour
    {
        public bool Play(string animation) { return true; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; internal set; }
    }
}
