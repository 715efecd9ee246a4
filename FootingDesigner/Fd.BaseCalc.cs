/*
 * Sizes strip footings and their base reinforcement from a drawing panel. It sums story forces
 * into overturning moments and picks the short direction from the outline. It then builds one
 * Footing per strip-footing line, with its wall, column and floor loads. Three passes over that
 * list follow: long-term base width, short-term pressure with the moment spread by a parallel-axis
 * sum, and base bar pitch. The Footing statics (Outline, Center, Mt, Ixy and the rest) are shared
 * by every footing, so they are set before the per-footing passes read them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.VisualBasic;
namespace FootingDesigner;

public partial class Fd : IDisposable
{
	// '基礎伏せ図面作成
	public List<Footing> CalcBase(SYRALIO.DrawingPanel dp, bool isCalc) //* call construct only
	{
		try
		{
			// Collects every strip footing built below; the later passes read from it, and it is
			// returned sorted.
			var GL = new List<Footing>(); // List of Footing Calss

			// 各層の数(PENTHOUSEの有無による補正)
			var ixNofStory = m_NofStories;
			// The penthouse counts as one more level, so the moment loop also reads the next entry
			// of each story array.
			if (m_HasPentHouse)
				ixNofStory += 1;

			// 地震時の全体最大モーメントと風時の全体最大モーメントを求める
			var Mx = 0.0f; // 地震時X方向最大
			var My = 0.0f; // 地震時Y方向最大
			var Wx = 0.0f; // 風時X方向最大
			var Wy = 0.0f; // 風時Y方向最大

			// Each moment is the sum of story force times lever height, with heights scaled by
			// 1/1000. Example: QuakeX = [30, 20], FloorHeight = [3000, 2800], FloorLevel 500,
			// StandardDepth 300 gives Mx = 30*3.8 + 20*2.8 = 170.
			for (var ix = 0; ix <= ixNofStory - 1; ix++)
			{
				if (ix > 0) // 1F以上は層高のみ
				{
					Mx += (m_QuakeX[ix] * m_FloorHeight[ix] / 1000f);
					My += (m_QuakeY[ix] * m_FloorHeight[ix] / 1000f);
					Wx += (m_WindX[ix] * m_FloorHeight[ix] / 1000f);
					Wy += (m_WindY[ix] * m_FloorHeight[ix] / 1000f);
				}
				else // 1Fは基礎根開きGLから
				{
					// The lowest story's lever arm runs down to the footing depth, so floor level
					// and standard depth are added to its height.
					Mx += (m_QuakeX[ix] * (m_FloorHeight[ix] + m_FloorLevel + Footing.StandardDepth) / 1000f);
					My += (m_QuakeY[ix] * (m_FloorHeight[ix] + m_FloorLevel + Footing.StandardDepth) / 1000f);
					Wx += (m_WindX[ix] * (m_FloorHeight[ix] + m_FloorLevel + Footing.StandardDepth) / 1000f);
					Wy += (m_WindY[ix] * (m_FloorHeight[ix] + m_FloorLevel + Footing.StandardDepth) / 1000f);
				}
			}

			// 外形枠取得
			var po = GetOutline(dp);
			// The footing centre, short direction and section span all come from the outline, so
			// the calculation cannot go on without one.
			if (po is null)
			{
				throw new ApplicationException("外形線が入力されていません。");
			}
			else
			{
				// 外形枠登録
				Footing.Outline = po;

				// 基礎図心
				Footing.Center = new PointF(po.Gx / 1000f, po.Gy / 1000f);

				// 短辺方向の決定（外形線内接四角形による）
				var strShortDirection = string.Empty;
				var sngD1 = 0.0f;
				var sngUx = 0.0f;
				// The narrower side of the outline's MaxSize is taken as the short direction, and
				// the larger of its quake and wind moments becomes the design moment.
				if (po.MaxSize.Width < po.MaxSize.Height)
				{
					strShortDirection = "X";
					sngD1 = po.MaxSize.Width / 1000f;
					if (Mx > Wx)
						sngUx = Mx;
					else
						sngUx = Wx;
				}
				else if (po.MaxSize.Height < po.MaxSize.Width)
				{
					strShortDirection = "Y";
					sngD1 = po.MaxSize.Height / 1000f;
					if (My > Wy)
						sngUx = My;
					else
						sngUx = Wy;
				}
				else // po.MaxSize.Width == po.MaxSize.Height:X方向優先
				{
					// For a square outline, the nested comparisons take the largest of Mx, My, Wx
					// and Wy, and its axis becomes the short direction.
					if (Mx >= My)
					{
						if (Wx >= Wy)
						{
							if (Mx >= Wx)
							{
								strShortDirection = "X";
								sngD1 = po.MaxSize.Width / 1000f;
								sngUx = Mx;
							}
							else
							{
								strShortDirection = "X";
								sngD1 = po.MaxSize.Width / 1000f;
								sngUx = Wx;
							}
						}
						else
						{
							if (Mx >= Wy)
							{
								strShortDirection = "X";
								sngD1 = po.MaxSize.Width / 1000f;
								sngUx = Mx;
							}
							else
							{
								strShortDirection = "Y";
								sngD1 = po.MaxSize.Height / 1000f;
								sngUx = Wy;
							}
						}
					}
					else
					{
						if (Wx >= Wy)
						{
							if (My >= Wx)
							{
								strShortDirection = "Y";
								sngD1 = po.MaxSize.Height / 1000f;
								sngUx = My;
							}
							else
							{
								strShortDirection = "X";
								sngD1 = po.MaxSize.Width / 1000f;
								sngUx = Wx;
							}
						}
						else
						{
							if (My >= Wy)
							{
								strShortDirection = "Y";
								sngD1 = po.MaxSize.Height / 1000f;
								sngUx = My;
							}
							else
							{
								strShortDirection = "Y";
								sngD1 = po.MaxSize.Height / 1000f;
								sngUx = Wy;
							}
						}
					}
				}

				Footing.ShortDirection = strShortDirection;
				// Mt is the governing moment. MtQuake and MtWind keep both totals for the chosen
				// direction.
				Footing.Mt = sngUx;

				if (Footing.ShortDirection == "X")
				{
					Footing.MtQuake = Mx;
					Footing.MtWind = Wx;
				}
				else
				{
					Footing.MtQuake = My;
					Footing.MtWind = Wy;
				}

				// 基礎伏せ図の基礎（線）のリストアップ
				var strLFooting = new[]
				{
					Enum.GetName(typeof(LayerEnum), LayerEnum.LineFooting) // SYRALIO.LineObject.Layer
				};
				var strWall = new[]
				{
					Enum.GetName(typeof(LayerEnum), LayerEnum.Wall1) // SYRALIO.LineObject.Layer
				};
				var strColumn = new[]
				{
					Enum.GetName(typeof(LayerEnum), LayerEnum.Column1) // SYRALIO.LineObject.Layer
				};

				// 基礎線でループ
				for (var ix = 0; ix <= dp.Lines.Count - 1; ix++)
				{
					// Only lines on the footing layer whose Info has Type set to the strip-footing
					// value become Footing objects; all other lines are skipped.
					if (dp.Lines[ix].Layer == LayerEnum.LineFooting.ToString())
					{
						var bx = dp.Lines[ix];
						if (bx.Info.ContainsKey("Type"))
						{
							if (bx.Info["Type"].ToString() == "布基礎")
							{
								// footingオブジェクトの生成
								var f = new Footing(this, dp, bx);

								// 基礎に関係する壁リストの生成
								var lx = dp.Lines.SearchDuplicatedLines(strWall, bx);
								for (var ixL = 0; ixL <= lx.Count - 1; ixL++)
								{
									var cx = lx[ixL];
									var w = new Wall(this, dp, cx);
									f.Walls.Add(w);
									// Walls other than FrameBearing add their NL scaled by the
									// share of the wall that overlaps this footing. Example: a
									// 4000 wall overlapping 3000 adds 0.75*NL.
									if (!(w.Type == WallTypeEnum.FrameBearing))
									{
										if (w.NL != 0f)
										{
											// ラインに取り込まれた割合
											var dx = bx.GetDuplicated(cx);
											var gain = dx.GetLength() / cx.GetLength();
											f.Nl.Add(gain * w.NL);
										}
									}
									else
									{
										// 取り付き、取り付かれ補正
										var lx2 = dp.Lines.SearchByPoint(strLFooting, w.Start, true);
										if ((w.NLLeft != 0.0f) && lx2.Count > 0)
										{
											var gain = 1f / lx2.Count;
											f.Nl.Add(gain * w.NLLeft);
										}

										lx2 = dp.Lines.SearchByPoint(strLFooting, w.End, true);
										if ((w.NLRight != 0.0f) && lx2.Count > 0)
										{
											var gain = 1f / lx2.Count;
											f.Nl.Add(gain * w.NLRight);
										}
									}
								}

								// 基礎に関係する柱リストの生成
								var px = dp.Points.SearchOnLine(strColumn, bx).ToList();
								for (var ixP = 0; ixP <= px.Count - 1; ixP++)
								{
									var ppx = px[ixP];
									var c = new Column(this, dp, ppx);
									f.Columns.Add(c);
									// A column load is split the same way among the footing lines
									// that pass through the column point.
									var lx2 = dp.Lines.SearchByPoint(strLFooting, ppx.Point, true);
									if (c.NL != 0.0f && lx2.Count > 0)
									{
										var gain = 1f / lx2.Count;
										f.Nl.Add(gain * c.NL);
									}
								}

								// LoadShareWidth補正　内部情報にあればその分を使う
								var px2 = GetFloorAreaOfFooting(dp, bx);
								for (var ixPx2 = 0; ixPx2 <= px2.Count - 1; ixPx2++)
								{
									var pxx2 = px2[ixPx2];
									// The footing's floor share width is the default. A
									// LoadShareWidth entry on the floor region overrides it and is
									// also written back to the footing.
									var sngLsw = f.FloorLoadShareWidth;
									if (pxx2.Info.ContainsKey("LoadShareWidth"))
										{ sngLsw = Convert.ToSingle(pxx2.Info["LoadShareWidth"]); f.LoadShareWidth = sngLsw; }

									// 基礎と床領域の交わる長さ
									var lx2 = pxx2.IncludedLine(bx, true, true); // 内包しないと断定できない
									// Length of the footing line inside this floor region, scaled
									// by 1/1000.
									var sngWdLength = lx2.GetLength() / 1000f;

									// 同じ床領域オブジェクトに登録されている内容
									var dFL = 0.0f; // 小梁以下の固定荷重/床面積
									var dLL = 0.0f; // 小梁以下の積載荷重/床面積
									var dSL = 0.0f; // 金物等の固定荷重/床面積
									if (pxx2.Info.ContainsKey("DeadLoadName"))
										dFL = GetDeadLoad(pxx2.Info["DeadLoadName"].ToString());
									if (pxx2.Info.ContainsKey("LiveLoadName"))
										dLL = GetLiveLoad(pxx2.Info["LiveLoadName"].ToString(), LiveLoadTypeEnum.Structure);
									if (pxx2.Info.ContainsKey("SnowLoadName"))
										dSL = SnowLoad;

									// ラインの位置による荷重要素の追加
									var LOCN = pxx2.GetDuplicatedLocation(bx);
									// When the region contains the line, the share width is
									// doubled.
									if (LOCN == SYRALIO.PolygonLocationEnum.Contain)
									{
										sngLsw = 2f * sngLsw;
									}

									// Each entry is [dead, live, snow, share width] for one floor
									// region.
									var floorLoad = new[] { dFL, dLL, dSL, sngLsw };
									f.FloorLoad.Add(floorLoad);
								}

								// DeltaBの自動計算(非ベタ基礎の場合のみ)
								if (!f.IsRectBeam)
								{
									if (isCalc)
									{
										var sngGp1 = float.MaxValue;

										// The width search starts at BStart and grows by
										// BIncrement until long-term pressure fits SoilCapacity or
										// B passes BaseMax. GpLong then keeps the last pressure
										// computed.
										f.B = f.BStart;
										while (f.B <= Footing.BaseMax)
										{
											sngGp1 = (f.NlSum + f.WySum + f.Wf + f.Wd) / f.Af;
											if (sngGp1 > Footing.SoilCapacity)
											{
												f.B += f.BIncrement;
												// An overhang-to-thickness overrun is reported
												// first, and a width overrun only when the ratio is
												// within limits. The IndexOf check keeps a message
												// from being added twice across iterations.
												if (f.BaseExtLength / f.t > Footing.BaseExtRatio)
												{
													var message = "・" + f.LocationAndRange + "の基礎梁でﾍﾞｰｽ厚に対するﾍﾞｰｽ跳ね出し寸法の比が規定値を超えました。\r\n";
													if (f.Result.ToString().IndexOf(message) == -1)
														f.Result.Append(message);
												}
												else if (f.B > Footing.BaseMax)
												{
													var message = "・" + f.LocationAndRange + "の基礎梁でﾍﾞｰｽ幅が規定値を超えました。\r\n";
													if (f.Result.ToString().IndexOf(message) == -1)
														f.Result.Append(message);
												}
											}
											else
											{
												// The accepted width is written back to the drawing
												// line's Info.
												f.LObject.Info.Set("B", f.B);
												break;
											}
										}

										f.GpLong = sngGp1;
									}
									else
									{
										// Without isCalc the current B is kept as it is, and
										// exceeding the soil capacity is only reported.
										var sngGp1 = (f.NlSum + f.WySum + f.Wf + f.Wd) / f.Af;
										if (sngGp1 > Footing.SoilCapacity)
										{
											var message = "・" + f.LocationAndRange + "の基礎梁でﾍﾞｰｽの接地圧が長期地耐力を超えています。\r\n";
											if (f.Result.ToString().IndexOf(message) == -1)
												f.Result.Append(message);
										}

										f.GpLong = sngGp1;
									}
								}

								GL.Add(f);
							}
						}
					}
				}

				// 地震時のみ短期接地圧計算(地震時は横断だけ検定するのと風時はどのみち短辺）
				Footing.Ixy = new List<float>();  //短期算出には、長期で使用されたIxyの総和を使用する
				for (var ixL = 0; ixL <= GL.Count - 1; ixL++)
				{
					var f = GL[ixL];
					if (Footing.Cx >= Footing.Cy)
					{
						if (f.IsHorizontal)
						{
							var sngL = f.Sy / 1000f;
							var X1 = f.Af * (float)Math.Pow(sngL - Footing.Cy, 2);
							Footing.Ixy.Add(X1);
						}
					}
					else
					{
						if (f.IsVertical)
						{
							var sngL = f.Sx / 1000f;
							var Y1 = f.Af * (float)Math.Pow(sngL - Footing.Cx, 2);
							Footing.Ixy.Add(Y1);
						}
					}
				}

				for (var ixL = 0; ixL <= GL.Count - 1; ixL++)
				{
					var f = GL[ixL];
					if (!f.IsRectBeam)
					{
						if (isCalc)
						{
							// GpShort starts equal to GpLong, so footings that are not checked
							// short-term keep the long-term pressure.
							f.GpShort = f.GpLong;

							// ベタ基礎でない時のみ短期検定する
							if ((Footing.Cx >= Footing.Cy && f.IsHorizontal) ||
							    (Footing.Cx < Footing.Cy && f.IsVertical))
							{
								while (f.B <= Footing.BaseMax)
								{
									// Short-term pressure adds overturning moment over section
									// modulus. IxySum is fixed from the earlier pass, so widening
									// B here does not raise the modulus; the long-term pressure
									// is recomputed for the current width.
									f.GpLong = (f.NlSum + f.WySum + f.Wf + f.Wd) / f.Af;
									f.Zxy = Footing.IxySum / f.OuterDistance; // 断面係数
									f.Wh = sngUx / f.Zxy;
									f.GpShort = f.GpLong + f.Wh;

									// The short-term limit is twice the long-term soil capacity.
									if (f.GpShort > 2f * Footing.SoilCapacity)
									{
										f.B += f.BIncrement;

										if (f.BaseExtLength / f.t > Footing.BaseExtRatio)
										{
											var message = "・" + f.LocationAndRange + "の基礎梁でﾍﾞｰｽ厚に対するﾍﾞｰｽ跳ね出し寸法の比が規定値を超えました。\r\n";
											if (f.Result.ToString().IndexOf(message) == -1)
												f.Result.Append(message);
										}
										else if (f.B > Footing.BaseMax)
										{
											var message = "・" + f.LocationAndRange + "の基礎梁でﾍﾞｰｽ幅が規定値を超えました。\r\n";
											if (f.Result.ToString().IndexOf(message) == -1)
												f.Result.Append(message);
										}
									}
									else
									{
										f.LObject.Info.Set("B", f.B);
										break;
									}
								}
							}
						}
						else
						{
							f.GpShort = f.GpLong;

							// ベタ基礎でない時のみ短期検定する
							if ((Footing.Cx >= Footing.Cy && f.IsHorizontal) ||
							    (Footing.Cx < Footing.Cy && f.IsVertical))
							{
								// The check-only path computes short-term pressure at the current
								// width without resizing.
								f.Zxy = Footing.IxySum / f.OuterDistance; // 断面係数
								f.Wh = sngUx / f.Zxy;
								f.GpShort = f.GpLong + f.Wh;
							}
						}
					}
				}

				// 終了確認と配筋マッチング
				for (var ix = 0; ix <= GL.Count - 1; ix++)
				{
					var f = GL[ix];

					// Only footings without earlier messages get rebar design. A message added
					// inside this block does not stop the rest of it.
					if (f.Result.Length == 0 && !f.IsRectBeam)
					{
						// 基礎梁の配筋計算
						var sngSigmaL = f.GpLong - (f.Wfu + f.Wd) / f.Af;
						// The footing's own weight (Wfu + Wd)/Af is taken off, so only the net
						// upward pressure bends the base.
						var sngSigmaS = f.GpShort - (f.Wfu + f.Wd) / f.Af;

						// The overhang is treated as a cantilever, with M = sigma*L^2/2 and Q =
						// sigma*L, where L is BaseExtLength/1000. Example: sigma 50 and overhang
						// 400 give M = 4 and Q = 20.
						var sngML = sngSigmaL * (f.BaseExtLength * f.BaseExtLength / 1000000f) / 2f; // 接地圧による片持ちスラブの曲げモーメント
						var sngMS = sngSigmaS * (f.BaseExtLength * f.BaseExtLength / 1000000f) / 2f;
						var sngQL = sngSigmaL * f.BaseExtLength / 1000f; // 接地圧によるせん断力
						var sngQS = sngSigmaS * f.BaseExtLength / 1000f;

						var BAR = 0.0f;
						// The bar diameter is read from characters 1–2 of BaseBar, so "D13@200"
						// gives 13. A string of three characters or fewer leaves BAR at 0 and
						// records a message.
						if (f.BaseBar.Length > 2)
							BAR = Convert.ToSingle(f.BaseBar.Substring(1, 2));
						else
						{
							var message = "・" + f.LocationAndRange + "の基礎梁でﾍﾞｰｽ筋が設定されていません。\r\n";
							if (f.Result.ToString().IndexOf(message) == -1)
								f.Result.Append(message);
						}

						// 鉄筋径による許容応力度設定
						var ftL = Footing.ftlSmall;
						var ftS = Footing.ftsSmall;
						// Bars of 19 or more switch to the large-bar allowable stresses.
						if (BAR >= 19)
						{
							ftL = Footing.ftlLarge;
							ftS = Footing.ftsLarge;
						}

						// The lever arm is 7/8 of the thickness less the cover.
						var sngJ = 7f * (f.t - f.cl) / 8f; // 有効せい

						// 8:Base筋の断面計算
						// 13, 16, 19
						var sngAtl = 1000000f * sngML / (ftL * sngJ); // 曲げモーメントによる必要主筋断面積
						var sngAts = 1000000f * sngMS / (ftS * sngJ);

						// Design uses the larger of the long-term and short-term requirements, for
						// both steel area and bar perimeter.
						var chk = sngAtl;
						if (sngAts > sngAtl)
							chk = sngAts;

						// 9:Base筋のRound計算
						var sngCll = 1000f * sngQL / (Footing.falU * sngJ); // Short直交方向梁 短:会議資料
						var sngCls = 1000f * sngQS / (Footing.fasU * sngJ);

						var chk2 = sngCll;
						if (sngCls > sngCll)
							chk2 = sngCls;

						// 10:必要鉄筋ピッチの算定
						var sngBBP1 = Footing.GetBaseBarPitchByAt(f.BaseBar, chk);
						var sngBBP2 = Footing.GetBaseBarPitchByCl(f.BaseBar, chk2);
						// The governing pitch is the smaller of the pitch needed for area and the
						// pitch needed for perimeter.
						var sngBBP3 = sngBBP1;
						if (sngBBP2 < sngBBP1)
							sngBBP3 = sngBBP2;

						f.BaseSigmaL = sngSigmaL;
						f.BaseSigmaS = sngSigmaS;
						f.BaseML = sngML;
						f.BaseMS = sngMS;
						f.BaseQL = sngQL;
						f.BaseQS = sngQS;
						f.BaseJ = sngJ;
						f.BaseAtl = sngAtl;
						f.BaseAts = sngAts;
						f.BaseCll = sngCll;
						f.BaseCls = sngCls;
						f.BasePitchByAt = sngBBP1;
						f.BasePitchByCl = sngBBP2;

						if (isCalc)
						{
							// ベース筋ピッチ最小値以下の場合、エラーとする(但し、ピッチ変更はしない）
							if (sngBBP3 < Footing.BaseBarPitchMin)
							{
								var message = "・" + f.LocationAndRange + "の基礎梁でﾍﾞｰｽ筋ﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました。\r\n";
								if (f.Result.ToString().IndexOf(message) == -1)
									f.Result.Append(message);
							}

							// 11:必要鉄筋ピッチの補正
							if (sngBBP3 > Footing.BaseBarPitchMax)
								sngBBP3 = Footing.BaseBarPitchMax;
							else
								sngBBP3 = Footing.BaseBarPitchRound * (int)(sngBBP3 / Footing.BaseBarPitchRound);

							// 12:ﾋﾟｯﾁ補正値のﾌｨｰﾄﾞﾊﾞｯｸ
							if (f.BaseBar.Length > 2)
							{
								// BaseBar is rebuilt from its first three characters plus the new
								// pitch and written back to the line.
								var strS = f.BaseBar.Substring(0, 3);
								f.BaseBar = strS + "@" + sngBBP3.ToString("0");
								f.LObject.Info.Set("BaseBar", f.BaseBar);
							}
						}
						else
						{
							// ベース筋ピッチを元に決定しているので補正不要と判定できる
							var strS = f.BaseBar.Split('@');
							// Only a "xxx@number" string is parsed. Its pitch gives the area and
							// perimeter provided per 1000 of width.
							if (strS.Length == 2 && strS[0].Length == 3 && Information.IsNumeric(strS[1]))
							{
								strS[0] = f.BaseBar.Substring(0, 3);
								sngBBP3 = Convert.ToSingle(f.BaseBar.Substring(4));
								f.BaseAt = 1000f * Footing.GetBarArea(strS[0]) / sngBBP3;
								f.BaseCl = 1000f * Footing.GetBarCircLength(strS[0]) / sngBBP3;
							}
						}
					}
				}

				// 65:リストをソートして終了
				var fx = new FootingSortComparer();
				// FootingSortComparer sets the order of the returned list.
				GL.Sort(fx);

				return GL;
			}
		}
		catch (Exception ex)
		{
			// Any failure, including the missing-outline case, is rethrown with the class and
			// method name appended to its message.
			throw new ApplicationException(ex.Message + "(" + m_ClassName + ".CalcBase)");
		}
	}
}
