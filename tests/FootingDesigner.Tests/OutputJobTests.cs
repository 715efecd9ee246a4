using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// The jobs of the 計算 menu and the report toolbar through frmDesigner's handlers, on one small plan.
	/// </summary>
	public class OutputJobTests
	{
		private static void Click( Designer d, params float[] xy )
		{
			for ( int i = 0; i < xy.Length; i += 2 ) d.Dp.PointClick( new System.Drawing.PointF( xy[i], xy[i + 1] ) );
			Application.DoEvents();
		}

		/// <summary>
		/// A form's control by its field name (not every designer file names its controls).
		/// </summary>
		private static T C<T>( Form f, string field ) => (T)f.GetType().GetField( field, BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( f );

		private static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault();

		/// <summary>
		/// 3640 x 2730 outline on base lines X1-X3 / Y1-Y2 (pitch 1820 / 2730), a footing beam on each side and one
		/// across at X2, walls on the lower beam, a column at the upper right, a slab area with two blocks; job info
		/// for a one-storey job of the given footing type. All drawn with the window's own input modes.
		/// </summary>
		private static void DrawPlan( Designer d, string type = "べた基礎" )
		{
			// What opening the job sets (a static: another test's job may have left the other type).
			Footing.FootingType = type;
			using ( Dialogs dlg = new( Dialogs.With<frmGenerateBaseLines>( f =>
			{
				C<TextBox>( f, "txtXPitch" ).Text = "1820";
				C<NumericUpDown>( f, "nudXCount" ).Value = 3;
				C<TextBox>( f, "txtYPitch" ).Text = "2730";
				C<NumericUpDown>( f, "nudYCount" ).Value = 2;
				Dialogs.Press( "OK" )( f );
			} ) ) )
				d.Click( "mnuGenerateBaseLines_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			d.Get<RadioButton>( "rdoOutline" ).Checked = true;
			Click( d, 0, 0, 3640, 0, 3640, 2730, 0, 2730, 0, 0 );
			d.Get<RadioButton>( "rdoLineFooting" ).Checked = true;
			d.Click( "ctmStartAndEnd_Click" );
			Click( d, 0, 0, 1820, 0, 1820, 0, 3640, 0, 3640, 0, 3640, 2730, 3640, 2730, 1820, 2730, 1820, 2730, 0, 2730, 0, 2730, 0, 0, 1820, 0, 1820, 2730 );
			d.Click( "ctmWall_Click" );
			d.Click( "ctmStartAndEnd_Click" );
			C<TextBox>( d.Get<Form>( "m_FormWall" ), "txtNL" ).Text = "20";
			Click( d, 0, 0, 910, 0, 2730, 0, 3640, 0 );
			d.Click( "ctmColumn_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			C<TextBox>( d.Get<Form>( "m_FormColumn" ), "txtNL" ).Text = "8";
			Click( d, 3640, 2730 );
			d.Click( "ctmSlabArea_Click" );
			C<TextBox>( d.Get<Form>( "m_FormSlabArea" ), "txtHBar" ).Text = "D13@200";
			C<TextBox>( d.Get<Form>( "m_FormSlabArea" ), "txtVBar" ).Text = "D13@200";
			Click( d, 0, 0, 3640, 0, 3640, 2730, 0, 2730, 0, 0 );
			d.Click( "ctmSlabRectangle_Click" );
			Click( d, 0, 0, 1820, 2730, 1820, 0, 3640, 2730 );
			d.Fd.Structure = "壁構造";
			d.Fd.BuildSize = "平屋建て";
			d.Fd.FloorHeight = new[] { 2900f };
			d.Fd.WallHeight = 2400;
			d.Fd.Inflection = 0.5f;
			d.Fd.QuakeX = d.Fd.QuakeY = new[] { 20f };
			d.Fd.WindX = d.Fd.WindY = new[] { 15f };
		}

		private static List<LineObject> Footings( Designer d ) => d.Dp.Lines.Cast<LineObject>().Where( l => l.Layer == LayerEnum.LineFooting.ToString() ).ToList();

		[Fact]
		public void CalcFootingOpensTheListAndWritesItsCodesBack()
		{
			using Designer d = new();
			DrawPlan( d );
			List<string> codes = null;
			using Dialogs dlg = new( Dialogs.Press( "OK" ), Dialogs.With<frmFootingList>( f =>
			{
				codes = f.Table.Rows.Cast<DataRow>().Select( r => r["F_Code"].ToString() ).ToList();
				f.Table.Rows[0]["F_Code"] = "FG9";
				Dialogs.Press( "OK" )( f );
			} ) );
			d.Click( "mnuCalcFooting_Click" );
			// The confirmation, then the list: no NG list beside it.
			Assert.Equal( 2, dlg.Seen.Count );
			Assert.StartsWith( "frmFootingList:", dlg.Seen[1] );
			Assert.Null( Open<frmMessage>() );
			Assert.Equal( 7, codes.Count );
			Assert.All( codes, c => Assert.StartsWith( "FG", c ) );
			// Designed: the editor leaves the bars empty.
			Assert.All( Footings( d ), l => Assert.NotEqual( "", l.Info["UpperMainBar"].ToString() ) );
			Assert.Equal( "FG9", Footings( d )[0].Info["Code"].ToString() );
			Assert.Equal( codes.Skip( 1 ), Footings( d ).Skip( 1 ).Select( l => l.Info["Code"].ToString() ) );
		}

		/// <summary>
		/// 自動算定 answered OK, then its footing list with OK: the plan gets its bars and codes.
		/// </summary>
		private static void Design( Designer d )
		{
			using Dialogs dlg = new( Dialogs.Press( "OK" ), Dialogs.Press( "OK" ) );
			d.Click( "mnuCalcFooting_Click" );
			// The NG list, if any, stays open beside the window.
			Open<frmMessage>()?.Close();
		}

		/// <summary>
		/// 計算書 answered with all items: returns the pages the sheet drew and the items it went through, once the
		/// sheet is closed and the window's wait loop has ended.
		/// </summary>
		private static (int Pages, int Items, List<string> Seen) OutputResult( Designer d )
		{
			int pages = -1, items = 0;
			using Timer closer = new() { Interval = 100 };
			closer.Tick += ( s, e ) =>
			{
				// The pages are drawn when the sheet is first shown, and the zoom is set after the last.
				frmResult r = Open<frmResult>();
				if ( r == null || !r.Visible || C<ToolStripComboBox>( r, "tcbZoom" ).SelectedIndex < 0 ) return;
				closer.Stop();
				pages = C<List<System.Drawing.Bitmap>>( r, "m_Pages" ).Count;
				items = C<List<string>>( r, "m_OutputItems" ).Count;
				r.Close();
			};
			closer.Start();
			using Dialogs dlg = new( Dialogs.Press( "OK" ) );
			d.Click( "mnuOutputResult_Click" );
			return (pages, items, dlg.Seen);
		}

		[Fact]
		public void OutputResultBuildsTheSheetFromThePlanAndTheWaitEnds()
		{
			using Designer d = new();
			DrawPlan( d );
			Design( d );
			var sheet = OutputResult( d );
			// Only frmCalculate: a failing page would report itself in a message box.
			Assert.Equal( "frmCalculate", Assert.Single( sheet.Seen ).Split( ':' )[0] );
			Assert.Equal( frmCalculate.GetItems().Count, sheet.Items );
			// Every item starts on a page of its own.
			Assert.True( sheet.Pages >= sheet.Items, sheet.Pages + " pages" );
		}

		[Fact]
		public void SpanTablesDesignThePlanAndItsSheet()
		{
			using Designer d = new();
			DrawPlan( d );
			d.Fd.Structure = "ｽﾊﾟﾝ表使用";
			d.Fd.BuildSpec = "軽い・軒庇の出450cm以下";
			// The tables shipped in Template/: under the test host Application.StartupPath is the host's folder, so
			// CopySpanTableFile finds nothing to copy into the span table folder.
			typeof( Fd ).GetField( "m_SpanTableFolder", BindingFlags.Instance | BindingFlags.NonPublic )
				.SetValue( d.Fd, Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Template" ) + Path.DirectorySeparatorChar );
			Design( d );
			// The rows of Template/SLAB.tbl and LBN.tbl for this plan (short side 2730, t 150; spans 1820-3640, λ ≤ 1.0).
			PolygonObject slab = d.Dp.Polygons.Cast<PolygonObject>().Single( p => p.Layer == LayerEnum.SlabArea.ToString() );
			Assert.Equal( "D13@200", slab.Info["HBar"].ToString() );
			Assert.All( Footings( d ), l => Assert.Equal( "2-D13", l.Info["UpperMainBar"].ToString() ) );

			var sheet = OutputResult( d );
			Assert.Equal( "frmCalculate", Assert.Single( sheet.Seen ).Split( ':' )[0] );
			Assert.True( sheet.Pages >= sheet.Items, sheet.Pages + " pages" );
		}

		/// <summary>
		/// The 布基礎 span path: the beam bars from LBN.tbl, then the base width and bar from the row of BASE.tbl for
		/// this plan (h1 400 + h2 300 → 400/240/640, soil 30, λ ≤ 1.0), which 計算書 needs.
		/// </summary>
		[Fact]
		public void SpanTablesDesignAStripFootingPlanAndItsSheet()
		{
			float soil = Footing.SoilCapacity;
			try
			{
				using Designer d = new();
				DrawPlan( d, "布基礎" );
				d.Fd.Structure = "ｽﾊﾟﾝ表使用";
				d.Fd.BuildSpec = "軽い・軒庇の出450cm以下";
				d.Fd.SnowSpec = "100cm以下・耐積雪等級１";
				Footing.SoilCapacity = 30;
				typeof( Fd ).GetField( "m_SpanTableFolder", BindingFlags.Instance | BindingFlags.NonPublic )
					.SetValue( d.Fd, Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Template" ) + Path.DirectorySeparatorChar );
				Design( d );
				Assert.All( Footings( d ), l => Assert.Equal( ("2-D13", "450", "D10@300"), (l.Info["UpperMainBar"].ToString(), l.Info["B"].ToString(), l.Info["BaseBar"].ToString()) ) );

				var sheet = OutputResult( d );
				Assert.Equal( "frmCalculate", Assert.Single( sheet.Seen ).Split( ':' )[0] );
				Assert.True( sheet.Pages >= sheet.Items, sheet.Pages + " pages" );
			}
			finally
			{
				Footing.SoilCapacity = soil;
				Footing.FootingType = "べた基礎";
			}
		}

		[Fact]
		public void DesignLoadShowsTheClickedFootingsTraceW()
		{
			using Designer d = new();
			DrawPlan( d );
			using Dialogs dlg = new();
			d.Click( "mnuDesignLoad_Click" );
			frmDesignLoad f = d.Get<frmDesignLoad>( "m_FormDesignLoad" );
			Assert.True( f.Visible );
			Click( d, 910, 2730 );
			Footing ft = d.Get<List<Footing>>( "m_Footings" ).Single( x => x.Name == Footings( d ).Single( l => l.IsHorizontal && l.Sy == 2730 && l.Left.X == 0 ).Name );
			Assert.Equal( ft.TraceW(), C<TextBox>( f, "txtValue" ).Text );
			Assert.Empty( dlg.Seen );
		}

		[Fact]
		public void StressShowsTheClickedFootingsLine()
		{
			using Designer d = new();
			DrawPlan( d );
			using Dialogs dlg = new();
			d.Click( "mnuStress_Click" );
			frmStress f = d.Get<frmStress>( "m_FormStress" );
			Click( d, 910, 0 );
			LineObject lower = Footings( d ).Single( l => l.IsHorizontal && l.Sy == 0 && l.Left.X == 0 );
			Footing ft = d.Get<List<Footing>>( "m_Footings" ).Single( x => x.Name == lower.Name );
			Assert.Equal( ft.LocationAndRange, C<Label>( f, "lblFooting" ).Text );
			Assert.NotEmpty( C<DrawingPanel>( f, "dpStress" ).Lines );
			Assert.Empty( dlg.Seen );
		}

		[Fact]
		public void DrawingWritesDxfFilesThatReadBack()
		{
			string dir = Path.Combine( Path.GetTempPath(), "OutputJobTests", Guid.NewGuid().ToString( "N" ) );
			Directory.CreateDirectory( dir );
			try
			{
				using Designer d = new();
				DrawPlan( d );
				Design( d );
				using Dialogs dlg = new( Dialogs.With<frmOutputDxf>( f =>
				{
					C<TextBox>( f, "txtFolder" ).Text = dir;
					C<CheckBox>( f, "chkPlan" ).Checked = C<CheckBox>( f, "chkFootingPlan" ).Checked = C<CheckBox>( f, "chkFootingList" ).Checked = true;
					C<Button>( f, "btnOutput" ).PerformClick();
				} ) );
				d.Click( "mnuDrawing_Click" );
				string[] files = Directory.GetFiles( dir, "*.dxf" ).Select( Path.GetFileName ).OrderBy( x => x ).ToArray();
				Assert.Equal( new[] { "基礎伏図.dxf", "基礎断面リスト1.dxf", "基礎梁伏図.dxf" }, files );
				foreach ( string file in files )
				{
					Dxf dxf = new();
					dxf.Initialize();
					dxf.Read( Path.Combine( dir, file ) );
					Assert.True( dxf.Entities.Data.Count > 0, file );
				}
				Assert.Equal( dir, d.Fd.RecentOutputFolder );
			}
			finally
			{
				Directory.Delete( dir, true );
			}
		}

		[Fact]
		public void ListAndEstimateShowTheirLists()
		{
			using Designer d = new();
			DrawPlan( d );
			Design( d );
			DataTable list = null;
			using ( Dialogs dlg = new( Dialogs.With<frmFootingList>( f => { list = f.Table.Copy(); Dialogs.Press( "ｷｬﾝｾﾙ" )( f ); } ) ) )
				d.Click( "mnuList_Click" );
			Assert.Equal( Footings( d ).Select( l => l.Name ), list.Rows.Cast<DataRow>().Select( r => r["F_Name"].ToString() ) );
			Assert.All( list.Rows.Cast<DataRow>(), r => Assert.NotEqual( "", r["F_UpperMainBar"].ToString() ) );

			using ( Dialogs dlg = new() )
				d.Click( "mnuEstimate_Click" );
			frmEstimate estimate = Open<frmEstimate>();
			DataTable parts = C<DataTable>( estimate, "m_Table" );
			Assert.Contains( parts.Rows.Cast<DataRow>(), r => r["F_Name"].ToString().Contains( "D13" ) );
			Assert.True( C<DataGridView>( estimate, "dgv" ).Rows.Count > 0 );
		}

		[Fact]
		public void PlanWithoutOutlineIsRefusedBeforeAnything()
		{
			using Designer d = new();
			DrawPlan( d );
			d.Dp.Polygons.Remove( d.Dp.Polygons.Cast<PolygonObject>().Single( p => p.Layer == LayerEnum.Outline.ToString() ) );
			using Dialogs dlg = new();
			d.Click( "mnuOutputResult_Click" );
			frmMessage m = Open<frmMessage>();
			Assert.Contains( "外形線が入力されていません", C<TextBox>( m, "txtMessage" ).Text );
			Assert.Empty( dlg.Seen );
			Assert.Null( Open<frmResult>() );
		}
	}
}
