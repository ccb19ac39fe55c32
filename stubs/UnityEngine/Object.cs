// Stand-in for the Unity engine: objects, components, behaviours and the hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool destruido { get; set; }

        // Um objeto destruido e igual a null, como na engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = a is null || a.destruido;
            bool bNulo = b is null || b.destruido;
            if (aNulo || bNulo)
                return aNulo && bNulo;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object o)
        {
            return o is Object outro && this == outro;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void DontDestroyOnLoad(Object alvo)
        {
            GameObject go = alvo as GameObject ?? ((Component)alvo).gameObject;
            go.Raiz().naoDestruir = true;
        }

        public static void DestroyImmediate(Object alvo)
        {
            GameObject go = alvo as GameObject ?? ((Component)alvo).gameObject;
            // The stub only marks and removes the objects; Unity also calls OnDisable and
            // OnDestroy on their behaviours.
            foreach (GameObject filho in go.ComDescendentes())
            {
                filho.destruido = true;
                Motor.objetos.Remove(filho);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool naoDestruir;
        internal readonly List<Component> componentes = new List<Component>();
        private bool ativo = true;

        public Transform transform { get; private set; }

        public GameObject(string nome)
        {
            name = nome;
            transform = new RectTransform();
            transform.gameObject = this;
            Motor.objetos.Add(this);
        }

        public bool activeSelf => ativo;

        public bool activeInHierarchy => ativo && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool valor)
        {
            if (ativo == valor)
                return;
            ativo = valor;
            if (Motor.construindo)
                return;
            foreach (GameObject go in ComDescendentes())
                Motor.Sincronizar(go);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, which calls Awake and OnEnable inside AddComponent on an active
            // object, the stub calls neither. Motor runs them later, after the scene builder or on
            // SetActive.
            T c = new T();
            c.gameObject = this;
            componentes.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return componentes.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : class
        {
            return componentes.OfType<T>().ToArray();
        }

        public static GameObject Find(string nome)
        {
            return Motor.objetos.FirstOrDefault(o => o.name == nome && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never defined gives an empty array here; Unity throws instead.
            return Motor.objetos.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        internal GameObject Raiz()
        {
            return transform.parent is null ? this : transform.parent.gameObject.Raiz();
        }

        // O objeto e seus descendentes, em pre-ordem.
        internal IEnumerable<GameObject> ComDescendentes()
        {
            yield return this;
            foreach (Transform filho in transform.filhos.ToArray())
                foreach (GameObject go in filho.gameObject.ComDescendentes())
                    yield return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool destruido { get => gameObject.destruido; set { } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>() where T : class
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null)
                    return c;
            }
            return null;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool acordado, habilitado, iniciado;
    }

    public class Transform : Component
    {
        private Transform pai;
        internal readonly List<Transform> filhos = new List<Transform>();
        private float angulo;

        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent { get => pai; set => SetParent(value); }

        public void SetParent(Transform novoPai)
        {
            pai?.filhos.Remove(this);
            pai = novoPai;
            pai?.filhos.Add(this);
        }

        // Guarda o giro em z (o unico usado) entre 0 e 720 graus, como o sinal do quaternion.
        public Quaternion rotation => new Quaternion(angulo);

        public void Rotate(Vector3 angulos)
        {
            // Only z is used; Unity's Rotate turns about all three axes.
            angulo = (angulo + angulos.z) % 720f;
            if (angulo < 0)
                angulo += 720f;
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    public class HideInInspector : Attribute
    {
    }
}
