/*
 * Checks that UIQuad's four corners, UVs and colors share one index order: bottom-left,
 * bottom-right, top-left, top-right. The tests also show that Vertices is computed once on first
 * read and then cached.
 */
using SharedEngine.UI;
using UnityEngine;
using Xunit;

namespace SharedEngine.Tests
{
    public class UIQuadTests
    {
        [Fact]
        public void CornersUVsAndColorsShareOneIndexOrder()
        {
            UIQuad quad = new UIQuad(1.0f, 2.0f, 5.0f, 8.0f);
            quad.color = new Color(0.5f, 0.25f, 1.0f, 1.0f);

            // The constructor values 1, 2, 5, 8 become corners at x 1 and 5 and y 2 and 8.
            Assert.Equal(new[] { new Vector3(1, 2, 0), new Vector3(5, 2, 0), new Vector3(1, 8, 0), new Vector3(5, 8, 0) }, quad.Vertices);
            Assert.Equal(new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) }, quad.UVs);
            Assert.Equal(new[] { quad.color, quad.color, quad.color, quad.color }, quad.Colors);
        }

        [Fact]
        public void BoundsChangedAfterTheFirstReadDoNotReachTheCache()
        {
            UIQuad quad = new UIQuad(1.0f, 2.0f, 5.0f, 8.0f);
            Assert.Equal(1.0f, quad.Vertices[0].x);

            // This changes only the bound, not the cached corner array read above.
            quad.xMin = -3.0f;

            Assert.Equal(1.0f, quad.Vertices[0].x);
        }
    }
}
