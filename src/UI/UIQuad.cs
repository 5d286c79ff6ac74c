/*
 * Describes an axis-aligned rectangle by its bounds, texture-coordinate bounds and a color, and
 * turns them into four vertex, UV and color entries. The arrays are filled lazily, once, by
 * whichever of the three array properties is read first. Later reads reuse the cached arrays.
 */
using System;
using UnityEngine;

namespace SharedEngine.UI {
    [Serializable]
    public class UIQuad {
        // bottom-left is the smallest coordinate.
        public float xMin;
        public float xMax;
        public float yMin;
        public float yMax;

        public float uvXMin;
        public float uvXMax;
        public float uvYMin;
        public float uvYMax;

        public Color color = Color.white;

        private bool isGenerated;

        /// <summary>
        /// GenerateMesh writes indices 0 to 3, so this count must be at least 4.
        /// </summary>
        private Vector3[] vertices = new Vector3[(int)VertexPosition.QuadVertexCount];
        private Vector2[] uvs = new Vector2[(int)VertexPosition.QuadVertexCount];
        private Color[] colors = new Color[(int)VertexPosition.QuadVertexCount];

        /// <summary>
        /// The arguments come in corner order (min corner, then max corner), not field order. The
        /// UVs span the whole texture from 0 to 1.
        /// </summary>
        public UIQuad(float xMin, float yMin, float xMax, float yMax) {
            this.xMin = xMin;
            this.xMax = xMax;
            this.yMin = yMin;
            this.yMax = yMax;
            uvXMin = 0.0f;
            uvXMax = 1.0f;
            uvYMin = 0.0f;
            uvYMax = 1.0f;
        }

        /// <summary>
        /// The UV fields keep their float default of 0, so every vertex samples the same texel.
        /// </summary>
        public UIQuad() {
            xMin = 0.0f;
            xMax = 0.0f;
            yMin = 0.0f;
            yMax = 0.0f;
        }

        /// <summary>
        /// These can be negative if min exceeds max. For example, UIQuad(0, 0, 2, 1) gives Width 2
        /// and Height 1.
        /// </summary>
        public float Width { get { return xMax - xMin; } }
        public float Height { get { return yMax - yMin; } }

        public Vector3[] Vertices {
            get {
                if (!isGenerated) {
                    GenerateMesh();
                }
                return vertices;
            }
        }

        public Vector2[] UVs {
            get {
                if (!isGenerated) {
                    GenerateMesh();
                }
                return uvs;
            }
        }

        public Color[] Colors {
            get {
                if (!isGenerated) {
                    GenerateMesh();
                }
                return colors;
            }
        }

        private void GenerateMesh() {
            if (isGenerated) {
                return;
            }

            // set vertices
            vertices[0] = new Vector3(xMin, yMin, 0.0f);
            vertices[1] = new Vector3(xMax, yMin, 0.0f);
            vertices[2] = new Vector3(xMin, yMax, 0.0f);
            vertices[3] = new Vector3(xMax, yMax, 0.0f);

            // set UV
            uvs[0] = new Vector2(uvXMin, uvYMin); // bottom-left
            uvs[1] = new Vector2(uvXMax, uvYMin); // bottom-right
            uvs[2] = new Vector2(uvXMin, uvYMax); // top-left
            uvs[3] = new Vector2(uvXMax, uvYMax); // top-right

            // set vertex color
            colors[0] = color;
            colors[1] = color;
            colors[2] = color;
            colors[3] = color;

            // Nothing here clears this flag, so changes to the fields after the first read are not
            // copied into the arrays.
            isGenerated = true;
        }
    }
}
