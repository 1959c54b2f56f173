// Stand-in for Qarth's AbstractStartProcess (not the real framework): runs its nodes in order, then
// calls the finish listener.
using System;
using System.Collections.Generic;

namespace Qarth
{
    public abstract class AbstractStartProcess : AbstractModule
    {
        private List<ExecuteNode> m_Nodes = new List<ExecuteNode>();
        private int m_Index;
        private bool m_Begun;
        private Action m_FinishListener;

        public void SetFinishListener(Action listener)
        {
            m_FinishListener = listener;
        }

        protected abstract void InitExechuteContainer();

        protected void Append(ExecuteNode node)
        {
            m_Nodes.Add(node);
        }

        protected internal override void OnComAwake()
        {
            InitExechuteContainer();
        }

        // A node gets OnBegin once, then OnExecute each frame until isFinish; finished nodes pass
        // on to the next one in the same frame.
        protected internal override void OnComUpdate(float dt)
        {
            while (m_Index < m_Nodes.Count)
            {
                ExecuteNode node = m_Nodes[m_Index];
                if (!m_Begun)
                {
                    m_Begun = true;
                    node.OnBegin();
                }
                if (!node.isFinish)
                {
                    node.OnExecute();
                }
                if (!node.isFinish)
                {
                    return;
                }
                m_Index++;
                m_Begun = false;
                if (m_Index == m_Nodes.Count && m_FinishListener != null)
                {
                    m_FinishListener();
                }
            }
        }
    }
}
