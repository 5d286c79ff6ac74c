/*
 * Each test gets a fresh camera, because xUnit builds a new instance per test. The camera starts
 * at z -30 and carries a Camera and a CameraScroll, with a 40 by 20 box centred at z 10 as its
 * bounds. Start is sent and frames last 1/60 s. Each fact checks the position after one LateUpdate
 * or one SetTargetAtOnce.
 */
using UnityEngine;
using Xunit;

// The string tables, StringMap, Language and the loader queue are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SharedEngine.Tests
{
    public class CameraScrollTests
    {
        // Half the view's width at the bounds' depth, 10 in front of the goal: 10 * tan(30 degrees).
        const float HalfView = 5.7735f;

        GameObject cameraObject = new GameObject("Camera");
        GameObject target = new GameObject("Target");
        CameraScroll scroll;

        public CameraScrollTests()
        {
            cameraObject.AddComponent<Camera>();
            scroll = cameraObject.AddComponent<CameraScroll>();
            BoxCollider bounds = new GameObject("Bounds").AddComponent<BoxCollider>();
            bounds.transform.position = new Vector3(0.0f, 0.0f, 10.0f);
            bounds.size = new Vector3(40.0f, 20.0f, 1.0f);
            scroll.Bounds = bounds;
            cameraObject.transform.position = new Vector3(0.0f, 0.0f, -30.0f);
            // The camera's position when Start arrives is what the no-target test springs back
            // toward.
            scroll.SendMessage("Start");
            Time.deltaTime = 1.0f / 60.0f;
        }

        void AssertPosition(float x, float y, float z)
        {
            Vector3 position = cameraObject.transform.position;
            // Each coordinate is compared to three decimal places.
            Assert.Equal(x, position.x, 3);
            Assert.Equal(y, position.y, 3);
            Assert.Equal(z, position.z, 3);
        }

        [Fact]
        public void OneFrameSpringsTowardTargetPulledBackByDistance()
        {
            target.transform.position = new Vector3(3.0f, 1.5f, 0.0f);
            scroll.Target = target.transform;
            scroll.Distance = 20.0f;

            scroll.SendMessage("LateUpdate");

            // Springiness 4 at 1/60 s closes 1/15 of the way to (3, 1.5, -20).
            AssertPosition(0.2f, 0.1f, -30.0f + 10.0f / 15.0f);
        }

        [Fact]
        public void GoalXIsHeldSoTheViewStaysInsideBounds()
        {
            target.transform.position = new Vector3(40.0f, 2.0f, 0.0f);
            // Goal x 40 is held at 20 − 5.7735 = 14.2265. Y stays 2 because 2 + 5.7735 is still
            // inside the bounds' half-height of 10.
            scroll.SetTargetAtOnce(target.transform);
            AssertPosition(20.0f - HalfView, 2.0f, 0.0f);

            target.transform.position = new Vector3(-40.0f, 2.0f, 0.0f);
            scroll.SetTargetAtOnce(target.transform);
            AssertPosition(-20.0f + HalfView, 2.0f, 0.0f);

            target.transform.position = new Vector3(5.0f, 2.0f, 0.0f);
            scroll.SetTargetAtOnce(target.transform);
            // X 5 lies within ±14.2265, so it passes unchanged.
            AssertPosition(5.0f, 2.0f, 0.0f);
        }

        [Fact]
        public void WithNoTargetSpringsTowardWhereItStarted()
        {
            // With no bounds, no clamping applies.
            scroll.Bounds = null;
            cameraObject.transform.position = new Vector3(6.0f, 0.0f, -30.0f);

            // Moving 1/15 of the way gives x 6 − 6/15 = 5.6 and z −30 − 30/15 = −32.
            scroll.SendMessage("LateUpdate");

            // The goal is the start (0, 0, -30), pulled back by 30.
            AssertPosition(5.6f, 0.0f, -32.0f);
        }
    }
}
