// Stand-in for Qarth's ResHolder (not the real framework): one loader for resources kept all the time.
namespace Qarth
{
    public class ResHolder : TSingleton<ResHolder>
    {
        private ResLoader m_Loader = ResLoader.Allocate("ResHolder");

        public ResLoader loader
        {
            get { return m_Loader; }
        }

        public void AddRes(string name)
        {
            m_Loader.Add2Load(name);
        }
    }
}
