/*
 * The states a level can be in: running, failed or succeeded.
 */
namespace SydaTia.Game
{
    public enum GameLevelState
    {
        Running,
        Failed,
        Success,
    }
}
