using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// 基礎断面の自動算定 (mnuCalcFooting_Click) on a one-room plan drawn with the window's own input modes, and the
	/// KIZUKURI2x4 import (mnuImportWdo_Click).
	/// </summary>
	public class CalculationTests
	{
		/// <summary>
		/// Clicks on the plan (world coordinates) as the mouse does.
		/// </summary>
		private static void Click( Designer d, params float[] xy )
		{
			for ( int i = 0; i < xy.Length; i += 2 ) d.Dp.PointClick( new System.Drawing.PointF( xy[i], xy[i + 1] ) );
			Application.DoEvents();
		}

		private static void Type( Form editor, string box, string text ) => Dialogs.All( editor ).OfType<TextBox>().First( t => t.Name == box ).Text = text;

		/// <summary>
		/// 3640 x 2730 outline with a footing beam on each side (the editor's べた基礎 L defaults: b 150, h1+h2 700,
		/// t 150), two bearing walls of NL each on the lower beam with a 1820 door between them, one slab area
		/// (t 150, D13@200 both ways) and its slab block; job info for one storey.
		/// </summary>
		internal static void DrawPlan( Designer d, float wallNL )
		{
			d.Click( "btnAdd_Click", "btnAdd" );
			d.Get<RadioButton>( "rdoOutline" ).Checked = true;
			Click( d, 0, 0, 3640, 0, 3640, 2730, 0, 2730, 0, 0 );
			d.Get<RadioButton>( "rdoLineFooting" ).Checked = true;
			d.Click( "ctmStartAndEnd_Click" );
			Click( d, 0, 0, 3640, 0, 3640, 0, 3640, 2730, 3640, 2730, 0, 2730, 0, 2730, 0, 0 );
			d.Click( "ctmWall_Click" );
			d.Click( "ctmStartAndEnd_Click" );
			Type( d.Get<Form>( "m_FormWall" ), "txtNL", wallNL.ToString() );
			Click( d, 0, 0, 910, 0, 2730, 0, 3640, 0 );
			d.Click( "ctmSlabArea_Click" );
			Type( d.Get<Form>( "m_FormSlabArea" ), "txtHBar", "D13@200" );
			Type( d.Get<Form>( "m_FormSlabArea" ), "txtVBar", "D13@200" );
			Click( d, 0, 0, 3640, 0, 3640, 2730, 0, 2730, 0, 0 );
			d.Click( "ctmSlabRectangle_Click" );
			Click( d, 0, 0, 3640, 2730 );
			d.Fd.Structure = "壁構造";
			d.Fd.BuildSize = "平屋建て";
			d.Fd.FloorHeight = new[] { 2900f };
			d.Fd.WallHeight = 2400;
			d.Fd.Inflection = 0.5f;
			d.Fd.QuakeX = d.Fd.QuakeY = new[] { 20f };
			d.Fd.WindX = d.Fd.WindY = new[] { 15f };
		}

		private static PolygonObject Slab( Designer d ) => d.Dp.Polygons.Cast<PolygonObject>().Single( p => p.Layer == LayerEnum.SlabArea.ToString() );

		private static LineObject Footing( Designer d, float y ) => d.Dp.Lines.Cast<LineObject>().Single( l => l.Layer == LayerEnum.LineFooting.ToString() && l.IsHorizontal && l.Sy == y );

		/// <summary>
		/// Runs the job; returns the NG list the window leaves open (empty when there is none).
		/// </summary>
		private static string CalcFooting( Designer d )
		{
			d.Click( "mnuCalcFooting_Click" );
			Form ng = Application.OpenForms.OfType<frmMessage>().FirstOrDefault();
			string text = ng == null ? string.Empty : Dialogs.All( ng ).OfType<TextBox>().Single().Text;
			ng?.Close();
			return text;
		}

		[Fact]
		public void FootingCalculationWritesTheSlabAndBeamBarsTheRulesGive()
		{
			using Designer d = new();
			using Dialogs dialogs = new(); // the confirmation and the footing list: OK
			DrawPlan( d, 45 );

			Assert.Equal( string.Empty, CalcFooting( d ) );

			// CalcSlab: As = 3.64 x 2.73 = 9.9372 m², slab Ws = 24 x 9.9372 x 0.15 = 35.774 kN,
			// beams ΣWf = 24 x (150 x 550 + 450 x 150 / 2 - 150 x 150 / 2) / 1e6 x 12.74 m = 2.52 x 12.74 = 32.105 kN, ΣNl = 2 x 45.
			// Slab block (landscape, no neighbours: all pin), Lx 2.73, Ly 3.64: σL = wl - Ws / As = (32.105 + 90) / 9.9372 = 12.288,
			// σS = σL x Ly⁴ / (Lx⁴ + Ly⁴) = 12.288 x 256 / 337 = 9.334.
			// V: Mx2 = σS Lx² / 8 = 8.696, at = 1e6 Mx2 / (195 x 0.875 x cl1 80) = 637.1, pitch 1000 x 127 / 637.1 = 199.4 → 175 (25 steps).
			// H: My2 = σL Lx² / 27 = 3.392, at = 1e6 My2 / (195 x 0.875 x (150 - cu1 60)) = 220.9, pitch 575 → 300 (max).
			Assert.Equal( "D13@175", Slab( d ).Info["VBar"] );
			Assert.Equal( "D13@300", Slab( d ).Info["HBar"] );

			// CalcBetaFooting, upper beam (one 3640 span, no wall beside it: pin-pin): the slab's trapezoid
			// (peak 2.73 / 2) gives w = σL x (3.64 + 0.91) / 2 x 1.365 / 3.64 = 12.288 x 0.853 = 10.483 kN/m,
			// ML = w L² / 8 = 17.362 kN·m, at = 1e6 ML / (195 x 0.875 x (700 - 76)) = 163.1, raised to the minimum
			// min(0.004 b d, 4/3 at) = 217.4 → 2-D13; no end moment → 1-D13; QL within b j fs → D10 at 71.3 / (150 x 0.002) = 237 → @200.
			LineObject upper = Footing( d, 2730 );
			Assert.Equal( "2-D13", upper.Info["UpperMainBar"] );
			Assert.Equal( "1-D13", upper.Info["LowerMainBar"] );
			Assert.Equal( "D10@200", upper.Info["Stirrup"] );
		}

		[Fact]
		public void SlabBlockEdgesSharedWithANeighbourAreFixedOnTheirOwnSide()
		{
			using Designer d = new();
			PolygonObject Block( float x, float width, LayerEnum layer ) => new( new System.Drawing.PointF[] { new( x, 0 ), new( x + width, 0 ), new( x + width, 2730 ), new( x, 2730 ) },
				layer.ToString() + x, System.Drawing.Color.Black, 1, System.Drawing.Drawing2D.DashStyle.Solid, layer.ToString() );
			PolygonObject west = Block( 0, 3640, LayerEnum.SlabBlock ), east = Block( 3640, 3640, LayerEnum.SlabBlock );
			d.Dp.Polygons.Add( west );
			d.Dp.Polygons.Add( east );
			Slab slab = new( d.Fd, d.Dp, Block( 0, 7280, LayerEnum.SlabArea ) );
			SlabBlock w = new( d.Dp, slab, west ), e = new( d.Dp, slab, east );
			Assert.Equal( "下端:ピン／上端:ピン／左端:ピン／右端:固定", w.OuterString );
			Assert.Equal( "下端:ピン／上端:ピン／左端:固定／右端:ピン", e.OuterString );
			// Mirror images: one end of the long (x) span fixed.
			Assert.Equal( ( SlabOuterEnum.Long1Fixed, SlabOuterEnum.Long1Fixed ), ( w.Outer, e.Outer ) );
		}

		[Fact]
		public void OverloadedSlabAndSpanComeBackNg()
		{
			using Designer d = new();
			using Dialogs dialogs = new(); // the confirmation and the footing list: OK
			DrawPlan( d, 400 );

			string ng = CalcFooting( d );

			// σL = (32.105 + 800) / 9.9372 = 83.74: slab at ≥ 1505 gives a pitch under 100;
			// upper beam w = 71.44, ML = 118.3 → at 1111 over 2-D22 (774); QL = 130 kN → stirrup pitch 44 < 100.
			Assert.Contains( "ｽﾗﾌﾞ筋ﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました", ng );
			Assert.Contains( "の基礎梁で主筋が最大径を超えました", ng );
			Assert.Contains( "の基礎梁でｽﾀｰﾗｯﾌﾟﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました", ng );
			// A pitch under the minimum is not written back.
			Assert.Equal( "D13@200", Slab( d ).Info["VBar"] );
		}

		[Fact]
		public void NunoFootingCalculationWidensTheLoadedBaseUntilTheSoilBearsIt()
		{
			string type = FootingDesigner.Footing.FootingType;
			float soil = FootingDesigner.Footing.SoilCapacity;
			try
			{
				using Designer d = new();
				using Dialogs dialogs = new(); // the confirmation and the footing list: OK
				// 物件情報: 布基礎 on soil of 30 kN/m²; the footing editor then gives 逆T (b 150, h1+h2 700, t 150, B from 450 by 50).
				FootingDesigner.Footing.FootingType = "布基礎";
				FootingDesigner.Footing.SoilCapacity = 30;
				DrawPlan( d, 45 );

				Assert.Equal( string.Empty, CalcFooting( d ) );

				// Lower beam, L 3.64 m, Nl = 45 + 45: σ = (Nl + Wf + Wd) / (B L) with Wf = 24 (150 x 550 + 150 B) / 1e6 x L and
				// Wd = (B - 150) x (So 150 + Si 200) / 2 x L x 16 / 1e9. B 1100: (90 + 21.62 + 9.68) / 4.004 = 30.30 > 30;
				// B 1150: (90 + 22.28 + 10.19) / 4.186 = 29.26.
				Assert.Equal( "1150", Footing( d, 0 ).Info["B"].ToString() );
				// Unloaded upper beam: B 450 gives (13.10 + 3.06) / 1.638 = 9.87.
				Assert.Equal( "450", Footing( d, 2730 ).Info["B"].ToString() );
			}
			finally
			{
				FootingDesigner.Footing.FootingType = type;
				FootingDesigner.Footing.SoilCapacity = soil;
			}
		}

		[Fact]
		public void WallWithNoFootingUnderItStopsTheCalculation()
		{
			using Designer d = new();
			using Dialogs dialogs = new( Dialogs.Press( "OK" ) );
			DrawPlan( d, 45 );
			d.Click( "ctmWall_Click" );
			d.Click( "ctmStartAndEnd_Click" );
			Click( d, 1820, 0, 1820, 2730 );

			Assert.Equal( string.Empty, CalcFooting( d ) );

			Assert.Contains( dialogs.Seen, s => s.StartsWith( "frmMessage:" ) && s.Contains( "の壁の下に基礎梁がありません" ) );
			Assert.Equal( "D13@200", Slab( d ).Info["VBar"] );
		}

		[Fact]
		public void VentHoleWithoutItsOwnStirrupTakesTheBeamsBar()
		{
			using Designer d = new();
			DrawPlan( d, 45 );
			using Dialogs dialogs = new( Dialogs.With<frmDistance>( f => Dialogs.Press( "OK" )( f ) ) );
			d.Get<RadioButton>( "rdoVentHole" ).Checked = true;
			d.Click( "btnAdd_Click", "btnAdd" );
			Type( d.Get<Form>( "m_FormVentHole" ), "txtWidth", "600" );
			Click( d, 1820, 2730 );

			Assert.Equal( string.Empty, CalcFooting( d ) );

			PointObject hole = d.Dp.Points.Cast<PointObject>().Single( p => p.Layer == LayerEnum.VentHole.ToString() );
			Assert.StartsWith( "D10@", hole.Info["Stirrup"].ToString() );
		}

		[Fact]
		public void WdoFileIsImportedIntoThePlan()
		{
			string file = Path.Combine( Path.GetTempPath(), "fd-" + Guid.NewGuid() + ".Wdo" );
			File.WriteAllText( file, @"<?xml version=""1.0"" encoding=""utf-8""?>
<Wdo>
  <Info><F_Key>DrawingAreaX</F_Key><F_Value>10000</F_Value></Info>
  <Info><F_Key>DrawingAreaY</F_Key><F_Value>8000</F_Value></Info>
  <Info><F_Key>GridPitch</F_Key><F_Value>910</F_Value></Info>
  <Info><F_Key>BuildSize</F_Key><F_Value>平屋建て</F_Value></Info>
  <Info><F_Key>FloorHeight</F_Key><F_Value>2900</F_Value></Info>
  <Info><F_Key>FloorThickness</F_Key><F_Value>300</F_Value></Info>
  <Info><F_Key>InflectionRatioForFooting</F_Key><F_Value>0.5</F_Value></Info>
  <BaseLine><F_Axis>X</F_Axis><F_Name>X1</F_Name><F_Position>0</F_Position></BaseLine>
  <BaseLine><F_Axis>X</F_Axis><F_Name>X5</F_Name><F_Position>3640</F_Position></BaseLine>
  <BaseLine><F_Axis>Y</F_Axis><F_Name>Y1</F_Name><F_Position>0</F_Position></BaseLine>
  <Wall><F_Sx>0</F_Sx><F_Sy>0</F_Sy><F_Ex>3640</F_Ex><F_Ey>0</F_Ey><F_Ratio>2.5</F_Ratio><F_NL>12.5</F_NL><F_NSLeft>-8000</F_NSLeft><F_NSRight>6500</F_NSRight></Wall>
  <Wall><F_Sx>3640</F_Sx><F_Sy>0</F_Sy><F_Ex>3640</F_Ex><F_Ey>2730</F_Ey><F_Ratio>0</F_Ratio><F_NL>4</F_NL></Wall>
  <Wall><F_Floor>2</F_Floor><F_Sx>0</F_Sx><F_Sy>2730</F_Sy><F_Ex>3640</F_Ex><F_Ey>2730</F_Ey><F_Ratio>1</F_Ratio><F_NL>3</F_NL></Wall>
  <Column><F_X>0</F_X><F_Y>2730</F_Y><F_NL>7.25</F_NL></Column>
</Wdo>" );
			try
			{
				using Designer d = new();
				using Dialogs dialogs = new( f =>
				{
					// The file dialog: type the file name and open it.
					Dialogs.All( f ).OfType<ComboBox>().First( c => c.DropDownStyle == ComboBoxStyle.DropDown ).Text = file;
					Dialogs.Press( "Open" )( f );
				}, Dialogs.Press( "Cancel" ) ); // the job info dialog that follows is left as imported
				d.Click( "mnuImportWdo_Click" );

				var walls = d.Dp.Lines.Cast<LineObject>().Where( l => l.Layer == LayerEnum.Wall1.ToString() ).ToList();
				Assert.Equal( 2, walls.Count );
				// A wall with a ratio is a bearing wall; its short-term forces (N) come in as |N| / 1000 kN.
				Assert.Equal( WallTypeEnum.Bearing.ToString(), walls[0].Tag );
				Assert.Equal( "12.500", walls[0].Info["NL"] );
				Assert.Equal( "8.000", walls[0].Info["NSLeft"] );
				Assert.Equal( "6.500", walls[0].Info["NSRight"] );
				Assert.Equal( WallTypeEnum.Support.ToString(), walls[1].Tag );
				Assert.Equal( 2730f, walls[1].GetLength(), 1 );
				PointObject column = d.Dp.Points.Cast<PointObject>().Single( p => p.Layer == LayerEnum.Column1.ToString() );
				Assert.Equal( new System.Drawing.PointF( 0, 2730 ), column.Point );
				Assert.Equal( "7.250", column.Info["NL"] );
				Assert.Equal( new[] { "X1", "X5", "Y1" }, d.Dp.BaseLines.Cast<LineObject>().Select( l => l.Name ).OrderBy( n => n ) );
				// 壁高さ = 1階階高 - 床厚
				Assert.Equal( 2600f, Convert.ToSingle( d.Dp.JobInfo["WallHeight"] ) );
			}
			finally
			{
				File.Delete( file );
			}
		}
	}
}
