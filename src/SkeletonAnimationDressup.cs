/*
 * Swaps the image on a Spine slot for any Texture2D. CreateRegionAttachmentByTexture copies the
 * size, offset and transform of the slot's current region attachment into a new attachment.
 * CreateRegion builds that attachment's region to cover the whole texture. A new Sprites/Default
 * material is then stored on the region's page, and the attachment is set on the slot. Start and
 * Update are empty; the helpers are static.
 */
using UnityEngine;
using Spine;

public class SkeletonAnimationDressup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}


    //构建Slot上的内容，根据Texture2D转换为Attachment
    public static Material CreateRegionAttachmentByTexture(Slot slot, Texture2D texture)
    {
        // Returns null and leaves the slot unchanged if the slot is null, its attachment is not a
        // RegionAttachment, or texture is null.
        if (slot == null)
            return null;
        RegionAttachment attachment = slot.Attachment as RegionAttachment;
        if (attachment == null)         return null;
        if (texture == null)
        {
            return null;
        }

        RegionAttachment newAttachment = new RegionAttachment(attachment.Name);
        newAttachment.RendererObject = CreateRegion(texture);
        newAttachment.Width = attachment.Width;
        newAttachment.Height = attachment.Height;
        newAttachment.offset = attachment.offset;
        newAttachment.Path = attachment.Path;
        newAttachment.X = attachment.X;
        newAttachment.Y = attachment.Y;
        newAttachment.Rotation = attachment.Rotation;
        newAttachment.ScaleX = attachment.ScaleX;
        newAttachment.ScaleY = attachment.ScaleY;
        // The UVs span the full texture from 0 to 1 without rotation, since the region is the
        // whole texture.
        newAttachment.SetUVs(0, 1, 1, 0, false);

        Material m = new Material(Shader.Find("Sprites/Default"));
        m.mainTexture = texture;
        (newAttachment.RendererObject as Spine.AtlasRegion).page.rendererObject = m;
        slot.Attachment = newAttachment;

        return m;
    }


    //构建节点的位置信息
    private static Spine.AtlasRegion CreateRegion(Texture2D texture)
    {
        // The region and its page are both the texture's full size, with no packing offset or
        // rotation.
        Spine.AtlasRegion region = new AtlasRegion();
        region.width = texture.width;
        region.height = texture.height;
        region.originalWidth = texture.width;
        region.originalHeight = texture.height;
        region.rotate = false;
        region.page = new AtlasPage();
        region.page.name = texture.name;
        region.page.width = texture.width;
        region.page.height = texture.height;
        region.page.uWrap = TextureWrap.ClampToEdge;
        region.page.vWrap = TextureWrap.ClampToEdge;
        return region;
    }

}
