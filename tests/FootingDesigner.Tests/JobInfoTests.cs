/*
 * Opens frmInfo through the designer's mnuInfo_Click handler, with a Dialogs callback filling and
 * closing the modal form. The first test accepts a full entry and checks JobInfo, the designer's
 * Fd values, the static Footing and Slab settings and a derived quake-table row. It then loads the
 * file saved from the form into a second designer and expects an identical JobInfo. The second
 * test shows that a three-storey span-table entry keeps the form open with an error and leaves
 * JobInfo without the refused values. Footing and Slab settings are static, so the first test
 * saves and restores them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	/// <summary>
	/// Job information (File → 物件情報): frmInfo opened by mnuInfo_Click.
	/// </summary>
	public class JobInfoTests
	{
		/// <summary>A two-storey wall-structure job on a mat footing, every input Check asks for.</summary>
		private static void Fill( frmInfo f )
		{
			f.CreationDate = new DateTime( 2024, 4, 1 );
			f.JobTitle = "山田邸新築工事";
			f.Client = "山田 一郎";
			f.BuildAddress = "東京都千代田区1-1";
			f.Company = "基礎建設";
			f.Office = "一級建築士事務所";
			f.Staff = "設計 太郎";
			f.Architect = "一級建築士 第1号";
			f.Title = "基礎伏図";
			f.DrawingArea = new SizeF( 12000, 9000 );
			f.GridPitch = 455;
			f.Memo = "地盤調査済み";
			f.Construction = "木造";
			f.Structure = "壁構造";
			f.BuildSize = "２階建て";
			f.BuildRegion = "一般地域";
			f.FireProof = "準耐火";
			f.QuakeZoneCoef = 1.0f;
			f.Roughness = "Ⅲ";
			f.WindSpeed = 34;
			f.MaxHeight = 8500;
			f.EaveHeight = 6400;
			f.FloorHeight = new[] { 2900f, 2800f };
			// FloorLevel and FootingDepth, together with the first FloorHeight, set the
			// first-storey height checked in the quake table.
			f.FloorLevel = 500;
			f.TotalArea = 120;
			f.WallHeight = 2700;
			f.Inflection = 0.5f;
			f.SoilType = "第２種";
			f.FootingType = "べた基礎";
			f.SoilCapacity = 50;
			f.FootingHeight = 450;
			f.FootingDepth = 350;
			f.SlabLevel = 100;
			f.SlabThickness = 180;
			f.Fc = 21;
			f.QuakeX = new[] { 30f, 15f };
			f.QuakeY = new[] { 31f, 16f };
			f.WindX = new[] { 20f, 10f };
			f.WindY = new[] { 21f, 11f };
			f.Policy = "ｽﾊﾟﾝ表によらず計算する";
		}

		/// <summary>
		/// Values are converted to strings so the entered and reloaded tables compare by text,
		/// whatever type each value is stored as.
		/// </summary>
		private static Dictionary<string, string> Copy( InfoTable info ) => info.Cast<DictionaryEntry>().ToDictionary( e => e.Key.ToString(), e => Convert.ToString( e.Value ) );

		// The footing and slab settings frmInfo's OK sets for the calculation.
		private static readonly PropertyInfo[] Settings = new[] { "SoilType", "FootingType", "SoilCapacity", "StandardHeight", "StandardDepth", "StandardBaseThickness", "HasStirrupHook", "HasBaseBarHook", "Fc" }
			.Select( n => typeof( Footing ).GetProperty( n ) ).Concat( new[] { typeof( Slab ).GetProperty( "StandardLevel" ), typeof( Slab ).GetProperty( "StandardThickness" ) } ).ToArray();

		[Fact]
		public void EnteredJobInformationIsTakenAndItsSavedFileOpensWithTheSameValues()
		{
			// The static settings are read before anything changes them, so the finally block can
			// put them back.
			object[] settings = Settings.Select( p => p.GetValue( null ) ).ToArray();
			string file = Path.Combine( Path.GetTempPath(), "JobInfoTests.xml" );
			try
			{
				Dictionary<string, string> entered;
				using ( Designer d = new() )
				{
					// SaveData writes the filled form to the file before OK is pressed, so the
					// second designer can load the same entry.
					using ( new Dialogs( Dialogs.With<frmInfo>( f => { Fill( f ); Designer.Invoke( f, "SaveData", file ); FormControls.Close( f, "btnOk" ); } ) ) )
						d.Click( "mnuInfo_Click", "mnuInfo" );

					InfoTable info = d.Dp.JobInfo;
					Assert.Equal( "山田邸新築工事", info["JobTitle"] );
					Assert.Equal( "2024/04/01", info["CreationDate"] );
					// The per-storey FloorHeight array is stored in JobInfo as its values joined
					// by '|'.
					Assert.Equal( "2900|2800", info["FloorHeight"] );
					Assert.Equal( "壁構造", d.Fd.Structure );
					Assert.Equal( 2700f, d.Fd.WallHeight );
					Assert.Equal( new[] { "第２種", "べた基礎" }, new[] { Footing.SoilType, Footing.FootingType } );
					Assert.Equal( new[] { 50f, 450f, 350f, 21f }, new[] { Footing.SoilCapacity, Footing.StandardHeight, Footing.StandardDepth, Footing.Fc } );
					Assert.Equal( new[] { 100f, 180f }, new[] { Slab.StandardLevel, Slab.StandardThickness } );
					// The storey forces the calculation reads: 1st floor X at (2900 + 500 + 350) / 1000 m.
					System.Data.DataRow first = d.Fd.QuakeTable.Select( "F_Direction = 'X' AND F_Floor = 1" ).Single();
					// F_Pe is the first QuakeX value, 30. F_Height is (2900 + 500 + 350) / 1000 =
					// 3.75.
					Assert.Equal( new[] { 30f, 3.75f }, new[] { Convert.ToSingle( first["F_Pe"] ), Convert.ToSingle( first["F_Height"] ) } );
					entered = Copy( info );
				}
				using ( Designer d = new() )
				{
					using ( new Dialogs( Dialogs.With<frmInfo>( f => { Designer.Invoke( f, "LoadData", file ); FormControls.Close( f, "btnOk" ); } ) ) )
						d.Click( "mnuInfo_Click", "mnuInfo" );
					// Comparing whole tables checks every key and value, not just the ones
					// asserted above.
					Assert.Equal( entered, Copy( d.Dp.JobInfo ) );
				}
			}
			finally
			{
				// Footing and Slab settings are static and outlive this test, so they are restored
				// even when an assertion fails.
				for ( int i = 0; i < Settings.Length; i++ ) Settings[i].SetValue( null, settings[i] );
				File.Delete( file );
			}
		}

		[Fact]
		public void SpanTableForAThreeStoreyHouseIsRefusedAndNotTaken()
		{
			using Designer d = new();
			string error = null;
			bool open = false;
			using ( new Dialogs( Dialogs.With<frmInfo>( f =>
			{
				Fill( f );
				f.Structure = "ｽﾊﾟﾝ表使用";
				f.SnowSpec = "100cm以下・耐積雪等級１";
				f.BuildSpec = "重い・軒庇の出900cm以下";
				f.BuildSize = "３階建て";
				// Three floor heights match the three storeys chosen above.
				f.FloorHeight = new[] { 2900f, 2800f, 2800f };
				FormControls.Click( f, "btnOk" );
				// After OK, the form being still visible with Cancel set shows the entry was
				// refused rather than accepted.
				open = f.Visible && f.Cancel;
				// The refusal is reported through the ErrorProvider on the building-size combo
				// box.
				error = FormControls.Get<ErrorProvider>( f, "err" ).GetError( FormControls.Get<ComboBox>( f, "cboBuildSize" ) );
				FormControls.Close( f, "btnCancel" );
			} ) ) )
				d.Click( "mnuInfo_Click", "mnuInfo" );

			Assert.True( open );
			Assert.False( string.IsNullOrEmpty( error ) );
			// Fill sets BuildSize, so its absence from JobInfo shows nothing from the refused form
			// was taken.
			Assert.False( d.Dp.JobInfo.ContainsKey( "BuildSize" ) );
		}
	}
}
