// Stand-in for Qarth's TransitionHelper (not the real framework): what a transition panel is to do.
using System;

namespace Qarth
{
    public static class TransitionHelper
    {
        public static OpenParam CreateBuilder()
        {
            return new OpenParam();
        }

        public class OpenParam
        {
            internal AbstractPanel prePanel;
            internal bool needClosePrePanel;
            internal bool hasNextPanel;
            internal int nextPanelUIID;
            internal object[] openParam = new object[0];

            public OpenParam SetPrePanel(AbstractPanel panel)
            {
                prePanel = panel;
                return this;
            }

            public OpenParam SetNeedClosePrePanel(bool needClose)
            {
                needClosePrePanel = needClose;
                return this;
            }

            public OpenParam SetNextPanelUIID<T>(T uiID) where T : IConvertible
            {
                nextPanelUIID = uiID.ToInt32(null);
                hasNextPanel = true;
                return this;
            }

            public OpenParam SetOpenParam(params object[] args)
            {
                openParam = args;
                return this;
            }
        }
    }
}
