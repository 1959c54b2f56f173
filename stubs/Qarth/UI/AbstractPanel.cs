// Stand-in for Qarth's AbstractPanel (not the real framework): a panel's hooks, driven by UIMgr, with
// its registered events and the panels it depends on.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qarth
{
    public abstract class AbstractPanel : MonoBehaviour
    {
        // Made when the panel loads: Instantiate copies fields shallowly from the prefab.
        internal int m_UIID;
        internal AbstractPage[] m_Pages;
        internal List<int> m_DependIDs;
        private List<KeyValuePair<int, OnEvent>> m_Events;

        protected internal virtual void OnUIInit()
        {
        }

        protected internal virtual void OnOpen()
        {
        }

        protected internal virtual void OnPanelOpen(params object[] args)
        {
        }

        protected internal virtual void OnClose()
        {
        }

        public virtual BackKeyCodeResult OnBackKeyDown()
        {
            return BackKeyCodeResult.NOT_PROCESS;
        }

        public void CloseSelfPanel()
        {
            TMonoSingleton<UIMgr>.S.ClosePanel(this);
        }

        public void OpenDependPanel<T>(T uiID) where T : IConvertible
        {
            int id = uiID.ToInt32(null);
            if (!m_DependIDs.Contains(id))
            {
                m_DependIDs.Add(id);
            }
            TMonoSingleton<UIMgr>.S.OpenPanel(id);
        }

        public void RegisterEvent<T>(T key, OnEvent handler) where T : IConvertible
        {
            if (m_Events == null)
            {
                m_Events = new List<KeyValuePair<int, OnEvent>>();
            }
            if (TSingleton<EventSystem>.S.Register(key, handler))
            {
                m_Events.Add(new KeyValuePair<int, OnEvent>(key.ToInt32(null), handler));
            }
        }

        internal void UnRegisterAllEvent()
        {
            if (m_Events == null)
            {
                return;
            }
            foreach (KeyValuePair<int, OnEvent> e in m_Events)
            {
                TSingleton<EventSystem>.S.UnRegister(e.Key, e.Value);
            }
            m_Events = null;
        }

        // No atlases here: a sprite is a blank placeholder named after what was asked for.
        public Sprite FindSprite(string spriteName)
        {
            Sprite sprite = new Sprite();
            sprite.name = spriteName;
            return sprite;
        }
    }
}
