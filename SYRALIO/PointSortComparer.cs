using System.Collections.Generic;

namespace SYRALIO
{
	/// <summary>
	/// 点オブジェクトを簡易にソートするためのIComparerクラス。位置のY、次にXの昇順です。
	/// </summary>
	public class PointSortComparer : IComparer<PointObject>
	{
		/// <summary>
		/// 比較を行います。
		/// </summary>
		/// <param name="p1">点１</param>
		/// <param name="p2">点２</param>
		public int Compare( PointObject p1, PointObject p2 )
		{
			return new PointFSortComparer().Compare( p1.Point, p2.Point );
		}
	}
}
