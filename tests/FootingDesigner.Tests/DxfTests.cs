/*
 * Writes a line, a text, a circle and a dimension with Drawing to a temporary DXF file, then reads
 * the file back with Dxf. Each entity is found by its type and layer, and its DXF group codes are
 * checked. The Entities helper turns the flat list of group-code/value pairs that Dxf reads into
 * one dictionary per entity.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	public class DxfTests
	{
		/// <summary>
		/// The entities of a read file: (type, layer, group code → value) per entity.
		/// </summary>
		private static List<(string Type, Dictionary<string, string> Codes)> Entities( Dxf dxf )
		{
			List<(string, Dictionary<string, string>)> list = new();
			ArrayList data = dxf.Entities.Data;
			Dictionary<string, string> current = null;
			foreach ( DxfData d in data )
			{
				// Group code 0 opens a new entity whose value is its type. Later codes fill that
				// entity's dictionary, and codes before the first 0 are dropped. Only the first
				// occurrence of a repeated code is kept.
				if ( d.GCode.Trim() == "0" ) { current = new(); list.Add( (d.Data.Trim(), current) ); }
				else if ( current != null && !current.ContainsKey( d.GCode.Trim() ) ) current[d.GCode.Trim()] = d.Data.Trim();
			}
			return list;
		}

		[Fact]
		public void DrawingIsWrittenAndReadBack()
		{
			// The GUID keeps the file name unique, and the finally block deletes the file even
			// when an assertion fails.
			string file = Path.Combine( Path.GetTempPath(), "fd-test-" + System.Guid.NewGuid() + ".dxf" );
			try
			{
				using ( Drawing drawing = new() )
				{
					drawing.AddLine( "FOOTING", "CONTINUOUS", new PointF( 0, 0 ), new PointF( 3640, 0 ) );
					drawing.AddText( "TEXT", "基礎伏図", 3.5f, new PointF( 100, 200 ), "STANDARD", 0 );
					drawing.AddCircle( "BOLT", "CONTINUOUS", new PointF( 910, 0 ), 8 );
					drawing.AddDimension( "DIMENSION", DimensionSideEnum.Above, 1, new PointF( 0, 0 ), new PointF( 3640, 0 ), "3640", "STANDARD", 2.5f, DimensionTextLocationEnum.Above );
					drawing.Write( file );
				}

				Dxf read = new();
				read.Initialize();
				read.Read( file );
				var entities = Entities( read );
				var line = entities.Find( e => e.Type == "LINE" && e.Codes["8"] == "FOOTING" );
				// In DXF, code 8 is the layer and code 11 is the x of a LINE's end point. Below,
				// code 1 is a TEXT's string and code 10 is a CIRCLE's centre x.
				Assert.Equal( 3640f, float.Parse( line.Codes["11"] ) );
				var text = entities.Find( e => e.Type == "TEXT" );
				Assert.Equal( "TEXT", text.Codes["8"] );
				Assert.Equal( "基礎伏図", text.Codes["1"] );
				var circle = entities.Find( e => e.Type == "CIRCLE" );
				Assert.Equal( "BOLT", circle.Codes["8"] );
				Assert.Equal( 910f, float.Parse( circle.Codes["10"] ) );
				Assert.Contains( entities, e => e.Type == "DIMENSION" && e.Codes["8"] == "DIMENSION" );
			}
			finally
			{
				File.Delete( file );
			}
		}
	}
}
