// Stand-in for Qarth's SocialMgr (not the real framework): no store or social network; texts come
// from StreamingAssets/config/social.csv (Key,Value), scores and the rate flag from PlayerPrefs.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Qarth
{
    public class SocialMgr : TSingleton<SocialMgr>
    {
        private const string KEY_BOARDS = "qarth_social_boards";
        private const string KEY_RATE = "qarth_social_rate_opened";
        private Dictionary<string, List<string>> m_Config;

        public void ReportScore(string board, int score)
        {
            string key = "qarth_social_score_" + board;
            if (score > PlayerPrefs.GetInt(key, 0))
            {
                PlayerPrefs.SetInt(key, score);
            }
            string boards = PlayerPrefs.GetString(KEY_BOARDS, "");
            if (!new List<string>(boards.Split(',')).Contains(board))
            {
                PlayerPrefs.SetString(KEY_BOARDS, boards.Length == 0 ? board : boards + "," + board);
            }
            Log.i("[Social] ReportScore " + board + " " + score);
        }

        public void ShowLeaderboardUI()
        {
            string text = "";
            foreach (string board in PlayerPrefs.GetString(KEY_BOARDS, "").Split(','))
            {
                if (board.Length > 0)
                {
                    text += " " + board + "=" + PlayerPrefs.GetInt("qarth_social_score_" + board, 0);
                }
            }
            Log.i("[Social] ShowLeaderboardUI" + text);
        }

        public void OpenMarketRatePage()
        {
            Log.i("[Social] OpenMarketRatePage " + GetMarketDetailPageURL());
        }

        public string GetMarketDetailPageURL()
        {
            return GetConfig("MarketDetailPageURL")[0];
        }

        public void ShareTextWithURL(string title, string text, string url)
        {
            Log.i("[Social] ShareTextWithURL " + title + " | " + text + " | " + url);
        }

        // A random Value among the rows of this Key.
        public string GetRandomLanguageConfig(string key)
        {
            List<string> values = GetConfig(key);
            return values[RandomHelper.Range(0, values.Count)];
        }

        public void RecordOpenRatePanel()
        {
            PlayerPrefs.SetInt(KEY_RATE, 1);
            Log.i("[Social] RecordOpenRatePanel");
        }

        public bool NeedShowRatePanel()
        {
            return PlayerPrefs.GetInt(KEY_RATE, 0) == 0;
        }

        private List<string> GetConfig(string key)
        {
            if (m_Config == null)
            {
                m_Config = new Dictionary<string, List<string>>();
                DataStreamReader reader = new DataStreamReader(File.ReadAllBytes(FilePath.streamingAssetsPath + "config/social.csv"));
                Dictionary<string, int> head = new Dictionary<string, int>();
                head.Add("Key", 0);
                head.Add("Value", 1);
                int[] fieldIndex = reader.GetFieldIndex(head);
                for (int i = reader.GetRowCount(); i > 0; i--)
                {
                    string[] row = new string[2];
                    int col;
                    while ((col = reader.MoreFieldOnRow()) != -1)
                    {
                        row[fieldIndex[col]] = reader.ReadString();
                    }
                    if (!m_Config.ContainsKey(row[0]))
                    {
                        m_Config.Add(row[0], new List<string>());
                    }
                    m_Config[row[0]].Add(row[1]);
                }
            }
            return m_Config[key];
        }
    }
}
