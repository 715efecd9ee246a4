/*
 * Builds the text of the footing design's calculation report and its bill of quantities. Each
 * Trace method writes one equation as text: it prints the inputs and then the result already
 * stored in fields of the partial class, such as moments, shears, lever arms, required steel areas
 * and pitches. These methods read those results and do not compute them, so they are meaningful
 * only after the calculation has filled the fields. TraceW is the one that changes state: it
 * rewrites the Flag of every m_DsLoad entry. GetParts turns the section's bar specification
 * strings and member length into concrete and bar pieces, with counts.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;

namespace FootingDesigner
{
	public partial class Footing : IDisposable
	{
		/// <summary>
		/// For the べた基礎 type, writes "Max(term, term, ...) = wb". Each term is either one
		/// distributed load or a pair of loads whose base sides are duplicates. Any other type gets
		/// the single "Gp x B - Wf" line. The maximum itself is not computed here; the value after
		/// "=" is the stored m_wb.
		/// </summary>
		public string TraceW()
		{
			// This is an exact string comparison, so any other m_Type value, including a null one,
			// takes the else branch.
			if (m_Type == "べた基礎")
			{
				// 重複分布の除外
				for (int i = 0; i < m_DsLoad.Count; i++)
				{
					// Flag lives on the load objects and is set during the scan below. Without
					// this reset, a second call would find every load already marked and print
					// "Max() = ...".
					m_DsLoad[i].Flag = false;
				}

				StringBuilder sb = new StringBuilder();
				sb.Append("");
				sb.Append("Max(");
				for (int i = 0; i < m_DsLoad.Count; i++)
				{
					var dsL1 = m_DsLoad[i];
					// Loads already consumed as the partner of an earlier load are skipped, so
					// each duplicated pair is listed once.
					if (dsL1.Flag == false)
					{
						dsL1.Flag = true;
						bool dup = false;

						// Only later loads are scanned. Each match appends a "dsL1 + dsL2" pair
						// and marks dsL2, so dsL1's term appears once for every matching partner.
						for (int j = i + 1; j < m_DsLoad.Count; j++)
						{
							var dsL2 = m_DsLoad[j];
							if (dsL1.BaseSide.IsDuplicate(dsL2.BaseSide))
							{
								dup = true;
								dsL2.Flag = true;
								if (Footing.DesignLoad == FootingLoadEnum.Average)
								{
									// This is the average loaded width: area divided by base-side
									// length, then by 1000. For example, an area of 3,000,000 on a
									// 2000 side gives 1.5.
									float area = dsL1.Area.GetArea() / dsL1.BaseSide.GetLength() / 1000;
									float area2 = dsL2.Area.GetArea() / dsL2.BaseSide.GetLength() / 1000;
									// For cantilevered slabs, the slab size across the base side
									// replaces the averaged width: Width when the side is
									// vertical, Height when it is horizontal.
									if (dsL1.IsXCanti && dsL1.BaseSide.IsVertical)
									{
										area = dsL1.SlabSize.Width / 1000;
										sb.Append(dsL1.SigmaL.ToString("0.000") + " x " + area.ToString("0.000") + " + ");
									}
									else if (dsL1.IsYCanti && dsL1.BaseSide.IsHorizontal)
									{
										area = dsL1.SlabSize.Height / 1000;
										sb.Append(dsL1.SigmaL.ToString("0.000") + " x " + area.ToString("0.000") + " + ");
									}
									else
									{
										// For triangular areas, the TriangleRatio factor is shown
										// as an extra multiplier unless it equals 1. It changes
										// only the printed text, not the area value.
										if (dsL1.Shape != LoadAreaShapeEnum.Triangle || Slab.TriangleRatio == 1)
											sb.Append(dsL1.SigmaL.ToString("0.000") + " x " + area.ToString("0.000") + " + ");
										else
											sb.Append(dsL1.SigmaL.ToString("0.000") + " x " + Slab.TriangleRatio.ToString("0.000") + " x " + area.ToString("0.000") + " + ");
									}

									// The partner load gets the same width rules. It ends with ",
									// " because it closes the pair.
									if (dsL2.IsXCanti && dsL2.BaseSide.IsVertical)
									{
										area2 = dsL2.SlabSize.Width / 1000;
										sb.Append(dsL2.SigmaL.ToString("0.000") + " x " + area2.ToString("0.000") + ", ");
									}
									else if (dsL2.IsYCanti && dsL2.BaseSide.IsHorizontal)
									{
										area2 = dsL2.SlabSize.Height / 1000;
										sb.Append(dsL2.SigmaL.ToString("0.000") + " x " + area2.ToString("0.000") + ", ");
									}
									else
									{
										if (dsL2.Shape != LoadAreaShapeEnum.Triangle || Slab.TriangleRatio == 1)
											sb.Append(dsL2.SigmaL.ToString("0.000") + " x " + area2.ToString("0.000") + ", ");
										else
											sb.Append(dsL2.SigmaL.ToString("0.000") + " x " + Slab.TriangleRatio.ToString("0.000") + " x " + area2.ToString("0.000") + " , ");
									}
								}
								else if (Footing.DesignLoad == FootingLoadEnum.Peak)
								{
									// In Peak mode, each term is SigmaL times the load's h instead
									// of times a width.
									sb.Append(dsL1.SigmaL.ToString("0.000") + " x " + dsL1.h.ToString("0.000") + " + ");
									sb.Append(dsL2.SigmaL.ToString("0.000") + " x " + dsL2.h.ToString("0.000") + ", ");
								}
							}
						}
						// A load with no duplicate partner becomes a term of its own.
						if (!dup)
						{
							if (Footing.DesignLoad == FootingLoadEnum.Average)
							{
								float area = dsL1.Area.GetArea() / dsL1.BaseSide.GetLength() / 1000;
								if (dsL1.IsXCanti && dsL1.BaseSide.IsVertical)
								{
									area = dsL1.SlabSize.Width / 1000;
									sb.Append(dsL1.SigmaL.ToString("0.000") + " x " + area.ToString("0.000") + ", ");
								}
								else if (dsL1.IsYCanti && dsL1.BaseSide.IsHorizontal)
								{
									area = dsL1.SlabSize.Height / 1000;
									sb.Append(dsL1.SigmaL.ToString("0.000") + " x " + area.ToString("0.000") + ", ");
								}
								else
								{
									if (dsL1.Shape != LoadAreaShapeEnum.Triangle || Slab.TriangleRatio == 1)
										sb.Append(dsL1.SigmaL.ToString("0.000") + " x " + area.ToString("0.000") + ", ");
									else
										sb.Append(dsL1.SigmaL.ToString("0.000") + " x " + Slab.TriangleRatio.ToString("0.000") + " x " + area.ToString("0.000") + " , ");
								}
							}
							else if (Footing.DesignLoad == FootingLoadEnum.Peak)
							{
								sb.Append(dsL1.SigmaL.ToString("0.000") + " x " + dsL1.h.ToString("0.000") + ", ");
							}
						}
					}
				}
				// Every term ends with a separator, so the last ", " is removed before the closing
				// bracket. After a triangle term ending " , ", the space before the comma stays.
				// With no loads, nothing is found and the text reads "Max() = ...".
				int index = sb.ToString().LastIndexOf(", ");
				if (index != -1)
					sb.Remove(index, 2);
				sb.Append(") = ");
				sb.Append(m_wb.ToString("0.000 (kN/m)"));
				return sb.ToString();
			}
			else
			{
				StringBuilder sb = new StringBuilder();
				// (Gp(長) - Wsu) * B(m) - Wf
				sb.Append("Gp x B - Wf = ");
				sb.Append(m_GpLong.ToString("0.0") + " x ");
				// m_B is divided by 1000 and printed with default formatting, so no digits are
				// rounded away.
				sb.Append((m_B / 1000).ToString() + " - ");
				sb.Append(Weight.ToString("0.000") + " = ");
				sb.Append(m_wb.ToString("0.000 (kN/m)"));

				return sb.ToString();
			}
		}
		/// <summary>
		/// Shows the upper lever arm, 7/8 of (D minus the top cover ct). The result printed is the
		/// stored m_BeamUpperJ.
		/// </summary>
		public string TraceUpperJ()
		{
			StringBuilder sb = new StringBuilder();

			//7 / 8 x d = 7 / 8 x (250 - 50) = 175 (mm)
			sb.Append("7 / 8 x d = 7 / 8 x (");
			sb.Append(D.ToString() + " - ");
			sb.Append(ct.ToString() + ") = ");
			sb.Append(m_BeamUpperJ.ToString("0.000 (mm)\r\n"));
			return sb.ToString();
		}
		/// <summary>
		/// Same as the upper version, but d is taken with the bottom cover cb and the stored
		/// m_BeamLowerJ is printed.
		/// </summary>
		public string TraceLowerJ()
		{
			StringBuilder sb = new StringBuilder();

			//7 / 8 x d = 7 / 8 x (250 - 50) = 175 (mm)
			sb.Append("7 / 8 x d = 7 / 8 x (");
			sb.Append(D.ToString() + " - ");
			sb.Append(cb.ToString() + ") = ");
			sb.Append(m_BeamLowerJ.ToString("0.000 (mm)\r\n"));
			return sb.ToString();
		}

		/// <summary>
		/// 必要引張鉄筋 mm2 上
		/// </summary>
		/// <returns>String</returns>
		public string TraceUpperAtl()
		{
			// The long-term allowable stress depends on the bar diameter. At 19 or more, for
			// example a diameter of 19, ftlLarge is used; at 16 it stays ftlSmall.
			float ft = Footing.ftlSmall;
			if (GetBarDiameter(m_UpperMainBar) >= 19)
				ft = Footing.ftlLarge;
			StringBuilder sb = new StringBuilder();

			// This is an exact float test. Any nonzero m_Mn switches to the form that adds Mn to
			// the moment inside the bracket.
			if (m_Mn == 0)
			{
				// 1000000 x 165.00 / (195 x 175.00) = 484.24 mm2
				sb.Append("ML上 / (ft x j) = 1000000 x ");
				// The moment is shown as an absolute value, so a negative stored moment prints as
				// positive.
				sb.Append(Math.Abs(m_BeamMLupper).ToString("0.000") + " / (");
			}
			else
			{
				//(167.92 + Mn) / (ft x j) = 1000000 x (167.92 + 24.37) / (195 x 175.0) = 540.79 mm2
				sb.Append("(ML上 + Mn) / (ft x j) = 1000000 x ");
				sb.Append("(" + Math.Abs(m_BeamMLupper).ToString("0.000") + " + " + m_Mn.ToString("0.000") + ") / (");
			}

			sb.Append(ft.ToString() + " x ");
			sb.Append(m_BeamUpperJ.ToString("0.000") + ") = ");
			sb.Append(m_BeamUpperAtlOrigin.ToString("0.000 (mm²)"));

			// When the minimum-steel option has raised the area above the computed one, both are
			// shown with an arrow and a note. When the two are equal, the arrow is left out.
			if (UseBeamAtMin && m_BeamUpperAtl != m_BeamUpperAtlOrigin)
			{
				sb.Append(" → ");
				sb.Append(m_BeamUpperAtl.ToString("0.000 (mm²)") + " ※最小鉄筋量を使用");
			}
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 必要引張鉄筋 mm2 上
		/// </summary>
		/// <returns>String</returns>
		public string TraceUpperAts()
		{
			// This uses the short-term stresses ftsSmall and ftsLarge, with the same threshold of
			// 19. Unlike the long-term trace, it has no minimum-steel arrow and prints
			// m_BeamUpperAts directly.
			float fs = Footing.ftsSmall;
			if (GetBarDiameter(m_UpperMainBar) >= 19)
				fs = Footing.ftsLarge;
			StringBuilder sb = new StringBuilder();

			if (m_Mn == 0)
			{
				// 1000000 x 170.58 / (195.00 x 175.00) = 500.01 mm2
				sb.Append("MS上 / (ft x j) = 1000000 x ");
				sb.Append(Math.Abs(m_BeamMSupper).ToString("0.000") + " / (");
			}
			else
			{
				//(170.58 + Mn) / (ft x j) = 1000000 x (170.58 + 24.37) / (195.00 x 175.00) = 554.09 mm2
				sb.Append("(MS上 + Mn) / (ft x j) = 1000000 x ");
				sb.Append("(" + Math.Abs(m_BeamMSupper).ToString("0.000") + " + " + m_Mn.ToString("0.000") + ") / (");
			}
			sb.Append(fs.ToString() + " x ");
			sb.Append(m_BeamUpperJ.ToString("0.000") + ") = ");
			sb.Append(m_BeamUpperAts.ToString("0.000 (mm²)\r\n"));
			return sb.ToString();
		}

		/// <summary>
		/// 必要引張鉄筋 mm2 下
		/// </summary>
		/// <returns>String</returns>
		public string TraceLowerAtl()
		{
			// This mirrors TraceUpperAtl, using the lower bar, the lower moment and the lower
			// lever arm.
			float ft = Footing.ftlSmall;
			if (GetBarDiameter(m_LowerMainBar) >= 19)
				ft = Footing.ftlLarge;
			StringBuilder sb = new StringBuilder();

			if (m_Mn == 0)
			{
				// 1000000 x 165.00 / (195 x 175.00) = 484.24 mm2
				sb.Append("ML下 / (ft x j) = 1000000 x ");
				sb.Append(Math.Abs(m_BeamMLlower).ToString("0.000") + " / (");
			}
			else
			{
				//(167.92 + Mn) / (ft x j) = 1000000 x (167.92 + 24.37) / (195 x 175.0) = 540.79 mm2
				sb.Append("(ML下 + Mn) / (ft x j) = 1000000 x ");
				sb.Append("(" + Math.Abs(m_BeamMLlower).ToString("0.000") + " + " + m_Mn.ToString("0.000") + ") / (");
			}

			sb.Append(ft.ToString() + " x ");
			sb.Append(m_BeamLowerJ.ToString("0.000") + ") = ");
			sb.Append(m_BeamLowerAtlOrigin.ToString("0.000 (mm²)"));

			if (UseBeamAtMin && m_BeamLowerAtl != m_BeamLowerAtlOrigin)
			{
				sb.Append(" → ");
				sb.Append(m_BeamLowerAtl.ToString("0.000 (mm²)") + " ※最小鉄筋量を使用");
			}
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 必要引張鉄筋 mm2 下
		/// </summary>
		/// <returns>String</returns>
		public string TraceLowerAts()
		{
			// This mirrors TraceUpperAts, using the lower bar, the lower moment and the lower
			// lever arm.
			float fs = Footing.ftsSmall;
			if (GetBarDiameter(m_LowerMainBar) >= 19)
				fs = Footing.ftsLarge;
			StringBuilder sb = new StringBuilder();

			if (m_Mn == 0)
			{
				// 1000000 x 170.58 / (195.00 x 175.00) = 500.01 mm2
				sb.Append("MS下 / (ft x j) = 1000000 x ");
				sb.Append(Math.Abs(m_BeamMSlower).ToString("0.000") + " / (");
			}
			else
			{
				//(170.58 + Mn) / (ft x j) = 1000000 x (170.58 + 24.37) / (195.00 x 175.00) = 554.09 mm2
				sb.Append("(MS下 + Mn) / (ft x j) = 1000000 x ");
				sb.Append("(" + Math.Abs(m_BeamMSlower).ToString("0.000") + " + " + m_Mn.ToString("0.000") + ") / (");
			}
			sb.Append(fs.ToString() + " x ");
			sb.Append(m_BeamLowerJ.ToString("0.000") + ") = ");
			sb.Append(m_BeamLowerAts.ToString("0.000 (mm²)\r\n"));
			return sb.ToString();
		}

		/// <summary>主筋 上</summary>
		public string TraceUpperMainBar()
		{
			// 大きいほうを選択
			float at = m_BeamUpperAtl;
			// The larger of the long-term and short-term required areas decides the bar. When the
			// stored bar differs from what GetMainBar picks, the text shows "picked → stored".
			if (m_BeamUpperAts > at)
				at = m_BeamUpperAts;
			string peakBar = GetMainBar(at, IsDouble);

			StringBuilder sb = new StringBuilder();
			sb.Append(peakBar);
			if (m_UpperMainBar != peakBar)
			{
				sb.Append(" → ");
				sb.Append(m_UpperMainBar);
			}
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <summary>主筋 下</summary>
		public string TraceLowerMainBar()
		{
			// 大きいほうを選択
			float at = m_BeamLowerAtl;
			// This is the same as the upper main bar trace, but for the lower bar areas and
			// m_LowerMainBar.
			if (m_BeamLowerAts > at)
				at = m_BeamLowerAts;
			string peakBar = GetMainBar(at, IsDouble);

			StringBuilder sb = new StringBuilder();
			sb.Append(peakBar);
			if (m_LowerMainBar != peakBar)
			{
				sb.Append(" → ");
				sb.Append(m_LowerMainBar);
			}
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <returns>String</returns>
		public string TraceBjafsL()
		{
			// このケースは
			//23.00 x 175.00 x 1.00 x 1.10 = 4427.50 > 1000 x 143.79 (QL) なので、スターラップピッチを検討する。
			float bb = m_b;
			float bj = m_BeamUpperJ;
			float ba = m_Alpha;
			float bfs = Footing.Fsl;
			// Shear capacity is b·j·α·fs. The upper lever arm is used here. It is compared with QL
			// converted by ×1000, as in the example 23 × 175 × 1 × 1.1 = 4427.5.
			float bfst = bb * bj * ba * bfs;
			float bql = 1000 * Math.Abs(m_BeamQL);
			StringBuilder sb = new StringBuilder();
			sb.Append(bb.ToString() + " x ");
			sb.Append(bj.ToString() + " x ");
			sb.Append(ba.ToString() + " x ");
			sb.Append(bfs.ToString() + " = ");
			sb.Append(bfst.ToString("0.000"));
			// The test is strict. If capacity equals the shear, the text says maximum pitch; only
			// a capacity below the shear asks for the stirrup pitch to be checked.
			if (bfst < bql)
				sb.Append(" < " + bql.ToString("0.000") + " (QL) なので、スターラップピッチを検討する。");
			else
				sb.Append(" >= " + bql.ToString("0.000") + " (QL) なので、スターラップピッチは最大ピッチとする。");
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <returns>String</returns>
		public string TraceBjafsS()
		{
			// このケースは
			//23.00 x 175.00 x 1.00 x 1.30 = 5232.50 > 1000 x 98.87 (QS) なので、スターラップピッチは最大ピッチとする。
			float bb = m_b;
			float bj = m_BeamUpperJ;
			float ba = m_Alpha;
			float bfs = Footing.Fss;
			// This is the short-term version: Fss replaces Fsl and QS replaces QL. The lever arm
			// is still m_BeamUpperJ.
			float bfst = bb * bj * ba * bfs;
			float bqs = 1000 * Math.Abs(m_BeamQS);
			StringBuilder sb = new StringBuilder();
			sb.Append(bb.ToString() + " x ");
			sb.Append(bj.ToString() + " x ");
			sb.Append(ba.ToString() + " x ");
			sb.Append(bfs.ToString() + " = ");
			sb.Append(bfst.ToString("0.000"));
			if (bfst < bqs)
				sb.Append(" < " + bqs.ToString("0.000") + " (QS) なので、スターラップピッチを検討する。");
			else
				sb.Append(" >= " + bqs.ToString("0.000") + " (QS) なので、スターラップピッチは最大ピッチとする。");
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <summary>荷重を求める</summary>
		public string TraceBaseSigmaL()
		{
			//        = 120.0 - (250.0 + 30.0) / 1.16 = 75.3 (kN/m²)
			StringBuilder sb = new StringBuilder();
			// Prints the long-term ground pressure Gp, the weights and Af to one decimal, then the
			// stored m_BaseSigmaL.
			sb.Append("Gp - (Wfu - Wd) / Af = ");
			sb.Append(m_GpLong.ToString("0.0") + " - (");
			sb.Append(Wfu.ToString("0.0") + " + ");
			sb.Append(Wd.ToString("0.0") + ") / ");
			sb.Append(Af.ToString("0.0") + " = ");
			sb.Append(m_BaseSigmaL.ToString("0.0") + " (kN/m²)\r\n");
			return sb.ToString();
		}

		/// <summary>荷重を求める</summary>
		public string TraceBaseSigmaS()
		{
			//        = 120.0 - (250.0 + 30.0) / 1.16 = 75.3 (kN/m²)
			StringBuilder sb = new StringBuilder();
			// This is the same as the long-term line, with m_GpShort and the stored m_BaseSigmaS.
			sb.Append("Gp - (Wfu - Wd) / Af = ");
			sb.Append(m_GpShort.ToString("0.0") + " - (");
			sb.Append(Wfu.ToString("0.0") + " + ");
			sb.Append(Wd.ToString("0.0") + ") / ");
			sb.Append(Af.ToString("0.0") + " = ");
			sb.Append(m_BaseSigmaS.ToString("0.0") + " (kN/m²)\r\n");
			return sb.ToString();
		}

		/// <summary>ML</summary>
		public string TraceBaseML()
		{
			//wl x l² / 2 = 75.3 x (1.16 / 2)² / 2 = 25.3 (kN･m)
			StringBuilder sb = new StringBuilder();
			sb.Append("wl x l² / 2 = ");
			sb.Append(m_BaseSigmaL.ToString("0.0") + " x ");
			// The cantilever length BaseExtLength is converted from mm to m and printed with
			// default formatting.
			sb.Append((BaseExtLength / 1000).ToString() + "² / 2 = ");
			sb.Append(m_BaseML.ToString("0.0") + " (kN･m)\r\n");
			return sb.ToString();
		}

		/// <summary>MS</summary>
		public string TraceBaseMS()
		{
			//wl x l² / 2 = 75.3 x (1.16 / 2)² / 2 = 25.3 (kN･m)
			StringBuilder sb = new StringBuilder();
			sb.Append("ws x l² / 2 = ");
			sb.Append(m_BaseSigmaS.ToString("0.0") + " x ");
			sb.Append((BaseExtLength / 1000).ToString() + "² / 2 = ");
			sb.Append(m_BaseMS.ToString("0.0") + " (kN･m)\r\n");
			return sb.ToString();
		}

		/// <summary>QL</summary>
		public string TraceBaseQL()
		{
			//wl x l = 75.3 x 1.16 = 87.4 (kN)
			StringBuilder sb = new StringBuilder();
			sb.Append("wl x l = ");
			sb.Append(m_BaseSigmaL.ToString("0.0") + " x ");
			// The shear line reuses the same cantilever length in m, so it reads wl × l.
			sb.Append((BaseExtLength / 1000).ToString() + " = ");
			sb.Append(m_BaseQL.ToString("0.0") + " (kN)\r\n");
			return sb.ToString();
		}

		/// <summary>QS</summary>
		public string TraceBaseQS()
		{
			//wl x l = 75.3 x 1.16 = 87.4 (kN)
			StringBuilder sb = new StringBuilder();
			sb.Append("ws x l = ");
			sb.Append(m_BaseSigmaS.ToString("0.0") + " x ");
			sb.Append((BaseExtLength / 1000).ToString() + " = ");
			sb.Append(m_BaseQS.ToString("0.0") + " (kN)\r\n");
			return sb.ToString();
		}

		/// <summary>応力中心間距離</summary>
		public string TraceBaseJ()
		{
			float dlen = 10;     // 基礎スラブ鉄筋D
			// Two characters after the first are read as the diameter, for example "13" from
			// "D13@175". If they are not numeric, Convert.ToSingle throws, so this trace can fail
			// on a malformed bar string.
			if (m_BaseBar.Length > 2)
				dlen = Convert.ToSingle(m_BaseBar.Substring(1, 2));
			StringBuilder sb = new StringBuilder();

			//7 / 8 x d = 7 / 8 x (250 - 50) = 175 (mm)
			sb.Append("7 / 8 x d = 7 / 8 x (");
			sb.Append(m_t.ToString() + " - ");
			sb.Append(m_cl.ToString() + ") = ");
			sb.Append(m_BaseJ.ToString("0.0 (mm)\r\n"));
			return sb.ToString();
		}

		/// <summary>ML</summary>
		/*
Atl = 1000000 x 25.6 / (215 x 180.0) = 660.3 mm2　（At1 =  662.3）
Ats = 1000000 x 25.6 / (195 x 180.0) = 727.2 mm2　（At2 =  794.8） D13 -175
		*/
		public string TraceBaseAtl()
		{
			// Slab bars use the same rule of 19 or more choosing the large allowable stress. The
			// stored m_BaseAtl is printed.
			float ft = Footing.ftlSmall;
			if (GetBarDiameter(m_BaseBar) >= 19)
				ft = Footing.ftlLarge;

			StringBuilder sb = new StringBuilder();
			sb.Append("ML / (ft x j) = 1000000 x ");
			sb.Append(Math.Abs(m_BaseML).ToString("0.0") + " / (");
			sb.Append(ft.ToString() + " x ");
			sb.Append(m_BaseJ.ToString("0.0") + ") = ");
			sb.Append(m_BaseAtl.ToString("0.0 (mm²)\r\n"));
			return sb.ToString();
		}

		/// <summary>MS</summary>
		/*
Atl = 1000000 x 25.6 / (215 x 180.0) = 660.3 mm2　（At1 =  662.3）
Ats = 1000000 x 25.6 / (195 x 180.0) = 727.2 mm2　（At2 =  794.8） D13 -175
		*/
		public string TraceBaseAts()
		{
			float fs = Footing.ftsSmall;
			if (GetBarDiameter(m_BaseBar) >= 19)
				fs = Footing.ftsLarge;

			StringBuilder sb = new StringBuilder();
			sb.Append("MS / (ft x j) = 1000000 x ");
			sb.Append(Math.Abs(m_BaseMS).ToString("0.0") + " / (");
			sb.Append(fs.ToString() + " x ");
			sb.Append(m_BaseJ.ToString("0.0") + ") = ");
			sb.Append(m_BaseAts.ToString("0.0 (mm²)\r\n"));
			return sb.ToString();
		}

		/// <summary>QL</summary>
		public string TraceBaseCll()
		{
			StringBuilder sb = new StringBuilder();
			// The required length is QL × 1000 / (fa × j), using falU. The stored m_BaseCll is
			// printed.
			sb.Append("QL / (fa x j) = 1000 x ");
			sb.Append(Math.Abs(m_BaseQL).ToString("0.0") + " / (");
			sb.Append(Footing.falU.ToString() + " x ");
			sb.Append(m_BaseJ.ToString("0.0") + ") = ");
			sb.Append(m_BaseCll.ToString("0.0 (mm)\r\n"));
			return sb.ToString();
		}

		public string TraceBaseCls()
		{
			StringBuilder sb = new StringBuilder();
			// This is the short-term counterpart, using fasU and the stored m_BaseCls.
			sb.Append("QS / (fa x j) = 1000 x ");
			sb.Append(Math.Abs(m_BaseQS).ToString("0.0") + " / (");
			sb.Append(Footing.fasU.ToString() + " x ");
			sb.Append(m_BaseJ.ToString("0.0") + ") = ");
			sb.Append(m_BaseCls.ToString("0.0 (mm)\r\n"));
			return sb.ToString();
		}

		/// <summary>鉄筋ピッチ A t</summary>
		public string TraceBaseBarPitchByAt()
		{
			StringBuilder sb = new StringBuilder();
			string diameterUB = "D10";
			if (m_BaseBar.Length > 2)
				diameterUB = m_BaseBar.Substring(0, 3);
			float area = GetBarArea(m_BaseBar);

			//2 x 1000 / (794.8 / 198.6) = 50.0
			float lpb = m_BaseAt / area;
			float ppb = 1000 / lpb;

			// The pitch is 1000 divided by the number of bars per metre, which is At divided by
			// the single-bar area. For example, 600 / 150 gives 4 bars, so the pitch is 250. The
			// value printed is the stored m_BasePitchByAt.
			sb.Append("1000 / (" + m_BaseAt.ToString("0.0") + " / " + area.ToString() + ") = ");
			sb.Append(m_BasePitchByAt.ToString("0.0") + "\r\n");
			return sb.ToString();
		}

		/// <summary>鉄筋ピッチ C l</summary>
		public string TraceBaseBarPitchByCl()
		{
			StringBuilder sb = new StringBuilder();
			string diameterUB = "D10";
			if (m_BaseBar.Length > 2)
				diameterUB = m_BaseBar.Substring(0, 3);
			float area = GetBarArea(m_BaseBar);

			//2 x 1000 / (794.8 / 198.6) = 50.0
			float lpb = m_BaseCl / area;
			float ppb = 1000 / lpb;

			// This is the same pitch form as the previous method, driven by m_BaseCl, and it
			// prints the stored m_BasePitchByCl.
			sb.Append("1000 / (" + m_BaseCl.ToString("0.0") + " / " + area.ToString() + ") = ");
			sb.Append(m_BasePitchByCl.ToString("0.0") + "\r\n");
			return sb.ToString();
		}

		/// <summary>集計値の問い合わせ（引き渡し）</summary>
		public List<Parts> GetParts()
		{
			try
			{
				List<Parts> partsList = new List<Parts>();

				// The concrete volume is the cross-section area times the member length, divided
				// by 1000.
				float vol = GetArea() * m_Length / 1000;
				Parts foot = new Parts("ｺﾝｸﾘｰﾄ", "基礎", vol);
				partsList.Add(foot);

				if (m_UpperMainBar != string.Empty)
				{
					// A bar spec is split on ',', or on '+' when one is present. Each item should
					// read "count-bar", such as "4-D19". Items without exactly one '-' are
					// skipped.
					string[] value = m_UpperMainBar.Split(',');
					if (m_UpperMainBar.IndexOf("+") != -1)
						value = m_UpperMainBar.Split('+');
					for (int i = 0; i < value.Length; i++)
					{
						string[] sa = value[i].Split('-');
						if (sa.Length == 2)
						{
							float ab = GetCutLength(sa[1]);
							float lp = GetLapLength(sa[1]);
							if (!JointMainBar)
								lp = 0;

							//残り長さとラップを考慮した本数を求める
							int num = (int)(m_Length / (ab - lp));
							float rem = m_Length - num * (ab - lp) + 2 * lp;
							// When the length is shorter than one advance, the whole length plus
							// two laps becomes the single piece. For example, 3000 with lp 500
							// gives 4000.
							if (num == 0)
								rem = m_Length + 2 * lp;

							// A remainder longer than a cut bar is taken as one more full bar. For
							// example, a length of 10800 gives num 1 and rem 6300, which exceeds
							// 6000. So num becomes 2 and rem becomes 2 × 500 = 1000.
							if (rem > ab)
							{
								num = num + 1;
								if (rem > ab + lp)
								{
									rem = m_Length - num * (ab - lp) + 2 * lp;
								}
								else
								{
									rem = 2 * lp;
								}
							}

							// Unit mode replaces the lapped count with plain division by
							// UnitMaxLength, with no laps. For example, 10000 / 4000 gives 2 bars
							// and a 2000 remainder. Joints are then listed separately below.
							if (UseUnit)
							{
								ab = UnitMaxLength;
								num = (int)(m_Length / UnitMaxLength);
								rem = m_Length - num * UnitMaxLength;
								if (num == 0)
									rem = m_Length;
							}

							int n = 1;
							// A non-numeric count prefix means 1. A numeric but non-integer prefix
							// such as "2.5" makes Convert.ToInt32 throw, and that error is wrapped
							// below.
							if (Microsoft.VisualBasic.Information.IsNumeric(sa[0]))
								n = Convert.ToInt32(sa[0]);

							// Lengths are passed in metres. The remainder piece is added only when
							// rem is above zero. Full bars are counted per bar line, as n × num.
							Parts foot1 = new Parts("基礎梁筋", sa[1], rem / 1000, n);
							if (rem > 0)
								partsList.Add(foot1);
							if (num > 0)
							{
								foot1 = new Parts("基礎梁筋", sa[1], ab / 1000, n * num);
								partsList.Add(foot1);
							}
							// In unit mode with jointing on, one joint bar of GetSJointLength is
							// listed for each full unit bar.
							if (UseUnit && JointMainBar)
							{
								float sj = GetSJointLength(sa[1]);
								foot1 = new Parts("継手筋", sa[1], sj / 1000, n * num);
								partsList.Add(foot1);
							}
						}
					}
				}
				// The lower main bars follow exactly the same parsing and counting as the upper
				// ones.
				if (m_LowerMainBar != string.Empty)
				{ // 大梁下筋
					string[] value = m_LowerMainBar.Split(',');
					if (m_LowerMainBar.IndexOf("+") != -1)
						value = m_LowerMainBar.Split('+');
					for (int i = 0; i < value.Length; i++)
					{
						string[] sa = value[i].Split('-');
						if (sa.Length == 2)
						{
							float ab = GetCutLength(sa[1]);
							float lp = GetLapLength(sa[1]);
							if (!JointMainBar)
								lp = 0;

							//残り長さとラップを考慮した本数を求める
							int num = (int)(m_Length / (ab - lp));
							float rem = m_Length - num * (ab - lp) + 2 * lp;
							if (num == 0)
								rem = m_Length + 2 * lp;

							if (rem > ab)
							{
								num = num + 1;
								if (rem > ab + lp)
								{
									rem = m_Length - num * (ab - lp) + 2 * lp;
								}
								else
								{
									rem = 2 * lp;
								}
							}

							if (UseUnit)
							{
								ab = UnitMaxLength;
								num = (int)(m_Length / UnitMaxLength);
								rem = m_Length - num * UnitMaxLength;
								if (num == 0)
									rem = m_Length;
							}

							int n = 1;
							if (Microsoft.VisualBasic.Information.IsNumeric(sa[0]))
								n = Convert.ToInt32(sa[0]);

							Parts foot1 = new Parts("基礎梁筋", sa[1], rem / 1000, n);
							if (rem > 0)
								partsList.Add(foot1);
							if (num > 0)
							{
								foot1 = new Parts("基礎梁筋", sa[1], ab / 1000, n * num);
								partsList.Add(foot1);
							}

							if (UseUnit && JointMainBar)
							{
								float sj = GetSJointLength(sa[1]);
								foot1 = new Parts("継手筋", sa[1], sj / 1000, n * num);
								partsList.Add(foot1);
							}
						}
					}
				}
				if (m_MidBar != string.Empty)
				{
					string tmpMidBar = m_MidBar;
					// A mid bar given without a count, such as "D13", becomes "1-D13". Its laps
					// depend on JointMidBar.
					if (tmpMidBar.IndexOf("-") == -1)
						tmpMidBar = "1-" + tmpMidBar;
					string[] sa = tmpMidBar.Split('-');
					if (sa.Length == 2)
					{
						float ab = GetCutLength(sa[1]);
						float lp = GetLapLength(sa[1]);
						if (!JointMidBar)
							lp = 0;

						//残り長さとラップを考慮した本数を求める
						int num = (int)(m_Length / (ab - lp));
						float rem = m_Length - num * (ab - lp) + 2 * lp;
						if (num == 0)
							rem = m_Length + 2 * lp;

						if (rem > ab)
						{
							num = num + 1;
							if (rem > ab + lp)
							{
								rem = m_Length - num * (ab - lp) + 2 * lp;
							}
							else
							{
								rem = 2 * lp;
							}
						}

						if (UseUnit)
						{
							ab = UnitMaxLength;
							num = (int)(m_Length / UnitMaxLength);
							rem = m_Length - num * UnitMaxLength;
							if (num == 0)
								rem = m_Length;
						}

						int n = 1;
						if (Microsoft.VisualBasic.Information.IsNumeric(sa[0]))
							n = Convert.ToInt32(sa[0]);

						Parts foot1 = new Parts("基礎梁筋", sa[1], rem / 1000, n);
						if (rem > 0)
							partsList.Add(foot1);
						if (num > 0)
						{
							foot1 = new Parts("基礎梁筋", sa[1], ab / 1000, n * num);
							partsList.Add(foot1);
						}

						if (UseUnit && JointMidBar)
						{
							float sj = GetSJointLength(sa[1]);
							foot1 = new Parts("継手筋", sa[1], sj / 1000, n * num);
							partsList.Add(foot1);
						}

					}
				}
				if (m_TransmitBar != string.Empty)
				{
					// The transmit bar must carry an explicit "count-bar" form. It is not split on
					// ',' or '+'.
					string[] sa = m_TransmitBar.Split('-');
					if (sa.Length == 2)
					{
						float ab = GetCutLength(sa[1]);
						float lp = GetLapLength(sa[1]);
						if (!JointTransmitBar)
							lp = 0;

						//残り長さとラップを考慮した本数を求める
						int num = (int)(m_Length / (ab - lp));
						float rem = m_Length - num * (ab - lp) + 2 * lp;
						if (num == 0)
							rem = m_Length + 2 * lp;

						if (rem > ab)
						{
							num = num + 1;
							if (rem > ab + lp)
							{
								rem = m_Length - num * (ab - lp) + 2 * lp;
							}
							else
							{
								rem = 2 * lp;
							}
						}

						if (UseUnit)
						{
							ab = UnitMaxLength;
							num = (int)(m_Length / UnitMaxLength);
							rem = m_Length - num * UnitMaxLength;
							if (num == 0)
								rem = m_Length;
						}

						int n = 1;
						if (Microsoft.VisualBasic.Information.IsNumeric(sa[0]))
							n = Convert.ToInt32(sa[0]);

						Parts foot1 = new Parts("基礎梁筋", sa[1], rem / 1000, n);
						if (rem > 0)
							partsList.Add(foot1);
						if (num > 0)
						{
							foot1 = new Parts("基礎梁筋", sa[1], ab / 1000, n * num);
							partsList.Add(foot1);
						}

						if (UseUnit && JointTransmitBar)
						{
							float sj = GetSJointLength(sa[1]);
							foot1 = new Parts("継手筋", sa[1], sj / 1000, n * num);
							partsList.Add(foot1);
						}
					}
				}
				if (m_Stirrup != string.Empty)
				{
					// Stirrups are written "bar@pitch". A missing or non-numeric pitch falls back
					// to StirrupPitchMax. The count includes both ends: for example, 5000 / 200
					// gives 25, plus 1 makes 26.
					string[] sa = m_Stirrup.Split('@');
					if (sa.Length == 2)
					{
						float pitch = StirrupPitchMax;
						if (Microsoft.VisualBasic.Information.IsNumeric(sa[1]))
							pitch = Convert.ToSingle(sa[1]);

						int num = (int)(m_Length / pitch) + 1;
						Parts foot1 = new Parts("基礎梁筋", sa[0], m_StirrupLength / 1000, num);
						partsList.Add(foot1);
					}
				}
				if (m_BaseBar != string.Empty)
				{
					// Slab bars use the same "bar@pitch" rule, with BaseBarPitchMax as the
					// fallback and m_BaseBarLength as the piece length.
					string[] sa = m_BaseBar.Split('@');
					if (sa.Length == 2)
					{
						float pitch = BaseBarPitchMax;
						if (Microsoft.VisualBasic.Information.IsNumeric(sa[1]))
							pitch = Convert.ToSingle(sa[1]);

						int num = (int)(m_Length / pitch) + 1;
						Parts foot1 = new Parts("基礎梁筋", sa[0], m_BaseBarLength / 1000, num);
						partsList.Add(foot1);
					}
				}
				return partsList;
			}
			catch (Exception ex)
			{
				// Only the message is carried over, with the class name and method appended. The
				// original exception is not passed on as the inner exception.
				throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetParts)");
			}
		}
	}
}
