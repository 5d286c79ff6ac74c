/*
 * Builds a Unity Mesh for a string from a bitmap font. Each drawn character becomes a quad whose
 * UVs point into one of several texture pages, and each page gets its own submesh and material
 * slot. A pen position moves right for each glyph and down at each line break. Inline markup
 * covers spaces, a literal backslash-n line break and #RRGGBB colour tags. Glyphs are found in
 * GlyphList by first character and exact font size.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared.Debug;
using UnityEngine;

namespace SharedEngine.UI
{
    public enum TextAlignType
    {
        Left = 0,
        Right,
        Center
    };

    public class BitmapFont : MonoBehaviour
    {
        const int MaterialCount = 16;

        [SerializeField]
        string fontName;
        [SerializeField]
        GlyphList glyphList;

        [SerializeField]
        Material[] materials;

        #region Properties

        public string FontName
        {
            set { fontName = value; }
            get { return fontName; }
        }

        public GlyphList GlyphList
        {
            set { glyphList = value; }
            get { return glyphList; }
        }

        public Material[] Materials
        {
            set { materials = value; }
            get { return materials; }
        }

        #endregion

        public Mesh CreateTextMesh(string text, int size, float scale, TextAlignType alignType)
        {
            Mesh mesh = new Mesh();

            // Pen position; y starts at 0 and only decreases, so later lines sit below the first.
            Vector2 pos = Vector3.zero;

            List<Vector3> vertices = new List<Vector3>();
            List<Vector2> uvs = new List<Vector2>();
            List<Color> colors = new List<Color>();

            // One triangle list per material; a glyph's ImageMapIndex picks the list, so it must
            // be below Materials.Length.
            List<int>[] triangleList = new List<int>[Materials.Length];
            for (int t = 0; t < Materials.Length; t++)
                triangleList[t] = new List<int>();

            // The current colour carries over to every later glyph until another tag appears; it
            // starts white.
            Color color = Color.white;

            for (int ch = 0; ch < text.Length; ch++)
            {
                char c = text[ch];
                
                if (c == ' ')
                {
                    // Spaces draw nothing and move the pen half the size: size 32 at scale 1 gives
                    // 16 units.
                    pos.x += size * 0.5f * scale;
                    continue;
                }

                // Only the two-character sequence backslash + n breaks the line. It drops the pen
                // by size * scale and returns x to 0. Any other backslash, the last character
                // included, falls through and is drawn as a normal glyph.
                if (c == '\\' && ch + 1 < text.Length)
                {
                    string nextLine = text.Substring(ch, 2);
                    if (nextLine == @"\n")
                    {
                        pos.y -= size * scale;
                        pos.x = 0;
                        ch++;
                        continue;
                    }
                }

                // A '#' that opens no full tag of six hex digits falls through and is drawn as a
                // normal glyph.
                //color
                if (c == '#' && ch + 8 <= text.Length && IsColorTag(text.Substring(ch, 8)))
                {
                    // The tag always consumes eight characters: '#', six hex digits and one more
                    // character. ch + 7 plus the loop's ++ skips all of them. Example:
                    // "#FF8000#Hi" sets r 1, g 128/255 and b 0, then draws "Hi". Alpha is never
                    // changed.
                    string newColor = text.Substring(ch, 8);
                    newColor = newColor.Replace("#", "");

                    color.r = Convert.ToInt32(newColor.Substring(0, 2), 16) / 255.0f;
                    color.g = Convert.ToInt32(newColor.Substring(2, 2), 16) / 255.0f;
                    color.b = Convert.ToInt32(newColor.Substring(4, 2), 16) / 255.0f;
                    ch = ch + 7;
                    continue;
                }
                
                // Linear search for each character; only the first char of utf8Code is compared,
                // and the size must match exactly.
                FontGlyph glyph = glyphList.LetterList.Find(letter => 
                {
                    return letter.utf8Code[0] == c && letter.FontSize == size;
                });
                
                if (glyph == null)
                {
                    // A missing glyph is skipped without moving the pen.
                    Log.Write("There isn't Glyph : " + c);
                    continue;
                }

                int count = vertices.Count;
                List<int> triangles = triangleList[glyph.ImageMapIndex];

                // Two triangles per quad over vertices added in the order left-bottom,
                // right-bottom, left-top, right-top, the same order VertexPosition names.
                triangles.Add(count); 
                triangles.Add(count + 2);
                triangles.Add(count + 1);

                triangles.Add(count + 1);
                triangles.Add(count + 2);
                triangles.Add(count + 3);

                float left = pos.x + glyph.Left * scale;
                float right = left + (glyph.GlyphWidth * scale);

                // Example: height 20, Top 15, scale 1 and pen y 0 give top 5 and bottom -15.
                float top = pos.y + (glyph.GlyphHeight - glyph.Top) * scale;
                float bottom = top - (glyph.GlyphHeight * scale);

                vertices.Add(new Vector2(left, bottom));
                vertices.Add(new Vector2(right, bottom));
                vertices.Add(new Vector2(left, top));
                vertices.Add(new Vector2(right, top));

                pos.x += glyph.Advance * scale;

                uvs.Add(new Vector2(glyph.UVLeft, 1.0f - glyph.UVBottom));
                uvs.Add(new Vector2(glyph.UVRight, 1.0f - glyph.UVBottom));
                uvs.Add(new Vector2(glyph.UVLeft, 1.0f - glyph.UVTop));
                uvs.Add(new Vector2(glyph.UVRight, 1.0f - glyph.UVTop));

                colors.Add(color);
                colors.Add(color);
                colors.Add(color);
                colors.Add(color);                
            }

            mesh.vertices = vertices.ToArray();
            mesh.uv = uvs.ToArray();
            mesh.colors = colors.ToArray();

            // A submesh whose list is empty gets no SetTriangles call and stays empty.
            mesh.subMeshCount = Materials.Length;
            for (int index = 0; index < materials.Length; ++index)
            {
                if (triangleList[index].Count > 0)
                    mesh.SetTriangles(triangleList[index].ToArray(), index);
            }

            return mesh;
        }
  
        /// <summary>
        /// True when six hex digits lead what remains of the tag once every '#' is removed.
        /// </summary>
        static bool IsColorTag(string tag)
        {
            int rgb;
            tag = tag.Replace("#", "");
            return tag.Length >= 6 && int.TryParse(tag.Substring(0, 6), NumberStyles.AllowHexSpecifier, null, out rgb);
        }
    }
}
