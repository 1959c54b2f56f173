// Stand-in for Qarth's DataAnalysisMgr (not the real framework): analytics calls are only logged.
namespace Qarth
{
    public class DataAnalysisMgr : TMonoSingleton<DataAnalysisMgr>
    {
        public void LevelBegin(string level)
        {
            Log.i("[Analysis] LevelBegin " + level);
        }

        public void LevelComplate(string level)
        {
            Log.i("[Analysis] LevelComplete " + level);
        }

        public void LevelFailed(string level, string reason)
        {
            Log.i("[Analysis] LevelFailed " + level + " " + reason);
        }

        public void CustomEvent(string name, string label = null)
        {
            Log.i("[Analysis] CustomEvent " + name + (label != null ? " " + label : ""));
        }

        public void CustomEventDuration(string name, int value)
        {
            Log.i("[Analysis] CustomEventDuration " + name + " " + value);
        }
    }
}
