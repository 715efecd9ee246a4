/*
 * Orders LineObject instances for sorting in one of three ways: by midpoint Y with left X as the
 * tiebreak, by midpoint X with left Y as the tiebreak, or by length. Any sort order other than
 * Ascending negates the result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SYRALIO
{
	/// <summary>
	/// ラインのセットを簡易にソートするためのIComparerクラス。
	/// </summary>
	public class LineSortComparer : IComparer<LineObject>
	{

		/// <summary>
		/// Defaults: ascending order by midpoint Y, with length comparison off.
		/// </summary>
		private bool			m_CompareY = true;
		private bool			m_CompareLength = false;
		private SortOrder		m_SortOrder = SortOrder.Ascending;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public LineSortComparer()
		{
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="sortOrder">ソート順</param>
		public LineSortComparer( SortOrder sortOrder )
		{

			m_SortOrder = sortOrder;

		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="compareY">Y比較か</param>
		/// <param name="sortOrder">ソート順</param>
		public LineSortComparer( bool compareY, SortOrder sortOrder )
		{

			m_CompareY = compareY;
			m_SortOrder = sortOrder;

		}

		/// <summary>
		/// ソート順を取得、設定します。
		/// </summary>
		public SortOrder SortOrder
		{

			get
			{

				return m_SortOrder;

			}
			set
			{

				m_SortOrder = value;

			}

		}

		/// <summary>
		/// Y比較をするかどうかを取得、設定します。
		/// </summary>
		public bool CompareY
		{

			get
			{

				return m_CompareY;

			}
			set
			{

				m_CompareY = value;

			}

		}

		/// <summary>
		/// 長さ比較をするかどうかを取得、設定します。
		/// </summary>
		public bool CompareLength
		{

			get
			{

				return m_CompareLength;

			}
			set
			{

				m_CompareLength = value;

			}

		}

		/// <summary>
		/// 比較を行います。
		/// </summary>
		/// <param name="line1">ライン１</param>
		/// <param name="line2">ライン２</param>
		public int Compare( LineObject line1, LineObject line2 )
		{

			int n = 0;
			// When length comparison is on, it takes priority over CompareY.
			if ( !m_CompareLength )
			{

				if ( m_CompareY )
				{

					// Midpoint Y values of 2 and 5 give -3, so the result is -1. Only an exact
					// float tie falls back to Left.X.
					float f = line1.MidPoint.Y - line2.MidPoint.Y;
					if ( f == (float)0 ) f = line1.Left.X - line2.Left.X;
					if ( (float)0 < f ) n = 1;
					else
						if ( f < (float)0 ) n = -1;

				}
				else
				{

					float f = line1.MidPoint.X - line2.MidPoint.X;
					if ( f == (float)0 ) f = line1.Left.Y - line2.Left.Y;
					if ( (float)0 < f ) n = 1;
					else
						if ( f < (float)0 ) n = -1;

				}

			}
			else
			{

				// Equal lengths leave n at 0.
				if ( line1.GetLength() > line2.GetLength() ) n = 1;
				else
					if ( line1.GetLength() < line2.GetLength() ) n = -1;

			}

			// SortOrder.None is not Ascending, so it sorts in descending order too.
			if ( m_SortOrder == SortOrder.Ascending ) return n;
			else
				return -n;

		}

	}


}
