/*
 * Allows a skill release only when the releaser is the exact GameLevel instance GameplayMgr
 * currently holds.
 */
using Qarth;

namespace SydaTia.Game
{
    /// <summary>
    /// 状态切换技能过滤器
    /// </summary>
    public class PauseSkillFilter : TSingleton<PauseSkillFilter>, ISkillReleaseFilter
    {
        public PauseSkillFilter()
        {
        }

        public int filterSort
        {
            get
            {
                return 1;
            }
        }

        public bool CheckSkillReleaseAble(ISkill skill, ISkillReleaser releaser)
        {
            // A reference comparison, so a level from an earlier challenge, or any releaser while
            // no level exists, is refused.
            if (releaser != GameMgr.S.gameplayMgr.gameLevel)
            {
                return false;
            }
            return true;
        }
    }
}
