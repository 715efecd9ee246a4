/*
 * Builds two schematic footing cross-section diagrams in dp, each from hard-coded coordinates
 * rather than from the values held in m_Fg. Each method adds outline lines, rebar markers, stirrup
 * lines, dotted section lines and labelled dimension arrows, in that order. The first draws a base
 * with two sloped sides and calls DrawBaseLine with false. The second draws a stepped shape and
 * passes true. Afterwards each method fills m_Table with item/value rows from m_Fg, but only while
 * the table is empty, then calls SetInit and InitializeFlag; any exception is rethrown as an
 * ApplicationException naming the form and the method.
 */
using SYRALIO;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FootingDesigner
{
	public partial class frmFooting : System.Windows.Forms.Form
	{
		#region 図を描く ========================================================
		#region PB in W三角ベータ================================================
		/// <summary>
		/// Sloped-side diagram: x = 0 is the centre line, so shapes are mirrored left and right,
		/// and y = 0 lies between the top at c = 100 and the bottom at -h = -300.
		/// </summary>
		private void DrawBetaIn_W()
		{
			try
			{
				// f holds the horizontal inset computed further down for the corners of the dotted
				// section polyline.
				float f;
				//ベースライン
				DrawBaseLine(false);
				// col, size, dash and layer are shared by the Add calls below and reassigned
				// between groups, so a group that doesn't set one of them inherits the previous
				// group's value.
				Color col = Color.DimGray;
				float size = 2.0f;
				DashStyle dash = DashStyle.Solid;
				string layer = LayerEnum.Outline.ToString();
				//----------
				// マーキングの設定
				//----------
				float b = 230;
				// b and B are both 230, so lines built from b/2 and B/2 meet at x = ±115; changing
				// only one of them would pull the dotted verticals and rebar away from the
				// outline.
				float B = 230;
				float t = 250;
				float t0 = 150;
				float c = 100;
				float h = 300;
				float h1 = 250;
				float topCover = 50;
				float botCover = 60;
				// Rebar centre heights: cty = 100 - 50 - 25 = 25 and cby = -300 + 60 + 25 = -215,
				// which makes cy = -95.
				float cty = c - topCover - 25;
				float cby = -h + botCover + 25;
				float cy = (cty + cby) / 2;
				//----------
				// 外形線を描く
				//----------
				//天端
				System.Drawing.PointF pt1 = new System.Drawing.PointF(-2.20f * B, c);
				// The top edge spans x = ±2.2·B = ±506 at y = c = 100; the next two lines form the
				// ledges at y = -h + h1 = -50, running from the outer ends in to x = ±(B/2 + t) =
				// ±365.
				System.Drawing.PointF pt2 = new System.Drawing.PointF(2.20f * B, c);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				pt1 = new System.Drawing.PointF(-2.20f * B, -h + h1);
				pt2 = new System.Drawing.PointF((-B / 2) - t, -h + h1);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				pt1 = new System.Drawing.PointF((B / 2) + t, -h + h1);
				pt2 = new System.Drawing.PointF(2.20f * B, -h + h1);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//底
				pt1 = new System.Drawing.PointF(-B / 2, -h);
				// The bottom runs from x = -115 to 115 at y = -300; the two sloped lines then join
				// its ends to the ledge ends at (±365, -50), rising 250 over a run of 250 on each
				// side.
				pt2 = new System.Drawing.PointF(B / 2, -h);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//右傾斜線
				pt1 = new System.Drawing.PointF(-B / 2, -h);
				pt2 = new System.Drawing.PointF((-B / 2) - t, -h + h1);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//左傾斜線
				pt1 = new System.Drawing.PointF(B / 2, -h);
				pt2 = new System.Drawing.PointF((B / 2) + t, -h + h1);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//右鉛直線
				pt1 = new System.Drawing.PointF(-b / 2, -h);
				pt2 = new System.Drawing.PointF(-b / 2, c);
				// These dotted verticals at x = ±b/2 run from the bottom up to the top line, with
				// width 1 and Dot passed directly instead of the shared size and dash.
				dp.Lines.Add(pt1, pt2, string.Empty, col, 1.0f, DashStyle.Dot, layer);
				//左鉛直線
				pt1 = new System.Drawing.PointF(b / 2, -h);
				pt2 = new System.Drawing.PointF(b / 2, c);
				dp.Lines.Add(pt1, pt2, string.Empty, col, 1.0f, DashStyle.Dot, layer);
				//----------
				//配筋を描く
				//----------
				//天端筋
				System.Drawing.PointF pt = new System.Drawing.PointF((-b / 2) + topCover + 30, cty);
				// Four red solid 16×16 markers sit at x = ±(115 - 50 - 30) = ±35 and y = cty or
				// cby; the bottom pair also uses topCover for its x offset, so all four markers
				// line up vertically.
				PointShapeEnum shape = PointShapeEnum.Solid;
				SizeF size2 = new SizeF(16.0f, 16.0f);
				col = Color.Red;
				size = 2.0f;
				// layer is switched here and never reset, so the stirrup lines and dotted section
				// lines that follow also go on the UpperMainBar layer.
				layer = LayerEnum.UpperMainBar.ToString();
				dp.Points.Add(pt, string.Empty, shape, size2, col, size, dash, layer);
				//天端筋
				pt = new System.Drawing.PointF(b / 2 - topCover - 30, cty);
				dp.Points.Add(pt, string.Empty, shape, size2, col, size, dash, layer);
				//底筋
				pt = new System.Drawing.PointF(-b / 2 + topCover + 30, cby);
				dp.Points.Add(pt, string.Empty, shape, size2, col, size, dash, layer);
				//底筋
				pt = new System.Drawing.PointF(b / 2 - topCover - 30, cby);
				dp.Points.Add(pt, string.Empty, shape, size2, col, size, dash, layer);
				//スターラップ
				col = Color.Blue;
				size = 4.0f;
				//スターラップ(左)
				pt1 = new System.Drawing.PointF((-b / 2) + topCover + 15, c - topCover);
				pt2 = new System.Drawing.PointF((-b / 2) + topCover + 15, (-h) + botCover + 10);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//スターラップ(右)
				pt1 = new System.Drawing.PointF(b / 2 - topCover - 15, c - topCover);
				pt2 = new System.Drawing.PointF(b / 2 - topCover - 15, -h + botCover + 10);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//スターラップ(上)
				pt1 = new System.Drawing.PointF(-b / 2 + topCover + 15, c - topCover);
				pt2 = new System.Drawing.PointF(b / 2 - topCover - 15, c - topCover);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//スターラップ(下)
				pt1 = new System.Drawing.PointF(-b / 2 + topCover + 15, -h + botCover + 10);
				pt2 = new System.Drawing.PointF(b / 2 - topCover - 15, -h + botCover + 10);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//----------
				// 断面を線で加える
				// ---------
				size = 3.0f;
				//天端と底
				pt1 = new System.Drawing.PointF(-2.20f * B, -h + h1 + botCover);
				// This dotted line at y = -h + h1 + botCover = 10 spans the full ±506 width; the
				// dash variable still holds Solid, so DashStyle.Dot is passed explicitly.
				pt2 = new System.Drawing.PointF(2.20f * B, -h + h1 + botCover);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, DashStyle.Dot, layer);

				// f = (botCover + 10)·tan(22.5°) = 70 × 0.4142 ≈ 29, the amount by which each
				// corner of the following dotted polyline moves inward horizontally.
				f = (float)((botCover + 10) * Math.Tan((22.5 * Math.PI) / 180.0));
				// The polyline runs 10 units higher at y = 20 from x = -460 to (-365 + 29, 20) =
				// (-336, 20), down to (-86, -240), across to (86, -240), up to (336, 20) and out
				// to 460. Each segment starts at the previous segment's end, so moving a corner
				// means editing both points that share it.
				pt1 = new System.Drawing.PointF(-2.0f * B, -h + h1 + botCover + 10);
				pt2 = new System.Drawing.PointF((-B / 2) - t + f, -h + h1 + botCover + 10);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, DashStyle.Dot, layer);
				pt1 = new System.Drawing.PointF((-B / 2) - t + f, -h + h1 + botCover + 10);
				pt2 = new System.Drawing.PointF((-B / 2) + f, -h + botCover);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, DashStyle.Dot, layer);
				pt1 = new System.Drawing.PointF((-B / 2 )+ f, -h + botCover);
				pt2 = new System.Drawing.PointF((B / 2) - f, -h + botCover);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, DashStyle.Dot, layer);
				pt1 = new System.Drawing.PointF((B / 2) - f, -h + botCover);
				pt2 = new System.Drawing.PointF((B / 2) + t - f, -h + h1 + botCover + 10);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, DashStyle.Dot, layer);
				pt1 = new System.Drawing.PointF((B / 2) + t - f, -h + h1 + botCover + 10);
				pt2 = new System.Drawing.PointF(2.0f * B, -h + h1 + botCover + 10);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, DashStyle.Dot, layer);
				//----------
				//寸法を描く
				//----------
				#region 寸法を描く
				dp.Dimensions.StartShape = LineEndShapeEnum.FilledArrow;
				// Arrow shapes, arrow sizes, font and green colour are set on dp.Dimensions before
				// the Add calls below; the second method repeats the same settings.
				dp.Dimensions.EndShape = LineEndShapeEnum.FilledArrow;
				dp.Dimensions.StartSize = new SizeF(15.0f, 15.0f);
				dp.Dimensions.EndSize = new SizeF(15.0f, 15.0f);
				dp.Dimensions.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0f);
				dp.Dimensions.Color = Color.Green;
				float w;
				float h0;
				// w = 50 and h0 = 1.5·w = 75 are passed to every dimension, except h1 and h2,
				// which pass 2·h0 = 150 instead.
				w = 50.0f;
				h0 = w * 1.5f;
				//b
				pt1 = new System.Drawing.PointF(-B / 2, c);
				// Labels are fixed names such as "b" and "B2", not measured numbers. "b" and
				// "B1(b)" both span x = ±115: the first at the top with Hori2, the second at the
				// bottom with Hori.
				pt2 = new System.Drawing.PointF(B / 2, c);
				string str = "b";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori2, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//B1(b)
				pt1 = new System.Drawing.PointF(-B / 2, -h);
				pt2 = new System.Drawing.PointF(B / 2, -h);
				str = "B1(b)";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//B2
				pt1 = new System.Drawing.PointF((-B / 2) - t, -h);
				pt2 = new System.Drawing.PointF(-B / 2, -h);
				str = "B2";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				// B2
				pt1 = new System.Drawing.PointF(B / 2, -h);
				pt2 = new System.Drawing.PointF((B / 2) + t, -h);
				str = "B2";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				// t
				pt1 = new System.Drawing.PointF(2.0f * B, -h + h1);
				// "t" spans the ledge height from y = -50 to 100, and "h3" below it spans -300 to
				// -50, both on the vertical x = 2·B = 460.
				pt2 = new System.Drawing.PointF(2.0f * B, c);
				str = "t";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				// h3
				pt1 = new System.Drawing.PointF(2.0f * B, -h);
				pt2 = new System.Drawing.PointF(2.0f * B, -h + h1);
				str = "h3";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//h1
				pt1 = new System.Drawing.PointF(-B / 2, 0);
				// h1 and h2 split the left side at y = 0. h1 covers 0 to 100 and h2 covers -300 to
				// 0, both with layout Vert2 and the doubled offset.
				pt2 = new System.Drawing.PointF(-B / 2, c);
				str = "h1";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert2, DimTextLocationEnum.Middle, w, 2 * h0, LayerEnum.Dimension.ToString());
				// h2
				pt1 = new System.Drawing.PointF(-B / 2, -h);
				pt2 = new System.Drawing.PointF(-B / 2, 0);
				str = "h2";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert2, DimTextLocationEnum.Middle, w, 2 * h0, LayerEnum.Dimension.ToString());
				//ct
				pt1 = new System.Drawing.PointF(b / 2, cty);
				// ct measures from the upper rebar height 25 up to the top at 100, and cb from the
				// bottom at -300 up to -215. The two cx dimensions measure the 80-unit gap between
				// each side face and the nearest upper marker.
				pt2 = new System.Drawing.PointF(b / 2, c);
				str = "ct";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//cb
				pt1 = new System.Drawing.PointF(b / 2, -h);
				pt2 = new System.Drawing.PointF(b / 2, cby);
				str = "cb";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//cx
				pt1 = new System.Drawing.PointF(-b / 2, cty);
				pt2 = new System.Drawing.PointF((-b / 2) + topCover + 30, cty);
				str = "cx";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//cx
				pt1 = new System.Drawing.PointF((b / 2) - topCover - 30, cty);
				pt2 = new System.Drawing.PointF(b / 2, cty);
				str = "cx";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				#endregion
				#region 表にデータを書き入れる
				// Rows are added only while m_Table is empty, so redrawing doesn't duplicate them.
				// Once the table is filled, later calls leave its values as they are even if m_Fg
				// has changed since.
				if (m_Table.Rows.Count == 0)
				{
					DataRow r;
					r = m_Table.NewRow();
					r["F_Item"] = "b";
					// Numeric fields go in through ToString, while ctString, cbString and the bar
					// fields are assigned directly.
					r["F_Value"] = m_Fg.b.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "h1";
					r["F_Value"] = m_Fg.h1.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "h2";
					r["F_Value"] = m_Fg.h2.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "h3";
					r["F_Value"] = m_Fg.h3.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "B2";
					r["F_Value"] = m_Fg.B2.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "t";
					r["F_Value"] = m_Fg.t.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "cx,ct(上端筋芯)";
					r["F_Value"] = m_Fg.ctString;
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "cx,cb(下端筋芯)";
					r["F_Value"] = m_Fg.cbString;
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "主筋(上)";
					r["F_Value"] = m_Fg.UpperMainBar;
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "主筋(下)";
					r["F_Value"] = m_Fg.LowerMainBar;
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "腹筋";
					// The 腹筋 value stays empty in this method, while the second method fills it
					// from m_Fg.MidBar.
					r["F_Value"] = string.Empty;
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
					r["F_Value"] = m_Fg.Stirrup;
					m_Table.Rows.Add(r);
					// SetInit and InitializeFlag run only here, right after the twelve rows are
					// added, so they never run on a redraw that finds the table already filled.
					SetInit();
					InitializeFlag();
				}
				#endregion
			}
			catch (Exception ex)
			{
				// Only the message text carries into the new exception, with the form's Name and
				// the method name appended in parentheses.
				throw new ApplicationException(ex.Message + "(" + Name + ".DrawBetaIn_W)");
			}
		}
		#endregion
		#region PB in W台形ベータ================================================
		/// <summary>
		/// Stepped diagram: the top sits at y = t = 400, a lower step on the right at t - t0 = 250,
		/// and the bottom at -h = -250.
		/// </summary>
		private void DrawBetaLi_W()
		{
			try
			{
				int i;
				//ベースラインを描く
				DrawBaseLine(true);
				Color col = Color.DimGray;
				float size = 2.0f;
				DashStyle dash = DashStyle.Solid;
				string layer = LayerEnum.Outline.ToString();
				//----------
				// マーキングの設定
				//----------
				float b = 230;
				float B = 230;
				float B2 = 150;
				float t0 = 150;
				float t = 400;
				float h = 250;
				float h1 = 150;
				float topCover = 50;
				float botCover = 70;
				// cty = 400 - 50 - 25 = 325, cby = -250 + 70 + 25 = -155, and cy = (325 - 155) / 2
				// = 85. Here cy places the black middle markers and the short bar drawn below the
				// stirrup.
				float cty = t - topCover - 25;
				float cby = -h + botCover + 25;
				float cy = (cty + cby) / 2;
				//----------
				// 外形線を描く
				//----------
				//左天端
				System.Drawing.PointF pt1 = new System.Drawing.PointF(-b / 2, t);
				// The upper top runs from the left face at x = -115 to 3·B = 690 at y = 400; the
				// lower top runs from x = b/2 + B2 = 265 to 690 at y = 250.
				System.Drawing.PointF pt2 = new System.Drawing.PointF(3f*B, t);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//右天端
				pt1 = new System.Drawing.PointF(b / 2 + B2, t - t0);
				pt2 = new System.Drawing.PointF(3f*B, t - t0);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//左端
				pt1 = new System.Drawing.PointF(-b / 2, t);
				pt2 = new System.Drawing.PointF(-b / 2, -h);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//右端
				pt1 = new System.Drawing.PointF(B / 2, t - t0 - h1);
				// The right face at x = 115 rises only to t - t0 - h1 = 100, and the sloped line
				// below joins (115, 100) to (265, 250).
				pt2 = new System.Drawing.PointF(B / 2, -h);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//底
				pt1 = new System.Drawing.PointF(-b / 2, -h);
				pt2 = new System.Drawing.PointF(B / 2, -h);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//左部上辺
				pt1 = new System.Drawing.PointF(B / 2, t - t0 - h1);
				pt2 = new System.Drawing.PointF(B / 2 + B2, t - t0);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//----------
				//配筋を描く
				//----------
				//天端筋
				System.Drawing.PointF pt = new System.Drawing.PointF((-b / 2) + topCover + 30, cty);
				// Red markers sit at x = ±35 and y = 325 or -155, followed by two black markers at
				// the same x and y = cy = 85. layer stays UpperMainBar for every later line in
				// this method.
				PointShapeEnum shape = PointShapeEnum.Solid;
				SizeF size2 = new SizeF(16.0f, 16.0f);
				col = Color.Red;
				size = 2.0f;
				layer = LayerEnum.UpperMainBar.ToString(); ;
				dp.Points.Add(pt, string.Empty, shape, size2, col, size, dash, layer);
				//天端筋
				pt = new System.Drawing.PointF(b / 2 - topCover - 30, cty);
				dp.Points.Add(pt, string.Empty, shape, size2, col, size, dash, layer);
				//底筋
				pt = new System.Drawing.PointF(-b / 2 + topCover + 30, cby);
				dp.Points.Add(pt, string.Empty, shape, size2, col, size, dash, layer);
				//底筋
				pt = new System.Drawing.PointF(b / 2 - topCover - 30, cby);
				dp.Points.Add(pt, string.Empty, shape, size2, col, size, dash, layer);
				//腹筋左
				col = Color.Black;
				pt = new System.Drawing.PointF((-b / 2) + topCover + 30, cy);
				dp.Points.Add(pt, string.Empty, shape, size2, col, size, dash, layer);
				//腹筋 右
				pt = new System.Drawing.PointF(b / 2 - topCover - 30, cy);
				dp.Points.Add(pt, string.Empty, shape, size2, col, size, dash, layer);
				//スターラップ
				col = Color.Blue;
				size = 4.0f;
				//スターラップ(左)
				pt1 = new System.Drawing.PointF((-b / 2) + topCover + 15, t - topCover);
				// The blue stirrup rectangle sits at x = ±50 and runs from y = t - topCover = 350
				// down to -h + botCover + 10 = -170.
				pt2 = new System.Drawing.PointF((-b / 2) + topCover + 15, (-h) + botCover + 10);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//スターラップ(右)
				pt1 = new System.Drawing.PointF(b / 2 - topCover - 15, t - topCover);
				pt2 = new System.Drawing.PointF(b / 2 - topCover - 15, -h + botCover + 10);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//スターラップ(上)
				pt1 = new System.Drawing.PointF(-b / 2 + topCover + 15, t - topCover);
				pt2 = new System.Drawing.PointF(b / 2 - topCover - 15, t - topCover);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				pt1 = new System.Drawing.PointF(-b / 2 + topCover + 15, t - topCover);
				pt2 = new System.Drawing.PointF(b / 2 - topCover - 15, t - topCover);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//スターラップ(底)
				pt1 = new System.Drawing.PointF(-b / 2 + topCover + 15, -h + botCover + 10);
				pt2 = new System.Drawing.PointF(b / 2 - topCover - 15, -h + botCover + 10);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//下筋スターラップ
				size = 3.0f;
				//天端筋 
				pt1 = new System.Drawing.PointF(-b / 2 + topCover, cy + 15);
				// A width-3 blue bar at y = cy + 15 = 100 runs from x = -65 to 65, with a short
				// diagonal from each end inward and down to (∓45, 65).
				pt2 = new System.Drawing.PointF(b / 2 - topCover, cy + 15);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//スターラップ(左)
				pt1 = new System.Drawing.PointF(-b / 2 + topCover, cy + 15);
				pt2 = new System.Drawing.PointF(-b / 2 + topCover + 20, cy - 20);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//スターラップ(底)
				pt1 = new System.Drawing.PointF(b / 2 - topCover, cy + 15);
				pt2 = new System.Drawing.PointF((b / 2) - topCover - 20, cy - 20);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//----------
				// 断面を線で加える
				// ---------
				size = 3.0f;
				//天端と底
				pt1 = new System.Drawing.PointF(65f, t - t0 + botCover);
				// A dotted line at y = t - t0 + botCover = 320 runs from x = 65 to 690, followed
				// by a dotted vertical at x = 65 that drops 200 to y = 120.
				pt2 = new System.Drawing.PointF(3f * B, t - t0 + botCover);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, DashStyle.Dot, layer);

				pt1 = new System.Drawing.PointF(65f, t - t0 + botCover);
				pt2 = new System.Drawing.PointF(65f, t - t0 + botCover - 200f);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, DashStyle.Dot, layer);

				//鉛直コンクリート断面線５本
				col = Color.Chocolate;
				// A chocolate width-2 line at y = 0 runs from x = -365 to the left face at -115,
				// then a width-1 diagonal goes from (-315, 0) to (-365, -50).
				size = 2.0f;
				//1本目
				pt1 = new System.Drawing.PointF(-b/2 - 250, 0.0f);
				pt2 = new System.Drawing.PointF(-b / 2, 0.0f);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				size = 1.0f;
				pt1 = new System.Drawing.PointF(-b / 2 - 200, 0.0f);
				pt2 = new System.Drawing.PointF(-b / 2 - 250, -50.0f);
				dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				//5本コピー
				for (i = 0; i < 5; i++)
				{
					// Each pass shifts both ends 30 to the right of the previous stroke, adding
					// five diagonals after the first. The last runs from (-165, 0) to (-215, -50),
					// still within the y = 0 line's span.
					pt1 = new System.Drawing.PointF(pt1.X + 30.0f, pt1.Y);
					pt2 = new System.Drawing.PointF(pt2.X + 30.0f, pt2.Y);
					dp.Lines.Add(pt1, pt2, string.Empty, col, size, dash, layer);
				}
				//----------
				//寸法を描く
				//----------
				#region 寸法を描く
				dp.Dimensions.StartShape = LineEndShapeEnum.FilledArrow;
				dp.Dimensions.EndShape = LineEndShapeEnum.FilledArrow;
				dp.Dimensions.StartSize = new SizeF(15.0f, 15.0f);
				dp.Dimensions.EndSize = new SizeF(15.0f, 15.0f);
				dp.Dimensions.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0f);
				dp.Dimensions.Color = Color.Green;
				float w;
				float h0;
				// Offsets match the first method: w = 50 and h0 = 75, doubled to 150 for h1 and
				// h2.
				w = 50.0f;
				h0 = w * 1.5f;
				//b
				pt1 = new System.Drawing.PointF(-B / 2, t);
				// "b" spans ±115 at the top (y = 400) and "B1(b)" spans it at the bottom; "B2"
				// spans 115 to 265 along the bottom, the width of the sloped step.
				pt2 = new System.Drawing.PointF(B / 2, t);
				string str = "b";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori2, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//B1(b)
				pt1 = new System.Drawing.PointF(-B / 2, -h);
				pt2 = new System.Drawing.PointF(B / 2, -h);
				str = "B1(b)";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				// B2
				pt1 = new System.Drawing.PointF(B / 2, -h);
				pt2 = new System.Drawing.PointF(B / 2 + B2, -h);
				str = "B2";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				// t
				pt1 = new System.Drawing.PointF(3f*B, t - t0);
				// "t" covers the step from 250 to 400 and "h3" covers 100 to 250 on x = 690; h1
				// and h2 then split the left side at y = 0 into 0 to 400 and -250 to 0.
				pt2 = new System.Drawing.PointF(3f*B, t);
				str = "t";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				// h3
				pt1 = new System.Drawing.PointF(3f*B, t - t0 - h1);
				pt2 = new System.Drawing.PointF(3f*B, t - t0);
				str = "h3";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//h1
				pt1 = new System.Drawing.PointF(-B / 2, 0);
				pt2 = new System.Drawing.PointF(-B / 2, t);
				str = "h1";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert2, DimTextLocationEnum.Middle, w, 2 * h0, LayerEnum.Dimension.ToString());
				// h2
				pt1 = new System.Drawing.PointF(-B / 2, -h);
				pt2 = new System.Drawing.PointF(-B / 2, 0);
				str = "h2";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert2, DimTextLocationEnum.Middle, w, 2 * h0, LayerEnum.Dimension.ToString());
				//ct
				pt1 = new System.Drawing.PointF(B / 2, cty);
				// ct measures 325 to 400 and cb -250 to -155 at the right face x = 115; the cx
				// pair measure 80 from each face to the nearest upper marker.
				pt2 = new System.Drawing.PointF(B / 2, t);
				str = "ct";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//cb
				pt1 = new System.Drawing.PointF(B / 2, -h);
				pt2 = new System.Drawing.PointF(B / 2, cby);
				str = "cb";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Vert, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//cx
				pt1 = new System.Drawing.PointF(-B / 2, cty);
				pt2 = new System.Drawing.PointF((-B / 2) + topCover + 30, cty);
				str = "cx";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				//cx
				pt1 = new System.Drawing.PointF((B / 2) - topCover - 30, cty);
				pt2 = new System.Drawing.PointF(B / 2, cty);
				str = "cx";
				dp.Dimensions.Add(pt1, pt2, str, DimLayoutEnum.Hori, DimTextLocationEnum.Middle, w, h0, LayerEnum.Dimension.ToString());
				#endregion
				#region 表にデータを書き入れる
				// The fill-once rule matches the first method; m_Fg.IsDouble is set to true only
				// on this first fill, before any rows are read.
				if (m_Table.Rows.Count == 0)
				{
					m_Fg.IsDouble = true;
					DataRow r;
					r = m_Table.NewRow();
					r["F_Item"] = "b";
					r["F_Value"] = m_Fg.b.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "h1";
					r["F_Value"] = m_Fg.h1.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "h2";
					r["F_Value"] = m_Fg.h2.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "h3";
					r["F_Value"] = m_Fg.h3.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "B2";
					r["F_Value"] = m_Fg.B2.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "t";
					r["F_Value"] = m_Fg.t.ToString();
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "cx,ct(上端筋芯)";
					r["F_Value"] = m_Fg.ctString;
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "cx,cb(下端筋芯)";
					r["F_Value"] = m_Fg.cbString;
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "主筋(上)";
					r["F_Value"] = m_Fg.UpperMainBar;
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "主筋(下)";
					r["F_Value"] = m_Fg.LowerMainBar;
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "腹筋";
					// Unlike the first method, the 腹筋 row takes m_Fg.MidBar here.
					r["F_Value"] = m_Fg.MidBar;
					m_Table.Rows.Add(r);
					//
					r = m_Table.NewRow();
					r["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
					r["F_Value"] = m_Fg.Stirrup;
					m_Table.Rows.Add(r);
					SetInit();
					InitializeFlag();
				}
				#endregion
			}
			catch (Exception ex)
			{
				// The exception is wrapped the same way as in the first method, naming
				// DrawBetaLi_W.
				throw new ApplicationException(ex.Message + "(" + Name + ".DrawBetaLi_W)");
			}
		}
		#endregion
		#endregion
	}
}
