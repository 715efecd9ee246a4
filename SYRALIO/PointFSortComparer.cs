using System.Collections.Generic;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 座標を簡易にソートするためのIComparerクラス。Y、次にXの昇順です。
	/// </summary>
	public class PointFSortComparer : IComparer<PointF>
	{
		/// <summary>
		/// 比較を行います。
		/// </summary>
		/// <param name="p1">座標１</param>
		/// <param name="p2">座標２</param>
		public int Compare( PointF p1, PointF p2 )
		{
			int n = p1.Y.CompareTo( p2.Y );
			if ( n == 0 ) n = p1.X.CompareTo( p2.X );
			return n;
		}
	}
}
