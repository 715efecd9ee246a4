using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// The 基礎伏図 Plan writes into a SYRALIO.Drawing, written out and read back with Dxf.
	/// </summary>
	public class PlanDrawingTests
	{
		/// <summary>
		/// The entities of a read file: (type, group code → value) per entity.
		/// </summary>
		private static List<(string Type, Dictionary<string, string> Codes)> Entities( Dxf dxf )
		{
			List<(string, Dictionary<string, string>)> list = new();
			Dictionary<string, string> current = null;
			foreach ( DxfData d in (ArrayList)dxf.Entities.Data )
			{
				if ( d.GCode.Trim() == "0" ) { current = new(); list.Add( (d.Data.Trim(), current) ); }
				else if ( current != null && !current.ContainsKey( d.GCode.Trim() ) ) current[d.GCode.Trim()] = d.Data.Trim();
			}
			return list;
		}

		/// <summary>
		/// The plan drawn at 1:100 about the origin (-5000, -4000), written to a file and read back.
		/// </summary>
		private static List<(string Type, Dictionary<string, string> Codes)> Written( Designer d )
		{
			string file = Path.Combine( Path.GetTempPath(), "fd-plan-" + Guid.NewGuid() + ".dxf" );
			try
			{
				using ( Drawing dwg = new() { Scale = 100 } )
				{
					Plan plan = new( d.Fd, d.Dp, dwg ) { Paper = "A3", Origin = new System.Drawing.PointF( -5000, -4000 ) };
					plan.Draw();
					dwg.Write( file );
				}

				Dxf dxf = new();
				dxf.Initialize();
				dxf.Read( file );
				return Entities( dxf );
			}
			finally
			{
				File.Delete( file );
			}
		}

		[Fact]
		public void PlanHoldsTheFootingLinesItWasGiven()
		{
			using Designer d = new();
			using Dialogs dialogs = new();
			CalculationTests.DrawPlan( d, 45 );
			var lines = Written( d ).Where( e => e.Type == "LINE" && e.Codes["8"] == DxfLayerEnum.FOOTING.ToString() )
				.Select( e => string.Join( " ", new[] { "10", "20", "11", "21" }.Select( c => ( float.Parse( e.Codes[c] ) + ( c[0] == '1' ? 5000 : 4000 ) ).ToString( "0" ) ) ) )
				.OrderBy( s => s ).ToList();
			// The four beams (b 150 about their lines) of the 3640 x 2730 frame, L-jointed at the corners:
			// each outer face runs to the outer corner (+bo 75), each inner face stops at the crossing beam's inner face.
			Assert.Equal( new[]
			{
				"-75 -75 -75 2805", "-75 -75 3715 -75", "-75 2805 3715 2805", "3715 -75 3715 2805",
				"75 75 3565 75", "75 75 75 2655", "75 2655 3565 2655", "3565 75 3565 2655",
			}.OrderBy( s => s ), lines.Select( l => Normalise( l ) ).OrderBy( s => s ) );
		}

		[Fact]
		public void PlanWritesTheSlabsLowerBarsAndDimensionsOnTheMarkedSide()
		{
			using Designer d = new();
			using Dialogs dialogs = new();
			CalculationTests.DrawPlan( d, 45 );
			// A double-bar slab, as frmSlabArea writes it, and grid lines X1, X2 with an unnamed line between them
			// marked for its dimensions on the north side only.
			PolygonObject slab = d.Dp.Polygons.Cast<PolygonObject>().Single( p => p.Layer == LayerEnum.SlabArea.ToString() );
			slab.Info.Set( "IsDouble", true );
			slab.Info.Set( "HLowerBar", "D10@200" );
			slab.Info.Set( "VLowerBar", "D13@250" );
			string layer = LayerEnum.BaseLine.ToString();
			d.Dp.BaseLines.Add( new LineObject( new System.Drawing.PointF( 0, -500 ), new System.Drawing.PointF( 0, 3000 ), "X1", System.Drawing.Color.SkyBlue, 0.5f, System.Drawing.Drawing2D.DashStyle.DashDot, layer ) );
			d.Dp.BaseLines.Add( new LineObject( new System.Drawing.PointF( 3640, -500 ), new System.Drawing.PointF( 3640, 3000 ), "X2", System.Drawing.Color.SkyBlue, 0.5f, System.Drawing.Drawing2D.DashStyle.DashDot, layer ) );
			LineObject sub = new( new System.Drawing.PointF( 1820, -500 ), new System.Drawing.PointF( 1820, 3000 ), string.Empty, System.Drawing.Color.Black, 0.5f, System.Drawing.Drawing2D.DashStyle.DashDot, layer );
			sub.Info.Set( "Dimension", "北側" );
			d.Dp.BaseLines.Add( sub );
			var entities = Written( d );
			Assert.Contains( entities, e => e.Type == "TEXT" && e.Codes["1"] == "横筋(下):D10@200, 縦筋(下):D13@250" );
			// Both spans beside the unnamed line lie on the north chain, the side X1-X2 is drawn on first.
			string north = entities.First( e => e.Type == "DIMENSION" && e.Codes["13"] == "-5000" && e.Codes["14"] == "-1360" ).Codes["23"];
			var spans = entities.Where( e => e.Type == "DIMENSION" && ( float.Parse( e.Codes["13"] ) == -3180 || float.Parse( e.Codes["14"] ) == -3180 ) ).ToList();
			Assert.Equal( 2, spans.Count );
			Assert.All( spans, e => Assert.Equal( north, e.Codes["23"] ) );
		}

		/// <summary>
		/// "x1 y1 x2 y2" with the lower point first.
		/// </summary>
		private static string Normalise( string line )
		{
			float[] v = line.Split( ' ' ).Select( float.Parse ).ToArray();
			bool swap = v[2] < v[0] || ( v[2] == v[0] && v[3] < v[1] );
			return swap ? $"{v[2]} {v[3]} {v[0]} {v[1]}" : line;
		}
	}
}
