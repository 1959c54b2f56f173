// Stand-in for Unity's Application (not the real engine): data folders and the host's hooks that
// step frames, change focus and quit.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string s_PersistentDataPath;

        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                    s_PersistentDataPath = string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "PersistentData") : env;
                    // Unity picks a fixed per-platform folder; here the PERSISTENT_DATA_PATH
                    // variable, or a folder beside the program, is used and is created on first
                    // read.
                    Directory.CreateDirectory(s_PersistentDataPath);
                }
                return s_PersistentDataPath;
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        // One frame: clock, input, Start/Update, coroutines, LateUpdate, then the tweens.
        public static void RunFrame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += Time.deltaTime;
            Input.BeginFrame();
            Component[] all = Component.s_Live.ToArray();
            foreach (Component c in all)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                // Unity runs every pending Start before any Update of the frame; here each Start
                // comes just before its own Update.
                if (mb != null && mb.isRunning && !mb.m_Started)
                {
                    mb.m_Started = true;
                    mb.Send("Start");
                }
                if (mb != null && mb.isRunning)
                {
                    mb.Send("Update");
                }
            }
            foreach (Component c in all)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.isRunning)
                {
                    mb.StepCoroutines();
                }
            }
            foreach (Component c in all)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.isRunning && mb.m_Started)
                {
                    mb.Send("LateUpdate");
                }
            }
            DG.Tweening.DOTween.Tick(Time.deltaTime);
        }

        public static void SetFocus(bool focus)
        {
            foreach (Component c in Component.s_Live.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.isRunning)
                {
                    mb.Send("OnApplicationFocus", focus);
                }
            }
        }

        public static void Quit()
        {
            foreach (Component c in Component.s_Live.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.m_Awoken && !mb.m_Destroyed)
                {
                    mb.Send("OnApplicationQuit");
                }
            }
        }
    }
}
