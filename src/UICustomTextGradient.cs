/*
 * Recolours a Text mesh from bottom to top. ModifyMesh finds the lowest and highest vertex y and
 * maps each vertex to a height from 0 to 1. CenterColor turns that height into a blend of
 * bottomColor and topColor, passing through their half-way colour at the height set by center.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/TextGradient")]
[RequireComponent(typeof(Text))]
public class UICustomTextGradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;                                      // 起始/结束颜色
    public Color32 bottomColor = Color.black;

    /// <summary>
    /// At 0 or 1, every vertex gets the bottom or the top colour respectively.
    /// </summary>
    [Range(0.0f, 1.0f)]
    public float center = 0.5f;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }

        int count = vh.currentVertCount;
        if (count == 0)
        {
            return;
        }

        List<UIVertex> vertexes = new List<UIVertex>();
        for (int i = 0; i < count; i++)
        {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);
            vertexes.Add(vertex);
        }

        float bottomY = vertexes[0].position.y;
        float topY = vertexes[0].position.y;
        for (int i = 1; i < count; i++)
        {
            float y = vertexes[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        // The normalised height, (y - bottomY) divided by this value, is 0 at the lowest vertex
        // and 1 at the highest.
        float uiElementHeight = topY - bottomY;
        for (int i = 0; i < count; i++)
        {
            UIVertex vertex = vertexes[i];
            Color32 clor32 = CenterColor(bottomColor, topColor,((vertex.position.y - bottomY) / uiElementHeight));
            vertex.color = clor32;
            vh.SetUIVertex(vertex, i);
        }
    }

    Color32 CenterColor(Color32 bc,Color32 tc,float time)
    {
        if (center == 0.0f)
            return bc;
        if (center == 1.0f)
            return tc;

        Color32 _midColor = Color32.Lerp(bottomColor, topColor, 0.5f);

        Color32 c32 = tc;

        if (time < center)
        {
            c32 = Color32.Lerp(bottomColor, _midColor, time / center);
        }
        else
        {
            // With center 0.25, a height of 0.5 gives (0.5 - 0.25) / 0.75 ≈ 0.33 of the way from
            // the midpoint colour to topColor.
            c32 = Color32.Lerp(_midColor, topColor, (time- center) / (1 - center));
        }

        return c32;
    }
}
