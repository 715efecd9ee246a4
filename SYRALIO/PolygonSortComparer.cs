using System.Collections.Generic;

namespace SYRALIO
{
	/// <summary>
	/// ポリゴンを簡易にソートするためのIComparerクラス。左下のY、次にXの昇順です。
	/// </summary>
	public class PolygonSortComparer : IComparer<PolygonObject>
	{
		/// <summary>
		/// 比較を行います。
		/// </summary>
		/// <param name="p1">ポリゴン１</param>
		/// <param name="p2">ポリゴン２</param>
		public int Compare( PolygonObject p1, PolygonObject p2 )
		{
			return new PointFSortComparer().Compare( p1.LeftBottom, p2.LeftBottom );
		}
	}
}
