// Stand-in for Qarth's UIMgr (not the real framework): panels from the Resources prefabs under one UI
// root, loaded and opened the frame after they are asked for, closed at once, kept bottom to top.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Qarth
{
    public class UIMgr : TMonoSingleton<UIMgr>
    {
        private UIRoot m_UIRoot;
        private readonly List<PanelInfo> m_Panels = new List<PanelInfo>();

        public UIRoot uiRoot
        {
            get { return m_UIRoot; }
        }

        private void Awake()
        {
            GameObject root = new GameObject("UIRoot");
            m_UIRoot = root.AddComponent<UIRoot>();
            m_UIRoot.uiCamera = root.AddComponent<Camera>();
        }

        #region open
        public void OpenPanel<T>(T uiID, params object[] args) where T : IConvertible
        {
            Open(uiID.ToInt32(null), false, null, args);
        }

        public void OpenTopPanel<T>(T uiID, Action<AbstractPanel> listener, params object[] args) where T : IConvertible
        {
            Open(uiID.ToInt32(null), false, listener, args);
        }

        public void OpenBottomPanel<T>(T uiID, Action<AbstractPanel> listener, params object[] args) where T : IConvertible
        {
            Open(uiID.ToInt32(null), true, listener, args);
        }

        private void Open(int uiID, bool bottom, Action<AbstractPanel> listener, object[] args)
        {
            PanelInfo info = Find(uiID);
            if (info == null)
            {
                info = new PanelInfo();
                info.uiID = uiID;
            }
            m_Panels.Remove(info);
            m_Panels.Insert(bottom ? 0 : m_Panels.Count, info);
            info.pending = true;
            info.requestFrame = Time.frameCount;
            info.args = args;
            info.listener = listener;
        }

        private void Update()
        {
            foreach (PanelInfo info in m_Panels.ToArray())
            {
                if (info.pending && info.requestFrame < Time.frameCount && m_Panels.Contains(info))
                {
                    info.pending = false;
                    Show(info);
                }
            }
        }

        private void Show(PanelInfo info)
        {
            AbstractPanel panel = info.panel;
            if (panel == null)
            {
                string path = string.Format(PanelData.PREFIX_PATH, UIDataTable.GetPath(info.uiID)).Substring("Resources/".Length);
                panel = Object.Instantiate(Resources.Load<GameObject>(path), m_UIRoot.transform).GetComponent<AbstractPanel>();
                info.panel = panel;
                panel.m_UIID = info.uiID;
                panel.m_DependIDs = new List<int>();
                panel.m_Pages = panel.GetComponentsInChildren<AbstractPage>();
                foreach (AbstractPage page in panel.m_Pages)
                {
                    page.m_Panel = panel;
                }
                panel.OnUIInit();
                Array.ForEach(panel.m_Pages, p => p.OnUIInit());
                panel.OnOpen();
                Array.ForEach(panel.m_Pages, p => p.OnOpen());
            }
            if (!m_Panels.Contains(info))
            {
                return;
            }
            panel.OnPanelOpen(info.args);
            if (!m_Panels.Contains(info))
            {
                return;
            }
            Array.ForEach(panel.m_Pages, p => p.OnParamUpdate());
            if (info.listener != null)
            {
                info.listener(panel);
            }
        }
        #endregion

        #region find and close
        public PanelInfo FindPanel<T>(T uiID) where T : IConvertible
        {
            return Find(uiID.ToInt32(null));
        }

        private PanelInfo Find(int uiID)
        {
            return m_Panels.Find(i => i.uiID == uiID);
        }

        public void ClosePanel<T>(T uiID) where T : IConvertible
        {
            Close(Find(uiID.ToInt32(null)));
        }

        public void ClosePanel(AbstractPanel panel)
        {
            if (panel != null)
            {
                Close(m_Panels.Find(i => ReferenceEquals(i.panel, panel)));
            }
        }

        // Closes the open panels that depend on this one, then, if asked, this one.
        public void CloseParentPanel(AbstractPanel panel, bool closeSelf)
        {
            foreach (PanelInfo info in m_Panels.ToArray())
            {
                if (info.panel != null && info.panel.m_DependIDs.Contains(panel.m_UIID))
                {
                    Close(info);
                }
            }
            if (closeSelf)
            {
                ClosePanel(panel);
            }
        }

        private void Close(PanelInfo info)
        {
            if (info == null || !m_Panels.Remove(info) || info.panel == null)
            {
                return;
            }
            AbstractPanel panel = info.panel;
            panel.OnClose();
            panel.UnRegisterAllEvent();
            Array.ForEach(panel.m_Pages, p => p.BeforDestroy());
            Object.Destroy(panel.gameObject);
            foreach (int id in panel.m_DependIDs)
            {
                if (!m_Panels.Exists(i => i.panel != null && i.panel.m_DependIDs.Contains(id)))
                {
                    Close(Find(id));
                }
            }
        }
        #endregion

        // The back key goes from the top panel down until one blocks it.
        public void OnBackKeyDown()
        {
            PanelInfo[] panels = m_Panels.ToArray();
            for (int i = panels.Length - 1; i >= 0; i--)
            {
                if (panels[i].panel == null || !m_Panels.Contains(panels[i]))
                {
                    continue;
                }
                BackKeyCodeResult result = panels[i].panel.OnBackKeyDown();
                if (result == BackKeyCodeResult.BLOCK || result == BackKeyCodeResult.PROCESS_AND_BLOCK)
                {
                    return;
                }
            }
        }
    }
}
