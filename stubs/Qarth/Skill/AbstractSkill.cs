// Stand-in for Qarth's AbstractSkill (not the real framework): a skill's life in a skill system.
namespace Qarth
{
    public abstract class AbstractSkill : ISkill
    {
        private ISkillReleaser m_Releaser;

        internal bool isStopped;

        public ISkillReleaser skillReleaser
        {
            get { return m_Releaser; }
        }

        public void StopSelf()
        {
            isStopped = true;
        }

        internal void DoRelease(ISkillReleaser releaser)
        {
            m_Releaser = releaser;
            isStopped = false;
            OnSkillRelease();
        }

        internal void DoUpdate(float dt)
        {
            OnSkillUpdate(dt);
        }

        internal void DoRemove()
        {
            isStopped = true;
            OnSkillRemove();
        }

        protected virtual void OnSkillRelease()
        {
        }

        protected virtual void OnSkillUpdate(float deltaTime)
        {
        }

        protected virtual void OnSkillRemove()
        {
        }
    }
}
