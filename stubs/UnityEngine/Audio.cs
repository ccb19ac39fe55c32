// Stand-in for the Unity engine: audio clips and sources on the dsp clock that the frames advance.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public static class AudioSettings
    {
        public static double dspTime { get; internal set; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        private AudioClip tocando;
        private double inicio;
        private bool repete;

        // Toca do inicio ate inicio + duracao do clip; para sempre quando repete.
        public bool isPlaying
        {
            get
            {
                double agora = AudioSettings.dspTime;
                return tocando != null && agora >= inicio && (repete || agora < inicio + tocando.length);
            }
        }

        public void Play()
        {
            PlayScheduled(0);
        }

        // Um horario que ja passou toca na hora.
        public void PlayScheduled(double horario)
        {
            Tocar(clip, horario, loop);
        }

        public void PlayOneShot(AudioClip som)
        {
            Tocar(som, 0, false);
        }

        public void Stop()
        {
            tocando = null;
        }

        private void Tocar(AudioClip som, double horario, bool emLoop)
        {
            tocando = som;
            inicio = System.Math.Max(horario, AudioSettings.dspTime);
            repete = emLoop;
        }
    }
}
