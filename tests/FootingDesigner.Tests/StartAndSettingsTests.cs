/*
 * Drives the start-up licence prompt and the configuration, parameter and load dialogs through
 * their private controls, then checks what each one wrote by reading it back with a fresh Fd.
 * FormControls reaches a form's non-public fields by name and clicks its buttons. KeepFiles
 * snapshots named files in the per-user FootingDesigner folder and restores or deletes them on
 * Dispose, then runs a reload action so the static settings match the restored files. Dialogs
 * answers each modal form with a queued callback while the handler under test blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// A form's own controls, as the dialog's user reaches them.
	/// </summary>
	internal static class FormControls
	{
		/// <summary>
		/// A wrong field name makes GetField return null, so GetValue throws
		/// NullReferenceException; a wrong T throws InvalidCastException.
		/// </summary>
		public static T Get<T>( Form f, string field ) => (T)f.GetType().GetField( field, BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( f );

		public static void Click( Form f, string button ) => Get<Button>( f, button ).PerformClick();

		/// <summary>Clicks a button that should close the form; a form left open is closed so that no test blocks.</summary>
		public static void Close( Form f, string button )
		{
			Click( f, button );
			// The form stays visible when it refused the input, and Close then ends its modal loop
			// so the caller's ShowDialog returns.
			if ( f.Visible ) f.Close();
		}
	}

	/// <summary>
	/// Keeps the program's files under %APPDATA%\FootingDesigner and puts them back afterwards.
	/// </summary>
	internal sealed class KeepFiles : IDisposable
	{
		/// <summary>
		/// Resolved once per test run from the current user's roaming application data folder.
		/// </summary>
		public static readonly string Folder = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "FootingDesigner" );
		/// <summary>
		/// Maps each full path to its bytes at construction, or to null when the file was absent;
		/// Dispose turns null into a delete.
		/// </summary>
		private readonly Dictionary<string, byte[]> m_Saved = new();
		private readonly Action m_After;

		public KeepFiles( Action after, params string[] names )
		{
			m_After = after;
			// A name given twice maps to the same key, so each path is captured once.
			foreach ( string name in names ) { string path = Path.Combine( Folder, name ); m_Saved[path] = File.Exists( path ) ? File.ReadAllBytes( path ) : null; }
		}

		public void Dispose()
		{
			// Files are restored before m_After runs, so a reload action reads the restored
			// content; a null action skips the reload.
			foreach ( KeyValuePair<string, byte[]> file in m_Saved )
				if ( file.Value == null ) File.Delete( file.Key ); else File.WriteAllBytes( file.Key, file.Value );
			m_After?.Invoke();
		}
	}

	/// <summary>
	/// The start's licence gate and the settings dialogs of the main window, each written where the next start reads it.
	/// </summary>
	public class StartAndSettingsTests
	{
		[Fact]
		public void StartRefusesAWrongAndAnEmptyKeyStoresNothingAndCancelEndsIt()
		{
			using KeepFiles keep = new( null, "Setup.xml" );
			string setup = Path.Combine( KeepFiles.Folder, "Setup.xml" );
			DateTime expiration = Fd.ExpirationDate;
			string serial = null, storedKey = null;
			byte[] stored = null;
			List<string> refusals = new();
			using Dialogs dialogs = new( Dialogs.With<frmLicenseKey>( f =>
			{
				// All three values are taken as the dialog opens, before any key is tried, so the
				// equality checks below prove that neither refused key changed them.
				serial = f.SerialCode;
				storedKey = Fd.LicenseKey;
				stored = File.ReadAllBytes( setup );
				// A non-empty key and an empty key are tried in turn.
				foreach ( string key in new[] { "0" + new string( 'A', 20 ) + "0", "" } )
				{
					FormControls.Get<TextBox>( f, "txtLicenseKey" ).Text = key;
					FormControls.Click( f, "btnOk" );
					// Only an attempt that leaves the form visible with Cancel still set counts as
					// a refusal, and its message is recorded.
					if ( f.Visible && f.Cancel ) refusals.Add( FormControls.Get<Label>( f, "lblMessage" ).Text );
				}
				// Closing with btnCancel lets the entry point's Invoke below return.
				FormControls.Close( f, "btnCancel" );
			} ) );

			// Program.Main with no file: the stored key does not pass, so the key dialog opens.
			typeof( Fd ).Assembly.EntryPoint.Invoke( null, new object[] { new string[0] } );

			// Exactly one modal form may appear, and the text before the colon of its Seen entry
			// is its type name.
			Assert.Equal( "frmLicenseKey", dialogs.Seen.Single().Split( ':' )[0] );
			Assert.Equal( Fd.SerialCode, serial );
			Assert.NotEqual( string.Empty, serial );
			// Each bad key must give its own non-empty message.
			Assert.Equal( 2, refusals.Where( m => m != string.Empty ).Distinct().Count() );
			Assert.Equal( storedKey, Fd.LicenseKey );
			Assert.Equal( stored, File.ReadAllBytes( setup ) );
			Assert.Equal( expiration, Fd.ExpirationDate );
		}

		/// <summary>
		/// The reload action reads the restored Config.xml back into the static settings, so later
		/// tests see the earlier values.
		/// </summary>
		[Fact]
		public void ConfigDialogShowsTheSettingsAndItsOkIsReadByTheNextStart()
		{
			using KeepFiles keep = new( () => { using Fd fd = new(); fd.ReadConfig(); }, "Config.xml" );
			using Designer d = new();
			string user = d.Fd.MyName, shown = null, refusal = null;
			using ( new Dialogs( Dialogs.With<frmConfig>( f =>
			{
				shown = f.User;
				// An empty user is refused: OK leaves the form open, with the error text on
				// txtUser.
				f.User = string.Empty;
				FormControls.Click( f, "btnOk" );
				if ( f.Visible ) refusal = FormControls.Get<ErrorProvider>( f, "err" ).GetError( FormControls.Get<TextBox>( f, "txtUser" ) );
				f.CompanyName = "基礎建設";
				f.CompanyAddress = "東京都千代田区1-1";
				f.CompanyPhone = "03-1234-5678";
				f.CompanyUrl = "http://example.com/";
				f.User = "設計 太郎";
				f.OfficeInfo = "一級建築士事務所";
				f.ArchitectInfo = "一級建築士 第1号";
				f.JobFolder = Path.GetTempPath();
				f.DrawingFrameFolder = KeepFiles.Folder;
				FormControls.Close( f, "btnOk" );
			} ) ) )
				d.Click( "mnuConfig_Click", "mnuConfig" );

			Assert.Equal( user, shown );
			Assert.False( string.IsNullOrEmpty( refusal ) );
			Assert.Equal( "03-1234-5678", d.Fd.MyCompanyPhone );

			using Fd next = new();
			next.MyCompanyPhone = string.Empty; // a static: cleared so that only the file can bring it back
			// A fresh Fd reading the file must return all nine values that were entered before OK.
			next.ReadConfig();
			Assert.Equal( new[] { "基礎建設", "東京都千代田区1-1", "03-1234-5678", "http://example.com/", "設計 太郎", "一級建築士事務所", "一級建築士 第1号", Path.GetTempPath(), KeepFiles.Folder },
				new[] { next.MyCompanyName, next.MyCompanyAddress, next.MyCompanyPhone, next.MyCompanyUrl, next.MyName, next.MyOfficeInfo, next.MyArchitectInfo, next.JobFolder, next.DrawingFrameFolder } );
		}

		[Fact]
		public void ParameterDialogShowsTheValuesInEffectAndItsOkIsReadByTheNextStart()
		{
			using KeepFiles keep = new( () => { using Fd fd = new(); fd.ReadParameter(); }, "Parameter.xml" );
			using Designer d = new();
			float soil = Footing.SgSoil;
			string shown = null, refusal = null;
			float afterRefusal = 0;
			using ( new Dialogs( Dialogs.With<frmParameter>( f =>
			{
				DataGridView dgv = FormControls.Get<DataGridView>( f, "dgv" );
				// A row is found by its Tag, the parameter's name; column 1 holds the value.
				DataGridViewCell Cell( string item ) => dgv.Rows.Cast<DataGridViewRow>().First( r => (string)r.Tag == item ).Cells[1];
				shown = Convert.ToString( Cell( "SgSoil" ).Value );
				// "abc" is not a number, so OK must show a cell error and leave Footing.SgSoil
				// unchanged.
				Cell( "SgSoil" ).Value = "abc";
				FormControls.Click( f, "btnOk" );
				if ( f.Visible ) refusal = Cell( "SgSoil" ).ErrorText;
				afterRefusal = Footing.SgSoil;
				Cell( "SgSoil" ).Value = "17.5";
				Cell( "SlabMinBar" ).Value = "D13";
				FormControls.Close( f, "btnOk" );
			} ) ) )
				d.Click( "mnuParameter_Click", "mnuParameter" );

			Assert.Equal( soil.ToString(), shown );
			Assert.False( string.IsNullOrEmpty( refusal ) );
			Assert.Equal( soil, afterRefusal );

			// Both statics are cleared so that only Parameter.xml can restore them.
			Footing.SgSoil = 0;
			Slab.MinBar = string.Empty;
			using ( Fd next = new() ) next.ReadParameter();
			Assert.Equal( 17.5f, Footing.SgSoil );
			Assert.Equal( "D13", Slab.MinBar );
		}

		[Fact]
		public void LoadDialogGridsOnTabsNotYetShownGetTheirHeadersHiddenOrderAndReadOnlyItems()
		{
			using Designer d = new();
			using frmLoad f = new( d.Fd, "" );
			f.Show();
			TabControl tab = FormControls.Get<TabControl>( f, "tab" );
			List<string> shown = new();
			foreach ( TabPage page in tab.TabPages )
			{
				// Selecting each tab and pumping messages lets its grid be laid out before its
				// columns are read.
				tab.SelectedTab = page;
				Application.DoEvents();
				DataGridView g = page.Controls.OfType<DataGridView>().Single();
				// Each grid becomes its visible headers, joined by commas, with "*" after each
				// read-only column.
				shown.Add( string.Join( ",", g.Columns.Cast<DataGridViewColumn>().Where( c => c.Visible ).Select( c => c.HeaderText + ( c.ReadOnly ? "*" : "" ) ) ) );
			}
			Assert.Equal( new[] { "種類,名称,内訳（名称: 項目 値 + … = 合計）", "種類,名称,用途,床用(N/m2),架構用(N/m2),地震用(N/m2)", "項目*,値" }, shown );
		}

		[Fact]
		public void LoadTablesSetInFrmLoadAreSavedWithTheJobAndReadBack()
		{
			string file = Path.Combine( Path.GetTempPath(), "StartAndSettingsTests.ftd" );
			try
			{
				using ( Designer d = new() )
				{
					// The load tables belong to a job on disk.
					d.Call( "SaveData", file );
					d.Call( "LoadData", file );
					using ( new Dialogs( Dialogs.With<frmLoad>( f =>
					{
						f.SnowLoadTable.Select( "F_Item = '垂直積雪量(cm)'" )[0]["F_Value"] = "80";
						f.LiveLoadTable.Rows[0]["F_Floor"] = 2100f;
						// A row whose type is cleared is left out of the saved job.
						f.DeadLoadTable.Rows[0]["F_Type"] = "";
						FormControls.Close( f, "btnOk" );
					} ) ) )
						d.Click( "mnuLoad_Click", "mnuLoad" );
					// SnowDepth already follows the snow table's value once the dialog's OK has
					// run.
					Assert.Equal( 80f, d.Fd.SnowDepth );
					// The job is saved twice in a row, and the read-back below checks what the
					// last save wrote.
					d.Call( "SaveData", file );
					d.Call( "SaveData", file );
				}
				// A new Designer reads the job from disk, so the values checked here can only come
				// from the file.
				using ( Designer d = new() )
				{
					d.Call( "LoadData", file );
					Assert.Equal( 80f, d.Fd.SnowDepth );
					Assert.Equal( 2100f, Convert.ToSingle( d.Fd.LiveLoadTable.Rows[0]["F_Floor"] ) );
					Assert.DoesNotContain( d.Fd.DeadLoadTable.Rows.Cast<System.Data.DataRow>(), r => r["F_Type"].ToString() == "" );
				}
			}
			finally
			{
				// The job file is deleted even when an assertion fails.
				File.Delete( file );
			}
		}
	}
}
