// Stand-in for Qarth's AdDisplayer (not the real framework): "shows" the placement's ad at once and
// reports it shown and rewarded when the placement is ready.
using System;

namespace Qarth
{
    public class AdDisplayer
    {
        private string m_PlacementID;
        private Action<bool, bool, string> m_Callback;

        public static AdDisplayer Builder()
        {
            return new AdDisplayer();
        }

        public AdDisplayer SetPlacementID(string placementID)
        {
            m_PlacementID = placementID;
            return this;
        }

        public AdDisplayer SetOnAdShowResultCallback(Action<bool, bool, string> callback)
        {
            m_Callback = callback;
            return this;
        }

        public void Show(string tag)
        {
            bool ready = AdsMgr.S.isInit;
            Log.i("[Ads] Show " + m_PlacementID + " tag=" + tag + " shown=" + ready + " rewarded=" + ready);
            m_Callback(ready, ready, m_PlacementID);
        }
    }
}
