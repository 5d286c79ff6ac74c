// A plain stand-in for the Unity engine, which does not run here: game objects and the components
// that the project's files use. Nothing calls Start or LateUpdate by itself; whatever plays Unity's
// part sends them with SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        List<Component> components = new List<Component>();

        public string name;
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.Find(rhs => rhs is T) as T;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public Camera camera { get { return gameObject.GetComponent<Camera>(); } }

        /// <summary>
        /// Calls this component's method of that name, private or not, as Unity does.
        /// </summary>
        public void SendMessage(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    /// <summary>
    /// The stand-in has no rotation, so forward is always +z.
    /// </summary>
    public class Transform
    {
        public Vector3 position = Vector3.zero;

        public Vector3 forward { get { return new Vector3(0.0f, 0.0f, 1.0f); } }
    }

    /// <summary>
    /// A perspective camera looking along +z.
    /// </summary>
    public class Camera : Component
    {
        public float fieldOfView = 60.0f;
        public float aspect = 1.0f;

        /// <summary>
        /// v.x and v.y from 0 to 1 span the view's width and height at the distance v.z.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float height = 2.0f * v.z * (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
            float width = height * aspect;
            return transform.position + new Vector3((v.x - 0.5f) * width, (v.y - 0.5f) * height, v.z);
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = new Vector3(1.0f, 1.0f, 1.0f);

        public Bounds bounds { get { return new Bounds(transform.position + center, size); } }
    }
}
