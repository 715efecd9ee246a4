/*
 * Draws a fixed schematic cross-section onto dp and, on first use, fills the parameter table.
 * DrawBaseLine(true) runs first. Outline lines, bar points, stirrup and hatch lines and labelled
 * dimensions then go into dp's Lines, Points and Dimensions collections, all at hard-coded
 * millimetre coordinates rather than values from m_Fg. A note string is measured in pixels and
 * placed through dp.ConvertToWcs. Only when m_Table has no rows are parameter rows added from
 * m_Fg, followed by SetInit and InitializeFlag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Data;
using System.Xml.Serialization;

using SYRALIO;

namespace FootingDesigner
{
	public partial class frmFooting: Form
	{
		/// <summary>
		/// ColorCsys, WidthCsys and LayerCsys are reassigned block by block, and every later Add
		/// call picks up their current values, so moving a block changes its colour, width or
		/// layer; LineTypeCsys stays the default DashStyle throughout.
		/// </summary>
		private void DrawNunoL_W()
		{
			try
			{
				DrawBaseLine(true);

				Color ColorCsys = Color.DimGray;
				float WidthCsys = 2.0f;
				DashStyle LineTypeCsys = new DashStyle();
				string LayerCsys = LayerEnum.Outline.ToString();

				// These sizes shape the picture only; the real values shown to the user come from
				// m_Fg in the table rows at the end.
				float T = 230.0f; //mm
				float B = 550.0f; //mm

				float h1 = 150.0f; //mm
				float h2 = 400.0f; //mm
				float t = 300.0f; //mm
				

				float cl = 50.0f; //mm
				float cx = 50.0f; //mm
				float ct = 70.0f; //mm

				// With the values above, ctz = 400 - 50 - 25 = 325 and cbz = -300 + 70 + 25 =
				// -205, so cz = (325 - 205) / 2 = 60.
				float ctz = h2 - cx - 25.0f; //mm
				float cbz = - t + ct + 25.0f; //mm
				float cz = (ctz + cbz) / 2; //mm

				//矩形の描画**************************
				//底面
				PointF St = new PointF(0.5f * (-T), h2);
				// Traced with T = 230 and B = 550: the edge at y = 400 spans x = -115 to 115, the
				// left side runs down to -300, the right side stops at h1 - t = -150, steps out to
				// x = 435, drops to -300 and returns along y = -300, closing an L-shaped profile.
				PointF Et = new PointF(0.5f * T, h2);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				//左
				St = new PointF(0.5f * (-T), h2);
				Et = new PointF(0.5f * (-T), -t);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				//右
				St = new PointF(0.5f * T, h2);
				Et = new PointF(0.5f * T, h1 - t);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				//上
				St = new PointF(0.5f * T, h1 - t);
				Et = new PointF(0.5f * (-T) + B, h1 - t);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				//右２
				St = new PointF(0.5f * (-T) + B, h1 - t);
				Et = new PointF(0.5f * (-T) + B, -t);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				//下
				St = new PointF(0.5f * (-T), -t);
				Et = new PointF(0.5f * (-T) + B, -t);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				//鉄筋の描画**************************
				//主筋（上）
				PointF p1 = new PointF(0.5f * (-T) + cl + 30.0f, ctz);
				// Main bars are 16-unit X marks at x = ±(115 - 80) = ±35, at y = 325 and y = -205,
				// all red on the UpperMainBar layer; the mid bars below reuse this shape in black
				// at y = 60.
				PointShapeEnum PointShapeCsys = PointShapeEnum.X;
				SizeF PointSizeCsys = new SizeF(16, 16);
				ColorCsys = Color.Red;
				WidthCsys = 2.0f;
				LayerCsys = LayerEnum.UpperMainBar.ToString();
				dp.Points.Add(p1, string.Empty, PointShapeCsys, PointSizeCsys, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				//主筋（上）
				p1 = new PointF(0.5f * T - cl - 30.0f, ctz);
				dp.Points.Add(p1, string.Empty, PointShapeCsys, PointSizeCsys, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				//主筋（下）
				p1 = new PointF(0.5f * (-T) + cl + 30.0f, cbz);
				dp.Points.Add(p1, string.Empty, PointShapeCsys, PointSizeCsys, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				//主筋（下）
				p1 = new PointF(0.5f * T - cl - 30.0f, cbz);
				dp.Points.Add(p1, string.Empty, PointShapeCsys, PointSizeCsys, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				//腹筋
				ColorCsys = Color.Black;
				p1 = new PointF(0.5f * (-T) + cl + 30.0f, cz);
				dp.Points.Add(p1, string.Empty, PointShapeCsys, PointSizeCsys, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				//腹筋
				p1 = new PointF(0.5f * T - cl - 30.0f, cz);
				dp.Points.Add(p1, string.Empty, PointShapeCsys, PointSizeCsys, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				//腹筋
				p1 = new PointF(0.5f * (-T) + B - ct - 15.0f, cbz);
				// This mark sits in the wide part at x = -115 + 550 - 70 - 15 = 350, level with
				// the lower main bars at y = -205.
				dp.Points.Add(p1, string.Empty, PointShapeCsys, PointSizeCsys, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				//スターラップ
				ColorCsys = Color.Blue;
				// The stirrup is a closed rectangle at x = ±50 from y = 350 down to -220, drawn 4
				// wide, followed by one line at y = -225 from x = -65 to 385 across the wide part.
				WidthCsys = 4.0f;
				St = new PointF(0.5f * (-T) + cl + 15.0f, h2 - cl);
				Et = new PointF(0.5f * (-T) + cl + 15.0f, -t + ct + 10.0f);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				St = new PointF(0.5f * T - cl - 15.0f, h2 - cl);
				Et = new PointF(0.5f * T - cl - 15.0f, -t + ct + 10.0f);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				St = new PointF(0.5f * (-T) + cl + 15.0f, h2 - cl);
				Et = new PointF(0.5f * T - cl - 15.0f, h2 - cl);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				St = new PointF(0.5f * (-T) + cl + 15.0f, -t + ct + 10.0f);
				Et = new PointF(0.5f * T - cl - 15.0f, -t + ct + 10.0f);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				St = new PointF(0.5f * (-T) + ct - 20.0f, (-t + ct + 5.0f));
				Et = new PointF(0.5f * (-T) + B - ct + 20.0f, (-t + ct + 5.0f));
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				//腹筋スターラップ
				WidthCsys = 2.0f;
				// Thinner tie at y = 70 from x = -65 to 65, with hooks slanting in to (-45, 35)
				// and (45, 35).
				St = new PointF(0.5f * (-T) + cl, (cz + 10.0f));
				Et = new PointF(0.5f * T - cl, (cz + 10.0f));
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				St = new PointF(0.5f * (-T) + cl, (cz + 10.0f));
				Et = new PointF(0.5f * (-T) + cl + 20.0f, (cz - 25.0f));
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				St = new PointF(0.5f * T - cl, (cz + 10.0f));
				Et = new PointF(0.5f * T - cl - 20.0f, (cz - 25.0f));
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				//添え筋=ベース筋（柱主筋をベースと定着する鉄筋）の描画**************************
				ColorCsys = Color.Chocolate;
				WidthCsys = 2.0f;
				// The base bar lies at y = 0 from x = -365 to -115, outside the left face.
				St = new PointF(-T/2 - 250.0f, 0.0f);
				Et = new PointF(-T/2, 0.0f);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				WidthCsys = 1.0f;
				// The first hatch runs from (-315, 0) to (-365, -50); the loop shifts St and Et 30
				// to the right five times, giving six marks, the last from (-165, 0) to (-215,
				// -50).
				St = new PointF(-T / 2 - 200.0f, 0.0f);
				Et = new PointF(-T / 2 - 250.0f, -50.0f);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				for (int i = 0; i < 5; i++)
				{
					St = new PointF(St.X + 30.0f, St.Y);
					Et = new PointF(Et.X + 30.0f, Et.Y);
					dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				}

				//配力筋=ゆがみ防止筋の描画**************************
				WidthCsys = 2.0f;
				// The transmit bar runs at y = cx = 50 from x = 115 to 535, past the outline's
				// right edge at 435.
				St = new PointF(0.5f * T, cx);
				Et = new PointF(0.5f * (-T) + B + 100.0f, cx);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				WidthCsys = 1.0f;
				// Its hatches start at (485, 0)-(535, 50) and step 30 to the left, six in all,
				// ending at (335, 0)-(385, 50).
				St = new PointF(0.5f * (-T) + B + 50.0f, cx - 50.0f);
				Et = new PointF(0.5f * (-T) + B + 100.0f, cx);
				dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);

				for (int i = 0; i < 5; i++)
				{
					St = new PointF(St.X - 30.0f, St.Y);
					Et = new PointF(Et.X - 30.0f, Et.Y);
					dp.Lines.Add(St, Et, string.Empty, ColorCsys, WidthCsys, LineTypeCsys, LayerCsys);
				}

				//寸法線の描画**************************
				dp.Dimensions.StartShape = LineEndShapeEnum.FilledCircle;
				dp.Dimensions.EndShape = LineEndShapeEnum.FilledCircle;
				//点の大きさ（サイズ）
				dp.Dimensions.StartSize = new SizeF(15.0f, 15.0f);
				dp.Dimensions.EndSize = new SizeF(15.0f, 15.0f);
				dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9.0f);
				dp.Dimensions.Color = Color.Green;
				float TextSize = 50.0f; //mm
				// CordLength = 1.5 * 50 = 75; the h1 and h2 dimensions pass 150 instead, so they
				// sit farther out than t on the same left edge.
				float CordLength = 1.5f * TextSize;
				St = new PointF(0.5f * (-T), h2);
				Et = new PointF(0.5f * T, h2);
				string TextCsys = "b";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Aligned, DimTextLocationEnum.BC, TextSize, CordLength, LayerEnum.Dimension.ToString());

				St = new PointF(0.5f * (-T), -t);
				Et = new PointF(0.5f * (-T) + B, -t);
				TextCsys = "B";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Horizontal, DimTextLocationEnum.BC, TextSize, CordLength, LayerEnum.Dimension.ToString());

				St = new PointF(0.5f * (-T), -t);
				Et = new PointF(0.5f * (-T), h1 - t);
				TextCsys = "t";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Vertical, DimTextLocationEnum.BC, TextSize, CordLength, LayerEnum.Dimension.ToString());

				St = new PointF(0.5f * (-T), 0.0f);
				Et = new PointF(0.5f * (-T), h2);
				TextCsys = "h1";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Vertical, DimTextLocationEnum.BC, TextSize, 2.0f * CordLength, LayerEnum.Dimension.ToString());

				St = new PointF(0.5f * (-T), -t);
				Et = new PointF(0.5f * (-T), 0.0f);
				TextCsys = "h2";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Vertical, DimTextLocationEnum.BC, TextSize, 2.0f * CordLength, LayerEnum.Dimension.ToString());

				// At x = 435, ΔS spans y = 0 to 50, ct spans 325 to 400 and cb spans -300 to -205,
				// matching the gaps between the bar rows and the faces.
				St = new PointF(0.5f * (-T) + B, 0.0f);
				Et = new PointF(0.5f * (-T) + B, cx);
				TextCsys = "ΔS";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Dim, DimTextLocationEnum.BR, TextSize, CordLength, LayerEnum.Dimension.ToString());

				St = new PointF(0.5f * (-T) + B, ctz);
				Et = new PointF(0.5f * (-T) + B, h2);
				TextCsys = "ct";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Dim, DimTextLocationEnum.BC, TextSize, CordLength, LayerEnum.Dimension.ToString());

				St = new PointF(0.5f * (-T) + B, -t);
				Et = new PointF(0.5f * (-T) + B, cbz);
				TextCsys = "cb";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Dim, DimTextLocationEnum.BC, TextSize, CordLength, LayerEnum.Dimension.ToString());

				// Each cx dimension measures 80 from a side face to the nearest main bar.
				St = new PointF(0.5f * (-T), ctz);
				Et = new PointF(0.5f * (-T) + cl + 30.0f, ctz);
				TextCsys = "cx";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Horizontal, DimTextLocationEnum.BC, TextSize, CordLength, LayerEnum.Dimension.ToString());

				St = new PointF(0.5f * T - cl - 30.0f, ctz);
				Et = new PointF(0.5f * T, ctz);
				TextCsys = "cx";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Horizontal, DimTextLocationEnum.BC, TextSize, CordLength, LayerEnum.Dimension.ToString());

				// cl stands at x = 0.5 * B = 275, from the bottom face up to the long stirrup line
				// at y = -225.
				St = new PointF(0.5f * B, -t);
				Et = new PointF(0.5f * B, (-t + ct + 5.0f));
				TextCsys = "cl";
				dp.Dimensions.Add(St, Et, TextCsys, DimLayoutEnum.Vertical, DimTextLocationEnum.BC, TextSize, CordLength, LayerEnum.Dimension.ToString());
				//*****************************

				TextCsys = "※Bは可変ﾊﾟﾗﾒｰﾀとする。";
				// The note is measured with a temporary Graphics that is disposed at once. Its
				// size and the pixel point (0, dp.Height) go through dp.ConvertToWcs, and the
				// string is placed at that point offset by 1.5 converted heights in Y.
				Font MyFont = new Font("ＭＳ ゴシック", 8.0f);
				Graphics gf = dp.CreateGraphics();
				SizeF sz = gf.MeasureString(TextCsys, MyFont);
				gf.Dispose();

				Size sz1 = new Size((int)sz.Width, (int)sz.Height);
				SizeF sz2 = dp.ConvertToWcs(sz1);
				PointF pc = dp.ConvertToWcs(new Point(0, dp.Height));

				dp.Strings.Add(TextCsys, new PointF(pc.X, pc.Y + 1.5f * sz2.Height), 0);

				// Rows are added only while the table is empty, so redraws never duplicate them;
				// fifteen rows go in, and SetInit and InitializeFlag run only after that first
				// fill.
				if (m_Table.Rows.Count == 0)
				{
					DataRow nrw = m_Table.NewRow();
					nrw["F_Item"] = "b";
					nrw["F_Value"] = m_Fg.b.ToString();
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "h1";
					nrw["F_Value"] = m_Fg.h1.ToString();
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "h2";
					nrw["F_Value"] = m_Fg.h2.ToString();
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "B";
					nrw["F_Value"] = m_Fg.B.ToString();
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "t";
					nrw["F_Value"] = m_Fg.t.ToString();
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "ΔS";
					nrw["F_Value"] = m_Fg.DeltaS.ToString();
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "cx,ct(上端筋芯)";
					// The two cover rows take ctString and cbString as they are, and the bar rows
					// further down assign m_Fg values without ToString.
					nrw["F_Value"] = m_Fg.ctString;
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "cx,cb(下端筋芯)";
					nrw["F_Value"] = m_Fg.cbString;
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "cl(ﾍﾞｰｽ筋芯)";
					nrw["F_Value"] = m_Fg.cl.ToString();
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "主筋(上)";
					nrw["F_Value"] = m_Fg.UpperMainBar;
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "主筋(下)";
					nrw["F_Value"] = m_Fg.LowerMainBar;
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "腹筋";
					nrw["F_Value"] = m_Fg.MidBar;
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
					nrw["F_Value"] = m_Fg.Stirrup;
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "ﾍﾞｰｽ筋";
					nrw["F_Value"] = m_Fg.BaseBar;
					m_Table.Rows.Add(nrw);
					nrw = m_Table.NewRow();
					nrw["F_Item"] = "配力筋";
					nrw["F_Value"] = m_Fg.TransmitBar;
					m_Table.Rows.Add(nrw);

					SetInit();
					InitializeFlag();
				}
			}
			catch (Exception ex)
			{
				// Any failure becomes an ApplicationException whose message appends the form name
				// and method name; only the message text carries over.
				throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawNunoL_W)");
			}
		}
		//*********************************************************************************
	}
}
