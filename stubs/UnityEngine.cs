// A plain stand-in for the Unity engine: only the members that src/ and example/Host.cs call.
using System;
using System.Collections.Generic;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine;

public class Object {
    public string name;

    /// <summary>
    /// Unlike Unity, which clones any object with its children and adds "(Clone)" to the name, this
    /// stub takes only a GameObject (anything else throws), keeps the name and gives the copy a
    /// fresh Transform at the origin.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object {
        GameObject source = original as GameObject;
        GameObject copy = new GameObject(source.name);
        foreach (Component component in source.components) {
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return copy as T;
    }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {
}

public class GameObject : Object {
    public Transform transform;
    internal List<Component> components = new List<Component>();

    public GameObject(string name) {
        this.name = name;
        // The Transform stays out of components, so GetComponent<Transform>() gives null here,
        // whereas Unity returns the transform.
        transform = new Transform { gameObject = this };
    }

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component {
        foreach (Component component in components) {
            if (component is T found) {
                return found;
            }
        }
        return null;
    }

    // As the engine does for Start, Update and LateUpdate and for the app's messages: each
    // component's method of that name, private too, is called; a component without it is passed over.
    public void SendMessage(string methodName, object value = null) {
        foreach (Component component in components.ToArray()) {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, value == null ? null : new[] { value });
        }
    }
}

public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    List<Transform> children = new List<Transform>();
    Transform parentTransform;

    public Transform parent {
        get { return parentTransform; }
        // Unlike Unity, the old parent keeps this child in its list, and null throws instead of
        // detaching.
        set {
            parentTransform = value;
            value.children.Add(this);
        }
    }

    public int childCount => children.Count;

    // Only the tests call it, to reach a spawned ripple.
    public Transform GetChild(int index) => children[index];
}

public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
        t = Math.Clamp(t, 0f, 1f);
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
}

public struct Quaternion {
    public float x, y, z, w;

    public static Quaternion identity => new Quaternion { w = 1 };

    // Unity turns about z, then x, then y, as yaw-pitch-roll does.
    public static Quaternion Euler(float x, float y, float z) {
        float toRadians = MathF.PI / 180;
        return Numerics.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians);
    }

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => Numerics.Quaternion.Lerp(a, b, Math.Clamp(t, 0f, 1f));

    public static implicit operator Quaternion(Numerics.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

    public static implicit operator Numerics.Quaternion(Quaternion q) => new Numerics.Quaternion(q.x, q.y, q.z, q.w);
}

// A blank placeholder: no sound file is written.
public class AudioClip : Object {
}

public class AudioSource : Component {
    public AudioClip clip;
    public bool loop;
    public bool playOnAwake;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;

    public void Stop() => isPlaying = false;
}

public class TextMesh : Component {
}

public class ParticleSystem : Component {
    public bool isPlaying { get; private set; }
    public int particleCount { get; private set; }

    public void Play(bool withChildren) => isPlaying = true;

    public void Stop(bool withChildren) => isPlaying = false;

    public void Clear(bool withChildren) => particleCount = 0;

    // The engine's emission: one particle each frame while it plays.
    void Update() {
        if (isPlaying) {
            particleCount++;
        }
    }
}

public class Animation : Component {
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
}

public static class Random {
    static System.Random generator = new System.Random();

    // From min, inclusive, toward max, exclusive; either may be the larger.
    public static int Range(int min, int max) {
        int offset = generator.Next(Math.Abs(max - min));
        return max > min ? min + offset : min - offset;
    }
}
