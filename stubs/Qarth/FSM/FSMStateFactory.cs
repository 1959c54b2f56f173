// Stand-in for Qarth's FSMStateFactory (not the real framework): states by id.
using System;
using System.Collections.Generic;

namespace Qarth
{
    public class FSMStateFactory<T>
    {
        private Dictionary<int, FSMState<T>> m_States = new Dictionary<int, FSMState<T>>();
        private bool m_AlwaysCreate;

        public FSMStateFactory(bool alwaysCreate)
        {
            m_AlwaysCreate = alwaysCreate;
        }

        public void RegisterState<K>(K id, FSMState<T> state) where K : IConvertible
        {
            m_States[id.ToInt32(null)] = state;
        }

        // With alwaysCreate a fresh state of the registered one's type is given each time.
        public FSMState<T> GetState(int id)
        {
            FSMState<T> state;
            if (!m_States.TryGetValue(id, out state))
            {
                return null;
            }
            return m_AlwaysCreate ? (FSMState<T>)Activator.CreateInstance(state.GetType()) : state;
        }
    }
}
