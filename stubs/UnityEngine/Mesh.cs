// A plain stand-in for the Unity engine, which does not run here: a mesh only holds its arrays, and
// nothing renders it.
using System;

namespace UnityEngine
{
    public class Mesh
    {
        int[][] triangles = new int[1][];

        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public Color[] colors = new Color[0];

        public int subMeshCount
        {
            get { return triangles.Length; }
            set { Array.Resize(ref triangles, value); }
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            this.triangles[submesh] = triangles;
        }

        public int[] GetTriangles(int submesh)
        {
            return triangles[submesh] ?? new int[0];
        }
    }

    public class Material
    {
    }
}
