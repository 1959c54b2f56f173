/*
 * xUnit theories check GameLevel and PairChecker board rules on small boards that GameFixture
 * builds from strings, with '|' separating rows. Most cases run both with and without the casual
 * adapter installed through GameFixture.Use.
 */
using System;
using System.Linq;
using SydaTia.Game;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in one collection do not run in parallel, which these tests need because they share
    /// static state such as PairChecker.tempIndex and the installed adapter.
    /// </summary>
    [Collection("Game")]
    public class RuleTestsBoard
    {
        [Theory]
        [InlineData("0..0", "1,0")]
        [InlineData("0|.|.|0", "0,1")]
        [InlineData("00..", "none")]
        [InlineData("0|0|.", "none")]
        [InlineData("0.10", "none")]
        [InlineData("0|1|.|0", "none")]
        [InlineData("0..|...|..0", "2,0")]
        [InlineData("0.1|...|..0", "0,2")]
        [InlineData("..0|...|0..", "0,0")]
        [InlineData("1.0|...|0..", "2,2")]
        [InlineData("0.1|...|2.0", "none")]
        public void PairCheckerFindsTheSquareThatClearsAPair(string rows, string hint)
        {
            bool found = PairChecker.CheckerPair(GameFixture.Level(rows));
            // The hint is tempIndex written as x,y, with x the position within a row and y the
            // row. For example, "0..0" expects 1,0 and "0|.|.|0" expects 0,1.
            Assert.Equal(hint, found ? PairChecker.tempIndex.x + "," + PairChecker.tempIndex.y : "none");
        }

        [Theory]
        [InlineData(false, 15)]
        [InlineData(true, 5)]
        public void TapOrderScoresBaseBaseDoubleTriple(bool casual, int score)
        {
            GameFixture.Use(GameFixture.Adapter(casual));
            GameLevel level = GameFixture.Level("00000", 2);
            // Gives the second argument for each tap, with -1 for the last. Paired with times, it
            // yields a normal score of 15, 15, 30, 45, 15 and a casual score of 5, 5, 10, 15, 5.
            int[] order = { 0, 1, 2, 3, -1 };
            int[] times = { 1, 1, 2, 3, 1 };
            for (int k = 0; k < order.Length; k++)
            {
                int before = level.totalScore;
                level.Eliminate(level.board[k, 0], order[k]);
                Assert.Equal(score * times[k], level.totalScore - before);
            }
            Assert.Equal(0, level.runtimeData.activeCellCount);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EveryThirtiethEliminationShortensGeneration(bool casual)
        {
            GameFixture.Use(GameFixture.Adapter(casual));
            GameLevel level = GameFixture.Level(string.Join("|", Enumerable.Repeat("00000000", 8)));
            for (int n = 1; n <= 60; n++)
            {
                // The first index cycles through 0 to 7 and the second increases every 8 taps, so
                // the 60 taps each hit a different square.
                level.Eliminate(level.board[(n - 1) % 8, (n - 1) / 8], 0);
                // Integer division makes the expected value 0 below 30 taps, 0.05 from 30 to 59
                // and 0.1 at 60.
                Assert.Equal(n / 30 * 0.05f, level.generateTimeAdjust, 4);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WrongTapsAddMoreTilesUntilTheBoardIsFull(bool casual)
        {
            GameFixture.Use(GameFixture.Adapter(casual));
            GameLevel level = GameFixture.Level(string.Join("|", Enumerable.Repeat(".....", 5)));
            // The first ten counts add up to 25, which fills the 5x5 board, so the eleventh wrong
            // tap adds nothing.
            foreach (int added in new int[] { 1, 1, 1, 2, 2, 3, 3, 4, 4, 4, 0 })
            {
                int before = level.runtimeData.activeCellCount;
                level.OnWrongClick();
                Assert.Equal(added, level.runtimeData.activeCellCount - before);
            }
            // The expected 0.55 equals 11 taps times 0.05.
            Assert.Equal(0.55f, level.generateTimeAdjust, 4);
            Assert.DoesNotContain(level.board.Cast<CellInfo>(), c => c.color < 0);
        }

        [Theory]
        [InlineData("01230|12301", true, true, GameLevelState.Failed)]
        [InlineData("0.1.2|.....", true, true, GameLevelState.Running)]
        [InlineData("0..0.|.....", true, true, GameLevelState.Running)]
        [InlineData("0.1..|.....", true, true, GameLevelState.Success)]
        [InlineData("0.1..|.....", false, true, GameLevelState.Running)]
        [InlineData("01230|12301", true, false, GameLevelState.Running)]
        public void LevelIsLostWhenFullAndWonWhenMostlyEmptyWithoutPairs(string rows, bool dirty, bool playing, GameLevelState state)
        {
            // Cases: a full board without pairs fails, and a board with a pair keeps running. Two
            // tiles win, three do not. Not dirty or not playing stays Running.
            GameLevel level = GameFixture.Level(rows, 0, dirty);
            level.isPlaying = playing;
            level.LateUpdate(0);
            level.isPlaying = true;
            Assert.Equal(state, level.gameLevelState);
        }

        [Theory]
        [InlineData(false, 19)]
        [InlineData(true, 16)]
        public void ALevelStartsWithTheModesShareOfTiles(bool casual, int tiles)
        {
            GameFixture.Use(GameFixture.Adapter(casual));
            GameLevel level = new GameLevel();
            // The count is checked only after the second start, which runs with levelIndex 2: 19
            // of 64 squares normally and 16 in casual mode.
            level.StartLevel(8, 8);
            level.levelIndex = 2;
            level.StartLevel(8, 8);
            Assert.Equal(tiles, level.runtimeData.activeCellCount);
            Assert.Equal(tiles, level.board.Cast<CellInfo>().Count(c => c.color >= 0));
        }

        [Theory]
        [InlineData(false, 0f, 3f, 5f)]
        [InlineData(true, 0.5f, 3.5f, 5.5f)]
        [InlineData(false, 10f, 0.5f, 0.5f)]
        public void GenerationDelayIsTheModesRangeLessTheAdjustmentAtLeastTheMinimum(bool casual, float adjust, float min, float max)
        {
            GameFixture.Use(GameFixture.Adapter(casual));
            GameLevel level = GameFixture.Level(".....", 2, false);
            level.runtimeData.generateTimeAdjust = adjust;
            // The generation delay is drawn from a range, so it is sampled 30 times. Each time
            // nextGenerateTime is reset to -1 so LateUpdate sets it again. An adjustment of 10
            // collapses the range to exactly 0.5.
            for (int i = 0; i < 30; i++)
            {
                level.nextGenerateTime = -1;
                level.LateUpdate(0);
                Assert.InRange(level.nextGenerateTime, min, max);
            }
        }
    }
}
