/*
 * Draws the board as UI and turns taps into click skills. OnUIInit sizes square cells from the
 * gameplay rect and the constant board size, creates a pool of cell objects and builds a grid of
 * background frames. The coordinate methods convert between screen point, local position and cell
 * index around m_TopLeftPos. On open the view subscribes to level events: level start redraws
 * every cell, generate and eliminate redraw one cell with an animation, and the tip events show or
 * hide a marker. Each mouse press releases one shared ClickSkill into the level's skill system
 * with this view as releaser.
 */
using UnityEngine;
using UnityEngine.UI;

using Qarth;

namespace SydaTia.Game
{
	public class GameView : AbstractPage,ISkillReleaser
	{
		[SerializeField] private RectTransform m_GameplayRoot;
		[SerializeField] private RectTransform m_EffectRoot;
		[SerializeField] private GameObject m_CellPrefab;
		[SerializeField] private Image m_CellBgPrefab;
		[SerializeField] private Transform m_BgRoot;
		[SerializeField] private GameEffectView m_EffectView;
		[SerializeField] private Color[] m_CellBgColor;

		private Image[,] m_CellBgs;


		//------------------------------------------------------------------
		private Vector2 m_GameplaySize;
		private Vector2 m_CellSize;
		private Vector2 m_TopLeftPos;
		private GameObjectPool m_Pool;

		/// <summary>
		/// Mirror of the board holding a Cell for each colored CellInfo and null for empty ones;
		/// UpdateCellAsInfo keeps the two in step.
		/// </summary>
		private Cell[,] m_Cells;

		private GameLevel m_GameLevel;

		private CellRenderer m_CellRender;
	
		private ClickSkill m_ClickSkill;

	//------------------------------------------------------------------
	public GameLevel gameLevel { get { return m_GameLevel; } }

		//--------------------------------------------
		public Cell GetCellAsScreenPos(Vector3 pos)
		{
			return GetCell(ScreenPos2Index(pos));
		}

		/// <summary>
		/// Local Y grows upward, so the row is measured downward from the top-left cell centre.
		/// CellIndex rounds the floats to the nearest cell.
		/// </summary>
		public CellIndex LocalPos2Index(Vector3 pos)
		{
			pos.x = pos.x - m_TopLeftPos.x;
			pos.y = m_TopLeftPos.y - pos.y;


			return new CellIndex(pos.x / m_CellSize.x,pos.y  / m_CellSize.y);
		}

		public CellIndex ScreenPos2Index(Vector3 pos)
		{
			Vector3 worldPos = TMonoSingleton<UIMgr>.S.uiRoot.uiCamera.ScreenToWorldPoint(pos);
			CellIndex index = LocalPos2Index(transform.InverseTransformPoint(worldPos));
			return index;
		}

		public Vector3 CellIndex2LocalPos(int x, int y)
		{
			// Inverse of LocalPos2Index: columns go right and rows go down from m_TopLeftPos, the
			// centre of cell (0,0).
			return new Vector3(x * m_CellSize.x + m_TopLeftPos.x, -y * m_CellSize.y + m_TopLeftPos.y);
		}

		public Vector3 CellIndex2LocalPos(CellIndex index)
		{
			return CellIndex2LocalPos(index.x, index.y);
		}

		public Cell GetCell(CellIndex cellIndex)
		{
			if(!m_GameLevel.IsIndexValid(cellIndex))
			{
				return null;
			}

			return m_Cells[cellIndex.x, cellIndex.y];
		}

		public Cell GetCell(int x,int y)
		{
			// Unlike GetCell(CellIndex) this does no bounds check, so an index outside the board
			// throws.
			return m_Cells[x, y];
		}

		public void ShowInvalidClickEffect(CellIndex index)
		{
			Vector3 pos = CellIndex2LocalPos(index.x, index.y);
			m_EffectView.ShowInvalidClickEffect(pos);
		}

		public void ShowRightClickEffect(CellIndex index)
		{
			Vector3 pos = CellIndex2LocalPos(index.x, index.y);
			m_EffectView.ShowRightClickEffect(pos);
		}

		public void ShowLineEffect(CellIndex start,CellIndex end)
		{
			m_EffectView.ShowLineEffect(CellIndex2LocalPos(start),CellIndex2LocalPos(end));
		}


		protected override void OnUIInit()
		{
			m_CellRender = new CellRenderer();
			m_ClickSkill = new ClickSkill();



			BoardSize boardSize = GameConstDefine.BOARD_SIZE;
			m_Cells = new Cell[boardSize.x, boardSize.y];
			m_GameplaySize = m_GameplayRoot.rect.size;
			InitSizeElement(boardSize);
			m_CellPrefab.GetComponent<RectTransform>().sizeDelta = m_CellSize;
			int maxCount = boardSize.totalCount + 20;
			m_Pool = TMonoSingleton<GameObjectPoolMgr>.S.CreatePool("CellPool", m_CellPrefab, maxCount, 0, TSingleton<UIPoolStrategy>.S);
			InitBgFrame(boardSize);
		}

		protected override void OnParamUpdate()
		{
			UpdateAsLevel();
		}

		protected override void OnOpen()
		{
			RegisterEvent(EventID.OnEliminate,OnEliminate);
			RegisterEvent(EventID.OnGenerate, OnGenerate);
			RegisterEvent(EventID.OnLevelStart, OnLevelStart);
			RegisterEvent(EventID.ShowTipChecker, ShowTipsClickEffect);
			RegisterEvent(EventID.HideTipChecker, HideTipsClickEffect);
		}

		//----------------------------------------------
		protected void LateUpdate()
		{
			if (Input.GetMouseButtonDown(0))
			{
				// The same ClickSkill instance is released on every press, and it reads
				// Input.mousePosition itself when released.
				m_GameLevel.skillSystem.ReleaseSkill(m_ClickSkill, this);
			}
		}  

		//---------------------------------------------
		protected void OnLevelStart(int key,params object[] args)
		{
			UpdateAsLevel();
		}
		//---------------------------------------------
		protected void OnGenerate(int key,params object[] args)
		{
			UpdateCellAsInfo(args[0] as CellInfo,true);
		}

		protected void OnEliminate(int key,params object[] args)
		{
			UpdateCellAsInfo(args[0] as CellInfo,true);
		}


		private void ShowTipsClickEffect(int key, params object[] args)
		{
			CellIndex cellIndex = (CellIndex)args[0];
			Vector3 pos = CellIndex2LocalPos(cellIndex.x,cellIndex.y);
			m_EffectView.ShowTipsClickEffect(pos);
		}

		private void HideTipsClickEffect(int key, params object[] args)
		{
			m_EffectView.HideTipsClickEffect();
		}

		protected void UpdateAsLevel()
		{
			// Re-reads the level from the gameplay manager so the view follows whichever GameLevel
			// is current, then redraws every cell without animation.
			m_GameLevel = GameMgr.S.gameplayMgr.gameLevel;
			BoardSize boardSize = m_GameLevel.boardSize;
			CellInfo[,] cells = m_GameLevel.board;
			for (int j = 0; j < boardSize.y; j++)
			{
				for (int i = 0; i < boardSize.x; i++)
				{
					CellInfo info = cells[i, j];
					UpdateCellAsInfo(info,false);
				}
			}
		}

		protected void UpdateCellAsInfo(CellInfo info,bool anim)
		{
			// Four cases: a colored cell with no view object gets one from the pool; a colored
			// cell with an object is only re-rendered; an empty cell with an object has its slot
			// cleared and the object recycled, after the disappear animation when anim is set; an
			// empty cell with no object is left alone.
			CellIndex index = info.index;
			Cell cell = m_Cells[index.x, index.y];
			if (info.color >= 0)
			{
				if (cell == null)
				{
					Vector3 pos = CellIndex2LocalPos(index.x, index.y);
					cell = m_Pool.Allocate().GetComponent<Cell>();
					cell.transform.SetParent(m_GameplayRoot);
					cell.GetComponent<RectTransform>().localPosition = pos;
					cell.transform.localRotation = Quaternion.identity;
					m_Cells[index.x, index.y] = cell;
					if (anim)
					{
						m_EffectView.ShowCellAppearAnim(cell.transform);
					} else
					{
						cell.transform.localScale = Vector3.one;
					}

				} 


				cell.Render(m_CellRender,info);
			}
			else
			{
				if (cell != null)
				{
					// The slot is cleared before the animation starts, so a new tile at this index
					// gets a fresh object while the old one is still fading.
					m_Cells[index.x, index.y] = null;
					if (anim)
					{
						m_EffectView.ShowCellDisappearAnim(cell.transform,OnCellDisappearAnimFinish);
					} else
					{
						m_Pool.Recycle(cell.gameObject);
					}

				}
			}
		}

		private void OnCellDisappearAnimFinish(Transform cell)
		{
			m_Pool.Recycle(cell.gameObject);
		}

		protected override void BeforDestroy()
		{
			m_Pool.RemoveAllObject();
		}



		//------------------------------------------------------
		protected void InitSizeElement(BoardSize size)
		{
			float w = m_GameplaySize.x / (size.x);

			m_CellSize.Set(w, w);

			// Cell width comes from the gameplay width alone and the height is set equal to it.
			// The grid is centred on the local origin, so for 8 columns of width 100 the first
			// centre is x = (-800 + 100) * 0.5 = -350, and y mirrors it at +350 for 8 rows.
			m_TopLeftPos.x = (-m_CellSize.x * size.x + m_CellSize.x)*0.5f;
			m_TopLeftPos.y = (m_CellSize.y * size.y - m_CellSize.y)*0.5f;
		}

		private Color GetCellBgColor(int index)
		{
			// Wraps the running index over m_CellBgColor; with 3 colors, indices 0 to 5 give
			// colors 0,1,2,0,1,2.
			return m_CellBgColor[index % m_CellBgColor.Length];
		}

		protected void InitBgFrame(BoardSize size)
		{
			m_CellBgPrefab.GetComponent<RectTransform>().sizeDelta = m_CellSize;

			int colorIndex = 0;
			m_CellBgs = new Image[size.x, size.y];

			for (int i = 0; i < size.x; i ++)
			{
				for (int j = 0; j < size.y; j++)
				{
					Vector3 pos = CellIndex2LocalPos(i,j);
					Image frame = GameObject.Instantiate<Image>(m_CellBgPrefab, m_BgRoot);
					frame.transform.localPosition = pos;
					frame.color = GetCellBgColor(colorIndex++);
					m_CellBgs[i, j] = frame;
				}
			}
		}

		protected void UpdateCellBgColor()
		{
			// Uses the constant board size and the same column-by-column index order as
			// InitBgFrame, so each frame gets back its original color.
			BoardSize size = GameConstDefine.BOARD_SIZE;
			int colorIndex = 0;
			for (int i = 0; i < size.x; i++)
			{
				for (int j = 0; j < size.y; j++)
				{
					Image frame = m_CellBgs[i, j];
					frame.color = GetCellBgColor(colorIndex++);
				}
			}
		}

		public void OnSkillRelease(ISkill skill)
		{
	
		}

		public void OnSkillRemove(ISkill skill)
		{
		
		}
	}
}
