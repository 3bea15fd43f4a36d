// Stand-in for the Unity engine: only what the game's scripts, the start and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static readonly List<Object> objects = new();

        /// <summary>
        /// Objects are never removed from this list, so FindObjectsOfType also returns objects of
        /// every Scene built earlier, while Unity's returns only objects of loaded scenes.
        /// </summary>
        public Object() => objects.Add(this);

        public static T[] FindObjectsOfType<T>() where T : Object => objects.OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new();

        public GameObject() => transform = AddComponent<Transform>();

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only non-public methods are called, and a missing one is skipped silently. Update also
        /// reaches a behaviour whose enabled is false, which Unity would not update.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components)
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // A flat scene: no children.
        public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour { }
    public class Camera : Behaviour { }
    public class Light : Behaviour { }
    public class Collider : Component { }

    /// <summary>
    /// Here isVisible is a plain settable field, whereas Unity's is read-only and set by rendering.
    /// </summary>
    public class Renderer : Component { public bool isVisible = true; }

    public class Transform : Component
    {
        private Quaternion rotation = Quaternion.Identity;
        public Vector3 position;

        public Vector3 forward => new(2 * (rotation.X * rotation.Z + rotation.W * rotation.Y),
            2 * (rotation.Y * rotation.Z - rotation.W * rotation.X), 1 - 2 * (rotation.X * rotation.X + rotation.Y * rotation.Y));

        // Euler angles in degrees, in local space.
        public void Rotate(Vector3 eulers)
        {
            var radians = eulers * (MathF.PI / 180);
            rotation *= Quaternion.CreateFromYawPitchRoll(radians.y, radians.x, radians.z);
        }

        public void LookAt(Transform target)
        {
            var direction = target.position - position;
            direction.Normalize();
            rotation = Quaternion.CreateFromYawPitchRoll(MathF.Atan2(direction.x, direction.z), -MathF.Asin(direction.y), 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public float magnitude => MathF.Sqrt(Dot(this, this));

        public void Normalize() => this = magnitude > 1E-05f ? this * (1 / magnitude) : default;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        /// <summary>
        /// A zero-length vector gives NaN here, where Unity returns 0.
        /// </summary>
        public static float Angle(Vector3 from, Vector3 to) =>
            MathF.Acos(Math.Clamp(Dot(from, to) / (from.magnitude * to.magnitude), -1, 1)) * 180 / MathF.PI;

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    // The start and the tests say which axes and buttons are pressed.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new();
        public static readonly HashSet<string> buttons = new();
        /// <summary>
        /// An unknown name gives 0 or false here, whereas Unity throws for an axis or button that
        /// is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
    }

    public struct RaycastHit { public Collider collider; }

    public static class Physics
    {
        // Every collider is a ball of this radius around its object.
        private const float Radius = 0.5f;

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            direction.Normalize();
            foreach (var collider in Object.FindObjectsOfType<Collider>())
            {
                var toCentre = collider.transform.position - origin;
                var along = Vector3.Dot(toCentre, direction);
                if (along > 0 && along < maxDistance && (toCentre - direction * along).magnitude < Radius)
                {
                    maxDistance = along;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
