/*
 * Sets every TouchResult field to a non-default value and calls Reset. It then checks FingerID is
 * -1, both touch targets are null, all positions are zero, the rays have zero origin and
 * direction, and IsDragStart is false.
 */
using SharedEngine.Input;
using UnityEngine;
using Xunit;

namespace SharedEngine.Tests
{
    public class TouchResultTests
    {
        [Fact]
        public void ResetBringsBackTheStartValues()
        {
            // The Touchable is added through a GameObject so it has an owner, like a real
            // component.
            Touchable touched = new GameObject("Button").AddComponent<Touchable>();
            Vector3 point = new Vector3(1, 2, 3);
            Ray ray = new Ray(point, new Vector3(0, 0, 1));
            TouchResult touch = new TouchResult
            {
                FingerID = 2, Begin = touched, End = touched, BeginPos = point, PreviousPos = point,
                CurrentPos = point, Delta = point, IsDragStart = true, BeginRay = ray, EndRay = ray, CurrentRay = ray
            };

            touch.Reset();

            // Rays are compared by value, field by field, so a zeroed ray must match on both
            // origin and direction.
            Ray none = new Ray(Vector3.zero, Vector3.zero);
            Assert.Equal(-1, touch.FingerID);
            Assert.Null(touch.Begin);
            Assert.Null(touch.End);
            Assert.Equal(new[] { Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero },
                new[] { touch.BeginPos, touch.PreviousPos, touch.CurrentPos, touch.Delta });
            Assert.Equal(new[] { none, none, none }, new[] { touch.BeginRay, touch.EndRay, touch.CurrentRay });
            Assert.False(touch.IsDragStart);
        }
    }
}
