// A plain stand-in for the Unity engine, which is not rebuilt here: only the types and members
// that the project's scripts and its start call. There is no scene, renderer or physics loop;
// the start plays Unity's part by calling Start, FixedUpdate and OnTriggerStay through SendMessage.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            // Only null counts as false here, whereas in Unity a destroyed object also converts to
            // false.
            return obj != null;
        }

        // Copies the object with its components and children, placed at position; the rotation
        // is not modelled.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            // The copy keeps the original's name, whereas Unity names a copy with "(Clone)"
            // appended.
            GameObject copy = original.Copy(position);
            copy.transform.parent = parent;
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            // This only detaches the object, which stays usable, whereas Unity destroys it at the
            // end of the frame.
            obj.transform.parent = null;
        }

        internal Object MemberCopy()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        // Calls the named method, private ones too, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A message that no component receives does nothing here, whereas Unity's default
                // logs an error.
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }

        internal GameObject Copy(Vector3 position)
        {
            GameObject copy = new GameObject(name);
            copy.transform.position = position;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                Component clone = (Component)component.MemberCopy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Copy(position + child.position - transform.position).transform.parent = copy.transform;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Collider : Component { }

    public class Camera : Behaviour
    {
        // The scene's camera; the start sets it.
        public static Camera main;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // A body of mass 1 over Unity's default fixed step of 0.02 s.
        public void AddForce(Vector3 force)
        {
            // The velocity changes at once, whereas Unity applies force at its next physics step
            // using the body's mass.
            velocity = velocity + force * 0.02f;
        }
    }

    public class Transform : Component, IEnumerable
    {
        /// <summary>
        /// This is a plain field, so moving a parent does not move its children, unlike in Unity.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 eulerAngles;
        Transform parentTransform;
        List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        // Unity turns about z, then x, then y.
        public Vector3 forward
        {
            get
            {
                double x = eulerAngles.x * System.Math.PI / 180, y = eulerAngles.y * System.Math.PI / 180;
                return new Vector3((float)(System.Math.Cos(x) * System.Math.Sin(y)), 0 - (float)System.Math.Sin(x), (float)(System.Math.Cos(x) * System.Math.Cos(y)));
            }
        }

        public void Rotate(Vector3 eulers)
        {
            // Turns are added as Euler angles, which matches Unity's Rotate only for turns about a
            // single axis.
            eulerAngles = eulerAngles + eulers;
        }

        // Over a copy, so that a loop may take children out.
        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs = new Dictionary<string, string>();

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return prefs.TryGetValue(key, out string value) ? value : "";
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
        }
    }

    // Rotations are not modelled.
    public struct Quaternion
    {
        public Quaternion(float x, float y, float z, float w) { }
    }
}
