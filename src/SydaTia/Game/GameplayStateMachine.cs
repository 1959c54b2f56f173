/*
 * Specialises the framework state machine for GameplayMgr by installing GameplayStateFactory and
 * exposing the current state as a GameplayState along with its ID.
 */
namespace SydaTia.Game
{
    /// <summary>
    /// 状态管理模式
    ///
    /// 游戏主战斗状态机
    /// </summary>
    public class GameplayStateMachine : Qarth.FSMStateMachine<GameplayMgr>
    {
        public GameplayStateMachine(GameplayMgr mgr) : base(mgr)
        {
            InitStateFactory();
        }

        public GameplayMgr.GameplayState currentGameplayState
        {
            get
            {
                return currentState as GameplayMgr.GameplayState;
            }
        }

        public GameplayMgr.GameplayStateID currentGameplayStateID
        {
            get
            {
                // Yields NONE when there is no current state or it is not a GameplayState, so
                // callers need no null check.
                GameplayMgr.GameplayState state = currentGameplayState;
                if (state == null)
                {
                    return GameplayMgr.GameplayStateID.NONE;
                }
                return state.stateID;
            }
        }

        /// <summary>
        /// 工厂模式
        /// </summary>
        private void InitStateFactory()
        {
            stateFactory = new GameplayStateFactory(false);
        }


    }
}
