/*
 * Fills the child images with random show-theme sprites, then bubbles one of the first four at a
 * time, with each finished tween starting the next.
 */
using System.Collections.Generic;
using UnityEngine;
using Qarth;
using UnityEngine.UI;
using DG.Tweening;

namespace SydaTia.Game
{
    public class MonsterAnimRoot : AbstractPage
    {
        #region field
        [SerializeField]
        private Image[] m_Monsters;
        #endregion

        #region override
        protected override void OnUIInit()
        {
            // The result includes this object's own Image if it has one.
            m_Monsters = GetComponentsInChildren<Image>();
            string[] list = TDShowThemeTable.RandomShowElement(m_Monsters.Length);
            for (int i = 0; i < m_Monsters.Length; i ++ )
            {
                m_Monsters[i].sprite = FindSprite(list[i]);
            }

            PlayMonsterAnim();
        }
        #endregion

        #region function
        private int m_PreAnimIndex = -1;

        private void PlayMonsterAnim()
        {
            List<int> indexList = new List<int>()
            {
                0, 1, 2, 3,
            };
            if (m_PreAnimIndex >= 0)
            {
                // The list holds 0 to 3, so position equals value, and removing the previous index
                // stops the same monster from playing twice in a row.
                indexList.RemoveAt(m_PreAnimIndex);
            }
            m_PreAnimIndex = indexList[RandomHelper.Range(0, indexList.Count)];

            BubbleAnim.PlayBubbleAction2(m_Monsters[m_PreAnimIndex].transform, 0.6f, 0.5f).OnComplete(PlayMonsterAnim);
        }
        #endregion
    }
}
