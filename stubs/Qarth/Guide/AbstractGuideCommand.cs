// Stand-in for Qarth's AbstractGuideCommand (not the real framework): one action of a guide step.
namespace Qarth
{
    public abstract class AbstractGuideCommand
    {
        public abstract void SetParam(object[] pv);

        protected abstract void OnStart();

        internal void Start()
        {
            OnStart();
        }
    }
}
