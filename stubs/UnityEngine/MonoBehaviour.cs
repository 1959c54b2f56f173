// Stand-in for Unity's MonoBehaviour (not the real engine): messages found by name via reflection
// (private ones too) and frame-stepped coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        private class Routine
        {
            public IEnumerator body;
            public int frame;
        }

        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal bool m_Awoken;
        internal bool m_Started;
        private readonly List<Routine> m_Routines = new List<Routine>();

        /// <summary>
        /// Returns nothing here, where Unity returns a Coroutine. The first step also runs on an
        /// inactive object, which Unity refuses with an error.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                m_Routines.Add(new Routine { body = routine, frame = Time.frameCount });
            }
        }

        public void StopAllCoroutines()
        {
            m_Routines.Clear();
        }

        internal bool isRunning
        {
            get { return m_Awoken && !m_Destroyed && gameObject.activeInHierarchy; }
        }

        // Steps every coroutine started before this frame; yield return (any value) waits one frame.
        internal void StepCoroutines()
        {
            foreach (Routine r in m_Routines.ToArray())
            {
                if (r.frame != Time.frameCount && m_Routines.Contains(r) && isRunning && !r.body.MoveNext())
                {
                    m_Routines.Remove(r);
                }
            }
        }

        internal void Send(string message, params object[] args)
        {
            Dictionary<string, MethodInfo> cache;
            if (!s_Messages.TryGetValue(GetType(), out cache))
            {
                cache = new Dictionary<string, MethodInfo>();
                s_Messages[GetType()] = cache;
            }
            MethodInfo method;
            if (!cache.TryGetValue(message, out method))
            {
                Type[] types = Array.ConvertAll(args, a => a.GetType());
                for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
                }
                cache[message] = method;
            }
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        internal override void Kill()
        {
            if (m_Awoken && !m_Destroyed)
            {
                Send("OnDestroy");
            }
            m_Routines.Clear();
            base.Kill();
        }
    }
}
