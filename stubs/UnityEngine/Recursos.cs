// Stand-in for the Unity engine: Resources.Load reads the files under Resources/ beside the build
// output (copied from src/Assets/Resources): PNGs as sprites, WAVs as audio clips.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Rect rect;
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> carregados = new Dictionary<string, Object>();

        // O mesmo caminho devolve sempre o mesmo objeto; null quando nao ha arquivo do tipo.
        public static T Load<T>(string caminho) where T : Object
        {
            if (!carregados.TryGetValue(caminho, out Object recurso))
            {
                recurso = Ler(caminho);
                carregados[caminho] = recurso;
            }
            return recurso as T;
        }

        private static Object Ler(string caminho)
        {
            string arquivo = Path.Combine(AppContext.BaseDirectory, "Resources", caminho);
            string nome = Path.GetFileName(arquivo);
            if (File.Exists(arquivo + ".png"))
            {
                byte[] png = File.ReadAllBytes(arquivo + ".png");
                // The sprite holds only its name and the width and height from the PNG header,
                // with no pixels, unlike a Unity sprite.
                return new Sprite { name = nome, rect = new Rect(Inteiro(png, 16, true), Inteiro(png, 20, true)) };
            }
            if (File.Exists(arquivo + ".wav"))
            {
                byte[] wav = File.ReadAllBytes(arquivo + ".wav");
                int bytesPorSegundo = 0, dados = 0;
                for (int i = 12; i + 8 <= wav.Length; i += 8 + Inteiro(wav, i + 4, false))
                {
                    string bloco = System.Text.Encoding.ASCII.GetString(wav, i, 4);
                    if (bloco == "fmt ")
                        bytesPorSegundo = Inteiro(wav, i + 16, false);
                    else if (bloco == "data")
                        dados = Inteiro(wav, i + 4, false);
                }
                return new AudioClip { name = nome, length = (float)dados / bytesPorSegundo };
            }
            return null;
        }

        private static int Inteiro(byte[] b, int i, bool bigEndian)
        {
            byte[] q = b.Skip(i).Take(4).ToArray();
            if (bigEndian)
                Array.Reverse(q);
            return BitConverter.ToInt32(q, 0);
        }
    }
}
