// Stand-in for Qarth's AbstractModule (not the real framework): a part driven by its module manager.
namespace Qarth
{
    public abstract class AbstractModule
    {
        protected internal virtual void OnComAwake()
        {
        }

        public virtual void OnComStart()
        {
        }

        protected internal virtual void OnComUpdate(float dt)
        {
        }

        public virtual void OnComLateUpdate(float dt)
        {
        }

        protected internal virtual void OnComDestroy()
        {
        }
    }
}
