// Stand-in for Unity's UnityEvent (not the real engine): a plain list of listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// No RemoveListener or persistent listeners here, unlike Unity's UnityEvent.
    /// </summary>
    public class UnityEvent
    {
        private List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_Calls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            m_Calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in m_Calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}
