// Stand-in for Qarth's FSMStateFactory (not the real framework): states by id.
using System;
using System.Collections.Generic;

namespace Qarth
{
    public class FSMStateFactory<T>
    {
        private Dictionary<int, FSMState<T>> m_States = new Dictionary<int, FSMState<T>>();
        public FSMStateFactory(bool alwaysCreate)
        {
        }

        public void RegisterState<K>(K id, FSMState<T> state) where K : IConvertible
        {
            m_States[id.ToInt32(null)] = state;
        }

        public FSMState<T> GetState(int id)
        {
            return m_States[id];
        }
    }
}
