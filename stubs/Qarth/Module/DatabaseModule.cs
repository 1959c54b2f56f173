// Stand-in for Qarth's DatabaseModule (not the real framework): nothing in the game uses a database.
namespace Qarth
{
    public class DatabaseModule : AbstractModule
    {
    }
}
