/*
 * Builds the drawing pieces and calculation text for one footing. The GetLinearBar_ methods each
 * return an ArrayList of LineObject and ArcObject pieces for a bar, placed from the instance's
 * dimension and cover fields and labelled with the bar text before "@". The Trace methods rebuild
 * a load or inertia formula as a readable string with the numbers substituted. Weight, Wd and
 * IxySum supply the printed results rather than the terms the strings show, so a trace only
 * matches when those members agree with the same fields. Any exception in the bar builders is
 * rethrown as an ApplicationException carrying only the original message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
	public partial class Footing : IDisposable
	{
		/// <summary>
		/// Builds the stirrup outline as lines and arcs. With a hook there are five pieces: a
		/// vertical leg at x = -fR, a 45° leg leaving the bottom bend, a 40-long leg dropping from
		/// the top bend, and two bends joining them. Without a hook there are three pieces: the
		/// vertical leg, the 45° leg and the bottom bend.
		/// </summary>
		public ArrayList GetLinearBar_R()
		{
			try
			{
				ArrayList arrList = new ArrayList();
				// Keeps only the part of m_Stirrup before the first "@", or the whole string if
				// there is none, and uses it as the label for every piece.
				string psStirrup = m_Stirrup;
				int nAt = psStirrup.IndexOf("@");
				if(nAt != -1) psStirrup = psStirrup.Substring(0, nAt);				// Bar Dia Extract
				// Bend radius shared by both arcs and by the x = ±20 positions of the legs. Those
				// legs are tangent to the arcs only while fR stays 20.
				float fR = 20.0f;

				if(m_HasStirrupHook)
				{
					PointF pt1 = new PointF(-fR, -m_h2 + m_cb1);
					PointF pt2 = new PointF(-fR, m_h1 - m_ct1);
					// fR/√2 ≈ 14.14 for fR = 20, so pt3 = (14.14, y - 14.14) is the 315° point of
					// a radius-20 circle centred at (0, y). This is where the bottom arc ends and
					// the 45° leg starts.
					float fLenR = fR / (float)Math.Sqrt(2.0);
					PointF pt3 = new PointF(fLenR, -m_h2 + m_cb1 - fLenR);
					PointF pt4 = new PointF(pt3.X + 100, pt3.Y + 100);
					LineObject l1 = new LineObject(pt3, pt4);
					// pt4 is only a second point fixing the 45° direction (+100, +100). The leg
					// then runs up to height -m_h2 + m_h3 + 60, and l1 supplies the x at that
					// height. With slope 1, that x is pt3.X + (fY1 - pt3.Y).
					float fY1 = -m_h2 + m_h3 + 60.0f;
					float fX1 = l1.GetX(fY1, true);
					PointF pt5 = new PointF(fX1, fY1);
					// pt7 is the 0° point of the top arc centred at pt9, and pt6 is 40 below it,
					// giving a short leg that hangs inside the top bend.
					PointF pt6 = new PointF(20, m_h1 - m_ct1 - 40);
					PointF pt7 = new PointF(20, m_h1 - m_ct1);
					PointF pt8 = new PointF(0, -m_h2 + m_cb1);
					PointF pt9 = new PointF(0, m_h1 - m_ct1);

					if(IsLowerDual)
					{
						// With a doubled lower layer, the bottom bend level uses m_cb2 minus half
						// the dual pitch instead of m_cb1. For example, m_cb2 = 100 and pitch = 50
						// give f = 75, so the bend sits at -m_h2 + 75. Every point derived from
						// that level, including the 45° leg and its end, is recomputed.
						float f = m_cb2 - m_DualMainBarPitch/2.0f;
						pt1 = new PointF(-fR, -m_h2 + f);
						pt3 = new PointF(fLenR, -m_h2 + f - fLenR);
						pt4 = new PointF(pt3.X + 100, pt3.Y + 100);
						l1 = new LineObject(pt3, pt4);
						fY1 = -m_h2 + m_h3 + 60.0f;
						fX1 = l1.GetX(fY1, true);
						pt5 = new PointF(fX1, fY1);
						pt8 = new PointF(0, -m_h2 + f);
					}

					// With a doubled upper layer, the top level becomes m_h1 - (m_ct2 - pitch/2).
					// All four top points move together, so R1, R3 and the top arc stay connected.
					if(IsUpperDual)
					{
						float f = m_ct2 - m_DualMainBarPitch / 2.0f;
						pt2 = new PointF(-fR, m_h1 - f);
						pt6 = new PointF(20, m_h1 - f - 40);
						pt7 = new PointF(20, m_h1 - f);
						pt9 = new PointF(0, m_h1 - f);
					}

					// The vertical leg from bottom level to top level at x = -fR has no close
					// flags. Its ends meet the arcs at their 180° points.
					LineObject line = new LineObject(pt1, pt2, psStirrup);							// Stirrup R1
					arrList.Add(line);
					LineObject line2 = new LineObject(pt3, pt5, psStirrup);							// Stirrup R2
					line2.Info.Set("EndClose", true);
					arrList.Add(line2);
					LineObject line3 = new LineObject(pt6, pt7, psStirrup);							// Stirrup R3
					line3.Info.Set("StartClose", true);
					arrList.Add(line3);
					// The bottom arc runs from 180°, which is pt1 at (-fR, y), to 315°, which is
					// pt3. It therefore joins the vertical leg to the 45° leg.
					ArcObject arc = new ArcObject(pt8, fR, 180f, 315f, psStirrup);					// Stirrup R4
					arrList.Add(arc);
					// The top arc runs from 0°, which is pt7 at (20, top), to 180°, which is pt2
					// at (-20, top), bridging the short leg and the vertical leg.
					ArcObject arc2 = new ArcObject(pt9, fR, 0f, 180f, psStirrup);					// Stirrup R5
					arrList.Add(arc2);
				}
				else
				{
					// The unhooked form keeps the same bottom bend and 45° leg but has no top arc.
					PointF pt1 = new PointF(-fR, -m_h2 + m_cb1);
					float fLenR = fR / (float)Math.Sqrt(2.0);
					PointF pt2 = new PointF(fLenR, -m_h2 + m_cb1 - fLenR);
					PointF pt3 = new PointF(pt2.X + 100, pt2.Y + 100);
					LineObject l1 = new LineObject(pt2, pt3);
					float fY1 = -m_h2 + m_h3 + 60.0f;
					float fX1 = l1.GetX(fY1, true);
					PointF pt5 = new PointF(fX1, fY1);
					PointF pt6 = new PointF(0, -m_h2 + m_cb1);

					if(IsLowerDual)
					{
						float f = m_cb2 - m_DualMainBarPitch/2.0f;
						pt1 = new PointF(-fR, -m_h2 + f);
						pt2 = new PointF(fLenR, -m_h2 + f - fLenR);
						pt3 = new PointF(pt2.X + 100, pt2.Y + 100);
						l1 = new LineObject(pt2, pt3);
						fY1 = -m_h2 + m_h3 + 60.0f;
						fX1 = l1.GetX(fY1, true);
						pt5 = new PointF(fX1, fY1);
						pt6 = new PointF(0, -m_h2 + f);
					}

					// The vertical leg runs fR above the top level here, to the height the top
					// bend would have reached. Its end is flagged EndClose instead.
					PointF pt7 = new PointF(-fR, m_h1 - m_ct1 + fR);

					if(IsUpperDual)
					{
						float f = m_ct2 - m_DualMainBarPitch / 2.0f;
						pt7 = new PointF(-fR, m_h1 - f + fR);
					}

					LineObject line = new LineObject(pt1, pt7, psStirrup);							// Stirrup R1
					line.Info.Set("EndClose", true);
					arrList.Add(line);
					LineObject line2 = new LineObject(pt2, pt5, psStirrup);							// Stirrup R2
					line2.Info.Set("EndClose", true);
					arrList.Add(line2);
					ArcObject arc = new ArcObject(pt6, fR, 180f, 315f, psStirrup);					// Stirrup R3
					arrList.Add(arc);
				}

				return arrList;
			}
			catch(Exception e)
			{
				// Only the message survives. The inner exception and its stack are not attached.
				throw new ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// Produces exactly the same stirrup pieces, points and flags as GetLinearBar_R from the
		/// same fields. A change to one shape is not reflected in the other.
		/// </summary>
		public ArrayList GetLinearBar_S()
		{
			try
			{
				ArrayList arrList = new ArrayList();
				string psStirrup = m_Stirrup;
				int nAt = psStirrup.IndexOf("@");
				if(nAt != -1) psStirrup = psStirrup.Substring(0, nAt);				// Bar Dia Extract
				float fR = 20.0f;

				if(m_HasStirrupHook)
				{
					PointF pt1 = new PointF(-fR, -m_h2 + m_cb1);
					PointF pt2 = new PointF(-fR, m_h1 - m_ct1);
					float fLenR = fR / (float)Math.Sqrt(2.0);
					PointF pt3 = new PointF(fLenR, -m_h2 + m_cb1 - fLenR);
					PointF pt4 = new PointF(pt3.X + 100, pt3.Y + 100);
					LineObject l1 = new LineObject(pt3, pt4);
					float fY1 = -m_h2 + m_h3 + 60.0f;
					float fX1 = l1.GetX(fY1, true);
					PointF pt5 = new PointF(fX1, fY1);
					PointF pt6 = new PointF(20, m_h1 - m_ct1 - 40);
					PointF pt7 = new PointF(20, m_h1 - m_ct1);
					PointF pt8 = new PointF(0, -m_h2 + m_cb1);
					PointF pt9 = new PointF(0, m_h1 - m_ct1);

					if(IsLowerDual)
					{
						float f = m_cb2 - m_DualMainBarPitch/2.0f;
						pt1 = new PointF(-fR, -m_h2 + f);
						pt3 = new PointF(fLenR, -m_h2 + f - fLenR);
						pt4 = new PointF(pt3.X + 100, pt3.Y + 100);
						l1 = new LineObject(pt3, pt4);
						fY1 = -m_h2 + m_h3 + 60.0f;
						fX1 = l1.GetX(fY1, true);
						pt5 = new PointF(fX1, fY1);
						pt8 = new PointF(0, -m_h2 + f);
					}

					if(IsUpperDual)
					{
						float f = m_ct2 - m_DualMainBarPitch / 2.0f;
						pt2 = new PointF(-fR, m_h1 - f);
						pt6 = new PointF(20, m_h1 - f - 40);
						pt7 = new PointF(20, m_h1 - f);
						pt9 = new PointF(0, m_h1 - f);
					}

					LineObject line = new LineObject(pt1, pt2, psStirrup);							// Stirrup R1
					arrList.Add(line);
					LineObject line2 = new LineObject(pt3, pt5, psStirrup);							// Stirrup R2
					line2.Info.Set("EndClose", true);
					arrList.Add(line2);
					LineObject line3 = new LineObject(pt6, pt7, psStirrup);							// Stirrup R3
					line3.Info.Set("StartClose", true);
					arrList.Add(line3);
					ArcObject arc = new ArcObject(pt8, fR, 180f, 315.0f, psStirrup);				// Stirrup R4
					arrList.Add(arc);
					ArcObject arc2 = new ArcObject(pt9, fR, 0f, 180f, psStirrup);					// Stirrup R5
					arrList.Add(arc2);
				}
				else
				{
					PointF pt1 = new PointF(-fR, -m_h2 + m_cb1);
					float fLenR = fR / (float)Math.Sqrt(2.0);
					PointF pt2 = new PointF(fLenR, -m_h2 + m_cb1 - fLenR);
					PointF pt3 = new PointF(pt2.X + 100, pt2.Y + 100);
					LineObject l1 = new LineObject(pt2, pt3);
					float fY1 = -m_h2 + m_h3 + 60.0f;
					float fX1 = l1.GetX(fY1, true);
					PointF pt5 = new PointF(fX1, fY1);
					PointF pt6 = new PointF(0, -m_h2 + m_cb1);

					if(IsLowerDual)
					{
						float f = m_cb2 - m_DualMainBarPitch/2.0f;
						pt1 = new PointF(-fR, -m_h2 + f);
						pt2 = new PointF(fLenR, -m_h2 + f - fLenR);
						pt3 = new PointF(pt2.X + 100, pt2.Y + 100);
						l1 = new LineObject(pt2, pt3);
						fY1 = -m_h2 + m_h3 + 60.0f;
						fX1 = l1.GetX(fY1, true);
						pt5 = new PointF(fX1, fY1);
						pt6 = new PointF(0, -m_h2 + f);
					}

					PointF pt7 = new PointF(-fR, m_h1 - m_ct1 + fR);

					if(IsUpperDual)
					{
						float f = m_ct2 - m_DualMainBarPitch / 2.0f;
						pt7 = new PointF(-fR, m_h1 - f + fR);
					}

					LineObject line = new LineObject(pt1, pt7, psStirrup);							// Stirrup R1
					line.Info.Set("EndClose", true);
					arrList.Add(line);
					LineObject line2 = new LineObject(pt2, pt5, psStirrup);							// Stirrup R2
					line2.Info.Set("EndClose", true);
					arrList.Add(line2);
					ArcObject arc = new ArcObject(pt6, fR, 180f, 315f, psStirrup);					// Stirrup R3
					arrList.Add(arc);
				}

				return arrList;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// Returns a new empty list. The same holds for GetLinearBar_V, _W and _X, so callers get
		/// no pieces from them.
		/// </summary>
		public ArrayList GetLinearBar_U()
		{
			try
			{
				ArrayList arrList = new ArrayList();
				return arrList;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}

		public ArrayList GetLinearBar_V()
		{
			try
			{
				ArrayList arrList = new ArrayList();
				return arrList;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}

		public ArrayList GetLinearBar_W()
		{
			try
			{
				ArrayList arrList = new ArrayList();
				return arrList;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}

		public ArrayList GetLinearBar_X()
		{
			try
			{
				ArrayList arrList = new ArrayList();
				return arrList;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// Builds the base bar along the bottom at height -m_h2 + m_cb1 ± 20 from m_BaseBar's text
		/// before "@". With a hook it is a straight run, two 40-long return legs above it, and two
		/// semicircular end bends. Without a hook it is a single run with both ends flagged closed.
		/// </summary>
		public ArrayList GetLinearBar_Y()
		{
			try
			{
				ArrayList arrList = new ArrayList();
				string psBaseBar = m_BaseBar;
				int nAt = psBaseBar.IndexOf("@");
				if(nAt != -1) psBaseBar = psBaseBar.Substring(0, nAt);				// Bar Dia Extract

				if(m_HasBaseBarHook)
				{
					// Radius of the end bends. The hooked bar is inset by m_kl + 5 + h from each
					// edge, so the bend's outer side lands 5 inside the unhooked bar's m_kl inset.
					float h = 20.0f;
					// The default shape centres the bar on x = 0. With m_B = 2000 and m_kl = 50,
					// the hooked run spans -925 to 925, while the unhooked run spans -950 to 950.
					PointF pt1 = new PointF(-m_B/2.0f + (m_kl + 5 + h), -m_h2 + m_cb1 - 20);
					PointF pt2 = new PointF( m_B/2.0f - (m_kl + 5 + h), -m_h2 + m_cb1 - 20);
					PointF pt3 = new PointF(-m_B/2.0f + (m_kl + 5 + h), -m_h2 + m_cb1 + 20);
					PointF pt4 = new PointF(-m_B/2.0f + (m_kl + 5 + h) + 40, -m_h2 + m_cb1 + 20);
					PointF pt5 = new PointF( m_B/2.0f - (m_kl + 5 + h) - 40, -m_h2 + m_cb1 + 20);
					PointF pt6 = new PointF( m_B/2.0f - (m_kl + 5 + h), -m_h2 + m_cb1 + 20);
					PointF pt7 = new PointF(-m_B/2.0f + (m_kl + 5 + h), -m_h2 + m_cb1);
					PointF pt8 = new PointF( m_B/2.0f - (m_kl + 5 + h), -m_h2 + m_cb1);

					// These shapes start the bar at -m_b/2 and run it a full m_B to the right, so
					// it is not centred.
					if(m_Shape == FootingShapeEnum.NunoL || m_Shape == FootingShapeEnum.NunoL_W)
					{
						pt1 = new PointF(-m_b/2.0f + (m_kl + 5 + h), -m_h2 + m_cb1 - 20);
						pt2 = new PointF(-m_b/2.0f + m_B - (m_kl + 5 + h), -m_h2 + m_cb1 - 20);
						pt3 = new PointF(-m_b/2.0f + (m_kl + 5 + h), -m_h2 + m_cb1 + 20);
						pt4 = new PointF(-m_b/2.0f + (m_kl + 5 + h) + 40, -m_h2 + m_cb1 + 20);
						pt5 = new PointF(-m_b/2.0f + m_B - (m_kl + 5 + h) - 40, -m_h2 + m_cb1 + 20);
						pt6 = new PointF(-m_b/2.0f + m_B - (m_kl + 5 + h), -m_h2 + m_cb1 + 20);
						pt7 = new PointF(-m_b/2.0f + (m_kl + 5 + h), -m_h2 + m_cb1);
						pt8 = new PointF(-m_b/2.0f + m_B - (m_kl + 5 + h), -m_h2 + m_cb1);
					}
					else if(m_Shape == FootingShapeEnum.NunoTiH || m_Shape == FootingShapeEnum.NunoTiH_W)
					{
						// These shapes shift the start further left by m_Bs, then span m_B as
						// above.
						pt1 = new PointF(-m_b/2.0f - m_Bs + (m_kl + 5 + h), -m_h2 + m_cb1 - 20);
						pt2 = new PointF(-m_b/2.0f - m_Bs + m_B - (m_kl + 5 + h), -m_h2 + m_cb1 - 20);
						pt3 = new PointF(-m_b/2.0f - m_Bs + (m_kl + 5 + h), -m_h2 + m_cb1 + 20);
						pt4 = new PointF(-m_b/2.0f - m_Bs + (m_kl + 5 + h) + 40, -m_h2 + m_cb1 + 20);
						pt5 = new PointF(-m_b/2.0f - m_Bs + m_B - (m_kl + 5 + h) - 40, -m_h2 + m_cb1 + 20);
						pt6 = new PointF(-m_b/2.0f - m_Bs + m_B - (m_kl + 5 + h), -m_h2 + m_cb1 + 20);
						pt7 = new PointF(-m_b/2.0f - m_Bs + (m_kl + 5 + h), -m_h2 + m_cb1);
						pt8 = new PointF(-m_b/2.0f - m_Bs + m_B - (m_kl + 5 + h), -m_h2 + m_cb1);
					}

					LineObject line = new LineObject(pt1, pt2, psBaseBar);							// R1
					arrList.Add(line);
					LineObject line2 = new LineObject(pt3, pt4, psBaseBar);							// R2
					line2.Info.Set("EndClose", true);
					arrList.Add(line2);
					LineObject line3 = new LineObject(pt5, pt6, psBaseBar);							// R3
					line3.Info.Set("StartClose", true);
					arrList.Add(line3);
					// The semicircle centred on pt7 from 90° to 270° runs from pt3 (20 above)
					// round the left side to pt1 (20 below), joining the return leg to the run.
					ArcObject arc = new ArcObject(pt7, h, 90f, 270f, psBaseBar);					// R4
					arrList.Add(arc);
					// The arc from 270° to 90° closes the right end, from pt2 up to pt6, through
					// 0°.
					ArcObject arc2 = new ArcObject(pt8, h, 270f, 90f, psBaseBar);					// R5
					arrList.Add(arc2);
				}
				else
				{
					// Same shape-dependent start and span as the hooked case, but inset only m_kl
					// and with no bends.
					PointF pt1 = new PointF(-m_B/2.0f + m_kl, -m_h2 + m_cb1 - 20);
					PointF pt2 = new PointF( m_B/2.0f - m_kl, -m_h2 + m_cb1 - 20);

					if(m_Shape == FootingShapeEnum.NunoL || m_Shape == FootingShapeEnum.NunoL_W)
					{
						pt1 = new PointF(-m_b/2.0f + m_kl, -m_h2 + m_cb1 - 20);
						pt2 = new PointF(-m_b/2.0f + m_B - m_kl, -m_h2 + m_cb1 - 20);
					}
					else if(m_Shape == FootingShapeEnum.NunoTiH || m_Shape == FootingShapeEnum.NunoTiH_W)
					{
						pt1 = new PointF(-m_b/2.0f - m_Bs + m_kl, -m_h2 + m_cb1 - 20);
						pt2 = new PointF(-m_b/2.0f - m_Bs + m_B - m_kl, -m_h2 + m_cb1 - 20);
					}

					LineObject line = new LineObject(pt1, pt2, psBaseBar);							// R1
					line.Info.Set("StartClose", true);
					line.Info.Set("EndClose", true);
					arrList.Add(line);
				}

				return arrList;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}

		#region TraceCalc
		/////////////////////
		public string TraceWfu()
		{ // 노출 구간의 콘크리트 자중 추적(Sgc * V)
			// Each branch converts the dimensions by /1000 before use. Only the final weights are
			// rounded to three decimals, while the inputs print with default ToString. A shape
			// matching no branch returns an empty string.
			StringBuilder sb = new StringBuilder();

			// Concrete is stem b×h, with h excluding t, plus slab B×t. Soil is the trapezoid of
			// width B - b between heights So and Si. For example, SgRc 24, b 0.4, h 1.5, B 2, t
			// 0.5, SgSoil 18, So 1, Si 1.2 gives 38.400 + 31.680 = 70.080 (kN/m).
			if(m_Shape == FootingShapeEnum.NunoTi || m_Shape == FootingShapeEnum.NunoTi_W)
			{
				float b = m_b / 1000.0f;
				float h = (m_h1 + m_h2 - m_t) / 1000.0f;
				float B = m_B / 1000.0f;
				float t = m_t / 1000.0f;
				float s1 = So / 1000.0f;
				float s2 = Si / 1000.0f;
				float WcA = m_SgRc * (b * h + B * t);							// 콘크리트 중량(kN/m)
				float WsA = m_SgSoil * (B - b) * (s1 + s2) / 2.0f;			// 토사 중량(kN/m)

				sb.Append(m_SgRc.ToString() + " x (" + b.ToString() + " x " + h.ToString() + " + ");
				sb.Append(B.ToString() + " x " + t.ToString() + ") + ");
				sb.Append(m_SgSoil.ToString() + " x " + (B - b).ToString() + " x (" + s1.ToString() + " + " + s2.ToString() + ") / 2 = ");
				sb.Append(WcA.ToString("0.000") + " + " + WsA.ToString("0.000") + " = " + (WcA + WsA).ToString("0.000") + " (kN/m)\r\n");
			}
			else if(m_Shape == FootingShapeEnum.NunoTn)
			{
				// Slab only, with soil as a full-width rectangle at height Si and no stem term.
				float B = m_B / 1000.0f;
				float t = m_t / 1000.0f;
				float s2 = Si / 1000.0f;
				float WcA = m_SgRc * B * t;									// 콘크리트 중량(kN/m)
				float WsA = m_SgSoil * B * s2;								// 토사 중량(kN/m)

				sb.Append(m_SgRc.ToString() + " x " + B.ToString() + " x " + t.ToString() + " + ");
				sb.Append(m_SgSoil.ToString() + " x " + B.ToString() + " x " + s2.ToString() + " = ");
				sb.Append(WcA.ToString("0.000") + " + " + WsA.ToString("0.000") + " = " + (WcA + WsA).ToString("0.000") + " (kN/m)\r\n");
			}
			else if(m_Shape == FootingShapeEnum.NunoL || m_Shape == FootingShapeEnum.NunoL_W)
			{
				// Like the first branch, but the soil over B - b is a rectangle at height Si
				// alone.
				float b = m_b / 1000.0f;
				float h = (m_h1 + m_h2 - m_t) / 1000.0f;
				float B = m_B / 1000.0f;
				float t = m_t / 1000.0f;
				float s2 = Si / 1000.0f;
				float WcA = m_SgRc * (b * h + B * t);							// 콘크리트 중량(kN/m)
				float WsA = m_SgSoil * (B - b) * s2;							// 토사 중량(kN/m)

				sb.Append(m_SgRc.ToString() + " x (" + b.ToString() + " x " + h.ToString() + " + ");
				sb.Append(B.ToString() + " x " + t.ToString() + ") + ");
				sb.Append(m_SgSoil.ToString() + " x " + (B - b).ToString() + " x " + s2.ToString() + " = ");
				sb.Append(WcA.ToString("0.000") + " + " + WsA.ToString("0.000") + " = " + (WcA + WsA).ToString("0.000") + " (kN/m)\r\n");
			}
			else if(m_Shape == FootingShapeEnum.BetaL || m_Shape == FootingShapeEnum.BetaLn || m_Shape == FootingShapeEnum.BetaL_W)
			{
				// A nonzero m_h3 adds a trapezoid of parallel sides B3 = m_B1 + m_B2 and B4 = m_B1
				// over height m_h3. It subtracts half of b1×t. When m_h3 is zero, that trapezoid
				// term drops out entirely.
				if(m_h3 != 0)
				{
					float b1 = m_b / 1000.0f;
					float t1 = (m_h1 + m_h2 - m_h3) / 1000.0f;
					float B3 = (m_B1 + m_B2) / 1000.0f;
					float B4 = m_B1 / 1000.0f;
					float h = m_h3 / 1000.0f;
					float t = m_t / 1000.0f;
					float WcA = m_SgRc * (b1 * t1 + (B3 + B4) * h / 2.0f - b1 * t / 2.0f);// 콘크리트 중량(kN/m)

					sb.Append(m_SgRc.ToString() + " x (" + b1.ToString() + " x " + t1.ToString() + " + ");
					sb.Append("(" + B3.ToString() + " + " + B4.ToString() + ") x " + h.ToString() + " / 2 - ");
					sb.Append(b1.ToString() + " x " + t.ToString() + " / 2) = ");
					sb.Append(WcA.ToString("0.000") + " (kN/m)\r\n");
				}
				else
				{
					float b1 = m_b / 1000.0f;
					float t1 = (m_h1 + m_h2) / 1000.0f;
					float tw = m_t / 1000.0f;
					float WcA = m_SgRc * (b1 * t1 - b1 * tw / 2.0f);								// 콘크리트 중량(kN/m)

					sb.Append(m_SgRc.ToString() + " x (" + b1.ToString() + " x " + t1.ToString() + " - ");
					sb.Append(b1.ToString() + " x " + tw.ToString() + " / 2) = ");
					sb.Append(WcA.ToString("0.000") + " (kN/m)\r\n");
				}
			}
			else if(m_Shape == FootingShapeEnum.BetaI || m_Shape == FootingShapeEnum.BetaId || m_Shape == FootingShapeEnum.BetaIn || m_Shape == FootingShapeEnum.BetaI_W)
			{
				// Differs from the previous group in two places: the wider side counts m_B2 twice,
				// and the full b1×t is subtracted rather than half of it.
				if(m_h3 != 0)
				{
					float b1 = m_b / 1000.0f;
					float t1 = (m_h1 + m_h2 - m_h3) / 1000.0f;
					float B3 = (m_B1 + 2 * m_B2) / 1000.0f;
					float B4 = m_B1 / 1000.0f;
					float h = m_h3 / 1000.0f;
					float t = m_t / 1000.0f;
					float WcA = m_SgRc * (b1 * t1 + (B3 + B4) * h / 2.0f - b1 * t);// 콘크리트 중량(kN/m)

					sb.Append(m_SgRc.ToString() + " x (" + b1.ToString() + " x " + t1.ToString() + " + ");
					sb.Append("(" + B3.ToString() + " + " + B4.ToString() + ") x " + h.ToString() + " / 2 - ");
					sb.Append(b1.ToString() + " x " + t.ToString() + ") = ");
					sb.Append(WcA.ToString("0.000") + " (kN/m)\r\n");
				}
				else
				{
					float b1 = m_b / 1000.0f;
					float t1 = (m_h1 + m_h2) / 1000.0f;
					float tw = m_t / 1000.0f;
					float WcA = m_SgRc * (b1 * t1 - b1 * tw);										// 콘크리트 중량(kN/m)

					sb.Append(m_SgRc.ToString() + " x (" + b1.ToString() + " x " + t1.ToString() + " - ");
					sb.Append(b1.ToString() + " x " + tw.ToString() + ") = ");
					sb.Append(WcA.ToString("0.000") + " (kN/m)\r\n");
				}
			}
			else if(m_Shape == FootingShapeEnum.BetaLi || m_Shape == FootingShapeEnum.BetaLi_W)
			{
				// Uses m_B1 as the full-height width with no stem width. A nonzero m_h3 adds the
				// triangle m_B2×m_h3/2, and half of B4×t is subtracted.
				if(m_h3 != 0)
				{
					float B4 = m_B1 / 1000.0f;
					float t1 = (m_h1 + m_h2) / 1000.0f;
					float B5 = m_B2 / 1000.0f;
					float h = m_h3 / 1000.0f;
					float t = m_t / 1000.0f;
					float WcA = m_SgRc * (B4 * t1 + B5 * h / 2.0f - B4 * t / 2.0f);				// 콘크리트 중량(kN/m)

					sb.Append(m_SgRc.ToString() + " x (" + B4.ToString() + " x " + t1.ToString() + " + ");
					sb.Append(B5.ToString() + " x " + h.ToString() + " / 2 - ");
					sb.Append(B4.ToString() + " x " + t.ToString() + " / 2) = ");
					sb.Append(WcA.ToString("0.000") + " (kN/m)\r\n");
				}
				else
				{
					float B4 = m_B1 / 1000.0f;
					float t1 = (m_h1 + m_h2) / 1000.0f;
					float tw = m_t / 1000.0f;
					float WcA = m_SgRc * (B4 * t1 - B4 * tw / 2.0f);								// 콘크리트 중량(kN/m)

					sb.Append(m_SgRc.ToString() + " x (" + B4.ToString() + " x " + t1.ToString() + " - ");
					sb.Append(B4.ToString() + " x " + tw.ToString() + " / 2) = ");
					sb.Append(WcA.ToString("0.000") + " (kN/m)\r\n");
				}
			}
			else if(m_Shape == FootingShapeEnum.BetaIi || m_Shape == FootingShapeEnum.BetaIi_W)
			{
				// Same layout as the previous group, but with a full rectangle m_B2×m_h3 and the
				// full B4×t subtracted.
				if(m_h3 != 0)
				{
					float B4 = m_B1 / 1000.0f;
					float t1 = (m_h1 + m_h2) / 1000.0f;
					float B5 = m_B2 / 1000.0f;
					float h = m_h3 / 1000.0f;
					float t = m_t / 1000.0f;
					float WcA = m_SgRc * (B4 * t1 + B5 * h - B4 * t);								// 콘크리트 중량(kN/m)

					sb.Append(m_SgRc.ToString() + " x (" + B4.ToString() + " x " + t1.ToString() + " + ");
					sb.Append(B5.ToString() + " x " + h.ToString() + " - ");
					sb.Append(B4.ToString() + " x " + t.ToString() + ") = ");
					sb.Append(WcA.ToString("0.000") + " (kN/m)\r\n");
				}
				else
				{
					float B4 = m_B1 / 1000.0f;
					float t1 = (m_h1 + m_h2) / 1000.0f;
					float tw = m_t / 1000.0f;
					float WcA = m_SgRc * (B4 * t1 - B4 * tw);										// 콘크리트 중량(kN/m)

					sb.Append(m_SgRc.ToString() + " x (" + B4.ToString() + " x " + t1.ToString() + " - ");
					sb.Append(B4.ToString() + " x " + tw.ToString() + ") = ");
					sb.Append(WcA.ToString("0.000") + " (kN/m)\r\n");
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Multiplies the unit weight by the length in metres. m_LengthRatio scales the length, and
		/// the scaled value is what prints. m_WeightRatio appears as a leading factor only when it
		/// is not exactly 1. For example, Weight 70.08, length 5000 and both ratios 1 print "70.080
		/// x 5.000 = 350.400 (kN)".
		/// </summary>
		public string TraceWf()
		{
			float wua = Weight;
			float dL = m_Length;
			if(m_LengthRatio != 1.0f) dL = m_LengthRatio * dL;
			float wm = wua * dL/1000.0f;
			// The ratio is applied to wm instead of being folded into wua, so the printed wua
			// stays unscaled.
			if(m_WeightRatio != 1.0f) wm = m_WeightRatio * wua * dL / 1000.0f;

			if(m_WeightRatio == 1.0f) return wua.ToString("0.000") + " x " + ((float)dL/1000.0f).ToString("0.000") + " = " + wm.ToString("0.000 (kN)");
			else return m_WeightRatio.ToString("0.000") + " x " + wua.ToString("0.000") + " x " + ((float)dL/1000.0f).ToString("0.000") + " = " + wm.ToString("0.000 (kN)");
		}

		/// <summary>
		/// Prints width (B - b), mean soil height (So + Si)/2, length and SgSoil as factors. The
		/// result shown is the Wd member, not a product computed here.
		/// </summary>
		public string TraceWd()
		{
			StringBuilder sbTrace = new StringBuilder();
			sbTrace.Append(((m_B - m_b)/1000.0f).ToString("0.000") + " x " + ((So + Si)/2.0f/1000.0f).ToString("0.000") + " x " + (m_Length/1000.0f).ToString("0.000") + " x " + SgSoil.ToString() + " = ");
			sbTrace.Append(Wd.ToString("0.000") + " (kN)");
			return sbTrace.ToString();
		}

		/// <summary>
		/// Sums every entry of m_Nl. Terms are listed and joined by " + " only when there are two
		/// or more. A single entry prints just the sum, and an empty list prints "0.000 (kN)".
		/// </summary>
		public string TraceNl()
		{
			StringBuilder sbTrace = new StringBuilder();
			float fSum = 0;

			for(int i=0; i<m_Nl.Count; i++)
			{
				fSum += m_Nl[i];
			}

			if(m_Nl.Count > 1)
			{
				for(int i=0; i<m_Nl.Count; i++)
				{
					sbTrace.Append(m_Nl[i].ToString("0.000"));
					if(i < m_Nl.Count - 1) sbTrace.Append(" + ");
					else sbTrace.Append(" = ");
				}
			}
			
			sbTrace.Append(fSum.ToString("0.000 (kN)"));
			return sbTrace.ToString();
		}

		/// <summary>
		/// Reads the static members Cx, Cy and IxySum. The larger of Cx and Cy picks the direction:
		/// horizontal footings measured by Sy against Cy, otherwise vertical footings measured by
		/// Sx against Cx. Footings not in that direction add no term.
		/// </summary>
		public static string TraceIxy(List<Footing> lstFooting)
		{
			StringBuilder sbTrace = new StringBuilder();

			for(int i=0; i<lstFooting.Count; i++)
			{
				Footing foot = lstFooting[i];
				float inp = 0;

				// Each term has the form Af × (offset in m - centre)².
				if(Cx >= Cy)
				{
					if(foot.IsHorizontal)
					{
						inp = foot.Sy/1000.0f;
						sbTrace.Append(foot.Af.ToString("0.000") + " x (");
						sbTrace.Append(inp.ToString("0.000") + " - " + Cy.ToString("0.000") + ")²");
						if(i < lstFooting.Count -1)
						{
							sbTrace.Append(" + ");
							// The separator depends on the index in the whole list, not on whether
							// a term was printed. A line break follows indices 3, 6, 9, and so on.
							if(i > 0 && i%3 == 0) sbTrace.Append("\r\n");
						}
					}
				}
				else
				{
					if(foot.IsVertical)
					{
						inp = foot.Sx/1000.0f;
						sbTrace.Append(foot.Af.ToString("0.000") + " x (");
						sbTrace.Append(inp.ToString("0.000") + " - " + Cx.ToString("0.000") + ")²");
						if(i < lstFooting.Count -1)
						{
							sbTrace.Append(" + ");
							if(i > 0 && i%3 == 0) sbTrace.Append("\r\n");
						}
					}
				}
			}

			// The total comes from IxySum rather than from summing the printed terms.
			sbTrace.Append(" = " + IxySum.ToString("0.000") + " (m⁴)\r\n");
			return sbTrace.ToString();
		}
		/////////////////////
		#endregion
	}
}
