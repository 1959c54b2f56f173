/*
 * Each skill update on a GameLevel counts idle time in emptyControlTime. Once that passes
 * TIPS_TIME, it asks PairChecker for a matching pair and sends ShowTipChecker with the pair's
 * index. A negative emptyControlTime, set outside this skill, hides the tip and restarts the
 * count.
 */
using Qarth;
using DG.Tweening;

namespace SydaTia.Game
{
    /// <summary>
    /// 查找匹配技能
    /// </summary>
    public class TipsSkill : AbstractSkill
    {
        public const float TIPS_TIME = 5f;

        public TipsSkill() { }

        #region 技能生命周期

        protected override void OnSkillRemove()
        {
            base.OnSkillRemove();
        }

        protected override void OnSkillUpdate(float deltaTime)
        {
            GameLevel level = skillReleaser as GameLevel;
            // Does nothing when the releaser is not a GameLevel.
            if (level == null)
            {
                return;
            }

            // Counting stops once the value exceeds 5, so the pair check runs once per idle
            // stretch; for example, 4.99 plus 0.02 gives 5.01 and triggers it.
            if (level.emptyControlTime < TIPS_TIME && level.emptyControlTime >= 0)
            {
                level.emptyControlTime += deltaTime;

                if (level.emptyControlTime > TIPS_TIME)
                {
                    if (PairChecker.CheckerPair(level))
                    {
                        TSingleton<EventSystem>.S.Send(EventID.ShowTipChecker, PairChecker.tempIndex);
                    }
                }
            }

            if (level.emptyControlTime < 0f)
            {
                TSingleton<EventSystem>.S.Send(EventID.HideTipChecker);
                level.emptyControlTime = 0;

            }
        }
        #endregion
    }
}
