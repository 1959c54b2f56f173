/*
 * Splash logo chosen by screen shape and shown for m_ShowTime seconds, after which a callback
 * passed on open runs once. The image's loader is held until the panel closes and is then
 * recycled.
 */
using UnityEngine;
using UnityEngine.UI;
using Qarth;

namespace SydaTia.Game
{
    public class LogoPanel : AbstractPanel
    {
        #region field
        [SerializeField]
        private float m_ShowTime = 1f;
        [SerializeField]
        private string m_PhoneImageName;
        [SerializeField]
        private string m_PadImageName;
        [SerializeField]
        private RawImage m_Image;
        private System.Action m_Listener;
        private int m_TimeID = 0;
        #endregion

        #region System
        private ResLoader m_ImageLoader;

        protected override void OnUIInit()
        {
            float ratio = (float)Screen.height / (float)Screen.width;
            string imageName = string.Empty;
            // A height-to-width ratio above 1.56 picks the phone image: 1920×1080 gives 1.78 and
            // takes the phone image, while 2048×1536 gives 1.33 and takes the pad image.
            if (ratio > 1.56f)
            {
                imageName = m_PhoneImageName;
            }
            else
            {
                imageName = m_PadImageName;
            }
            m_ImageLoader = ResLoader.Allocate("LogoPanel");
            Texture2D image = m_ImageLoader.LoadSync(imageName) as Texture2D;
            m_Image.texture = image;
        }

        protected override void OnClose()
        {
            if ( m_ImageLoader != null )
            {
                m_ImageLoader.Recycle2Cache();
                m_ImageLoader = null;
            }
        }

        protected override void OnPanelOpen(params object[] args)
        {
            if (args != null && args.Length > 0 )
            {
                // A non-Action argument yields null here, so no callback runs.
                m_Listener = args[0] as System.Action;
            }

            // Reopening cancels the pending timer, so the countdown restarts.
            if ( m_TimeID > 0 )
            {
                TMonoSingleton<Timer>.S.Cancel(m_TimeID);
            }
            m_TimeID = TMonoSingleton<Timer>.S.Post2Really(OnTimeReach, m_ShowTime);
        }

        private void OnTimeReach(int count)
        {
            m_TimeID = -1;
            if (m_Listener != null )
            {
                m_Listener();
                // Cleared after running, so the callback never fires twice.
                m_Listener = null;
            }
        }
        #endregion
    }
}
