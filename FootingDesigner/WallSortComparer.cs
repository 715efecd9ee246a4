/*
 * Orders walls by the X of their midpoints and then by Y, both ascending, with exact float
 * comparison, so walls with slightly different X are never ordered by Y.
 */
using System.Collections.Generic;

namespace FootingDesigner
{
    /// <summary>
    /// 壁を軸に沿って並べる比較子：中点の X、同じなら Y の昇順
    /// </summary>
    public class WallSortComparer : IComparer<Wall>
    {
        public int Compare(Wall wall1, Wall wall2)
        {
            int val = wall1.MidPoint.X.CompareTo(wall2.MidPoint.X);
            if (val == 0) val = wall1.MidPoint.Y.CompareTo(wall2.MidPoint.Y);
            return val;
        }
    }
}
