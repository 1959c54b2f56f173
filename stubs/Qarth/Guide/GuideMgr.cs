// Stand-in for Qarth's GuideMgr (not the real framework): runs the steps of
// StreamingAssets/config/guide.csv (Id,Command,Param,Trigger) once, then records it in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Qarth
{
    public class GuideMgr : TMonoSingleton<GuideMgr>
    {
        private const string KEY_FINISH = "qarth_guide_finished";

        private class GuideStep
        {
            public string command;
            public string param;
            public string trigger;
        }

        private Dictionary<string, Type> m_Commands = new Dictionary<string, Type>();
        private List<GuideStep> m_Steps = new List<GuideStep>();
        private int m_TriggerKey;

        public void RegisterGuideCommand(Type type)
        {
            m_Commands[type.Name] = type;
        }

        public void StartGuideTrack()
        {
            string path = FilePath.streamingAssetsPath + "config/guide.csv";
            if (PlayerPrefs.GetInt(KEY_FINISH, 0) == 1)
            {
                return;
            }
            DataStreamReader reader = new DataStreamReader(File.ReadAllBytes(path));
            Dictionary<string, int> head = new Dictionary<string, int>();
            head.Add("Command", 0);
            head.Add("Param", 1);
            head.Add("Trigger", 2);
            int[] fieldIndex = reader.GetFieldIndex(head);
            for (int i = reader.GetRowCount(); i > 0; i--)
            {
                string[] row = new string[3];
                int col;
                while ((col = reader.MoreFieldOnRow()) != -1)
                {
                    if (fieldIndex[col] >= 0)
                    {
                        row[fieldIndex[col]] = reader.ReadString();
                    }
                }
                GuideStep step = new GuideStep();
                step.command = row[0];
                step.param = row[1];
                step.trigger = row[2];
                m_Steps.Add(step);
            }
            RunSteps();
        }

        // Steps without a trigger run at once; a step with one waits for that event key.
        private void RunSteps()
        {
            while (m_Steps.Count > 0)
            {
                GuideStep step = m_Steps[0];
                if (!string.IsNullOrEmpty(step.trigger))
                {
                    m_TriggerKey = int.Parse(step.trigger);
                    TSingleton<EventSystem>.S.Register(m_TriggerKey, OnTrigger);
                    return;
                }
                m_Steps.RemoveAt(0);
                RunStep(step);
            }
            PlayerPrefs.SetInt(KEY_FINISH, 1);
            Log.i("[Guide] finished");
        }

        private void OnTrigger(int key, params object[] param)
        {
            TSingleton<EventSystem>.S.UnRegister(m_TriggerKey, OnTrigger);
            GuideStep step = m_Steps[0];
            m_Steps.RemoveAt(0);
            RunStep(step);
            RunSteps();
        }

        private void RunStep(GuideStep step)
        {
            AbstractGuideCommand command = (AbstractGuideCommand)Activator.CreateInstance(m_Commands[step.command]);
            command.SetParam(new object[] { step.param });
            command.Start();
        }
    }
}
