// Plain stand-in for the Unity engine, which cannot run here: only the members that the scripts,
// the start and the tests call, doing the work in plain C#. The world is a flat floor at y = 0;
// the host (the start or a test) sets input and the platform and runs frames through Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

#pragma warning disable CS0660, CS0661 // == is approximate, as the engine's; Equals stays exact

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Unlike Unity, which clones every component of the original, this stub gives the copy only a
    /// new Transform, with the original's name plus "(Clone)", the position and the rotation.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)");
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public GUIText guiText => gameObject.guiText;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public Component GetComponent(string type) => gameObject.components.Find(c => c.GetType().Name == type);
}

public class MonoBehaviour : Component
{
    internal bool started;

    internal void Send(string message) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public Transform transform;
    public GUIText guiText => GetComponent<GUIText>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

    Component Add(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (!components.Any(required.type.IsInstanceOfType)) Add(required.type);
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        (component as MonoBehaviour)?.Send("Awake");
        return component;
    }
}

public class RequireComponent(Type type) : Attribute
{
    public Type type = type;
}

// No hierarchy: the local position is the position.
public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localPosition { get => position; set => position = value; }
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    Numerics.Quaternion q;
    public static Quaternion identity => new Quaternion { q = Numerics.Quaternion.Identity };

    // Degrees, turned about z, then x, then y, as the engine does.
    public static Quaternion Euler(float x, float y, float z) =>
        new Quaternion { q = Numerics.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180) };

    public static Vector3 operator *(Quaternion rotation, Vector3 v)
    {
        Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), rotation.q);
        return new Vector3(turned.X, turned.Y, turned.Z);
    }
}

public static class Mathf
{
    public static float Sin(float f) => MathF.Sin(f);
    public static float Abs(float f) => Math.Abs(f);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Time
{
    public static float time, deltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public enum KeyCode { Escape }

public static class Input
{
    /// <summary>
    /// An axis that was never set reads 0 here, whereas Unity throws an ArgumentException for an
    /// axis name that is not set up.
    /// </summary>
    public static float GetAxis(string axisName) => Engine.axes.GetValueOrDefault(axisName);
    public static bool GetButton(string buttonName) => Engine.held.Contains(buttonName);
    public static bool GetKey(KeyCode key) => GetButton(key.ToString());
}

public static class Screen
{
    public static int sleepTimeout = -2;
}

public static class SleepTimeout
{
    public const int NeverSleep = -1;
}

public enum RuntimePlatform { LinuxPlayer, Android }

public static class Application
{
    public static RuntimePlatform platform;
    public static event Action quitting;
    /// <summary>
    /// Unlike Unity, which ends the player after raising quitting, this stub only raises the event;
    /// the host has to stop its own loop.
    /// </summary>
    public static void Quit() => quitting?.Invoke();
}

public record struct Ray(Vector3 origin, Vector3 direction);

public struct RaycastHit
{
    public Vector3 point;
}

public static class Physics
{
    // The only collider is the floor: a ray that goes down from above it hits it.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        float distance = -ray.origin.y / ray.direction.y;
        hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance };
        return ray.direction.y < 0 && distance >= 0 && distance <= maxDistance;
    }
}

public class CharacterController : Component
{
    public bool isGrounded;

    // A move that ends at or below the floor stops on it and is grounded.
    public void Move(Vector3 motion)
    {
        Vector3 position = transform.position + motion;
        isGrounded = position.y <= 0;
        if (isGrounded) position.y = 0;
        transform.position = position;
    }
}

public class Animator : Component
{
    readonly Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class GUILayoutOption { }

public static class GUILayout
{
    public static void BeginHorizontal() { }
    public static void EndHorizontal() { }
    // Clicked in a frame where the host holds its caption.
    public static bool Button(string text, params GUILayoutOption[] options) => Engine.held.Contains(text);
    /// <summary>
    /// The width is ignored and the option carries nothing.
    /// </summary>
    public static GUILayoutOption Width(float width) => new GUILayoutOption();
}

public class GUIText : Component
{
    public string text;
    public Material material = new();
}

public class Material
{
    public Color color;
}

public struct Color
{
    public float r, g, b, a;
    public static Color black => new Color { a = 1 };
}

// The host's side: the objects, the input held in this frame, and the frame loop.
public static class Engine
{
    public static readonly List<GameObject> objects = new();
    public static readonly Dictionary<string, float> axes = new();
    public static readonly HashSet<string> held = new();

    // Time advances; every script gets Start once before its first Update, then Update and OnGUI.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (var script in scripts.Where(s => !s.started))
        {
            script.started = true;
            script.Send("Start");
        }
        foreach (var script in scripts) script.Send("Update");
        foreach (var script in scripts) script.Send("OnGUI");
    }

    public static void Reset()
    {
        objects.Clear(); axes.Clear(); held.Clear();
        Time.time = 0;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Screen.sleepTimeout = -2;
    }
}
