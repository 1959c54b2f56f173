/*
 * Tip panel shown at a level's start or between levels. It pauses the game, shows a begin or next
 * banner (with a random face when advancing), and lists the sprites in play for the current level.
 * In release mode the close button is hidden and a timer closes the panel after m_CloseDelayTime;
 * otherwise the debug panel opens and the player closes the panel with the button. Closing resumes
 * the game.
 */
using Qarth;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class LevelTipsPanel : AbstractPanel
    {
        #region field
        [SerializeField]
        private Image m_SmailIcon;
        [SerializeField]
        private Transform m_LevelUpRoot;
        [SerializeField]
        private GameObject m_NextImage;
        [SerializeField]
        private GameObject m_BeginImage;                
        [SerializeField]
        private IUListView m_ListView;
        [SerializeField]
        private PositionTweenBehaviour m_ColorRootTween;
        [SerializeField]
        private TweenBehaviour[] m_DisplayTweenBehaviours;
        [SerializeField]
        private Button m_CloseButton;
        [SerializeField]
        private float m_CloseDelayTime = 2;
        #endregion
        #region override

        protected override void OnOpen()
        {
            TSingleton<EventSystem>.S.Send(EventID.PasueGame);

            m_CloseButton.onClick.AddListener(CloseSelfPanel);
            if (AppConfig.S.appMode == APP_MODE.ReleaseMode)
            {
                m_CloseButton.gameObject.SetActive(false);
                // Closes automatically after m_CloseDelayTime seconds, which is 2 by default.
                TMonoSingleton<Timer>.S.Post2Really(OnTimeReach, m_CloseDelayTime);
            }
            else
            {
                OpenDependPanel(UIID.DebugPanel);
            }
        }

        protected override void OnClose()
        {
            TSingleton<EventSystem>.S.Send(EventID.ResumeGame);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            bool isBeginLevel = false;
            if (args != null && args.Length > 0)
            {
                // A non-bool args[0] throws here. With no args the panel is treated as a
                // next-level screen.
                isBeginLevel = (bool)args[0];
            }

            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            UpdateUI(isBeginLevel);
            StartCoroutine(ShowAppearAnim());
        }

        private void OnTimeReach(int count)
        {
            CloseSelfPanel();
        }

        #endregion

        #region function
        private void UpdateUI(bool isBeginLevel)
        {
            if (isBeginLevel)
            {
                m_LevelUpRoot.gameObject.SetActive(false);
                m_BeginImage.SetActive(true);
                m_NextImage.SetActive(false);
                
                Vector3 pos = m_ColorRootTween.startPos;
                // Negates the stored start Y, so the colour root tween starts from the mirrored
                // vertical side.
                m_ColorRootTween.startPos = new Vector3(pos.x, -pos.y, pos.z);
            }
            else
            {
                m_LevelUpRoot.gameObject.SetActive(true);
                m_BeginImage.SetActive(false);
                m_NextImage.SetActive(true);
                // The random index is offset by one to pick a face_N sprite through FindSprite.
                int randomIndex = RandomHelper.Range(0, 10) + 1;
                m_SmailIcon.sprite = FindSprite(string.Format("face_{0}",randomIndex));
            }          

            TDLevelDiff dif = TDLevelDiffTable.GetLevelDiffByIndex(GameMgr.S.gameplayMgr.levelIndex);
            // The number of cells is the level's type count capped at the theme's sprite count: a
            // typeCount of 8 with a 6-sprite theme gives 6 cells.
            int spriteCount = dif.typeCount;
            if ( spriteCount > GameMgr.S.themeModule.GetThemeSpriteCount() )
            {
                spriteCount = GameMgr.S.themeModule.GetThemeSpriteCount();
            }
            m_ListView.SetCellRenderer(OnCellRenderer);
            m_ListView.SetDataCount(spriteCount);
        }

        private void OnCellRenderer(Transform root, int index)
        {
            // The cell index maps straight to the theme sprite index.
            root.GetComponent<Image>().sprite = GameMgr.S.themeModule.GetSprite(index);
        }

        private IEnumerator ShowAppearAnim()
        {
            // Waits one frame so the freshly updated UI is in place before the display tweens
            // start.
            yield return 0;
            for ( int i = 0; i < m_DisplayTweenBehaviours.Length; i ++ )
            {
                m_DisplayTweenBehaviours[i].StartAnim(0);
            }
        }
        #endregion
    }
}
