// Stand-in for the Spine runtime's data types (namespace Spine): Skeleton (its alpha), Slot with its
// attachment, RegionAttachment (the members SkeletonAnimationDressup copies; SetUVs stores the UVs),
// AtlasRegion, AtlasPage and TextureWrap. Plain data holders; nothing is drawn.
namespace Spine
{
    public class Skeleton
    {
        public float A { get; set; } = 1f;
    }

    public class Attachment
    {
        public Attachment(string name) { Name = name; }

        public string Name { get; private set; }
    }

    public class Slot
    {
        public Attachment Attachment { get; set; }
    }

    public class RegionAttachment : Attachment
    {
        public float[] offset = new float[8];

        public RegionAttachment(string name) : base(name) { }

        public object RendererObject { get; set; }
        public string Path { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Rotation { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;

        // The last SetUVs call: u, v, u2, v2.
        public float[] UVs { get; private set; }

        public void SetUVs(float u, float v, float u2, float v2, bool rotate) { UVs = new float[] { u, v, u2, v2 }; }
    }

    public enum TextureWrap { ClampToEdge }

    public class AtlasPage
    {
        public string name;
        public int width, height;
        public TextureWrap uWrap, vWrap;
        public object rendererObject;
    }

    public class AtlasRegion
    {
        public AtlasPage page;
        public int width, height, originalWidth, originalHeight;
        public bool rotate;
    }
}
