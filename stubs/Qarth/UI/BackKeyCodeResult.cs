// Stand-in for Qarth's BackKeyCodeResult (not the real framework): what a panel did with the back key.
namespace Qarth
{
    public enum BackKeyCodeResult
    {
        NOT_PROCESS,
        BLOCK,
        PROCESS_AND_BLOCK,
    }
}
