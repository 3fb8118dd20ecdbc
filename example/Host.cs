// The start: does the engine's part (the scene, its frames) and the native app's (its messages).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Assembles a four-object scene and drives it the way the engine would. BuildScene creates the
/// camera carrying Home, the rain and tornado particle objects and the ripple spawner, keys them by
/// name, and sends each of them Start once. RunFrame stands for one frame: it sends Update to every
/// object and only then LateUpdate. Main reads messages from standard input and delivers each one
/// to the named object. It then runs 60 frames so motion and particles can advance, and prints the
/// camera pose, both sound states, the particle states and the ripple count.
/// </summary>
public static class Host {
    public static Dictionary<string, GameObject> BuildScene() {
        GameObject camera = new GameObject("Camera");
        // The depth of Home's centre viewpoint.
        camera.transform.position = new Vector3(0, 0, 120);
        Home home = camera.AddComponent<Home>();
        // Both clips are set before Start is sent below, and the tests expect Home's sources to
        // end up holding these same clips.
        home.mRainClip = new AudioClip();
        home.mwindClip = new AudioClip();
        GameObject rain = new GameObject("Rain");
        rain.AddComponent<ParticleSystem>();
        rain.AddComponent<Rain>();
        GameObject tornado = new GameObject("Tornado");
        tornado.AddComponent<ParticleSystem>();
        tornado.AddComponent<Tornado>();
        // The prefab stays out of the dictionary, so it never receives Start, Update or
        // LateUpdate. It is reached only through rippleObj.
        GameObject ripplePrefab = new GameObject("ripple");
        ripplePrefab.AddComponent<Animation>();
        GameObject ripple = new GameObject("Ripple");
        ripple.AddComponent<rippleFX>().rippleObj = ripplePrefab;
        Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();
        foreach (GameObject gameObject in new[] { camera, rain, tornado, ripple }) {
            // Main and the tests look objects up by these names: Camera, Rain, Tornado and Ripple.
            scene[gameObject.name] = gameObject;
            // Before any message: calls made before Start find the sources null.
            gameObject.SendMessage("Start");
        }
        return scene;
    }

    public static void RunFrame(Dictionary<string, GameObject> scene) {
        foreach (GameObject gameObject in scene.Values) {
            gameObject.SendMessage("Update");
        }
        foreach (GameObject gameObject in scene.Values) {
            gameObject.SendMessage("LateUpdate");
        }
    }

    // Each line is a message as the app sends it: "<object> <method> <value>".
    static void Main() {
        Dictionary<string, GameObject> scene = BuildScene();
        Home home = scene["Camera"].GetComponent<Home>();
        ParticleSystem rain = scene["Rain"].GetComponent<ParticleSystem>();
        ParticleSystem tornado = scene["Tornado"].GetComponent<ParticleSystem>();
        string line;
        while ((line = Console.ReadLine()) != null) {
            string[] words = line.Split(' ');
            // An unknown first word is reported, and no frames run for that line.
            if (!scene.TryGetValue(words[0], out GameObject target)) {
                Console.WriteLine("no object " + words[0] + " in the scene");
                continue;
            }
            // The value is passed as a string, and parsing is left to the receiver; for example
            // "Camera SetCamOffset 1.0" sends "1.0" to SetCamOffset on the camera.
            target.SendMessage(words[1], words[2]);
            for (int frame = 0; frame < 60; frame++) {
                RunFrame(scene);
            }
            Vector3 position = home.transform.position;
            Quaternion rotation = home.transform.rotation;
            Console.WriteLine($"camera ({position.x:0.0}, {position.y:0.0}, {position.z:0.0}) rotation ({rotation.x:0.00}, {rotation.y:0.00}, {rotation.z:0.00}, {rotation.w:0.00}); "
                + $"sandstorm sound {home.mRainSource.isPlaying}, wind sound {home.mwindSource.isPlaying}; "
                + $"rain {rain.isPlaying} {rain.particleCount}, tornado {tornado.isPlaying} {tornado.particleCount}; "
                + $"ripples {scene["Ripple"].transform.childCount}");
        }
    }
}
