/*
 * Draws a fixed schematic cross-section of a strip footing with a rectangular beam onto the dp
 * drawing control. On the first call, while m_Table is still empty, it also fills the table with
 * the footing's design values. The figure's sizes are constants local to the method and are not
 * read from m_Fg; only the table rows carry m_Fg values. The steps run in a fixed order: base
 * line, beam outline, bar points, bar frame, ground line with hatching, dimensions, a note string,
 * then the table. Any failure is rethrown as an ApplicationException tagged with the form and
 * method name.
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
		/// <summary>布基礎(矩形梁)の描画</summary>
		private void DrawNunoRect_W()
		{
			try
			{
				//根掘芯の描画
				DrawBaseLine(false);

				// These style values are shared by every Add call that follows. Each section
				// overwrites only the values it changes, so later sections keep what the previous
				// one left: the blue bar frame and the ground lines stay on the UpperMainBar
				// layer.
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

				// The world frame puts the ground line at y = 0, the beam top at y = ymax and the
				// beam bottom at y = -h2. The beam centre is x = 0, so the faces sit at x = ±b/2 =
				// ±115.
				float ymax;
				b = 230;				//梁幅
				h2 = 250;				//梁せい(下)

				ymax = 400;				//図形の作図最大サイズ


				// For the bar points, cx is combined with dt; for the bar frame, it is combined
				// with db. Bar points therefore sit at x = ±35 and the frame at x = ±50, 15 units
				// outside the points on each side.
				float cx, ct, cb, db, dt;
				cx = 50;
				ct = 50;
				cb = 70;
				db = 15;
				dt = 30;

				//上端筋 下端筋 腹筋の位置の計算
				float idy_up;
				float idy_btm;
				float idy_mid;

				// With these constants, idy_up = 400 - 50 - 25 = 325, idy_btm = -250 + 70 + 25 =
				// -155, and idy_mid = (325 - 155) / 2 = 85.
				idy_up = ymax - ct - 25;
				idy_btm = -h2 + cb + 25;
				idy_mid = (idy_up + idy_btm) / 2;

				//基礎梁外郭線(細線実線)
				PointF pTgt1 = new PointF(-b / 2, ymax);
				PointF pTgt2 = new PointF(b / 2, ymax);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(-b / 2, ymax);
				pTgt2 = new PointF(-b / 2, -h2);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(b / 2, ymax);
				pTgt2 = new PointF(b / 2, -h2);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(-b / 2, -h2);
				pTgt2 = new PointF(b / 2, -h2);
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


				//フーチング鉄筋寸法線(太線実線)
				c = Color.Blue;
				w = 4f;
				// The frame runs at x = ±50 from y = ymax - ct = 350 down to -h2 + cb + 10 = -170,
				// so it encloses all six bar points.
				pTgt1 = new PointF(-b / 2 + cx + db, ymax - ct);
				pTgt2 = new PointF(-b / 2 + cx + db, -h2 + cb + 10);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(b / 2 - cx - db, ymax - ct);
				pTgt2 = new PointF(b / 2 - cx - db, -h2 + cb + 10);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(-b / 2 + cx + db, ymax - ct);
				pTgt2 = new PointF(b / 2 - cx - db, ymax - ct);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				pTgt1 = new PointF(-b / 2 + cx + db, -h2 + cb + 10);
				pTgt2 = new PointF(b / 2 - cx - db, -h2 + cb + 10);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);


				//地盤線の描画
				c = Color.Chocolate;
				w = 2f;
				// Each ground segment runs 100 units outward from a beam face at y = 0. The first
				// left hatch stroke goes from (-215, -50) to (-165, 0).
				pTgt1 = new PointF(-b / 2 - 100, 0);
				pTgt2 = new PointF(-b / 2, 0);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				w = 1f;
				pTgt1 = new PointF(-b / 2 - 100, -50);
				pTgt2 = new PointF(-b / 2 - 50, 0);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				//線移動
				float tmp = 30;
				// Each pass shifts the previous stroke 30 units right, adding five strokes whose
				// start x runs -185, -155, -125, -95, -65.
				for (int i = 0; i < 5; i++)		//左側の斜線描画
				{
					pTgt1 = new PointF(pTgt1.X + tmp, pTgt1.Y);
					pTgt2 = new PointF(pTgt2.X + tmp, pTgt2.Y);
					dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);
				}


				w = 2f;
				pTgt1 = new PointF(b / 2, 0);
				pTgt2 = new PointF(b / 2 + 100, 0);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				w = 1f;
				pTgt1 = new PointF(b / 2 + 50, -50);
				pTgt2 = new PointF(b / 2 + 100, 0);
				dp.Lines.Add(pTgt1, pTgt2, string.Empty, c, w, ds, layer);

				//線移動用変数
				tmp = 30;
				// This mirrors the left side: starting from (165, -50)-(215, 0), each pass moves
				// 30 units left.
				for (int i = 0; i < 5; i++)		//右側の斜線描画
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
				// scale2 = 1.5 × 50 = 75. The vertical h1 and h2 dimensions pass 2 × scale2 = 150;
				// all the others pass scale2.
				float scale1 = 50;
				float scale2 = 1.5f * scale1;

				//寸法線b
				pTgt1 = new PointF(-b / 2, ymax);
				pTgt2 = new PointF(b / 2, ymax);
				buf = "b";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.Horizontal, DimTextLocationEnum.Center,
					scale1, scale2, LayerEnum.Dimension.ToString());

				//寸法線h1
				pTgt1 = new PointF(-b / 2, 0);
				pTgt2 = new PointF(-b / 2, ymax);
				buf = "h1";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.InLine, DimTextLocationEnum.Center,
					scale1, 2 * scale2, LayerEnum.Dimension.ToString());

				//寸法線h2
				pTgt1 = new PointF(-b / 2, -h2);
				pTgt2 = new PointF(-b / 2, 0);
				buf = "h2";
				dp.Dimensions.Add(pTgt1, pTgt2, buf, DimLayoutEnum.InLine, DimTextLocationEnum.Center,
					scale1, 2 * scale2, LayerEnum.Dimension.ToString());


				//寸法線ct(上端寸法)
				pTgt1 = new PointF(b / 2, idy_up);
				pTgt2 = new PointF(b / 2, ymax);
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

				//文字列描画
				buf = "※偏心基礎に対するねじれ抵抗梁";
				Font fnt = new Font("ＭＳ ゴシック", 8);
				// The note's size is measured in pixels with a temporary Graphics from dp, then
				// converted to world units so the note can be offset by its own height.
				var g = this.dp.CreateGraphics();
				SizeF szsize = g.MeasureString(buf, fnt);
				g.Dispose();

				SizeF wsz;
				Size dsz = new Size((int)szsize.Width, (int)szsize.Height);
				wsz = dp.ConvertToWcs(dsz);

				//図形範囲左下座標
				PointF rdp = dp.ConvertToWcs(new Point(0, dp.Height));
				dp.Strings.Add(buf, new PointF(rdp.X, rdp.Y + 1.5f * wsz.Height), 0f);

				//ﾃｰﾌﾞﾙへ値を代入
				if (m_Table.Rows.Count == 0)
				{
					// Rows are added only when the table is empty, so redrawing does not duplicate
					// them. b is stored as the raw m_Fg value, while h1 and h2 are stored through
					// ToString.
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
					dr["F_Item"] = "cx,ct(上端筋芯)";
					dr["F_Value"] = m_Fg.ctString;
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["F_Item"] = "cx,cb(下端筋芯)";
					dr["F_Value"] = m_Fg.cbString;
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

					//ﾃｰﾌﾞﾙ値代入
					SetInit();
					//全ての鉄筋名,x:鉄筋総数,C/C
					InitializeFlag();
				}

			}
			catch (Exception ex)
			{
				// Only the original message is carried over, with "(<form name>.DrawNunoRect_W)"
				// appended.
				throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawNunoRect_W)");
			}
		}
	}
}
