/*
 * Holds what the calculation sheet draws from: the Fd and DrawingPanel given at construction, and
 * the chosen items and result tables set through write-only properties before the form is shown.
 * It also holds the fonts and the paging cursor that the output steps and OutputPage share.
 * Afterwards the caller reads EndPrint and Message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
	/// <summary>
	/// 計算書の表示と印刷
	/// </summary>
	public partial class frmResult : System.Windows.Forms.Form
	{
		private Fd m_Fd = null;
		/// <summary>
		/// Passed to SpanTable together with m_Fd when span tables are in use.
		/// </summary>
		private DrawingPanel m_Dp = null;

		// 出力項目（frmCalculate から）
		private bool m_AllItems = true;
		/// <summary>
		/// Parallel to m_OutputItems; with the empty defaults nothing is drawn and the preview
		/// shows 0 / 0.
		/// </summary>
		private int[] m_Selected = new int[0];
		private List<string> m_OutputItems = new List<string>();

		// 計算結果（frmDesigner から）
		private DataTable m_DeadLoadDetail = null;
		private DataTable m_DesignLoad = null;
		private DataTable m_Quake = null;
		private DataTable m_Wind = null;
		private List<Slab> m_SlabList = null;
		private Slab m_SlabAll = null;
		private List<Footing> m_FootingList = null;
		private List<VentHole> m_VentHoleList = null;
		/// <summary>
		/// Created in frmResult_Shown only when span tables are used; otherwise it stays null.
		/// </summary>
		private SpanTable m_St = null;

		// 書式
		private Font m_Font = new Font("ＭＳ ゴシック", 9f);
		private Font m_PlanFont = new Font("ＭＳ ゴシック", 6f);
		private Font m_StressFont = new Font("ＭＳ ゴシック", 6f);
		/// <summary>
		/// 本文の下限（用紙上端からのmm）。これを越える行は次のﾍﾟｰｼﾞへ送られる
		/// </summary>
		private float m_Bottom = 275f;

		// ﾍﾟｰｼﾞ送りの状態：各 Output* は1回で1ﾍﾟｰｼﾞを描き、続きがあれば m_Break を立てて
		// m_ProcIndex(行・部材)と m_ProcSubIndex(部材内の行)に再開位置を残す
		private bool m_Break = false;
		private int m_ProcIndex = 0;
		private int m_ProcSubIndex = 0;
		/// <summary>
		/// Name of a follow-on output left by a step; GetSteps reads it for item 3, and OutputPage
		/// clears it when moving to the next item.
		/// </summary>
		private string m_ProcItem = string.Empty;
		/// <summary>
		/// Index into m_Selected and m_OutputItems of the item being drawn.
		/// </summary>
		private int m_CurrentIndex = 0;

		/// <summary>
		/// NGの内容（重複なし）
		/// </summary>
		private StringBuilder m_Sb = new StringBuilder();
		private bool m_EndPrint = false;

		public frmResult(Fd fd, DrawingPanel dp)
		{
			InitializeComponent();

			m_Fd = fd;
			m_Dp = dp;
		}

		/// <summary>全項目を出力するか</summary>
		public bool AllItems
		{
			set { m_AllItems = value; }
		}

		/// <summary>出力する項目（frmCalculate の項目一覧の番号）</summary>
		public int[] Selected
		{
			set { m_Selected = value; }
		}

		/// <summary>出力する項目の見出し（Selected と同じ並び）</summary>
		public List<string> OutputItems
		{
			set { m_OutputItems = value; }
		}

		public DataTable DeadLoadDetail
		{
			set { m_DeadLoadDetail = value; }
		}

		public DataTable DesignLoad
		{
			set { m_DesignLoad = value; }
		}

		public DataTable Quake
		{
			set { m_Quake = value; }
		}

		public DataTable Wind
		{
			set { m_Wind = value; }
		}

		public List<Slab> SlabList
		{
			set { m_SlabList = value; }
		}

		public Slab SlabAll
		{
			set { m_SlabAll = value; }
		}

		public List<Footing> FootingList
		{
			set { m_FootingList = value; }
		}

		public List<VentHole> VentHoleList
		{
			set { m_VentHoleList = value; }
		}

		/// <summary>伏図の文字サイズ(pt)</summary>
		public float PlanFontSize
		{
			// Replaces the font with one of the given point size; the family stays the same.
			set { m_PlanFont = new Font("ＭＳ ゴシック", value); }
		}

		/// <summary>応力図の文字サイズ(pt)</summary>
		public float StressFontSize
		{
			set { m_StressFont = new Font("ＭＳ ゴシック", value); }
		}

		/// <summary>
		/// 計算書を閉じたら true。呼び出し側はこれを待ってから結果の表を破棄する。
		/// </summary>
		public bool EndPrint
		{
			get { return m_EndPrint; }
		}

		/// <summary>
		/// 出力中に見つかったNGの内容（なければ空文字列）
		/// </summary>
		public string Message
		{
			// Filled while pages are drawn, so it has content only after the form has been shown.
			get { return m_Sb.ToString(); }
		}
	}
}
