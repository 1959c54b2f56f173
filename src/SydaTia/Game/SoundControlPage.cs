/*
 * Links two optional toggles to the audio manager's sound and music switches. A toggle that is on
 * means that audio is disabled. Every change also plays the default click sound.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class SoundControlPage : MonoBehaviour
	{
		[SerializeField] private Toggle m_SoundSwitch;
		[SerializeField] private Toggle m_MusicSwitch;

		private void Awake()
		{
			// Either toggle may be left unassigned in the inspector; an unassigned one is skipped.
			if (m_SoundSwitch != null)
			{
				// The toggle shows the opposite of the enabled flag, so on means sound is muted.
				m_SoundSwitch.isOn = !TMonoSingleton<AudioMgr>.S.isSoundEnable;
				m_SoundSwitch.onValueChanged.AddListener(result =>
				{
					TMonoSingleton<AudioMgr>.S.isSoundEnable = !result;
					TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
				});
			}
			if (m_MusicSwitch != null)
			{
				// The music toggle is inverted like the sound toggle: on means music is disabled.
				m_MusicSwitch.isOn = !TMonoSingleton<AudioMgr>.S.isMusicEnable;
				m_MusicSwitch.onValueChanged.AddListener(result =>
				{
					TMonoSingleton<AudioMgr>.S.isMusicEnable = !result;
					TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
				});
			}
		}
		
	}
}
