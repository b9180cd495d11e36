// Stand-in for the Unity engine (not the engine): sound and the platform's achievement service.
// There is no audio device or platform here: both write a line to standard output.
using System;

namespace UnityEngine
{
    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound played: " + clip.name); }
    }

    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("Achievement reported: " + achievementID + " " + progress);
            callback(true);
        }
    }
}
