/*
 * Tests three camera scripts on a freshly loaded level1: a 2D follower whose x-following can be
 * switched on and off, a follower driven through the main camera's viewport, and a script that
 * fixes the orthographic view. Each test builds its objects by hand, advances the engine in fixed
 * steps and then checks the camera's transform or settings.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    public CameraTests() => Fresh.Load("level1");

    static void Run(float seconds)
    {
        // Steps of 0.05 s run while the running sum stays below seconds, so about seconds/0.05
        // steps; float rounding can add one more.
        for (float t = 0; t < seconds; t += 0.05f) Engine.Step(0.05f);
    }

    [Fact]
    public void Camera2DFollowLooksAheadOnXOnlyWhenAllowed()
    {
        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Transform player = new GameObject("Player").transform;
        player.position = new Vector3(5, 2, 0);
        Camera2DFollow follow = camera.AddComponent<Camera2DFollow>();
        follow.target = player;
        // With x-following off, the camera is expected to keep x at 0, settle on the target's y
        // and hold its own z of -10.
        Run(5);
        Assert.Equal(0, camera.transform.position.x);
        Assert.Equal(2, camera.transform.position.y, 2);
        Assert.Equal(-10, camera.transform.position.z, 4);

        follow.moveCameraOnX();
        player.position = new Vector3(6, 2, 0);
        Run(3);
        // Once x-following is on, the camera must lead the target's x of 6, landing between 6.5
        // and 9.
        Assert.InRange(camera.transform.position.x, 6.5f, 9);

        follow.dontMoveCameraOnX();
        Engine.Step(0.05f);
        Assert.Equal(0, camera.transform.position.x);

        Transform other = new GameObject("Other").transform;
        other.position = new Vector3(0, -4, 0);
        follow.setTarget(other);
        Run(5);
        Assert.Equal(-4, camera.transform.position.y, 2);
    }

    [Fact]
    public void CameraFollowMovesTowardItsTargetThroughTheViewport()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        CameraFollow follow = camera.AddComponent<CameraFollow>();
        Run(1);
        Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);

        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(4, 3, 0);
        follow.target = target.transform;
        // The target at (4, 3) sits off-centre in the viewport; only y is followed until
        // movePlayerOnx.
        Run(2);
        Assert.Equal(0, camera.transform.position.x);
        Assert.Equal(3, camera.transform.position.y, 2);
        Assert.Equal(-10, camera.transform.position.z, 4);

        follow.movePlayerOnx();
        Run(2);
        Assert.Equal(4, camera.transform.position.x, 2);

        Object.Destroy(target);
        // The target is destroyed first, so moving it far away must leave the camera still.
        target.transform.position = new Vector3(-20, -20, 0);
        Vector3 still = camera.transform.position;
        Run(1);
        Assert.Equal(still, camera.transform.position);
    }

    [Fact]
    public void FixateScreenSetsTheCamerasSizeAndAspect()
    {
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        camera.orthographicSize = 8;
        camera.aspect = 2;
        camera.gameObject.AddComponent<FixateScreen>();
        Engine.Step(0.02f);
        // One step overrides the size of 8 and aspect of 2 with a size of 5 and a 4:3 aspect.
        Assert.Equal(5, camera.orthographicSize);
        Assert.Equal(1.33333f, camera.aspect);
    }
}
