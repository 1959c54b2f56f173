// Stand-in for Qarth's FSMStateMachine (not the real framework): the current state of T.
using System;

namespace Qarth
{
    public class FSMStateMachine<T>
    {
        private T m_Entity;

        public FSMStateMachine(T entity)
        {
            m_Entity = entity;
        }

        public FSMStateFactory<T> stateFactory { get; set; }

        public FSMState<T> currentState { get; private set; }

        // The old state exits, the new one becomes current and then enters, so a change made in
        // Enter stands.
        public void SetCurrentStateByID<K>(K id) where K : IConvertible
        {
            FSMState<T> next = stateFactory.GetState(id.ToInt32(null));
            if (currentState != null)
            {
                currentState.Exit(m_Entity);
            }
            currentState = next;
            next.Enter(m_Entity);
        }

        public void UpdateState(float dt)
        {
            if (currentState != null)
            {
                currentState.Execute(m_Entity, dt);
            }
        }
    }
}
