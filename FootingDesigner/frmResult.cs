/*
 * Draws report pages onto a Graphics surface: general project data, the design-policy text, a
 * materials and allowable-stress table, and the dead-load breakdown. Each method starts at (20,
 * 15) and moves down by a fixed line spacing, and each draws its heading from
 * m_OutputItems[m_CurrentIndex]. OutputPolicy and OutputDeadLoad can span several pages. When the
 * next block would pass m_Bottom, they store the next row in m_ProcIndex, set m_Break and return,
 * so the caller must call the same method again on a new page. On that repeat call the heading is
 * skipped and m_Break is cleared. OutputOutline and OutputAllowableStress draw everything in one
 * call with no page check.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace FootingDesigner
{
	/// <summary>
	/// frmResult の概要の説明です。
	/// </summary>
	public partial class frmResult : System.Windows.Forms.Form
	{

        #region プリンタ関連
		#region 外形図印刷
		private void OutputOutline(Graphics g)
		{
			float CurrentX;
			float CurrentY;
			float SpaceY;
			CurrentX = 20;
			CurrentY = 15;
			SpaceY = 6;
			SolidBrush Brush = new SolidBrush(Color.Black);
			Font fnt = new Font("ＭＳ ゴシック", 9);

			string Message = "1. 一般事項";
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;

			// The section heading is taken from the output list at the current index rather than
			// hard-coded, so its numbering follows that list.
			Message = m_OutputItems[m_CurrentIndex].Trim();
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  工法名      " + m_Fd.Construction;
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  構造区分    " + m_Fd.Structure;
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  規模        " + m_Fd.BuildSize;
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  建設地域    " + m_Fd.BuildRegion;
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  防耐火区分  " + m_Fd.FireProof;
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  地域係数    " + m_Fd.QuakeZoneCoef.ToString("0.0");
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  粗度区分    " + m_Fd.Roughness;
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  基準風速    " + m_Fd.WindSpeed.ToString() + " (m/s)";
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			// In these custom formats the text after the digits is literal, so 6500 prints as
			// "6500.0 (mm)".
			Message = "  最高高さ    " + m_Fd.MaxHeight.ToString("0.0 (mm)");
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  軒高        " + m_Fd.EaveHeight.ToString("0.0 (mm)");
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
            // A penthouse adds one extra storey row, so FloorHeight must hold at least NofStories
            // + 1 entries when HasPentHouse is set.
            int Stories = m_Fd.NofStories;
            if (m_Fd.HasPentHouse) Stories++;
            // Storeys are listed from the top down. For example, 2 storeys plus a penthouse give
            // Stories = 3 and print 3階, 2階 and 1階 from FloorHeight[2], [1] and [0].
            for (int i = Stories; i > 0; i--)
			{
				CurrentY = CurrentY + SpaceY;
				// Only the first printed row, the top storey, carries the 階高 label; the rest are
				// indented by spaces to line up under it.
				if (i == Stories)
				{
					Message = "  階高        " + i.ToString() + "階  " + m_Fd.FloorHeight[i - 1].ToString("0.0 (mm)");
				}
				else
				{
					Message = "              " + i.ToString() + "階  " + m_Fd.FloorHeight[i - 1].ToString("0.0 (mm)");
				}
				g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			}
			CurrentY = CurrentY + SpaceY;
			Message = "  1階床高     " + m_Fd.FloorLevel.ToString("0.0 (mm)");
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  延床面積    " + m_Fd.TotalArea.ToString("0.0 (m²)");
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			// Wall structures print wall height and inflection ratio; otherwise the
			// building-weight, eave and snow lines appear only when the span table is used, and
			// neither branch runs if both flags are false.
			if (m_Fd.IsWallStructure)
			{
				CurrentY = CurrentY + SpaceY;
				Message = "  1階壁高     " + m_Fd.WallHeight.ToString("0.0 (mm)");
				g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
				CurrentY = CurrentY + SpaceY;
				Message = "  反曲点高比  " + m_Fd.Inflection.ToString("0.0");
				g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			}
			else if (m_Fd.UseSpanTable)
			{
				CurrentY = CurrentY + SpaceY;
				Message = "  建物重量    " + m_Fd.BuildWeight;
				g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
				CurrentY = CurrentY + SpaceY;
				Message = "  軒庇の出    " + m_Fd.EaveLength + "mm以下";
				g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
				CurrentY = CurrentY + SpaceY;
				Message = "  積雪深度    " + m_Fd.SnowDeepness + "cm以下";
				g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
				// The snow-resistance class line is added only for the region string 多雪区域,
				// compared exactly.
				if (m_Fd.BuildRegion == "多雪区域")
				{
					CurrentY = CurrentY + SpaceY;
					Message = "  耐積雪等級  " + m_Fd.SnowClass;
					g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
				}
			}
			CurrentY = CurrentY + SpaceY;
			Message = "  地盤種別    " + Footing.SoilType;
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  基礎種別    " + Footing.FootingType;
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  地耐力      " + Footing.SoilCapacity.ToString() + " (kN/m²)";
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  立上り高さ  " + Footing.StandardHeight.ToString() + " (mm)";
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			Message = "  根入深さ    " + Footing.StandardDepth.ToString() + " (mm)";
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			// A べた基礎 footing prints slab top level and slab thickness; every other footing type
			// prints the base thickness instead.
			if (Footing.FootingType == "べた基礎")
			{
				CurrentY = CurrentY + SpaceY;
				Message = "  スラブ天端  GL+" + Slab.StandardLevel.ToString() + " (mm)";
				g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
				CurrentY = CurrentY + SpaceY;
				Message = "  スラブ厚    " + Slab.StandardThickness.ToString() + " (mm)";
				g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			}
			else
			{
				CurrentY = CurrentY + SpaceY;
				Message = "  ベース厚    " + Footing.StandardBaseThickness.ToString() + " (mm)";
				g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			}
			CurrentY = CurrentY + SpaceY;
			if (Footing.HasStirrupHook)
			{
				Message = "  ｽﾀｰﾗｯﾌﾟﾌｯｸ  有り";
			}
			else
			{
				Message = "  ｽﾀｰﾗｯﾌﾟﾌｯｸ  無し";
			}
			g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
		}
		#endregion
		#region 設計方針印刷
		/// <summary>
		/// Prints the design-policy text one line per row and resumes across pages through
		/// m_ProcIndex and m_Break.
		/// </summary>
		private void OutputPolicy(Graphics g)
		{
			float CurrentX;
			float CurrentY;
			float SpaceY;
			CurrentX = 20;
			CurrentY = 15;
			SpaceY = 6;
			SolidBrush Brush = new SolidBrush(Color.Black);
			Font fnt = new Font("ＭＳ ゴシック", 9);

			string Message = string.Empty;
			// On a first call the resume index is reset and the heading drawn; on a continuation
			// page the heading is skipped, so the first policy line lands at Y = 21.
			if (!m_Break)
			{
				m_ProcIndex = 0;
				Message = m_OutputItems[m_CurrentIndex].Trim();
				g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
			}
			else
			{
				m_Break = false;
			}
			// An empty policy leaves m_Break false, so the caller does not ask for another page.
			if (m_Fd.Policy == string.Empty)
			{
				m_Break = false;
				return;
			}
			// Splitting on '\r' alone leaves the '\n' of a "\r\n" pair at the start of the next
			// piece, which TrimStart('\n') removes before drawing.
			string[] items = m_Fd.Policy.Split('\r');
			for (int i = m_ProcIndex; i < items.Length; i++)
			{
				// Blank pieces are skipped without advancing Y, so empty lines in the policy take
				// no space on the page.
				if (items[i].Trim() != string.Empty)
				{
					Message = "  " + items[i].TrimStart('\n');
					CurrentY = CurrentY + SpaceY;
					g.DrawString(Message, fnt, Brush, new PointF(CurrentX, CurrentY));
					// After drawing row i, a break is taken only if more rows remain and one more
					// line would pass m_Bottom; the next call starts at i + 1.
					if ((i < items.Length - 1) && (CurrentY + SpaceY > m_Bottom))
					{
						m_ProcIndex = i + 1;
						m_Break = true;
						return;
					}
				}
			}
		}
		#endregion
		#region 使用材料と許容応力度印刷
		/// <summary>
		/// Draws two ruled tables: concrete and rebar grades, then long-term and short-term
		/// allowable stresses. Borders are placed from CurrentY with fixed x positions, and each
		/// number is right-aligned by measuring its width.
		/// </summary>
		private void OutputAllowableStress(Graphics g)
		{
			float CurrentX;
			float CurrentY;
			float SpaceY;
			CurrentX = 20;
			CurrentY = 15;
			SpaceY = 7;
			Pen pen = new Pen(Color.Black, 0.2f);
			SolidBrush Brush = new SolidBrush(Color.Black);
			Font fnt = new Font("ＭＳ ゴシック", 9);

			string strText = m_OutputItems[m_CurrentIndex].Trim();
			g.DrawString(strText, fnt, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			strText = "（１）コンクリート・鉄筋の種類";
			// Sub-headings and table cells use the form's m_Font, while the page heading above
			// uses the local 9-point font.
			g.DrawString(strText, m_Font, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;
			PointF p1;
			PointF p2;
			// Borders sit 2 units above each text row's Y. With SpaceY = 7 the vertical lines end
			// at CurrentY + 19, which is the bottom border of the third row: CurrentY + 2 × 7 + 7
			// − 2.
			p1 = new PointF(20, CurrentY - 2);
			p2 = new PointF(140, CurrentY - 2);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(20, CurrentY - 2);
			p2 = new PointF(20, CurrentY + SpaceY * 2 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(70, CurrentY - 2);
			p2 = new PointF(70, CurrentY + SpaceY * 2 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(140, CurrentY - 2);
			p2 = new PointF(140, CurrentY + SpaceY * 2 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(20, CurrentY + SpaceY - 2);
			p2 = new PointF(140, CurrentY + SpaceY - 2);
			g.DrawLine(pen, p1, p2);
			strText = "基礎コンクリート";
			g.DrawString(strText, m_Font, Brush, new PointF(22, CurrentY));
			strText = Footing.ConcreteType + "コンクリート  Fc = " + Footing.Fc.ToString();
			g.DrawString(strText, m_Font, Brush, new PointF(72, CurrentY));
			p1 = new PointF(20, CurrentY + SpaceY - 2);
			p2 = new PointF(140, CurrentY + SpaceY - 2);
			g.DrawLine(pen, p1, p2);
			CurrentY = CurrentY + SpaceY;
			strText = "鉄筋(D10～D16)";
			g.DrawString(strText, m_Font, Brush, new PointF(22, CurrentY));
			strText = Footing.SmallBar;
			g.DrawString(strText, m_Font, Brush, new PointF(72, CurrentY));
			p1 = new PointF(20, CurrentY + SpaceY - 2);
			p2 = new PointF(140, CurrentY + SpaceY - 2);
			g.DrawLine(pen, p1, p2);
			CurrentY = CurrentY + SpaceY;
			strText = "鉄筋(D19～)";
			g.DrawString(strText, m_Font, Brush, new PointF(22, CurrentY));
			strText = Footing.LargeBar;
			g.DrawString(strText, m_Font, Brush, new PointF(72, CurrentY));
			p1 = new PointF(20, CurrentY + SpaceY - 2);
			p2 = new PointF(140, CurrentY + SpaceY - 2);
			g.DrawLine(pen, p1, p2);
			// Doubling the spacing leaves one blank line between the two tables.
			CurrentY = CurrentY + SpaceY * 2;
			strText = "（２）コンクリート・鉄筋の許容応力度";
			g.DrawString(strText, m_Font, Brush, new PointF(CurrentX, CurrentY));
			CurrentY = CurrentY + SpaceY;

			// Column edges of the stress table: 20–50 is the label column, 50–110 holds the five
			// long-term columns and 110–170 the five short-term ones, each 12 units wide. All
			// verticals run to CurrentY + 6 × 7 + 5, the bottom border of the last rebar row.
			p1 = new PointF(20, CurrentY - 2);
			p2 = new PointF(170, CurrentY - 2);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(50, CurrentY + 5);
			p2 = new PointF(170, CurrentY + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(20, CurrentY - 2);
			p2 = new PointF(20, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(50, CurrentY - 2);
			p2 = new PointF(50, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			// These inner verticals start one row lower so they sit under the merged 長期 header;
			// the 98 and 158 lines start two rows lower to split each 付着 column into 曲げ材 and その他.
			p1 = new PointF(62, CurrentY + SpaceY - 2);
			p2 = new PointF(62, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(74, CurrentY + SpaceY - 2);
			p2 = new PointF(74, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(86, CurrentY + SpaceY - 2);
			p2 = new PointF(86, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(98, CurrentY + SpaceY * 2 - 2);
			p2 = new PointF(98, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(110, CurrentY - 2);
			p2 = new PointF(110, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(122, CurrentY + SpaceY - 2);
			p2 = new PointF(122, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(134, CurrentY + SpaceY - 2);
			p2 = new PointF(134, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(146, CurrentY + SpaceY - 2);
			p2 = new PointF(146, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(158, CurrentY + SpaceY * 2 - 2);
			p2 = new PointF(158, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(170, CurrentY - 2);
			p2 = new PointF(170, CurrentY + SpaceY * 6 + 5);
			g.DrawLine(pen, p1, p2);
			// The diagonal crosses the top-left header cell from its top corner down to CurrentY +
			// 26, which is the bottom border of the 材料 row three rows below.
			p1 = new PointF(20, CurrentY - 2);
			p2 = new PointF(50, CurrentY + SpaceY * 3 + 5);
			g.DrawLine(pen, p1, p2);

			strText = "許容応力度";
			g.DrawString(strText, m_Font, Brush, new PointF(30, CurrentY));
			strText = "長期(N/mm²)";
			g.DrawString(strText, m_Font, Brush, new PointF(70, CurrentY));
			strText = "短期(N/mm²)";
			g.DrawString(strText, m_Font, Brush, new PointF(130, CurrentY));
			CurrentY = CurrentY + SpaceY;
			// Short rules under the two 付着 fa headings separate them from the 曲げ材/その他 sub-columns
			// below.
			p1 = new PointF(86, CurrentY + 5);
			p2 = new PointF(110, CurrentY + 5);
			g.DrawLine(pen, p1, p2);
			p1 = new PointF(146, CurrentY + 5);
			p2 = new PointF(170, CurrentY + 5);
			g.DrawLine(pen, p1, p2);
			strText = "圧縮";
			g.DrawString(strText, m_Font, Brush, new PointF(52, CurrentY));
			strText = "引張";
			g.DrawString(strText, m_Font, Brush, new PointF(64, CurrentY));
			strText = "せん断";
			g.DrawString(strText, m_Font, Brush, new PointF(75, CurrentY));
			strText = "付着 fa";
			g.DrawString(strText, m_Font, Brush, new PointF(92, CurrentY));
			strText = "圧縮";
			g.DrawString(strText, m_Font, Brush, new PointF(113, CurrentY));
			strText = "引張";
			g.DrawString(strText, m_Font, Brush, new PointF(125, CurrentY));
			strText = "せん断";
			g.DrawString(strText, m_Font, Brush, new PointF(135, CurrentY));
			strText = "付着 fa";
			g.DrawString(strText, m_Font, Brush, new PointF(152, CurrentY));
			CurrentY = CurrentY + SpaceY;
			strText = "rfc";
			g.DrawString(strText, m_Font, Brush, new PointF(53, CurrentY));
			strText = "rft";
			g.DrawString(strText, m_Font, Brush, new PointF(65, CurrentY));
			strText = "rfs";
			g.DrawString(strText, m_Font, Brush, new PointF(77, CurrentY));
			strText = "曲げ材";
			g.DrawString(strText, m_Font, Brush, new PointF(87, CurrentY));
			strText = "その他";
			g.DrawString(strText, m_Font, Brush, new PointF(99, CurrentY));
			strText = "rfc";
			g.DrawString(strText, m_Font, Brush, new PointF(113, CurrentY));
			strText = "rft";
			g.DrawString(strText, m_Font, Brush, new PointF(125, CurrentY));
			strText = "rfs";
			g.DrawString(strText, m_Font, Brush, new PointF(137, CurrentY));
			strText = "曲げ材";
			g.DrawString(strText, m_Font, Brush, new PointF(147, CurrentY));
			strText = "その他";
			g.DrawString(strText, m_Font, Brush, new PointF(159, CurrentY));
			CurrentY = CurrentY + SpaceY;
			// Each horizontal rule at CurrentY + 5 is the bottom border of the row about to be
			// drawn at CurrentY.
			p1 = new PointF(20, CurrentY + 5);
			p2 = new PointF(170, CurrentY + 5);
			g.DrawLine(pen, p1, p2);
			strText = "材料";
			g.DrawString(strText, m_Font, Brush, new PointF(23, CurrentY));
			strText = "fc";
			g.DrawString(strText, m_Font, Brush, new PointF(54, CurrentY));
			strText = "ft";
			g.DrawString(strText, m_Font, Brush, new PointF(66, CurrentY));
			strText = "fs";
			g.DrawString(strText, m_Font, Brush, new PointF(78, CurrentY));
			strText = "上端";
			g.DrawString(strText, m_Font, Brush, new PointF(88, CurrentY));
			strText = "fc";
			g.DrawString(strText, m_Font, Brush, new PointF(113, CurrentY));
			strText = "ft";
			g.DrawString(strText, m_Font, Brush, new PointF(126, CurrentY));
			strText = "fs";
			g.DrawString(strText, m_Font, Brush, new PointF(138, CurrentY));
			strText = "上端";
			g.DrawString(strText, m_Font, Brush, new PointF(148, CurrentY));
			CurrentY = CurrentY + SpaceY;
			p1 = new PointF(20, CurrentY + 5);
			p2 = new PointF(170, CurrentY + 5);
			g.DrawLine(pen, p1, p2);
			// For concrete, only the compression, shear and bond columns are filled; the tension
			// columns at right edges 72 and 132 stay blank.
			strText = "Fc = " + Footing.Fc.ToString();
			g.DrawString(strText, m_Font, Brush, new PointF(21, CurrentY));
			strText = Footing.Fcl.ToString();
			// Right alignment: the text is drawn at the column's right edge minus its measured
			// width. A number 5 units wide in the 50–62 column starts at 60 − 5 = 55, leaving 2
			// units of padding before the border.
			SizeF size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(60 - size.Width, CurrentY));
			strText = Footing.Fsl.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(84 - size.Width, CurrentY));
			strText = Footing.falU.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(96 - size.Width, CurrentY));
			strText = Footing.falL.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(108 - size.Width, CurrentY));
			strText = Footing.Fcs.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(120 - size.Width, CurrentY));
			strText = Footing.Fss.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(144 - size.Width, CurrentY));
			strText = Footing.fasU.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(156 - size.Width, CurrentY));
			strText = Footing.fasL.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(168 - size.Width, CurrentY));
			CurrentY = CurrentY + SpaceY;
			p1 = new PointF(20, CurrentY + 5);
			p2 = new PointF(170, CurrentY + 5);
			g.DrawLine(pen, p1, p2);
			strText = Footing.SmallBar;
			g.DrawString(strText, m_Font, Brush, new PointF(21, CurrentY));
			// For each rebar row, one long-term value is repeated in the compression, tension and
			// shear columns, and likewise one short-term value further right.
			string strValue = Footing.ftlSmall.ToString("0");
			size = g.MeasureString(strValue, m_Font);
			g.DrawString(strValue, m_Font, Brush, new PointF(60 - size.Width, CurrentY));
			g.DrawString(strValue, m_Font, Brush, new PointF(72 - size.Width, CurrentY));
			g.DrawString(strValue, m_Font, Brush, new PointF(84 - size.Width, CurrentY));
			strText = Footing.falU.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(96 - size.Width, CurrentY));
			strText = Footing.falL.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(108 - size.Width, CurrentY));
			string plsstrText = Footing.ftsSmall.ToString("0");
			SizeF psize = g.MeasureString(plsstrText, m_Font);
			g.DrawString(plsstrText, m_Font, Brush, new PointF(120 - psize.Width, CurrentY));
			g.DrawString(plsstrText, m_Font, Brush, new PointF(132 - psize.Width, CurrentY));
			g.DrawString(plsstrText, m_Font, Brush, new PointF(144 - psize.Width, CurrentY));
			strText = Footing.fasU.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(156 - size.Width, CurrentY));
			strText = Footing.fasL.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(168 - size.Width, CurrentY));
			CurrentY = CurrentY + SpaceY;
			p1 = new PointF(20, CurrentY + 5);
			p2 = new PointF(170, CurrentY + 5);
			g.DrawLine(pen, p1, p2);
			strText = Footing.LargeBar;
			g.DrawString(strText, m_Font, Brush, new PointF(21, CurrentY));
			string strLongValue = Footing.ftlLarge.ToString("0");
			size = g.MeasureString(strLongValue, m_Font);
			g.DrawString(strLongValue, m_Font, Brush, new PointF(60 - size.Width, CurrentY));
			g.DrawString(strLongValue, m_Font, Brush, new PointF(72 - size.Width, CurrentY));
			g.DrawString("195", m_Font, Brush, new PointF(84 - size.Width, CurrentY));
			strText = Footing.falU.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(96 - size.Width, CurrentY));
			strText = Footing.falL.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(108 - size.Width, CurrentY));
			string plsstrLongText = Footing.ftsLarge.ToString("0");
			psize = g.MeasureString(plsstrLongText, m_Font);
			g.DrawString(plsstrLongText, m_Font, Brush, new PointF(120 - psize.Width, CurrentY));
			g.DrawString(plsstrLongText, m_Font, Brush, new PointF(132 - psize.Width, CurrentY));
			g.DrawString(plsstrLongText, m_Font, Brush, new PointF(144 - psize.Width, CurrentY));
			strText = Footing.fasU.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(156 - size.Width, CurrentY));
			strText = Footing.fasL.ToString();
			size = g.MeasureString(strText, m_Font);
			g.DrawString(strText, m_Font, Brush, new PointF(168 - size.Width, CurrentY));
		}
		#endregion
		#region 荷重計算
		/// <summary>
		/// Prints the dead-load breakdown. Rows of m_DeadLoadDetail are sorted by F_Order and
		/// grouped by consecutive F_Name; each group gets a header line, one line per item and a
		/// subtotal. Page breaks happen only between groups.
		/// </summary>
		private void OutputDeadLoad(Graphics g)
		{
            try
            {
                float CurrentX;
                float CurrentY;
                float SpaceY;
                CurrentX = 20;
                CurrentY = 15;
                SpaceY = 7;
                Pen pen = new Pen(Color.Black, 0.2f);
                SolidBrush Brush = new SolidBrush(Color.Black);
                string Message = string.Empty;
                // Only a first call resets the resume index and m_ProcItem and draws the two
                // headings; a continuation call just clears m_Break.
                if (!m_Break)
                {
                    m_ProcIndex = 0;
                    m_ProcItem = string.Empty;
                    Message = m_OutputItems[m_CurrentIndex].Trim();
                    g.DrawString(Message, m_Font, Brush, new PointF(CurrentX, CurrentY));
                    // The sub-heading number comes from the heading text before its first space,
                    // so "1.4 荷重計算" gives "1.4.1 固定荷重"; a heading without a space falls back to
                    // the fixed "1.4.1 固定荷重".
                    int p = Message.IndexOf(" ");
                    if (p != -1)
                        Message = Message.Substring(0, p) + ".1 固定荷重";
                    else
                        Message = "1.4.1 固定荷重";
                    CurrentY = CurrentY + SpaceY;
                    g.DrawString(Message, m_Font, Brush, new PointF(CurrentX, CurrentY));
                }
                else
                {
                    m_Break = false;
                }
                bool newKind = true;
                bool printTotal = false;
                float Total = 0;
                string filterString = string.Empty;
                string sortString = "F_Order";
                // Re-selecting on every call gives the same F_Order sequence each time, which the
                // saved m_ProcIndex depends on.
                DataRow[] drs = m_DeadLoadDetail.Select(filterString, sortString, DataViewRowState.CurrentRows);
                for (int i = m_ProcIndex; i < drs.Length; i++)
                {
                    string Kind = drs[i]["F_Type"].ToString();
                    string Type = drs[i]["F_Name"].ToString();
                    string Item = drs[i]["F_Item"].ToString();
                    float Value = Convert.ToSingle(drs[i]["F_Value"]);
                    string strNextType = string.Empty;
                    string strPrevType = string.Empty;
                    if (i > 0)
                        strPrevType = drs[i - 1]["F_Name"].ToString();
                    if (i < drs.Length - 1)
                        strNextType = drs[i + 1]["F_Name"].ToString();
                    // A group starts where F_Name differs from the previous row's. Because breaks
                    // happen only after a subtotal, a resumed call also starts on a group
                    // boundary.
                    if (Type != strPrevType) newKind = true;

                    // On the last row strNextType stays empty, so a subtotal is drawn there unless
                    // that row's F_Name is itself empty.
                    if (Type != strNextType) printTotal = true;
                    if (newKind)
                    {
                        newKind = false;
                        Total = 0;
                        Message = "  " + Kind + "：(" + Type + ")";
                        CurrentY = CurrentY + SpaceY;
                        g.DrawString(Message, m_Font, Brush, new PointF(CurrentX, CurrentY));
                    }
                    Total = Total + Value;
                    // The Shift_JIS byte count serves as the display width, so a full-width
                    // character counts as 2 and a half-width one as 1 when the item name is
                    // padded.
                    int ByteCount = Encoding.GetEncoding("Shift_JIS").GetByteCount(Item);
                    Message = "      " + Fd.ToFormatString(Item, 24, 24 - ByteCount) + Fd.ToFormatString(Value, "0", 5, 0);
                    CurrentY = CurrentY + SpaceY;
                    g.DrawString(Message, m_Font, Brush, new PointF(CurrentX, CurrentY));
                    if (printTotal)
                    {
                        printTotal = false;
                        // The rule under a group's items runs from x 30 to 90, 0.7 of a line below
                        // the last item.
                        PointF p1 = new PointF(30, CurrentY + SpaceY * 0.7f);
                        PointF p2 = new PointF(90, CurrentY + SpaceY * 0.7f);
                        g.DrawLine(pen, p1, p2);
                        // The 22 matches the 24 − ByteCount used for item rows, since 計 is two
                        // bytes in Shift_JIS.
                        Message = "      " + Fd.ToFormatString("計", 24, 22) + Fd.ToFormatString(Total, "0", 5, 0) + " (N/m²)";
                        CurrentY = CurrentY + SpaceY;
                        g.DrawString(Message, m_Font, Brush, new PointF(CurrentX, CurrentY));
                        if (i < drs.Length - 1)
                        {
                            // A single quote in the next group's name is doubled so the filter
                            // expression still parses. Rows is that group's row count plus one;
                            // for example, 4 rows with SpaceY = 7 need 35 units below CurrentY.
                            int Rows = m_DeadLoadDetail.Select("F_Name = '" + strNextType.Replace("'", "''") + "'", sortString, DataViewRowState.CurrentRows).Length + 1;
                            // If the next group would pass m_Bottom, the call stops after this
                            // subtotal and the next call resumes at the first row of that group.
                            if ((CurrentY + Rows * SpaceY) > m_Bottom)
                            {
                                m_ProcIndex = i + 1;
                                m_Break = true;
                                return;
                            }
                        }
                    }
                }
                // Set only once every row has been drawn; a page-break return leaves m_ProcItem as
                // it was.
                m_ProcItem = "設計荷重";
            }
            catch (System.Exception ex1)
            {
                // The rethrown message carries the form's Name and the method name so the caller
                // can see where drawing failed; only the original message text is kept.
                throw (new ApplicationException(ex1.Message + "(" + Name + ".OutputDeadLoad"));
            }
		}
#endregion
#endregion
	}
}
