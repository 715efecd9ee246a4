using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SYRALIO;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace FootingDesigner.Tests
{
	/// <summary>
	/// The main window as Program.Main builds it after the licence check: Fd, then frmDesigner(fd).
	/// </summary>
	public sealed class Designer : IDisposable
	{
		public readonly Fd Fd;
		public readonly frmDesigner Form;

		/// <param name="file">the plan given on the command line, if any</param>
		public Designer( string file = "" )
		{
			System.Text.Encoding.RegisterProvider( System.Text.CodePagesEncodingProvider.Instance );
			// What Program.Main sets once the key has been checked.
			Fd.ExpirationDate = DateTime.Today.AddYears( 1 );
			SeedAppData();
			Fd = new Fd();
			// A first start asks for the company data; the tests start with it entered.
			Fd.ReadConfig();
			if ( Fd.MyName == string.Empty ) { Fd.MyName = "テスト工務店"; Fd.WriteConfig(); }
			Fd.FdFileName = file;
			Form = new frmDesigner( Fd );
			Form.Show();
			Application.DoEvents();
		}

		/// <summary>
		/// The program copies its data files from its own folder (Application.StartupPath) on first run;
		/// under the test host that is the host's folder, so the files shipped to the test output are
		/// copied here the same way: when missing or older.
		/// </summary>
		private static void SeedAppData()
		{
			string src = AppDomain.CurrentDomain.BaseDirectory;
			string appData = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );
			string fd = Path.Combine( appData, "FootingDesigner" );
			List<(string, string)> files = new[] { "Setup.xml", "Config.xml", "Parameter.xml", "LoadItem.xml", "Hardware.xml" }
				.Select( f => (Path.Combine( src, f ), Path.Combine( fd, f )) ).ToList();
			files.Add( (Path.Combine( src, "Template", "Template.Load.xml" ), Path.Combine( fd, "Template.Load.xml" )) );
			files.AddRange( Directory.GetFiles( Path.Combine( src, "Template" ), "*.tbl" ).Select( f => (f, Path.Combine( appData, "FdSt", Path.GetFileName( f ) )) ) );
			foreach ( (string from, string to) in files )
			{
				Directory.CreateDirectory( Path.GetDirectoryName( to ) );
				if ( !File.Exists( to ) || File.GetLastWriteTime( to ) < File.GetLastWriteTime( from ) ) File.Copy( from, to, true );
			}
		}

		public DrawingPanel Dp => Get<DrawingPanel>( "dp" );

		public T Get<T>( string field ) => (T)Field( field ).GetValue( Form );

		public void Set( string field, object value ) => Field( field ).SetValue( Form, value );

		private static FieldInfo Field( string name ) => typeof( frmDesigner ).GetField( name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public );

		/// <summary>
		/// Calls one of the window's own handlers or helpers.
		/// </summary>
		public object Call( string method, params object[] args ) => Invoke( Form, method, args );

		/// <summary>
		/// Clicks a handler as the control would: (sender, EventArgs.Empty).
		/// </summary>
		public void Click( string handler, string sender = null ) => Call( handler, sender == null ? Form : Get<object>( sender ), EventArgs.Empty );

		public static object Invoke( object target, string method, params object[] args )
		{
			MethodInfo m = target.GetType().GetMethods( BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public )
				.First( x => x.Name == method && x.GetParameters().Length == args.Length
					&& x.GetParameters().Select( ( p, i ) => args[i] == null || p.ParameterType.IsInstanceOfType( args[i] ) ).All( b => b ) );
			try { return m.Invoke( target, args ); }
			catch ( TargetInvocationException e ) { throw e.InnerException; }
		}

		public void Dispose()
		{
			Form.Dispose();
			Application.DoEvents();
		}
	}

	/// <summary>
	/// Answers the modal dialogs a handler opens: each new modal form is handed to the answer,
	/// which fills it in and closes it. Message boxes are answered by clicking the named button.
	/// </summary>
	public sealed class Dialogs : IDisposable
	{
		private readonly Timer m_Timer = new() { Interval = 50 };
		private readonly Queue<Action<Form>> m_Answers;
		private readonly HashSet<Form> m_Seen = new();
		public readonly List<string> Seen = new();

		public Dialogs( params Action<Form>[] answers )
		{
			m_Answers = new Queue<Action<Form>>( answers );
			foreach ( Form f in Application.OpenForms ) m_Seen.Add( f );
			m_Timer.Tick += Tick;
			m_Timer.Start();
		}

		private void Tick( object sender, EventArgs e )
		{
			foreach ( Form f in Application.OpenForms.Cast<Form>().ToList() )
			{
				if ( m_Seen.Contains( f ) || !f.Visible || !f.Modal ) continue;
				m_Seen.Add( f );
				Seen.Add( f.GetType().Name + ":" + string.Join( " ", Texts( f ) ) );
				Action<Form> answer = m_Answers.Count > 0 ? m_Answers.Dequeue() : Press( "OK" );
				// Answered after the tick returns, so a dialog that the answer opens is answered too.
				f.BeginInvoke( new Action( () => answer( f ) ) );
			}
		}

		private static IEnumerable<string> Texts( Control c ) => new[] { c.Text }.Concat( c.Controls.Cast<Control>().SelectMany( Texts ) );

		/// <summary>
		/// Clicks the button with this text (a message box's OK, Cancel, はい, いいえ …), or closes with that result.
		/// </summary>
		public static Action<Form> Press( string button ) => f =>
		{
			Button b = All( f ).OfType<Button>().FirstOrDefault( x => x.Text.Replace( "&", "" ).StartsWith( button ) );
			if ( b != null ) { b.PerformClick(); return; }
			f.DialogResult = button == "Cancel" ? DialogResult.Cancel : DialogResult.OK;
		};

		/// <summary>
		/// Hands the form to the test's code, then leaves it open for that code to close.
		/// </summary>
		public static Action<Form> With<T>( Action<T> answer ) where T : Form => f => answer( (T)f );

		public static IEnumerable<Control> All( Control c ) => c.Controls.Cast<Control>().SelectMany( x => new[] { x }.Concat( All( x ) ) );

		public void Dispose()
		{
			m_Timer.Stop();
			m_Timer.Dispose();
		}
	}
}
