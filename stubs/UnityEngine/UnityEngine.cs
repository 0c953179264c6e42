//Remplaçant simple du moteur Unity (pas le vrai moteur) : seulement les membres qu'appellent les scripts et l'exemple
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Resolution
    {
        public int refreshRate;
    }

    public static class Screen
    {
        public static Resolution currentResolution => new Resolution { refreshRate = 60 };
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 s in this stub, while Unity's deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Input
    {
        //Valeurs des axes, fixées par l'exemple
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            // An axis never set gives 0 in this stub, unlike Unity, which throws for an axis not
            // defined in the input settings.
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }
    }

    public class GameObject
    {
        public string name;
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        private List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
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
            return default;
        }

        //L'objet lui-même, puis chacun de ses parents
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        //Appelle la méthode (publique ou privée, avec ou sans son argument) de chaque composant qui l'a
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                // A message no component handles is ignored here, whereas Unity's SendMessage with
                // default options logs an error when nothing receives it.
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector2 position;
        public Transform parent { get; private set; }
        private List<Transform> children = new List<Transform>();

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        //Masse 1 : la force s'ajoute à la vitesse sur la durée d'une image
        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
        }
    }
}
