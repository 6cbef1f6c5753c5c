/*
 * Imports a bitmap font. BMGlyph holds one glyph's atlas rectangle, offsets, advance and a flat
 * kerning list. On Start, MyFont loads the .fnt bytes through BMFontReader into a BMFont. It then
 * turns each glyph into a Unity CharacterInfo and writes the full array onto m_myFont.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BMGlyph
{
    public int index;
    public int x;
    public int y;
    public int width;
    public int height;
    public int offsetX;
    public int offsetY;
    public int advance;
    public int channel;
    /// <summary>
    /// The list holds flat pairs: an even index is the previous character and the next index is its
    /// amount. For example, [65, -2] shifts the glyph by -2 after 'A'.
    /// </summary>
    public List<int> kerning;

    public int GetKerning(int previousChar)
    {
        // A previous character of 0 means there is no predecessor, so the result is 0.
        if (kerning != null && previousChar != 0)
        {
            var i = 0;

            for (var imax = kerning.Count; i < imax; i += 2)
            {
                if (kerning[i] == previousChar)
                    return kerning[i + 1];
            }
        }
        return 0;
    }

    /// <summary>
    /// An existing pair has its amount replaced; otherwise a pair is appended, so each previous
    /// character appears once.
    /// </summary>
    public void SetKerning(int previousChar, int amount)
    {
        if (kerning == null) kerning = new List<int>();
        int i = 0;

        for (var imax = kerning.Count; i < imax; i += 2)
        {
            if (kerning[i] == previousChar)
            {
                kerning[i + 1] = amount;
                return;
            }
        }
        kerning.Add(previousChar);
        kerning.Add(amount);
    }

    /// <summary>
    /// Clips the glyph to the bounds. Left and top cuts move x or y inward and add the same amount
    /// to the offset, so the visible pixels keep their place. For example, x=2, width=10, xMin=5
    /// gives x=5, width=7 and offsetX+3. Right and bottom cuts use the original edges x1 and y1.
    /// </summary>
    public void Trim(int xMin, int yMin, int xMax, int yMax)
    {
        int x1 = x + width;
        int y1 = y + height;

        if (x < xMin)
        {
            int offset = xMin - x;
            x += offset;
            width -= offset;
            offsetX += offset;
        }

        if (y < yMin)
        {
            int offset = yMin - y;
            y += offset;
            height -= offset;
            offsetY += offset;
        }

        if (x1 > xMax) width -= x1 - xMax;
        if (y1 > yMax) height -= y1 - yMax;
    }
}

public class MyFont : MonoBehaviour {
    public Font m_myFont;          //这是creat Font的时候未修改字符时的Font  
    public TextAsset m_data;        // 导入fnt文件  
    BMFont mbFont = new BMFont();    // 对应的BMFont类  

    private void Start()
    {
        //读取.fnt文件  
        BMFontReader.Load(mbFont, m_data.name, m_data.bytes);
        // 创建一个材质球的信息  
        CharacterInfo[] characterInfo = new CharacterInfo[mbFont.glyphs.Count];
        for (int i = 0; i < mbFont.glyphs.Count; i++)
        {
            BMGlyph bmInfo = mbFont.glyphs[i];
            CharacterInfo info = new CharacterInfo();//以下信息都可以从BMFont获得  
            info.index = bmInfo.index;
            info.uv.x = (float)bmInfo.x / (float)mbFont.texWidth;
            // BMFont counts y from the top while UV counts from the bottom. For example, y=32 on a
            // 256-high texture gives uv.y 0.875, and the negative heights extend the UV and vertex
            // rectangles downward alike.
            info.uv.y = 1 - (float)bmInfo.y / (float)mbFont.texHeight;
            info.uv.width = (float)bmInfo.width / (float)mbFont.texWidth;
            info.uv.height = -1f * bmInfo.height / mbFont.texHeight;
            info.vert.x = bmInfo.offsetX;
            info.vert.y = 0.0f;
            info.vert.width = bmInfo.width;
            info.vert.height = -bmInfo.height;
            // The advance becomes the step to the next character.
            info.width = bmInfo.advance;
            characterInfo[i] = info;
        }

        m_myFont.characterInfo = characterInfo;

    }
}
