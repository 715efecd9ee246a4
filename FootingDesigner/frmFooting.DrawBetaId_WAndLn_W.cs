/*
 * Builds fixed schematic W-direction sections for two stepped footing types. Each method adds
 * outline lines, main-bar points, stirrup and web-bar lines and labelled dimensions to the dp
 * collections, then seeds the form's parameter table. Coordinates are hard-coded rather than read
 * from m_Fg, so the picture is a labelled diagram and the real numbers appear only in the
 * F_Item/F_Value rows. Table rows, SetInit and InitializeFlag run only while m_Table is empty, so
 * the first draw fills it and later redraws leave it alone. Any exception is rethrown as an
 * ApplicationException whose message names the form and method.
 */
using SYRALIO;
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FootingDesigner
{
	/// <summary>異形フーチング配筋性状図フォーム</summary>
	public partial class frmFooting : Form
	{
		/// <summary>ベータフーチング(Id type)を描画する(W方向)</summary>
		private void DrawBetaId_W()
		{
			try
			{
				// DrawBaseLine is given false here and true in DrawBetaLn_W, and it runs before
				// any outline line is added to dp.
				DrawBaseLine(false);

				Color c = Color.DimGray;
				float w = 2;
				DashStyle ds = DashStyle.Solid;
				string lyr = LayerEnum.Outline.ToString();

				// With these sizes the left base sits at y = h1 + t - h3 = 50 and the right base
				// ht = 200 higher at 250, giving a stepped section; the underside likewise steps
				// from -250 to -50 at x = b1/2.
				float b = 230, b1 = 230, b2 = 150, h1 = 150, h2 = 400, h3 = 250;
				float t = 150, ht = 200;
				float b0 = 50, d0 = 60;		//top,bottom共通 生コン上端,下端とフーチング端部との離れ
				// ctx = 400 - 50 - 25 = 325 and cbx = -250 + 60 + 35 = -155 are the top and bottom
				// bar heights, and cx = (325 + -155) / 2 = 85 is the midpoint used for the black
				// centre points and the middle web bar.
				float ctx = h2 - b0 - 25, cbx = -h3 + d0 + 35, cx = (ctx + cbx) / 2;

				dp.Lines.Add(new PointF(-b / 2, h2), new PointF(b / 2, h2), string.Empty, c, w, ds, lyr);
				// The two side faces drop to different depths, 50 on the left and 250 on the
				// right, which is where the step in the base begins.
				dp.Lines.Add(new PointF(-b / 2, h2), new PointF(-b / 2, h1 + t - h3), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(b / 2, h2), new PointF(b / 2, h1 + t - h3 + ht), string.Empty, c, w, ds, lyr);

				dp.Lines.Add(new PointF(-b / 2, h1 + t - h3), new PointF(-2 * b1, h1 + t - h3), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(b / 2, h1 + t - h3 + ht), new PointF(2 * b1, h1 + t - h3 + ht), string.Empty, c, w, ds, lyr);
				// The lower shoulders run from the outer ends at ±2·b1 = ±460 in to ±(b1/2 + b2) =
				// ±265, where the sloped haunches drop to the bottom slab.
				dp.Lines.Add(new PointF(-2 * b1, t - h3), new PointF(-b1 / 2 - b2, t - h3), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(2 * b1, t - h3 + ht), new PointF(b1 / 2 + b2, t - h3 + ht), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b1 / 2, -h3), new PointF(b1 / 2, -h3), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b1 / 2, -h3), new PointF(-b1 / 2 - b2, t - h3), string.Empty, c, w, ds, lyr);
				// The right haunch starts ht higher, at y = -50, and the vertical at x = b1/2
				// closes the step between -250 and -50.
				dp.Lines.Add(new PointF(b1 / 2, -h3 + ht), new PointF(b1 / 2 + b2, t - h3 + ht), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(b1 / 2, -h3), new PointF(b1 / 2, -h3 + ht), string.Empty, c, w, ds, lyr);

				//主筋配筋点:上端
				PointF p = new PointF(-b / 2 + b0 + 30, ctx);
				// Both bar columns sit at x = ±(b/2 - b0 - 30) = ±35 for the top, bottom and
				// centre points alike.
				PointShapeEnum s = PointShapeEnum.Square;
				SizeF size = new SizeF(16, 16);
				c = Color.Red;
				w = 2;
				// lyr is not reassigned after this, so the stirrup and web-bar lines below are
				// also added on the UpperMainBar layer.
				lyr = LayerEnum.UpperMainBar.ToString();
				this.dp.Points.Add(p, string.Empty, s, size, c, w, ds, lyr);

				p = new PointF(b / 2 - b0 - 30, ctx);
				this.dp.Points.Add(p, string.Empty, s, size, c, w, ds, lyr);

				//主筋配筋点:下端
				p = new PointF(-b / 2 + b0 + 30, cbx);
				this.dp.Points.Add(p, string.Empty, s, size, c, w, ds, lyr);

				p = new PointF(b / 2 - b0 - 30, cbx);
				this.dp.Points.Add(p, string.Empty, s, size, c, w, ds, lyr);

				//筋中心(CX:Center x)
				c = Color.Black;
				p = new PointF(-b / 2 + b0 + 30, cx);
				this.dp.Points.Add(p, string.Empty, s, size, c, w, ds, lyr);

				p = new PointF(b / 2 - b0 - 30, cx);
				this.dp.Points.Add(p, string.Empty, s, size, c, w, ds, lyr);

				//スターラップ:基礎側面
				c = Color.Blue;
				w = 4;
				// The stirrup is a closed rectangle inset b0 + 15 = 65 from each face (x = ±50),
				// from y = h2 - b0 = 350 down to -h3 + d0 + 10 = -180, so it encloses both bar
				// rows at 325 and -155.
				dp.Lines.Add(new PointF(-b / 2 + b0 + 15, h2 - b0), new PointF(-b / 2 + b0 + 15, -h3 + d0 + 10), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(b / 2 - b0 - 15, h2 - b0), new PointF(b / 2 - b0 - 15, -h3 + d0 + 10), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b / 2 + b0 + 15, h2 - b0), new PointF(b / 2 - b0 - 15, h2 - b0), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b / 2 + b0 + 15, -h3 + d0 + 10), new PointF(b / 2 - b0 - 15, -h3 + d0 + 10), string.Empty, c, w, ds, lyr);

				//腹鉄筋:中央
				w = 3;
				// The middle web bar crosses at cx + 10 = 95, and each end bends 20 inward and
				// down to cx - 25 = 60, drawing hooks.
				dp.Lines.Add(new PointF(-b / 2 + b0, cx + 10), new PointF(+b / 2 - b0, cx + 10), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b / 2 + b0, cx + 10), new PointF(-b / 2 + b0 + 20, cx - 25), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(b / 2 - b0, cx + 10), new PointF(+b / 2 - b0 - 20, cx - 25), string.Empty, c, w, ds, lyr);

				//腹鉄筋:その他
				w = 3;
				// ds stays Dot from here to the end of the method; none of the dimension calls
				// take a dash style.
				ds = DashStyle.Dot;
				// The first dotted bar starts at the left outer end at y = t - h3 + d0 = -40, runs
				// to x = 0.3·b = 69 and turns up 100 to 60; the second starts at x = -69, rises
				// from 60 to 160 and runs out to 460, so the two overlap across the step.
				dp.Lines.Add(new PointF(-2 * b1, t - h3 + d0), new PointF(0.3f * b, t - h3 + d0), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(0.3f * b, t - h3 + d0), new PointF(0.3f * b, t - h3 + d0 + 100), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-0.3f * b, t - h3 + d0 + ht - 100), new PointF(-0.3f * b, t - h3 + d0 + ht), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-0.3f * b, t - h3 + d0 + ht), new PointF(2 * b1, t - h3 + d0 + ht), string.Empty, c, w, ds, lyr);

				// Dimension styling is set on dp.Dimensions ahead of the Add calls below: dot ends
				// of 15, green, 9-point MS Gothic; th is 50 and tp is 1.5 × 50 = 75.
				dp.Dimensions.StartShape = LineEndShapeEnum.Dot;
				dp.Dimensions.EndShape = LineEndShapeEnum.Dot;
				dp.Dimensions.StartSize = new SizeF(15, 15);
				dp.Dimensions.EndSize = new SizeF(15, 15);
				dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
				dp.Dimensions.Color = Color.Green;
				float th = 50, tp = 1.5f * th;

				//標準寸法線
				dp.Dimensions.Add(new PointF(-b / 2, h2), new PointF(b / 2, h2), "b", DimLayoutEnum.Horizontal, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(-b1 / 2, -h3), new PointF(b1 / 2, -h3), "B1(b)", DimLayoutEnum.HorizontalUpper, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(-b1 / 2 - b2, -h3), new PointF(-b1 / 2, -h3), "B2", DimLayoutEnum.HorizontalUpper, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(b1 / 2, -h3), new PointF(b1 / 2 + b2, -h3), "B2", DimLayoutEnum.HorizontalUpper, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				// These verticals stand at x = 2·b = 460 beside the raised right half: "dh" spans
				// the -250 to -50 step, "h3" the rise to 100 and "t" from 100 to 250.
				dp.Dimensions.Add(new PointF(2 * b, t - h3 + ht), new PointF(2 * b, h1 + t - h3 + ht), "t", DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(2 * b, -h3 + ht), new PointF(2 * b, t - h3 + ht), "h3", DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(2 * b, -h3), new PointF(2 * b, -h3 + ht), "dh", DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());

				//全体寸法線
				dp.Dimensions.Add(new PointF(-1.5f * b, 0), new PointF(-1.5f * b, h2), "h1", DimLayoutEnum.VerticalRight, DimTextLocationEnum.Center, th, 2 * tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(-1.5f * b, -h3), new PointF(-1.5f * b, 0), "h2", DimLayoutEnum.VerticalRight, DimTextLocationEnum.Center, th, 2 * tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(-1.5f * b, t + h1 - h3), new PointF(-1.5f * b, t + h1 - h3 + ht), "dh", DimLayoutEnum.VerticalRight, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(-1.5f * b, t - h3), new PointF(-1.5f * b, t - h3 + h1), "t", DimLayoutEnum.VerticalRight, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(-1.5f * b, -h3), new PointF(-1.5f * b, t - h3), "h3", DimLayoutEnum.VerticalRight, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());

				//主筋配置寸法:腹筋Leg Ctarget
				dp.Dimensions.Add(new PointF(b / 2, ctx), new PointF(b / 2, h2), "ct", DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(b / 2, -h3), new PointF(b / 2, cbx), "cb", DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(-b / 2, ctx), new PointF(-b / 2 + b0 + 30, ctx), "cx", DimLayoutEnum.HorizontalUpper, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(b / 2 - b0 - 30, ctx), new PointF(b / 2, ctx), "cx", DimLayoutEnum.HorizontalUpper, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());

				// Rows are added only to an empty table, so repeated draws never duplicate them;
				// the order of Add calls is the order the items appear in the table.
				if (this.m_Table.Rows.Count == 0)
				{
					DataRow dr = m_Table.NewRow();
					dr["F_Item"] = "b";
					// Numeric sizes are stored via ToString, while the ct and cb rows take m_Fg's
					// string properties and the bar rows are assigned as they stand.
					dr["F_Value"] = this.m_Fg.b.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "h1";
					dr["F_Value"] = this.m_Fg.h1.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "h2";
					dr["F_Value"] = this.m_Fg.h2.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "h3";
					dr["F_Value"] = this.m_Fg.h3.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "dh";
					dr["F_Value"] = this.m_Fg.dh.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "B2";
					dr["F_Value"] = this.m_Fg.B2.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "t";
					dr["F_Value"] = this.m_Fg.t.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "cx,ct(上端筋芯)";
					dr["F_Value"] = this.m_Fg.ctString;
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "cx,cb(下端筋芯)";
					dr["F_Value"] = this.m_Fg.cbString;
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "主筋(上)";
					dr["F_Value"] = this.m_Fg.UpperMainBar;
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "主筋(下)";
					dr["F_Value"] = this.m_Fg.LowerMainBar;
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "腹筋";
					dr["F_Value"] = this.m_Fg.MidBar;
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
					dr["F_Value"] = this.m_Fg.Stirrup;
					this.m_Table.Rows.Add(dr);

					// SetInit and InitializeFlag run only on this first fill, after all thirteen
					// rows exist.
					SetInit();
					InitializeFlag();
				}
			}
			catch (Exception e)
			{
				// Only the original message is carried over, with the form's Name and the method
				// name appended, so callers can tell which drawing method failed.
				throw new ApplicationException(e.Message + "(" + base.Name + ".DrawBetaId_W)");
			}
		}

		/// <summary>ベータフーチング(Ln type)を描画する(W方向)</summary>
		private void DrawBetaLn_W()
		{
			try
			{
				DrawBaseLine(true);

				Color c = Color.DimGray;
				float w = 2;
				DashStyle ds = DashStyle.Solid;
				string lyr = LayerEnum.Outline.ToString();

				// ctx = 100 - 75 = 25 and cbx = -300 + 85 = -215 give the top and bottom bar rows;
				// this type plots no black centre points.
				float b = 230, b2 = 230, t = 250, ht = 150, h1 = 100, h2 = 300;
				float h3 = 250;
				float b0 = 50, d0 = 60;
				float ctx = h1 - b0 - 25, cbx = -h2 + d0 + 25, cx = (ctx + cbx) / 2;

				// The outline is an L shape: the top face runs to a fixed x = 500, the left face
				// drops to -300, the base runs b2 = 230 to x = 115, then slopes t = 250 across and
				// h3 = 250 up to (365, -50) before running out to 500.
				dp.Lines.Add(new PointF(-b / 2, h1), new PointF(500, h1), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b / 2, h1), new PointF(-b / 2, -h2), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b / 2, -h2), new PointF(-b / 2 + b2, -h2), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b / 2 + b2, -h2), new PointF(-b / 2 + b2 + t, -h2 + h3), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b / 2 + b2 + t, -h2 + h3), new PointF(500, -h2 + h3), string.Empty, c, w, ds, lyr);

				// This thin dotted line at x = b/2 = 115 marks where width b ends inside the body;
				// it passes width 1 and Dot directly, so w and ds keep their values.
				dp.Lines.Add(new PointF(b / 2, -h2), new PointF(b / 2, h1), string.Empty, c, 1, DashStyle.Dot, lyr);

				//主筋配筋点:上端
				PointF p = new PointF(-b / 2 + b0 + 30, ctx);
				PointShapeEnum s = PointShapeEnum.Square;
				SizeF size = new SizeF(16, 16);
				c = Color.Red;
				w = 2;
				// As in DrawBetaId_W, every later point and line in this method stays on the
				// UpperMainBar layer.
				lyr = LayerEnum.UpperMainBar.ToString();
				this.dp.Points.Add(p, string.Empty, s, size, c, w, ds, lyr);

				p = new PointF(b / 2 - b0 - 30, ctx);
				this.dp.Points.Add(p, string.Empty, s, size, c, w, ds, lyr);

				//主筋配筋点:下端
				p = new PointF(-b / 2 + b0 + 30, cbx);
				this.dp.Points.Add(p, string.Empty, s, size, c, w, ds, lyr);

				p = new PointF(b / 2 - b0 - 30, cbx);
				this.dp.Points.Add(p, string.Empty, s, size, c, w, ds, lyr);

				//スターラップ:基礎側面
				c = Color.Blue;
				w = 4;
				// The stirrup rectangle is inset to x = ±50 and spans from h1 - b0 = 50 down to
				// -h2 + d0 + 10 = -230, enclosing the bar rows at 25 and -215.
				dp.Lines.Add(new PointF(-b / 2 + b0 + 15, h1 - b0), new PointF(-b / 2 + b0 + 15, -h2 + d0 + 10), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(b / 2 - b0 - 15, h1 - b0), new PointF(b / 2 - b0 - 15, -h2 + d0 + 10), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b / 2 + b0 + 15, h1 - b0), new PointF(b / 2 - b0 - 15, h1 - b0), string.Empty, c, w, ds, lyr);
				dp.Lines.Add(new PointF(-b / 2 + b0 + 15, -h2 + d0 + 10), new PointF(b / 2 - b0 - 15, -h2 + d0 + 10), string.Empty, c, w, ds, lyr);

				//腹鉄筋(中央)
				w = 3;
				// The dotted web bar runs at y = h3 - h2 + d0 = 10 from x = -65 to 2·b = 460, with
				// a leg dropping 150 to -140 at its left end.
				dp.Lines.Add(new PointF(-b / 2 + b0, h3 - h2 + d0), new PointF(2 * b, h3 - h2 + d0), string.Empty, c, w, DashStyle.Dot, lyr);
				dp.Lines.Add(new PointF(-b / 2 + b0, h3 - h2 + d0), new PointF(-b / 2 + b0, h3 - h2 + d0 - 150), string.Empty, c, w, DashStyle.Dot, lyr);

				//原点O表示
				c = Color.Chocolate;
				w = 2;
				// The origin marker is a ground line along y = 0 from x = -480 to -230, drawn at
				// width 2.
				dp.Lines.Add(new PointF(-b - 250, 0), new PointF(-b, 0), string.Empty, c, w, ds, lyr);
				w = 1;
				// The first tick runs from (-430, 0) down to (-480, -50); the loop adds five more,
				// each shifted 30 right, so six ticks end with one starting at (-280, 0).
				PointF ps = new PointF(-b - 200, 0), pe = new PointF(-b - 250, -50);
				dp.Lines.Add(ps, pe, string.Empty, c, w, ds, lyr);
				for (int i = 0; i < 5; i++)
				{
					ps = new PointF(ps.X + 30, ps.Y);
					pe = new PointF(pe.X + 30, pe.Y);
					dp.Lines.Add(ps, pe, string.Empty, c, w, ds, lyr);
				}

				dp.Dimensions.StartShape = LineEndShapeEnum.Dot;
				dp.Dimensions.EndShape = LineEndShapeEnum.Dot;
				dp.Dimensions.StartSize = new SizeF(15, 15);
				dp.Dimensions.EndSize = new SizeF(15, 15);
				dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
				dp.Dimensions.Color = Color.Green;
				float th = 50, tp = 1.5f * th;

				//標準寸法線
				dp.Dimensions.Add(new PointF(-b / 2, h1), new PointF(b / 2, h1), "b", DimLayoutEnum.Horizontal, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(-b / 2, -h2), new PointF(-b / 2 + b2, -h2), "B1(b)", DimLayoutEnum.HorizontalUpper, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				// "B2" is measured over the slope's horizontal run t = 250, from x = 115 to 365.
				dp.Dimensions.Add(new PointF(-b / 2 + b2, -h2), new PointF(-b / 2 + b2 + t, -h2), "B2", DimLayoutEnum.HorizontalUpper, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				// These verticals stand at x = 3·b = 690: "h3" from -300 to -50 and "t" from -50
				// up to the top face at 100.
				dp.Dimensions.Add(new PointF(3 * b, -h2 + h3), new PointF(3 * b, h1), "t", DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(3 * b, -h2), new PointF(3 * b, -h2 + h3), "h3", DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());

				//全体寸法線
				dp.Dimensions.Add(new PointF(-b / 2, 0), new PointF(-b / 2, h1), "h1", DimLayoutEnum.VerticalRight, DimTextLocationEnum.Center, th, 2 * tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(-b / 2, -h2), new PointF(-b / 2, 0), "h2", DimLayoutEnum.VerticalRight, DimTextLocationEnum.Center, th, 2 * tp, LayerEnum.Dimension.ToString());

				//主筋配置寸法:腹筋Leg Ctarget
				dp.Dimensions.Add(new PointF(b / 2, ctx), new PointF(b / 2, h1), "ct", DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(b / 2, -h2), new PointF(b / 2, cbx), "cb", DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(-b / 2, ctx), new PointF(-b / 2 + b0 + 30, ctx), "cx", DimLayoutEnum.HorizontalUpper, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());
				dp.Dimensions.Add(new PointF(b / 2 - b0 - 30, ctx), new PointF(b / 2, ctx), "cx", DimLayoutEnum.HorizontalUpper, DimTextLocationEnum.Center, th, tp, LayerEnum.Dimension.ToString());

				// This type seeds twelve rows: there is no dh row.
				if (this.m_Table.Rows.Count == 0)
				{
					DataRow dr = m_Table.NewRow();
					dr["F_Item"] = "b";
					dr["F_Value"] = this.m_Fg.b.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "h1";
					dr["F_Value"] = this.m_Fg.h1.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "h2";
					dr["F_Value"] = this.m_Fg.h2.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "h3";
					dr["F_Value"] = this.m_Fg.h3.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "B2";
					dr["F_Value"] = this.m_Fg.B2.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "t";
					dr["F_Value"] = this.m_Fg.t.ToString();
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "cx,ct(上端筋芯)";
					dr["F_Value"] = this.m_Fg.ctString;
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "cx,cb(下端筋芯)";
					dr["F_Value"] = this.m_Fg.cbString;
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "主筋(上)";
					dr["F_Value"] = this.m_Fg.UpperMainBar;
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "主筋(下)";
					dr["F_Value"] = this.m_Fg.LowerMainBar;
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "腹筋";
					// 腹筋 gets an empty value here, whereas DrawBetaId_W fills it from m_Fg.MidBar.
					dr["F_Value"] = string.Empty;
					this.m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
					dr["F_Value"] = this.m_Fg.Stirrup;
					this.m_Table.Rows.Add(dr);

					// As in DrawBetaId_W, initialisation follows only the first fill of the table.
					SetInit();
					InitializeFlag();
				}
			}
			catch (Exception e)
			{
				// The method name in the message identifies this Ln-type drawing as the source of
				// the failure.
				throw new ApplicationException(e.Message + "(" + base.Name + ".DrawBetaLn_W)");
			}
		}
	}
}
