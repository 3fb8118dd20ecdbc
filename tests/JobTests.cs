/*
 * Checks the scene built by Host through the same messages the app sends. Sounds start on yes and
 * stop on no, and the camera glides between three depths by offset or by swipe. The rain and
 * tornado emit and clear particles, and the ripple spawner creates animated children near itself.
 * Each test advances time with repeated Host.RunFrame calls and then reads component state.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class JobTests {
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets a freshly built and started
    /// scene and shares no state with the others.
    /// </summary>
    Dictionary<string, GameObject> scene = Host.BuildScene();

    void RunFrames(int count) {
        for (int frame = 0; frame < count; frame++) {
            Host.RunFrame(scene);
        }
    }

    float Glide(string method, string value) {
        scene["Camera"].SendMessage(method, value);
        // The tests treat 200 frames as enough for the camera to come to rest, and compare the
        // returned z to one decimal.
        RunFrames(200);
        return scene["Camera"].transform.position.z;
    }

    [Fact]
    public void SoundsPlayOnYesAndStopOnNo() {
        Home home = scene["Camera"].GetComponent<Home>();
        foreach ((string method, AudioSource source, AudioClip clip) in new[] {
            ("SetRainSound", home.mRainSource, home.mRainClip), ("SetWindSound", home.mwindSource, home.mwindClip) }) {
            Assert.Same(clip, source.clip);
            Assert.True(source.loop);
            // A repeated yes keeps the sound playing and no stops it. Any other value, such as
            // maybe, leaves the current state as it is.
            foreach ((string value, bool playing) in new[] { ("yes", true), ("yes", true), ("maybe", true), ("no", false), ("maybe", false) }) {
                scene["Camera"].SendMessage(method, value);
                Assert.Equal(playing, source.isPlaying);
            }
        }
    }

    [Fact]
    public void CamOffsetGlidesToItsViewpoint() {
        Transform camera = scene["Camera"].transform;
        // 1.0 settles at 145 with a positive y rotation, and 0.0 settles at 95 with a negative
        // one. From 1.0, an unparsable value such as far also lands at 95.
        Assert.Equal(145, Glide("SetCamOffset", "1.0"), 1);
        Assert.True(camera.rotation.y > 0);
        Assert.Equal(95, Glide("SetCamOffset", "0.0"), 1);
        Assert.True(camera.rotation.y < 0);
        Glide("SetCamOffset", "1.0");
        Assert.Equal(95, Glide("SetCamOffset", "far"), 1);
    }

    [Fact]
    public void SwipeStepsOneViewpointAtATime() {
        // This culture writes decimals with a comma, and the swipe depths must still come out as
        // listed.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // There are three viewpoints, 145, 120 and 95. UP keeps the centre, RIGHT steps toward 95
        // and LEFT toward 145, and a swipe past the end, like the second RIGHT, stays put.
        foreach ((string swipe, float depth) in new[] { ("UP", 120f), ("RIGHT", 95f), ("RIGHT", 95f), ("LEFT", 120f), ("LEFT", 145f), ("RIGHT", 120f) }) {
            Assert.Equal(depth, Glide("SetSimulateCamOffset", swipe), 1);
        }
    }

    void OpenThenClose(string objectName) {
        ParticleSystem particles = scene[objectName].GetComponent<ParticleSystem>();
        scene[objectName].SendMessage("SetOpen", "yes");
        RunFrames(10);
        Assert.True(particles.isPlaying);
        // One particle per frame: 10 frames after yes give 10.
        Assert.Equal(10, particles.particleCount);
        // No frame runs between no and the checks, so stopping and clearing must happen within the
        // message itself.
        scene[objectName].SendMessage("SetOpen", "no");
        Assert.False(particles.isPlaying);
        Assert.Equal(0, particles.particleCount);
    }

    [Fact]
    public void SandstormParticlesBuildUpAndClear() {
        OpenThenClose("Rain");
        GameObject bare = new GameObject("Bare");
        bare.AddComponent<Rain>();
        // There is no assertion here: the test only requires that SetOpen on a Rain with no
        // ParticleSystem and no Start does not throw.
        bare.SendMessage("SetOpen", "yes");
        bare.SendMessage("SetOpen", "no");
    }

    [Fact]
    public void TornadoParticlesBuildUpAndClear() {
        OpenThenClose("Tornado");
    }

    [Fact]
    public void RippleSpawnsEachFifthFrameAroundTheSpawner() {
        Transform spawner = scene["Ripple"].transform;
        spawner.position = new Vector3(100, 0, -100);
        // Spawns fall on frames 5 and 10, so 4 frames give none and 10 give two. Each of them lies
        // within 10 units of the spawner in x and z.
        RunFrames(4);
        Assert.Equal(0, spawner.childCount);
        RunFrames(6);
        Assert.Equal(2, spawner.childCount);
        for (int index = 0; index < 2; index++) {
            Transform ripple = spawner.GetChild(index);
            Assert.True(ripple.GetComponent<Animation>().isPlaying);
            Assert.InRange(ripple.position.x, 90, 110);
            Assert.InRange(ripple.position.z, -110, -90);
        }
    }
}
