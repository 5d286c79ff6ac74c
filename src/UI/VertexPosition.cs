/*
 * Quad corner order as BitmapFont adds vertices; QuadVertexCount equals 4.
 */
namespace SharedEngine.UI
{  
    public enum VertexPosition
    {
        LeftBottom = 0,
        RightBottom,
        LeftTop,
        RightTop,
        QuadVertexCount
    }
}
