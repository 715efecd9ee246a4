/*
 * Opens the 3D view through the designer's own menu handler, then checks what frm3D built and
 * drew, using its private fields and the recorded GL.Buffers, GL.Draws and GL.ModelviewMatrix. The
 * footing test places one strip footing with known dimensions and traces its body and bars to
 * exact coordinates. It then unchecks the check boxes one at a time, checking which buffers are
 * still drawn. The slab test goes through the editor's clicks instead, and the camera test reads
 * zoom back from the view matrix. WallGLX is tested on its own, with no form.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using OpenTK.Mathematics;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// The 3D view as Tools → 3D opens it: buffers built from the plan, what is drawn, the camera.
	/// </summary>
	public class View3DTests
	{
		/// <summary>
		/// Only fields declared on the object's own runtime type are found; a private field of a
		/// base class gives null here and a NullReferenceException on GetValue.
		/// </summary>
		private static T Field<T>( object target, string name ) => (T)target.GetType().GetField( name, BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( target );

		/// <summary>
		/// An inverted-T strip footing as frmFooting writes it (its default values, bars with pitches).
		/// </summary>
		private static LineObject FootingLine( float sx, float sy, float ex, float ey )
		{
			LineObject lo = new( new PointF( sx, sy ), new PointF( ex, ey ) ) { Layer = LayerEnum.LineFooting.ToString(), Thickness = 150f };
			// Each pair is split at its first '=', so values such as "76,96" keep their commas and
			// "MidBar=" stores an empty string.
			foreach ( string kv in ( "Type=布基礎;Shape=NunoTi;b=150;h1=400;h2=300;BStart=450;BIncrement=50;B=450;t=150;DeltaS=50;ct=76,96;cb=88,108;"
				+ "cl(ﾍﾞｰｽ筋芯)=70;UpperMainBar=D13;LowerMainBar=D13;MidBar=;Stirrup=D10@200;BaseBar=D13@200;TransmitBar=2-D10" ).Split( ';' ) )
				lo.Info.Set( kv.Substring( 0, kv.IndexOf( '=' ) ), kv.Substring( kv.IndexOf( '=' ) + 1 ) );
			return lo;
		}

		private static frm3D Open3D( Designer d )
		{
			d.Click( "mnu3D_Click" );
			// Pumps queued window messages so the form opened by the handler can run its loading
			// before the field is read.
			Application.DoEvents();
			return d.Get<frm3D>( "m_Form3D" );
		}

		private static float[] Coordinates( int buffer, int axis )
		{
			float[] v = GL.Buffers[buffer];
			// Vertices take six floats each and axis picks 0, 1 or 2 within them; 12 floats give
			// two vertices, and axis 2 reads v[2] and v[8]. A partial trailing vertex is dropped
			// by the integer division.
			return Enumerable.Range( 0, v.Length / 6 ).Select( i => v[i * 6 + axis] ).ToArray();
		}

		[Fact]
		public void ViewBuildsFootingFromPlanAndCheckBoxesChooseWhatIsDrawn()
		{
			using Designer d = new();
			d.Dp.Lines.Add( FootingLine( 1000, 1000, 4640, 1000 ) );
			using Dialogs dlg = new();
			using frm3D f = Open3D( d );

			// The body spans the line, B = 450 across it, from -h2 up to h1.
			BufferGLX body = Assert.Single( Field<List<BufferGLX>>( f, "m_FootingSurface" ) );
			Assert.Equal( new[] { 1000f, 4640f }, Coordinates( body.Number, 0 ).Distinct().OrderBy( x => x ) );
			// B = 450 is centred on the line at y = 1000, giving 775 to 1225; z runs from -h2 =
			// -300 up to h1 = 400.
			Assert.Equal( new[] { 775f, 1225f }, new[] { Coordinates( body.Number, 1 ).Min(), Coordinates( body.Number, 1 ).Max() } );
			Assert.Equal( new[] { -300f, 400f }, new[] { Coordinates( body.Number, 2 ).Min(), Coordinates( body.Number, 2 ).Max() } );

			// Bars are laid along +Y and turned onto the line: the top bar runs 50 short of each end at h1 - ct.
			List<BufferGLX> bars = Field<List<BufferGLX>>( f, "m_FootingBar" );
			Assert.Equal( new[] { "BaseBar", "MainBar", "Stirrup", "TransmitBar" }, bars.Select( b => b.Name ).Distinct().OrderBy( s => s ) );
			int top = bars.First( b => b.Name == "MainBar" ).Number;
			// 1000 + 50 and 4640 - 50; the last argument is decimal precision, not a tolerance in
			// millimetres.
			Assert.Equal( 1050f, Coordinates( top, 0 ).Min(), 1 );
			Assert.Equal( 4590f, Coordinates( top, 0 ).Max(), 1 );
			Assert.All( Coordinates( top, 1 ), y => Assert.InRange( y, 993f, 1007f ) );
			// h1 400 minus the first ct value 76 gives 324, plus 6.5, half a D13 bar.
			Assert.Equal( 324f + 6.5f, Coordinates( top, 2 ).Max(), 1 );

			f.Refresh();
			Assert.Contains( GL.Draws, x => x.Buffer == body.Number );
			// Each bar buffer is counted once, so no bar is drawn twice or skipped.
			Assert.Equal( bars.Count, GL.Draws.Count( x => bars.Any( b => b.Number == x.Buffer ) ) );
			Field<CheckBox>( f, "chkBeam" ).Checked = false;
			Assert.DoesNotContain( GL.Draws, x => x.Buffer == body.Number );
			Field<CheckBox>( f, "chkStirrup" ).Checked = false;
			Assert.Equal( bars.Count( b => b.Name != "Stirrup" ), GL.Draws.Count( x => bars.Any( b => b.Number == x.Buffer ) ) );
			Field<CheckBox>( f, "chkRebar" ).Checked = false;
			Assert.DoesNotContain( GL.Draws, x => bars.Any( b => b.Number == x.Buffer ) );
			Assert.Empty( dlg.Seen );
		}

		[Fact]
		public void SlabBarsOfASlabAreaAddedInTheEditorLieBetweenTheSlabFaces()
		{
			using Designer d = new();
			using Dialogs dlg = new();
			void Click( params float[] xy )
			{
				for ( int i = 0; i < xy.Length; i += 2 ) d.Dp.PointClick( new PointF( xy[i], xy[i + 1] ) );
				Application.DoEvents();
			}
			d.Click( "ctmSlabArea_Click" );
			d.Click( "btnAdd_Click", "btnAdd" );
			foreach ( TextBox t in Dialogs.All( d.Get<Form>( "m_FormSlabArea" ) ).OfType<TextBox>() )
				if ( t.Name == "txtThickness" ) t.Text = "180";
				else if ( t.Name == "txtHBar" || t.Name == "txtVBar" ) t.Text = "D13@200";
			// Five clicks close the outline by returning to its first corner.
			Click( 0, 0, 3640, 0, 3640, 2730, 0, 2730, 0, 0 );
			d.Click( "ctmSlabRectangle_Click" );
			// Two opposite corners mark the rectangle the slab bars are laid in.
			Click( 0, 0, 3640, 2730 );
			using frm3D f = Open3D( d );

			float[] faces = Coordinates( Assert.Single( Field<List<BufferGLX>>( f, "m_SlabSurface" ) ).Number, 2 );
			Assert.Equal( 180f, faces.Max() - faces.Min() );
			List<BufferGLX> bars = Field<List<BufferGLX>>( f, "m_SlabBar" );
			Assert.NotEmpty( bars );
			// The 1 mm margin keeps bars strictly inside the slab, not on a face.
			Assert.All( bars.SelectMany( b => Coordinates( b.Number, 2 ) ), z => Assert.InRange( z, faces.Min() + 1f, faces.Max() - 1f ) );
			Assert.Empty( dlg.Seen );
		}

		[Fact]
		public void ViewOpensAtHomePoseWheelZoomStopsAtItsLimitsAndHomeKeyReturns()
		{
			using Designer d = new();
			using Dialogs dlg = new();
			using frm3D f = Open3D( d );
			Control glc = Field<Control>( f, "glc" );
			Vector3 target = new( 1000f, 2000f, 0f );
			// The eye is offset 4000 in y and 1000 in z from the target, so the distance is
			// √(4000² + 1000²) ≈ 4123.1.
			Matrix4 home = Matrix4.LookAt( new Vector3( 1000f, -2000f, 1000f ), target, Vector3.UnitZ );
			// Distance from the eye to the target, read back from the view matrix that was drawn with.
			float Distance()
			{
				glc.Refresh();
				Matrix4 m = GL.ModelviewMatrix;
				// The target's view-space z, negated because the camera looks down -z.
				return -( m.Row0.Z * target.X + m.Row1.Z * target.Y + m.Row2.Z * target.Z + m.Row3.Z );
			}
			void Wheel( int delta ) => Designer.Invoke( glc, "OnMouseWheel", new MouseEventArgs( MouseButtons.None, 0, 300, 300, delta ) );

			Assert.Equal( 4123.1f, Distance(), 0 );
			Assert.Equal( home, GL.ModelviewMatrix );
			Wheel( 120 );
			Assert.Equal( 4123.1f * 0.9f, Distance(), 0 );
			// Large deltas in one event check the clamping: the near limit is 200 and the far
			// limit 10000.
			Wheel( 120 * 20 );
			Assert.Equal( 200f, Distance(), 1 );
			Wheel( -120 * 1000 );
			Assert.Equal( 10000f, Distance(), 1 );

			typeof( frm3D ).GetMethod( "ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( f, new object[] { new Message(), Keys.Home } );
			// Redraws so GL.ModelviewMatrix holds the pose after the Home key.
			Distance();
			Assert.Equal( home, GL.ModelviewMatrix );
			Assert.Empty( dlg.Seen );
		}

		[Fact]
		public void WallRunsFromItsStartToItsEndWhicheverWayItPoints()
		{
			// Start, end, and the corner heights; 200 thick.
			foreach ( (float sx, float sy, float ex, float ey) in new[] { ( 0f, 1000f, 0f, 0f ), ( 1000f, 0f, 0f, 0f ), ( 1000f, 1000f, 0f, 0f ) } )
			{
				// Bottom start, bottom end, then the top corners in reverse order.
				WallGLX wall = new( new[] { new Point3D( sx, sy, 0 ), new Point3D( ex, ey, 0 ), new Point3D( ex, ey, 2400 ), new Point3D( sx, sy, 2400 ) }, 200 );
				List<float> v = wall.GetVertices( false );
				float[] xs = Enumerable.Range( 0, v.Count / 3 ).Select( i => v[i * 3] ).ToArray();
				float[] ys = Enumerable.Range( 0, v.Count / 3 ).Select( i => v[i * 3 + 1] ).ToArray();
				// The wall's faces stay within half the thickness of the segment between its two points.
				Assert.InRange( xs.Min(), System.Math.Min( sx, ex ) - 100.5f, System.Math.Min( sx, ex ) );
				Assert.InRange( xs.Max(), System.Math.Max( sx, ex ), System.Math.Max( sx, ex ) + 100.5f );
				Assert.InRange( ys.Min(), System.Math.Min( sy, ey ) - 100.5f, System.Math.Min( sy, ey ) );
				Assert.InRange( ys.Max(), System.Math.Max( sy, ey ), System.Math.Max( sy, ey ) + 100.5f );
			}
		}
	}
}
