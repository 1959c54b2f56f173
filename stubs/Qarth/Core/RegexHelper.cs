// Stand-in for Qarth's RegexHelper (not the real framework): replaces registered keys by their getters' text.
using System;
using System.Collections.Generic;

namespace Qarth
{
    public class RegexHelper
    {
        private Dictionary<string, Func<string>> m_KeyProcess = new Dictionary<string, Func<string>>();

        public void RegisterKeyProcess(string key, Func<string> getter)
        {
            m_KeyProcess[key] = getter;
        }

        public string ProcessString(string raw)
        {
            foreach (KeyValuePair<string, Func<string>> pair in m_KeyProcess)
            {
                raw = raw.Replace(pair.Key, pair.Value());
            }
            return raw;
        }
    }
}
