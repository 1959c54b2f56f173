// Stand-in for Qarth's skill interfaces (not the real framework): skill, releaser and release filter.
namespace Qarth
{
    public interface ISkill
    {
        ISkillReleaser skillReleaser { get; }

        void StopSelf();
    }

    public interface ISkillReleaser
    {
        void OnSkillRelease(ISkill skill);

        void OnSkillRemove(ISkill skill);
    }

    public interface ISkillReleaseFilter
    {
        int filterSort { get; }

        bool CheckSkillReleaseAble(ISkill skill, ISkillReleaser releaser);
    }
}
