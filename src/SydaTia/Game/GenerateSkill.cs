/*
 * Spawns tiles on a timer for the level that released it. Each wait is a random time between the
 * difficulty's min and max, shortened by generateTimeAdjust and floored at MIN_GENERATE_TIME, and
 * a negative nextGenerateTime means a new wait must be drawn. Spawning stops once the level's
 * generate cap is reached; a cap of zero or less means no limit.
 */
using UnityEngine;

using Qarth;

namespace SydaTia.Game
{
	public class GenerateSkill : AbstractSkill
	{
		protected override void OnSkillRelease()
		{

		}

		protected override void OnSkillUpdate(float deltaTime)
		{
			GameLevel level = skillReleaser as GameLevel;
			if(level == null)
			{
				return;
			}

		
			// 这个等级上限是否已经生成完毕
			int genCount = GameplayMgr.S.adapter.GetMaxGenerateCount(level.levelIndex);
			if(genCount > 0 && level.runtimeData.alreadyGenerateCount >= genCount)
			{
				return;
			}

			TDLevelDiff diffData = level.levelDiffData;

			float minGenerateTime = GameplayMgr.S.adapter.GetMinGenerateTime(diffData);
			float maxGenerateTime = GameplayMgr.S.adapter.GetMaxGenerateTime(diffData);

			if (level.nextGenerateTime < 0)
			{
				level.nextGenerateTime = RandomHelper.Range(minGenerateTime, maxGenerateTime)- level.generateTimeAdjust;
				level.nextGenerateTime = Mathf.Max(TDConstTable.QueryFloat(ConstType.MIN_GENERATE_TIME, 0.0f), level.nextGenerateTime);
				return;
			}

			level.nextGenerateTime-= deltaTime;
			if (level.nextGenerateTime > 0)
			{
				return;
			}

			GameMgr.S.gameplayMgr.gameLevel.Generate();
		}
	}
}
