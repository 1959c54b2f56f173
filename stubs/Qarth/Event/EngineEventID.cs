// Stand-in for Qarth's EngineEventID (not the real framework): framework events, far from game ids.
namespace Qarth
{
    public enum EngineEventID
    {
        OnApplicationFocusChange = 100000,
    }
}
