// Stand-in for Qarth's SoundButton (not the real framework): only the shared default click sound.
namespace Qarth
{
    public static class SoundButton
    {
        public static string defaultClickSound;
    }
}
