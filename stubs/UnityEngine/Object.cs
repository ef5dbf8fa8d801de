// Stand-in for the Unity engine: objects, components and the scene they live in. Not Unity itself;
// only the members the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Puts a copy of original into the scene, with copies of its components as their fields are now.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            foreach (Component component in original.components)
            {
                Component c = component.Copy();
                c.gameObject = copy;
                copy.components.Add(c);
            }
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            Host.Remove(obj);
        }

        /// <summary>
        /// Takes obj out of the scene once t seconds of frame time have passed.
        /// </summary>
        public static void Destroy(GameObject obj, float t)
        {
            Host.dying[obj] = t;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            if (transform is T t)
                return t;
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method of that name on every script of this object, as the host delivers OnTriggerEnter.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                Host.Call(script, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Collider : Component
    {
    }
}
