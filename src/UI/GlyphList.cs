/*
 * Describes a compiled bitmap font: FontGlyph holds one character's metrics, texture page and UV
 * rectangle, and GlyphList holds all the glyphs. Each XML attribute property wraps a public field,
 * so Unity's serialiser (fields) and XmlSerializer (properties) read and write the same values.
 * BitmapFont reads LetterList directly when it builds text meshes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace SharedEngine.UI
{
    [Serializable]
    public class FontGlyph
    {
        public int utf32Code = 0;
        /// <summary>
        /// BitmapFont matches only the first char of this string against the text.
        /// </summary>
        public string utf8Code;
        /// <summary>
        /// Pen movement after the glyph, multiplied by scale.
        /// </summary>
        public int advance = 0;
        public int fontSize = 0;

        public int width = 0;
        public int height = 0;
        /// <summary>
        /// left and top offset the quad from the pen; BitmapFont places the quad's top edge at pen
        /// y + (height - top) * scale.
        /// </summary>
        public int left = 0;
        public int top = 0;

        /// <summary>
        /// Selects the submesh and material slot in BitmapFont; it must be below BitmapFont's
        /// material count.
        /// </summary>
        public int imageIndex = 0;

        public float uvLeft;
        public float uvRight;
        public float uvTop;
        public float uvBottom;
  
        #region XmlSerialize

        [XmlAttribute("Code")]
        public int Code
        {
            get { return utf32Code; }
            set { utf32Code = value; }
        }

        [XmlAttribute("CodeUTF8")]
        public string CodeUTF8
        {
            get { return utf8Code; }
            set { utf8Code = value; }
        }

        [XmlAttribute("ImageMapIndex")]
        public int ImageMapIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        [XmlAttribute("UVLeft")]
        public float UVLeft
        {
            get { return uvLeft; }
            set { uvLeft = value; }
        }

        [XmlAttribute("UVRight")]
        public float UVRight
        {
            get { return uvRight; }
            set { uvRight = value; }
        }

        [XmlAttribute("UVTop")]
        public float UVTop
        {
            get { return uvTop; }
            set { uvTop = value; }
        }

        [XmlAttribute("UVBottom")]
        public float UVBottom
        {
            get { return uvBottom; }
            set { uvBottom = value; }
        }

        [XmlAttribute("Advance")]
        public int Advance
        {
            get { return advance; }
            set { advance = value; }
        }

        [XmlAttribute("FontSize")]
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        [XmlAttribute("GlyphWidth")]
        public int GlyphWidth
        {
            get { return width; }
            set { width = value; }
        }

        [XmlAttribute("GlyphHeight")]

        public int GlyphHeight
        {
            get { return height; }
            set { height = value; }
        }

        [XmlAttribute("Left")]
        public int Left
        {
            get { return left; }
            set { left = value; }
        }

        [XmlAttribute("Top")]
        public int Top
        {
            get { return top; }
            set { top = value; }
        }
        #endregion
    }
    [Serializable]
    [XmlRootAttribute("CompiledFontTable")]
    public class GlyphList
    {
        [SerializeField]
        List<FontGlyph> fontGlyphList = new List<FontGlyph>();

        [XmlArray("Letters"), XmlArrayItem("Letter")]
        public FontGlyph[] LetterArray
        {
            // Each get returns a fresh array; replacing entries in it does not change the list,
            // though the FontGlyph objects themselves are shared.
            get { return fontGlyphList.ToArray(); }
            // Setting copies the array into a new list; a null array throws.
            set { fontGlyphList = new List<FontGlyph>(value); }
        }

        /// <summary>
        /// Live list, excluded from XML so the glyphs are not written twice.
        /// </summary>
        [XmlIgnore]
        public List<FontGlyph> LetterList 
        {
            get { return fontGlyphList; }
        }
    }
}
