/*
 * Draws one page of a check-result table onto a Graphics surface, either for foundation beams
 * (基礎梁) or for passage openings (人通口). It prints a title, a legend and a two-level column header,
 * then selects this type's rows from the table returned by m_Fd.GetCheckFootingTable. Each row is
 * drawn as a block two text lines high, holding upper-bar, lower-bar and stirrup values, plus
 * base-bar values for strip-footing beams. m_ProcIndex and m_Break carry paging state between
 * calls. When the next row would pass m_Bottom, the method saves the next row index, sets m_Break
 * and returns, so the following call resumes from that row without reprinting the title.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace FootingDesigner
{
	public partial class frmResult : System.Windows.Forms.Form
	{
		/// <summary>
		/// type selects both the row filter (F_Type) and the layout: "基礎梁" adds the item heading,
		/// and for strip footings (布基礎) it adds the base-bar lines. The lines printed for "人通口" are
		/// also used for any other value.
		/// </summary>
		private void OutputCheckFootingList(System.Drawing.Graphics g, string type)
		{
			// Declared outside the try so that the finally block can dispose the table even when
			// drawing throws or the page-break return exits early.
			DataTable dtbl = null;

			try
			{
				// All positions are in the Graphics page units. dy is one text line: a header
				// takes 3*dy, and every data row takes 2*dy.
				float left = 15;
				float top = 15;

				float dy = 6;

				System.Drawing.Font font;
				// The black brush draws normal text, the red brush draws any judgment containing
				// "NG", and the thin pen draws all grid lines.
				System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
				System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
				System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Black, 0.2f);

				string str = string.Empty;

				// The title is drawn only when the previous call did not stop at a page break, so
				// continuation pages start directly with the legend.
				if(!m_Break)
				{
					// For foundation beams the current output item is printed in 9 pt one line
					// above the title. The other branch only advances by dy, so both titles land
					// at the same height.
					if(type == "基礎梁")
					{
						str = m_OutputItems[m_CurrentIndex].Trim();

						font = new System.Drawing.Font("ＭＳ ゴシック", 9);

						g.DrawString(str, font, b, new System.Drawing.PointF(left, top));

						top += dy;

						str = "【基礎梁の検定結果一覧】";

						g.DrawString(str, m_Font, b, new System.Drawing.PointF(left + 5, top));
					}
					else
					{
						top += dy;

						str = "【人通口の検定結果一覧】";

						g.DrawString(str, m_Font, b, new System.Drawing.PointF(left + 5, top));
					}
				}

				top += dy;

				str = "  凡例：at…配筋量(mm²)  atl…長期で決まる必要鉄筋量(mm²)  ats…短期で決まる必要鉄筋量(mm²)";

				g.DrawString(str, m_Font, b, new System.Drawing.PointF(left + 5, top));

				// This strip-footing/foundation-beam condition also appears in the header
				// sub-labels and in the per-row base-bar block, so all three must be changed
				// together.
				if(Footing.FootingType == "布基礎" && type == "基礎梁")
				{
					top += dy;

					str = "        cl…ﾍﾞｰｽ筋周長  cll…長期で決まるﾍﾞｰｽ筋の必要周長  cls…短期で決まるﾍﾞｰｽ筋の必要周長";

					g.DrawString(str, m_Font, b, new System.Drawing.PointF(left + 5, top));
				}
					
				// This 6 pt font is used for every header and data cell below.
				font = new System.Drawing.Font("ＭＳ ゴシック", 6);

				top += 5;

				// Header verticals at offsets 0, 25, 35, 55, 115 and 175 span the full 3*dy
				// header. The verticals at 75–105 and 135–165 span only the bottom dy, which
				// leaves room for the group labels above them.
				System.Drawing.PointF p1 = new System.Drawing.PointF(left, top);
				System.Drawing.PointF p2 = new System.Drawing.PointF(left, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 25, top);
				p2 = new System.Drawing.PointF(left + 25, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 35, top);
				p2 = new System.Drawing.PointF(left + 35, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 55, top);
				p2 = new System.Drawing.PointF(left + 55, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 75, top + 2 * dy);
				p2 = new System.Drawing.PointF(left + 75, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 85, top + 2 * dy);
				p2 = new System.Drawing.PointF(left + 85, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 95, top + 2 * dy);
				p2 = new System.Drawing.PointF(left + 95, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 105, top + 2 * dy);
				p2 = new System.Drawing.PointF(left + 105, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 115, top);
				p2 = new System.Drawing.PointF(left + 115, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 135, top + 2 * dy);
				p2 = new System.Drawing.PointF(left + 135, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 145, top + 2 * dy);
				p2 = new System.Drawing.PointF(left + 145, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 155, top + 2 * dy);
				p2 = new System.Drawing.PointF(left + 155, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 165, top + 2 * dy);
				p2 = new System.Drawing.PointF(left + 165, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				p1 = new System.Drawing.PointF(left + 175, top);
				p2 = new System.Drawing.PointF(left + 175, top + 3 * dy);
				g.DrawLine(p, p1, p2);

				str = "配置";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 10, top + dy / 3));

				str = "符号";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 27, top + dy / 3));

				str = "仕様";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 42, top + dy / 3));

				str = "上段:上端筋";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 79, top + dy / 3));

				// The torsion-ratio label appears only if m_Dp contains an eccentric footing.
				// Whether a row shows its own torsion judgment is decided separately from that
				// row's F_Shape.
				if(m_Fd.ExistEccentricFooting(m_Dp))
				{
					str = "中段:ねじり検定比";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 79, top + 0.83f * dy));
				}

				str = "上段:ｽﾀｰﾗｯﾌﾟ(鉄筋量)";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 139, top + dy / 3));

				str = "下段:下端筋";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 79, top + dy + dy / 3));

				// The stirrup group header then lists three stacked lines: stirrup at dy/3,
				// base-bar amount at 0.83*dy and base-bar perimeter at 1.33*dy.
				if(Footing.FootingType == "布基礎" && type == "基礎梁")
				{
					str = "中段:ﾍﾞｰｽ筋(鉄筋量)";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 139, top + 0.83f * dy));

					str = "下段:ﾍﾞｰｽ筋(周長)";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 139, top + 1.33f * dy));
				}

				// The header's top border is drawn last, while top still marks the header start.
				p1 = new System.Drawing.PointF(left, top);
				p2 = new System.Drawing.PointF(left + 175, top);
				g.DrawLine(p, p1, p2);

				// top moves to the header's bottom sub-row. The partial line from 55 to 175
				// separates the group labels from the sub-column labels and leaves the first three
				// columns merged.
				top += 2 * dy;

				p1 = new System.Drawing.PointF(left + 55, top);
				p2 = new System.Drawing.PointF(left + 175, top);
				g.DrawLine(p, p1, p2);

				str = "配筋";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 62, top + dy / 3));

				str = "at";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 78, top + dy / 3));

				str = "atl";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 88, top + dy / 3));

				str = "ats";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 98, top + dy / 3));

				str = "判定";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 108, top + dy / 3));

				str = "配筋";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 122, top + dy / 3));

				// Mat foundations and openings get one line of at/atl/ats. Strip-footing beams fit
				// two lines into the same dy (area at 0.15*dy, perimeter at 0.6*dy) to match the
				// extra base-bar rows.
				if(Footing.FootingType == "べた基礎" || type == "人通口")
				{
					str = "at";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 138, top + dy / 3));

					str = "atl";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 148, top + dy / 3));

					str = "ats";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 158, top + dy / 3));
				}
				else
				{
					str = "at";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 138, top + 0.15f * dy));

					str = "atl";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 148, top + 0.15f * dy));

					str = "ats";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 158, top + 0.15f * dy));

					str = "cl";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 138, top + 0.6f * dy));

					str = "cll";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 148, top + 0.6f * dy));

					str = "cls";
					g.DrawString(str, font, b, new System.Drawing.PointF(left + 158, top + 0.6f * dy));
				}

				str = "判定";
				g.DrawString(str, font, b, new System.Drawing.PointF(left + 168, top + dy / 3));

				// top is now the original header top plus 3*dy, which is the top edge of the first
				// data row.
				top += dy;

				p1 = new System.Drawing.PointF(left, top);
				p2 = new System.Drawing.PointF(left + 175, top);
				g.DrawLine(p, p1, p2);

				// The table is fetched again on every call (every page), so the row order must be
				// stable between calls for m_ProcIndex to point at the right row.
				dtbl = m_Fd.GetCheckFootingTable(m_FootingList);

				// Only current (non-deleted) rows of this type are kept, ordered by F_Order.
				string flt = "F_Type = '" + type + "'";
				string sort = "F_Order";
				DataRow[] drow = dtbl.Select(flt, sort, DataViewRowState.CurrentRows);

				// Starting at m_ProcIndex lets a continuation page pick up at the first row not
				// yet printed.
				for(int i = m_ProcIndex; i < drow.Length; ++i)
				{
					string location = drow[i]["F_Location"].ToString();

					string fcode = drow[i]["F_Code"].ToString();

					string uSpec = string.Empty;
					string lSpec = string.Empty;

					// F_Spec is comma-separated. With at least two parts, the first two are joined
					// into the top line, and exactly three parts put the third on the second line.
					// For example, "A,B,C" gives "A B" over "C", "A,B" gives "A B" alone, and a
					// single part "A" leaves both lines blank.
					string[] spec = drow[i]["F_Spec"].ToString().Split(',');

					if (spec.Length > 1)
						uSpec = spec[0] + " " + spec[1];
					if(spec.Length == 3)
						lSpec = spec[2];

					string shape = drow[i]["F_Shape"].ToString();

					// A shape containing "NunoL" marks the row eccentric. That adds "(偏心)" under
					// the code and the torsion judgment on the middle line.
					bool eccentric = (shape.IndexOf("NunoL") != -1) ? true : false;

					string uMainBar = drow[i]["F_UpperMainBar"].ToString();

					// DBNull becomes 0, and zero values are skipped when drawing, so a missing
					// value and a real zero both leave the cell empty.
					float uAt = 0;
					if(!drow[i]["F_UpperAt"].Equals(DBNull.Value))
						uAt = System.Convert.ToSingle(drow[i]["F_UpperAt"]);

					float uAtl = 0;
					if(!drow[i]["F_UpperAtl"].Equals(DBNull.Value))
						uAtl = System.Convert.ToSingle(drow[i]["F_UpperAtl"]);

					float uAts = 0;
					if(!drow[i]["F_UpperAts"].Equals(DBNull.Value))
						uAts = System.Convert.ToSingle(drow[i]["F_UpperAts"]);

					string uJudge = drow[i]["F_UpperJudge"].ToString();

					g.DrawString(location, font, b, new System.Drawing.PointF(left + 1, top + dy / 3));

					g.DrawString(fcode, font, b, new System.Drawing.PointF(left + 26, top + dy / 3));

					if (eccentric)
						g.DrawString("(偏心)", font, b, new System.Drawing.PointF(left + 26, top + 0.83f * dy));

					g.DrawString(uSpec, font, b, new System.Drawing.PointF(left + 36, top + dy / 3));

					if (lSpec != string.Empty)
						g.DrawString(lSpec, font, b, new System.Drawing.PointF(left + 36, top + dy + dy / 3));

					g.DrawString(uMainBar, font, b, new System.Drawing.PointF(left + 56, top + dy / 3));

					// Numbers are right-aligned 2 units inside each column's right edge by
					// subtracting the measured text width. With the at column ending at 85, a
					// string measuring 8 wide is drawn at left + 75.
					if(uAt != 0)
					{
						str = uAt.ToString("0.0");

						System.Drawing.SizeF sz = g.MeasureString(str, font);

						g.DrawString(str, font, b, new System.Drawing.PointF(left + 83 - sz.Width, top + dy / 3));
					}

					if(uAtl != 0)
					{
						str = uAtl.ToString("0.0");

						System.Drawing.SizeF sz = g.MeasureString(str, font);

						g.DrawString(str, font, b, new System.Drawing.PointF(left + 93 - sz.Width, top + dy / 3));
					}

					if(uAts != 0)
					{
						str = uAts.ToString("0.0");

						System.Drawing.SizeF sz = g.MeasureString(str, font);

						g.DrawString(str, font, b, new System.Drawing.PointF(left + 103 - sz.Width, top + dy / 3));
					}

					// Judgments are left-aligned in the 105–115 column and turn red whenever the
					// text contains "NG" anywhere.
					if(uJudge.IndexOf("NG") == -1)
						g.DrawString(uJudge, font, b, new System.Drawing.PointF(left + 106, top + dy / 3));
					else
						g.DrawString(uJudge, font, br, new System.Drawing.PointF(left + 106, top + dy / 3));

					// The stirrup values share the upper text line but sit in the right-hand group
					// (115–175), using the same right-alignment offsets of 143, 153 and 163.
					string stirrup = drow[i]["F_Stirrup"].ToString();

					float aw = 0;
					if(!drow[i]["F_StirrupAt"].Equals(DBNull.Value))
						aw = System.Convert.ToSingle(drow[i]["F_StirrupAt"]);

					float awl = 0;
					if(!drow[i]["F_StirrupAtl"].Equals(DBNull.Value))
						awl = System.Convert.ToSingle(drow[i]["F_StirrupAtl"]);

					float aws = 0;
					if(!drow[i]["F_StirrupAts"].Equals(DBNull.Value))
						aws = System.Convert.ToSingle(drow[i]["F_StirrupAts"]);

					string wJudge = drow[i]["F_StirrupJudge"].ToString();

					g.DrawString(stirrup, font, b, new System.Drawing.PointF(left + 116, top + dy / 3));

					if(aw != 0)
					{
						str = aw.ToString("0.0");

						System.Drawing.SizeF sz = g.MeasureString(str, font);

						g.DrawString(str, font, b, new System.Drawing.PointF(left + 143 - sz.Width, top + dy / 3));
					}

					if(awl != 0)
					{
						str = awl.ToString("0.0");

						System.Drawing.SizeF sz = g.MeasureString(str, font);

						g.DrawString(str, font, b, new System.Drawing.PointF(left + 153 - sz.Width, top + dy / 3));
					}

					if(aws != 0)
					{
						str = aws.ToString("0.0");

						System.Drawing.SizeF sz = g.MeasureString(str, font);

						g.DrawString(str, font, b, new System.Drawing.PointF(left + 163 - sz.Width, top + dy / 3));
					}

					if(wJudge.IndexOf("NG") == -1)
						g.DrawString(wJudge, font, b, new System.Drawing.PointF(left + 166, top + dy / 3));
					else
						g.DrawString(wJudge, font, br, new System.Drawing.PointF(left + 166, top + dy / 3));

					// The lower bars reuse the upper-bar columns, one line lower at dy + dy/3.
					string lMainBar = drow[i]["F_LowerMainBar"].ToString();
					float dAt = 0;
					if(!drow[i]["F_LowerAt"].Equals(DBNull.Value))
						dAt = System.Convert.ToSingle(drow[i]["F_LowerAt"]);

					float dAtl = 0;
					if(!drow[i]["F_LowerAtl"].Equals(DBNull.Value))
						dAtl = System.Convert.ToSingle(drow[i]["F_LowerAtl"]);

					float dAts = 0;
					if(!drow[i]["F_LowerAts"].Equals(DBNull.Value))
						dAts = System.Convert.ToSingle(drow[i]["F_LowerAts"]);

					string lJudge = drow[i]["F_LowerJudge"].ToString();

					g.DrawString(lMainBar, font, b, new System.Drawing.PointF(left + 56, top + dy + dy / 3));

					if(dAt != 0)
					{
						str = dAt.ToString("0.0");

						System.Drawing.SizeF sz = g.MeasureString(str, font);

						g.DrawString(str, font, b, new System.Drawing.PointF(left + 83 - sz.Width, top + dy + dy / 3));
					}

					if(dAtl != 0)
					{
						str = dAtl.ToString("0.0");

						System.Drawing.SizeF sz = g.MeasureString(str, font);

						g.DrawString(str, font, b, new System.Drawing.PointF(left + 93 - sz.Width, top + dy + dy / 3));
					}

					if(dAts != 0)
					{
						str = dAts.ToString("0.0");
					
						System.Drawing.SizeF sz = g.MeasureString(str, font);

						g.DrawString(str, font, b, new System.Drawing.PointF(left + 103 - sz.Width, top + dy + dy / 3));
					}

					if(lJudge.IndexOf("NG") == -1)
						g.DrawString(lJudge, font, b, new System.Drawing.PointF(left + 106, top + dy + dy / 3));
					else
						g.DrawString(lJudge, font, br, new System.Drawing.PointF(left + 106, top + dy + dy / 3));

					// The torsion judgment sits in the bar judgment column at 0.83*dy, between the
					// upper line (dy/3) and the lower line (dy + dy/3).
					if(eccentric)
					{
						string tJudge = drow[i]["F_EccentricJudge"].ToString();

						if(tJudge.IndexOf("NG") == -1)
							g.DrawString(tJudge, font, b, new System.Drawing.PointF(left + 106, top + 0.83f * dy));
						else
							g.DrawString(tJudge, font, br, new System.Drawing.PointF(left + 106, top + 0.83f * dy));
					}

					// The base-bar amount goes on the middle line and the perimeter on the bottom
					// line of the stirrup group, matching the legend and header printed above.
					if(Footing.FootingType == "布基礎" && type == "基礎梁")
					{
						string baseBar = drow[i]["F_BaseBar"].ToString();

						float bAt = 0;
						if(!drow[i]["F_BaseAt"].Equals(DBNull.Value))
							bAt = System.Convert.ToSingle(drow[i]["F_BaseAt"]);

						float bAtl = 0;
						if(!drow[i]["F_BaseAtl"].Equals(DBNull.Value))
							bAtl = System.Convert.ToSingle(drow[i]["F_BaseAtl"]);

						float bAts = 0;
						if(!drow[i]["F_BaseAts"].Equals(DBNull.Value))
							bAts = System.Convert.ToSingle(drow[i]["F_BaseAts"]);

						string bJudge = drow[i]["F_BaseAtJudge"].ToString();

						g.DrawString(baseBar, font, b, new System.Drawing.PointF(left + 116, top + 0.83f * dy));

						if(bAt != 0)
						{
							str = bAt.ToString("0.0");

							System.Drawing.SizeF sz = g.MeasureString(str, font);

							g.DrawString(str, font, b, new System.Drawing.PointF(left + 143 - sz.Width, top + 0.83f * dy));
						}

						if(bAtl != 0)
						{
							str = bAtl.ToString("0.0");

							System.Drawing.SizeF sz = g.MeasureString(str, font);

							g.DrawString(str, font, b, new System.Drawing.PointF(left + 153 - sz.Width, top + 0.83f * dy));
						}

						if(bAts != 0)
						{
							str = bAts.ToString("0.0");

							System.Drawing.SizeF sz = g.MeasureString(str, font);

							g.DrawString(str, font, b, new System.Drawing.PointF(left + 163 - sz.Width, top + 0.83f * dy));
						}

						if(bJudge.IndexOf("NG") == -1)
							g.DrawString(bJudge, font, b, new System.Drawing.PointF(left + 166, top + 0.83f * dy));
						else
							g.DrawString(bJudge, font, br, new System.Drawing.PointF(left + 166, top + 0.83f * dy));

						// "周長" is right-aligned against the 135 boundary, so it sits at the right
						// end of the bar-name column on the perimeter line.
						str = "周長";

						System.Drawing.SizeF ssz = g.MeasureString(str, font);

						g.DrawString(str, font, b,  new System.Drawing.PointF(left + 135 - ssz.Width, top + 1.33f * dy));

						float bCl = 0;
						if(!drow[i]["F_BaseCl"].Equals(DBNull.Value))
							bCl = System.Convert.ToSingle(drow[i]["F_BaseCl"]);

						float bCll = 0;
						if(!drow[i]["F_BaseCll"].Equals(DBNull.Value))
							bCll = System.Convert.ToSingle(drow[i]["F_BaseCll"]);

						float bCls = 0;
						if(!drow[i]["F_BaseCls"].Equals(DBNull.Value))
							bCls = System.Convert.ToSingle(drow[i]["F_BaseCls"]);

						string bClJudge = drow[i]["F_BaseClJudge"].ToString();

						if(bCl != 0)
						{
							str = bCl.ToString("0.0");

							System.Drawing.SizeF sz = g.MeasureString(str, font);

							g.DrawString(str, font, b, new System.Drawing.PointF(left + 143 - sz.Width, top + 1.33f * dy));
						}

						if(bCll != 0)
						{
							str = bCll.ToString("0.0");

							System.Drawing.SizeF sz = g.MeasureString(str, font);

							g.DrawString(str, font, b, new System.Drawing.PointF(left + 153 - sz.Width, top + 1.33f * dy));
						}

						if(bCls != 0)
						{
							str = bCls.ToString("0.0");

							System.Drawing.SizeF sz = g.MeasureString(str, font);

							g.DrawString(str, font, b, new System.Drawing.PointF(left + 163 - sz.Width, top + 1.33f * dy));
						}

						if(bClJudge.IndexOf("NG") == -1)
							g.DrawString(bClJudge, font, b, new System.Drawing.PointF(left + 166, top + 1.33f * dy));
						else
							g.DrawString(bClJudge, font, br, new System.Drawing.PointF(left + 166, top + 1.33f * dy));
						
					}

					// In data rows every one of the 14 verticals spans the full 2*dy, unlike the
					// header, where the sub-column lines are shorter.
					p1 = new System.Drawing.PointF(left, top);
					p2 = new System.Drawing.PointF(left, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 25, top);
					p2 = new System.Drawing.PointF(left + 25, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 35, top);
					p2 = new System.Drawing.PointF(left + 35, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 55, top);
					p2 = new System.Drawing.PointF(left + 55, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 75, top);
					p2 = new System.Drawing.PointF(left + 75, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 85, top);
					p2 = new System.Drawing.PointF(left + 85, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 95, top);
					p2 = new System.Drawing.PointF(left + 95, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 105, top);
					p2 = new System.Drawing.PointF(left + 105, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 115, top);
					p2 = new System.Drawing.PointF(left + 115, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 135, top);
					p2 = new System.Drawing.PointF(left + 135, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 145, top);
					p2 = new System.Drawing.PointF(left + 145, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 155, top);
					p2 = new System.Drawing.PointF(left + 155, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 165, top);
					p2 = new System.Drawing.PointF(left + 165, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					p1 = new System.Drawing.PointF(left + 175, top);
					p2 = new System.Drawing.PointF(left + 175, top + 2 * dy);
					g.DrawLine(p, p1, p2);

					// The row height stays 2*dy even when the base-bar lines are present, so the
					// third line at 1.33*dy must fit within it.
					top += 2 * dy;

					p1 = new System.Drawing.PointF(left, top);
					p2 = new System.Drawing.PointF(left + 175, top);
					g.DrawLine(p, p1, p2);

					// The check runs after row i has been drawn: if another dy would pass
					// m_Bottom, i + 1 is saved as the next start. The return still runs the
					// finally block, which disposes dtbl.
					if(top + dy > m_Bottom)
					{
						// 次ページ先頭のインデックスを保存する
						m_ProcIndex = i + 1;

						// 改ページ
						m_Break = true;

						return;
					}
				}

				// 改ページフラグをリセット
				m_Break = false;
			}
			catch(Exception ex)
			{
				// The message of any drawing or data error is re-thrown with this form's Name and
				// the method name appended, so the failing output routine can be identified.
				throw new ApplicationException(ex.Message + "(" + this.Name + ".OutputCheckFootingList)");
			}
			finally
			{
				// dtbl stays null if the failure happens before the table is fetched, so this
				// check also covers exceptions raised while drawing the header.
				if(dtbl != null)
					dtbl.Dispose();
			}
		}
	}
}
