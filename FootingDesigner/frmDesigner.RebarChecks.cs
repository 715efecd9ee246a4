/*
 * Check3rd validates the reinforcement input of every footing line, every vent hole on those
 * lines, and every slab area in the drawing data dp, and returns the problems as text. For each
 * line on the footing layer it builds a Footing and checks its height relation, main bars, stirrup
 * and, for some types, base bar. It then checks each vent-hole point on that line and, after all
 * lines, each slab-area polygon. Each problem becomes a bullet line ending in CRLF, appended only
 * when that exact text is not already present, so an empty result means nothing failed. Dispose
 * releases the designer components and then the base form.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner {
	public partial class frmDesigner : Form {
		string Check3rd() {
			try {
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				// BarList is used for footings and vent holes, and SlabBarList, from
				// GetBarList(true), only for slab bars; a bar name passes only on an exact string
				// match with a list entry.
				List<string> BarList = Footing.GetBarList();
				List<string> SlabBarList = Footing.GetBarList(true);

				for (int i = 0; i < dp.Lines.Count; i++) {
					if (dp.Lines[i].Layer == LayerEnum.LineFooting.ToString()) {
						LineObject lo = dp.Lines[i];
						Footing ft = new Footing(m_Fd, dp, lo);

						// Only the two Beta shapes must satisfy h1+h2 = t+h3, compared exactly;
						// for example h1=300, h2=150, t=150, h3=300 passes because both sides are
						// 450.
						if ((ft.Shape == FootingShapeEnum.BetaLn) || (ft.Shape == FootingShapeEnum.BetaIn))
							if (!((ft.h1 + ft.h2) == (ft.t + ft.h3))) {
								string ss = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " の高さ寸法が不正です(h1+h2=t+h3)。";
								// The duplicate test searches the whole text built so far, so a
								// message that is already present, even inside a longer one, is
								// not added again.
								if (sb.ToString().IndexOf(ss) == -1) sb.Append(ss + "\r\n");
							}

						if (ft.UpperMainBar != string.Empty) {
							// Each comma-separated entry must be count-bar: the count must match
							// ^[1-9][0-9]*$ (a positive integer with no leading zero) and the bar
							// must be in BarList; "02-x" fails the pattern, and "2" alone gives
							// one part and takes the else branch.
							string[] ss = ft.UpperMainBar.Split(',');
							for (int j = 0; j < ss.Length; j++) {
								string[] ss1 = ss[j].Split('-');
								if (ss1.Length == 2) {
									if (!(System.Text.RegularExpressions.Regex.Match(ss1[0], "^[1-9][0-9]*$").Success && BarList.Contains(ss1[1]))) {
										string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " の主筋の入力が不正です。";
										if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
									}
								} else {
									string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " の主筋の入力が不正です。";
									if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
								}
							}
						} else {
							string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " の主筋が設定されていません。";
							if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
						}

						// Lower main bars follow the same rules and produce the same message text
						// as the upper ones, so a fault in both adds only one line for the
						// footing.
						if (ft.LowerMainBar != string.Empty) {
							string[] ss = ft.LowerMainBar.Split(',');
							for (int j = 0; j < ss.Length; j++) {
								string[] ss1 = ss[j].Split('-');
								if (ss1.Length == 2) {
									if (!(System.Text.RegularExpressions.Regex.Match(ss1[0], "^[1-9][0-9]*$").Success && BarList.Contains(ss1[1]))) {
										string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " の主筋の入力が不正です。";
										if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
									}
								} else {
									string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " の主筋の入力が不正です。";
									if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
								}
							}
						} else {
							string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " の主筋が設定されていません。";
							if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
						}

						if (ft.Stirrup != string.Empty) {
							// A stirrup must be bar@spacing with exactly one '@', a bar from
							// BarList and a spacing that Information.IsNumeric accepts;
							// "x@200@100" splits into three parts and is rejected.
							string[] ss = ft.Stirrup.Split('@');
							if (ss.Length == 2) {
								if (!(BarList.Contains(ss[0]) && Microsoft.VisualBasic.Information.IsNumeric(ss[1]))) {
									string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " のｽﾀｰﾗｯﾌﾟの入力が不正です。";
									if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
								}
							} else {
								string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " のｽﾀｰﾗｯﾌﾟの入力が不正です。";
								if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
							}
						} else {
							string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " のｽﾀｰﾗｯﾌﾟが設定されていません。";
							if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
						}

						// The base bar is checked only for footings of type 布基礎 whose shape is
						// neither NunoRect nor NunoRect_W; every other footing skips this check
						// entirely.
						if ((ft.Type == "布基礎") && (ft.Shape != FootingShapeEnum.NunoRect) && (ft.Shape != FootingShapeEnum.NunoRect_W)) {
							if (ft.BaseBar != string.Empty) {
								string[] ss = ft.BaseBar.Split('@');
								if (ss.Length == 2) {
									if (!(BarList.Contains(ss[0]) && Microsoft.VisualBasic.Information.IsNumeric(ss[1]))) {
										string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " のﾍﾞｰｽ筋の入力が不正です。";
										if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
									}
								} else {
									string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " のﾍﾞｰｽ筋の入力が不正です。";
									if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
								}
							} else {
								string s = "・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " のﾍﾞｰｽ筋が設定されていません。";
								if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
							}
						}

						string[] l1 = new string[] { LayerEnum.VentHole.ToString() };
						// Vent holes are the VentHole-layer points that SearchOnLine finds on this
						// footing line, and each VentHole is built together with the footing ft.
						Points pc = dp.Points.SearchOnLine(l1, lo);

						for (int j = 0; j < pc.Count; j++) {
							VentHole vh = new VentHole(m_Fd, dp, pc[j], ft);

							// Vent-hole main bars use the footing's BarList and count-bar format.
							if (vh.UpperMainBar != string.Empty) {
								string[] ss = vh.UpperMainBar.Split(',');
								for (int k = 0; k < ss.Length; k++) {
									string[] ss1 = ss[k].Split('-');
									if (ss1.Length == 2) {
										if (!(System.Text.RegularExpressions.Regex.Match(ss1[0], "^[1-9][0-9]*$").Success && BarList.Contains(ss1[1]))) {
											// Vent-hole messages use GetPointInfo, so they name
											// the point rather than the footing line.
											string s = "・" + Fd.GetPointInfo(dp, pc[j], m_Fd.IsReverse) + " の主筋の入力が不正です。";
											if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
										}
									} else {
										string s = "・" + Fd.GetPointInfo(dp, pc[j], m_Fd.IsReverse) + " の主筋の入力が不正です。";
										if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
									}
								}
							} else {
								string s = "・" + Fd.GetPointInfo(dp, pc[j], m_Fd.IsReverse) + " の主筋が設定されていません。";
								if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
							}

							if (vh.LowerMainBar != string.Empty) {
								string[] ss = vh.LowerMainBar.Split(',');
								for (int k = 0; k < ss.Length; k++) {
									string[] ss1 = ss[k].Split('-');
									if (ss1.Length == 2) {
										if (!(System.Text.RegularExpressions.Regex.Match(ss1[0], "^[1-9][0-9]*$").Success && BarList.Contains(ss1[1]))) {
											string s = "・" + Fd.GetPointInfo(dp, pc[j], m_Fd.IsReverse) + " の主筋の入力が不正です。";
											if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
										}
									} else {
										string s = "・" + Fd.GetPointInfo(dp, pc[j], m_Fd.IsReverse) + " の主筋の入力が不正です。";
										if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
									}
								}
							} else {
								string s = "・" + Fd.GetPointInfo(dp, pc[j], m_Fd.IsReverse) + " の主筋が設定されていません。";
								if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
							}

							// The vent-hole stirrup follows the same bar@spacing rule as the
							// footing stirrup.
							if (vh.Stirrup != string.Empty) {
								string[] ss1 = vh.Stirrup.Split('@');
								if (ss1.Length == 2) {
									if (!(BarList.Contains(ss1[0]) && Microsoft.VisualBasic.Information.IsNumeric(ss1[1]))) {
										string s = "・" + Fd.GetPointInfo(dp, pc[j], m_Fd.IsReverse) + " のｽﾀｰﾗｯﾌﾟの入力が不正です。";
										if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
									}
								} else {
									string s = "・" + Fd.GetPointInfo(dp, pc[j], m_Fd.IsReverse) + " のｽﾀｰﾗｯﾌﾟの入力が不正です。";
									if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
								}
							} else {
								string s = "・" + Fd.GetPointInfo(dp, pc[j], m_Fd.IsReverse) + " のｽﾀｰﾗｯﾌﾟが設定されていません。";
								if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
							}
						}
					}
				}

				// Slab messages carry no location, so any number of slabs with the same fault
				// yield a single line after the duplicate test.
				for (int i = 0; i < dp.Polygons.Count; i++) {
					if (dp.Polygons[i].Layer == LayerEnum.SlabArea.ToString()) {
						PolygonObject po = dp.Polygons[i];
						Slab sl = new Slab(m_Fd, dp, po);

						if (sl.HBar != string.Empty) {
							string[] ss = sl.HBar.Split('@');
							if (ss.Length == 2) {
								// Slab bars use the bar@spacing format but are looked up in
								// SlabBarList instead of BarList.
								if (!(SlabBarList.Contains(ss[0]) && Microsoft.VisualBasic.Information.IsNumeric(ss[1]))) {
									string s = "・ｽﾗﾌﾞの横筋の入力が不正です。";
									if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
								}
							} else {
								string s = "・ｽﾗﾌﾞの横筋の入力が不正です。";
								if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
							}
						} else {
							string s = "・ｽﾗﾌﾞの横筋が設定されていません。";
							if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
						}

						if (sl.VBar != string.Empty) {
							string[] ss = sl.VBar.Split('@');
							if (ss.Length == 2) {
								if (!(SlabBarList.Contains(ss[0]) && Microsoft.VisualBasic.Information.IsNumeric(ss[1]))) {
									string s = "・ｽﾗﾌﾞの縦筋の入力が不正です。";
									if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
								}
							} else {
								string s = "・ｽﾗﾌﾞの縦筋の入力が不正です。";
								if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
							}
						} else {
							string s = "・ｽﾗﾌﾞの縦筋が設定されていません。";
							if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
						}

						// Lower horizontal and vertical bars are required and checked only when
						// the slab is double.
						if (sl.IsDouble) {
							if (sl.HLowerBar != string.Empty) {
								string[] ss = sl.HLowerBar.Split('@');
								if (ss.Length == 2) {
									if (!(SlabBarList.Contains(ss[0]) && Microsoft.VisualBasic.Information.IsNumeric(ss[1]))) {
										string s = "・ｽﾗﾌﾞの横筋(下端)の入力が不正です。";
										if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
									}
								} else {
									string s = "・ｽﾗﾌﾞの横筋(下端)の入力が不正です。";
									if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
								}
							} else {
								string s = "・ｽﾗﾌﾞの横筋(下端)が設定されていません。";
								if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
							}

							if (sl.VLowerBar != string.Empty) {
								string[] ss = sl.VLowerBar.Split('@');
								if (ss.Length == 2) {
									if (!(SlabBarList.Contains(ss[0]) && Microsoft.VisualBasic.Information.IsNumeric(ss[1]))) {
										string s = "・ｽﾗﾌﾞの縦筋(下端)の入力が不正です。";
										if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
									}
								} else {
									string s = "・ｽﾗﾌﾞの縦筋(下端)の入力が不正です。";
									if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
								}
							} else {
								string s = "・ｽﾗﾌﾞの縦筋(下端)が設定されていません。";
								if (sb.ToString().IndexOf(s) == -1) sb.Append(s + "\r\n");
							}
						}
					}
				}

				// An empty string is returned when every check passed.
				return sb.ToString();
			} catch (Exception ex) {
				// Only the message text is carried into the new exception, with the form's Name
				// and the method name appended in parentheses.
				throw new ApplicationException(ex.Message + "(" + this.Name + ".Check3rd)");
			}
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			// components is disposed only on the disposing path and only when it was created;
			// base.Dispose runs on both paths.
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
