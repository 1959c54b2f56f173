namespace SydaTia.Game
{
	/// <summary>
	/// The saved state of a run, written and read as JSON.
	/// </summary>
	public class GameLevelRuntimeData
	{
		public int levelIndex;
		public string boardInfo;
		public int themeID;
		public int totalScore;
		public int levelScore;
		public int historyTopScore;
		public float nextGenerateTime = -1;
		public float generateTimeAdjust;
		public int activeCellCount;
		public int colorCount;
		public int eliminateCount;
		public int preAdjustGenerateCount;
		public int alreadyGenerateCount;
		public bool isDirty;

		/// <summary>
		/// Starts a level; levelIndex, totalScore, historyTopScore and themeID are kept.
		/// </summary>
		public void Reset()
		{
			levelScore = 0;
			nextGenerateTime = -1;
			generateTimeAdjust = 0;
			activeCellCount = 0;
			colorCount = 0;
			eliminateCount = 0;
			preAdjustGenerateCount = 0;
			alreadyGenerateCount = 0;
			isDirty = false;
		}
	}
}
