/*
 * Settings an ad bridge must provide: registering a test device and setting a URL prefix.
 */
namespace AudienceNetwork
{
    interface IAdSettingsBridge
    {
        void addTestDevice(string deviceID);
        void setUrlPrefix(string urlPrefix);
    }
}
