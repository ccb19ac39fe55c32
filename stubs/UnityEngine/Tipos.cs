// Stand-in for the Unity engine: value types and small services the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0f, 0f, 1f);

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }
    }

    // So giros em torno de z: z = sen(angulo / 2), eulerAngles.z entre 0 e 360.
    public struct Quaternion
    {
        private readonly float angulo;

        internal Quaternion(float angulo)
        {
            this.angulo = angulo;
        }

        public float z => (float)Math.Sin(angulo * Math.PI / 360.0);

        public Vector3 eulerAngles => new Vector3(0f, 0f, angulo % 360f);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public struct Rect
    {
        public float width, height;

        public Rect(float width, float height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 second here; in Unity it is the measured duration of the last frame.
        /// </summary>
        public static float deltaTime => Motor.Passo;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> valores = new Dictionary<string, int>();

        public static int GetInt(string chave, int padrao = 0)
        {
            return valores.TryGetValue(chave, out int v) ? v : padrao;
        }

        public static void SetInt(string chave, int valor)
        {
            valores[chave] = valor;
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        English,
        Portuguese
    }

    public static class Application
    {
        // Vem da variavel LANG: pt e Portuguese, zh e Chinese, o resto English.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("pt"))
                    return SystemLanguage.Portuguese;
                if (lang.StartsWith("zh"))
                    return SystemLanguage.Chinese;
                return SystemLanguage.English;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed size in this stub; Unity reports the actual screen or window.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Random
    {
        private static System.Random gerador = new System.Random();

        public static void InitState(int semente)
        {
            gerador = new System.Random(semente);
        }

        // O maximo fica de fora.
        public static int Range(int min, int max)
        {
            return gerador.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)gerador.NextDouble() * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object mensagem)
        {
            Console.Error.WriteLine(mensagem);
        }
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, object> parametros = new Dictionary<string, object>();

        /// <summary>
        /// Parameters are only stored and no animation plays, unlike Unity's Animator driving its
        /// controller.
        /// </summary>
        public void SetFloat(string nome, float valor)
        {
            parametros[nome] = valor;
        }

        public void SetBool(string nome, bool valor)
        {
            parametros[nome] = valor;
        }

        public bool GetBool(string nome)
        {
            return parametros.TryGetValue(nome, out object v) && (bool)v;
        }
    }
}
