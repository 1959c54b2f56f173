/*
 * Supplies GameplayMgr with the casual-mode rules as a singleton IGameplayAdapter. These rules are
 * its own high-score key and leaderboard, a random theme order rebuilt at each challenge start,
 * its own save file, and the casual columns of the level and difficulty tables. Swapping the
 * adapter swaps all of these values together.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// 休闲模式适配器（适配器模式）
    ///
    /// </summary>
    public class CasualModeAdapter : TSingleton<CasualModeAdapter>, IGameplayAdapter
    {
        private HighScoreRecorder m_ScoreRecorder;

        public CasualModeAdapter()
        {
            // Key and board differ from the challenge adapter's, so each mode keeps a separate
            // best score.
            m_ScoreRecorder = new HighScoreRecorder("casualhighscore_121", "casual_score");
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
            return 0;
        }

        public bool isThemeRandom
        {
            get
            {
                return true;
            }
        }

        public string recordFileName
        {
            get
            {
                return "casual.bin";
            }
        }

        public void OnChallengeStart()
        {
            GameMgr.S.themeModule.RebuildRandomList();
        }

        public float GetWrongClickAdjustTime(int wrongClickCount)
        {
            return 0.05f;
        }

        /// <summary>
        /// Gives 0.05 only when at least 30 eliminations have happened since preAdjustCount. For
        /// example, 45 and 10 differ by 35 and give 0.05, while 35 and 10 differ by 25 and give 0.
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
            return data.elimateScoreCasual;
        }

        public float GetInitCountPrecent(TDLevelDiff data)
        {
            return data.initCountPrecentCasual;
        }

        public float GetMinGenerateTime(TDLevelDiff data)
        {
            return data.minGenerateTimeCasual;
        }

        public float GetMaxGenerateTime(TDLevelDiff data)
        {
            return data.maxGenerateTimeCasual;
        }
    }
}
