/*
 * Supplies the bar rules and geometry for a footing section. Static lookups turn a bar designation
 * such as "D16" into stored anchorage, lap and joint lengths, and the GetMainBar overloads choose
 * and rewrite main-bar layout strings of the form "count-Ddia", with groups joined by ',' or '+'.
 * Those overloads are bounded by the shared static settings MainBarMin, MainBarMax and
 * IsMainBarDualSame. Other helpers derive stirrup pitch from shear and slab bar pitch from a
 * required quantity. Instance methods compare two footings, compute the section area and build
 * line and arc lists that trace stirrup shapes in section coordinates.
 */
using System;
using System.Drawing;
using System.Collections;
using SYRALIO;

namespace FootingDesigner
{
	/// <summary>
	/// 基礎断面
	/// </summary>
	public partial class Footing : IDisposable
	{
		/// <summary>
		/// 定着長さを求める
		/// </summary>
		/// <param name="bar"></param>
		/// <returns></returns>
		public static float GetCutLength(string bar)
		{
			// The match is exact and case-sensitive, so a designation that carries a pitch suffix
			// such as "D13@200" falls to the default and yields a length of 0 rather than an
			// exception.
			switch(bar)
			{
				case "D10":
					return CutLengthD10;
				case "D13":
					return CutLengthD13;
				case "D16":
					return CutLengthD16;
				case "D19":
					return CutLengthD19;
				case "D22":
					return CutLengthD22;
				case "D25":
					return CutLengthD25;
				default:
					return 0f;
			}
		}

		/// <summary>
		/// 継手長さを求める
		/// </summary>
		/// <param name="bar"></param>
		/// <returns></returns>
		public static float GetLapLength(string bar)
		{
			// Same exact-match rule as GetCutLength: any string outside D10 to D25 returns 0.
			switch(bar)
			{
				case "D10":
					return LapLengthD10;
				case "D13":
					return LapLengthD13;
				case "D16":
					return LapLengthD16;
				case "D19":
					return LapLengthD19;
				case "D22":
					return LapLengthD22;
				case "D25":
					return LapLengthD25;
				default:
					return 0f;
			}
		}

		/// <summary>
		/// Ｓ継手長さを求める
		/// </summary>
		/// <param name="bar"></param>
		/// <returns></returns>
		public static float GetSJointLength(string bar)
		{
			// The six designations recognised here, D10 to D25, are the same set the main-bar
			// tables below work with.
			switch(bar)
			{
				case "D10":
					return SJointLengthD10;
				case "D13":
					return SJointLengthD13;
				case "D16":
					return SJointLengthD16;
				case "D19":
					return SJointLengthD19;
				case "D22":
					return SJointLengthD22;
				case "D25":
					return SJointLengthD25;
				default:
					return 0f;
			}
		}

		/// <summary>
		/// Ｃ継手長さを求める
		/// </summary>
		/// <param name="bar"></param>
		/// <returns></returns>
		public static float GetCJointLength(string bar)
		{
			switch(bar)
			{
				case "D10":
					return CJointLengthD10;
				case "D13":
					return CJointLengthD13;
				case "D16":
					return CJointLengthD16;
				case "D19":
					return CJointLengthD19;
				case "D22":
					return CJointLengthD22;
				case "D25":
					return CJointLengthD25;
				default:
					return 0f;
			}
		}

		#region Utilities

		/// <summary>
		/// 梁主筋の配筋を求める（鉄筋量から）
		/// </summary>
		/// <param name="at"></param>
		/// <returns></returns>
		public static string GetMainBar(float at, bool isDouble)
		{
			// Picks a layout from fixed band tables keyed by the MainBarMin and MainBarMax
			// settings. In the single-layer tables every threshold is a sum of the per-bar values
			// 127 (D13), 199 (D16), 287 (D19), 387 (D22) and 507 (D25). For example, 1-D13,1-D16
			// has a bound of 127 + 199 = 326. With MainBarMin "D13", MainBarMax "D19" and at =
			// 300, the band 287 < at <= 326 gives "1-D13,1-D16".
			if(!isDouble)	// 1段筋の場合
			{
				#region 主筋最小径　：　D13
				// Within each min/max pair the bands ascend and meet end to end, so exactly one
				// band matches any at inside the range. The first test has no lower bound, so zero
				// or negative at returns the smallest layout.
				if(MainBarMin == "D13")
				{
					#region 主筋最大径　：　D13
					if(MainBarMax == "D13")
					{
						if(at <= 127f) return "1-D13";
						if(127f < at && at <= 254f) return "2-D13";
					}
						#endregion

						#region 主筋最大径　：　D16
					else if(MainBarMax == "D16")
					{
						if(at <= 127f) return "1-D13";
						if(127f < at && at <= 199f) return "1-D16";
						if(199f < at && at <= 254f) return "2-D13";
						if(254f < at && at <= 326f) return "1-D13,1-D16";
						if(326f < at && at <= 398f) return "2-D16";
					}
						#endregion

						#region 主筋最大径　：　D19
					else if(MainBarMax == "D19")
					{
						if(at <= 127f) return "1-D13";
						if(127f < at && at <= 199f) return "1-D16";
						if(199f < at && at <= 254f) return "2-D13";
						if(254f < at && at <= 287f) return "1-D19";
						if(287f < at && at <= 326f) return "1-D13,1-D16";
						if(326f < at && at <= 398f) return "2-D16";
						if(398f < at && at <= 486f) return "1-D16,1-D19";
						if(486f < at && at <= 574f) return "2-D19";
					}
						#endregion

						#region 主筋最大径　：　D22
					else if(MainBarMax == "D22")
					{
						if(at <= 127f) return "1-D13";
						if(127f < at && at <= 199f) return "1-D16";
						if(199f < at && at <= 254f) return "2-D13";
						if(254f < at && at <= 287f) return "1-D19";
						if(287f < at && at <= 326f) return "1-D13,1-D16";
						// Layouts are ordered by their total value, not by bar count. This is why
						// 1-D22 (387) falls between 1-D13,1-D16 (326) and 2-D16 (398), leaving the
						// narrow band 387 < at <= 398 for 2-D16.
						if(326f < at && at <= 387f) return "1-D22";
						if(387f < at && at <= 398f) return "2-D16";
						if(398f < at && at <= 486f) return "1-D16,1-D19";
						if(486f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 674f) return "1-D19,1-D22";
						if(674f < at && at <= 774f) return "2-D22";
					}
						#endregion

						#region 主筋最大径　：　D25
					else if(MainBarMax == "D25")
					{
						if(at <= 127f) return "1-D13";
						if(127f < at && at <= 199f) return "1-D16";
						if(199f < at && at <= 254f) return "2-D13";
						if(254f < at && at <= 287f) return "1-D19";
						if(287f < at && at <= 326f) return "1-D13,1-D16";
						if(326f < at && at <= 387f) return "1-D22";
						if(387f < at && at <= 398f) return "2-D16";
						if(398f < at && at <= 486f) return "1-D16,1-D19";
						if(486f < at && at <= 507f) return "1-D25";
						if(507f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 674f) return "1-D19,1-D22";
						if(674f < at && at <= 774f) return "2-D22";
						if(774f < at && at <= 894f) return "1-D22,1-D25";
						if(894f < at && at <= 1014f) return "2-D25";
					}
						#endregion
				}
					#endregion

					#region 主筋最小径　：　D16
				else if(MainBarMin == "D16")
				{
					#region 主筋最大径　：　D16
					if(MainBarMax == "D16")
					{
						if(at <= 199f) return "1-D16";
						if(199f < at && at <= 398f) return "2-D16";
					}
						#endregion

						#region 主筋最大径　：　D19
					else if(MainBarMax == "D19")
					{
						if(at <= 199f) return "1-D16";
						if(199f < at && at <= 287f) return "1-D19";
						if(287f < at && at <= 398f) return "2-D16";
						if(398f < at && at <= 486f) return "1-D16,1-D19";
						if(486f < at && at <= 574f) return "2-D19";
					}
						#endregion

						#region 主筋最大径　：　D22
					else if(MainBarMax == "D22")
					{
						if(at <= 199f) return "1-D16";
						if(199f < at && at <= 287f) return "1-D19";
						if(287f < at && at <= 387f) return "1-D22";
						if(387f < at && at <= 398f) return "2-D16";
						if(398f < at && at <= 486f) return "1-D16,1-D19";
						if(486f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 674f) return "1-D19,1-D22";
						if(674f < at && at <= 774f) return "2-D22";
					}
						#endregion

						#region 主筋最大径　：　D25
					else if(MainBarMax == "D25")
					{
						if(at <= 199f) return "1-D16";
						if(199f < at && at <= 287f) return "1-D19";
						if(287f < at && at <= 387f) return "1-D22";
						if(387f < at && at <= 398f) return "2-D16";
						if(398f < at && at <= 486f) return "1-D16,1-D19";
						if(486f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 674f) return "1-D19,1-D22";
						if(674f < at && at <= 774f) return "2-D22";
						if(774f < at && at <= 894f) return "1-D22,1-D25";
						if(894f < at && at <= 1014f) return "2-D25";
					}
						#endregion
				}
					#endregion

					#region 主筋最小径　：　D19
				else if(MainBarMin == "D19")
				{
					#region 主筋最大径　：　D19
					if(MainBarMax == "D19")
					{
						if(at <= 287f) return "1-D19";
						if(287f < at && at <= 574f) return "2-D19";
					}
						#endregion

						#region 主筋最大径　：　D22
					else if(MainBarMax == "D22")
					{
						if(at <= 287f) return "1-D19";
						if(287f < at && at <= 387f) return "1-D22";
						if(387f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 674f) return "1-D19,1-D22";
						if(674f < at && at <= 774f) return "2-D22";
					}
						#endregion

						#region 主筋最大径　：　D25
					else if(MainBarMax == "D25")
					{
						if(at <= 287f) return "1-D19";
						if(287f < at && at <= 387f) return "1-D22";
						if(387f < at && at <= 507f) return "1-D25";
						if(507f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 674f) return "1-D19,1-D22";
						if(674f < at && at <= 774f) return "2-D22";
						if(774f < at && at <= 894f) return "1-D22,1-D25";
						if(894f < at && at <= 1014f) return "2-D25";
					}
						#endregion
				}
					#endregion

					#region 主筋最小径　：　D22
				else if(MainBarMin == "D22")
				{
					#region 主筋最大径　：　D22
					if(MainBarMax == "D22")
					{
						if(at <= 387f) return "1-D22";
						if(387f < at && at <= 774f) return "2-D22";
					}
						#endregion

						#region 主筋最大径　：　D25
					else if(MainBarMax == "D25")
					{
						if(at <= 387f) return "1-D22";
						if(387f < at && at <= 507f) return "1-D25";
						if(507f < at && at <= 774f) return "2-D22";
						if(774f < at && at <= 894f) return "1-D22,1-D25";
						if(894f < at && at <= 1014f) return "2-D25";
					}
						#endregion
				}
					#endregion

					#region 主筋最小径　：　D25
				else if(MainBarMin == "D25")
				{
					#region 主筋最大径　：　D25
					if(MainBarMax == "D25")
					{
						if(at <= 507f) return "1-D25";
						if(507f < at && at <= 1014f) return "2-D25";
					}
						#endregion
				}
					#endregion
			}
			else	// 2段筋の場合
			{
				#region 主筋最小径　：　D13
				// The two-layer tables double every count and every threshold of the single-layer
				// ones. For example, 2-D13 reaches 254 and 4-D13 reaches 508, so the same at maps
				// to a layout of twice as many bars.
				if(MainBarMin == "D13")
				{
					#region 主筋最大径　：　D13
					if(MainBarMax == "D13")
					{
						if(at <= 254f) return "2-D13";
						if(254f < at && at <= 508f) return "4-D13";
					}
						#endregion

						#region 主筋最大径　：　D16
					else if(MainBarMax == "D16")
					{
						if(at <= 254f) return "2-D13";
						if(254f < at && at <= 398f) return "2-D16";
						if(398f < at && at <= 508f) return "4-D13";
						if(508f < at && at <= 652f) return "2-D13,2-D16";
						if(652f < at && at <= 796f) return "4-D16";
					}
						#endregion

						#region 主筋最大径　：　D19
					else if(MainBarMax == "D19")
					{
						if(at <= 254f) return "2-D13";
						if(254f < at && at <= 398f) return "2-D16";
						if(398f < at && at <= 508f) return "4-D13";
						if(508f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 652f) return "2-D13,2-D16";
						if(652f < at && at <= 796f) return "4-D16";
						if(796f < at && at <= 972f) return "2-D16,2-D19";
						if(972f < at && at <= 1148f) return "4-D19";
					}
						#endregion

						#region 主筋最大径　：　D22
					else if(MainBarMax == "D22")
					{
						if(at <= 254f) return "2-D13";
						if(254f < at && at <= 398f) return "2-D16";
						if(398f < at && at <= 508f) return "4-D13";
						if(508f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 652f) return "2-D13,2-D16";
						if(652f < at && at <= 774f) return "2-D22";
						if(774f < at && at <= 796f) return "4-D16";
						if(796f < at && at <= 972f) return "2-D16,2-D19";
						if(972f < at && at <= 1148f) return "4-D19";
						if(1148f < at && at <= 1348f) return "2-D19,2-D22";
						if(1348f < at && at <= 1548f) return "4-D22";
					}
						#endregion

						#region 主筋最大径　：　D25
					else if(MainBarMax == "D25")
					{
						if(at <= 254f) return "2-D13";
						if(254f < at && at <= 398f) return "2-D16";
						if(398f < at && at <= 508f) return "4-D13";
						if(508f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 652f) return "2-D13,2-D16";
						if(652f < at && at <= 774f) return "2-D22";
						if(774f < at && at <= 796f) return "4-D16";
						if(796f < at && at <= 972f) return "2-D16,2-D19";
						if(972f < at && at <= 1014f) return "2-D25";
						if(1014f < at && at <= 1148f) return "4-D19";
						if(1148f < at && at <= 1348f) return "2-D19,2-D22";
						if(1348f < at && at <= 1548f) return "4-D22";
						if(1548f < at && at <= 1788f) return "2-D22,2-D25";
						if(1788f < at && at <= 2028f) return "4-D25";
					}
						#endregion
				}
					#endregion

					#region 主筋最小径　：　D16
				else if(MainBarMin == "D16")
				{
					#region 主筋最大径　：　D16
					if(MainBarMax == "D16")
					{
						if(at <= 398f) return "2-D16";
						if(398f < at && at <= 796f) return "4-D16";
					}
						#endregion

						#region 主筋最大径　：　D19
					else if(MainBarMax == "D19")
					{
						if(at <= 398f) return "2-D16";
						if(398f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 796f) return "4-D16";
						if(796f < at && at <= 972f) return "2-D16,2-D19";
						if(972f < at && at <= 1148f) return "4-D19";
					}
						#endregion

						#region 主筋最大径　：　D22
					else if(MainBarMax == "D22")
					{
						if(at <= 398f) return "2-D16";
						if(398f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 774f) return "2-D22";
						if(774f < at && at <= 796f) return "4-D16";
						if(796f < at && at <= 972f) return "2-D16,2-D19";
						if(972f < at && at <= 1148f) return "4-D19";
						if(1148f < at && at <= 1348f) return "2-D19,2-D22";
						if(1348f < at && at <= 1548f) return "4-D22";
					}
						#endregion

						#region 主筋最大径　：　D25
					else if(MainBarMax == "D25")
					{
						if(at <= 398f) return "2-D16";
						if(398f < at && at <= 574f) return "2-D19";
						if(574f < at && at <= 774f) return "2-D22";
						if(774f < at && at <= 796f) return "4-D16";
						if(796f < at && at <= 972f) return "2-D16,2-D19";
						if(972f < at && at <= 1014f) return "2-D25";
						if(1014f < at && at <= 1148f) return "4-D19";
						if(1148f < at && at <= 1348f) return "2-D19,2-D22";
						if(1348f < at && at <= 1548f) return "4-D22";
						if(1548f < at && at <= 1788f) return "2-D22,2-D25";
						if(1788f < at && at <= 2028f) return "4-D25";
					}
						#endregion
				}
					#endregion

					#region 主筋最小径　：　D19
				else if(MainBarMin == "D19")
				{
					#region 主筋最大径　：　D19
					if(MainBarMax == "D19")
					{
						if(at <= 574f) return "2-D19";
						if(574f < at && at <= 1148f) return "4-D19";
					}
						#endregion

						#region 主筋最大径　：　D22
					else if(MainBarMax == "D22")
					{
						if(at <= 574f) return "2-D19";
						if(574f < at && at <= 774f) return "2-D22";
						if(774f < at && at <= 1148f) return "4-D19";
						if(1148f < at && at <= 1348f) return "2-D19,2-D22";
						if(1348f < at && at <= 1548f) return "4-D22";
					}
						#endregion

						#region 主筋最大径　：　D25
					else if(MainBarMax == "D25")
					{
						if(at <= 574f) return "2-D19";
						if(574f < at && at <= 774f) return "2-D22";
						if(774f < at && at <= 1014f) return "2-D25";
						if(1014f < at && at <= 1148f) return "4-D19";
						if(1148f < at && at <= 1348f) return "2-D19,2-D22";
						if(1348f < at && at <= 1548f) return "4-D22";
						if(1548f < at && at <= 1788f) return "2-D22,2-D25";
						if(1788f < at && at <= 2028f) return "4-D25";
					}
						#endregion
				}
					#endregion

					#region 主筋最小径　：　D22
				else if(MainBarMin == "D22")
				{
					#region 主筋最大径　：　D22
					if(MainBarMax == "D22")
					{
						if(at <= 774f) return "2-D22";
						if(774f < at && at <= 1548f) return "4-D22";
					}
						#endregion

						#region 主筋最大径　：　D25
					else if(MainBarMax == "D25")
					{
						if(at <= 774f) return "2-D22";
						if(774f < at && at <= 1014f) return "2-D25";
						if(1014f < at && at <= 1548f) return "4-D22";
						if(1548f < at && at <= 1788f) return "2-D22,2-D25";
						if(1788f < at && at <= 2028f) return "4-D25";
					}
						#endregion
				}
					#endregion

					#region 主筋最小径　：　D25
				else if(MainBarMin == "D25")
				{
					#region 主筋最大径　：　D25
					if(MainBarMax == "D25")
					{
						if(at <= 1014f) return "2-D25";
						if(1014f < at && at <= 2028f) return "4-D25";
					}
						#endregion
				}
					#endregion
			}

			// Reached when at exceeds the largest band for the pair, or when MainBarMin and
			// MainBarMax do not form one of the listed pairs (for example, min larger than max).
			// Callers must treat the empty string as "no layout found".
			return string.Empty;
		}


		/// <summary>
		/// 同列・段重ね筋の結合
		/// </summary>
		/// <param name="bar"></param>
		/// <returns></returns>
		public static string GetMainBar(string bar)
		{
			// Substring(1) drops the leading "D". Convert.ToInt32 throws if a setting is not of
			// the form "D" followed by digits.
			int min = Convert.ToInt32(MainBarMin.Substring(1));
			int max = Convert.ToInt32(MainBarMax.Substring(1));
			string[] data = bar.Split(',');

			// A '+' anywhere takes precedence over ',', so "2-D13+1-D16" splits into two groups,
			// and a string holding both separators splits on '+' only.
			if(bar.IndexOf("+") != -1) data = bar.Split('+');

			// With one group the count text is passed through unchanged; only the diameter is
			// checked against the limits.
			if(data.Length == 1)
			{
				string[] data1 = data[0].Split('-');
				int d1 = Convert.ToInt32(data1[1].Substring(1));
				// An oversized diameter yields a Japanese message string instead of a layout, so
				// callers cannot tell a result from an error by format alone unless they check for
				// it.
				if(d1 > max) return "鉄筋径が最大径(" + MainBarMax + ")を超えました。";
				// Diameters below the minimum are raised to it. For example, "3-D13" with
				// MainBarMin "D16" becomes "3-D16".
				if(d1 < min) d1 = min;

				return data1[0] + "-D" + d1.ToString();
			}
			else	// data.Length == 2
			{
				// Only the first two groups are read; any further groups in the input are ignored.
				string[] data1 = data[0].Split('-');
				int n1 = Convert.ToInt32(data1[0]);
				int d1 = Convert.ToInt32(data1[1].Substring(1));
				if(d1 > max) return "鉄筋径が最大径(" + MainBarMax + ")を超えました。";
				if(d1 < min) d1 = min;

				string[] data2 = data[1].Split('-');
				int n2 = Convert.ToInt32(data2[0]);
				int d2 = Convert.ToInt32(data2[1].Substring(1));
				if(d2 > max) return "鉄筋径が最大径(" + MainBarMax + ")を超えました。";
				if(d2 < min) d2 = min;

				// Once clamped, equal diameters are merged by adding counts. For example,
				// "2-D13+1-D16" with MainBarMin "D16" becomes "3-D16".
				if(d1 == d2)	// 同径の場合
				{
					return (n1 + n2).ToString() + "-D" + d1.ToString();
				}
				else
				{
					// When IsMainBarDualSame is set, mixed diameters are unified to the larger one
					// with the total count. For example, "2-D13,1-D16" becomes "3-D16".
					if(IsMainBarDualSame)	// 段違いの径を一致させる場合
					{
						int num = n1 + n2;
						if(d1 > d2) return num.ToString() + "-D" + d1.ToString();
						return num.ToString() + "-D" + d2.ToString();
					}
					else	// 段違いの径を一致させない場合
					{
						// Otherwise both groups are rebuilt joined by ',', so a '+' input comes
						// back comma-separated, with clamped diameters.
						return data1[0] + "-D" + d1.ToString() + "," + data2[0] + "-D" + d2.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Returns whichever of the two layout strings has the larger count-times-diameter total,
		/// comparing the strings without altering them.
		/// </summary>
		public static string GetMainBar(string upper, string lower)
		{
			// An empty string on either side short-circuits to empty before any parsing, which
			// would otherwise fail on the missing '-' part.
			if(upper == string.Empty || lower == string.Empty) return string.Empty;

			// The totals weight each bar by its nominal diameter number, not its area. For
			// example, "3-D16" scores 48, while "2-D19,1-D13" scores 38 + 13 = 51 and wins.
			int Au = 0;	// 上端筋量（本数×径）
			int Al = 0;	// 下端筋量（本数×径）

			string[] data = upper.Split(',');
			if(upper.IndexOf("+") != -1) data = upper.Split('+');

			string[] data2 = lower.Split(',');
			if(lower.IndexOf("+") != -1) data2 = lower.Split('+');

			if(data.Length == 1)
			{
				string[] data1 = data[0].Split('-');
				int num = Convert.ToInt32(data1[0]);
				int dia = Convert.ToInt32(data1[1].Substring(1));
				Au = num * dia;
			}
			else
			{
				string[] data1 = data[0].Split('-');
				int num = Convert.ToInt32(data1[0]);
				int dia = Convert.ToInt32(data1[1].Substring(1));

				string[] data4 = data[1].Split('-');
				int num2 = Convert.ToInt32(data4[0]);
				int dia2 = Convert.ToInt32(data4[1].Substring(1));
				Au = num * dia + num2 * dia2;
			}

			if(data2.Length == 1)
			{
				string[] data3 = data2[0].Split('-');
				int num = Convert.ToInt32(data3[0]);
				int dia = Convert.ToInt32(data3[1].Substring(1));
				Al = num * dia;
			}
			else
			{
				string[] data3 = data2[0].Split('-');
				int num = Convert.ToInt32(data3[0]);
				int dia = Convert.ToInt32(data3[1].Substring(1));

				string[] data4 = data2[1].Split('-');
				int num2 = Convert.ToInt32(data4[0]);
				int dia2 = Convert.ToInt32(data4[1].Substring(1));
				Al = num * dia + num2 * dia2;
			}

			// A tie returns lower.
			if(Au > Al) return upper;
			return lower;
		}


		/// <summary>
		/// Computes a stirrup spacing for shear q. It compares q with the allowance qa = a·b·d·fs,
		/// derives a shear reinforcement ratio Pw and converts it to a spacing as1 / (b·Pw), capped
		/// at StirrupPitchMax. The isShort flag switches both fs and ft from their long-term
		/// settings to the short-term ones.
		/// </summary>
		public static float GetStirrupPitch(Footing fg, float q, float a, bool isShort)
		{
			float b = fg.b;
			// The depth used is 0.875 times h1 + h2 − ct. For example, h1 + h2 = 850 with ct = 50
			// gives d = 700.
			float d = 0.875f * (fg.h1 + fg.h2 - fg.ct);
			// The absolute value makes the result independent of the sign of the shear. The factor
			// 1000 rescales q to the units of the product a·b·d·fs.
			q = 1000f * Math.Abs(q);
			float fs = Fsl;
			float ft = ftlSmall;
			if(isShort)
			{
				fs = Fss;
				ft = ftsSmall;
			}

			// Takes the first three characters, such as "D10" from "D10@200", which assumes a
			// two-digit designation at least three characters long. A shorter Stirrup string
			// throws.
			string sti = fg.Stirrup.Substring(0, 3);
			// Stirrups of 19 or more use the large-diameter ft values, keeping the long- or
			// short-term choice made above.
			if(GetBarDiameter(sti) >= 19f)
			{
				if(!isShort) ft = ftlLarge;
				else ft = ftsLarge;
			}

			float as1 = GetBarArea(sti);
			// IsDouble doubles the steel area per set before the spacing is computed, which
			// doubles the spacing for the same Pw.
			if(fg.IsDouble) as1 = 2f * as1;
			float qa = a * b * d * fs;
			float Pw = 0f;
			float s = 0f;
			// When the allowance already covers q, the spacing comes either from the minimum ratio
			// 0.002 or directly from StirrupPitchMax. For example, b = 300 and as1 = 142 give s =
			// 142 / 0.6 ≈ 236.7 before the cap.
			if(qa >= q)
			{
				if(UseBeamAtMin)	// 最小せん断補強筋比を使用する場合
				{
					Pw = 0.002f;
					s = as1 / (b * Pw);
				}
				else
				{
					s = StirrupPitchMax;
				}
			}
			else
			{
				// The shortfall q − qa is carried by steel at half of ft, added on top of the
				// 0.002 base ratio. For example, with b = 300 and as1 = 142.66, a resulting Pw of
				// 0.004 gives s ≈ 118.9.
				Pw = 0.002f + (q - qa)/(0.5f * b * d * ft);
				s = as1 / (b * Pw);
			}
			// The cap applies in every branch, so the spacing never exceeds StirrupPitchMax.
			if(s > StirrupPitchMax) s = StirrupPitchMax;
			return s;
		}

		/// <summary>
		/// べた基礎主筋本数からピッチを求める
		/// </summary>
		/// <param name="bar"></param>
		/// <param name="at"></param>
		/// <returns></returns>
		public static float GetBaseBarPitchByAt(string bar, float at)
		{
			// Drops any "@..." pitch suffix so GetBarArea receives the bare designation.
			int pos = bar.IndexOf("@");
			if(pos != -1) bar = bar.Substring(0, pos);

			// num is the bar count needed per 1000 of width. For example, at = 1000 with a bar
			// area of 100 gives 10 bars and a pitch of 100. An at of 0 makes num 0 and float
			// division returns infinity rather than throwing.
			float num = at / GetBarArea(bar);
			return 1000f / num;
		}

		/// <summary>
		/// べた基礎主筋本数からピッチを求める
		/// </summary>
		/// <param name="bar"></param>
		/// <param name="cl"></param>
		/// <returns></returns>
		public static float GetBaseBarPitchByCl(string bar, float cl)
		{
			int pos = bar.IndexOf("@");
			if(pos != -1) bar = bar.Substring(0, pos);

			// Same scheme as GetBaseBarPitchByAt, but divides a required circumference total by
			// one bar's circumference from GetBarCircLength.
			float num = cl / GetBarCircLength(bar);
			return 1000f / num;
		}
		#endregion

		#region public bool IsSame(Footing fg)
		/// <summary>
		/// インスタンスの各変数が同じであるか検証する
		/// </summary>
		/// <param name="fg"></param>
		/// <returns></returns>
		public bool IsSame(Footing fg)
		{
			// Types must match first. The field set compared then depends on the type: べた基礎
			// footings compare B1, B2, h3 and dh, while others compare B, Bo, Bs, DeltaS and
			// BaseBar. All float fields use exact equality, and a null fg throws on the first
			// access.
			if(fg.Type != m_Type) return false;
			if(m_Type == "べた基礎")
			{
				if(m_Shape != fg.Shape) return false;
				if(m_b != fg.b) return false;
				if(m_B1 != fg.B1) return false;
				if(m_B2 != fg.B2) return false;
				if(m_h1 != fg.h1) return false;
				if(m_h2 != fg.h2) return false;
				if(m_h3 != fg.h3) return false;
				if(m_dh != fg.dh) return false;
				if(m_t != fg.t) return false;
				if(ct != fg.ct) return false;
				if(cb != fg.cb) return false;
				if(m_UpperMainBar != fg.UpperMainBar) return false;
				if(m_LowerMainBar != fg.LowerMainBar) return false;
				if(m_MidBar != fg.MidBar) return false;
				if(m_Stirrup != fg.Stirrup) return false;
				if(m_TransmitBar != fg.TransmitBar) return false;
			}
			else
			{
				if(m_Shape != fg.Shape) return false;
				if(m_b != fg.b) return false;
				if(m_B != fg.B) return false;
				if(m_Bo != fg.Bo) return false;
				if(m_Bs != fg.Bs) return false;
				if(m_h1 != fg.h1) return false;
				if(m_h2 != fg.h2) return false;
				if(m_t != fg.t) return false;
				if(m_DeltaS != fg.DeltaS) return false;
				if(ct != fg.ct) return false;
				if(cb != fg.cb) return false;
				if(m_UpperMainBar != fg.UpperMainBar) return false;
				if(m_LowerMainBar != fg.LowerMainBar) return false;
				if(m_MidBar != fg.MidBar) return false;
				if(m_Stirrup != fg.Stirrup) return false;
				if(m_BaseBar != fg.BaseBar) return false;
				if(m_TransmitBar != fg.TransmitBar) return false;
			}

			return true;
		}

		#endregion

		#region public float GetArea()

		/// <summary>
		/// 断面積（㎡単位）
		/// </summary>
		/// <returns></returns>
		public float GetArea()
		{
			try
			{
				float area = 0f;

				// Area in square units of the input dimensions, chosen by shape; a shape matching
				// no branch returns 0. For NunoTi with b = 150, h1 + h2 = 800, t = 150 and B =
				// 600, the area is 150·650 + 150·600 = 187500, and 0.1875 after the division
				// below.
				if(m_Shape == FootingShapeEnum.NunoTi)	// 布基礎　T形
				{
					area = m_b * (m_h1 + m_h2 - m_t) + m_t * m_B;
				}

				// The NunoTi test is a separate if. Because m_Shape holds one value, at most one
				// branch of the whole sequence assigns area.
				if(m_Shape == FootingShapeEnum.BetaL)	// L形
				{
					area = m_b * (m_h1 + m_h2 - m_h3) - bi * m_t + (2f * m_B1 + m_B2) * m_h3 / 2f;
				}
				else if(m_Shape == FootingShapeEnum.BetaI)	// I形
				{
					area = m_b * (m_h1 + m_h2 - m_h3 - m_t) + (m_B1 + m_B2) * m_h3;
				}
				else if(m_Shape == FootingShapeEnum.BetaId)	// ID形
				{
					if(m_dh >= m_h3) area = m_b * (m_h1 + m_h2 - m_h3 - m_t) - m_b * m_t + (m_B1 + m_B2) * m_h3 + m_b * (m_dh - m_h3) / 2f;
					else area = m_b * (m_h1 + m_h2 - m_h3 - m_t) - m_b * m_t + (m_B1 + m_B2) * m_h3;
				}
				else if(m_Shape == FootingShapeEnum.BetaLn)	// Ln形
				{
					area = m_b * (m_h1 + m_h2 - m_h3) - bi * m_t / 2f + (2f * m_B1 + m_B2) * m_h3 / 2f;
				}
				else if(m_Shape == FootingShapeEnum.BetaIn)	// In形
				{
					// The In shape counts only the (B1 + B2)·h3 part; b, h1 and h2 do not enter.
					area = (m_B1 + m_B2) * m_h3;
				}

				return area / 1000000f;	// 単位を㎡に変換
			}
			catch(Exception ex)
			{
				// Any failure is rethrown as ApplicationException carrying only the original
				// message, so callers catch that type. The same wrapping is used by the length and
				// geometry methods below.
				throw new System.ApplicationException(ex.Message);
			}
		}

		#endregion

		#region 線形

		/// <summary>
		/// Linear型帯筋の線形長さを求める
		/// </summary>
		/// <returns></returns>
		private float GetStirrupLength()
		{
			try
			{
				float hook = 100f;
				// Both hooks are 100 each when m_HasStirrupHook is set, and 0 otherwise.
				if(!m_HasStirrupHook) hook = 0f;

				// The length runs between the upper and lower bar centres plus both hooks. For
				// example, h1 + h2 = 900 with offsets of 60 and 60 gives 780 + 200 = 980.
				return m_h1 + m_h2 - UpperBarCenterFromStpTop - LowerBarCenterFromStpBottom + 2f * hook;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Linear型ベース筋の線形長さを求める
		/// </summary>
		/// <returns></returns>
		private float GetBaseBarLength()
		{
			try
			{
				float hook = 100f;
				if(!m_HasStirrupHook) hook = 0f;

				// Uses the stirrup hook flag for the base bar too. B less TransmitBarKs at each
				// end, plus two hooks, gives the length. For example, B = 1000, TransmitBarKs = 50
				// and hooks on give 900 + 200 = 1100.
				return m_B - 2f * TransmitBarKs + 2f * hook;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Linear型ファウンデーション側面補強筋UT形
		/// </summary>
		/// <returns></returns>
		public ArrayList GetLinearBar_H()
		{
			try
			{
				#region ArrayList、帯筋種類
				// Builds a closed stirrup outline around the four corner bar centres: two vertical
				// legs, top and bottom lines, four quarter arcs of radius r and two hook tails. X
				// is measured from the section centreline and Y from the h1/h2 boundary, with h1
				// upward.
				ArrayList ls = new ArrayList();
				string sti = m_Stirrup;
				int index = sti.IndexOf("@");
				if(index != -1) sti = sti.Substring(0, index);
				// Every offset below depends on this radius, so changing it moves the legs and
				// lines together with the arcs.
				float r = 20f;		// 円弧半径
				#endregion

				#region 各直線座標
				// The legs sit r outside the corner bar centres at ±(b/2 − cx). For example, b =
				// 300, cx = 50 and r = 20 put the bar centres at ±100 and the legs at ±120.
				PointF p1 = new PointF(-m_b/2f + m_cx - r, -m_h2 + m_cb1);
				PointF p2 = new PointF(-m_b/2f + m_cx - r, m_h1 - m_ct1);
				PointF p3 = new PointF(m_b/2f - m_cx + r, -m_h2 + m_cb1);
				PointF p4 = new PointF(m_b/2f - m_cx + r, m_h1 - m_ct1);
				#endregion

				#region 各円弧座標
				// These points are the ends of the top and bottom lines, r beyond the bar rows and
				// spanning only between the corner bar centres, so the arcs close the gaps.
				PointF cp1 = new PointF(-m_b/2f + m_cx, -m_h2 + m_cb1 - r);
				PointF cp2 = new PointF(m_b/2f - m_cx, -m_h2 + m_cb1 - r);
				PointF cp3 = new PointF(-m_b/2f + m_cx, m_h1 - m_ct1 + r);
				PointF cp4 = new PointF(m_b/2f - m_cx, m_h1 - m_ct1 + r);
				// Each hook tail ends at a tangent point shifted r·tan 22.5° from the top-right
				// corner, along the top line or along the right leg. From there it runs 40 back
				// toward the interior at 45°, as 40/√2 in each axis.
				PointF q1 = new PointF(m_b/2f - m_cx - r * (float)Math.Tan(22.5d / 180d * Math.PI), m_h1 - m_ct1 + r);
				PointF sp1 = new PointF(q1.X - 40f / (float)Math.Sqrt(2d), q1.Y - 40f / (float)Math.Sqrt(2d));
				PointF q2 = new PointF(m_b/2f - m_cx + r, m_h1 - m_ct1 - r * (float)Math.Tan(22.5d / 180d * Math.PI));
				PointF sp2 = new PointF(q2.X - 40f / (float)Math.Sqrt(2d), q2.Y - 40f / (float)Math.Sqrt(2d));
				PointF cp5 = new PointF(-m_b/2f + m_cx, -m_h2 + m_cb1);
				PointF cp6 = new PointF(-m_b/2f + m_cx, m_h1 - m_ct1);
				PointF cp7 = new PointF(m_b/2f - m_cx, -m_h2 + m_cb1);
				PointF cp8 = new PointF(m_b/2f - m_cx, m_h1 - m_ct1);
				#endregion

				#region 各形状のインスタンス生成、リストに追加
				// Adding to the list in a fixed order leaves the four lines first, then the two
				// flagged tails, then the arcs; consumers that index the list depend on this
				// order.
				LineObject ln = new LineObject(p1, p2);
				ls.Add(ln);
				ln = new LineObject(p3, p4);
				ls.Add(ln);
				ln = new LineObject(cp1, cp2);
				ls.Add(ln);
				ln = new LineObject(cp3, cp4);
				ls.Add(ln);
				ln = new LineObject(sp1, q1);
				ln.Info.Set("StartClose", true);
				ls.Add(ln);
				ln = new LineObject(sp2, q2);
				ln.Info.Set("StartClose", true);
				ls.Add(ln);
				// The quarter arcs are centred on the corner bar centres: 180–270° bottom-left,
				// 90–180° top-left, 270–360° bottom-right and 0–90° top-right.
				ArcObject ac = new ArcObject(cp5, r, 180f, 270f, sti);
				ls.Add(ac);
				ac = new ArcObject(cp6, r, 90f, 180f, sti);
				ls.Add(ac);
				ac = new ArcObject(cp7, r, 270f, 360f, sti);
				ls.Add(ac);
				ac = new ArcObject(cp8, r, 0f, 90f, sti);
				ls.Add(ac);
				#endregion

				return ls;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Linear型ファウンデーション　I形
		/// </summary>
		/// <returns></returns>
		public ArrayList GetLinearBar_I()
		{
			try
			{
				#region ArrayList、帯筋種類
				ArrayList ls = new ArrayList();
				string sti = m_Stirrup;
				int index = sti.IndexOf("@");
				if(index != -1) sti = sti.Substring(0, index);
				#endregion

				// With a hook, the shape is one long leg at x = −20, half-circle arcs of radius 20
				// centred on x = 0 at the bottom and top bar rows, and short returns at x = +20.
				// The returns are 40 long, so each arc joins the long leg to a return.
				if(m_HasStirrupHook)	// フックあり
				{
					#region 各直線座標
					PointF p1 = new PointF(-20f, -m_h2 + m_cb1);
					PointF p2 = new PointF(-20f, m_h1 - m_ct1);
					PointF p3 = new PointF(20f, -m_h2 + m_cb1);
					PointF p4 = new PointF(20f, -m_h2 + m_cb1 + 40f);
					PointF p5 = new PointF(20f, m_h1 - m_ct1 - 40f);
					PointF p6 = new PointF(20f, m_h1 - m_ct1);
					PointF cp1 = new PointF(0f, -m_h2 + m_cb1);
					PointF cp2 = new PointF(0f, m_h1 - m_ct1);
					float r = 20f;		// 円弧半径

					// For doubled bottom bars the turn point moves to cb2 − DualMainBarPitch/2.
					// For example, cb2 = 100 with pitch 50 gives 75, so the arc lies between the
					// two bar rows.
					if(IsLowerDual)	// 下端二重の場合
					{
						float cb = m_cb2 - m_DualMainBarPitch / 2f;
						p1 = new PointF(-20f, -m_h2 + cb);
						p3 = new PointF(20f, -m_h2 + cb);
						p4 = new PointF(20f, -m_h2 + cb + 60f);
						cp1 = new PointF(0f, -m_h2 + cb);
                    }
					if(IsUpperDual)	// 上端二重の場合
					{
						float ct = m_ct2 - m_DualMainBarPitch / 2f;
						p2 = new PointF(-20f, m_h1 - ct);
						p5 = new PointF(20f, m_h1 - ct - 40f);
						p6 = new PointF(20f, m_h1 - ct);
						cp2 = new PointF(0f, m_h1 - ct);
					}

					#endregion

					#region 各形状のインスタンス生成、リストに追加
					LineObject ln = new LineObject(p1, p2, sti);
					ls.Add(ln);
					ln = new LineObject(p3, p4, sti);
					ln.Info.Set("EndClose", true);
					ls.Add(ln);
					ln = new LineObject(p5, p6, sti);
					ln.Info.Set("StartClose", true);
					ls.Add(ln);
					ArcObject ac = new ArcObject(cp1, r, 180f, 360f, sti);
					ls.Add(ac);
					ac = new ArcObject(cp2, r, 0f, 180f, sti);
					ls.Add(ac);
					#endregion
				}
				else	// フックなし
				{
					#region 各直線座標
					// Without a hook, a single straight leg extends 20 past each bar row, and both
					// of its ends carry close flags.
					PointF p1 = new PointF(-20f, -m_h2 + m_cb1 - 20f);
					PointF p2 = new PointF(-20f, m_h1 - m_ct1 + 20f);

					if(IsLowerDual)	// 下端二重の場合
					{
						float cb = m_cb2 - m_DualMainBarPitch / 2f;
						p1 = new PointF(-20f, -m_h2 + cb - 20f);
					}
					if(IsUpperDual)	// 上端二重の場合
					{
						float ct = m_ct2 - m_DualMainBarPitch / 2f;
						p2 = new PointF(-20f, m_h1 - ct + 20f);
					}

					#endregion

					#region 各形状のインスタンス生成、リストに追加
					LineObject ln = new LineObject(p1, p2, sti);
					// Both end flags are set here, whereas the hooked shape flags only the inner
					// ends of its two returns.
					ln.Info.Set("StartClose", true);
					ln.Info.Set("EndClose", true);
					ls.Add(ln);
					#endregion
				}
				return ls;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}

		#endregion

		#region 平面U型（Planar "U" stirrup bar）

		/// <summary>
		/// Planar "U"型 (平面U型)　ファウンデーション主筋UT形
		/// </summary>
		/// <returns></returns>
		public ArrayList GetLinearBar_J()
		{
			try
			{
				#region ArrayList、帯筋種類
				ArrayList ls = new ArrayList();
				#endregion

				return ls;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}

		#endregion

		#region 空間U型（Spatial "U" stirrup bar）

		/// <summary>
		/// Spatial "U"型 (空間U型)　ファウンデーション屈折補強筋UT形
		/// </summary>
		/// <returns></returns>
		public ArrayList GetLinearBar_K()
		{
			try
			{
				#region ArrayList、帯筋種類
				ArrayList ls = new ArrayList();
				#endregion

				return ls;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}

		#endregion

		#region double型（平面もしくは空間でフック付きの物）

		/// <summary>
		/// double型　ファウンデーション腹筋UT形
		/// </summary>
		/// <returns></returns>
		public ArrayList GetLinearBar_L()
		{
			try
			{
				#region ArrayList、帯筋種類
				ArrayList ls = new ArrayList();
				#endregion

				return ls;
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}

		#endregion
	}
}
