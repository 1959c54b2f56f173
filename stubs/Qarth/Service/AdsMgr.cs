// Stand-in for Qarth's AdsMgr (not the real framework): no ad network; each placement is ready once
// the ad data is initialised.
using System.Collections.Generic;

namespace Qarth
{
    public class AdInterface
    {
        private AdsMgr m_Mgr;

        internal AdInterface(AdsMgr mgr)
        {
            m_Mgr = mgr;
        }

        public bool isAdReady
        {
            get { return m_Mgr.isInit; }
        }
    }

    public class AdsMgr : TSingleton<AdsMgr>
    {
        private Dictionary<string, AdInterface> m_Interfaces = new Dictionary<string, AdInterface>();

        internal bool isInit;

        public void InitAllAdData()
        {
            isInit = true;
            Log.i("[Ads] InitAllAdData");
        }

        public AdInterface GetAdInterface(string name)
        {
            AdInterface adInterface;
            if (!m_Interfaces.TryGetValue(name, out adInterface))
            {
                adInterface = new AdInterface(this);
                m_Interfaces.Add(name, adInterface);
            }
            Log.i("[Ads] GetAdInterface " + name + " ready=" + adInterface.isAdReady);
            return adInterface;
        }
    }
}
