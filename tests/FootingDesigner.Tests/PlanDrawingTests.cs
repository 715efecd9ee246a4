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

		[Fact]
		public void PlanHoldsTheFootingLinesItWasGiven()
		{
			string file = Path.Combine( Path.GetTempPath(), "fd-plan-" + Guid.NewGuid() + ".dxf" );
			try
			{
				using Designer d = new();
				using Dialogs dialogs = new();
				CalculationTests.DrawPlan( d, 45 );
				using ( Drawing dwg = new() { Scale = 100 } )
				{
					Plan plan = new( d.Fd, d.Dp, dwg ) { Paper = "A3", Origin = new System.Drawing.PointF( -5000, -4000 ) };
					plan.Draw();
					dwg.Write( file );
				}

				Dxf dxf = new();
				dxf.Initialize();
				dxf.Read( file );
				var lines = Entities( dxf ).Where( e => e.Type == "LINE" && e.Codes["8"] == DxfLayerEnum.FOOTING.ToString() )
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
			finally
			{
				File.Delete( file );
			}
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
