/*
 * Drives a DrawingPanel through its world-coordinate entry points (PointClick, AreaDrag) and
 * checks the events, snapping, picking, area selection, measuring, undo/redo and save/load that
 * follow. The constructor gives each test a fresh panel docked in a shown 800×600 form, with a
 * 10000×8000 area and clicks snapping to a 455 mm grid. It also creates a folder, and Dispose
 * deletes that folder with everything in it. Each test sets Mode before clicking, because the mode
 * decides what a run of clicks produces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// The plan panel driven through its own entry points (world coordinates), as the mouse drives it.
	/// </summary>
	public class DrawingPanelTests : IDisposable
	{
		private readonly Form m_Form = new() { ClientSize = new Size( 800, 600 ) };
		private readonly DrawingPanel dp = new() { Dock = DockStyle.Fill };
		/// <summary>
		/// The GUID keeps each test instance's folder distinct, so the recursive delete in Dispose
		/// only removes files this instance wrote.
		/// </summary>
		private readonly string m_Folder = Path.Combine( Path.GetTempPath(), "fd-dp-" + Guid.NewGuid() );

		public DrawingPanelTests()
		{
			m_Form.Controls.Add( dp );
			m_Form.Show();
			dp.XMax = 10000;
			dp.YMax = 8000;
			// As frmDesigner sets the plan panel: clicks snap to a 455 mm grid.
			dp.IsSnapFree = false;
			dp.XPitch = 455;
			dp.YPitch = 455;
			dp.Zoom( Point.Empty, 0.0f, 1.2f, 0.833f );
			Directory.CreateDirectory( m_Folder );
		}

		public void Dispose()
		{
			m_Form.Dispose();
			// Deleting recursively also removes the Undo and Redo subfolders and the saved plan
			// that tests write here.
			Directory.Delete( m_Folder, true );
		}

		private static LineObject Line( float sx, float sy, float ex, float ey ) => new( new PointF( sx, sy ), new PointF( ex, ey ) );

		[Fact]
		public void DrawnLineIsAnnouncedBeforeAndAfterItIsAdded()
		{
			List<string> events = new();
			// Each handler records Lines.Count as the event fires. "before:0" shows LinesBeforeAdd
			// is raised while the line is not yet in Lines. "drawn:0:1" shows LineDrawn carries
			// index 0 once the list holds it.
			dp.LinesBeforeAdd += ( s, e ) => events.Add( "before:" + dp.Lines.Count );
			dp.LineDrawn += ( s, e ) => events.Add( "drawn:" + e.Index + ":" + dp.Lines.Count );
			dp.Mode = ModeEnum.LinearInsertMode2;
			dp.PointClick( new PointF( 910, 910 ) );
			dp.PointClick( new PointF( 4550, 910 ) );
			Assert.Equal( new[] { "before:0", "drawn:0:1" }, events );
			// Both clicks already lie on the grid (910 = 2×455, 4550 = 10×455), so the length is
			// 4550 − 910 = 3640.
			Assert.Equal( 3640f, dp.Lines[0].GetLength(), 1 );
		}

		[Fact]
		public void ClickBetweenGridPointsSnapsToTheGridUnlessAnObjectSnapIsNear()
		{
			dp.SnapPointObject = true;
			dp.Points.Add( new PointObject( new PointF( 1000, 1000 ) ) );
			dp.Mode = ModeEnum.LinearInsertMode2;
			// Grid snapping rounds each coordinate to the nearest multiple of 455. For 1816.6/455
			// ≈ 3.99 the result is 4 → 1820, for 1367.6/455 ≈ 3.006 it is 3 → 1365, and for
			// 3633.2/455 ≈ 7.99 it is 8 → 3640.
			dp.PointClick( new PointF( 1816.6f, 1367.6f ) );
			dp.PointClick( new PointF( 3633.2f, 1367.6f ) );
			Assert.Equal( new PointF( 1820, 1365 ), dp.Lines[0].Start );
			Assert.Equal( new PointF( 3640, 1365 ), dp.Lines[0].End );

			// The nearest grid point to (1010, 990) is (910, 910), but the point object at (1000,
			// 1000) is about 14 mm away. With SnapPointObject on, the object snap wins.
			dp.PointClick( new PointF( 1010, 990 ) );
			dp.PointClick( new PointF( 2700, 1000 ) );
			Assert.Equal( new PointF( 1000, 1000 ), dp.Lines[1].Start );
		}

		[Fact]
		public void DivisionSnapsBetweenNeighbouringBaseLinesNotAlongTheWholeLine()
		{
			dp.BaseLines.Add( Line( 0, -1000, 0, 8000 ) );
			dp.BaseLines.Add( Line( 1820, -1000, 1820, 8000 ) );
			dp.BaseLines.Add( Line( 9100, -1000, 9100, 8000 ) );
			dp.BaseLines.Add( Line( -1000, 1820, 16000, 1820 ) );
			// Along the y = 1820 base line, the neighbouring verticals x = 0 and x = 1820 split
			// into thirds at 606.67 and 1213.33. The click at 600 snaps to 606.67, not to a third
			// of the whole line from −1000 to 16000. The second click snaps to the crossing at
			// (1820, 1820).
			dp.SnapDivision = 3;
			dp.Mode = ModeEnum.LinearInsertMode2;
			dp.PointClick( new PointF( 600, 1825 ) );
			dp.PointClick( new PointF( 1825, 1825 ) );
			Assert.Equal( 606.67f, dp.Lines[0].Sx, 2 );
			Assert.Equal( 1820f, dp.Lines[0].Sy );
			Assert.Equal( 1820f, dp.Lines[0].Ex );
		}

		[Fact]
		public void SubLineModePicksSubLinesOnlyFromTheBaseLines()
		{
			LineObject baseLine = Line( 0, 0, 0, 5000 ), subLine = Line( 1820, 0, 1820, 5000 );
			baseLine.Layer = "BaseLine";
			subLine.Layer = "SubLine";
			dp.BaseLines.Add( baseLine );
			dp.BaseLines.Add( subLine );
			// Restricting BaseLines to the SubLine layer means the click near x = 0 hits only the
			// BaseLine-layer line and raises nothing. The click at 1810 picks index 1.
			dp.BaseLines.Layer = "SubLine";
			List<int> picked = new();
			dp.BaseLineSelected += ( s, e ) => picked.Add( e.Index );
			dp.Mode = ModeEnum.Erase;
			dp.PointClick( new PointF( 10, 2000 ) );
			dp.PointClick( new PointF( 1810, 2000 ) );
			Assert.Equal( new[] { 1 }, picked );
		}

		[Fact]
		public void AreaSelectContainTakesEnclosedObjectsAndCrossAlsoTouchingOnes()
		{
			dp.Lines.Add( Line( 1000, 1000, 2000, 1000 ) );
			dp.Lines.Add( Line( 1500, 2000, 6000, 2000 ) );
			dp.Lines.Add( Line( 7000, 7000, 8000, 7000 ) );
			dp.Lines.SetEnabled( true );
			int selected = -1;
			dp.ObjectSelected += ( s, e ) => selected = dp.SelectedLines.Count;
			dp.Mode = ModeEnum.SelectArea;

			dp.SelectMode = SelectModeEnum.Contain;
			dp.AreaDrag( new PointF( 500, 500 ), new PointF( 3000, 3000 ) );
			Assert.Equal( 1, selected );

			dp.SelectMode = SelectModeEnum.Cross;
			dp.AreaDrag( new PointF( 500, 500 ), new PointF( 3000, 3000 ) );
			Assert.Equal( 2, selected );
		}

		[Fact]
		public void PointToPointDistanceComesBackInFinishMeasuring()
		{
			float result = float.NaN;
			dp.FinishMeasuring += ( s, e ) => result = e.Result;
			dp.Mode = ModeEnum.DistanceScalePtoP;
			dp.PointClick( new PointF( 0, 0 ) );
			dp.PointClick( new PointF( 2730, 3640 ) );
			// The legs are 6 and 8 grid steps (2730, 3640), so the distance is 10 steps: √(2730² +
			// 3640²) = 4550.
			Assert.Equal( 4550f, result, 1 );
		}

		[Fact]
		public void UndoRestoresTheLinesAndRedoAppliesTheAddAgain()
		{
			UndoRedoManager urm = new( Path.Combine( m_Folder, "Undo" ), Path.Combine( m_Folder, "Redo" ) );
			// The Undo and Redo folders are created before the first push, which is the first
			// point in this test where the manager is used.
			Directory.CreateDirectory( Path.Combine( m_Folder, "Undo" ) );
			Directory.CreateDirectory( Path.Combine( m_Folder, "Redo" ) );
			dp.Lines.Add( Line( 0, 0, 1000, 0 ) );

			// The pushed snapshot is a clone holding one line, taken before the second add. Undo
			// brings the panel back to that one line, and Redo re-applies the add, restoring the
			// second line at y = 1000.
			urm.PushUndo( new UndoRedo( dp.Name, dp.Lines.Clone() ) );
			dp.Lines.Add( Line( 0, 1000, 1000, 1000 ) );
			Assert.True( urm.CanUndo );

			urm.Undo( dp );
			Assert.Equal( 1, dp.Lines.Count );
			Assert.True( urm.CanRedo );

			urm.Redo( dp );
			Assert.Equal( 2, dp.Lines.Count );
			Assert.Equal( 1000f, dp.Lines[1].Sy );
		}

		[Fact]
		public void SavedPlanLoadsBackWithTheSameObjects()
		{
			LineObject footing = Line( 0, 0, 3640, 0 );
			footing.Layer = "LineFooting";
			footing.Name = "X0Y0-X4Y0";
			footing.Info.Set( "Code", "FG1" );
			dp.Lines.Add( footing );
			dp.Points.Add( new PointObject( new PointF( 910, 0 ) ) { Layer = "VentHole" } );
			dp.Polygons.Add( new PolygonObject( new[] { new PointF( 0, 0 ), new PointF( 3640, 0 ), new PointF( 3640, 2730 ), new PointF( 0, 2730 ) } ) { Layer = "Outline" } );
			// The Japanese title checks that non-ASCII text in JobInfo survives the save and load.
			dp.JobInfo.Set( "JobTitle", "テスト邸" );
			string file = Path.Combine( m_Folder, "dp.xml" );
			dp.Save( file );

			// The plan is loaded into a separate panel that is in no form, so every value asserted
			// below must come from the file.
			DrawingPanel other = new();
			other.Load( file, false, false );
			Assert.Equal( 1, other.Lines.Count );
			Assert.Equal( "X0Y0-X4Y0", other.Lines[0].Name );
			Assert.Equal( "LineFooting", other.Lines[0].Layer );
			Assert.Equal( 3640f, other.Lines[0].Ex );
			Assert.Equal( "FG1", other.Lines[0].Info["Code"].ToString() );
			Assert.Equal( 910f, other.Points[0].X );
			Assert.Equal( 4, other.Polygons[0].Points.Length );
			Assert.Equal( "テスト邸", other.JobInfo["JobTitle"].ToString() );
		}
	}
}
