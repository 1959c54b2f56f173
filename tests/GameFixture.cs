/*
 * Sets up the shared fixture and static helpers for the in-process rule tests. The constructor
 * sets PERSISTENT_DATA_PATH to a new temp folder and adds a GameMgr, then steps frames with
 * RunUntil: first until the home panel exists, then, after clicking ChallengeButton, until a level
 * is playing with no tips panel left. Dispose deletes the folder. The static helpers let a test
 * switch the gameplay adapter, build a GameLevel from a short row string, capture console output,
 * or swap a config table's contents for the length of a test body.
 */
using System;
using System.IO;
using System.Text;
using Qarth;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every test class marked with the "Game" collection shares one GameFixture, so the boot runs
    /// once for all of them and those tests do not run in parallel with each other.
    /// </summary>
    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    // Boots the game once in this process and starts a challenge, so the tables and singletons are loaded.
    public class GameFixture : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each fixture its own empty folder, so files written by earlier
        /// test sessions are not picked up.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "ruletests-" + Guid.NewGuid().ToString("N"));

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", m_Folder);
            new GameObject("GameMgr").AddComponent<GameMgr>();
            RunUntil(() => UnityEngine.Object.FindObjectsOfType<HomePanel>().Length > 0);
            // Array.Find gives null when no button has that name, so a missing ChallengeButton
            // ends the constructor with a NullReferenceException.
            Array.Find(UnityEngine.Object.FindObjectsOfType<Button>(), b => b.gameObject.name == "ChallengeButton").onClick.Invoke();
            RunUntil(() => UnityEngine.Object.FindObjectsOfType<LevelTipsPanel>().Length > 0);
            // The tips panel shows before play starts, so the fixture waits for it to appear and
            // then to close; tests start with a playing level and no panel on top.
            RunUntil(() => GameplayMgr.S.isPlaying && UnityEngine.Object.FindObjectsOfType<LevelTipsPanel>().Length == 0);
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        private static void RunUntil(Func<bool> done)
        {
            // The condition is checked before each frame, so one that is already true costs no
            // frame; at 3000 frames without success the assertion fails the whole fixture.
            for (int i = 0; !done(); i++)
            {
                Assert.True(i < 3000, "the game did not get there");
                Application.RunFrame();
            }
        }

        public static void Use(IGameplayAdapter adapter)
        {
            // Passing the adapter already in use does nothing. Any other adapter starts a fresh
            // challenge with it and then steps one frame.
            if (GameplayMgr.S.adapter != adapter)
            {
                GameplayMgr.S.StartChallenge(false, adapter);
                Application.RunFrame();
            }
        }

        public static IGameplayAdapter Adapter(bool casual)
        {
            // true gives CasualModeAdapter.S and false gives ChallengeModeAdapter.S.
            return casual ? CasualModeAdapter.S : ChallengeModeAdapter.S;
        }

        // Rows split by '|', row 0 first; '.' is empty, a digit is a tile of that colour.
        public static GameLevel Level(string rows, int levelIndex = 0, bool dirty = true)
        {
            string[] r = rows.Split('|');
            // levelIndex and the dirty flag are passed straight through, and colorCount is always
            // 4.
            GameLevelRuntimeData data = new GameLevelRuntimeData { levelIndex = levelIndex, isDirty = dirty, colorCount = 4 };
            StringBuilder info = new StringBuilder();
            // Goes through the rows joined in order. For example, "1.|.2" gives boardInfo
            // "1,-1,-1,2," (note the trailing comma) and activeCellCount 2. Any character other
            // than '.' counts as a tile and is written as it stands.
            foreach (char c in rows.Replace("|", ""))
            {
                info.Append(c == '.' ? "-1" : c.ToString()).Append(',');
                data.activeCellCount += c == '.' ? 0 : 1;
            }
            data.boardInfo = info.ToString();
            GameLevel level = new GameLevel();
            // Width comes from row 0 and height from the number of rows, so all rows are expected
            // to have one length: "1.|.2" gives BoardSize(2, 2).
            level.StartLevel(new BoardSize(r[0].Length, r.Length), data);
            return level;
        }

        public static string Capture(Action action)
        {
            StringWriter writer = new StringWriter();
            TextWriter old = Console.Out;
            // Console.Out is shared by the whole process, so output from anything else running
            // during action also ends up in the returned text.
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                // Runs even when action throws, so later output goes back to the old writer.
                Console.SetOut(old);
            }
            return writer.ToString();
        }

        // Parses the table from csv for the body, then from its shipped file again.
        public static void WithTable(TDTableMetaData table, string csv, Action body)
        {
            // The csv string is parsed as UTF-8 bytes, just as the shipped file is.
            table.onParse(Encoding.UTF8.GetBytes(csv));
            try
            {
                body();
            }
            finally
            {
                // This is in finally, so the table is restored from
                // StreamingAssets/config/<tableName>.csv under the test binaries even when body
                // throws, and later tests see the real table again.
                table.onParse(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "config", table.tableName + ".csv")));
            }
        }
    }
}
