/*
 * Drives the designer window through its own menu, button and key handlers, and checks what each
 * job leaves behind: the plan, the title bar, the recent-file list and the settings file. Modal
 * dialogs are answered by handlers passed to Dialogs, and a test counts its Seen entries to know
 * how many questions were asked. FileName fills a file dialog and presses Open or Save. Note
 * records a message box's text, then presses OK. DrawPlan puts a small plan straight onto the
 * DrawingPanel, while Clicks and Key feed clicks and keystrokes as a user would.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// The main window's jobs through its own menu handlers: files, import, layers, keys and measuring.
	/// </summary>
	public class MainWindowTests
	{
		/// <summary>
		/// Each call makes a new folder named by a fresh GUID under the temp path, so two tests
		/// both using plan.ftd get different paths.
		/// </summary>
		private static string Temp( string name )
		{
			string dir = Path.Combine( Path.GetTempPath(), "MainWindowTests", Guid.NewGuid().ToString( "N" ) );
			Directory.CreateDirectory( dir );
			return Path.Combine( dir, name );
		}

		/// <summary>
		/// Answers Mono's file dialog: the path goes into its file name box, then Open or Save is pressed.
		/// </summary>
		private static Action<Form> FileName( string path ) => f =>
		{
			// The name box is the last control whose exact type is ComboBox, so subclasses of
			// ComboBox in the dialog are passed over.
			Dialogs.All( f ).OfType<ComboBox>().Last( c => c.GetType() == typeof( ComboBox ) ).Text = path;
			// Whichever of Open or Save the dialog shows is pressed, so one helper answers both
			// open and save dialogs.
			Dialogs.All( f ).OfType<Button>().First( b => b.Text == "Open" || b.Text == "Save" ).PerformClick();
		};

		/// <summary>
		/// Answers a message box with OK after noting its message (Mono's message box paints it, no control holds it).
		/// </summary>
		private static Action<Form> Note( List<string> messages ) => f =>
		{
			// The text is read from the non-public msgbox_text field; if that field is absent, the
			// null-conditional adds null instead of throwing.
			messages.Add( (string)f.GetType().GetField( "msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic )?.GetValue( f ) );
			Dialogs.Press( "OK" )( f );
		};

		/// <summary>
		/// A small plan as the editors leave it: the job info of a one-storey house, a footing with its code,
		/// a column with its axial force, the outline.
		/// </summary>
		private static void DrawPlan( DrawingPanel dp )
		{
			dp.JobInfo.Set( "JobTitle", "試験邸" );
			dp.JobInfo.Set( "BuildSize", "平屋建て" );
			// All five keys get the same 2800, giving the job storey values that
			// AfterNewAPlanWithoutJobInfoOpensAsAtStart later expects New to drop.
			foreach ( string key in new[] { "FloorHeight", "QuakeX", "QuakeY", "WindX", "WindY" } ) dp.JobInfo.Set( key, "2800" );
			// The footing runs 3640 along y = 0 on the LineFooting layer. Its name string lists
			// its two end points.
			LineObject footing = new( new PointF( 0, 0 ), new PointF( 3640, 0 ), "F-0,0|3640,0", Fd.ColorLineFooting, Fd.WidthLineFooting, Fd.StyleLineFooting, "LineFooting" );
			footing.Info.Set( "Code", "FG1" );
			dp.Lines.Add( footing );
			// The column stands at the footing's right end, (3640, 0), drawn as a 150 by 150 plus
			// mark.
			PointObject column = new( new PointF( 3640, 0 ), "C-3640,0", PointShapeEnum.Plus, new SizeF( 150, 150 ), Fd.ColorColumn, Fd.WidthColumn, Fd.StyleColumn, "Column1" );
			column.Info.Set( "NL", "8" );
			dp.Points.Add( column );
			// The outline is a 3640 by 2730 rectangle. Its four corners are what
			// SavedPlanOpensAgain counts after reopening.
			PointF[] corners = { new( 0, 0 ), new( 3640, 0 ), new( 3640, 2730 ), new( 0, 2730 ) };
			dp.Polygons.Add( new PolygonObject( corners, "PO0,0", Color.Black, 2, DashStyle.Dot, "Outline" ) );
		}

		/// <summary>
		/// xy holds x, y pairs: 0, 0, 3640, 0 gives two clicks, at (0, 0) and (3640, 0). DoEvents
		/// then lets the window handle what the clicks posted before the test asserts.
		/// </summary>
		private static void Clicks( Designer d, params float[] xy )
		{
			for ( int i = 0; i < xy.Length; i += 2 ) d.Dp.PointClick( new PointF( xy[i], xy[i + 1] ) );
			Application.DoEvents();
		}

		/// <summary>
		/// 0x100 is the key-down message for the form's handle. The form's non-public ProcessCmdKey
		/// is invoked by reflection, and its result tells whether the form handled the key.
		/// </summary>
		private static bool Key( Designer d, Keys key )
		{
			object[] args = { Message.Create( d.Form.Handle, 0x100, IntPtr.Zero, IntPtr.Zero ), key };
			return (bool)typeof( frmDesigner ).GetMethod( "ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( d.Form, args );
		}

		/// <summary>
		/// A round trip through Save, New and Open. The title ends with the file name without its
		/// extension, and the file becomes the last recent entry. Reopening restores the code,
		/// axial force, outline corners and job title, with the plan marked unchanged.
		/// </summary>
		[Fact]
		public void SavedPlanOpensAgain()
		{
			using Designer d = new();
			DrawPlan( d.Dp );
			string file = Temp( "plan.ftd" );
			using ( new Dialogs( FileName( file ) ) ) d.Click( "mnuSave_Click", "mnuSave" );
			Assert.True( File.Exists( file ) );
			Assert.EndsWith( "：plan", d.Form.Text );
			Assert.Equal( file, d.Fd.RecentFiles.Last() );
			// Saved, so New clears the plan without asking.
			using ( Dialogs dlg = new() ) { d.Click( "mnuNew_Click", "mnuNew" ); Assert.Empty( dlg.Seen ); }
			Assert.Empty( d.Dp.Lines );
			using ( new Dialogs( FileName( file ) ) ) d.Click( "mnuOpen_Click", "mnuOpen" );
			Assert.Equal( "FG1", Assert.Single( d.Dp.Lines ).Info["Code"] );
			Assert.Equal( "8", Assert.Single( d.Dp.Points ).Info["NL"] );
			Assert.Equal( 4, Assert.Single( d.Dp.Polygons ).Points.Length );
			Assert.Equal( "試験邸", d.Fd.JobTitle );
			Assert.False( d.Dp.Changed );
		}

		/// <summary>
		/// SaveData writes the plan from a throwaway window. A second window is then built with the
		/// path, as a file given at start, and must show the plan with Changed off.
		/// </summary>
		[Fact]
		public void PlanGivenAtStartOpensUnchanged()
		{
			string file = Temp( "start.ftd" );
			using ( Designer first = new() ) { DrawPlan( first.Dp ); first.Call( "SaveData", file ); }
			using Designer d = new( file );
			Assert.Equal( "FG1", Assert.Single( d.Dp.Lines ).Info["Code"] );
			Assert.EndsWith( "：start", d.Form.Text );
			Assert.False( d.Dp.Changed );
		}

		[Fact]
		public void AfterNewAPlanWithoutJobInfoOpensAsAtStart()
		{
			using Designer d = new();
			// bare holds only a footing and no job info; withInfo holds the full plan with its
			// one-storey job info.
			string bare = Temp( "bare.ftd" ), withInfo = Temp( "info.ftd" );
			d.Dp.Lines.Add( new LineObject( new PointF( 0, 0 ), new PointF( 3640, 0 ), "F-0,0|3640,0", Fd.ColorLineFooting, Fd.WidthLineFooting, Fd.StyleLineFooting, "LineFooting" ) );
			d.Call( "SaveData", bare );
			DrawPlan( d.Dp );
			d.Call( "SaveData", withInfo );
			// A one-storey job, then 新規: no storeys and no storey forces, as at start.
			using ( new Dialogs( FileName( withInfo ) ) ) d.Click( "mnuOpen_Click", "mnuOpen" );
			d.Click( "mnuNew_Click", "mnuNew" );
			// Exactly one dialog, the file dialog, is met while opening the bare plan.
			using ( Dialogs dlg = new( FileName( bare ) ) ) { d.Click( "mnuOpen_Click", "mnuOpen" ); Assert.Single( dlg.Seen ); }
			Assert.EndsWith( "：bare", d.Form.Text );
			Assert.Equal( bare, d.Fd.RecentFiles.Last() );
			// No quake rows: the storey forces of the earlier one-storey job are not carried into
			// the bare plan.
			Assert.Equal( 0, d.Fd.QuakeTable.Rows.Count );
		}

		[Fact]
		public void CancelledQuitKeepsTheUndoHistoryAndTheSettingsFile()
		{
			using Designer d = new();
			using Dialogs dlg = new( Dialogs.Press( "Cancel" ) );
			// A footing is drawn in add mode with start-and-end input, so the undo history holds
			// one step to undo later.
			d.Get<RadioButton>( "rdoLineFooting" ).Checked = true;
			d.Click( "btnAdd_Click", "btnAdd" );
			d.Click( "ctmStartAndEnd_Click" );
			Clicks( d, 0, 0, 3640, 0 );
			Assert.Single( d.Dp.Lines );
			// File.SetLastWriteTime throws if the settings file does not already exist, so the
			// window must have written it before this point.
			string config = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "FootingDesigner", "Config.xml" );
			DateTime written = new( 2000, 1, 1 );
			File.SetLastWriteTime( config, written );
			// The quit question is answered with Cancel. The form stays visible, and the write
			// time set above shows that nothing was written on closing.
			d.Form.Close();
			Assert.True( d.Form.Visible );
			Assert.Equal( written, File.GetLastWriteTime( config ) );
			d.Click( "mnuUndo_Click", "mnuUndo" );
			Assert.Empty( d.Dp.Lines );
			// Only the quit question was asked: the undo raised no error.
			Assert.Single( dlg.Seen );
		}

		[Fact]
		public void NewAsksBeforeClearingThePlan()
		{
			using Designer d = new();
			DrawPlan( d.Dp );
			d.Fd.JobTitle = "試験邸";
			// Cancel leaves the plan as it was. OK then clears lines, points and polygons.
			using ( Dialogs dlg = new( Dialogs.Press( "Cancel" ) ) ) { d.Click( "mnuNew_Click", "mnuNew" ); Assert.Single( dlg.Seen ); }
			Assert.Single( d.Dp.Lines );
			using ( new Dialogs( Dialogs.Press( "OK" ) ) ) d.Click( "mnuNew_Click", "mnuNew" );
			Assert.Empty( d.Dp.Lines );
			Assert.Empty( d.Dp.Points );
			Assert.Empty( d.Dp.Polygons );
			// New leaves exactly two base lines, X1 then Y1, clears the job title and marks the
			// plan unchanged.
			Assert.Equal( new[] { "X1", "Y1" }, d.Dp.BaseLines.Cast<LineObject>().Select( l => l.Name ) );
			Assert.Equal( string.Empty, d.Fd.JobTitle );
			Assert.False( d.Dp.Changed );
		}

		[Fact]
		public void OverwriteAsksAndKeepsTheFileWhenCancelled()
		{
			using Designer d = new();
			DrawPlan( d.Dp );
			string file = Temp( "plan.ftd" );
			d.Call( "SaveData", file );
			// m_FileName is set by reflection so the overwrite handler has a current file without
			// going through Save As.
			d.Set( "m_FileName", file );
			byte[] saved = File.ReadAllBytes( file );
			d.Dp.Lines.Clear();
			// With Cancel, the file's bytes must equal those read before. With OK, the plan with
			// its lines cleared replaces it, which reloading shows as no lines and the one column.
			using ( Dialogs dlg = new( Dialogs.Press( "Cancel" ) ) ) { d.Click( "mnuOverWrite_Click", "mnuOverWrite" ); Assert.Single( dlg.Seen ); }
			Assert.Equal( saved, File.ReadAllBytes( file ) );
			using ( Dialogs dlg = new( Dialogs.Press( "OK" ) ) ) { d.Click( "mnuOverWrite_Click", "mnuOverWrite" ); Assert.Single( dlg.Seen ); }
			d.Call( "LoadData", file );
			Assert.Empty( d.Dp.Lines );
			Assert.Single( d.Dp.Points );
		}

		[Fact]
		public void RecentFilesMenuOpensTheChosenPlanAndReportsAMissingOne()
		{
			using Designer d = new();
			// An item shows only for an entry the list has (none at a first start).
			Assert.Equal( d.Fd.RecentFiles.Count > 0, d.Get<ToolStripSeparator>( "mnuSep1" ).Available );
			// Item i is available exactly when the list has more than i entries, checked for items
			// 0 to 2.
			Assert.Equal( Enumerable.Range( 0, 3 ).Select( i => d.Fd.RecentFiles.Count > i ), Enumerable.Range( 0, 3 ).Select( i => d.Get<ToolStripMenuItem>( "mnuRecentFile" + i ).Available ) );
			string older = Temp( "older.ftd" ), newer = Temp( "newer.ftd" ), gone = Temp( "gone.ftd" );
			DrawPlan( d.Dp );
			d.Call( "SaveData", older );
			d.Dp.Lines.Clear();
			d.Call( "SaveData", newer );
			d.Fd.RecentFiles.Clear();
			// The list is kept oldest first and the menu shows the newest on top. So item 0 reads
			// "newer", item 1 opens older.ftd and item 2 points at the missing gone.ftd.
			d.Fd.RecentFiles.AddRange( new[] { gone, older, newer } );
			d.Call( "UpdateRecentFileMenu" );
			Assert.Equal( "newer", d.Get<ToolStripMenuItem>( "mnuRecentFile0" ).Text );
			// Opening from the menu asks no question.
			using ( Dialogs dlg = new() ) { d.Click( "mnuRecentFile_Click", "mnuRecentFile1" ); Assert.Empty( dlg.Seen ); }
			Assert.Equal( "FG1", Assert.Single( d.Dp.Lines ).Info["Code"] );
			Assert.EndsWith( "：older", d.Form.Text );
			List<string> said = new();
			using ( new Dialogs( Note( said ) ) ) d.Click( "mnuRecentFile_Click", "mnuRecentFile2" );
			// The missing file is reported in a single message box, and the plan opened from
			// older.ftd stays.
			Assert.StartsWith( "ﾌｧｲﾙが見つかりません。", Assert.Single( said ) );
			Assert.Single( d.Dp.Lines );
		}

		[Fact]
		public void OldDataOpensWithItsJobAndLayerColours()
		{
			using Designer d = new();
			DrawPlan( d.Dp );
			// The footing is saved green and a red SubLine is added, so the colours the open
			// assigns can be told apart.
			d.Dp.Lines[0].Color = Color.Green;
			d.Dp.BaseLines.Add( new LineObject( new PointF( 1820, 0 ), new PointF( 1820, 2730 ), string.Empty, Color.Red, 0.5f, DashStyle.Dot, "SubLine" ) );
			string file = Temp( "old.Ftd.xml" );
			// DrawingPanel.Save writes the plan under an .Ftd.xml name, which the XML open menu
			// reads.
			d.Dp.Save( file );
			using ( new Dialogs( Dialogs.Press( "OK" ) ) ) d.Click( "mnuNew_Click", "mnuNew" );
			using ( new Dialogs( FileName( file ) ) ) d.Click( "mnuOpenXml_Click", "mnuOpenXml" );
			Assert.Equal( "試験邸", d.Fd.JobTitle );
			// On open, the footing takes Fd.ColorLineFooting and the SubLine takes black, whatever
			// colour they were saved with.
			Assert.Equal( Fd.ColorLineFooting.ToArgb(), Assert.Single( d.Dp.Lines ).Color.ToArgb() );
			Assert.Equal( Color.Black.ToArgb(), d.Dp.BaseLines.Cast<LineObject>().Single( l => l.Layer == "SubLine" ).Color.ToArgb() );
			Assert.False( d.Dp.Changed );
		}

		[Fact]
		public void CsvImportPutsWallsColumnsAndOutlineOnThePlan()
		{
			using Designer d = new();
			string csv = Temp( "plan.csv" );
			// Written in Shift_JIS. Each ':' line opens a section: job info, base lines (X1 at 0,
			// an unnamed X at 1820, Y1 at 0), outline, one bearing wall with three forces, and one
			// column with NL 8 and NS 2.
			File.WriteAllText( csv, string.Join( "\r\n",
				"FootingDesigner CSV", ":物件情報", "物件名,CSV邸", "建物階数,1", ":通り芯", "X,X1,0", "X,,1820", "Y,Y1,0",
				":外形線", "0,0,3640,0,3640,2730,0,2730", ":壁", "耐力壁,0,0,3640,0,5.5,2.1,2.3", ":柱", "管柱,3640,2730,8,2", "" ),
				Encoding.GetEncoding( "shift_jis" ) );
			// The import opens the file dialog, then the job info; the info is cancelled, so nothing is saved.
			using ( Dialogs dlg = new( FileName( csv ), Dialogs.Press( "ｷｬﾝｾﾙ" ) ) )
			{
				d.Click( "mnuImportCsv_Click", "mnuImportCsv" );
				Assert.StartsWith( "frmInfo:", dlg.Seen.Last() );
			}
			Assert.Equal( "CSV邸", d.Dp.JobInfo["JobTitle"] );
			// The unnamed X line at 1820 becomes a SubLine between the named lines, giving
			// BaseLine, SubLine, BaseLine.
			Assert.Equal( new[] { "BaseLine", "SubLine", "BaseLine" }, d.Dp.BaseLines.Cast<LineObject>().Select( l => l.Layer ) );
			Assert.Equal( "Outline", Assert.Single( d.Dp.Polygons ).Layer );
			LineObject wall = Assert.Single( d.Dp.Lines );
			Assert.Equal( "Wall1", wall.Layer );
			Assert.Equal( WallTypeEnum.Bearing.ToString(), wall.Tag );
			// The wall row's trailing numbers 5.5, 2.1 and 2.3 land in NL, NSLeft and NSRight in
			// that order.
			Assert.Equal( new[] { "5.5", "2.1", "2.3" }, new[] { "NL", "NSLeft", "NSRight" }.Select( k => wall.Info[k].ToString() ) );
			PointObject column = Assert.Single( d.Dp.Points );
			// The column row gives position 3640, 2730, then NL 8 and NS 2.
			Assert.Equal( ( "Column1", "8", "2" ), ( column.Layer, column.Info["NL"].ToString(), column.Info["NS"].ToString() ) );
			// Each import with a job title writes the load data: a second one in the session too.
			d.Call( "SaveLoadData", Temp( "csv.Load.xml" ) );
			d.Call( "SaveLoadData", Temp( "csv.Load.xml" ) );
		}

		[Fact]
		public void BodyImportOfAnArchiveWithoutAPlanKeepsTheBody()
		{
			using Designer d = new();
			DrawPlan( d.Dp );
			string archive = Temp( "noplan.ftd" );
			// A valid zip archive whose only entry is a text file, so it has no plan in it.
			using ( ZipArchive zip = ZipFile.Open( archive, ZipArchiveMode.Create ) ) zip.CreateEntry( "noplan.txt" );
			List<string> messages = new();
			// Three answers: OK to the first question, the archive path to the file dialog, and
			// the message box noted.
			using ( new Dialogs( Dialogs.Press( "OK" ), FileName( archive ), Note( messages ) ) ) d.Click( "mnuImportBody_Click", "mnuImportBody" );
			// One message is shown, and the column and outline drawn before stay on the plan.
			Assert.Single( messages );
			Assert.Single( d.Dp.Points );
			Assert.Single( d.Dp.Polygons );
		}

		[Fact]
		public void LayerBoxesAndViewMenuHideAndShowObjects()
		{
			using Designer d = new();
			DrawPlan( d.Dp );
			LineObject footing = d.Dp.Lines[0];
			PointObject column = d.Dp.Points[0];
			// Hide all hides lines, points and base lines alike.
			d.Click( "mnuHideAll_Click", "mnuHideAll" );
			Assert.False( d.Dp.Lines.IsVisible( footing ) );
			Assert.False( d.Dp.Points.IsVisible( column ) );
			Assert.False( d.Dp.BaseLines.IsVisible( d.Dp.BaseLines[0] ) );
			// A box shows its layer and checks its View menu item.
			d.Get<CheckBox>( "chkLineFooting" ).Checked = true;
			Assert.True( d.Dp.Lines.IsVisible( footing ) );
			Assert.True( d.Get<ToolStripMenuItem>( "mnuShowLineFooting" ).Checked );
			Assert.False( d.Dp.Points.IsVisible( column ) );
			// A View menu item toggles itself and its box.
			d.Click( "LayerStatus_Changed", "mnuShowBody" );
			Assert.True( d.Get<CheckBox>( "chkBody" ).Checked );
			Assert.True( d.Dp.Points.IsVisible( column ) );
			// Show all brings back the outline polygon and the base lines as well.
			d.Click( "mnuShowAll_Click", "mnuShowAll" );
			Assert.True( d.Dp.Polygons.IsVisible( d.Dp.Polygons[0] ) );
			Assert.True( d.Dp.BaseLines.IsVisible( d.Dp.BaseLines[0] ) );
		}

		[Fact]
		public void ViewMenuShowsCodesAndAxialForcesAsTheCodeMenuDoes()
		{
			using Designer d = new();
			DrawPlan( d.Dp );
			// Labels reads the texts of the panel's Strings, where the view options put their
			// labels.
			string[] Labels() => d.Dp.Strings.Select( s => s.Text ).ToArray();
			d.Get<ToolStripMenuItem>( "mnuShowCode" ).PerformClick();
			Assert.Equal( new[] { "FG1" }, Labels() );
			Assert.True( d.Get<CheckBox>( "chkCode" ).Checked );
			d.Get<ToolStripMenuItem>( "mnuShowNL" ).PerformClick();
			// The footing code label gives way to the column's axial force, 8, shown with one
			// decimal as 8.0.
			Assert.Equal( new[] { "8.0" }, Labels() );
			// Short term: columns are labelled for long term only.
			d.Get<ToolStripMenuItem>( "mnuShowNS" ).PerformClick();
			Assert.Empty( Labels() );
		}

		[Fact]
		public void OutlineDrawnWhileItsBoxIsOffStaysInView()
		{
			using Designer d = new();
			// The outline box starts unchecked, which is the case this test covers.
			Assert.False( d.Get<CheckBox>( "chkOutline" ).Checked );
			d.Get<RadioButton>( "rdoOutline" ).Checked = true;
			d.Click( "btnAdd_Click", "btnAdd" );
			// The fifth click returns to (0, 0) and closes the rectangle.
			Clicks( d, 0, 0, 3640, 0, 3640, 2730, 0, 2730, 0, 0 );
			Assert.True( d.Dp.Polygons.IsVisible( Assert.Single( d.Dp.Polygons ) ) );
		}

		[Fact]
		public void KeysAndFitAllZoomAndPanTheViewAndF1ReachesTheMenu()
		{
			using Designer d = new();
			// PageUp is handled, so Key returns true, and the zoom becomes 1.2. PageDown brings it
			// back to 1.
			Assert.True( Key( d, Keys.PageUp ) );
			Assert.Equal( 1.2f, d.Dp.ZoomingRatio, 3 );
			Key( d, Keys.PageDown );
			Assert.Equal( 1f, d.Dp.ZoomingRatio );
			float x = d.Dp.X, y = d.Dp.Y;
			// Each arrow key pans by 500: Left raises X by 500 and Up lowers Y by 500.
			Key( d, Keys.Left );
			Key( d, Keys.Up );
			Assert.Equal( ( x + 500, y - 500 ), ( d.Dp.X, d.Dp.Y ) );
			Key( d, Keys.PageUp );
			// Home resets the zoom to 1 and the offsets to 0, 0 after the earlier zoom and pan.
			Key( d, Keys.Home );
			Assert.Equal( ( 1f, 0f, 0f ), ( d.Dp.ZoomingRatio, d.Dp.X, d.Dp.Y ) );
			// The fit-all menu starts the next zoom step from the whole plan, as Home does.
			Key( d, Keys.PageUp );
			d.Click( "mnuDisplayAll_Click", "mnuDisplayAll" );
			Key( d, Keys.PageUp );
			Assert.Equal( 1.2f, d.Dp.ZoomingRatio, 3 );
			// F1 is the operation manual's shortcut; the test host's folder has no manual, so the menu says so.
			List<string> said = new();
			using ( new Dialogs( Note( said ) ) ) Assert.True( Key( d, Keys.F1 ) );
			Assert.Contains( "マニュアル.pdf", Assert.Single( said ) );
		}

		[Fact]
		public void VersionDialogShowsTheCurrentVersion()
		{
			using Designer d = new();
			using Dialogs dlg = new();
			d.Click( "mnuVersion_Click", "mnuVersion" );
			// The version text must be followed by a space, so a text such as 4.20 would not
			// match.
			Assert.Contains( "ﾊﾞｰｼﾞｮﾝ 4.2 ", Assert.Single( dlg.Seen ) );
		}

		[Fact]
		public void ManualsTheHelpMenuOpensShipBesideTheExecutable()
		{
			// The tests' folder holds FootingDesigner.exe and the files its project copies beside it.
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Each file must begin with the %PDF- signature. Reading it as text is enough to
			// compare those first five characters.
			foreach ( string pdf in new[] { "マニュアル.pdf", "技術資料.pdf" } )
				Assert.StartsWith( "%PDF-", File.ReadAllText( Path.Combine( dir, pdf ) ) );
		}

		[Fact]
		public void MeasureMenusReachTheirResults()
		{
			using Designer d = new();
			d.Dp.BaseLines.Add( new LineObject( new PointF( 3640, 0 ), new PointF( 3640, 5000 ), "X2", Color.SkyBlue, 0.5f, DashStyle.DashDot, "BaseLine" ) );
			ToolTip tip = d.Get<ToolTip>( "tip" );
			d.Click( "mnuDistanceFromLtoL_Click", "mnuDistanceFromLtoL" );
			// The clicks at x = 0 and x = 3640 pick the two vertical lines, so the distance reads
			// 3640.
			Clicks( d, 0, 2000, 3640, 2000 );
			Assert.StartsWith( "2線間距離 = 3640", tip.GetToolTip( d.Dp ) );
			d.Click( "mnuAngle_Click", "mnuAngle" );
			// A vertical line and a horizontal line are picked, giving 90°.
			Clicks( d, 0, 2000, 1000, 0 );
			Assert.Equal( "2線間角度 = 90°", tip.GetToolTip( d.Dp ) );
			d.Click( "mnuDistanceFromPtoP_Click", "mnuDistanceFromPtoP" );
			// (0, 0) and (2730, 3640) are exactly 4550 apart, being 910 times a 3-4-5 triangle.
			// The raw clicks themselves are about 4554 apart.
			Clicks( d, 10, -10, 2720, 3650 );
			Assert.Equal( "2点間距離 = 4550 mm", tip.GetToolTip( d.Dp ) );
			d.Click( "mnuArea_Click", "mnuArea" );
			// 1820 × 2730 = 4,968,600 mm², shown as 4.969 m² to three decimals.
			Clicks( d, 0, 0, 1820, 0, 1820, 2730, 0, 2730, 0, 0 );
			Assert.Equal( "面積 = 4.969 m2", tip.GetToolTip( d.Dp ) );
		}
	}
}
