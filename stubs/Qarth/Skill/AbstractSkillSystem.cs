// Stand-in for Qarth's AbstractSkillSystem (not the real framework): releases, updates and removes
// skills, asking the registered filters first.
using System.Collections.Generic;

namespace Qarth
{
    public class AbstractSkillSystem
    {
        private List<AbstractSkill> m_Skills = new List<AbstractSkill>();
        private List<ISkillReleaseFilter> m_Filters = new List<ISkillReleaseFilter>();

        public bool ReleaseSkill(AbstractSkill skill, ISkillReleaser releaser)
        {
            foreach (ISkillReleaseFilter filter in m_Filters)
            {
                if (!filter.CheckSkillReleaseAble(skill, releaser))
                {
                    return false;
                }
            }
            skill.DoRelease(releaser);
            releaser.OnSkillRelease(skill);
            if (skill.isStopped)
            {
                RemoveSkill(skill);
            }
            else if (!m_Skills.Contains(skill))
            {
                m_Skills.Add(skill);
            }
            return true;
        }

        public void Update(float dt)
        {
            foreach (AbstractSkill skill in m_Skills.ToArray())
            {
                if (!skill.isStopped)
                {
                    skill.DoUpdate(dt);
                }
            }
            foreach (AbstractSkill skill in m_Skills.ToArray())
            {
                if (skill.isStopped && m_Skills.Remove(skill))
                {
                    RemoveSkill(skill);
                }
            }
        }

        public void RemoveAllSkill()
        {
            AbstractSkill[] skills = m_Skills.ToArray();
            m_Skills.Clear();
            foreach (AbstractSkill skill in skills)
            {
                RemoveSkill(skill);
            }
        }

        public void RegisterSkillFilter(ISkillReleaseFilter filter)
        {
            if (m_Filters.Contains(filter))
            {
                return;
            }
            m_Filters.Add(filter);
            m_Filters.Sort((a, b) => a.filterSort.CompareTo(b.filterSort));
        }

        public void UnRegisterSkillFilter(ISkillReleaseFilter filter)
        {
            m_Filters.Remove(filter);
        }

        private void RemoveSkill(AbstractSkill skill)
        {
            skill.DoRemove();
            if (skill.skillReleaser != null)
            {
                skill.skillReleaser.OnSkillRemove(skill);
            }
        }
    }
}
