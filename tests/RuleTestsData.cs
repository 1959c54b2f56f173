/*
 * Checks game rules against the data tables through the shared GameMgr.S singleton: how
 * ThemeModule picks a theme per level in challenge and casual modes, how level and difficulty rows
 * are found by id, how show elements are drawn, how HighScoreRecorder saves and reports scores,
 * and how drama text is filled in. GameFixture.Use sets the game mode first, and
 * GameFixture.WithTable runs a body with a small CSV table, so the expected numbers come from
 * those strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydaTia.Game;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which matters because they all change
    /// the same singleton and PlayerPrefs.
    /// </summary>
    [Collection("Game")]
    public class RuleTestsData
    {
        [Fact]
        public void ChallengeLevelsTakeTheirOwnThemeUnlessForcedOnce()
        {
            GameFixture.Use(ChallengeModeAdapter.S);
            ThemeModule themes = GameMgr.S.themeModule;
            for (int i = 0; i < TDThemeTable.count; i++)
            {
                themes.RandomTheme(i);
                Assert.Equal(TDThemeTable.dataList[i].id, themes.themeID);
            }
            themes.RandomTheme(0);
            // A forced pick changes the theme once, even for the same level, and the next call for
            // level 0 returns to row 0's theme.
            themes.ForceRandomNextLevel();
            themes.RandomTheme(0);
            Assert.NotEqual(TDThemeTable.dataList[0].id, themes.themeID);
            themes.RandomTheme(0);
            Assert.Equal(TDThemeTable.dataList[0].id, themes.themeID);
        }

        [Fact]
        public void PastTheTableAChallengeThemeChangesAndHasEnoughTileKinds()
        {
            GameFixture.Use(ChallengeModeAdapter.S);
            // Only rows 1 and 4 have Count 8, so starting on theme 1, levels past the level table
            // are expected to alternate 4, 1, 4, 1 and never take a Count 5 row.
            GameFixture.WithTable(TDThemeTable.metaData, "Id,Name,Count\n1,A,8\n2,B,5\n3,C,5\n4,D,8\n5,E,5\n", () =>
            {
                ThemeModule themes = GameMgr.S.themeModule;
                themes.ActiveTheme(1);
                for (int i = 0; i < 4; i++)
                {
                    themes.RandomTheme(TDLevelTable.count + i);
                    Assert.Equal(i % 2 == 0 ? 4 : 1, themes.themeID);
                }
            });
            // With one Count 8 row there is nothing else to switch to, so theme 1 stays.
            GameFixture.WithTable(TDThemeTable.metaData, "Id,Name,Count\n1,A,8\n2,B,5\n", () =>
            {
                ThemeModule themes = GameMgr.S.themeModule;
                themes.ActiveTheme(1);
                themes.RandomTheme(TDLevelTable.count);
                Assert.Equal(1, themes.themeID);
            });
        }

        [Fact]
        public void CasualThemesComeInShuffledPassesEvenWithARevive()
        {
            GameFixture.Use(CasualModeAdapter.S);
            ThemeModule themes = GameMgr.S.themeModule;
            themes.RebuildRandomList();
            int all = TDThemeTable.count;
            List<int> picked = new List<int>();
            // Two full passes; at n equal to all a revive forces a new theme and replays level n -
            // 1, and each pass must still hold every theme once.
            for (int n = 0; n < 2 * all; n++)
            {
                if (n == all)
                {
                    themes.ForceRandomNextLevel();
                }
                themes.RandomTheme(n < all ? n : n - 1);
                picked.Add(themes.themeID);
            }
            Assert.Equal(all, picked.Take(all).Distinct().Count());
            Assert.Equal(all, picked.Skip(all).Distinct().Count());
        }

        [Fact]
        public void ACasualReviveDoesNotForceTheNextChallengeTheme()
        {
            GameFixture.Use(CasualModeAdapter.S);
            // The force is set and used up in casual mode, so after switching to challenge the
            // theme must still be row 0's.
            GameMgr.S.themeModule.ForceRandomNextLevel();
            GameMgr.S.themeModule.RandomTheme(0);
            GameMgr.S.themeModule.ActiveTheme(TDThemeTable.dataList[0].id);
            GameFixture.Use(ChallengeModeAdapter.S);
            Assert.Equal(TDThemeTable.dataList[0].id, GameMgr.S.themeModule.themeID);
        }

        [Fact]
        public void LevelLookUpsUseIdsAndFallBackToTheLastRow()
        {
            // Ids 0, 7, 2 are out of order: id 7 finds B by id, missing id 1 falls back to the
            // last row C, level 0 has LevelDiff 4 so its diff row id is 4, and missing level 5
            // falls back to C and so to diff id 2.
            GameFixture.WithTable(TDLevelTable.metaData, "Id,Name,LevelDiff,ElimateScore,ElimateScoreCasual\n0,A,4,1,1\n7,B,9,1,1\n2,C,2,1,1\n", () =>
            {
                Assert.Equal("B", TDLevelTable.GetLevelByIndex(7).name);
                Assert.Equal("C", TDLevelTable.GetLevelByIndex(1).name);
                Assert.Equal(4, TDLevelDiffTable.GetLevelDiffByIndex(0).id);
                Assert.Same(TDLevelDiffTable.dataList.Last(), TDLevelDiffTable.GetLevelDiffByIndex(7));
                Assert.Equal(2, TDLevelDiffTable.GetLevelDiffByIndex(5).id);
            });
        }

        [Fact]
        public void ShowElementsAreEightDistinctNumbersOfOneRandomRow()
        {
            HashSet<string> rows = new HashSet<string>();
            for (int n = 0; n < 200; n++)
            {
                // The text up to the underscore names the row, and the eight names must be that
                // row's numbers 1 to 8 with none repeated.
                string[] names = TDShowThemeTable.RandomShowElement(8);
                string row = names[0].Substring(0, names[0].IndexOf('_') + 1);
                Assert.Equal(Enumerable.Range(1, 8).Select(k => row + k), names.OrderBy(s => s));
                rows.Add(row);
            }
            Assert.Equal(Enumerable.Range(1, TDShowThemeTable.count).Select(k => "element" + k + "_"), rows.OrderBy(s => s));
        }

        [Fact]
        public void HighScoreKeepsAndReportsOnlyAHigherScore()
        {
            // A new key per run keeps scores that earlier runs saved in PlayerPrefs out of the
            // test.
            string key = "ruletests_" + Guid.NewGuid().ToString("N");
            HighScoreRecorder recorder = new HighScoreRecorder(key, "ruletests_board");
            Assert.Equal(0, recorder.higiScore);
            Assert.Contains("[Social] ReportScore ruletests_board 50", GameFixture.Capture(() => recorder.higiScore = 50));
            Assert.Equal("", GameFixture.Capture(() => { recorder.higiScore = 30; recorder.higiScore = 50; }));
            Assert.Equal(50, new HighScoreRecorder(key, "ruletests_board").higiScore);
            // An empty board name still saves the score but reports nothing.
            HighScoreRecorder local = new HighScoreRecorder(key + "_local", "");
            Assert.Equal("", GameFixture.Capture(() => local.higiScore = 10));
            Assert.Equal(10, PlayerPrefs.GetInt(key + "_local"));
        }

        [Fact]
        public void AStoredHighScoreIsNotLoweredBeforeItIsRead()
        {
            string key = "ruletests_" + Guid.NewGuid().ToString("N");
            // The second recorder sets 40 without reading first, so the stored 70 must be what it
            // compares against.
            new HighScoreRecorder(key, "").higiScore = 70;
            new HighScoreRecorder(key, "").higiScore = 40;
            Assert.Equal(70, PlayerPrefs.GetInt(key));
        }

        [Fact]
        public void DramaTextGetsThePlayerName()
        {
            Assert.Equal("hi PlayerOne", GameMgr.S.poltProcessModule.ProcessDrama("hi <user_name>"));
        }
    }
}
