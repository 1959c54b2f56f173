/*
 * Supplies GameplayMgr with the challenge-mode rules as a singleton IGameplayAdapter. These rules
 * are a separate high-score key and leaderboard, a fixed theme order instead of a random one, its
 * own save file, and the non-casual columns of the level and difficulty tables.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// 挑战模式适配器（适配器模式）
    ///
    /// </summary>
    public class ChallengeModeAdapter : TSingleton<ChallengeModeAdapter>, IGameplayAdapter
    {
        private HighScoreRecorder m_ScoreRecorder;

        public ChallengeModeAdapter()
        {
            m_ScoreRecorder = new HighScoreRecorder("challengehighscore_121", "challenge_score");
        }

        public int historyHighScore
        {
            get
            {
                return m_ScoreRecorder.higiScore;
            }
            set
            {
                m_ScoreRecorder.higiScore = value;
            }
        }

        public int GetMaxGenerateCount(int levelIndex)
        {
            // 最大生产数量
            return -1;
        }

        public bool isThemeRandom
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// GameplayMgr appends this to the persistent data path, so a saved challenge run never
        /// shares a file with a casual one.
        /// </summary>
        public string recordFileName
        {
            get
            {
                return "challenge.bin";
            }
        }

        /// <summary>
        /// Leaves the theme order untouched, unlike the casual adapter, which rebuilds its random
        /// list here.
        /// </summary>
        public void OnChallengeStart()
        {

        }

        /// <summary>
        /// Ignores wrongClickCount, so every wrong click yields the same 0.05.
        /// </summary>
        public float GetWrongClickAdjustTime(int wrongClickCount)
        {
            return 0.05f;
        }

        /// <summary>
        /// Same rule as casual: 0.05 once eliminateCount is at least 30 above preAdjustCount,
        /// otherwise 0.
        /// </summary>
        public float GetRightClickAdjustTime(int eliminateCount, int preAdjustCount)
        {
            if (eliminateCount - preAdjustCount >= 30)
            {
                return 0.05f;
            }
            return 0;
        }

        public int GetElimateScore(TDLevel data)
        {
            return data.elimateScore;
        }

        public float GetInitCountPrecent(TDLevelDiff data)
        {
            return data.initCountPrecent;
        }

        public float GetMinGenerateTime(TDLevelDiff data)
        {
            return data.minGenerateTime;
        }

        public float GetMaxGenerateTime(TDLevelDiff data)
        {
            return data.maxGenerateTime;
        }
    }
}
