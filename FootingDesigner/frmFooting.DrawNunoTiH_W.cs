/*
 * Draws a fixed schematic of a strip footing onto dp: a stem standing on a wider slab at the
 * bottom. The first time m_Table is empty, it also fills the table from m_Fg. As in the
 * rectangular variant, every drawn size is a local constant. The slab extends Bs to the left of
 * the stem and B to the right, and the right-hand ground surface is drawn deltaS above the left.
 * The sequence is outline, bar points, bar frames, stirrup, ground hatching, dimensions, note,
 * then table; failures are rethrown as ApplicationException with a location tag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
	/// <summary>基礎設計計算書画面の表示</summary>
	public partial class frmFooting
	{
		/// <summary>布基礎(T形梁)の描画</summary>
		private void DrawNunoTiH_W()
		{
			try
			{
				//根掘芯の描画
				DrawBaseLine(false);

				// Style values carry over between sections; each section overwrites only the
				// values it changes.
				Color c;
				float w;
				DashStyle ds;
				string layer;

				//布基礎の描画
				c = Color.DimGray;
				w = 2f;
				ds = DashStyle.Solid;
				layer = LayerEnum.Outline.ToString();
				//寸法取得
				float b;		//梁幅
				float h2;		//梁せい(下)
				float Bs;
				float B;
				float t;
				// xmax plays the role of the figure's top: the stem top is at y = 400, the slab
				// top at t - h2 = -150 and the slab bottom at -h2 = -300.
				float xmax;
				b = 230;				//梁幅
				h2 = 300;				//梁せい(下)
				Bs = 150;
				B = 300;
				t = 150;
				xmax = 400;				//図形の作図最大サイズ

				// cl is set equal to cb, so the base bars use the same 70-unit offset as the
				// bottom bars. deltaS = 50 raises the right-hand ground line.
				float cx, ct, cb, cl, db, dt, deltaS;
				cx = 50;
				ct = 50;
				cb = 70;
				cl = cb;
				db = 15;
				dt = 30;
				deltaS = 50;

				//上端筋 下端筋 腹筋の位置の計算
				float idy_up;
				float idy_btm;
				float idy_mid;

				// With these constants, idy_up = 400 - 50 - 25 = 325, idy_btm = -300 + 70 + 25 =
				// -205, and idy_mid = 60.
				idy_up = xmax - ct - 25;
				idy_btm = -h2 + cb + 25;
				idy_mid = (idy_up + idy_btm) / 2;

				//基礎梁外郭線(細線実線)
				PointF pTgt1 = new PointF(-b / 2, xmax);
				PointF pTgt2 = new PointF(b / 2, xmax);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				// The stem sides stop at the slab top (y = -150). The slab outline continues from
				// there: ledges out to x = -265 and 415, sides down to y = -300, and the bottom
				// edge closing the shape.
				pTgt1 = new PointF(-b / 2, xmax);
				pTgt2 = new PointF(-b / 2, t - h2);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(b / 2, xmax);
				pTgt2 = new PointF(b / 2, t - h2);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(-b / 2, t - h2);
				pTgt2 = new PointF(-b / 2 - Bs, t - h2);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(b / 2, t - h2);
				pTgt2 = new PointF(b / 2 + B, t - h2);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(-b / 2 - Bs, t - h2);
				pTgt2 = new PointF(-b / 2 - Bs, -h2);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(b / 2 + B, t - h2);
				pTgt2 = new PointF(b / 2 + B, -h2);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(-b / 2 - Bs, -h2);
				pTgt2 = new PointF(b / 2 + B, -h2);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				//鉄筋位置(点)
				PointF pt;
				PointShapeEnum ps;
				SizeF sz;
				c = Color.Red;
				w = 2f;
				layer = LayerEnum.UpperMainBar.ToString();
				ps = PointShapeEnum.Circle;
				sz = new SizeF(16f, 16f);

				//(-)方向
				pt = new PointF(-b / 2 + cx + dt, idy_up);
				dp.Points.Add(pt, string.Empty, ps, sz, c, w, ds, layer);

				//(+)方向
				pt = new PointF(b / 2 - cx - dt, idy_up);
				dp.Points.Add(pt, string.Empty, ps, sz, c, w, ds, layer);

				//下端筋
				pt = new PointF(-b / 2 + cx + dt, idy_btm);
				dp.Points.Add(pt, string.Empty, ps, sz, c, w, ds, layer);

				pt = new PointF(b / 2 - cx - dt, idy_btm);
				dp.Points.Add(pt, string.Empty, ps, sz, c, w, ds, layer);

				//腹筋
				c = Color.Black;
				pt = new PointF(-b / 2 + cx + dt, idy_mid);
				dp.Points.Add(pt, string.Empty, ps, sz, c, w, ds, layer);

				pt = new PointF(b / 2 - cx - dt, idy_mid);
				dp.Points.Add(pt, string.Empty, ps, sz, c, w, ds, layer);

				//ﾍﾞｰｽ筋
				pt = new PointF(-b / 2 - Bs + cl + 15, idy_btm);
				dp.Points.Add(pt, string.Empty, ps, sz, c, w, ds, layer);

				pt = new PointF(b / 2 + B - cl - 15, idy_btm);
				dp.Points.Add(pt, string.Empty, ps, sz, c, w, ds, layer);


				//フーチング鉄筋寸法線(太線実線)
				c = Color.Blue;
				w = 4f;
				// The stem frame spans x = ±50 from y = 350 down to -h2 + cb + 10 = -220.
				pTgt1 = new PointF(-b / 2 + cx + db, xmax - ct);
				pTgt2 = new PointF(-b / 2 + cx + db, -h2 + cb + 10);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(b / 2 - cx - db, xmax - ct);
				pTgt2 = new PointF(b / 2 - cx - db, -h2 + cb + 10);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(-b / 2 + cx + db, xmax - ct);
				pTgt2 = new PointF(b / 2 - cx - db, xmax - ct);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(-b / 2 + cx + db, -h2 + cb + 10);
				pTgt2 = new PointF(b / 2 - cx - db, -h2 + cb + 10);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				// This line runs at y = -h2 + cb + 5 = -225 from x = -195 to 345, 15 units beyond
				// each base bar point.
				pTgt1 = new PointF(-b / 2 - Bs + cl, -h2 + cb + 5);
				pTgt2 = new PointF(b / 2 + B - cl, -h2 + cb + 5);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);


				//基礎スターラップ位置
				w = 2f;
				pTgt1 = new PointF(-b / 2 + cx, idy_mid + 10);
				pTgt2 = new PointF(b / 2 - cx, idy_mid + 10);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(-b / 2 + cx, idy_mid + 10);
				pTgt2 = new PointF(-b / 2 + cx + 20, idy_mid - 25);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(b / 2 - cx, idy_mid + 10);
				pTgt2 = new PointF(b / 2 - cx - 20, idy_mid - 25);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				//地盤線の描画
				c = Color.Chocolate;
				w = 2f;
				// The left ground line spans x = -365 to -115 at y = 0. Its first hatch stroke is
				// (-365, -50)-(-315, 0), and five more follow 30 units apart to the right.
				pTgt1 = new PointF(-b / 2 - Bs - 100, 0);
				pTgt2 = new PointF(-b / 2, 0);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				w = 1f;
				pTgt1 = new PointF(-b / 2 - Bs - 100, -50);
				pTgt2 = new PointF(-b / 2 - Bs - 50, 0);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				//線移動用変数
				float tmp = 30;
				for (int i = 0; i < 5; i++)
				{
					pTgt1 = new PointF(pTgt1.X + tmp, pTgt1.Y);
					pTgt2 = new PointF(pTgt2.X + tmp, pTgt2.Y);
					dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);
				}


				// The right ground line is drawn at y = deltaS = 50 from x = 115 to 115 + Bs + 100
				// = 365. Its hatching starts at (315, 0)-(365, 50) and steps 30 units left.
				w = 2f;
				pTgt1 = new PointF(b / 2, deltaS);
				pTgt2 = new PointF(b / 2 + Bs + 100, deltaS);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				w = 1f;
				pTgt1 = new PointF(b / 2 + Bs + 50, deltaS - 50);
				pTgt2 = new PointF(b / 2 + Bs + 100, deltaS);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				//線移動用変数
				tmp = 30;
				for (int i = 0; i < 5; i++)
				{
					pTgt1 = new PointF(pTgt1.X - tmp, pTgt1.Y);
					pTgt2 = new PointF(pTgt2.X - tmp, pTgt2.Y);
					dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);
				}

				//寸法線の描画
				dp.Dimensions.StartShape = LineEndShapeEnum.Arrow;
				dp.Dimensions.EndShape = LineEndShapeEnum.Arrow;
				dp.Dimensions.StartSize = new SizeF(15f, 15f);
				dp.Dimensions.EndSize = new SizeF(15f, 15f);
				dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9f);
				dp.Dimensions.Color = Color.Green;

				string buf;
				float scale1 = 50;
				float scale2 = 1.5f * scale1;

				//寸法線b
				pTgt1 = new PointF(-b / 2, xmax);
				pTgt2 = new PointF(b / 2, xmax);
				buf = "b";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.Horizontal, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//寸法線Bs
				pTgt1 = new PointF(-b / 2 - Bs, -h2);
				pTgt2 = new PointF(-b / 2, -h2);
				buf = "Bs";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.Parallel, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//寸法線b
				pTgt1 = new PointF(-b / 2, -h2);
				pTgt2 = new PointF(b / 2, -h2);
				buf = "b";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.Parallel, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//寸法線Bu
				pTgt1 = new PointF(b / 2, -h2);
				pTgt2 = new PointF(b / 2 + B, -h2);
				buf = "Bu";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.Parallel, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//寸法線B
				pTgt1 = new PointF(-b / 2 - Bs, -h2);
				pTgt2 = new PointF(b / 2 + B, -h2);
				buf = "B";
				// The overall dimension passes 2 × scale2 = 150 instead of 75, unlike the three
				// segments.
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.Parallel, DimTextLocationEnum.Center,
					scale1, 2*scale2, LayerEnum.Dimension.ToString());

				//寸法線t
				pTgt1 = new PointF(-b / 2 - Bs, -h2);
				pTgt2 = new PointF(-b / 2 - Bs, t - h2);
				buf = "t";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.InLine, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//寸法線h1
				pTgt1 = new PointF(-b / 2 - Bs, 0);
				pTgt2 = new PointF(-b / 2 - Bs, xmax);
				buf = "h1";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.InLine, DimTextLocationEnum.Center,
					scale1, 2* scale2, LayerEnum.Dimension.ToString());

				//寸法線h2
				pTgt1 = new PointF(-b / 2 - Bs, -h2);
				pTgt2 = new PointF(-b / 2 - Bs, 0);
				buf = "h2";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.InLine, DimTextLocationEnum.Center,
					scale1, 2* scale2, LayerEnum.Dimension.ToString());

				//寸法線ΔS
				pTgt1 = new PointF(b / 2 + B, 0);
				pTgt2 = new PointF(b / 2 + B, deltaS);
				buf = "ΔS";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.OutLine, DimTextLocationEnum.InLine,
					scale1, scale2, LayerEnum.Dimension.ToString());


				//寸法線ct(上端寸法)
				pTgt1 = new PointF(b / 2, idy_up);
				pTgt2 = new PointF(b / 2, xmax);
				buf = "ct";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.OutLine, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//寸法線cb(下端寸法)
				pTgt1 = new PointF(b / 2, -h2);
				pTgt2 = new PointF(b / 2, idy_btm);
				buf = "cb";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.OutLine, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//寸法線cx(上端左)
				pTgt1 = new PointF(-b / 2, idy_up);
				pTgt2 = new PointF(-b / 2 + cx + dt, idy_up);
				buf = "cx";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.Parallel, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//寸法線cx(上端右)
				pTgt1 = new PointF(b / 2 - cx - dt, idy_up);
				pTgt2 = new PointF(b / 2, idy_up);
				buf = "cx";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.Parallel, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//寸法線cl(下端寸法)
				pTgt1 = new PointF(0, -h2);
				pTgt2 = new PointF(0, -h2 + cb + 5);
				buf = "cl";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.InLine, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//文字列描画
				buf = "※Buは可変ﾊﾟﾗﾒｰﾀとする。";
				Font fnt = new Font("ＭＳ ゴシック", 8);
				// The note is measured and placed as in the rectangular drawing: its pixel size is
				// converted to world units, anchored at the control's bottom-left, and lifted 1.5
				// text heights.
				var g = this.dp.CreateGraphics();
				SizeF szsize = g.MeasureString(buf, fnt);
				g.Dispose();

				SizeF wsz;
				Size dsz = new Size((int)szsize.Width, (int)szsize.Height);
				wsz = dp.ConvertToWcs(dsz);

				//図形範囲左下座標
				PointF rdp = dp.ConvertToWcs(new Point(0, dp.Height));
				dp.Strings.Add(buf, new PointF(rdp.X, rdp.Y + 1.5f*wsz.Height), 0f);

				//ﾃｰﾌﾞﾙへ値を代入
				if (m_Table.Rows.Count == 0)
				{
					// Rows are added only while the table is empty. Beyond the rectangular rows,
					// this adds Bs, B, t, ΔS, cl, ﾍﾞｰｽ筋 and 配力筋; the numeric values other than b
					// go through ToString.
					DataRow dr;

					dr = m_Table.NewRow();
					dr["F_Item"] = "b";
					dr["F_Value"] = m_Fg.b;
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "h1";
					dr["F_Value"] = m_Fg.h1.ToString();
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "h2";
					dr["F_Value"] = m_Fg.h2.ToString();
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "Bs";
					dr["F_Value"] = m_Fg.Bs.ToString();
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "B";
					dr["F_Value"] = m_Fg.B.ToString();
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "t";
					dr["F_Value"] = m_Fg.t.ToString();
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "ΔS";
					dr["F_Value"] = m_Fg.DeltaS.ToString();
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "cx,ct(上端筋芯)";
					dr["F_Value"] = m_Fg.ctString;
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "cx,cb(下端筋芯)";
					dr["F_Value"] = m_Fg.cbString;
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "cl(ﾍﾞｰｽ筋芯)";
					dr["F_Value"] = m_Fg.cl.ToString();
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "主筋(上)";
					dr["F_Value"] = m_Fg.UpperMainBar;
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "主筋(下)";
					dr["F_Value"] = m_Fg.LowerMainBar;
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "腹筋";
					dr["F_Value"] = m_Fg.MidBar;
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
					dr["F_Value"] = m_Fg.Stirrup;
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "ﾍﾞｰｽ筋";
					dr["F_Value"] = m_Fg.BaseBar;
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "配力筋";
					dr["F_Value"] = m_Fg.TransmitBar;
					m_Table.Rows.Add(dr);

					//ﾃｰﾌﾞﾙ値代入
					SetInit();
					//全ての鉄筋名,x:鉄筋総数,C/C
					InitializeFlag();
				}

			}
			catch (Exception ex)
			{
				// The original message is carried over with the form name and the literal
				// ".DrawNunoTH_W" appended.
				throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawNunoTH_W)");
			}
		}

	}
}
