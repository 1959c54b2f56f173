/*
 * Creates the factory GameplayStateMachine uses, registering one instance of each gameplay state
 * under its GameplayStateID.
 */
using Qarth;

namespace SydaTia.Game
{
    /// <summary>
    /// 工厂模式
    /// </summary>
    public class GameplayStateFactory : FSMStateFactory<GameplayMgr>
    {
        public GameplayStateFactory(bool alwaysCreate) : base(alwaysCreate)
        {
            InitStateCreator();
        }

        private void InitStateCreator()
        {
            RegisterGameplayState(GameplayMgr.GameplayStateID.ChallengeStart, new GameplayMgr.GameplayState_ChallengeStart());
            RegisterGameplayState(GameplayMgr.GameplayStateID.LevelStart, new GameplayMgr.GameplayState_LevelStart());
            RegisterGameplayState(GameplayMgr.GameplayStateID.LevelPlaying, new GameplayMgr.GameplayState_LevelPlaying());
            RegisterGameplayState(GameplayMgr.GameplayStateID.LevelFinish, new GameplayMgr.GameplayState_LevelFinish());
            RegisterGameplayState(GameplayMgr.GameplayStateID.LevelFailed, new GameplayMgr.GameplayState_LevelFailed());
        }

        private void RegisterGameplayState(GameplayMgr.GameplayStateID id, GameplayMgr.GameplayState state)
        {
            // Stamps the ID on the state before registering it, so
            // GameplayStateMachine.currentGameplayStateID can report which state is active.
            state.stateID = id;
            RegisterState(id, state);
        }
    }
}
