/*
 * Offers a revive by rewarded video, with a five-second countdown bar that closes the panel when
 * it runs out. If the reward is granted, it revives the level one frame later, closes the parent
 * panel and opens the level tips panel. Otherwise the panel just closes. Closing sends
 * OnWatchADPanelClose, which FailedPanel uses to show its buttons again.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SydaTia.Game
{
	public class WatchAdPanel : AbstractPanel
	{
		[SerializeField] private Button m_WatchAdButton;
		[SerializeField] private Button m_CancelButton;
		
		[SerializeField] private Image m_Progress;

		/// <summary>
		/// Set once the ad is requested. It stops the countdown and keeps the timeout from closing
		/// the panel while the ad plays.
		/// </summary>
		private bool m_IsWatchAD;

		protected override void OnUIInit()
		{
			m_WatchAdButton.onClick.AddListener(OnClickWatchADButton);
			m_CancelButton.onClick.AddListener(OnClickCancelButton);
		}

		protected override void OnPanelOpen(object[] args)
		{
			StartCoroutine(UpdateSchedule());
		}

		public override BackKeyCodeResult OnBackKeyDown()
		{
			OnClickCancelButton();
			return BackKeyCodeResult.PROCESS_AND_BLOCK;
		}

		/// <summary>
		/// Stops the countdown so it can't call CloseSelfPanel after the panel has closed. The
		/// close event is sent on every close path.
		/// </summary>
		protected override void OnClose()
		{
            StopAllCoroutines();
            TSingleton<EventSystem>.S.Send(EventID.OnWatchADPanelClose);
        }

		private void OnClickCancelButton()
		{
			CloseSelfPanel();
		}
		
		private IEnumerator UpdateSchedule()
		{
			// Drains the fill from 1 toward 0 over five seconds of frame time. For example, 2.5
			// seconds left shows 0.5.
			float totalTime = 5f;
			float leftTime = totalTime;
			while (leftTime > 0)
			{
				if (m_IsWatchAD)
				{
					yield break;
				}

				m_Progress.fillAmount = leftTime / totalTime;

				leftTime -= Time.deltaTime;

				yield return 0;
			}

			if (!m_IsWatchAD)
			{
				CloseSelfPanel();
			}
		}

		private void OnClickWatchADButton()
		{
			AdDisplayer.Builder()
				.SetPlacementID("RewardVideo")
				.SetOnAdShowResultCallback(OnTryAgainAdCloseEvent)
				.Show("Revive");

			// Set only after Show is called, so the countdown's next frame sees it and stops.
			m_IsWatchAD = true;
		}

		private void OnTryAgainAdCloseEvent(bool isShow, bool isReward, string rewardID)
		{
			if (isShow && isReward)
			{
				StartCoroutine(DoReliveLevel());
			}
			else
			{
				CloseSelfPanel();
			}
		}

		/// <summary>
		/// Waits one frame before reviving and changing panels. Closing the parent panel with this
		/// one removes the game-over screen as well.
		/// </summary>
		private IEnumerator DoReliveLevel()
		{
			yield return 0;

			GameMgr.S.gameplayMgr.ReliveLevel();
			
			TMonoSingleton<UIMgr>.S.CloseParentPanel(this, true);
			TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LevelTipsPanel, true);
		}
	}
}
