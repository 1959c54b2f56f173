using System.Collections.Generic;
using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	/// <summary>
	/// Picks a theme for each level and holds the sprites of the active theme. Only one ResLoader
	/// is kept at a time.
	/// </summary>
	public class ThemeModule : AbstractModule
	{
		private ResLoader m_Loader = null;

		List<Sprite> m_SpritesArray = null;

		bool m_ForceRandomNextLevel = false;

		int m_ThemeID = -1;
		public int themeID
		{
			get
			{
				return m_ThemeID;
			}
		}

		int m_PreThemeID;
		public int preThemeID
		{
			get
			{
				return m_PreThemeID;
			}
		}

		public void ForceRandomNextLevel()
		{
			m_ForceRandomNextLevel = true;
		}

		public static string GetSpriteDataName(int themeID)
		{
			return string.Format("level{0}SpritesData", themeID);
		}

		public int GetThemeSpriteCount()
		{
			if (m_SpritesArray == null)
				return 0;

			return m_SpritesArray.Count;
		}

		List<int> m_RandomIndexList = null;
		int m_NextThemeIndex = 0;

		/// <summary>
		/// Fills the list with 0..count-1 and then swaps each slot with a random slot, giving a
		/// shuffled order of theme table positions. Reading starts again at the front.
		/// </summary>
		public void RebuildRandomList()
		{
			if (m_RandomIndexList == null)
				m_RandomIndexList = new List<int>();
			else
				m_RandomIndexList.Clear();

			var length = TDThemeTable.count;

			for (int i = 0; i < length; i++)
			{
				m_RandomIndexList.Add(i);
			}

			for (int i = 0; i < length; i++)
			{
				var index = RandomHelper.Range(0, length);
				var temp = m_RandomIndexList[index];
				m_RandomIndexList[index] = m_RandomIndexList[i];
				m_RandomIndexList[i] = temp;
			}

			m_NextThemeIndex = 0;
		}

		public void RandomTheme(int levelIndex)
		{
			if (GameplayMgr.S.adapter.isThemeRandom)
				RandomThemeAsTotalMode(levelIndex);
			else
				RandomThemeAsLinerMode(levelIndex);

		}

		private void RandomThemeAsTotalMode(int levelIndex)
		{
			// The list must already be built before the first call, because its Count is read
			// here. It is rebuilt once its themes are used up, as a revive also takes one. A
			// forced pick is used up here too, so it does not carry over to the other mode.
			m_ForceRandomNextLevel = false;
			if (m_NextThemeIndex >= m_RandomIndexList.Count)
			{
				RebuildRandomList();
			}

			var list = TDThemeTable.dataList;

			ActiveTheme(list[m_RandomIndexList[m_NextThemeIndex++]].id);
		}

		private void RandomThemeAsLinerMode(int levelIndex)
		{
			var dataList = TDThemeTable.dataList;
			// Levels inside the table take the theme at the same position. Past the end, or when
			// forced, a theme is picked at random.
			if (levelIndex >= TDThemeTable.count || m_ForceRandomNextLevel)
			{
				var diff = TDLevelDiffTable.GetLevelDiffByIndex(levelIndex);

				List<int> randomID = new List<int>();
				for (int i = 0; i < dataList.Count; i++)
				{
					// This skips themes with fewer sprites than the level's typeCount. It also
					// skips the current theme, so a random pick changes the theme when another fits.
					if (dataList[i].count < diff.typeCount || dataList[i].id == m_ThemeID)
						continue;

					randomID.Add(dataList[i].id);
				}
				// When only the current theme has enough sprites, it is kept.
				if (randomID.Count == 0)
					randomID.Add(m_ThemeID);

				// The flag is cleared here so it affects only one pick.
				m_ForceRandomNextLevel = false;
				var index = RandomHelper.Range(0, randomID.Count);
				ActiveTheme(randomID[index]);
			}
			else
			{
				ActiveTheme(dataList[levelIndex].id);
			}
		}
		public void ActiveTheme(int themeID)
		{
			// With the same id, preThemeID keeps its older value and nothing is reloaded.
			if (m_ThemeID == themeID)
				return;

			m_PreThemeID = m_ThemeID;

			// The sprites are cleared first, so GetSprite returns null if the new sprite data is
			// not found.
			m_SpritesArray = null;
			m_ThemeID = themeID;

			ResLoader tempLoader = m_Loader;

			m_Loader = ResLoader.Allocate("ThemeModule");
			m_Loader.Add2Load(GetSpriteDataName(m_ThemeID));

			// The old loader is recycled only after the new one has queued its asset.
			if (tempLoader != null)
				tempLoader.Recycle2Cache();
			
			m_Loader.LoadSync();

			InitThemeSprite();
		}

		public Sprite GetSprite(int index)
		{
			if (m_SpritesArray == null)
				return null;

			if (index >= m_SpritesArray.Count)
				return null;

			return m_SpritesArray[index];
		}

		private void InitThemeSprite()
		{
			SpritesData data = ResMgr.S.GetAsset<SpritesData>(GetSpriteDataName(m_ThemeID));
			if (data == null)
				return;

			m_SpritesArray = data.spritesList;
		}

		protected override void OnComAwake()
		{

        }

		protected override void OnComDestroy()
		{
			// During application quit the loader is left alone.
			if (MonoSingleton.isApplicationQuit)
				return;

			if (m_Loader != null)
			{
				m_Loader.Recycle2Cache();
				m_Loader = null;
			}
		}
	}
}
