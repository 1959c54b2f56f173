/*
 * Turns raw drama text into display text through a RegexHelper. OnComAwake registers one key,
 * <user_name>, with a getter that returns a fixed string, and ProcessDrama passes each string
 * straight to that helper.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
    public class PoltProcessModule : AbstractModule
	{
        /// <summary>
        /// 解析规则帮助方法
        /// </summary>
        RegexHelper m_RegexHelper = new RegexHelper();

        /// <summary>
        /// 解析文本方法
        /// </summary>
        /// <param name="rawValue">解析文本内容</param>
        /// <returns></returns>
        public string ProcessDrama(string rawValue)
        {
            return m_RegexHelper.ProcessString(rawValue);
        }

        protected override void OnComAwake()
        {
            m_RegexHelper.RegisterKeyProcess("<user_name>", UserNameGetter);
        }
		
		private string UserNameGetter()
		{
			return "PlayerOne";
		}

    }
}
