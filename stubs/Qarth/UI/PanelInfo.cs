// Stand-in for Qarth's PanelInfo (not the real framework): a panel asked for, loaded or still waiting.
using System;

namespace Qarth
{
    public class PanelInfo
    {
        internal int uiID;
        internal AbstractPanel panel;
        internal bool pending;
        internal int requestFrame;
        internal object[] args;
        internal Action<AbstractPanel> listener;
    }
}
