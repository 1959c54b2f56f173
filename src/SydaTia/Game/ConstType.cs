/*
 * Keys for game constants: board size, generation timing and sound entries, with Max ending the
 * list.
 */
namespace SydaTia.Game
{
    public enum ConstType
    {
        MAX_TYPE_COUNT,
        MIN_GENERATE_TIME,
        BOARD_SIZE_X,
        BOARD_SIZE_Y,
        SOUND_DEFAULT_BUTTON,
        SOUND_CLICK_RIGHT,
        SOUND_CLICK_WRONG,
        SOUND_WIN,
        SOUND_FAILED,
        Max,
    }
}
