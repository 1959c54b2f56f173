// Stand-in for Qarth's FSMState (not the real framework): one state of a machine over T.
namespace Qarth
{
    public abstract class FSMState<T>
    {
        public virtual void Enter(T entity)
        {
        }

        public virtual void Exit(T entity)
        {
        }

        public virtual void Execute(T entity, float dt)
        {
        }
    }
}
