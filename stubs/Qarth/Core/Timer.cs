// Stand-in for Qarth's Timer (not the real framework): callbacks after a delay, on the frame clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qarth
{
    public class Timer : TMonoSingleton<Timer>
    {
        private class TimeItem
        {
            public int id;
            public Action<int> callback;
            public float interval;
            public int repeat;
            public int count;
            public double fireTime;
        }

        private List<TimeItem> m_Items = new List<TimeItem>();
        private double m_Time;
        private int m_NextID = 1;

        // repeat -1 is endless; the callback gets how many times it has fired. Ids start at 1.
        public int Post2Really(Action<int> callback, float seconds, int repeat = 1)
        {
            TimeItem item = new TimeItem();
            item.id = m_NextID++;
            item.callback = callback;
            item.interval = seconds;
            item.repeat = repeat;
            item.fireTime = m_Time + seconds;
            m_Items.Add(item);
            return item.id;
        }

        public void Cancel(int id)
        {
            m_Items.RemoveAll(item => item.id == id);
        }

        private void Update()
        {
            m_Time += Time.deltaTime;
            foreach (TimeItem item in m_Items.ToArray())
            {
                if (m_Time < item.fireTime - 1e-6 || !m_Items.Contains(item))
                {
                    continue;
                }
                item.count++;
                if (item.repeat > 0 && item.count >= item.repeat)
                {
                    m_Items.Remove(item);
                }
                else
                {
                    item.fireTime += item.interval;
                }
                item.callback(item.count);
            }
        }
    }
}
