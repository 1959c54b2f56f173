// Stand-in for Qarth's ExecuteNode (not the real framework): one step of a start process.
namespace Qarth
{
    public class ExecuteNode
    {
        public bool isFinish;

        public virtual void OnBegin()
        {
        }

        public virtual void OnExecute()
        {
        }
    }
}
