/*
 * Checks the LineObject and PolygonObject geometry the calculation relies on, using axis-aligned
 * millimetre values whose answers can be worked by hand. The lines cover subtraction, division at
 * points, collinear overlap and crossing points. The rectangle covers inside, on-edge and outside
 * tests, area, and which side a line lies on.
 */
using System.Drawing;
using System.Linq;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// The line and polygon rules the footing calculation rests on.
	/// </summary>
	public class GeometryTests
	{
		private static LineObject Line( float sx, float sy, float ex, float ey ) => new( new PointF( sx, sy ), new PointF( ex, ey ) );

		[Fact]
		public void SubtractLeavesTheUncoveredPiecesAndNothingWithoutOverlap()
		{
			// Taking 1000–2000 out of 0–3000 leaves 0–1000 and 2000–3000, in that order.
			Lines rest = Line( 0, 0, 3000, 0 ).GetSubtracted( Line( 1000, 0, 2000, 0 ) );
			Assert.Equal( 2, rest.Count );
			Assert.Equal( 1000f, rest[0].GetLength(), 2 );
			Assert.Equal( 2000f, rest[1].Sx, 2 );

			Assert.Equal( 0, Line( 0, 0, 3000, 0 ).GetSubtracted( Line( 0, 500, 3000, 500 ) ).Count );
			// A list that misses the line keeps the whole line (a footing with no vent holes stays).
			Assert.Equal( 3000f, Line( 0, 0, 3000, 0 ).GetSubtracted( new[] { Line( 0, 500, 10, 500 ) }.ToList() )[0].GetLength(), 2 );
		}

		[Fact]
		public void DivideCutsAtInteriorPointsOnly()
		{
			// (0, 0) is an end point and (500, 1500) is off the line, so only (0, 1000) cuts. That
			// gives lengths 1000 and 2000.
			Lines parts = Line( 0, 0, 0, 3000 ).GetDivided( new[] { new PointF( 0, 1000 ), new PointF( 0, 0 ), new PointF( 500, 1500 ) } );
			Assert.Equal( 2, parts.Count );
			Assert.Equal( 1000f, parts[0].GetLength(), 2 );
			Assert.Equal( 2000f, parts[1].GetLength(), 2 );
		}

		[Fact]
		public void OverlapNeedsACollinearStretchNotATouch()
		{
			LineObject a = Line( 0, 0, 2000, 0 );
			// The shared stretch is 1500–2000, which is 500 long. Meeting end to end at x = 2000
			// does not count as a duplicate.
			Assert.True( a.IsDuplicate( Line( 1500, 0, 4000, 0 ) ) );
			Assert.Equal( 500f, a.GetDuplicated( Line( 1500, 0, 4000, 0 ) ).GetLength(), 2 );
			Assert.False( a.IsDuplicate( Line( 2000, 0, 4000, 0 ) ) );
			Assert.Null( a.GetDuplicated( Line( 0, 100, 2000, 100 ) ) );
		}

		[Fact]
		public void CrossingPointIsExactAndMissingWhenSegmentsDoNotMeet()
		{
			PointF p = Line( 0, 0, 2000, 0 ).GetCrossPoint( Line( 910, -500, 910, 500 ) );
			Assert.Equal( new PointF( 910, 0 ), p );
			// Segments that do not meet give a PointF whose X is NaN, so callers test the
			// coordinates, not null.
			Assert.True( float.IsNaN( Line( 0, 0, 2000, 0 ).GetCrossPoint( Line( 3000, -500, 3000, 500 ) ).X ) );
			// Touching only at the end point (2000, 0) still counts as a crossing.
			Assert.True( Line( 0, 0, 2000, 0 ).HasCrossPoint( Line( 2000, 0, 2000, 500 ) ) );
		}

		[Fact]
		public void PolygonInsideOutsideAndSides()
		{
			PolygonObject room = new( new[] { new PointF( 0, 0 ), new PointF( 4000, 0 ), new PointF( 4000, 3000 ), new PointF( 0, 3000 ) } );
			Assert.True( room.IsInside( new PointF( 10, 10 ) ) );
			// A point on the edge x = 0 is not inside, but IsInsideOrOnline accepts it, while x =
			// −1 is outside both.
			Assert.False( room.IsInside( new PointF( 0, 1000 ) ) );
			Assert.True( room.IsInsideOrOnline( new PointF( 0, 1000 ) ) );
			Assert.False( room.IsInsideOrOnline( new PointF( -1, 1000 ) ) );
			// The area is 4000 × 3000 = 12,000,000.
			Assert.Equal( 12000000f, room.GetArea(), 0 );

			Assert.Equal( 0f, room.LeftSide.Sx );
			Assert.Equal( 3000f, room.TopSide.Sy );
			// A line lying on the y = 3000 edge is reported as TopSide, so the top side is the
			// larger y. An interior line is Contain, and one outside the polygon is Error.
			Assert.Equal( PolygonLocationEnum.TopSide, room.GetDuplicatedLocation( Line( 1000, 3000, 2000, 3000 ) ) );
			Assert.Equal( PolygonLocationEnum.Contain, room.GetDuplicatedLocation( Line( 1000, 1000, 2000, 1000 ) ) );
			Assert.Equal( PolygonLocationEnum.Error, room.GetDuplicatedLocation( Line( 5000, 1000, 6000, 1000 ) ) );
		}
	}
}
