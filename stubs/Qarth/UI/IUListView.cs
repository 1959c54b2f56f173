// Stand-in for Qarth's IUListView (not the real framework): a row of cells cloned from a template,
// each filled by the cell renderer.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qarth
{
    public class IUListView : MonoBehaviour
    {
        [SerializeField] private GameObject m_CellTemplate;
        private List<GameObject> m_Cells;
        private Action<Transform, int> m_CellRenderer;

        public void SetCellRenderer(Action<Transform, int> renderer)
        {
            m_CellRenderer = renderer;
        }

        public void SetDataCount(int count)
        {
            if (m_Cells == null)
            {
                m_Cells = new List<GameObject>();
            }
            while (m_Cells.Count < count)
            {
                m_Cells.Add(Instantiate(m_CellTemplate, transform));
            }
            float width = m_CellTemplate.GetComponent<RectTransform>().sizeDelta.x;
            for (int i = 0; i < m_Cells.Count; i++)
            {
                m_Cells[i].SetActive(i < count);
                if (i < count)
                {
                    m_Cells[i].transform.localPosition = new Vector3((i - (count - 1) * 0.5f) * width, 0, 0);
                    if (m_CellRenderer != null)
                    {
                        m_CellRenderer(m_Cells[i].transform, i);
                    }
                }
            }
        }
    }
}
