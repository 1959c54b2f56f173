// Stand-in for Qarth's module manager (not the real framework): a MonoBehaviour that holds and
// drives AbstractModules.
using System.Collections.Generic;
using UnityEngine;

namespace Qarth
{
    public class AbstractModuleMgr : MonoBehaviour
    {
        private List<AbstractModule> m_Modules = new List<AbstractModule>();

        public T AddCom<T>() where T : AbstractModule, new()
        {
            T com = new T();
            m_Modules.Add(com);
            com.OnComAwake();
            com.OnComStart();
            return com;
        }

        public T GetCom<T>() where T : AbstractModule
        {
            return (T)m_Modules.Find(com => com is T);
        }

        protected virtual void Awake()
        {
        }

        // Modules are added during updates, so each pass runs over a snapshot.
        protected virtual void Update()
        {
            foreach (AbstractModule com in m_Modules.ToArray())
            {
                com.OnComUpdate(Time.deltaTime);
            }
        }

        protected virtual void LateUpdate()
        {
            foreach (AbstractModule com in m_Modules.ToArray())
            {
                com.OnComLateUpdate(Time.deltaTime);
            }
        }

        protected virtual void OnDestroy()
        {
            foreach (AbstractModule com in m_Modules.ToArray())
            {
                com.OnComDestroy();
            }
            m_Modules.Clear();
        }

        protected virtual void OnApplicationFocus(bool focus)
        {
            TSingleton<EventSystem>.S.Send(EngineEventID.OnApplicationFocusChange, focus);
        }
    }
}
