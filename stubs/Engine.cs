// Stand-in for Unity's engine: the parts the scripts call, as plain code.
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public record struct Vector2(float x, float y);

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static Vector3 zero => default;
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 forward => new(0, 0, 1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude == 0 ? zero : this * (1 / magnitude);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

// Turns about y only, as the scripts do.
public struct Quaternion
{
    internal float yaw;

    public static Quaternion Euler(float x, float y, float z) => new() { yaw = y };

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var (sin, cos) = MathF.SinCos(q.yaw / Mathf.Rad2Deg);
        return new(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
    }
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;

    public static float Atan2(float y, float x) => MathF.Atan2(y, x);

    // A critically damped spring along the shortest turn, settling in about smoothTime.
    public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
    {
        var omega = 2 / smoothTime;
        var offset = ((current - target) % 360 + 540) % 360 - 180;
        var pull = (currentVelocity + omega * offset) * Time.deltaTime;
        var decay = MathF.Exp(-omega * Time.deltaTime);
        currentVelocity = (currentVelocity - omega * pull) * decay;
        return current - offset + (offset + pull) * decay;
    }
}

public static class Time
{
    /// <summary>
    /// A writable field here, while in Unity deltaTime is read-only and set by the engine each
    /// frame.
    /// </summary>
    public static float deltaTime;
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public static class Application
{
    public static bool quitting;

    /// <summary>
    /// Only raises the flag that the program's loop checks, where Unity's Quit closes the player.
    /// </summary>
    public static void Quit() => quitting = true;
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
    /// <summary>
    /// Gives yaw only, wrapped to [0, 360), so -90 becomes 270; x and z are always 0 here.
    /// </summary>
    public Vector3 eulerAngles => new(0, (rotation.yaw % 360 + 360) % 360, 0);
}

public class GameObject
{
    public readonly Transform transform = new();
    internal readonly List<Component> components = [];

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // Calls the method, private or not, on each component that has it, with value if it takes one.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : [value]);
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }

// A flat ground at y = 0 stands in for physics.
public class CharacterController : Component
{
    public bool isGrounded => transform.position.y <= 0;

    public void Move(Vector3 motion)
    {
        var position = transform.position + motion;
        position.y = MathF.Max(position.y, 0);
        transform.position = position;
    }
}

public class Animator : Component
{
    public readonly Dictionary<string, bool> bools = [];

    /// <summary>
    /// Any name is stored, unlike Unity, which warns about a parameter the controller lacks.
    /// </summary>
    public void SetBool(string name, bool value) => bools[name] = value;
}
