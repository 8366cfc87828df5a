/*
 * Checks the game's effect and scenery scripts one at a time, each on its own object from Add and
 * advanced in whole frames by Frames. GameTest resets the engine and PlayerPrefs first, so
 * settings written here never reach the next test. == null detects a destroyed object and
 * activeSelf a switched-off one, so removal and deactivation are told apart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
    [Fact]
    public void CameraKeepsItsOffsetToTheCartWhileFollowIsOn()
    {
        // Follow is saved before the first frame; once the cart moves to x 2, the camera must end
        // at (2, 10, -12), keeping its height and distance.
        PlayerPrefs.SetInt("camera_follow", 1);
        var camera = Add<CameraFollow>();
        camera.transform.position = new Vector3(0, 10, -12);
        Frames(1);
        camera.car.transform.position = new Vector3(2, 0, 0);
        Frames(1);
        Assert.Equal(new Vector3(2, 10, -12), camera.transform.position);

        // Turning follow off after start must freeze the camera, so the setting is read on later
        // frames too, not only once.
        PlayerPrefs.SetInt("camera_follow", 0);
        camera.car.transform.position = new Vector3(-3, 0, 0);
        Frames(1);
        Assert.Equal(new Vector3(2, 10, -12), camera.transform.position);
    }

    [Fact]
    public void EffectsRemoveThemselvesInTime()
    {
        var timed = Add<AutoDetroyed>();
        var particles = Add<CFX_AutoDestructShuriken>();
        var kept = Add<CFX_AutoDestructShuriken>();
        kept.OnlyDeactivate = true;
        // AutoDetroyed must vanish on frame 15, 16 or 17; the particle effect lasts past frame 17
        // but not past 77; OnlyDeactivate makes the third copy switch off and stay.
        Frames(14);
        Assert.False(timed == null);
        Frames(3);
        Assert.True(timed == null);
        Assert.False(particles == null);
        Frames(60);
        Assert.True(particles == null);
        Assert.False(kept == null);
        Assert.False(kept.gameObject.activeSelf);
    }

    [Fact]
    public void AGemRisesAndGoesAfterSixSecondsOrAtTheCeiling()
    {
        var gem = Add<GemMove>();
        var high = Add<GemMove>();
        // Both gems get trigger colliders; the one under the kinematic ceiling must be gone within
        // 50 frames, while the free one has only reached y 0.5 by then and is gone by frame 302.
        foreach (var g in new[] { gem, high }) g.gameObject.AddComponent<Collider>().isTrigger = true;
        high.transform.position = new Vector3(5, 0, 0);
        var ceiling = new GameObject("ceiling") { tag = "ceiling" };
        ceiling.transform.position = new Vector3(5, 1.2f, 0);
        ceiling.AddComponent<Collider>();
        ceiling.AddComponent<Rigidbody>().isKinematic = true;
        Frames(50);
        Assert.Equal(0.5f, gem.transform.position.y, 3);
        Assert.True(high == null);
        Frames(252);
        Assert.True(gem == null);
    }

    /// <summary>
    /// A loose cube tagged piece with a Rigidbody, the kind of debris the Floor and Piece scripts
    /// are expected to remove.
    /// </summary>
    static GameObject Piece(Vector3 at)
    {
        var piece = GameObject.CreatePrimitive(PrimitiveType.Cube);
        piece.tag = "piece";
        piece.transform.position = at;
        piece.AddComponent<Rigidbody>();
        return piece;
    }

    [Fact]
    public void FloorAndPiecesClearDebris()
    {
        var floor = Add<Floor>();
        floor.gameObject.AddComponent<Collider>();
        var late = Piece(Vector3.zero);
        var trigger = Add<Floor>();
        trigger.gameObject.AddComponent<Collider>().isTrigger = true;
        trigger.transform.position = new Vector3(5, 0, 0);
        var early = Piece(new Vector3(5, 0, 0));
        var piece = Add<Piece>();
        piece.gameObject.AddComponent<Collider>();
        piece.transform.position = new Vector3(-5, 0, 0);
        Piece(new Vector3(-5, 0.5f, 0)).tag = "Untagged";
        // The piece over the trigger floor goes in the first frame; the one on the solid floor
        // stays until some frame up to the seventh.
        Frames(1);
        Assert.True(early == null);
        Assert.True(piece == null);
        Assert.False(late == null);
        Frames(6);
        Assert.True(late == null);
    }

    [Fact]
    public void LightFlickersWhileActive()
    {
        var flicker = Add<WFX_LightFlicker>();
        var light = flicker.GetComponent<Light>();
        Frames(1);
        // The light is off after the first frame and on again by the fourth.
        Assert.False(light.enabled);
        Frames(3);
        Assert.True(light.enabled);
    }

    [Fact]
    public void TouchTiltsEachChildALittle()
    {
        var parent = new GameObject();
        var children = new[] { new GameObject(), new GameObject() };
        foreach (var child in children) child.transform.SetParent(parent.transform);
        parent.AddComponent<Random_touch>();
        Frames(1);
        foreach (var child in children)
        {
            var tilt = child.transform.rotation * Vector3.up;
            // The up axis may tilt at most 8 degrees: its y must be at least cos 8°, about 0.990.
            Assert.InRange(tilt.y, System.MathF.Cos(8 * System.MathF.PI / 180), 1f);
        }
        Assert.NotEqual(children[0].transform.rotation, children[1].transform.rotation);
    }

    [Fact]
    public void SleepersAreLaidEachSideOfTheTrack()
    {
        var track = Add<ShpalaInit>();
        (track.Generatator, track.count, track.Dist) = (true, 3, 2f);
        track.ShpalasToInit = Engine.Prefab(new GameObject { tag = "sleeper" });
        // count 3 and Dist 2 give three sleepers per side, 2 apart starting at ±2, so sorted x
        // runs -6 to 6 with none at 0.
        Frames(1);
        var xs = GameObject.FindGameObjectsWithTag("sleeper").Select(g => g.transform.position.x).Order();
        Assert.Equal(new[] { -6f, -4f, -2f, 2f, 4f, 6f }, xs);
    }
}
