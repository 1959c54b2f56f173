// Stand-in for Qarth's AbstractPage (not the real framework): a part inside a panel's prefab, with hooks
// called by UIMgr as its panel opens; its events belong to the panel.
using System;
using UnityEngine;

namespace Qarth
{
    public abstract class AbstractPage : MonoBehaviour
    {
        internal AbstractPanel m_Panel;

        protected internal virtual void OnUIInit()
        {
        }

        protected internal virtual void OnOpen()
        {
        }

        protected internal virtual void OnParamUpdate()
        {
        }

        protected internal virtual void BeforDestroy()
        {
        }

        protected void RegisterEvent<T>(T key, OnEvent handler) where T : IConvertible
        {
            m_Panel.RegisterEvent(key, handler);
        }

        protected Sprite FindSprite(string spriteName)
        {
            return m_Panel.FindSprite(spriteName);
        }
    }
}
