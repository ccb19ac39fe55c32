// Stand-in for the Unity engine: scene loading, frames and callbacks. Motor itself is not engine
// API: the player uses it to register scene builders, run frames and tap buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Motor
    {
        public const float Passo = 1f / 60f;

        internal static readonly List<GameObject> objetos = new List<GameObject>();
        internal static bool construindo;
        private static readonly Dictionary<int, Action> construtores = new Dictionary<int, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        internal static int cenaPendente = -1;

        public static int CenaAtual { get; private set; } = -1;

        // Objetos vivos, na ordem de criacao.
        public static IEnumerable<GameObject> Objetos => objetos.ToArray();

        public static void RegistrarCena(int indice, Action construtor)
        {
            construtores[indice] = construtor;
        }

        // Descarrega a cena atual (menos os objetos DontDestroyOnLoad) e monta a nova.
        public static void CarregarCena(int indice)
        {
            GameObject[] velhos = objetos.Where(o => !o.Raiz().naoDestruir).ToArray();
            foreach (GameObject go in velhos)
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                    if (b.habilitado)
                    {
                        b.habilitado = false;
                        Chamar(b, "OnDisable");
                    }
            foreach (GameObject go in velhos)
            {
                go.destruido = true;
                objetos.Remove(go);
            }

            int inicio = objetos.Count;
            CenaAtual = indice;
            construindo = true;
            construtores[indice]();
            construindo = false;
            foreach (GameObject go in objetos.Skip(inicio).ToArray())
                Sincronizar(go);
        }

        // Roda um quadro: Start de quem ainda nao comecou, Update de todos, e a cena pedida no fim.
        public static void RodarQuadro()
        {
            AudioSettings.dspTime += Passo;
            GameObject[] lista = objetos.ToArray();
            foreach (GameObject go in lista)
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                    if (b.habilitado && !b.iniciado && go.activeInHierarchy && !go.destruido)
                    {
                        b.iniciado = true;
                        Chamar(b, "Start");
                    }
            foreach (GameObject go in lista)
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                    if (b.habilitado && b.iniciado && go.activeInHierarchy && !go.destruido)
                        Chamar(b, "Update");

            if (cenaPendente < 0)
                return;
            int cena = cenaPendente;
            cenaPendente = -1;
            CarregarCena(cena);
        }

        // Toca o botao ativo com esse nome; um botao desabilitado nao faz nada. False quando nao ha.
        public static bool Tocar(string nome)
        {
            GameObject go = objetos.FirstOrDefault(o => o.name == nome && o.activeInHierarchy && o.GetComponent<Button>() != null);
            if (go is null)
                return false;
            Button botao = go.GetComponent<Button>();
            if (botao.interactable)
            {
                EventSystem.current.currentSelectedGameObject = go;
                try
                {
                    botao.onClick.Invoke();
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                }
            }
            return true;
        }

        // Volta ao estado de uma execucao nova: sem objetos, sem PlayerPrefs, relogio zerado.
        public static void Reiniciar()
        {
            foreach (GameObject go in objetos)
                go.destruido = true;
            objetos.Clear();
            PlayerPrefs.valores.Clear();
            AudioSettings.dspTime = 0;
            cenaPendente = -1;
            CenaAtual = -1;
        }

        // Chama Awake e OnEnable ao ativar, OnDisable ao desativar, nos comportamentos do objeto.
        internal static void Sincronizar(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
            {
                if (go.destruido)
                    return;
                if (go.activeInHierarchy && !b.habilitado)
                {
                    if (!b.acordado)
                    {
                        b.acordado = true;
                        Chamar(b, "Awake");
                        if (go.destruido || !go.activeInHierarchy)
                            continue;
                    }
                    b.habilitado = true;
                    Chamar(b, "OnEnable");
                }
                else if (!go.activeInHierarchy && b.habilitado)
                {
                    b.habilitado = false;
                    Chamar(b, "OnDisable");
                }
            }
        }

        // Uma excecao num callback e registrada e o quadro continua, como na engine.
        private static void Chamar(MonoBehaviour b, string nome)
        {
            if (!metodos.TryGetValue((b.GetType(), nome), out MethodInfo m))
            {
                m = b.GetType().GetMethod(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                metodos[(b.GetType(), nome)] = m;
            }
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // A carga termina no fim do quadro.
        public static void LoadScene(int indice)
        {
            Motor.cenaPendente = indice;
        }
    }
}
