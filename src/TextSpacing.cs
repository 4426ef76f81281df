/*
 * A UI mesh effect that widens the gaps between the characters of a sibling Text by moving glyph
 * vertices right. ModifyMesh splits the text at newlines into Line ranges of six stream vertices
 * per character. Each character after the first in a line moves by _textSpacing times its place in
 * that line, and the change is written back into the quad-based VertexHelper.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{
    public float _textSpacing = 1;


    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }

        var text = GetComponent<Text>();
        if (text == null)
        {
            Debug.LogError("Missing Text component");
            return;
        }

        List<UIVertex> stream = new List<UIVertex>();
        vh.GetUIVertexStream(stream);

        var splitText = text.text.Split('\n');
        Line[] lines = new Line[splitText.Length];
        for (int i = 0; i < lines.Length; i++)
        {
            // Every line but the last counts one extra character for its newline, so the next line
            // starts right after it: "ab\ncd" gives vertices 0..17 and 18..29.
            if (i == 0)
                lines[i] = new Line(0, splitText[i].Length + 1);
            else if (i > 0 && i < lines.Length - 1)
            {
                lines[i] = new Line(lines[i - 1].EndVertexIndex + 1, splitText[i].Length + 1);
            }
            else
                lines[i] = new Line(lines[i - 1].EndVertexIndex + 1, splitText[i].Length);
        }

        //射线修改每一个数据。不是每6个数据更改。因为左右位置相同不改变
        for (int i = 0; i < lines.Length; i++)
        {
            // Starting six vertices in leaves the first character in place. Character k of the
            // line moves k * _textSpacing, so with spacing 1 the third character moves 2 units.
            for (int index = lines[i].StartVertexIndex +6; index <= lines[i].EndVertexIndex; index++)
            {
                if (index >= 0 && index < stream.Count)
                {
                    var temp = stream[index];

                    temp.position += new Vector3(_textSpacing * ((index - lines[i].StartVertexIndex)/ 6), 0);

                    stream[index] = temp;

                    // The stream holds each quad as triangles 0,1,2 and 2,3,0. Stream vertices 0-2
                    // map to quad vertices 0-2 and stream vertex 4 maps to quad vertex 3; the
                    // duplicates at 3 and 5 need no write.
                    if (index % 6 <= 2)
                    {
                        vh.SetUIVertex(temp, index/ 6 * 4 + index % 6);
                    }

                    if (index % 6 == 4)
                    {
                        vh.SetUIVertex(temp, index/ 6 * 4 + index %6-1);
                    }
                }
            }
        }
    }
}

/// <summary>
/// Stream vertex range of one line of text, six vertices per character; the end is inclusive, so
/// Line(0, 3) covers 0..17.
/// </summary>
public class Line
{
    public int StartVertexIndex
    {
        get{return _startVertexIndex;}
    }

    public int EndVertexIndex
    {
        get { return _endVertexIndex; }
    }

    public int VertexCount
    {
        get{ return _vertexCount;}
    }

    private int _startVertexIndex;
    private int _endVertexIndex;
    private int _vertexCount;

    public Line(int startVertexIndex, int length)
    {
        _startVertexIndex = startVertexIndex;
        _endVertexIndex = length*6 - 1 + startVertexIndex;
        _vertexCount = length * 6;
    }
}
