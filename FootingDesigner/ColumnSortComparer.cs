/*
 * Orders columns by ascending X, then by ascending Y when X is equal, and returns 0 only when both
 * are equal.
 */
using System.Collections.Generic;

namespace FootingDesigner
{
    /// <summary>
    /// 柱を軸に沿って並べる比較子：X、同じなら Y の昇順
    /// </summary>
    public class ColumnSortComparer : IComparer<Column>
    {
        public int Compare(Column column1, Column column2)
        {
            int val = column1.X.CompareTo(column2.X);
            if (val == 0) val = column1.Y.CompareTo(column2.Y);
            return val;
        }
    }
}
