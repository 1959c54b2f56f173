/*
 * Runs end-to-end tests, each driving the game in a separate PlayProcess. A test sends commands
 * such as "wait", "press <button>", "tap x y", "ui", "board", "find" and "focus", then asserts on
 * the returned lines. Those lines include logged service calls ([Audio], [Social], [Analysis],
 * [Ads]) and dumps of panels and of the board. The helpers chain common routes: StartMode passes
 * the logo and rate prompt into a mode, WinGuideLevel clears the guide board, FailLevel goes on to
 * a loss, and StartPastGuide uses Restart so the guide is skipped. Tests that call Restart check
 * what carries over into the next run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    // One test a job, each through Play as its own process.
    public class JobTests
    {
        /// <summary>
        /// The board dump in the form Board returns it: a LeftCount line, then 8 rows of 8 cells,
        /// with -1 for empty and a colour number otherwise, joined by '|'. Colour 2 is at row 1
        /// column 6, colour 0 at row 3 columns 2 and 5, and colour 1 at row 6 column 1, giving
        /// LeftCount 4.
        /// </summary>
        private const string GuideBoard = "LeftCount:4|-1 -1 -1 -1 -1 -1 -1 -1|-1 -1 -1 -1 -1 -1 2 -1|-1 -1 -1 -1 -1 -1 -1 -1|-1 -1 0 -1 -1 0 -1 -1"
            + "|-1 -1 -1 -1 -1 -1 -1 -1|-1 -1 -1 -1 -1 -1 -1 -1|-1 1 -1 -1 -1 -1 -1 -1|-1 -1 -1 -1 -1 -1 -1 -1";
        /// <summary>
        /// By Tap's mapping this is the empty cell at column 3, row 3. Its nearest tiles to the
        /// left and right are both colour 0, so it is the guide board's pair; Tap(GuideBoard, true)
        /// returns exactly this string.
        /// </summary>
        private const string TapGuidePair = "tap 315 685";
        /// <summary>
        /// Column 2, row 3 holds a colour 0 tile, so this taps an occupied cell rather than an
        /// empty one.
        /// </summary>
        private const string TapGuideTile = "tap 225 685";
        private const string Market = "[Social] OpenMarketRatePage https://example.com/market/sydatia";

        /// <summary>
        /// Returns only the lines produced by these commands, so callers can check the mode-choice
        /// event. The closing wait 4 lets the level start before the caller taps.
        /// </summary>
        private static List<string> StartMode(PlayProcess p, string mode = "CasualButton")
        {
            return p.Run("wait 2.5", "press RateCancelButton", "press " + mode, "wait 4");
        }

        /// <summary>
        /// Meant for a fresh guide board: the one pair tap wins level 1, and wait 6 carries on into
        /// level 2.
        /// </summary>
        private static void WinGuideLevel(PlayProcess p)
        {
            StartMode(p);
            p.Run(TapGuidePair, "wait 6");
        }

        /// <summary>
        /// After level 1 is won, no more taps are sent; the helper waits until sound_failed
        /// appears, with a limit of 400. The Lose test shows the board is then at LeftCount 64,
        /// every cell of the 8 x 8 board.
        /// </summary>
        private static List<string> FailLevel(PlayProcess p)
        {
            WinGuideLevel(p);
            return p.WaitFor("sound_failed", 400);
        }

        private static string Board(PlayProcess p)
        {
            // Drops the lines before "LeftCount:" and keeps that line plus the 8 rows, trimmed and
            // joined with '|', in the same form as GuideBoard.
            return string.Join("|", p.Send("board").SkipWhile(l => !l.StartsWith("LeftCount:")).Take(9).Select(l => l.Trim()));
        }

        private static int LeftCount(string board)
        {
            // "LeftCount:4|..." gives 4.
            return int.Parse(board.Split('|')[0].Substring("LeftCount:".Length));
        }

        private static List<string> Panel(List<string> ui, string name)
        {
            // Takes the lines indented by two spaces right under "panel <name>", stopping at the
            // next unindented line. A panel that is not shown gives an empty list.
            return ui.SkipWhile(l => l != "panel " + name).Skip(1).TakeWhile(l => l.StartsWith("  ")).ToList();
        }

        // Level, high score, score.
        private static string[] GameTexts(PlayProcess p)
        {
            // Removes the seven-character "  text " prefix and keeps the dump's order.
            return Panel(p.Send("ui"), "GamePanel").Where(l => l.StartsWith("  text ")).Select(l => l.Substring(7)).ToArray();
        }

        // A returning player (guide seen) in casual level 1 on a random board.
        private static PlayProcess StartPastGuide()
        {
            using PlayProcess first = PlayProcess.Start();
            StartMode(first);
            // The first process only starts a mode, which is enough for the guide to count as
            // seen. The using declaration disposes it when this method returns, after Restart has
            // already created the second process.
            PlayProcess p = first.Restart();
            StartMode(p);
            return p;
        }

        // A tap on an empty cell whose nearest tiles in the four directions do (pair) or do not share a colour.
        private static string Tap(string board, bool pair)
        {
            // cells[y][x] is the row y after the LeftCount part. Rows j are scanned in the outer
            // loop and columns i in the inner one, and the first empty cell that matches is
            // returned.
            int[][] cells = board.Split('|').Skip(1).Select(row => row.Split(' ').Select(int.Parse).ToArray()).ToArray();
            for (int j = 0; j < 8; j++)
            {
                for (int i = 0; i < 8; i++)
                {
                    List<int> seen = new List<int>();
                    foreach ((int dx, int dy) in new[] { (-1, 0), (1, 0), (0, 1), (0, -1) })
                    {
                        int x = i + dx, y = j + dy;
                        // Steps over empty cells to the first tile in that direction. Reaching the
                        // board edge adds nothing to seen.
                        while (x >= 0 && x < 8 && y >= 0 && y < 8 && cells[y][x] < 0)
                        {
                            x += dx;
                            y += dy;
                        }
                        if (x >= 0 && x < 8 && y >= 0 && y < 8)
                        {
                            seen.Add(cells[y][x]);
                        }
                    }
                    // pair means some colour appears twice among the up to four tiles seen.
                    if (cells[j][i] < 0 && (seen.Distinct().Count() < seen.Count) == pair)
                    {
                        // Cell centres are 90 apart: column i is at x = 45 + 90i and row j at y =
                        // 955 - 90j, so cell (3,3) is 315,685 and row 0 has the largest y.
                        return "tap " + (45 + 90 * i) + " " + (955 - 90 * j);
                    }
                }
            }
            // null when no empty cell fits.
            return null;
        }

        [Fact]
        public void Start_ShowsLogoThenHomeWithRatePromptOnlyOnce()
        {
            using PlayProcess first = PlayProcess.Start();
            Assert.Contains("panel LogoPanel", first.Send("ui"));
            List<string> home = first.Run("wait 2.5", "ui");
            Assert.Contains("[Social] RecordOpenRatePanel", home);
            // The HomePanel buttons in exact dump order.
            Assert.Equal(new[] { "  button CasualButton", "  button ChallengeButton", "  button RankButton", "  button HelpButton", "  button LikeButton" }, Panel(home, "HomePanel"));
            Assert.Contains("panel RatePanel", home);
            Assert.DoesNotContain("panel LogoPanel", home);
            using PlayProcess second = first.Restart();
            List<string> again = second.Run("wait 2.5", "ui");
            Assert.Contains("panel HomePanel", again);
            // The restarted run shows home directly, with no rate prompt this time.
            Assert.DoesNotContain("panel RatePanel", again);
        }

        [Fact]
        public void Casual_StartsLevelOneOnGuideBoard()
        {
            using PlayProcess p = PlayProcess.Start();
            Assert.Contains("[Analysis] CustomEvent ChooseGameModel Casual", StartMode(p));
            // A new player: level 1, with high score and score both 0.
            Assert.Equal(new[] { "level:1", "0", "0" }, GameTexts(p));
            Assert.Equal(GuideBoard, Board(p));
        }

        [Fact]
        public void Challenge_StartsOnGuideBoardAndNextLevelIsNot()
        {
            using PlayProcess p = PlayProcess.Start();
            Assert.Contains("[Analysis] CustomEvent ChooseGameModel Challenge", StartMode(p, "ChallengeButton"));
            Assert.Equal(GuideBoard, Board(p));
            p.Run(TapGuidePair, "wait 6");
            // In challenge the guide win scores 40, twice the 20 that casual scores in the Win
            // test.
            Assert.Equal(new[] { "level:2", "0", "40" }, GameTexts(p));
            Assert.NotEqual(GuideBoard, Board(p));
        }

        [Fact]
        public void Tap_ClearingPairScores()
        {
            using PlayProcess p = StartPastGuide();
            // The cell comes from the random board StartPastGuide gives, and it has a matching
            // pair, so the score must go above 0.
            Assert.Contains("[Audio] PlaySound sound_click_right", p.Send(Tap(Board(p), true)));
            Assert.True(int.Parse(GameTexts(p)[2]) > 0);
        }

        [Fact]
        public void WrongTap_AddsTiles()
        {
            using PlayProcess p = StartPastGuide();
            string board = Board(p);
            Assert.Contains("[Audio] PlaySound sound_click_wrong", p.Send(Tap(board, false)));
            // A tap with no pair adds exactly one tile.
            Assert.Equal(LeftCount(board) + 1, LeftCount(Board(p)));
        }

        [Fact]
        public void Hint_ShowsPairAfterFiveSecondsIdle()
        {
            using PlayProcess p = PlayProcess.Start();
            StartMode(p);
            Assert.Equal(new[] { "found TipsClickImage at 10360,10640" }, p.Run("wait 2", "find TipsClickImage"));
            // Four seconds after the first check, the hint marks 315,685, the same cell as
            // TapGuidePair.
            Assert.Equal(new[] { "found TipsClickImage at 315,685" }, p.Run("wait 2", "find TipsClickImage"));
        }

        [Fact]
        public void Win_ClearsAndScoresRestBeforeTipsThenNextLevel()
        {
            using PlayProcess p = PlayProcess.Start();
            StartMode(p);
            // wait 1.5 is enough for the tips panel to show; the Level_2 begin event only comes
            // during the next wait 4.
            List<string> won = p.Run(TapGuidePair, "wait 1.5", "ui");
            Assert.Contains("[Analysis] LevelComplete Level_1", won);
            Assert.Contains("panel LevelTipsPanel", won);
            Assert.Equal(0, LeftCount(Board(p)));
            Assert.Equal(new[] { "level:1", "0", "20" }, GameTexts(p));
            Assert.Contains("[Analysis] LevelBegin Level_2", p.Send("wait 4"));
            Assert.Equal("level:2", GameTexts(p)[0]);
        }

        [Fact]
        public void Lose_FullBoardOpensFailedPanelWithReviveOfferForFiveSeconds()
        {
            using PlayProcess p = PlayProcess.Start();
            // The 20 points won on the guide level are reported when the level is lost.
            Assert.Contains("[Social] ReportScore casual_score 20", FailLevel(p));
            Assert.Equal(64, LeftCount(Board(p)));
            // At first the revive offer is up with only WatchAdButton; five seconds later it has
            // closed and FailedHomeButton is shown.
            List<string> ui = p.Run("wait 1", "ui");
            Assert.Contains("panel FailedPanel", ui);
            Assert.Contains("  button WatchAdButton", ui);
            Assert.DoesNotContain("  button FailedHomeButton", ui);
            ui = p.Run("wait 5", "ui");
            Assert.DoesNotContain("panel WatchAdPanel", ui);
            Assert.Contains("  button FailedHomeButton", ui);
        }

        [Fact]
        public void Revive_WatchAdRestartsSameLevel()
        {
            using PlayProcess p = PlayProcess.Start();
            FailLevel(p);
            // The reward video revives the player at level 2, the level that was lost, on a board
            // that is no longer full.
            Assert.Contains("[Ads] Show RewardVideo tag=Revive shown=True rewarded=True", p.Run("wait 1", "press WatchAdButton"));
            List<string> ui = p.Run("wait 4", "ui");
            Assert.DoesNotContain("panel FailedPanel", ui);
            Assert.Contains("  text level:2", ui);
            Assert.True(LeftCount(Board(p)) < 64);
        }

        [Fact]
        public void FailedHome_ReturnsToHome()
        {
            using PlayProcess p = PlayProcess.Start();
            FailLevel(p);
            // WatchAdCancelButton closes the revive offer first; as the Lose test shows,
            // FailedHomeButton is not there before that.
            List<string> ui = p.Run("wait 1", "press WatchAdCancelButton", "press FailedHomeButton", "wait 1", "ui");
            Assert.Contains("panel HomePanel", ui);
            Assert.DoesNotContain("panel FailedPanel", ui);
        }

        [Fact]
        public void FailedReplay_StartsNewRunAtLevelOne()
        {
            using PlayProcess p = PlayProcess.Start();
            FailLevel(p);
            Assert.Contains("[Analysis] LevelBegin Level_1", p.Run("wait 1", "press WatchAdCancelButton", "press FailedReplayButton", "wait 4"));
            // The high score keeps the 20 from the lost run while the score starts again at 0.
            Assert.Equal(new[] { "level:1", "20", "0" }, GameTexts(p));
        }

        [Fact]
        public void Pause_HoldsTapsUntilResumeAndRestartGoesHome()
        {
            using PlayProcess p = PlayProcess.Start();
            StartMode(p);
            Assert.Contains("panel PausePanel", p.Run("press PauseButton", "wait 1", "ui"));
            // While paused, a tap on a guide tile produces no output at all. After resume the same
            // tap counts as a wrong tap.
            Assert.Empty(p.Send(TapGuideTile));
            Assert.Contains("[Audio] PlaySound sound_click_wrong", p.Run("press PauseResumeButton", TapGuideTile));
            List<string> restart = p.Run("press PauseButton", "wait 1", "press PauseRestartButton", "wait 1", "ui");
            // Restarting from pause shows an interstitial ad and goes back home, not to a new
            // level.
            Assert.Contains("[Ads] Show Inter tag=PausePanel shown=True rewarded=True", restart);
            Assert.Contains("panel HomePanel", restart);
            Assert.DoesNotContain("panel PausePanel", restart);
        }

        [Fact]
        public void SoundToggles_MuteSoundsAndStoreMusicSetting()
        {
            using PlayProcess p = PlayProcess.Start();
            StartMode(p);
            p.Run("press PauseButton", "wait 1");
            // Turning music off plays exactly one sound. Turning sound off plays none, and no
            // [Audio] line follows even on the winning tap.
            Assert.StartsWith("[Audio] PlaySound ", Assert.Single(p.Send("press MusicToggle")));
            Assert.Empty(p.Send("press SoundToggle"));
            List<string> won = p.Run("press PauseResumeButton", TapGuidePair);
            Assert.Contains("[Analysis] LevelComplete Level_1", won);
            Assert.DoesNotContain(won, l => l.StartsWith("[Audio]"));
            // The music setting is stored as "0" under qarth_music_enable in PlayerPrefs.json in
            // the process's data folder.
            Assert.Contains("\"qarth_music_enable\":\"0\"", File.ReadAllText(Path.Combine(p.Folder, "PlayerPrefs.json")));
        }

        [Fact]
        public void Help_OpensFromHomeAndClosesWithOk()
        {
            using PlayProcess p = PlayProcess.Start();
            // HelpButton is reached after passing the logo and closing the rate prompt.
            Assert.Contains("panel HelpPanel", p.Run("wait 2.5", "press RateCancelButton", "press HelpButton", "wait 1", "ui"));
            List<string> ui = p.Run("press HelpOkButton", "wait 1", "ui");
            Assert.DoesNotContain("panel HelpPanel", ui);
            Assert.Contains("panel HomePanel", ui);
        }

        [Fact]
        public void RateLikeRankShare_AnswerWithSocialCalls()
        {
            using PlayProcess p = PlayProcess.Start();
            p.Send("wait 2.5");
            // RateOkButton answers the rate prompt itself, opening the market page and closing the
            // panel; no cancel press is needed.
            Assert.Contains(Market, p.Send("press RateOkButton"));
            Assert.DoesNotContain("panel RatePanel", p.Send("ui"));
            Assert.Contains(Market, p.Send("press LikeButton"));
            Assert.Contains("[Social] ShowLeaderboardUI", p.Send("press RankButton"));
            p.Run("press CasualButton", "wait 4", "press PauseButton", "wait 1");
            string share = Assert.Single(p.Send("press PauseShareButton"));
            // The share line carries a score of 0 points, an empty middle part and the market page
            // address at the end.
            Assert.Matches(@"^\[Social\] ShareTextWithURL .* 0 points.* \|  \| https://example.com/market/sydatia$", share);
        }

        [Fact]
        public void HighScore_KeptIntoNextRun()
        {
            using PlayProcess first = PlayProcess.Start();
            FailLevel(first);
            using PlayProcess p = first.Restart();
            StartMode(p);
            // The 20 reached before losing in the first process is the high score shown in the new
            // one.
            Assert.Equal("20", GameTexts(p)[1]);
        }

        [Fact]
        public void DebugMode_TipsWaitForCloseAndDebugPanelOpensWithFailedPanel()
        {
            using PlayProcess p = PlayProcess.Start("DebugMode");
            List<string> ui = p.Run("wait 2.5", "press RateCancelButton", "press CasualButton", "wait 4", "ui");
            // In DebugMode the tips panel waits for LevelTipsCloseButton, so every level start in
            // this test presses it.
            Assert.Contains("  button LevelTipsCloseButton", ui);
            Assert.Contains("panel DebugPanel", ui);
            p.Run("press LevelTipsCloseButton", TapGuidePair, "wait 6", "press LevelTipsCloseButton");
            p.WaitFor("sound_failed", 400);
            List<string> debug = Panel(p.Run("wait 1", "ui"), "DebugPanel");
            // After the loss the debug panel dumps exactly four indented lines, one of them
            // showing a count of 0.
            Assert.Equal(4, debug.Count);
            Assert.Contains("  text 正确点击:0", debug);
        }

        [Fact]
        public void SavedRun_ResumesSameBoardLevelAndScore()
        {
            using PlayProcess first = PlayProcess.Start();
            WinGuideLevel(first);
            first.Run("press PauseButton", "wait 1");
            string board = Board(first);
            // After focus 0 the save exists (FailedRun_IsNotResumed checks casual.bin at this
            // point), and the next process resumes from it.
            first.Send("focus 0");
            using PlayProcess p = first.Restart();
            // There is no RateCancelButton press, because the rate prompt only shows on the first
            // run.
            p.Run("wait 2.5", "press CasualButton", "wait 1");
            Assert.Equal(board, Board(p));
            // Level 2 comes back with a high score of 20 and a score of 20, just as they were
            // before the restart.
            Assert.Equal(new[] { "level:2", "20", "20" }, GameTexts(p));
        }

        [Fact]
        public void FailedRun_IsNotResumed()
        {
            using PlayProcess first = PlayProcess.Start();
            WinGuideLevel(first);
            first.Send("focus 0");
            string save = Path.Combine(first.Folder, "casual.bin");
            Assert.True(File.Exists(save));
            first.WaitFor("sound_failed", 400);
            // Losing deletes the save, so the next run starts at level 1 with score 0. The high
            // score, texts[1], is not checked.
            Assert.False(File.Exists(save));
            using PlayProcess p = first.Restart();
            StartMode(p);
            string[] texts = GameTexts(p);
            Assert.Equal(new[] { "level:1", "0" }, new[] { texts[0], texts[2] });
        }

        [Fact]
        public void Guide_OnlyOnFirstLevelOfNewPlayer()
        {
            using PlayProcess first = PlayProcess.Start();
            StartMode(first);
            Assert.Equal(GuideBoard, Board(first));
            using PlayProcess p = first.Restart();
            StartMode(p);
            // The same steps on a restarted process give a different board, so the guide board
            // appears only on a new player's first level.
            Assert.NotEqual(GuideBoard, Board(p));
        }
    }
}
