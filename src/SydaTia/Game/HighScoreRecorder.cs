/*
 * Keeps one best score in PlayerPrefs under a given key, reading it on first use, and reports each
 * new best to a leaderboard when one is named.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
    public class HighScoreRecorder
    {
        private string m_Key;
        private string m_RankBoard;
        /// <summary>
        /// A value of -1 means not yet read; the getter then loads the stored value, or 0 if none
        /// is stored.
        /// </summary>
        private int m_Score = -1;

        public HighScoreRecorder(string key, string rankBoard)
        {
            m_Key = key;
            m_RankBoard = rankBoard;
        }

        public int higiScore
        {
            get
            {
                if (m_Score < 0)
                {
                    m_Score = PlayerPrefs.GetInt(m_Key, 0);
                }
                return m_Score;
            }
            set
            {
                // Only a higher score is kept: with 120 stored, setting 90 does nothing, while
                // setting 150 saves it and reports it.
                if (value > higiScore)
                {
                    m_Score = value;
                    PlayerPrefs.SetInt(m_Key, m_Score);
                    if (!string.IsNullOrEmpty(m_RankBoard))
                    {
                        TSingleton<SocialMgr>.S.ReportScore(m_RankBoard, m_Score);
                    }
                }
            }
        }
    }
}
