// Stand-in for Qarth's AdsMgr (not the real framework): no ad network; each placement is ready once
// the ad data is initialised.
namespace Qarth
{
    public class AdInterface
    {
        public bool isAdReady
        {
            get { return AdsMgr.S.isInit; }
        }
    }

    public class AdsMgr : TSingleton<AdsMgr>
    {
        internal bool isInit;

        public void InitAllAdData()
        {
            isInit = true;
            Log.i("[Ads] InitAllAdData");
        }

        public AdInterface GetAdInterface(string name)
        {
            AdInterface adInterface = new AdInterface();
            Log.i("[Ads] GetAdInterface " + name + " ready=" + adInterface.isAdReady);
            return adInterface;
        }
    }
}
