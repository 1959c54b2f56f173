// Stand-in for Qarth's AudioMgr (not the real framework): no sound, logs what would play; the
// switches are kept in PlayerPrefs.
using UnityEngine;

namespace Qarth
{
    public class AudioMgr : TMonoSingleton<AudioMgr>
    {
        private const string KEY_SOUND = "qarth_sound_enable";
        private const string KEY_MUSIC = "qarth_music_enable";

        public bool isSoundEnable
        {
            get { return PlayerPrefs.GetInt(KEY_SOUND, 1) == 1; }
            set { PlayerPrefs.SetInt(KEY_SOUND, value ? 1 : 0); }
        }

        public bool isMusicEnable
        {
            get { return PlayerPrefs.GetInt(KEY_MUSIC, 1) == 1; }
            set { PlayerPrefs.SetInt(KEY_MUSIC, value ? 1 : 0); }
        }

        public void PlaySound(string name, bool loop = false)
        {
            if (isSoundEnable)
            {
                Log.i("[Audio] PlaySound " + name + (loop ? " (loop)" : ""));
            }
        }
    }
}
