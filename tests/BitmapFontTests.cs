/*
 * Checks how BitmapFont turns text into a mesh, using a small glyph table deserialized from XML
 * and two materials. Each test builds a mesh with CreateTextMesh and compares its vertex
 * positions, UVs, colours and per-submesh triangles with values worked out by hand from the
 * table's numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SharedEngine.UI;
using UnityEngine;
using Xunit;

namespace SharedEngine.Tests
{
    public class BitmapFontTests
    {
        // The size 20 "A" comes first, so a lookup that ignored FontSize would take it.
        const string Xml =
            "<CompiledFontTable><Letters>" +
            "<Letter Code='65' CodeUTF8='A' FontSize='20' ImageMapIndex='1' GlyphWidth='9' GlyphHeight='9' Left='9' Top='9' Advance='9' />" +
            "<Letter Code='65' CodeUTF8='A' FontSize='10' ImageMapIndex='0' GlyphWidth='4' GlyphHeight='6' Left='1' Top='5' Advance='5' UVLeft='0.1' UVRight='0.2' UVTop='0.25' UVBottom='0.5' />" +
            "<Letter Code='66' CodeUTF8='B' FontSize='10' ImageMapIndex='1' GlyphWidth='3' GlyphHeight='6' Left='0' Top='6' Advance='4' UVLeft='0.5' UVRight='0.75' UVTop='0' UVBottom='0.25' />" +
            "</Letters></CompiledFontTable>";

        /// <summary>
        /// AddComponent gives the font the game object that a component needs.
        /// </summary>
        BitmapFont font = new GameObject("Font").AddComponent<BitmapFont>();

        public BitmapFontTests()
        {
            font.GlyphList = (GlyphList)new XmlSerializer(typeof(GlyphList)).Deserialize(new StringReader(Xml));
            // Glyphs use image map indexes 0 and 1, so each needs a material; the tests expect one
            // submesh per material.
            font.Materials = new Material[] { new Material(), new Material() };
        }

        /// <summary>
        /// Formats each value and joins the results with spaces, so a whole array can be compared
        /// as one string.
        /// </summary>
        static string Join<T>(IEnumerable<T> values, Func<T, string> format)
        {
            return string.Join(" ", values.Select(format));
        }

        [Fact]
        public void BuildsOneQuadPerGlyphInItsMaterialsSubmesh()
        {
            Mesh mesh = font.CreateTextMesh("AB", 10, 1.0f, TextAlignType.Left);

            Assert.Equal(8, mesh.vertices.Length);
            Assert.Equal(2, mesh.subMeshCount);
            // Each quad's four vertices become two triangles, 0-2-1 and 1-2-3. A's glyph uses
            // image map 0 and B's uses 1, so A goes to submesh 0 and B to submesh 1.
            Assert.Equal(new[] { 0, 2, 1, 1, 2, 3 }, mesh.GetTriangles(0));
            Assert.Equal(new[] { 4, 6, 5, 5, 6, 7 }, mesh.GetTriangles(1));

            // At scale 2 the left bearing of 1 doubles as the width does.
            mesh = font.CreateTextMesh("A", 10, 2.0f, TextAlignType.Left);
            Assert.Equal("2 10", mesh.vertices[0].x + " " + mesh.vertices[1].x);
        }

        [Fact]
        public void FollowsSpacesLineBreaksColourTagsAndSkipsMissingGlyphs()
        {
            // The C# literal holds a backslash followed by an n, which the text reads as a line
            // break. The second line sits 10 lower, with B at y -16 to -10, and the pen returns to
            // x 0.
            Mesh mesh = font.CreateTextMesh("A B\\nB#FF8000#AZ", 10, 1.0f, TextAlignType.Left);

            // A, then a space of half the size, B, a line break, B and, after the tag, A; Z is missing.
            Assert.Equal("1,-5 5,-5 1,1 5,1 10,-6 13,-6 10,0 13,0 0,-16 3,-16 0,-10 3,-10 5,-15 9,-15 5,-9 9,-9",
                Join(mesh.vertices, v => v.x + "," + v.y));
            // V is flipped: A's UVBottom of 0.5 and UVTop of 0.25 give 0.50 and 0.75.
            Assert.Equal("0.10,0.50 0.20,0.50 0.10,0.75 0.20,0.75 0.50,0.75 0.75,0.75 0.50,1.00 0.75,1.00",
                Join(mesh.uv.Take(8), v => v.x.ToString("F2") + "," + v.y.ToString("F2")));
            Assert.Equal("1.00,1.00,1.00 1.00,1.00,1.00 1.00,1.00,1.00 1.00,0.50,0.00",
                Join(mesh.colors.Where((c, index) => index % 4 == 0), c => c.r.ToString("F2") + "," + c.g.ToString("F2") + "," + c.b.ToString("F2")));
            // Both A quads, starting at vertices 0 and 12, go to submesh 0, and both B quads go to
            // submesh 1.
            Assert.Equal(new[] { 0, 2, 1, 1, 2, 3, 12, 14, 13, 13, 14, 15 }, mesh.GetTriangles(0));
            Assert.Equal(new[] { 4, 6, 5, 5, 6, 7, 8, 10, 9, 9, 10, 11 }, mesh.GetTriangles(1));
        }

        [Fact]
        public void DrawsAHashThatOpensNoTagAndATrailingBackslashAsGlyphs()
        {
            // Neither '#', a non-hex tag, a short tag nor '\' is in the table, so only A is drawn, still white.
            Mesh mesh = font.CreateTextMesh("#GG8000#A#12\\", 10, 1.0f, TextAlignType.Left);

            Assert.Equal(4, mesh.vertices.Length);
            // Green is a channel the orange tag would have lowered to 0.5, so it shows the text
            // stayed white.
            Assert.Equal(Color.white.g, mesh.colors[0].g);
        }
    }
}
