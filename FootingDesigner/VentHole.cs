/*
 * Models a vent hole placed on a beam footing and the shorter slab segment that the hole leaves in
 * that beam. The constructor reads the hole's attributes from its PointObject's Info dictionary
 * and builds a separate Footing (m_LineFooting) spanning the hole's width along the beam's axis,
 * with its height reduced by the hole's height. Most section and bar properties read from that
 * derived footing, and IsSame compares those values with another hole's. VentHoleSortComparer
 * orders holes either by their code, with its first run of digits zero-padded, or by coordinates
 * with the other axis as a tie-break.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
	/// <summary>
	/// 換気孔クラス
	/// </summary>
	public class VentHole
	{
		#region プロパティの定義
		/// <summary>
		/// 既定のスラブの幅
		/// </summary>

		private static float m_StandardWidth = 600;

		/// <summary>
		/// Static, so one value of 600 is shared by every VentHole instance until a caller changes
		/// it.
		/// </summary>
		public static float StandardWidth
		{
			get { return m_StandardWidth; }
			set { m_StandardWidth = value; }
		}
		/// <summary>
		/// 既定のスラブの高さ
		/// </summary>

		private static float m_StandardHeight = 400;

		/// <summary>
		/// Static and shared by every instance, like StandardWidth; it starts at 400.
		/// </summary>
		public static float StandardHeight
		{
			get { return m_StandardHeight; }
			set { m_StandardHeight = value; }
		}

		/// <summary>
		///  壁下の換気孔を無視するかどうかのフラグ
		/// </summary>
		
		private static bool m_IgnoreUnderWall = true;

		/// <summary>
		/// Static switch shared by every instance; it starts as true.
		/// </summary>
		public static bool IgnoreUnderWall
		{
			get { return m_IgnoreUnderWall; }
			set { m_IgnoreUnderWall = value; }
		}
		#endregion

		#region クラス変数の定義
		/// <summary>
		/// クラス名
		/// </summary>

		private string m_ClassName = "VentHole";
		/// <summary>
		/// 親クラス
		/// </summary>

		private Fd m_Fd = null;
		/// <summary>
		/// DrawingPanelクラス
		/// </summary>

		private DrawingPanel m_Dp = null;
		/// <summary>
		/// PointObject
		/// </summary>

		private PointObject m_Object = null;

		/// <summary>
		/// 名称
		/// </summary>

		private string m_Name = string.Empty;

		/// <summary>
		/// 場所
		/// </summary>

		private string m_Location = string.Empty;

		/// <summary>
		/// 種類
		/// </summary>

		private string m_Type = string.Empty;
		/// <summary>
		/// 符号
		/// </summary>

		private string m_Code = string.Empty;

		/// <summary>
		/// サイズ
		/// </summary>

		private SizeF m_Size = SizeF.Empty;
		/// <summary>
		/// スラブの梁からの高低差
		/// </summary>

		private float m_D = 0;

		/// <summary>
		/// 上主筋
		/// </summary>

		private string m_UpperMainBar = string.Empty;

		/// <summary>
		/// 下主筋
		/// </summary>

		private string m_LowerMainBar = string.Empty;

		/// <summary>
		/// 帯筋
		/// </summary>

		private string m_Stirrup = string.Empty;

		/// <summary>
		/// 腹筋
		/// </summary>

		private string m_MidBar = string.Empty;

		/// <summary>
		/// 梁
		/// </summary>

		private Footing m_Footing = null;
		/// <summary>
		/// スラブ
		/// </summary>

		private Footing m_LineFooting = null;

		/// <summary>
		/// 壁下のフラグ
		/// </summary>

		private bool m_IsUnderWall = false;

		/// <summary>
		/// 長スラブ方向の主筋
		/// </summary>

		private string m_MainBarLong = string.Empty;

		/// <summary>
		/// 短スラブ方向の主筋
		/// </summary>

		private string m_MainBarShort = string.Empty;

		/// <summary>
		/// パラメータ
		/// </summary>

		private string[] m_Parameter = null;

		/// <summary>
		/// 結果出力用のStringBuilder
		/// </summary>

		private StringBuilder m_Result = new StringBuilder();

		/// <summary>
		/// 計算済のフラグ
		/// </summary>

		private bool m_Done = false;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// fd, dp, ventHole and fg are all dereferenced, so none may be null. Info keys are
		/// optional: a missing key leaves its field at the default. Of the bars, only the stirrup
		/// falls back to the beam's value when the hole gives none. The upper, lower and mid bars
		/// are set to the hole's own strings, even when those are empty.
		/// </summary>
		public VentHole(Fd fd, DrawingPanel dp, PointObject ventHole, Footing fg)
		{
			//親コンポーネントのセット
			m_Fd = fd;
			//親コンポーネントのセット
			m_Dp = dp;
			//換気孔
			m_Object = ventHole;
			//梁クラス
			m_Footing = fg;

			//名称
			m_Name = m_Object.Name;
			//場所
			m_Location = Fd.GetPointLocation(m_Dp, m_Object, false);

			//種類
			if (m_Object.Info.ContainsKey("Type"))
				m_Type = m_Object.Info["Type"].ToString();

			//符号
			if (m_Object.Info.ContainsKey("Code"))
				m_Code = m_Object.Info["Code"].ToString();

			//寸法
			if (m_Object.Info.ContainsKey("Width") &&
				m_Object.Info.ContainsKey("Height"))
			{
				// Both Width and Height must be present for either to be used. Without them m_Size
				// stays (0,0), and the slab segment below collapses to a single point.
				// Convert.ToSingle throws if a value cannot be parsed as a number.
				float width = Convert.ToSingle(m_Object.Info["Width"]);
				float height = Convert.ToSingle(m_Object.Info["Height"]);
				m_Size = new SizeF(width, height);
			}

			//スラブの梁からの高低差
			if (m_Object.Info.ContainsKey("D"))
				m_D = Convert.ToSingle(m_Object.Info["D"]);

			//上端筋
			if (m_Object.Info.ContainsKey("UpperMainBar"))
				m_UpperMainBar = m_Object.Info["UpperMainBar"].ToString();

			//下端筋
			if (m_Object.Info.ContainsKey("LowerMainBar"))
				m_LowerMainBar = m_Object.Info["LowerMainBar"].ToString();

			//帯筋
			if (m_Object.Info.ContainsKey("Stirrup"))
				m_Stirrup = m_Object.Info["Stirrup"].ToString();

			//腹筋
			if (m_Object.Info.ContainsKey("MidBar"))
				m_MidBar = m_Object.Info["MidBar"].ToString();

			//スラブ
			m_LineFooting = new Footing(m_Fd, m_Dp, m_Footing.LObject.Clone());
			//符号
			m_LineFooting.Code = m_Code;
			//換気孔のフラグ
			m_LineFooting.IsVentHole = true;
			//梁の種類
			m_LineFooting.Type = fg.Type;
			//スラブの形状
			m_LineFooting.Shape = fg.Shape;
			//線分データ
			if (m_Footing.IsHorizontal == true)
			{
				// The segment is centred on the hole along the beam's axis. For a horizontal beam,
				// a hole at (1000,500) with width 600 gives Start (700,500), End (1300,500) and a
				// Length of 600. For a vertical beam the same offsets are applied to Y.
				m_LineFooting.LObject.Start = new PointF(m_Object.X - m_Size.Width / 2, m_Object.Y);
				m_LineFooting.LObject.End = new PointF(m_Object.X + m_Size.Width / 2, m_Object.Y);
			}
			else
			{
				m_LineFooting.LObject.Start = new PointF(m_Object.X, m_Object.Y - m_Size.Width / 2);
				m_LineFooting.LObject.End = new PointF(m_Object.X, m_Object.Y + m_Size.Width / 2);
			}

			// The footing's own Start and End are copied from its LObject because Length on the
			// next line is measured between them.
			m_LineFooting.Start = m_LineFooting.LObject.Start;
			m_LineFooting.End = m_LineFooting.LObject.End;
			//スラブの長さ
			m_LineFooting.Length = DrawingPanel.GetDistanceFromPtoP(m_LineFooting.Start, m_LineFooting.End);
			//スラブの寸法
			m_LineFooting.b = fg.b;
			m_LineFooting.t = fg.t;
			m_LineFooting.B2 = fg.B2;
			m_LineFooting.h3 = fg.h3;
			// The section widths come from the beam. Then h1 becomes the beam's h1 minus the hole
			// height, clamped at 0: beam h1 500 with a hole of 400 gives 100, and a hole of 600
			// gives 0. h2 is set to D minus that h1 only when D is positive, so D 300 gives h2
			// 200; otherwise h2 keeps whatever the footing already had.
			m_LineFooting.B = fg.B;
			//スラブの高さ1
			if ((m_Footing.h1 - m_Size.Height) >= 0)
				m_LineFooting.h1 = m_Footing.h1 - m_Size.Height;
			else
				m_LineFooting.h1 = 0;
			//スラブの高さ2
			if (m_D > 0)
				m_LineFooting.h2 = m_D - m_LineFooting.h1;

			//上主筋
			if (m_UpperMainBar != string.Empty)
				m_LineFooting.UpperMainBar = m_UpperMainBar;
			else
				m_LineFooting.UpperMainBar = string.Empty;

			//下主筋
			if (m_LowerMainBar != string.Empty)
				m_LineFooting.LowerMainBar = m_LowerMainBar;
			else
				m_LineFooting.LowerMainBar = string.Empty;

			//帯筋
			if (m_Stirrup != string.Empty)
				m_LineFooting.Stirrup = m_Stirrup;
			else
				m_LineFooting.Stirrup = m_Footing.Stirrup;

			//腹筋
			if (m_MidBar != string.Empty)
				m_LineFooting.MidBar = m_MidBar;
			else
				m_LineFooting.MidBar = string.Empty;

			//壁下のフラグ
			if (m_Fd.IsWallStructure == true)
			{
				// The check runs only for wall structures. Lines on the Wall1 layer found at the
				// hole's point are scanned, and the first one whose Tag is not Partition marks the
				// hole as under a wall. If no lines are found, or all are partitions, the flag
				// stays false.
				string[] layers = { LayerEnum.Wall1.ToString() };
				Lines lines = m_Dp.Lines.SearchByPoint(layers, ventHole.Point, false);
				for (int i = 0; i < lines.Count; i++)
				{
					if (lines[i].Tag != WallTypeEnum.Partition.ToString())
					{
						m_IsUnderWall = true;
						break;
					}
				}
			}
		}
		#endregion

		#region プロパティの定義
		/// <summary>
		/// PointObject
		/// </summary>

		public PointObject Object
		{
			get { return m_Object; }
		}

		/// <summary>
		/// 梁
		/// </summary>

		public Footing Footing
		{
			get { return m_Footing; }
		}

		/// <summary>
		/// スラブ
		/// </summary>

		public Footing LineFooting
		{
			get { return m_LineFooting; }
		}

		/// <summary>
		/// 名称
		/// </summary>

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>
		/// 種類
		/// </summary>

		public string Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		/// <summary>
		/// 符号
		/// </summary>

		public string Code
		{
			get { return m_Code; }
			set { m_Code = value; }
		}

		/// <summary>
		/// Point
		/// </summary>

		public PointF Point
		{
			// The setter moves the shared PointObject itself. Left and Right follow it, but the
			// slab segment in m_LineFooting was fixed in the constructor and does not move.
			get { return m_Object.Point; }
			set { m_Object.Point = value; }
		}

		/// <summary>
		/// X座標
		/// </summary>

		public float X
		{
			get { return m_Object.X; }
		}

		/// <summary>
		/// Y座標
		/// </summary>

		public float Y
		{
			get { return m_Object.Y; }
		}

		/// <summary>
		/// 左端
		/// </summary>

		public PointF Left
		{
			get
			{
				// Computed live from the current point and width. A hole at (1000,500) with width
				// 600 on a horizontal beam gives (700,500); on a vertical beam it gives
				// (1000,200).
				if (m_Footing.IsHorizontal == true)
					return new PointF(m_Object.X - m_Size.Width / 2, m_Object.Y);
				else
					return new PointF(m_Object.X, m_Object.Y - m_Size.Width / 2);
			}
		}

		/// <summary>
		/// 右端
		/// </summary>

		public PointF Right
		{
			get
			{
				if (m_Footing.IsHorizontal == true)
					return new PointF(m_Object.X + m_Size.Width / 2, m_Object.Y);
				else
					return new PointF(m_Object.X, m_Object.Y + m_Size.Width / 2);
			}
		}

		/// <summary>
		/// 上端
		/// </summary>

		public float Top
		{
			// Reads the parent beam's h1, not the derived footing's, so it is the level of the
			// hole's upper edge.
			get { return m_Footing.h1; }
		}

		/// <summary>
		/// 下端
		/// </summary>

		public float Bottom
		{
			// Unlike LineFooting.h1, this is not clamped. Beam h1 300 with hole height 400 gives
			// -100.
			get { return m_Footing.h1 - m_Size.Height; }
		}

		/// <summary>
		/// 場所
		/// </summary>
		public string Location
		{
			get { return m_Location; }
		}

		/// <summary>
		/// サイズ
		/// </summary>

		public SizeF Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		/// <summary>
		/// サイズ
		/// </summary>

		public float Width
		{
			get { return m_Size.Width; }
		}

		/// <summary>
		/// サイズ
		/// </summary>

		public float Height
		{
			get { return m_Size.Height; }
		}

		/// <summary>
		/// スラブの形
		/// </summary>

		public string FootingType
		{
			// The derived footing's Type is copied from the beam in the constructor, so this
			// matches the beam's type.
			get { return m_LineFooting.Type; }
		}

		/// <summary>
		/// スラブの形状
		/// </summary>

		public FootingShapeEnum Shape
		{
			get { return m_LineFooting.Shape; }
		}

		/// <summary>
		/// 壁下のフラグ
		/// </summary>

		public bool IsUnderWall
		{
			get { return m_IsUnderWall; }
		}

		/// <summary>
		/// スラブの梁からの高低差
		/// </summary>

		public float D
		{
			// Returns the derived footing's D. The Info value read into m_D is not assigned to it;
			// m_D only feeds h2 in the constructor.
			get { return m_LineFooting.D; }
		}

		/// <summary>
		/// スラブの寸法
		/// </summary>

		public float b
		{
			get { return m_LineFooting.b; }
		}

		/// <summary>
		/// スラブの寸法
		/// </summary>

		public float B1
		{
			get { return m_LineFooting.B1; }
		}

		public float B2
		{
			get { return m_LineFooting.B2; }
		}

		public float B
		{
			get { return m_LineFooting.B; }
		}

		public float Bo
		{
			get { return m_LineFooting.Bo; }
		}

		public float Bs
		{
			get { return m_LineFooting.Bs; }
		}

		public float h1
		{
			get { return m_LineFooting.h1; }
		}

		public float h2
		{
			get { return m_LineFooting.h2; }
		}

		public float h3
		{
			get { return m_LineFooting.h3; }
		}

		public float dh
		{
			get { return m_LineFooting.dh; }
		}

		public float t
		{
			get { return m_LineFooting.t; }
		}

		public float DeltaS
		{
			get { return m_LineFooting.DeltaS; }
		}

		public float ct
		{
			get { return m_LineFooting.ct; }
		}

		public float cb
		{
			get { return m_LineFooting.cb; }
		}

		/// <summary>
		/// 上端主筋
		/// </summary>

		public string UpperMainBar
		{
			// The setter changes only this field, not LineFooting.UpperMainBar. IsSame reads the
			// other hole's field but this hole's LineFooting value.
			get { return m_UpperMainBar; }
			set { m_UpperMainBar = value; }
		}

		/// <summary>
		/// 下端主筋
		/// </summary>

		public string LowerMainBar
		{
			get { return m_LowerMainBar; }
			set { m_LowerMainBar = value; }
		}

		/// <summary>
		/// 帯筋
		/// </summary>

		public string Stirrup
		{
			// May be empty even when the derived footing carries the beam's stirrup through the
			// constructor fallback.
			get { return m_Stirrup; }
			set { m_Stirrup = value; }
		}

		/// <summary>
		/// 腹筋
		/// </summary>

		public string MidBar
		{
			get { return m_MidBar; }
			set { m_MidBar = value; }
		}

		/// <summary>
		/// ベース配筋
		/// </summary>

		public string BaseBar
		{
			get { return m_LineFooting.BaseBar; }
		}

		/// <summary>
		/// つなぎ配筋
		/// </summary>

		public string TransmitBar
		{
			get { return m_LineFooting.TransmitBar; }
		}

		/// <summary>
		/// 長スラブ方向の主筋
		/// </summary>

		public string MainBarLong
		{
			get { return m_MainBarLong; }
			set { m_MainBarLong = value; }
		}

		/// <summary>
		/// 短スラブ方向の主筋
		/// </summary>

		public string MainBarShort
		{
			get { return m_MainBarShort; }
			set { m_MainBarShort = value; }
		}

		/// <summary>
		/// パラメータ
		/// </summary>

		public string[] Parameter
		{
			// Stored for callers only; no code in this class reads it.
			get { return m_Parameter; }
			set { m_Parameter = value; }
		}

		/// <summary>
		/// 結果出力用のStringBuilder
		/// </summary>

		public StringBuilder Result
		{
			// Replacing the builder through the setter drops any text that callers appended to the
			// previous one.
			get { return m_Result; }
			set { m_Result = value; }
		}

		/// <summary>
		/// 計算済のフラグ
		/// </summary>

		public bool Done
		{
			// No code in this class sets or reads the flag; callers own when it changes.
			get { return m_Done; }
			set { m_Done = value; }
		}
		#endregion

		#region メソッドの定義
		/// <summary>
		///  スラブが一致するかどうかのチェック
		///  種類、寸法、主筋、補強筋と比較
		/// </summary>
		/// <param name="vh"></param>
		/// <returns></returns>
		public bool IsSame(VentHole vh)
		{
			// fg is this hole's derived slab. Each vh property used below also reads vh's derived
			// slab, except Footing, Size and the bar strings. Floats are compared for exact
			// equality, so values that differ only by rounding make the holes differ.
			Footing fg = LineFooting;

			//種類
			if (vh.Footing.Type != fg.Type)
				return false;
			//寸法
			else if (!vh.Size.Equals(Size))
				return false;
			else
			{
				//スラブの形状
				if (fg.Type == "べた基礎")
				{
					// For the 'べた基礎' type, B1, B2, h3 and dh are compared, and the base and
					// transmit bars are not.
					if (!vh.Shape.Equals(fg.Shape))
						return false;

					if (vh.b != fg.b)
						return false;
					if (vh.B1 != fg.B1)
						return false;
					if (vh.B2 != fg.B2)
						return false;

					if (vh.h1 != fg.h1)
						return false;
					if (vh.h2 != fg.h2)
						return false;
					if (vh.h3 != fg.h3)
						return false;

					if (vh.dh != fg.dh)
						return false;

					if (vh.t != fg.t)
						return false;

					if (vh.ct != fg.ct)
						return false;
					if (vh.cb != fg.cb)
						return false;

					if (vh.UpperMainBar != fg.UpperMainBar)
						return false;
					if (vh.LowerMainBar != fg.LowerMainBar)
						return false;

					// Compared through vh's LineFooting so that a stirrup inherited from the beam
					// counts the same as one given on the hole.
					if (vh.LineFooting.Stirrup != fg.Stirrup)
						return false;

					if (vh.MidBar != fg.MidBar)
						return false;
				}
				else
				{
					// Every other type compares B, Bo, Bs and DeltaS plus the base and transmit
					// bars, instead of B1, B2, h3 and dh.
					if (!vh.Shape.Equals(fg.Shape))
						return false;

					if (vh.b != fg.b)
						return false;
					if (vh.B != fg.B)
						return false;
					if (vh.Bo != fg.Bo)
						return false;
					if (vh.Bs != fg.Bs)
						return false;

					if (vh.h1 != fg.h1)
						return false;
					if (vh.h2 != fg.h2)
						return false;

					if (vh.t != fg.t)
						return false;
					if (vh.DeltaS != fg.DeltaS)
						return false;

					if (vh.ct != fg.ct)
						return false;
					if (vh.cb != fg.cb)
						return false;

					if (vh.BaseBar != fg.BaseBar)
						return false;
					if (vh.TransmitBar != fg.TransmitBar)
						return false;

					if (vh.UpperMainBar != fg.UpperMainBar)
						return false;
					if (vh.LowerMainBar != fg.LowerMainBar)
						return false;

					if (vh.LineFooting.Stirrup != fg.Stirrup)
						return false;

					if (vh.MidBar != fg.MidBar)
						return false;
				}
				// Reached only when every check of the chosen branch has matched.
				return true;
			}
		}
		#endregion
	}

	#region IComparerの定義
	/// <summary>
	/// Sort用の比較クラス
	/// </summary>

	public class VentHoleSortComparer : IComparer<VentHole>
	{
		/// <summary>
		/// Y軸を比較に使用するかどうかのフラグ
		/// </summary>

		private bool m_CompareY = true;

		/// <summary>
		/// 符号を比較に使用するかどうかのフラグ
		/// </summary>

		private bool m_CompareCode = false;

		/// <summary>
		/// SortOrder
		/// </summary>

		private SortOrder m_SortOrder = SortOrder.Ascending;

		/// <summary>
		/// 比較に使用するCompareInfo
		/// </summary>

		private System.Globalization.CultureInfo m_CompareInfo =
			new System.Globalization.CultureInfo("ja-JP");

		/// <summary>
		/// 比較に使用するCompareOptions
		/// </summary>

		private System.Globalization.CompareOptions m_CompareOptions =
			System.Globalization.CompareOptions.IgnoreKanaType;

		/// <summary>
		/// コンストラクタ
		/// </summary>

		public VentHoleSortComparer()
		{

		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VentHoleSortComparer(SortOrder sortOrder)
		{
			m_SortOrder = sortOrder;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VentHoleSortComparer(bool compareY, SortOrder sortOrder)
		{
			// CompareY chooses which coordinate is compared first in coordinate mode; the other
			// axis becomes the tie-break.
			m_CompareY = compareY;
			m_SortOrder = sortOrder;
		}

		#region プロパティの定義
		/// <summary>
		///  SortOrder
		/// </summary>

		public SortOrder SortOrder
		{
			get { return m_SortOrder; }
			set { m_SortOrder = value; }
		}

		/// <summary>
		/// Y軸を比較に使用するかどうかのフラグ
		/// </summary>

		public bool CompareY
		{
			get { return m_CompareY; }
			set { m_CompareY = value; }
		}

		/// <summary>
		/// 符号を比較に使用するかどうかのフラグ
		/// </summary>

		public bool CompareCode
		{
			get { return m_CompareCode; }
			set { m_CompareCode = value; }
		}
		#endregion

		#region メソッドの定義
		/// <summary>
		///  ２つのVentHoleを比較する
		/// </summary>
		public int Compare(VentHole ventHole1, VentHole ventHole2)
		{
			// In code mode the SortOrder is ignored and the result is always ascending. The
			// comparison uses ja-JP rules with IgnoreKanaType, so hiragana and katakana spellings
			// of the same sound compare equal.
			PointObject v_Obj1 = ventHole1.Object;
			PointObject v_Obj2 = ventHole2.Object;

			if (m_CompareCode == true)
			{
				//符号を比較に使用
				string v_Left1 = ventHole1.Code;
				string v_Left2 = ventHole2.Code;

				//符号から数値を切り分ける
				string v_Front1 = string.Empty;
				string v_Rear1 = string.Empty;
				int v_Number1 = -1;
				int v_Top;
				int v_Bottom;
				v_Top = -1;
				v_Bottom = -1;
				// Finds the first run of digits: v_Top marks its first index, v_Bottom its last,
				// and the loop stops at the first non-digit after the run. For "FG12A" the run is
				// indices 2 to 3.
				for (int i = 0; i < v_Left1.Length; i++)
				{
					//数値なら
					if (Microsoft.VisualBasic.Information.IsNumeric(v_Left1.Substring(i, 1)) == true)
					{
						if (v_Top == -1)
						{
							v_Top = i;
							v_Bottom = i;
						}
						else
							v_Bottom = i;
					}
					else
					{
						if ((v_Top != -1) && (v_Bottom != -1))
							break;
					}
				}
				//数値がある場合
				if ((v_Top != -1) && (v_Bottom != -1))
				{
					v_Front1 = v_Left1.Substring(0, v_Top);
					// With "FG12A" this gives a front of "FG", the number 12 and a rear of "A".
					// Convert.ToInt32 throws if the run is too long for an int.
					v_Number1 = Convert.ToInt32(v_Left1.Substring(v_Top, v_Bottom - v_Top + 1));
					if (v_Left1.Length > (v_Bottom + 1))
						v_Rear1 = v_Left1.Substring(v_Bottom + 1);
				}

				//符号から数値を切り分ける
				string v_Front2 = string.Empty;
				string v_Rear2 = string.Empty;
				int v_Number2 = -1;
				v_Top = -1;
				v_Bottom = -1;
				for (int i = 0; i < v_Left2.Length; i++)
				{
					//数値なら
					if (Microsoft.VisualBasic.Information.IsNumeric(v_Left2.Substring(i, 1)) == true)
					{
						if (v_Top == -1)
						{
							v_Top = i;
							v_Bottom = i;
						}
						else
							v_Bottom = i;
					}
					else
					{
						if ((v_Top != -1) && (v_Bottom != -1))
							break;
					}
				}
				//数値がある場合
				if ((v_Top != -1) && (v_Bottom != -1))
				{
					// The same split is applied to the second code. A code with no digits keeps
					// v_Number2 at -1.
					v_Front2 = v_Left2.Substring(0, v_Top);
					v_Number2 = Convert.ToInt32(v_Left2.Substring(v_Top, v_Bottom - v_Top + 1));
					if (v_Left2.Length > (v_Bottom + 1))
						v_Rear2 = v_Left2.Substring(v_Bottom + 1);
				}

				//数値がある場合
				if ((v_Number1 != -1) && (v_Number2 != -1))
				{
					// Runs only when both codes contain digits. Padding to four digits makes the
					// numbers order numerically: "F2" and "F10" become "F0002" and "F0010", so F2
					// sorts first. Otherwise the raw codes are compared on the next branch.
					string v_LeftA = v_Front1 + v_Number1.ToString("0000") + v_Rear1;
					string v_LeftB = v_Front2 + v_Number2.ToString("0000") + v_Rear2;
					return m_CompareInfo.CompareInfo.Compare(v_LeftA, v_LeftB, m_CompareOptions);
				}
				else
					return m_CompareInfo.CompareInfo.Compare(v_Left1, v_Left2, m_CompareOptions);
			}
			else
			{
				int v_Return = 0;
				// Only the sign of the difference is returned. Comparing (100,200) with (50,200)
				// gives a Y difference of 0, so the X difference of 50 decides and the result is
				// 1.
				if (m_CompareY == true)
				{
					//Y軸を比較に使用
					float v_Y = v_Obj1.Point.Y - v_Obj2.Point.Y;
					if (v_Y == 0)
						v_Y = v_Obj1.Point.X - v_Obj2.Point.X;

					if (0 < v_Y)
						v_Return = 1;
					else if (v_Y < 0)
						v_Return = -1;
				}
				else
				{
					//X軸を比較に使用
					float v_X = v_Obj1.Point.X - v_Obj2.Point.X;
					if (v_X == 0)
						v_X = v_Obj1.Point.Y - v_Obj2.Point.Y;

					if (0 < v_X)
						v_Return = 1;
					else if (v_X < 0)
						v_Return = -1;
				}

				// Any order other than Ascending, including None, reverses the result.
				if (m_SortOrder == SortOrder.Ascending)
					return v_Return;
				else
					return -v_Return;
			}
		}
		#endregion
	}
	#endregion
}
