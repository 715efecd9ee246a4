/*
 * Works out reinforcing bars for foundation beams drawn as lines on a drawing panel, and for the
 * vent holes (人通口) that lie on them. Calc4GoFooting turns footing-layer lines into Footing objects
 * and sorts them. For each beam it reads a long-term bar from the span table and a short-term bar
 * from the walls over or across it, and keeps the larger. It then repeats both look-ups for every
 * vent-hole point on the beam, using the hole's heights. CalcVentHole instead derives required bar
 * areas from the beam's stored moments and shear. Both methods rethrow any error as
 * ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using C1.Win.FlexGrid;
using SYRALIO;


namespace FootingDesigner
{
	/// <summary>
	/// 構造ﾃﾞｰﾀ
	/// </summary>
	public partial class Fd : IDisposable
	{

		#region 独立基礎

		#region メッソド

		/// <summary>
		/// 基礎梁配筋を計算を行います。
		/// </summary>
		/// <param name="dp"></param>
		/// <param name="lstFooting"></param>
		/// <param name="lstVentHole"></param>
		/// <param name="isCalc"></param>
		public void Calc4GoFooting(SYRALIO.DrawingPanel dp, List<Footing> lstFooting, List<VentHole> lstVentHole, bool isCalc)
		{

			// These locals are declared outside the try so that the finally block can reach them;
			// spanTable is the one resource that must be disposed.
			SpanTable spanTable = null;
			List<SYRALIO.LineObject> duplicatedLines = null;
			List<Opening> openings = null;
			List<PointF> pts = new List<PointF>();
			try
			{
				// The span table serves every long-term and short-term bar look-up below and lives
				// until the finally block.
				spanTable = new SpanTable(this, dp);  //スパン表ﾃｰﾌﾞﾙ

				// Each layer name is wrapped in a one-element array because the panel's search
				// calls take a list of layers as their filter.
				string[] wallLayer = { LayerEnum.Wall1.ToString() };
				string[] columnLayer = { LayerEnum.Column1.ToString() };
				string[] footingLayer = { LayerEnum.LineFooting.ToString() };
				string[] vhLayer = { LayerEnum.VentHole.ToString() };

				//基礎梁ﾘｽﾄを作成
				for (int i = 0; i < dp.Lines.Count; i++)
				{
					// Only lines on the line-footing layer are considered; lines on every other
					// layer are skipped.
					if (dp.Lines[i].Layer == LayerEnum.LineFooting.ToString())
					{
						LineObject footingLine = dp.Lines[i];
						// A footing line becomes a Footing only when the search returns at least
						// one footing-layer line at both its start and its end, so a line with a
						// free end is skipped.
						Lines lstStart = dp.Lines.SearchByPoint(footingLayer, footingLine.Start, true, footingLine);
						Lines lstEnd = dp.Lines.SearchByPoint(footingLayer, footingLine.End, true, footingLine);
						//ﾌﾟﾛﾊﾟﾃｨを作成
						if (lstStart.Count > 0 && lstEnd.Count > 0)
						{
							Footing footing = new Footing(this, dp, footingLine);
							// New beams are appended to the caller's list, so any entries it
							// already held are also sorted and recalculated below.
							lstFooting.Add(footing);
						}
					}
				}

				//基礎梁ﾘｽﾄをｽﾊﾟﾝでｿｰﾄする
				FootingSortComparer cmpr = new FootingSortComparer();
				// Sorting fixes the order in which beams are calculated and in which vent holes
				// are appended to lstVentHole.
				lstFooting.Sort(cmpr);

				for (int i = 0; i < lstFooting.Count; i++)
				{
					Footing footing = lstFooting[i];
					// Slots 0-3 take the long-term look-up and slots 4-9 the short-term one; the
					// rest stay empty. The array is stored on the beam only when isCalc is false.
					string[] reinRebar = { "", "", "", "", "", "", "", "", "", "", "", "", "", "",  "" };

					float h1 = footing.h1;
					float h2 = footing.h2;
					string strLocation = footing.SpanTableLocation;

					//ｽﾊﾟﾝ表示
					footing.SpanL = 0;
					// SpanL ends as the longest opening found on this beam, and stays 0 when there
					// are none.
					openings = GetOpenings(dp, footing);
					for (int j = 0; j < openings.Count; j++)
					{
						Opening op = openings[j];
						if (op.Length > footing.SpanL)
						{
							footing.SpanL = op.Length;
						}
					}
					// Lambda is read through .Value, so a null result throws
					// InvalidOperationException, which the catch below rewraps.
					footing.Lambda = spanTable.GetLambda(footing.LObject);
					// Element 0 is the bar spec, which may be "NG" (checked further down);
					// elements 1-4 are the look-up parameters.
					string[] sRet = spanTable.GetBarLong(h1, h2, strLocation, footing.SpanL, footing.Lambda.Value);
					footing.MainBarLong = sRet[0];
					reinRebar[0] = sRet[1];
					reinRebar[1] = sRet[2];
					reinRebar[2] = sRet[3];
					reinRebar[3] = sRet[4];
					// An empty MainBarShort means no short-term bar has been chosen yet; the check
					// below relies on that to fall through to the intermediate-span analysis.
					footing.MainBarShort = string.Empty;

					//重複線
					duplicatedLines = dp.Lines.SearchDuplicatedLines(wallLayer, footing.LObject).ToList();
					if (duplicatedLines.Count > 0) //端部
					{
						LineObject LeftLine = dp.Lines.SearchNeighbor(footingLayer, footing.LObject, footing.Start);
						LineObject RightLine = dp.Lines.SearchNeighbor(footingLayer, footing.LObject, footing.End);
						// The beam is treated as an end beam when there is no neighbouring footing
						// at its start or at its end.
						if (LeftLine == null || RightLine == null)
						{
							footing.BeamType = "端部";
							// Only a wall that begins exactly at the beam's start, or ends exactly
							// at its end, counts for an end beam.
							LineObject wallLeft = duplicatedLines.Find(
								delegate (LineObject w)
								{
											return w.Left.Equals(footing.Start);
								});
							LineObject wallRight = duplicatedLines.Find(
								delegate (LineObject w)
								{
											return w.Right.Equals(footing.End);
								});
							string[] sRetBase = null;
							string[] sRetBase2 = null;
							string strBase = string.Empty;
							string strBase2 = string.Empty;
							float atBase = 0;
							float atBase2 = 0;
							float BaseNc = 0;
							float BaseNc2 = 0;
							float BaseLength = 0;
							float BaseLength2 = 0;
							if (wallLeft != null)
							{
								Wall wall = new Wall(this, dp, wallLeft);
								BaseNc = wall.NC;
								BaseLength = wall.Length;
								sRetBase = spanTable.GetBarShort(h1, h2, BaseNc, BaseLength);
								strBase = sRetBase[0];
								atBase = Footing.GetAt(strBase);
							}
							if (wallRight != null)
							{
								Wall wall = new Wall(this, dp, wallRight);
								BaseNc2 = wall.NC;
								BaseLength2 = wall.Length;
								sRetBase2 = spanTable.GetBarShort(h1, h2, BaseNc2, BaseLength2);
								strBase2 = sRetBase2[0];
								atBase2 = Footing.GetAt(strBase2);
							}
							// The wall needing the larger bar area wins, and a tie goes to the
							// left wall. If neither wall was found, both areas are 0 and strBase
							// is empty, so MainBarShort stays empty and the intermediate analysis
							// below still runs.
							if (atBase >= atBase2)
							{
								footing.MainBarShort = strBase;
								footing.Nc = BaseNc;
								footing.Lw = BaseLength;
								if (sRetBase != null)
								{
									reinRebar[4] = sRetBase[3];
									reinRebar[5] = sRetBase[4];
								}
							}
							else
							{
								footing.MainBarShort = strBase2;

								footing.Nc = BaseNc2;
								footing.Lw = BaseLength2;
								if (sRetBase2 != null)
								{
									reinRebar[4] = sRetBase2[3];
									reinRebar[5] = sRetBase2[4];
								}
							}
						}
						// This also runs for beams with neighbours at both ends, since they never
						// leave MainBarShort empty.
						if (footing.MainBarShort == string.Empty)
						{
							footing.BeamType = "中間1";
							Lines lines = dp.Lines.SearchCrossLines(footingLayer, footing.LObject);
							//交点算出
							for (int j = 0; j < lines.Count; j++)
							{
								LineObject line1 = lines[j];
								PointF pt = line1.GetCrossPoint(footing.LObject, false);
								// Points are only added once, so a crossing that sits on a column
								// is not counted twice.
								if (!pts.Contains(pt)) pts.Add(pt);
							}
							Points pnts = dp.Points.SearchOnLine(columnLayer, footing.LObject, false);
							for (int j = 0; j < pnts.Count; j++)
							{
								PointObject p = pnts[j];
								if (!pts.Contains(p.Point)) pts.Add(p.Point);
							}

							float m = 0;
							// The beam is split at the collected points, and each piece is checked
							// separately as a stirrup area.
							Lines divLines = footing.LObject.GetDivided(pts.ToArray());
							for (int j = 0; j < divLines.Count; j++)
							{
								LineObject dFooting = divLines[j];
								float BaseNc = 0;
								float BaseLength = 0;
								float StirrupAreaLength = dFooting.GetLength();
								float BaseLength2 = 0;
								List<LineObject> walls = duplicatedLines.FindAll(
									delegate (LineObject w)
									{
										return w.IsDuplicate(dFooting);
									});
								for (int k = 0; k < walls.Count; k++)
								{
									LineObject line1 = walls[k];
									Wall wall = new Wall(this, dp, line1);

									// Distance is measured from the piece's left end, or its
									// bottom for a vertical beam. A wall overhanging either end is
									// clipped to the piece. For example: piece 0-4000 and wall
									// -500 to 1500 give distance 0, wallLength 1500 and distance2
									// 2500.
									float distance = line1.Left.X - dFooting.Left.X;
									if (footing.IsVertical) distance = line1.Bottom.Y - dFooting.Bottom.Y;
									float wallLength = line1.GetLength();
									if (distance < 0)
									{
										wallLength = wallLength + distance;
										distance = 0;
									}
									float distance2 = dFooting.GetLength() - distance - wallLength;
									if (distance2 < 0)
									{
										wallLength = wallLength + distance2;
										distance2 = 0;
									}
									// The candidate lengths are the wall's start offset, its end
									// offset, and the two spans measured from the far end. The one
									// closest to half the piece is kept. With the numbers above,
									// the candidates {0, 1500, 4000, 2500} against a half of 2000
									// give 1500, since a strict < makes the first of two tied
									// differences win.
									float[] aryBaseLength = new float[] { distance, distance + wallLength, wallLength + distance2, distance2 };
									float aryDiff = float.MaxValue;
									for (int m1 = 0; m1 < aryBaseLength.Length; m1++)
									{
										float diff = Math.Abs(aryBaseLength[m1] - StirrupAreaLength / 2.0f);
										if (diff < aryDiff)
										{
											aryDiff = diff;
											BaseLength2 = aryBaseLength[m1];
											BaseNc = wall.NC;
											BaseLength = wallLength;
										}
									}
									// BaseLength2 is never allowed below half the piece. In the
									// example, 1500 is raised to 2000, so the look-up gets 4000
									// and 4000 - 2000 = 2000.
									if (BaseLength2 < StirrupAreaLength / 2.0f) BaseLength2 = StirrupAreaLength / 2.0f;
									string[] sRet1 = spanTable.GetBarShort(h1, h2, BaseNc, BaseLength, StirrupAreaLength, StirrupAreaLength - BaseLength2);
									string Rebar1 = sRet1[0];
									float at1 = Footing.GetAt(Rebar1);
									// "NG" is forced to 9999 so that it beats any bar whose area
									// is below 9999 and reaches MainBarShort, where the strength
									// check reports it.
									if (Rebar1 == "NG") at1 = 9999;
									// m starts at 0 for each beam, and the comparison is strict,
									// so a result with area 0 is never taken; the largest area
									// over all pieces and walls wins.
									if (at1 > m)
									{
										m = at1;
										footing.MainBarShort = Rebar1;
										footing.Nc = BaseNc;
										footing.Lw = BaseLength2;
										footing.SpanS = StirrupAreaLength;
										// Rgk is updated only when element 5 is numeric; otherwise
										// it keeps its earlier value.
										if (Microsoft.VisualBasic.Information.IsNumeric(sRet1[5])) footing.Rgk = Convert.ToSingle(sRet1[5]);
										reinRebar[4] = sRet1[3];
										reinRebar[5] = sRet1[4];
										reinRebar[6] = sRet1[5];
										reinRebar[7] = sRet1[6];
										reinRebar[8] = sRet1[7];
										reinRebar[9] = sRet1[8];
									}
								}
							}
						}
					}
					else if (duplicatedLines.Count == 0)
					{
						// When no wall overlaps the beam, the walls crossing each piece are used
						// instead.
						footing.BeamType = "中間2";
						Lines lines = dp.Lines.SearchCrossLines(footingLayer, footing.LObject);
						//交点算出
						for (int j = 0; j < lines.Count; j++)
						{
							LineObject line1 = lines[j];
							PointF pt = line1.GetCrossPoint(footing.LObject, false);
							if (!pts.Contains(pt)) pts.Add(pt);
						}

						Points pnts = dp.Points.SearchOnLine(columnLayer, footing.LObject, false);
						for (int j = 0; j < pnts.Count; j++)
						{
							PointObject p = pnts[j];
							if (!pts.Contains(p.Point)) pts.Add(p.Point);
						}

						float m = 0;
						Lines divLines = footing.LObject.GetDivided(pts.ToArray());
						for (int j = 0; j < divLines.Count; j++)
						{
							LineObject dFooting = divLines[j];
							float BaseNc = 0;
							float BaseLength = 0;
							float StirrupAreaLength = dFooting.GetLength();
							float BaseLength2 = 0;
							List<LineObject> walls = dp.Lines.SearchCrossLines(wallLayer, dFooting).ToList();
							for (int k = 0; k < walls.Count; k++)
							{
								LineObject line1 = walls[k];
								Wall wall = new Wall(this, dp, line1);
								BaseNc = wall.NC;
								BaseLength = wall.Length;
								PointF pt = line1.GetCrossPoint(dFooting, false);
								// Only a wall that starts or ends on the piece counts; a wall
								// passing straight through it is ignored.
								if (dFooting.Contains(line1.Start, false) || dFooting.Contains(line1.End, false))
								{
									// BaseLength2 is the longer of the two parts on either side of
									// the crossing. For example, a 3000 piece crossed at 1000
									// gives 2000, and the look-up gets 3000 and 3000 - 2000 =
									// 1000.
									float distance = pt.X - dFooting.Left.X;
									if (dFooting.IsVertical) distance = pt.Y - dFooting.Bottom.Y;
									float distance2 = dFooting.GetLength() - distance;
									if (distance >= distance2) BaseLength2 = distance; else BaseLength2 = distance2;
									string[] sRet1 = spanTable.GetBarShort(h1, h2, BaseNc, BaseLength, StirrupAreaLength, StirrupAreaLength - BaseLength2);
									string Rebar1 = sRet1[0];
									float at1 = Footing.GetAt(Rebar1);
									if (Rebar1 == "NG") at1 = 9999;
									if (at1 > m)
									{
										m = at1;
										footing.MainBarShort = Rebar1;
										footing.Nc = BaseNc;
										footing.Lw = BaseLength2;
										footing.SpanS = StirrupAreaLength;
										if (Microsoft.VisualBasic.Information.IsNumeric(sRet1[5])) footing.Rgk = Convert.ToSingle(sRet1[5]);
										reinRebar[4] = sRet1[3];
										reinRebar[5] = sRet1[4];
										reinRebar[6] = sRet1[5];
										reinRebar[7] = sRet1[6];
										reinRebar[8] = sRet1[7];
										reinRebar[9] = sRet1[8];
									}
								}
							}

						}
					}


					//強度計算
					if (isCalc) //計算用
					{
						// A long-term NG is reported in preference to a short-term one. The
						// IndexOf check keeps the same message from being appended twice.
						if (footing.MainBarLong == "NG")
						{
							string sr = "・" + GetLineLocation(dp, footing.LObject, false) + "の基礎梁配筋が長期ｽﾊﾟﾝ表でNGとなっています。" + "\r\n";
							if (footing.Result.ToString().IndexOf(sr) == -1) footing.Result.Append(sr);
						}
						else if (footing.MainBarShort == "NG")
						{
							string sr = "・" + GetLineLocation(dp, footing.LObject, false) + "の基礎梁配筋が短期ｽﾊﾟﾝ表でNGとなっています。" + "\r\n";
							if (footing.Result.ToString().IndexOf(sr) == -1) footing.Result.Append(sr);
						}
						else
						{
							float atl = Footing.GetAt(footing.MainBarLong);
							float ats = Footing.GetAt(footing.MainBarShort);
							// The bar with the larger area goes to both top and bottom, and a tie
							// keeps the long-term bar. The choice is mirrored into the line's Info
							// so it stays with the drawing object.
							if (atl >= ats)
							{
								footing.UpperMainBar = footing.MainBarLong;
								footing.LowerMainBar = footing.MainBarLong;
								footing.LObject.Info.Set("UpperMainBar", footing.MainBarLong);
								footing.LObject.Info.Set("LowerMainBar", footing.MainBarLong);
							}
							else
							{
								footing.UpperMainBar = footing.MainBarShort;
								footing.LowerMainBar = footing.MainBarShort;
								footing.LObject.Info.Set("UpperMainBar", footing.MainBarShort);
								footing.LObject.Info.Set("LowerMainBar", footing.MainBarShort);
							}
							//板際の取合い代を見てｼｪﾙｱｯﾌﾟする
							string ss = "D10@" + Footing.StirrupPitchMax.ToString();
							if (footing.Stirrup.Length >= 3) ss = footing.Stirrup.Substring(0, 3) + "@" + Footing.StirrupPitchMax.ToString();
							footing.Stirrup = ss;
							footing.LObject.Info.Set("Stirrup", ss);
						}
					}
					else
					{
						// Without calculation, the bars already held on the beam are converted
						// back to areas for the span-table display.
						footing.BeamUpperAt = Footing.GetAt(footing.UpperMainBar);
						footing.BeamLowerAt = Footing.GetAt(footing.LowerMainBar);
						footing.BeamUpperAtl = Footing.GetAt(footing.MainBarLong);
						footing.BeamUpperAts = Footing.GetAt(footing.MainBarShort);
						footing.BeamLowerAtl = Footing.GetAt(footing.MainBarLong);
						footing.BeamLowerAts = Footing.GetAt(footing.MainBarShort);
						footing.BeamParameter = reinRebar;
					}

					//人通口
					Points pnts2 = dp.Points.SearchOnLine(vhLayer, footing.LObject, false);
					for (int j = 0; j < pnts2.Count; j++)
					{
						PointObject pnt = pnts2[j];
						VentHole vh = new VentHole(this, dp, pnt, footing);
						float h1b = vh.h1;
						float h2b = vh.h2;
						// The hole uses its own heights, but keeps the beam's SpanL and Lambda.
						string[] sRet2 = spanTable.GetBarLong(h1b, h2b, strLocation, footing.SpanL, footing.Lambda.Value);
						string Rebar = sRet2[0];
						float at = Footing.GetAt(Rebar);
						string[] sRet3 = { "", "", "", "", "", "", "", "", "" };
						string Rebar2 = string.Empty;
						// The short-term look-up runs only when the beam itself got a short-term
						// bar; otherwise Rebar2 stays empty and sRet3 keeps its empty strings. An
						// end beam uses the four-argument form, as the beam did.
						if (footing.MainBarShort != string.Empty)
						{
							if (footing.BeamType == "端部")
								sRet3 = spanTable.GetBarShort(h1b, h2b, footing.Nc, footing.Lw);
							else
								sRet3 = spanTable.GetBarShort(h1b, h2b, footing.Nc, footing.Lw, footing.SpanS, footing.SpanS - footing.Lw);
							Rebar2 = sRet3[0];
						}
						float at2 = Footing.GetAt(Rebar2);
						vh.MainBarLong = Rebar;
						vh.MainBarShort = Rebar2;
						// Slots 0-3 come from the long-term look-up and slots 4-9 from the
						// short-term one, matching the beam's reinRebar layout.
						string[] parameter = new string[10];
						parameter[0] = sRet2[1];
						parameter[1] = sRet2[2];
						parameter[2] = sRet2[3];
						parameter[3] = sRet2[4];
						parameter[4] = sRet3[3];
						parameter[5] = sRet3[4];
						parameter[6] = sRet3[5];
						parameter[7] = sRet3[6];
						parameter[8] = sRet3[7];
						parameter[9] = sRet3[8];
						vh.Parameter = parameter;

						//強度計算
						if (isCalc) //計算用
						{
							// The same NG precedence and duplicate-message guard as for the beam
							// apply here, written to the hole's own Result.
							if (Rebar == "NG")
							{
								string sr = "・" + vh.Location + "の人通口配筋が長期ｽﾊﾟﾝ表でNGとなっています。" + "\r\n";
								if (vh.Result.ToString().IndexOf(sr) == -1) vh.Result.Append(sr);
							}
							else if (Rebar2 == "NG")
							{
								string sr = "・" + vh.Location + "の人通口配筋が短期ｽﾊﾟﾝ表でNGとなっています。" + "\r\n";
								if (vh.Result.ToString().IndexOf(sr) == -1) vh.Result.Append(sr);
							}
							else
							{
								if (at >= at2)
								{
									vh.UpperMainBar = Rebar;
									vh.LowerMainBar = Rebar;
									vh.Object.Info.Set("UpperMainBar", Rebar);
									vh.Object.Info.Set("LowerMainBar", Rebar);
								}
								else
								{
									vh.UpperMainBar = Rebar2;
									vh.LowerMainBar = Rebar2;
									vh.Object.Info.Set("UpperMainBar", Rebar2);
									vh.Object.Info.Set("LowerMainBar", Rebar2);
								}
								//板際の取合い代を見てｼｪﾙｱｯﾌﾟする
								string ss = "D10@" + Footing.StirrupPitchMax.ToString();
								if (vh.Stirrup.Length >= 3) ss = vh.Stirrup.Substring(0, 3) + "@" + Footing.StirrupPitchMax.ToString();
								vh.Stirrup = ss;
								vh.Object.Info.Set("Stirrup", ss);
							}
						}
						else
						{
							// Here the areas go to the hole's copy of the beam (LineFooting), not
							// to the beam in lstFooting.
							vh.LineFooting.BeamUpperAt = Footing.GetAt(vh.UpperMainBar);
							vh.LineFooting.BeamLowerAt = Footing.GetAt(vh.LowerMainBar);
							vh.LineFooting.BeamUpperAtl = Footing.GetAt(vh.MainBarLong);
							vh.LineFooting.BeamUpperAts = Footing.GetAt(vh.MainBarShort);
							vh.LineFooting.BeamLowerAtl = Footing.GetAt(vh.MainBarLong);
							vh.LineFooting.BeamLowerAts = Footing.GetAt(vh.MainBarShort);
						}

						// The hole is recorded twice: on its beam and in the caller's list.
						footing.VentHoles.Add(vh);
						lstVentHole.Add(vh);
					}
				}
			}
			catch (Exception e)
			{
				// Only the message is carried over, with the class name and method name appended.
				throw new ApplicationException(e.Message + "(" + m_ClassName + ".Calc4GoFooting)");
			}
			finally
			{
				// The finally block runs on success and on failure, so the span table is always
				// released.
				if (spanTable != null) spanTable.Dispose();
				duplicatedLines = null;
				openings = null;
				pts = null;
			}
		}

		/// <summary>
		/// 線と指定のﾚｲﾔｰのオブジェクトとの交点を求める
		/// </summary>
		/// <param name="dp"></param>
		/// <param name="layer"></param>
		/// <param name="line"></param>
		/// <returns></returns>
		public List<PointF> GetCrossingPoint(SYRALIO.DrawingPanel dp, string[] layer, LineObject line)
		{
			// Returns the interior points where lines on the given layers cross this line, keeping
			// only junction-like crossings.
			List<LineObject> lines = null;
			List<PointF> crossingPoints = new List<PointF>();
			try
			{
				List<PointF> pts = new List<PointF>();

				lines = dp.Lines.SearchCrossLines(layer, line).ToList(); //交点にある線ﾘｽﾄ
				// The loop runs backwards so that removing a line does not skip the next one.
				// Crossings at this line's own endpoints are dropped.
				for (int i = lines.Count - 1; i >= 0; i--)
				{
					PointF pt = line.GetCrossPoint(lines[i], false);
					if (pt.Equals(line.Start) || pt.Equals(line.End))
						lines.Remove(lines[i]);
					else
						crossingPoints.Add(pt);
				}
				// For each interior point it counts the lines that contain the point and the lines
				// that end there. A point is kept if exactly one line contains it (a T junction)
				// or exactly two lines end there (a cross). All other points are dropped.
				for (int i = 0; i < crossingPoints.Count; i++) //五叉ﾁｪｯｸ
				{
					PointF crossPoint = crossingPoints[i];
					List<LineObject> lstPointOnFiveLine = lines.FindAll(
						delegate (LineObject l)
						{
							return l.Contains(crossPoint, false);
						});
					List<LineObject> lstFourLine = lines.FindAll(
						delegate (LineObject l)
						{
							return l.Start.Equals(crossPoint) || l.End.Equals(crossPoint);
						});
					if (lstPointOnFiveLine.Count == 1) //三叉
					{
						if (!pts.Contains(crossPoint)) pts.Add(crossPoint);
					}
					else if (lstFourLine.Count == 2) //四叉
					{
						if (!pts.Contains(crossPoint)) pts.Add(crossPoint);
					}
				}
				// The filtered, duplicate-free list replaces the raw crossings.
				crossingPoints = pts;
			}
			catch (Exception e)
			{
				throw new ApplicationException(e.Message);
			}
			return crossingPoints;
		}

		/// <summary>
		/// 基礎に対する床ﾎﾟﾘｺﾞﾝを求める
		/// </summary>
		/// <param name="dp"></param>
		/// <param name="footing"></param>
		/// <returns></returns>
		private List<SYRALIO.PolygonObject> GetFloorAreaOfFooting(SYRALIO.DrawingPanel dp, SYRALIO.LineObject footing)
		{
			try
			{
				// Collects the Floor1 polygons that IsInclude reports for this footing line; the
				// list is empty when none match.
				List<SYRALIO.PolygonObject> lp = new List<PolygonObject>();
				for (int i = 0; i < dp.Polygons.Count; i++)
				{
					if (dp.Polygons[i].Layer == LayerEnum.Floor1.ToString())
					{
						SYRALIO.PolygonObject p = dp.Polygons[i];
						if (p.IsInclude(footing, true, true)) //基礎と内外接しているか
							lp.Add(p);
					}
				}
				return lp;
			}
			catch (Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}

		#endregion

		#region スラブのﾌﾟﾛｯﾄ

		/// <summary>
		/// 人通口配筋を計算を行います。
		/// </summary>
		/// <param name="dp"></param>
		/// <param name="lstSlab"></param>
		/// <param name="lstFooting"></param>
		/// <param name="isCalc"></param>
		/// <returns></returns>
		public List<VentHole> CalcVentHole(SYRALIO.DrawingPanel dp, List<Slab> lstSlab, List<Footing> lstFooting, bool isCalc)
		{
			try
			{
				List<VentHole> lstVentHole = new List<VentHole>();
				string[] vhLayer = { LayerEnum.VentHole.ToString() };

				//床開口単体の安全率計算
				if (lstSlab != null)
				{
					for (int i = 0; i < lstSlab.Count; i++)
					{
						Slab slab = lstSlab[i];
						for (int j = 0; j < slab.Footings.Count; j++)
						{
							Footing fo = slab.Footings[j];
							Footing fo2 = lstFooting.Find(
								delegate (Footing f)
								{
									return f.Name == fo.Name;
								});
							if (fo2 == null) lstFooting.Add(fo);
						}
					}
				}
				for (int i = 0; i < lstFooting.Count; i++)
				{
					Footing footing = lstFooting[i];
					// The search is called with two arguments here, while Calc4GoFooting passes
					// false as a third.
					Points pnts = dp.Points.SearchOnLine(vhLayer, footing.LObject);
					for (int j = 0; j < pnts.Count; j++)
					{
						PointObject pnt = pnts[j];
						VentHole vh = new VentHole(this, dp, pnt, footing);
						Footing lf = vh.LineFooting;  //基礎梁情報

						// Under a wall in a wall structure, with IgnoreUnderWall set, the hole's
						// forces are zeroed; otherwise the beam's moments and shears are copied to
						// it.
						if (IsWallStructure && VentHole.IgnoreUnderWall && vh.IsUnderWall)
						{
							lf.BeamMLupper = 0;
							lf.BeamMLlower = 0;
							lf.BeamQL = 0;
							lf.BeamMSupper = 0;
							lf.BeamMSlower = 0;
							lf.BeamQS = 0;
						}
						else
						{
							lf.BeamMLupper = footing.BeamMLupper;
							lf.BeamMLlower = footing.BeamMLlower;
							lf.BeamQL = footing.BeamQL;
							lf.BeamMSupper = footing.BeamMSupper;
							lf.BeamMSlower = footing.BeamMSlower;
							lf.BeamQS = footing.BeamQS;
						}

						// The effective depths are D minus the cover to each face, and j is 0.875
						// times that. For example, D 600 and ct 70 give 530 and j 463.75.
						float ct = vh.D - vh.ct;
						float cb = vh.D - vh.cb;
						float j1 = 0.875f * ct;
						float j2 = 0.875f * cb;
						lf.BeamUpperJ = j1;
						lf.BeamLowerJ = j2;
						// The small-bar allowable stresses are the default. Only when isCalc is
						// false and both bars are set does a side switch to the large values for
						// D19 and above.
						float ftl = Footing.ftlSmall;
						float fts = Footing.ftsSmall;
						float ftl2 = Footing.ftlSmall;
						float fts2 = Footing.ftsSmall;
						//主筋の鉄筋径からftlft2を決める
						if (!isCalc)
						{
							if (vh.UpperMainBar != string.Empty && vh.LowerMainBar != string.Empty)
							{
								if (Footing.GetBarDiameter(vh.UpperMainBar) >= 19) //D19以上
								{
									ftl = Footing.ftlLarge;
									fts = Footing.ftsLarge;
								}
								if (Footing.GetBarDiameter(vh.LowerMainBar) >= 19) //D19以上
								{
									ftl2 = Footing.ftlLarge;
									fts2 = Footing.ftsLarge;
								}
							}
						}

						//曲げ鉄筋の計算
						//Atl = 1000000 * ML(kN*m) / (ftl * j)
						float atl = 1000000.0f * Math.Abs(lf.BeamMLupper) / (ftl * j1);
						//Ats = 1000000 * Ms(kN*m) / (fts * j)
						float ats = 1000000.0f * Math.Abs(lf.BeamMSupper) / (fts * j1);
						float atl2 = 1000000.0f * Math.Abs(lf.BeamMLlower) / (ftl2 * j2);
						float ats2 = 1000000.0f * Math.Abs(lf.BeamMSlower) / (fts2 * j2);
						lf.BeamUpperAtl = atl;
						lf.BeamUpperAts = ats;
						lf.BeamLowerAtl = atl2;
						lf.BeamLowerAts = ats2;

						//強度計算
						if (isCalc) //計算用
						{
							//初期化
							vh.UpperMainBar = string.Empty;
							vh.LowerMainBar = string.Empty;

							//板際の取合い代を見てｼｪﾙｱｯﾌﾟする
							// The beam copy holds the opening's own stirrup, or else the beam's, so an
							// opening without its own takes the beam's bar.
							if (lf.Stirrup.Length > 2) vh.Stirrup = lf.Stirrup.Substring(0, 3);

							//主筋の径を決める
							if (atl > ats)
							{
								string rebar = Footing.GetMainBar(atl, lf.IsDouble);
								if (rebar != string.Empty)
								{
									vh.UpperMainBar = rebar;
								}
								else
								{
									string sr = "・" + vh.Location + "の人通口で主筋が最大径を超えました。" + "\r\n";
									if (vh.Result.ToString().IndexOf(sr) == -1) vh.Result.Append(sr);
								}
							}
							else
							{
								string rebar = Footing.GetMainBar(ats, lf.IsDouble);
								if (rebar != string.Empty)
								{
									vh.UpperMainBar = rebar;
								}
								else
								{
									string sr = "・" + vh.Location + "の人通口で主筋が最大径を超えました。" + "\r\n";
									if (vh.Result.ToString().IndexOf(sr) == -1) vh.Result.Append(sr);
								}
							}
							if (atl2 > ats2)
							{
								string rebar = Footing.GetMainBar(atl2, lf.IsDouble);
								if (rebar != string.Empty)
								{
									vh.LowerMainBar = rebar;
								}
								else
								{
									string sr = "・" + vh.Location + "の人通口で主筋が最大径を超えました。" + "\r\n";
									if (vh.Result.ToString().IndexOf(sr) == -1) vh.Result.Append(sr);
								}
							}
							else
							{
								string rebar = Footing.GetMainBar(ats2, lf.IsDouble);
								if (rebar != string.Empty)
								{
									vh.LowerMainBar = rebar;
								}
								else
								{
									string sr = "・" + vh.Location + "の人通口で主筋が最大径を超えました。" + "\r\n";
									if (vh.Result.ToString().IndexOf(sr) == -1) vh.Result.Append(sr);
								}
							}


							//2列は列数が同じ
							if (vh.UpperMainBar.IndexOf(",") != -1 && Footing.IsMainBarDualSame)
								vh.UpperMainBar = Footing.GetMainBar(vh.UpperMainBar);
							if (vh.LowerMainBar.IndexOf(",") != -1 && Footing.IsMainBarDualSame)
								vh.LowerMainBar = Footing.GetMainBar(vh.LowerMainBar);

							//上下主筋を同じにする
							if (Footing.IsMainBarSame && vh.UpperMainBar != vh.LowerMainBar)
							{
								string s = Footing.GetMainBar(vh.UpperMainBar, vh.LowerMainBar);
								vh.UpperMainBar = s;
								vh.LowerMainBar = s;
							}

							//ｽﾀｰﾗｯﾌﾟ配筋の計算
							float alphaMax = Footing.AlphaMax;
							// The long-term and short-term pitches are computed from the
							// respective shears, and the smaller one governs.
							float pitchL = Footing.GetStirrupPitch(lf, lf.BeamQL, alphaMax, false);
							float pitchS = Footing.GetStirrupPitch(lf, lf.BeamQS, alphaMax, true);

							// Here the capacities use the hole's width vh.b, while the branch
							// without calculation uses lf.b.
							lf.bjafsL = vh.b * lf.BeamUpperJ * lf.Alpha * Footing.Fsl;
							lf.bjafsS = vh.b * lf.BeamUpperJ * lf.Alpha * Footing.Fss;

							if (pitchL < pitchS)
							{
								if (pitchL >= Footing.StirrupPitchMin)
								{
									// The pitch is rounded down to a multiple of
									// StirrupPitchRound; 187 with a step of 25 gives (int)7.48 =
									// 7, so 175. Below the minimum pitch the stirrup is left
									// unchanged and a message is added.
									float LL = (int)(pitchL / Footing.StirrupPitchRound) * Footing.StirrupPitchRound;
									// Substring(0, 3) needs at least three characters; a shorter
									// stirrup spec throws, and the error surfaces through the
									// catch at the end.
									string st2 = vh.Stirrup.Substring(0, 3);
									vh.Stirrup = st2 + "@" + LL.ToString();
								}
								else
								{
									string sr = "・" + vh.Location + "の人通口でｽﾀｰﾗｯﾌﾟﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました。" + "\r\n";
									if (vh.Result.ToString().IndexOf(sr) == -1) vh.Result.Append(sr);
								}
							}
							else
							{
								if (pitchS >= Footing.StirrupPitchMin)
								{
									float LL = (int)(pitchS / Footing.StirrupPitchRound) * Footing.StirrupPitchRound;
									string st2 = vh.Stirrup.Substring(0, 3);
									vh.Stirrup = st2 + "@" + LL.ToString();
								}
								else
								{
									string sr = "・" + vh.Location + "の人通口でｽﾀｰﾗｯﾌﾟﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました。" + "\r\n";
									if (vh.Result.ToString().IndexOf(sr) == -1) vh.Result.Append(sr);
								}
							}

							// Bars are always written to Info, but the stirrup only when it
							// carries an "@" pitch.
							vh.Object.Info.Set("UpperMainBar", vh.UpperMainBar);
							vh.Object.Info.Set("LowerMainBar", vh.LowerMainBar);
							if (vh.Stirrup.IndexOf("@") != -1) vh.Object.Info.Set("Stirrup", vh.Stirrup);
						}
						//スパン表計算に必要
						else
						{
							if (vh.UpperMainBar != string.Empty)
							{
								//梁の仕様に合わせて各パラメーターを計算する
								//Ast = N1-D1本 + N2-D2本 + ...
								float ast = 0;
								// Each comma-separated entry is "count-bar" or a bare bar size.
								// "3-D16,2-D13" adds three D16 areas and two D13 areas, and an
								// entry without "-" counts as one bar. A non-numeric count makes
								// Convert.ToInt32 throw.
								string[] upper = vh.UpperMainBar.Split(',');
								for (int k = 0; k < upper.Length; k++)
								{
									int st = upper[k].IndexOf("-");
									if (st != -1)
									{
										int number = Convert.ToInt32(upper[k].Substring(0, st));
										string rebar = upper[k].Substring(st + 1);
										ast = ast + number * Footing.GetBarArea(rebar);
									}
									else
									{
										string rebar = upper[k];
										ast = ast + Footing.GetBarArea(rebar);
									}
								}
								lf.BeamUpperAt = ast;
							}
							if (vh.LowerMainBar != string.Empty)
							{
								//梁の仕様に合わせて各パラメーターを計算する
								//Ast = N1-D1本 + N2-D2本 + ...
								float ast = 0;
								string[] upper = vh.LowerMainBar.Split(',');
								for (int k = 0; k < upper.Length; k++)
								{
									int st = upper[k].IndexOf("-");
									if (st != -1)
									{
										int number = Convert.ToInt32(upper[k].Substring(0, st));
										string rebar = upper[k].Substring(st + 1);
										ast = ast + number * Footing.GetBarArea(rebar);
									}
									else
									{
										string rebar = upper[k];
										ast = ast + Footing.GetBarArea(rebar);
									}
								}
								lf.BeamLowerAt = ast;
							}
							// The stirrup spec "D10@200" splits at "@" into pitch 200 and bar
							// "D10". The bar area is doubled when the beam is double.
							if (vh.Stirrup.IndexOf("@") != -1)
							{
								int s = vh.Stirrup.IndexOf("@");
								float f = Convert.ToSingle(vh.Stirrup.Substring(s + 1));
								string rebar = vh.Stirrup.Substring(0, 3);
								float ast = Footing.GetBarArea(rebar);
								if (lf.IsDouble) ast = ast * 2.0f;
								lf.BeamStirrupAt = ast;

								//補強用鉄筋量をﾁｪｯｸする
								float ftL = Footing.ftlSmall;
								float ftS = Footing.ftsSmall;
								if (Footing.GetBarDiameter(rebar) >= 19) //D19以上
								{
									ftL = Footing.ftlLarge;
									ftS = Footing.ftsLarge;
								}
								//Qal = 小梁断面積 × (ft × α) ＋ 補強鉄筋の柱通り必要量
								float qal = lf.b * lf.BeamUpperJ * lf.Alpha * Footing.Fsl;

								float lfpw = 0.002f;
								if (1000 * lf.BeamQL > qal)
									lfpw = lfpw + (1000 * lf.BeamQL - qal) / (0.5f * lf.b * lf.BeamUpperJ * ftL);

								// The required stirrup amount is pitch × b × pw; for example 200 ×
								// 150 × 0.002 = 60.
								float qalAs = f * lf.b * lfpw;
								lf.bjafsL = qal;
								lf.pwL = lfpw;
								lf.BeamStirrupAtl = qalAs;

								// The same steps are repeated for the short-term shear, using Fss
								// and the short-term ftS.
								float qas = lf.b * lf.BeamUpperJ * lf.Alpha * Footing.Fss;
								float asfpw = 0.002f;
								if (1000 * lf.BeamQS > qas)
									asfpw = asfpw + (1000 * lf.BeamQS - qas) / (0.5f * lf.b * lf.BeamUpperJ * ftS);

								float qasAs = f * lf.b * asfpw;
								lf.bjafsS = qas;
								lf.pwS = asfpw;
								lf.BeamStirrupAts = qasAs;
							}
						}

						// Each hole is added to its beam's VentHoles and to the returned list.
						// Beams without holes add nothing, so an empty list is returned when no
						// holes are found.
						footing.VentHoles.Add(vh);
						lstVentHole.Add(vh);

					}
				}
				return lstVentHole;
			}
			catch (Exception e)
			{
				// Only the message survives, tagged with the class name and method name, as in
				// Calc4GoFooting.
				throw new ApplicationException(e.Message + "(" + m_ClassName + ".CalcVentHole)");
			}
		}

		#endregion

		#endregion

	}
}
