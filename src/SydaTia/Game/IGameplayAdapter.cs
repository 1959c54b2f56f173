/*
 * Rules of one game mode, handed to GameplayMgr.StartChallenge: the record file and high score,
 * generation count and timing per level difficulty, time changes for right and wrong clicks, and
 * the elimination score.
 */
namespace SydaTia.Game
{
    public interface IGameplayAdapter
    {
        string recordFileName
        {
            get;
        }

        int historyHighScore
        {
            get;
            set;
        }

        void OnChallengeStart();

        int GetMaxGenerateCount(int levelIndex);

        bool isThemeRandom
        {
            get;
        }

        float GetWrongClickAdjustTime(int wrongClickCount);

        float GetRightClickAdjustTime(int eliminateCount, int preAdjustCount);

        int GetElimateScore(TDLevel data);

        float GetInitCountPrecent(TDLevelDiff data);

        float GetMinGenerateTime(TDLevelDiff data);

        float GetMaxGenerateTime(TDLevelDiff data);
    }
}
