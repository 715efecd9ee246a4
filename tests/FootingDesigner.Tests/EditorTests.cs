using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// Plan input through frmDesigner's own handlers: the object mode, the command button, clicks on the panel,
	/// and the editors' values on the drawn objects as the calculation reads them.
	/// </summary>
	public class EditorTests
	{
		private static T C<T>( Control f, string name ) where T : Control => (T)Dialogs.All( f ).First( c => c.Name == name );

		private static DataRow Row( frmFooting f, string item ) =>
			( (DataTable)typeof( frmFooting ).GetField( "m_Table", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( f ) )
			.Rows.Cast<DataRow>().First( r => r["F_Item"].ToString() == item );

		private const string Refused = "設定に不備があります。";

		/// <summary>
		/// Answers a message box with OK after noting its message (Mono's message box paints it, no control holds it).
		/// </summary>
		private static Action<Form> Note( List<string> messages ) => f =>
		{
			messages.Add( (string)f.GetType().GetField( "msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic )?.GetValue( f ) );
			Dialogs.Press( "OK" )( f );
		};

		private static void Clicks( Designer d, params float[] xy )
		{
			for ( int i = 0; i < xy.Length; i += 2 ) d.Dp.PointClick( new PointF( xy[i], xy[i + 1] ) );
			Application.DoEvents();
		}

		[Fact]
		public void AddWallWritesTypeAndAxialForce()
		{
			using Designer d = new();
			using Dialogs dlg = new();
			d.Click( "ctmWall_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			d.Click( "ctmStartAndEnd_Click" );
			Form f = d.Get<Form>( "m_FormWall" );
			C<ComboBox>( f, "cboType" ).SelectedIndex = 1;
			C<TextBox>( f, "txtNL" ).Text = "12.5";
			Clicks( d, 0, 0, 3640, 0 );
			Assert.Empty( dlg.Seen );
			LineObject l = Assert.Single( d.Dp.Lines );
			Wall w = new( d.Fd, d.Dp, l );
			Assert.Equal( WallTypeEnum.Support, w.Type );
			Assert.Equal( 12.5f, w.NL );
		}

		[Fact]
		public void WallByStartAndLengthOnTheFootingTabIsAFirstFloorWall()
		{
			using Designer d = new();
			using Dialogs dlg = new( Dialogs.With<frmDistance>( f => { f.X = 3640; f.Y = 0; Dialogs.Press( "OK" )( f ); } ) );
			Assert.Equal( 0, d.Get<TabControl>( "tab" ).SelectedIndex );
			d.Click( "ctmWall_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			d.Click( "ctmStartAndLength_Click" );
			Clicks( d, 0, 0 );
			LineObject l = Assert.Single( d.Dp.Lines );
			Assert.Equal( ( "Wall1", "W1-0,0|3640,0" ), ( l.Layer, l.Name ) );
		}

		[Fact]
		public void FootingMovedOrCopiedByDistanceIsNamedByItsNewPlace()
		{
			using Designer d = new();
			Action<Form> up910 = Dialogs.With<frmDistance>( f => { f.X = 0; f.Y = 910; Dialogs.Press( "OK" )( f ); } );
			using Dialogs dlg = new( up910, up910 );
			d.Get<RadioButton>( "rdoLineFooting" ).Checked = true;
			d.Click( "btnAdd_Click", "btnAdd" );
			d.Click( "ctmStartAndEnd_Click" );
			Clicks( d, 0, 0, 3640, 0 );
			d.Click( "ctmNMove_Click" );
			Clicks( d, 1820, 0 );
			Assert.Equal( "C-0,910|3640,910", Assert.Single( d.Dp.Lines ).Name );
			d.Click( "ctmNCopy_Click" );
			Clicks( d, 1820, 910 );
			Assert.Equal( new[] { "C-0,910|3640,910", "C-0,1820|3640,1820" }, d.Dp.Lines.Select( l => l.Name ) );
			Assert.Equal( 2, dlg.Seen.Count );
		}

		[Fact]
		public void AddColumnWritesAxialForces()
		{
			using Designer d = new();
			using Dialogs dlg = new();
			d.Click( "ctmColumn_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			Form f = d.Get<Form>( "m_FormColumn" );
			C<TextBox>( f, "txtNL" ).Text = "8";
			C<TextBox>( f, "txtNSPlus" ).Text = "-3";
			Clicks( d, 910, 910 );
			Assert.Empty( dlg.Seen );
			PointObject p = Assert.Single( d.Dp.Points );
			Assert.Equal( "Column1", p.Layer );
			Column c = new( d.Fd, d.Dp, p );
			Assert.Equal( 8f, c.NL );
			Assert.Equal( -3f, c.NSPlus );
		}

		[Fact]
		public void AddVentHoleOnAFootingTakesTheOffsetAndSize()
		{
			using Designer d = new();
			d.Dp.Lines.Add( new PointF( 0, 0 ), new PointF( 3640, 0 ), "", Color.Black, 1, DashStyle.Solid, "LineFooting" );
			using Dialogs dlg = new( Dialogs.With<frmDistance>( f => { f.Y = -455; Dialogs.Press( "OK" )( f ); } ) );
			d.Get<RadioButton>( "rdoVentHole" ).Checked = true;
			d.Click( "btnAdd_Click", "btnAdd" );
			Form vh = d.Get<Form>( "m_FormVentHole" );
			C<TextBox>( vh, "txtCode" ).Text = "人1";
			C<TextBox>( vh, "txtWidth" ).Text = "600";
			Clicks( d, 1820, 500 );
			Assert.Equal( "frmDistance", Assert.Single( dlg.Seen ).Split( ':' )[0] );
			PointObject p = Assert.Single( d.Dp.Points );
			Assert.Equal( new PointF( 1820, 0 ), p.Point );
			Assert.Equal( PointShapeEnum.FilledDownTriangle, p.Shape );
			VentHole v = new( d.Fd, d.Dp, p, new Footing( d.Fd, d.Dp, d.Dp.Lines[0] ) );
			Assert.Equal( 600f, v.Size.Width );
			Assert.Equal( "人1", v.Code );
		}

		[Fact]
		public void AddFloorPolygonWritesLoadNames()
		{
			using Designer d = new();
			using Dialogs dlg = new();
			// The job's load tables, as LoadXml reads them.
			d.Fd.ReadLoadTable( d.Fd.TemplateLoadFileName );
			d.Click( "ctmFloorLoad_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			Form f = d.Get<Form>( "m_FormFloor" );
			ComboBox dead = C<ComboBox>( f, "cboDeadLoad" ), live = C<ComboBox>( f, "cboLiveLoad" );
			dead.SelectedIndex = 0;
			live.SelectedIndex = 0;
			C<TextBox>( f, "txtLoadShareWidth" ).Text = "910";
			Clicks( d, 0, 0, 3640, 0, 3640, 2730, 0, 2730, 0, 0 );
			Assert.Empty( dlg.Seen );
			PolygonObject po = Assert.Single( d.Dp.Polygons );
			Assert.Equal( "Floor1", po.Layer );
			Assert.Equal( dead.Text, po.Info["DeadLoadName"].ToString() );
			Assert.Equal( live.Text, po.Info["LiveLoadName"].ToString() );
			Assert.Equal( "910", po.Info["LoadShareWidth"].ToString() );
			Assert.True( d.Fd.GetDeadLoad( dead.Text ) > 0 );
		}

		[Fact]
		public void AddSlabAreaWritesThicknessBarsAndFlags()
		{
			using Designer d = new();
			using Dialogs dlg = new();
			d.Click( "ctmSlabArea_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			Form f = d.Get<Form>( "m_FormSlabArea" );
			C<TextBox>( f, "txtThickness" ).Text = "180";
			C<TextBox>( f, "txtHBar" ).Text = "D13@200";
			C<CheckBox>( f, "chkIsDouble" ).Checked = true;
			C<TextBox>( f, "txtHLowerBar" ).Text = "D10@150";
			Clicks( d, 0, 0, 3640, 0, 3640, 2730, 0, 2730, 0, 0 );
			Assert.Empty( dlg.Seen );
			PolygonObject po = Assert.Single( d.Dp.Polygons );
			Assert.Equal( "SlabArea", po.Layer );
			Slab s = new( d.Fd, d.Dp, po );
			Assert.Equal( 180f, s.Thickness );
			Assert.Equal( "D13@200", s.HBar );
			Assert.Equal( "D10@150", s.HLowerBar );
			Assert.True( s.IsDouble );
			Assert.False( s.IsXCanti );
		}

		[Fact]
		public void AddFootingLineThenChangeItsBarAndShapeByUpdate()
		{
			using Designer d = new();
			using Dialogs dlg = new();
			d.Get<RadioButton>( "rdoLineFooting" ).Checked = true;
			d.Click( "btnAdd_Click", "btnAdd" );
			d.Click( "ctmStartAndEnd_Click" );
			Clicks( d, 0, 0, 3640, 0 );
			LineObject l = Assert.Single( d.Dp.Lines );
			Assert.Equal( "LineFooting", l.Layer );
			Assert.Equal( Footing.FootingType, l.Info["Type"].ToString() );
			string added = l.Info["Shape"].ToString();

			d.Click( "btnEdit_Click", "btnEdit" );
			Clicks( d, 1820, 0 );
			frmFooting f = d.Get<frmFooting>( "m_FormFooting" );
			Assert.NotEmpty( C<DrawingPanel>( f, "dp" ).Lines );
			ComboBox shape = C<ComboBox>( f, "cboShape" );
			shape.SelectedIndex = shape.Items.Count - 1;
			Row( f, "主筋(上)" )["F_Value"] = "2-D16";
			C<Button>( f, "btnUpdate" ).PerformClick();
			Assert.Empty( dlg.Seen );
			l = d.Dp.Lines[0];
			Assert.NotEqual( added, l.Info["Shape"].ToString() );
			Assert.Equal( Footing.GetShape( l.Info["Type"].ToString(), shape.Text ).ToString(), l.Info["Shape"].ToString() );
			Assert.Equal( "2-D16", new Footing( d.Fd, d.Dp, l ).UpperMainBar );

			// A low footing (h1 under the standard height) is drawn dashed; raised again it is drawn solid.
			Row( f, "h1" )["F_Value"] = "100";
			Row( f, "h2" )["F_Value"] = "600";
			C<Button>( f, "btnUpdate" ).PerformClick();
			Assert.Equal( Fd.StyleLowFooting, d.Dp.Lines[0].Style );
			Row( f, "h1" )["F_Value"] = "400";
			Row( f, "h2" )["F_Value"] = "300";
			C<Button>( f, "btnUpdate" ).PerformClick();
			Assert.Empty( dlg.Seen );
			Assert.Equal( Fd.StyleLineFooting, d.Dp.Lines[0].Style );
		}

		[Fact]
		public void AddTextAnsweredInFrmText()
		{
			using Designer d = new();
			using Dialogs dlg = new( Dialogs.With<frmText>( f => { f.DrawingText = "玄関"; Dialogs.Press( "OK" )( f ); } ) );
			d.Get<RadioButton>( "rdoText" ).Checked = true;
			d.Click( "btnAdd_Click", "btnAdd" );
			Clicks( d, 1000, 1000 );
			StringObject s = Assert.Single( d.Dp.Strings );
			Assert.Equal( "玄関", s.Text );
			Assert.Equal( "Text0", s.Layer );
		}

		[Fact]
		public void AnchorBoltsAlongAGuideLine()
		{
			using Designer d = new();
			using Dialogs dlg = new( Dialogs.With<frmAnchorBolt>( f => { f.ABoltStart = "100"; f.ABoltPitch = "900"; Dialogs.Press( "OK" )( f ); } ) );
			d.Get<RadioButton>( "rdoAnchorBolt" ).Checked = true;
			d.Click( "btnAdd_Click", "btnAdd" );
			Clicks( d, 0, 0, 3640, 0 );
			Assert.Empty( d.Dp.Lines );
			Assert.Equal( new[] { 100f, 1000f, 1900f, 2800f }, d.Dp.Points.Select( p => (float)Math.Round( p.X ) ) );
			Assert.All( d.Dp.Points, p => Assert.Equal( "AnchorBolt1", p.Layer ) );
			Assert.All( d.Dp.Points, p => Assert.NotEqual( "", p.Info["Type"].ToString() ) );
		}

		[Fact]
		public void RefusedPointsAreReportedAndRemoved()
		{
			using Designer d = new();
			d.Dp.Lines.Add( new PointF( 0, 0 ), new PointF( 3640, 0 ), "", Color.Black, 1, DashStyle.Solid, "LineFooting" );
			List<string> messages = new();
			using Dialogs dlg = new( Note( messages ), Note( messages ) );
			d.Click( "ctmColumn_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			C<TextBox>( d.Get<Form>( "m_FormColumn" ), "txtNL" ).Text = "abc";
			Clicks( d, 910, 910 );
			d.Get<RadioButton>( "rdoVentHole" ).Checked = true;
			C<TextBox>( d.Get<Form>( "m_FormVentHole" ), "txtWidth" ).Text = "0";
			Clicks( d, 1820, 0 );
			Assert.Equal( new[] { Refused, Refused }, messages );
			Assert.Empty( d.Dp.Points );
		}

		[Fact]
		public void RefusedLinesAreReportedAndRemoved()
		{
			using Designer d = new();
			List<string> messages = new();
			using Dialogs dlg = new( Note( messages ), Note( messages ), Note( messages ), Note( messages ) );
			d.Click( "ctmWall_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			d.Click( "ctmStartAndEnd_Click" );
			C<TextBox>( d.Get<Form>( "m_FormWall" ), "txtNSLeft" ).Text = "x";
			Clicks( d, 0, 0, 3640, 0 );
			d.Fd.Structure = "ｽﾊﾟﾝ表使用";
			d.Click( "ctmStartAndEnd_Click" );
			C<TextBox>( d.Get<Form>( "m_FormWall4Go" ), "txtNC" ).Text = "-1";
			Clicks( d, 0, 0, 3640, 0 );

			d.Get<RadioButton>( "rdoLineFooting" ).Checked = true;
			d.Click( "ctmStartAndEnd_Click" );
			frmFooting f = d.Get<frmFooting>( "m_FormFooting" );
			// The other footing type than the job's.
			C<RadioButton>( f, Footing.FootingType == "布基礎" ? "rdoBeta" : "rdoNuno" ).Checked = true;
			Clicks( d, 0, 0, 3640, 0 );
			C<RadioButton>( f, Footing.FootingType == "布基礎" ? "rdoNuno" : "rdoBeta" ).Checked = true;
			Row( f, "主筋(上)" )["F_Value"] = "2-D14";
			Clicks( d, 0, 0, 3640, 0 );
			Assert.Equal( new[] { Refused, Refused, Refused, Refused }, messages );
			Assert.Empty( d.Dp.Lines );
		}

		[Fact]
		public void RefusedPolygonsAreReportedAndRemoved()
		{
			using Designer d = new();
			List<string> messages = new();
			using Dialogs dlg = new( Note( messages ), Note( messages ) );
			// No load chosen: the job has no load table yet.
			d.Click( "ctmFloorLoad_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			Clicks( d, 0, 0, 3640, 0, 3640, 2730, 0, 2730, 0, 0 );
			d.Click( "ctmSlabArea_Click" );
			C<TextBox>( d.Get<Form>( "m_FormSlabArea" ), "txtHBar" ).Text = "D13-200";
			Clicks( d, 0, 0, 3640, 0, 3640, 2730, 0, 2730, 0, 0 );
			Assert.Equal( new[] { Refused, Refused }, messages );
			Assert.Empty( d.Dp.Polygons );
		}
	}
}
