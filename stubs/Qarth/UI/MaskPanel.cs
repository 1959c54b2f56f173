// Stand-in for Qarth's MaskPanel (not the real framework): the shade under a panel; it does nothing.
namespace Qarth
{
    public class MaskPanel : AbstractPanel
    {
    }
}
