/*
 * Loads the footing span tables from XML files in the folder named by m_Fd and answers
 * reinforcement, base-width and stiffness-ratio lookups against them. The constructor uses
 * Footing.FootingType to pick which tables to load, trims some of them to the rows matching the
 * current region, snow, grid, eave and weight settings, and then works out a λ value at each
 * intersection of the footing lines drawn on the DrawingPanel. Each lookup first snaps the
 * caller's values to the classes the tables hold, using the GetAdjustedValue and
 * GetBaseAdjustedValue overloads. It then builds a quoted-text filter from those snapped values
 * and returns fields of the first matching row as strings. The Get…Table methods pivot the loaded
 * rows into display tables with one column per λ, wall length, position or slab-thickness class.
 * Loaders, lookups and table builders rethrow failures as ApplicationException with the class and
 * method name appended to the message.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;

using SYRALIO;

namespace FootingDesigner
{
	/// <summary>
	/// スパン表管理
	/// </summary>
	public class SpanTable : IDisposable
	{
		/// <summary>
		/// Appended to rethrown exception messages, giving text such as
		/// "…(SpanTable.LoadSlabTable)", so the message shows which method failed.
		/// </summary>
		private string			m_ClassName			= "SpanTable";

		/// <summary>
		/// Supplies the settings read throughout: SpanTableFolder, BuildRegion, SnowSpec,
		/// SnowDeepness, SnowClass, EaveLength, BuildWeight and GridPitch. Load-time filters use
		/// the values present at construction, while lookups reread them on every call, so changed
		/// settings reach lookups but not the rows already trimmed away.
		/// </summary>
		private Fd				m_Fd				= null;
		/// <summary>
		/// Drawing that SetLambda scans for footing lines and slab-area polygons, and that
		/// TraceLambda passes to Fd.GetPointLocation to name each λ point.
		/// </summary>
		private DrawingPanel	m_Dp				= null;

		// λリスト
		private List<Lambda>	m_LambdaList		= null;

		// スパン表
		private DataTable		m_SlabTable			= null;
		/// <summary>
		/// Each table stays null when its loader is not run for the current footing type or when
		/// the file lacks the expected table. The lookup and table-building methods check for null
		/// and then return empty strings or empty tables instead of throwing. m_BaseTable,
		/// m_BeamLongTable and m_BeamShortTable hold only rows that matched m_Fd at load time; the
		/// slab, adjusted-base, vent-hole and Rgk tables hold every row of their file.
		/// </summary>
		private DataTable		m_BaseTable			= null;
		private DataTable		m_VentHoleTable		= null;
		private DataTable		m_AdjustedBaseTable	= null;
		private DataTable		m_BeamLongTable		= null;
		private DataTable		m_BeamShortTable	= null;
		private DataTable		m_RgkTable			= null;
		//=========================================================================
		//	コンストラクター
		//=========================================================================
		public SpanTable( Fd fd , DrawingPanel dp )
		{
			// Both references must be set before any loader runs, because the file names and
			// filters read m_Fd and SetLambda reads m_Dp.
			m_Fd	= fd;
			m_Dp	= dp;

			// λリスト生成
			m_LambdaList = new List<Lambda>();

			// スパン表読込
			if( Footing.FootingType == "布基礎" )
			{
				// "布基礎" loads the strip footing table and the table used when the footing top is
				// lowered; "べた基礎" loads only the slab table. Any other type loads none of these
				// three, so the methods that depend on them return empty results.
				LoadBaseTable();
				LoadAdjustedBaseTable();
			}
			else if( Footing.FootingType == "べた基礎" ) LoadSlabTable();
			// These four tables load whatever the footing type is; a missing file or unreadable
			// XML makes the constructor throw.
			LoadVentHoleTable();
			LoadBeamLongTable();
			LoadBeamShortTable();
			LoadRgkTable();
			// Runs last and needs only m_Dp and the list created above, not the loaded tables.
			SetLambda();
		}
		//=========================================================================
		//	Disposeメソッド
		//=========================================================================
		public void Dispose()
		{
			// Releases only the loaded tables and drops the λ list. Afterwards LambdaList returns
			// null, and GetLambda or TraceLambda throw a wrapped exception if they are called.
			if( m_SlabTable != null ) m_SlabTable.Dispose();
			if( m_BaseTable != null ) m_BaseTable.Dispose();
			if( m_AdjustedBaseTable != null ) m_AdjustedBaseTable.Dispose();
			if( m_VentHoleTable != null ) m_VentHoleTable.Dispose();
			if( m_BeamLongTable != null ) m_BeamLongTable.Dispose();
			if( m_BeamShortTable != null ) m_BeamShortTable.Dispose();
			if( m_RgkTable != null ) m_RgkTable.Dispose();
			m_LambdaList = null;
		}
		#region パブリック プロパティ

		/// <summary>
		/// スラブファイル名
		/// </summary>
		public string SlabFileName
		{
			// Every file name here is appended directly to m_Fd.SpanTableFolder with no separator
			// inserted, so that folder text must already end with a path separator.
			get { return "SLAB.tbl"; }
		}
		/// <summary>
		/// 布基礎ファイル名
		/// </summary>
		public string BaseFileName
		{
			get { return "BASE.tbl"; }
		}
		/// <summary>
		/// 床下換気孔ファイル名
		/// </summary>
		public string VentHoleFileName
		{
			get { return "VH.tbl"; }
		}
		/// <summary>
		/// 布基礎再計算ファイル名
		/// </summary>
		public string AdjustedBaseFileName
		{
			get { return "ABASE.tbl"; }
		}
		/// <summary>
		/// 床下地中梁ファイル名
		/// </summary>
		public string BeamLongFileName
		{
			get
			{
				// The ordinary region always uses one file; otherwise the file is chosen by the
				// exact SnowSpec text, with one file per depth and grade pair.
				if( m_Fd.BuildRegion == "一般地域" )
				{
					return "LBN.tbl";
				}
				else
				{
					if( m_Fd.SnowSpec == "100cm以下・耐積雪等級１" ) return "LBS1001.tbl";
					else if( m_Fd.SnowSpec == "100cm以下・耐積雪等級２" ) return "LBS1002.tbl";
					else if( m_Fd.SnowSpec == "150cm以下・耐積雪等級１" ) return "LBS1501.tbl";
					else if( m_Fd.SnowSpec == "150cm以下・耐積雪等級２" ) return "LBS1502.tbl";
					else if( m_Fd.SnowSpec == "200cm以下・耐積雪等級１" ) return "LBS2001.tbl";
					else if( m_Fd.SnowSpec == "200cm以下・耐積雪等級２" ) return "LBS2002.tbl";
					else
					{
						// A SnowSpec matching none of the six texts gives an empty name, so the
						// path built in LoadBeamLongTable is then the folder text alone.
						return string.Empty;
					}
				}
			}
		}
		/// <summary>
		/// 床下短辺梁ファイル名
		/// </summary>
		public string BeamShortFileName
		{
			get { return "SB.tbl"; }
		}
		/// <summary>
		/// 曲げ剛性比ファイル名
		/// </summary>
		public string RgkFileName
		{
			get { return "RGK.tbl"; }
		}
		/// <summary>
		/// λリスト
		/// </summary>
		public List<Lambda> LambdaList
		{
			// Returns the live list that SetLambda fills, not a copy; anything a caller changes in
			// it also changes what GetLambda and TraceLambda see.
			get { return m_LambdaList; }
		}
		#endregion

		#region スパン表読込メソッド

		//=========================================================================
		//	スラブを読込メソッド
		//=========================================================================
		public void LoadSlabTable()
		{
			// All seven loaders follow the same pattern: read the whole file into a DataSet, then
			// keep either a full copy of one named table or a filtered clone of it. The locals are
			// declared outside the try so that the finally can release whatever was created before
			// a failure.
			DataSet				ds	= null;
			System.IO.FileStream fs	= null;
			System.Xml.XmlTextReader xmlReader = null;
			DataTable			dt	= null;
			try
			{
				// The @ before SlabFileName only marks an identifier and does not change the value
				// read.
				string footingPath = m_Fd.SpanTableFolder + @SlabFileName;
				ds = new DataSet( DataTableEnum.Footing.ToString() );
				fs = new System.IO.FileStream( footingPath , System.IO.FileMode.Open );
				xmlReader = new System.Xml.XmlTextReader( fs );
				// With no resolver, the reader does not fetch external DTDs or entities referenced
				// by the file.
				xmlReader.XmlResolver = null;
				// Without a schema, ReadXml infers one in which every column is a string. That is
				// why every filter in this class compares quoted text, such as F_Grid = '910',
				// rather than numbers.
				ds.ReadXml( xmlReader );
				// Closing here releases the file as soon as it has been read; the finally closes
				// the reader again only if its ReadState is not already Closed.
				xmlReader.Close();
				fs.Close();
				// A file without a table of this name leaves m_SlabTable null instead of raising
				// an error.
				if( ds.Tables.Contains( DataTableEnum.Slab.ToString() ) == true )
				{
					dt = ds.Tables[ DataTableEnum.Slab.ToString() ];
					// Copy creates a separate table with its own rows, so disposing ds and dt in
					// the finally leaves m_SlabTable intact.
					m_SlabTable	= dt.Copy();
				}
			}
			catch( Exception e )
			{
				// Only the inner message is kept, with the method name appended.
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".LoadSlabTable)" );
			}
			finally
			{
				if( ds != null ) ds.Dispose();
				if( ( xmlReader != null ) && ( xmlReader.ReadState != System.Xml.ReadState.Closed ) ) xmlReader.Close();
				if( fs != null ) fs.Close();
				if( dt != null ) dt.Dispose();
			}
		}
		//=========================================================================
		//	布基礎梁を読込メソッド
		//=========================================================================
		public void LoadBaseTable()
		{
			DataSet				ds	= null;
			System.IO.FileStream fs	= null;
			System.Xml.XmlTextReader xmlReader = null;
			DataTable			dt	= null;
			try
			{
				string footingPath = m_Fd.SpanTableFolder + @BaseFileName;
				ds = new DataSet( DataTableEnum.Footing.ToString() );
				fs = new System.IO.FileStream( footingPath , System.IO.FileMode.Open );
				xmlReader = new System.Xml.XmlTextReader( fs );
				xmlReader.XmlResolver = null;
				ds.ReadXml( xmlReader );
				xmlReader.Close();
				fs.Close();
				if( ds.Tables.Contains( DataTableEnum.Base.ToString() ) == true )
				{
					dt = ds.Tables[ DataTableEnum.Base.ToString() ];
					// Clone copies only the columns; the loop below adds just the rows that match
					// the current project settings.
					m_BaseTable	= dt.Clone();
					StringBuilder sb = new StringBuilder();
					// The snow-class condition is added only for "多雪区域", so in the ordinary region
					// rows with any snow class match. Region, snow depth, eave and weight are
					// fixed at construction; a new SpanTable is needed for rows matching changed
					// settings.
					sb.Append( "F_BuildRegion = '" + m_Fd.BuildRegion + "' AND " );
					sb.Append( "F_SnowDepth = '" + m_Fd.SnowDeepness + "' AND " );
					if( m_Fd.BuildRegion == "多雪区域" )
					{
						sb.Append( "F_SnowClass = '" + m_Fd.SnowClass + "' AND " );
					}
					sb.Append( "F_Eave = '" + m_Fd.EaveLength + "' AND "	);
					sb.Append( "F_Weight = '" + m_Fd.BuildWeight + "'" );
					// With an empty sort string, the matching rows come back in the order they
					// appear in the file.
					DataRow[] dRows = dt.Select( sb.ToString() , string.Empty , DataViewRowState.CurrentRows );
					for( int i=0; i<dRows.Length; i++ )
					{
						// Only the listed columns are copied, each as text; any other column in
						// the cloned schema stays DBNull in the new row.
						DataRow dRow = m_BaseTable.NewRow();
						dRow[ DataColumnEnum.F_BuildRegion.ToString() ]		= dRows[i][ DataColumnEnum.F_BuildRegion.ToString() ].ToString();
						dRow[ DataColumnEnum.F_SnowDepth.ToString() ]		= dRows[i][ DataColumnEnum.F_SnowDepth.ToString() ].ToString();
						dRow[ DataColumnEnum.F_SnowClass.ToString() ]		= dRows[i][ DataColumnEnum.F_SnowClass.ToString() ].ToString();
						dRow[ DataColumnEnum.F_BaseThickness.ToString() ]	= dRows[i][ DataColumnEnum.F_BaseThickness.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Eave.ToString() ]			= dRows[i][ DataColumnEnum.F_Eave.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Weight.ToString() ]			= dRows[i][ DataColumnEnum.F_Weight.ToString() ].ToString();
						dRow[ DataColumnEnum.F_h1.ToString() ]				= dRows[i][ DataColumnEnum.F_h1.ToString() ].ToString();
						dRow[ DataColumnEnum.F_h2.ToString() ]				= dRows[i][ DataColumnEnum.F_h2.ToString() ].ToString();
						dRow[ DataColumnEnum.F_D.ToString() ]				= dRows[i][ DataColumnEnum.F_D.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Location.ToString() ]		= dRows[i][ DataColumnEnum.F_Location.ToString() ].ToString();
						dRow[ DataColumnEnum.F_SoilCapacity.ToString() ]	= dRows[i][ DataColumnEnum.F_SoilCapacity.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Lambda.ToString() ]			= dRows[i][ DataColumnEnum.F_Lambda.ToString() ].ToString();
						dRow[ DataColumnEnum.F_BaseWidth.ToString() ]		= dRows[i][ DataColumnEnum.F_BaseWidth.ToString() ].ToString();
						dRow[ DataColumnEnum.F_BaseBarPitch.ToString() ]	= dRows[i][ DataColumnEnum.F_BaseBarPitch.ToString() ].ToString();
						m_BaseTable.Rows.Add( dRow );
					}
				}
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".LoadBaseTable)" );
			}
			finally
			{
				if( ds != null ) ds.Dispose();
				if( ( xmlReader != null ) && ( xmlReader.ReadState != System.Xml.ReadState.Closed ) ) xmlReader.Close();
				if( fs != null ) fs.Close();
				if( dt != null ) dt.Dispose();
			}
		}
		//=========================================================================
		//	布基礎再計算を読込メソッド
		//=========================================================================
		public void LoadAdjustedBaseTable()
		{
			DataSet				ds	= null;
			System.IO.FileStream fs	= null;
			System.Xml.XmlTextReader xmlReader = null;
			DataTable			dt	= null;
			try
			{
				string footingPath = m_Fd.SpanTableFolder + @AdjustedBaseFileName;
				ds = new DataSet( DataTableEnum.Footing.ToString() );
				fs = new System.IO.FileStream( footingPath , System.IO.FileMode.Open );
				xmlReader = new System.Xml.XmlTextReader( fs );
				xmlReader.XmlResolver = null;
				ds.ReadXml( xmlReader );
				xmlReader.Close();
				fs.Close();
				if( ds.Tables.Contains( DataTableEnum.AdjustedBase.ToString() ) == true )
				{
					dt = ds.Tables[ DataTableEnum.AdjustedBase.ToString() ];
					// Kept whole. GetBaseWidth and GetAdjustedBaseTable filter it by lower depth,
					// soil capacity and original width for each call.
					m_AdjustedBaseTable	= dt.Copy();
				}
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".LoadAdjustedBaseTable)" );
			}
			finally
			{
				if( ds != null ) ds.Dispose();
				if( ( xmlReader != null ) && ( xmlReader.ReadState != System.Xml.ReadState.Closed ) ) xmlReader.Close();
				if( fs != null ) fs.Close();
				if( dt != null ) dt.Dispose();
			}
		}
		//=========================================================================
		//	床下換気孔を読込メソッド
		//=========================================================================
		public void LoadVentHoleTable()
		{
			DataSet				ds	= null;
			System.IO.FileStream fs	= null;
			System.Xml.XmlTextReader xmlReader = null;
			DataTable			dt	= null;
			try
			{
				string footingPath = m_Fd.SpanTableFolder + @VentHoleFileName;
				ds = new DataSet( DataTableEnum.Footing.ToString() );
				fs = new System.IO.FileStream( footingPath , System.IO.FileMode.Open );
				xmlReader = new System.Xml.XmlTextReader( fs );
				xmlReader.XmlResolver = null;
				ds.ReadXml( xmlReader );
				xmlReader.Close();
				fs.Close();
				if( ds.Tables.Contains( DataTableEnum.VentHole.ToString() ) == true )
				{
					dt = ds.Tables[ DataTableEnum.VentHole.ToString() ];
					// Kept whole; GetVentHoleTable filters it by region and snow depth when it
					// builds its display table.
					m_VentHoleTable	= dt.Copy();
				}
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".LoadVentHoleTable)" );
			}
			finally
			{
				if( ds != null ) ds.Dispose();
				if( ( xmlReader != null ) && ( xmlReader.ReadState != System.Xml.ReadState.Closed ) ) xmlReader.Close();
				if( fs != null ) fs.Close();
				if( dt != null ) dt.Dispose();
			}
		}
		//=========================================================================
		//	床下地中梁を読込メソッド
		//=========================================================================
		public void LoadBeamLongTable()
		{
			DataSet				ds	= null;
			System.IO.FileStream fs	= null;
			System.Xml.XmlTextReader xmlReader = null;
			DataTable			dt	= null;
			try
			{
				// BeamLongFileName picks a different file by region and snow spec, so the file
				// read here varies with m_Fd.
				string footingPath = m_Fd.SpanTableFolder + @BeamLongFileName;
				ds = new DataSet( DataTableEnum.Footing.ToString() );
				fs = new System.IO.FileStream( footingPath , System.IO.FileMode.Open );
				xmlReader = new System.Xml.XmlTextReader( fs );
				xmlReader.XmlResolver = null;
				ds.ReadXml( xmlReader );
				xmlReader.Close();
				fs.Close();
				if( ds.Tables.Contains( DataTableEnum.BeamLong.ToString() ) == true )
				{
					dt = ds.Tables[ DataTableEnum.BeamLong.ToString() ];
					m_BeamLongTable	= dt.Clone();
					StringBuilder sb = new StringBuilder();
					// The grid key is twice GridPitch; with GridPitch 455 the condition reads
					// F_Grid = '910'. Weight and eave are fixed here too, so later beam lookups
					// filter only on h1, h2, D, location, span and λ.
					sb.Append( "F_Grid = '" + (2 * m_Fd.GridPitch) + "' AND "	);
					sb.Append( "F_Weight = '" + m_Fd.BuildWeight + "' AND "		);
					sb.Append( "F_Eave = '" + m_Fd.EaveLength + "'"				);
					DataRow[] dRows = dt.Select( sb.ToString() , string.Empty , DataViewRowState.CurrentRows );
					for( int i=0; i<dRows.Length; i++ )
					{
						DataRow dRow = m_BeamLongTable.NewRow();
						dRow[ DataColumnEnum.F_Grid.ToString() ]	= dRows[i][ DataColumnEnum.F_Grid.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Weight.ToString() ]	= dRows[i][ DataColumnEnum.F_Weight.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Eave.ToString() ]	= dRows[i][ DataColumnEnum.F_Eave.ToString() ].ToString();
						dRow[ DataColumnEnum.F_h1.ToString() ]		= dRows[i][ DataColumnEnum.F_h1.ToString() ].ToString();
						dRow[ DataColumnEnum.F_h2.ToString() ]		= dRows[i][ DataColumnEnum.F_h2.ToString() ].ToString();
						dRow[ DataColumnEnum.F_D.ToString() ]		= dRows[i][ DataColumnEnum.F_D.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Location.ToString() ]= dRows[i][ DataColumnEnum.F_Location.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Span.ToString() ]	= dRows[i][ DataColumnEnum.F_Span.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Lambda.ToString() ]	= dRows[i][ DataColumnEnum.F_Lambda.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Bar.ToString() ]		= dRows[i][ DataColumnEnum.F_Bar.ToString() ].ToString();
						m_BeamLongTable.Rows.Add( dRow );
					}
				}
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".LoadBeamLongTable)" );
			}
			finally
			{
				if( ds != null ) ds.Dispose();
				if( ( xmlReader != null ) && ( xmlReader.ReadState != System.Xml.ReadState.Closed ) ) xmlReader.Close();
				if( fs != null ) fs.Close();
				if( dt != null ) dt.Dispose();
			}
		}
		//=========================================================================
		//	床下短辺梁を読込メソッド
		//=========================================================================
		public void LoadBeamShortTable()
		{
			DataSet				ds	= null;
			System.IO.FileStream fs	= null;
			System.Xml.XmlTextReader xmlReader = null;
			DataTable			dt	= null;
			try
			{
				string footingPath = m_Fd.SpanTableFolder + @BeamShortFileName;
				ds = new DataSet( DataTableEnum.Footing.ToString() );
				fs = new System.IO.FileStream( footingPath , System.IO.FileMode.Open );
				xmlReader = new System.Xml.XmlTextReader( fs );
				xmlReader.XmlResolver = null;
				ds.ReadXml( xmlReader );
				xmlReader.Close();
				fs.Close();
				if( ds.Tables.Contains( DataTableEnum.BeamShort.ToString() ) == true )
				{
					dt = ds.Tables[ DataTableEnum.BeamShort.ToString() ];
					m_BeamShortTable = dt.Clone();
					StringBuilder sb = new StringBuilder();
					// Only region and grid are applied at load; GetBarShort later adds depth, Nc
					// and wall length.
					sb.Append( "F_BuildRegion = '" + m_Fd.BuildRegion + "' AND " );
					sb.Append( "F_Grid = '" + (2 * m_Fd.GridPitch) + "'" );
					DataRow[] dRows = dt.Select( sb.ToString() , string.Empty , DataViewRowState.CurrentRows );
					for( int i=0; i<dRows.Length; i++ )
					{
						DataRow dRow = m_BeamShortTable.NewRow();
						dRow[ DataColumnEnum.F_BuildRegion.ToString() ]		= dRows[i][ DataColumnEnum.F_BuildRegion.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Grid.ToString() ]			= dRows[i][ DataColumnEnum.F_Grid.ToString() ].ToString();
						dRow[ DataColumnEnum.F_h1.ToString() ]				= dRows[i][ DataColumnEnum.F_h1.ToString() ].ToString();
						dRow[ DataColumnEnum.F_h2.ToString() ]				= dRows[i][ DataColumnEnum.F_h2.ToString() ].ToString();
						dRow[ DataColumnEnum.F_D.ToString() ]				= dRows[i][ DataColumnEnum.F_D.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Kokuji.ToString() ]			= dRows[i][ DataColumnEnum.F_Kokuji.ToString() ].ToString();
						dRow[ DataColumnEnum.F_N.ToString() ]				= dRows[i][ DataColumnEnum.F_N.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Nc.ToString() ]				= dRows[i][ DataColumnEnum.F_Nc.ToString() ].ToString();
						dRow[ DataColumnEnum.F_WallLength.ToString() ]		= dRows[i][ DataColumnEnum.F_WallLength.ToString() ].ToString();
						dRow[ DataColumnEnum.F_Bar.ToString() ]				= dRows[i][ DataColumnEnum.F_Bar.ToString() ].ToString();
						m_BeamShortTable.Rows.Add( dRow );
					}
				}
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".LoadBeamShortTable)" );
			}
			finally
			{
				if( ds != null ) ds.Dispose();
				if( ( xmlReader != null ) && ( xmlReader.ReadState != System.Xml.ReadState.Closed ) ) xmlReader.Close();
				if( fs != null ) fs.Close();
				if( dt != null ) dt.Dispose();
			}
		}
		//=========================================================================
		//	曲げ剛性比を読込メソッド
		//=========================================================================
		public void LoadRgkTable()
		{
			DataSet				ds	= null;
			System.IO.FileStream fs	= null;
			System.Xml.XmlTextReader xmlReader = null;
			DataTable			dt	= null;
			try
			{
				string footingPath = m_Fd.SpanTableFolder + @RgkFileName;
				ds = new DataSet( DataTableEnum.Footing.ToString() );
				fs = new System.IO.FileStream( footingPath , System.IO.FileMode.Open );
				xmlReader = new System.Xml.XmlTextReader( fs );
				xmlReader.XmlResolver = null;
				ds.ReadXml( xmlReader );
				xmlReader.Close();
				fs.Close();
				if( ds.Tables.Contains( DataTableEnum.Rgk.ToString() ) == true )
				{
					dt = ds.Tables[ DataTableEnum.Rgk.ToString() ];
					// Kept whole; GetRgk filters it by span and position, and GetRgkTable pivots
					// all of it.
					m_RgkTable	= dt.Copy();
				}
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".LoadRgkTable)" );
			}
			finally
			{
				if( ds != null ) ds.Dispose();
				if( ( xmlReader != null ) && ( xmlReader.ReadState != System.Xml.ReadState.Closed ) ) xmlReader.Close();
				if( fs != null ) fs.Close();
				if( dt != null ) dt.Dispose();
			}
		}
		#endregion

		#region λ取得メソッド

		//=========================================================================
		/// <summary>
		/// 指定した区画伏図内のλを取得する
		/// </summary>
		/// <param name="footing">区画伏図</param>
		/// <returns>λ</returns>
		//=========================================================================
		public Lambda GetLambda( LineObject footing )
		{
			List<Lambda> lambdaList	= null;
			try
			{
				// Collects the λ points that footing.Contains accepts when called with true.
				lambdaList = m_LambdaList.FindAll( delegate( Lambda l ){ return footing.Contains( l.Point , true ); } );
				// When no λ point is on the line, the nearest point before its start and the
				// nearest after its end are used instead. For a horizontal line this compares X
				// against Left.X and Right.X; for a vertical line, Y against Bottom.Y and Top.Y.
				// Only that one coordinate is measured. For example, a horizontal line from X 910
				// to 2730 with points at X 0, 3640 and 5460 picks X 0 (910 away) and X 3640 (910
				// away).
				if( lambdaList.Count == 0 )
				{
					Lambda	small	= null;
					Lambda	big		= null;
					float	smallL	= float.MaxValue;
					float	bigL	= float.MaxValue;
					for( int i=0; i<m_LambdaList.Count; i++ )
					{
						PointF	p	= m_LambdaList[i].Point;
						if( footing.IsHorizontal == true )
						{
							if( p.X < footing.Left.X )
							{
								float	l	= footing.Left.X - p.X;
								if( l < smallL )
								{
									small	= m_LambdaList[i];
									smallL	= l;
								}
							}
							if( p.X > footing.Right.X )
							{
								float	l	= p.X - footing.Right.X;
								if( l < bigL )
								{
									big		= m_LambdaList[i];
									bigL	= l;
								}
							}
						}
						else
						{
							if( p.Y < footing.Bottom.Y )
							{
								float	l	= footing.Bottom.Y - p.Y;
								if( l < smallL )
								{
									small	= m_LambdaList[i];
									smallL	= l;
								}
							}
							if( p.Y > footing.Top.Y )
							{
								float	l	= p.Y - footing.Top.Y;
								if( l < bigL )
								{
									big		= m_LambdaList[i];
									bigL	= l;
								}
							}
						}
					}
					if( small != null ) lambdaList.Add( small );
					if( big != null ) lambdaList.Add( big );
				}
				else if( lambdaList.Count == 1 )
				{
					// When exactly one point is found and it equals footing.Left, the nearest
					// point past the far end is added. If it equals footing.Right, the nearest
					// point before the near end is added. A single point lying anywhere else gets
					// no neighbour, and two or more found points are used unchanged.
					if( lambdaList[0].Point.Equals( footing.Left ) == true )
					{
						Lambda	big		= null;
						float	bigL	= float.MaxValue;
						for( int i=0; i<m_LambdaList.Count; i++ )
						{
							PointF	p	= m_LambdaList[i].Point;
							if( footing.IsHorizontal == true )
							{
								if( p.X > footing.Right.X )
								{
									float	l	= p.X - footing.Right.X;
									if( l < bigL )
									{
										big		= m_LambdaList[i];
										bigL	= l;
									}
								}
							}
							else
							{
								if( p.Y > footing.Top.Y )
								{
									float	l	= p.Y - footing.Top.Y;
									if( l < bigL )
									{
										big		= m_LambdaList[i];
										bigL	= l;
									}
								}
							}
						}
						if( big != null ) lambdaList.Add( big );
					}
					else if( lambdaList[0].Point.Equals( footing.Right ) == true )
					{
						Lambda	small	= null;
						float	smallL	= float.MaxValue;
						for( int i=0; i<m_LambdaList.Count; i++ )
						{
							PointF	p	= m_LambdaList[i].Point;
							if( footing.IsHorizontal == true )
							{
								if( p.X < footing.Left.X )
								{
									float	l	= footing.Left.X - p.X;
									if( l < smallL )
									{
										small	= m_LambdaList[i];
										smallL	= l;
									}
								}
							}
							else
							{
								if( p.Y < footing.Bottom.Y )
								{
									float	l	= footing.Bottom.Y - p.Y;
									if( l < smallL )
									{
										small	= m_LambdaList[i];
										smallL	= l;
									}
								}
							}
						}
						if( small != null ) lambdaList.Add( small );
					}
				}
				// The largest Value wins. Because maxV starts at 0 and the comparison is strict,
				// null is returned when the list is empty or no value is above zero, and a tie
				// keeps the earlier entry.
				Lambda	max	= null;
				float	maxV	= 0f;
				for( int i=0; i<lambdaList.Count; i++ )
				{
					if( lambdaList[i].Value > maxV )
					{
						max		= lambdaList[i];
						maxV	= lambdaList[i].Value;
					}
				}
				return max;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetLambda)" );
			}
			finally
			{
				lambdaList	= null;
			}
		}
		#endregion

		#region 鉄筋量取得メソッド

		//=========================================================================
		/// <summary>
		/// スラブ配筋を取得する
		/// </summary>
		/// <param name="sLength">スラブ短辺</param>
		/// <param name="slabThickness">スラブ厚</param>
		/// <returns>配筋[0]:短辺,[1]:長辺</returns>
		//=========================================================================
		public string[] GetSlabBar( string location , float sLength , float slabThickness )
		{
			try
			{
				// Slots: [0] short-side bar, [1] long-side bar, [2] rounded short length, [3]
				// rounded thickness. All four stay empty when the slab table is not loaded or no
				// row matches.
				string[]	bar	= { "" , "" , "" , "" };
				if( m_SlabTable != null )
				{
					// Rounding throws for a short length over 4550 or a thickness below the region
					// minimum; that message comes back with this method's name appended.
					float[]	adjusted	= GetAdjustedValue( sLength , slabThickness );

					// The first three characters of SnowSpec give the depth text; for example
					// "150cm以下・耐積雪等級２" gives "150". A spec shorter than three characters falls
					// back to "100".
					string	region		= "100";
					if( m_Fd.SnowSpec.Length >= 3 ) region		= m_Fd.SnowSpec.Substring( 0 , 3 );

					float	sLength_	= adjusted[0];
					float	thickness_	= adjusted[1];

					StringBuilder	sb		= new StringBuilder();
					// The slab table was not filtered at load, so region, depth, grid and weight
					// all appear in this filter alongside the per-slab values.
					sb.Append( "F_BuildRegion = '"	+ m_Fd.BuildRegion + "' AND "				);
					sb.Append( "F_SnowDepth = '"	+ region + "' AND "							);
					sb.Append( "F_Grid = '"			+ (2 * m_Fd.GridPitch).ToString() + "' AND "	);
					sb.Append( "F_Weight = '"		+ m_Fd.BuildWeight + "' AND "				);
					sb.Append( "F_Location = '"		+ location + "' AND "						);
					// sLength_ and thickness_ are whole class values such as 2730 and 150, so
					// ToString gives text like "2730" that can equal the stored values.
					sb.Append( "F_SLength = '"		+ sLength_.ToString() + "' AND "			);
					sb.Append( "F_SlabThickness = '"+ thickness_.ToString() + "'"				);
					DataRow[]	rows		= m_SlabTable.Select( sb.ToString() , string.Empty , DataViewRowState.CurrentRows );
					if( rows.Length != 0 )
					{
						// Only the first matching row is read; any further matches are ignored.
						bar[0]				= rows[0][ DataColumnEnum.F_SBar.ToString() ].ToString();
						bar[1]				= rows[0][ DataColumnEnum.F_LBar.ToString() ].ToString();
						bar[2]				= sLength_.ToString();
						bar[3]				= thickness_.ToString();
					}
				}
				return bar;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetSlabBar)" );
			}
		}
		//=========================================================================
		/// <summary>
		/// 布基礎底盤幅を取得する
		/// </summary>
		/// <param name="h1"></param>
		/// <param name="h2"></param>
		/// <param name="location">場所</param>
		/// <param name="soilCapacity">地耐力</param>
		/// <param name="lambda">λ</param>
		/// <returns>底盤幅(修正値と再計算値)[0]:底盤幅,[1]:配筋ピッチ</returns>
		//=========================================================================
		public string[] GetBaseWidth( float h1 , float h2 , float lower , string location , float soilCapacity , float lambda )
		{
			try
			{
				// Slots: [0] base width, [1] bar pitch, and [2]–[5] the rounded h1, h2, soil
				// capacity and λ. Slots [6]–[8] hold the recalculated width, lower depth and
				// original width, filled only when lower > 0 and the adjusted table has a match.
				// Both tables must be loaded, which happens only for "布基礎".
				string[]	width	= { "" , "" , "" , "" , "" , "" , "" , "" , "" };
				if( ( m_BaseTable != null ) && ( m_AdjustedBaseTable != null ) )
				{
					// For example, in 一般地域 with h1 350, h2 300, soil capacity 45 and λ 1.05, the
					// depth 650 becomes 400/240, the soil capacity becomes 30 and λ becomes 1.2,
					// so the filter asks for F_D '640'.
					float[]	adjusted		= GetBaseAdjustedValue( h1 , h2 , soilCapacity , lambda );

					float	h1_				= adjusted[0];
					float	h2_				= adjusted[1];
					float	b				= h1_ + h2_;
					float	soilCapacity_	= adjusted[2];
					float	lambda_			= adjusted[3];
					StringBuilder	sb		= new StringBuilder();
					sb.Append( "F_BuildRegion = '"		+ m_Fd.BuildRegion	+ "' AND " );
					sb.Append( "F_SnowDepth = '"		+ m_Fd.SnowDeepness	+ "' AND " );
					if( m_Fd.BuildRegion == "多雪区域" )
					{
						sb.Append( "F_SnowClass = '"	+ m_Fd.SnowClass	+ "' AND " );
					}
					sb.Append( "F_Eave = '"				+ m_Fd.EaveLength	+ "' AND " );
					sb.Append( "F_Weight = '"			+ m_Fd.BuildWeight	+ "' AND " );
					sb.Append( "F_h1 = '"				+ h1_.ToString()	+ "' AND " );
					sb.Append( "F_h2 = '"				+ h2_.ToString()	+ "' AND " );
					sb.Append( "F_D = '"				+ b.ToString()		+ "' AND " );
					sb.Append( "F_Location = '"			+ location			+ "' AND " );
					sb.Append( "F_SoilCapacity = '"		+ soilCapacity_.ToString() + "' AND " );
					// The "0.0" format makes whole λ values print as "1.0" or "2.0" to match the
					// table text. Slot [5] below uses plain ToString, so there 1.0 appears as "1".
					sb.Append( "F_Lambda = '"			+ lambda_.ToString("0.0") + "'" );
					DataRow[]		rows	= m_BaseTable.Select( sb.ToString() , string.Empty , DataViewRowState.CurrentRows );
					if( rows.Length != 0 )
					{
						width[0]			= rows[0][ DataColumnEnum.F_BaseWidth.ToString() ].ToString();
						width[1]			= rows[0][ DataColumnEnum.F_BaseBarPitch.ToString() ].ToString();
						width[2]			= h1_.ToString();
						width[3]			= h2_.ToString();
						width[4]			= soilCapacity_.ToString();
						width[5]			= lambda_.ToString();
						if( lower > 0f )
						{
							// The width text from the table is parsed here; text that is not
							// numeric throws and is reported with this method's name.
							float	baseWidth	= Convert.ToSingle( rows[0][ DataColumnEnum.F_BaseWidth.ToString() ] );
							// The soil capacity passed in is already 30, 50 or 70, so this second
							// rounding maps 70 and 50 to 50 and keeps 30. For example, lower 350
							// becomes 400 and a table width of 450 becomes 500. A lower depth over
							// 500 or a width over 900 throws.
							float[]	adjusted2	= GetBaseAdjustedValue( lower , soilCapacity_ , baseWidth );
							float	lower_				= adjusted2[0];
							float	soilCapacity2_		= adjusted2[1];
							float	b_					= adjusted2[2];
							sb		= new StringBuilder();
							sb.Append( "F_LowerDepth = '"		+ lower_.ToString()			+ "' AND " );
							sb.Append( "F_SoilCapacity = '"		+ soilCapacity2_.ToString()	+ "' AND " );
							sb.Append( "F_OriginalBaseWidth = '"+ b_.ToString()				+ "'" );
							rows			= m_AdjustedBaseTable.Select( sb.ToString() , string.Empty , DataViewRowState.CurrentRows );
							if( rows.Length != 0 )
							{
								width[6]	= rows[0][ DataColumnEnum.F_BaseWidth.ToString() ].ToString();
								width[7]	= rows[0][ DataColumnEnum.F_LowerDepth.ToString() ].ToString();
								width[8]	= rows[0][ DataColumnEnum.F_OriginalBaseWidth.ToString() ].ToString();
							}
						}
					}
				}
				return width;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetBaseWidth)" );
			}
		}
		//=========================================================================
		/// <summary>
		/// 床下地中梁配筋を取得する
		/// </summary>
		/// <param name="h1"></param>
		/// <param name="h2"></param>
		/// <param name="location">場所</param>
		/// <param name="span">スパン</param>
		/// <param name="lambda">λ</param>
		/// <returns>配筋</returns>
		//=========================================================================
		public string[] GetBarLong( float h1 , float h2 , string location , float span , float lambda )
		{
			try
			{
				// Slots: bar, rounded h1, rounded h2, rounded span, rounded λ. All stay empty when
				// the table is not loaded or no row matches.
				string[]	bar		= { "" , "" , "" , "" , "" , };
				if( m_BeamLongTable != null )
				{
					// For example, in 一般地域 with GridPitch 455, h1 400, h2 250, span 3000 and λ
					// 0.8, the values become 380/240 (D 620), span 3640 and λ 1.0.
					float[]	adjusted		= GetAdjustedValue( h1 , h2 , location , span , lambda );

					float	h1_				= adjusted[0];
					float	h2_				= adjusted[1];
					float	b				= h1_ + h2_;
					float	span_			= adjusted[2];
					float	lambda_			= adjusted[3];
					StringBuilder	sb		= new StringBuilder();
					// Only the per-beam values are filtered here; grid, weight and eave were
					// already applied when the table was loaded.
					sb.Append( "F_h1 = '"			+ h1_.ToString()	+ "' AND " );
					sb.Append( "F_h2 = '"			+ h2_.ToString()	+ "' AND " );
					sb.Append( "F_D = '"			+ b.ToString()		+ "' AND " );
					sb.Append( "F_Location = '"		+ location			+ "' AND " );
					sb.Append( "F_Span = '"			+ span_.ToString()	+ "' AND " );
					sb.Append( "F_Lambda = '"		+ lambda_.ToString("0.0") + "'" );
					DataRow[]		rows	= m_BeamLongTable.Select( sb.ToString() , string.Empty , DataViewRowState.CurrentRows );
					if( rows.Length != 0 )
					{
						bar[0]				= rows[0][ DataColumnEnum.F_Bar.ToString() ].ToString();
						bar[1]				= h1_.ToString();
						bar[2]				= h2_.ToString();
						bar[3]				= span_.ToString();
						bar[4]				= lambda_.ToString();
					}
				}
				return bar;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetBarLong)" );
			}
		}
		//=========================================================================
		/// <summary>
		/// 床下短辺梁配筋を取得する
		/// </summary>
		/// <param name="h1"></param>
		/// <param name="h2"></param>
		/// <param name="nc">引抜力</param>
		/// <param name="wallLength">１階耐力壁長さ</param>
		/// <returns>配筋</returns>
		//=========================================================================
		public string[] GetBarShort( float h1 , float h2 , float nc , float wallLength )
		{
			try
			{
				// The array has nine slots but this overload fills only the first five; the rest
				// stay empty, so the result has the same layout as the six-argument overload.
				string	[]	bar		= { "" , "" , "" , "" , "" , "" , "" , "" , "", };
				if( m_BeamShortTable != null )
				{
					// For example, with GridPitch 455, nc 6 becomes 7.5 and a wall length of 1000
					// becomes 1365; an nc over 30 throws.
					float[]	adjusted		= GetAdjustedValue( h1 , h2 , nc , wallLength );

					float	h1_				= adjusted[0];
					float	h2_				= adjusted[1];
					float	b				= h1_ + h2_;
					float	nc_				= adjusted[2];
					float	wallLength_		= adjusted[3];
					StringBuilder	sb		= new StringBuilder();
					// Concatenating h1_ directly produces the same text as calling ToString on it.
					sb.Append( "F_h1 = '"			+ h1_ + "' AND " );
					sb.Append( "F_h2 = '"			+ h2_ + "' AND " );
					sb.Append( "F_D = '"			+ b.ToString() + "' AND " );
					sb.Append( "F_Nc = '"			+ nc_.ToString() + "' AND " );
					sb.Append( "F_WallLength = '"	+ wallLength_.ToString() + "'" );
					DataRow[]		rows	= m_BeamShortTable.Select( sb.ToString() , string.Empty , DataViewRowState.CurrentRows );
					if( rows.Length != 0 )
					{
						bar[0]				= rows[0][ DataColumnEnum.F_Bar.ToString() ].ToString();
						bar[1]				= h1_.ToString();
						bar[2]				= h2_.ToString();
						bar[3]				= nc_.ToString();
						bar[4]				= wallLength_.ToString();
					}
				}
				return bar;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetBarShort)" );
			}
		}
		//=========================================================================
		/// <summary>
		/// 曲げ剛性比を考慮した床下短辺梁配筋を取得する
		/// </summary>
		/// <param name="h1"></param>
		/// <param name="h2"></param>
		/// <param name="nc">引抜力</param>
		/// <param name="wallLength">１階耐力壁長さ</param>
		/// <param name="span">リブ長さ(aｶﾞｰﾄﾞ,b)</param>
		/// <param name="position">1階耐力壁位置(a,bｶﾞｰﾄﾞ)</param>
		/// <returns>配筋</returns>
		//=========================================================================
		public string[] GetBarShort( float h1 , float h2 , float nc , float wallLength , float span , float position )
		{
			try
			{
				string	[]	bar		= { "" , "" , "" , "" , "" , "" , "" , "" , "" , };
				// GetRgk converts span and position into grid units before the beam table is
				// checked. A span over 5P or a position over 2.5P therefore throws even when no
				// beam table is loaded.
				string	[]	rgk		= GetRgk( span , position );


				float		rgk_	= 0f;
				// When Rgk text is empty (no Rgk table or no matching row) or not numeric, rgk_
				// stays 0.
				if( Information.IsNumeric( rgk[0] ) == true ) rgk_ =  Convert.ToSingle( rgk[0] );


				if( m_BeamShortTable != null )
				{
					// nc is scaled before rounding: nc 8 with Rgk 0.6 gives 4.8, which rounds to
					// 5.1. With rgk_ 0 the product is 0, which rounds to the lowest class, 3.4.
					nc	*= rgk_;
					float[]	adjusted		= GetAdjustedValue( h1 , h2 , nc , wallLength );

					float	h1_				= adjusted[0];
					float	h2_				= adjusted[1];
					float	b				= h1_ + h2_;
					float	nc_				= adjusted[2];
					float	wallLength_		= adjusted[3];
					StringBuilder	sb		= new StringBuilder();
					sb.Append( "F_h1 = '"			+ h1_ + "' AND " );
					sb.Append( "F_h2 = '"			+ h2_ + "' AND " );
					sb.Append( "F_D = '"			+ b.ToString() + "' AND " );
					sb.Append( "F_Nc = '"			+ nc_.ToString() + "' AND " );
					sb.Append( "F_WallLength = '"	+ wallLength_.ToString() + "'" );
					DataRow[]		rows	= m_BeamShortTable.Select( sb.ToString() , string.Empty , DataViewRowState.CurrentRows );
					if( rows.Length != 0 )
					{
						bar[0]				= rows[0][ DataColumnEnum.F_Bar.ToString() ].ToString();
						bar[1]				= h1_.ToString();
						bar[2]				= h2_.ToString();
						bar[3]				= nc_.ToString();
						bar[4]				= wallLength_.ToString();
						// [5] is the stiffness factor, and [6] and [7] are the span and position
						// classes with a "P" suffix. [8] is the scaled nc before rounding, while
						// [3] holds its rounded class.
						bar[5]				= rgk_.ToString();
						bar[6]				= rgk[1];
						bar[7]				= rgk[2];
						bar[8]				= nc.ToString();
					}
				}
				return bar;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetBarShort)" );
			}
		}
		#endregion

		#region テーブル生成メソッド

		//===============================================================================
		/// <summary>
		/// スラブテーブルを生成する
		/// </summary>
		/// <returns>スラブテーブル</returns>
		//===============================================================================
		public DataTable GetSlabTable()
		{
			DataColumn	col				= null;
			try
			{
				// Pivots the slab rows into one output row per location and short-length pair. The
				// thin columns hold the short-side and long-side bars for the thinner thickness
				// class, and the thick columns hold them for the thicker class.
				DataTable	footingTable	= new DataTable();
				col		= new DataColumn( DataColumnEnum.F_Location.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_SLength.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_ThinS.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_ThinL.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_ThickS.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_ThickL.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_Order.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );

				if( m_SlabTable != null )
				{
					// Uses the same three-character depth rule as GetSlabBar, and sorts the source
					// rows by F_Order.
					string	region		= "100";
					if( m_Fd.SnowSpec.Length >= 3 ) region		= m_Fd.SnowSpec.Substring( 0 , 3 );
					StringBuilder	sb2		= new StringBuilder();
					sb2.Append( "F_BuildRegion = '"	+ m_Fd.BuildRegion + "' AND "				);
					sb2.Append( "F_SnowDepth = '"	+ region + "' AND "							);
					sb2.Append( "F_Grid = '"		+ (2 * m_Fd.GridPitch).ToString() + "' AND "	);
					sb2.Append( "F_Weight = '"		+ m_Fd.BuildWeight + "'"						);
					DataRow[] rows2	= m_SlabTable.Select( sb2.ToString() , DataColumnEnum.F_Order.ToString() , DataViewRowState.CurrentRows );

					for( int i=0; i<rows2.Length; i++ )
					{
						string	location		= rows2[i][ DataColumnEnum.F_Location.ToString() ].ToString();
						string	slength			= rows2[i][ DataColumnEnum.F_SLength.ToString() ].ToString();
						string	thickness		= rows2[i][ DataColumnEnum.F_SlabThickness.ToString() ].ToString();
						string	sbar			= rows2[i][ DataColumnEnum.F_SBar.ToString() ].ToString();
						string	lbar			= rows2[i][ DataColumnEnum.F_LBar.ToString() ].ToString();
						string	order			= rows2[i][ DataColumnEnum.F_Order.ToString() ].ToString();

						// Looks for an existing output row for this pair. The first source row for
						// a pair creates the row; later rows for the same pair fill in the other
						// thickness's columns.
						string	filter	= "F_Location = '" + location + "' AND F_SLength = '" + slength + "'";
						DataRow[] rows	= footingTable.Select( filter , string.Empty , DataViewRowState.CurrentRows );
						if( rows.Length == 0 )
						{
							DataRow row			= footingTable.NewRow();
							row["F_Location"]	= location;
							row["F_SLength"]	= slength;
							// In 一般地域, thickness "150" goes to the thin columns and any other
							// thickness to the thick ones. Elsewhere "200" is thin and others are
							// thick. These match the 150/200 and 200/250 classes that
							// GetAdjustedValue produces for each region.
							if( m_Fd.BuildRegion == "一般地域" )
							{
								if( thickness == "150" )
								{
									row["F_ThinS"]	= sbar;
									row["F_ThinL"]	= lbar;
								}
								else
								{
									row["F_ThickS"]	= sbar;
									row["F_ThickL"]	= lbar;
								}
							}
							else
							{
								if( thickness == "200" )
								{
									row["F_ThinS"]	= sbar;
									row["F_ThinL"]	= lbar;
								}
								else
								{
									row["F_ThickS"]	= sbar;
									row["F_ThickL"]	= lbar;
								}
							}
							// The row keeps the F_Order of the first source row seen for its pair.
							row["F_Order"]		= order;
							footingTable.Rows.Add( row );
						}
						else
						{
							if( m_Fd.BuildRegion == "一般地域" )
							{
								if( thickness == "150" )
								{
									rows[0]["F_ThinS"]	= sbar;
									rows[0]["F_ThinL"]	= lbar;
								}
								else
								{
									rows[0]["F_ThickS"]	= sbar;
									rows[0]["F_ThickL"]	= lbar;
								}
							}
							else
							{
								if( thickness == "200" )
								{
									rows[0]["F_ThinS"]	= sbar;
									rows[0]["F_ThinL"]	= lbar;
								}
								else
								{
									rows[0]["F_ThickS"]	= sbar;
									rows[0]["F_ThickL"]	= lbar;
								}
							}
						}
					}
				}
				return footingTable;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetSlabTable)" );
			}
			finally
			{
				if( col != null ) col.Dispose();
			}
		}
		//=========================================================================
		/// <summary>
		/// 布基礎テーブルを生成する
		/// </summary>
		/// <param name="h1"></param>
		/// <param name="h2"></param>
		/// <param name="location">場所</param>
		/// <returns>布基礎テーブル</returns>
		//=========================================================================
		public DataTable GetBaseTable( float h1 , float h2 , string location )
		{
			DataColumn	col				= null;
			try
			{
				// Pivots the strip-footing rows. Each location and soil capacity gets two output
				// rows: F_IsWidth "True" holds base widths and "False" holds bar pitches. Each row
				// has one column per λ class from 1.0 to 2.6.
				DataTable	footingTable	= new DataTable();
				col		= new DataColumn( DataColumnEnum.F_Location.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_SoilCapacity.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_10.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_12.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_14.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_16.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_18.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_20.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_22.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_24.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_26.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_IsWidth.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				if( m_BaseTable != null )
				{
					// The soil capacity 30 and λ 0 passed here only satisfy the range checks; just
					// the rounded h1 and h2 are used. The depth check still throws when h1 + h2 is
					// below the region minimum.
					float[]	adjusted		= GetBaseAdjustedValue( h1 , h2 , 30f , 0f );

					float	h1_				= adjusted[0];
					float	h2_				= adjusted[1];
					float	b				= h1_ + h2_;
					StringBuilder	sb2		= new StringBuilder();
					sb2.Append( "F_h1 = '"	+ h1_.ToString() + "' AND " );
					sb2.Append( "F_h2 = '"	+ h2_.ToString() + "' AND " );
					sb2.Append( "F_D = '"	+ b.ToString() + "' AND " );
					// Soil capacity and λ are left out of this filter, so every combination of
					// them for this depth and location is collected.
					sb2.Append( "F_Location = '" + location + "'" );
					DataRow[] rows2	= m_BaseTable.Select( sb2.ToString() , string.Empty , DataViewRowState.CurrentRows );

					for( int i=0; i<rows2.Length; i++ )
					{
						string	soilCapacity	= rows2[i][ DataColumnEnum.F_SoilCapacity.ToString() ].ToString();
						string	lambda			= rows2[i][ DataColumnEnum.F_Lambda.ToString() ].ToString();
						string	baseWidth		= rows2[i][ DataColumnEnum.F_BaseWidth.ToString() ].ToString();
						string	baseBarPitch	= rows2[i][ DataColumnEnum.F_BaseBarPitch.ToString() ].ToString();

						// 底盤幅テーブル
						string	filter	= "F_Location = '" + location + "' AND F_SoilCapacity = '" + soilCapacity + "' AND F_IsWidth = 'True'";
						DataRow[] rows	= footingTable.Select( filter , string.Empty , DataViewRowState.CurrentRows );
						if( rows.Length == 0 )
						{
							DataRow row			= footingTable.NewRow();
							row["F_Location"]	= location;
							row["F_SoilCapacity"] = soilCapacity;
							// λ text may be "1" or "1.0" and "2" or "2.0"; the other classes must
							// have exactly one decimal. A λ text matching none of these fills no
							// column and raises no error.
							if		( lambda == "1.0" || lambda == "1" )	row["F_10"]	= baseWidth;
							else if ( lambda == "1.2" )		row["F_12"]	= baseWidth;
							else if ( lambda == "1.4" )		row["F_14"]	= baseWidth;
							else if ( lambda == "1.6" )		row["F_16"]	= baseWidth;
							else if ( lambda == "1.8" )		row["F_18"]	= baseWidth;
							else if ( lambda == "2.0" || lambda == "2" )		row["F_20"]	= baseWidth;
							else if ( lambda == "2.2" )		row["F_22"]	= baseWidth;
							else if ( lambda == "2.4" )		row["F_24"]	= baseWidth;
							else if ( lambda == "2.6" )		row["F_26"]	= baseWidth;
							// Stored as the text "True" because the column is a string and the
							// filters above compare against 'True' and 'False'.
							row["F_IsWidth"]	= "True";
							footingTable.Rows.Add( row );
						}
						else
						{
							if		( lambda == "1.0" || lambda == "1" )	rows[0]["F_10"]	= baseWidth;
							else if ( lambda == "1.2" )		rows[0]["F_12"]	= baseWidth;
							else if ( lambda == "1.4" )		rows[0]["F_14"]	= baseWidth;
							else if ( lambda == "1.6" )		rows[0]["F_16"]	= baseWidth;
							else if ( lambda == "1.8" )		rows[0]["F_18"]	= baseWidth;
							else if ( lambda == "2.0" || lambda == "2" )		rows[0]["F_20"]	= baseWidth;
							else if ( lambda == "2.2" )		rows[0]["F_22"]	= baseWidth;
							else if ( lambda == "2.4" )		rows[0]["F_24"]	= baseWidth;
							else if ( lambda == "2.6" )		rows[0]["F_26"]	= baseWidth;
						}

						// 配筋テーブル
						filter	= "F_Location = '" + location + "' AND F_SoilCapacity = '" + soilCapacity + "' AND F_IsWidth = 'False'";
						rows	= footingTable.Select( filter , string.Empty , DataViewRowState.CurrentRows );
						if( rows.Length == 0 )
						{
							DataRow row			= footingTable.NewRow();
							row["F_Location"]	= location;
							row["F_SoilCapacity"] = soilCapacity;
							if		( lambda == "1.0" || lambda == "1" )	row["F_10"]	= baseBarPitch;
							else if ( lambda == "1.2" )		row["F_12"]	= baseBarPitch;
							else if ( lambda == "1.4" )		row["F_14"]	= baseBarPitch;
							else if ( lambda == "1.6" )		row["F_16"]	= baseBarPitch;
							else if ( lambda == "1.8" )		row["F_18"]	= baseBarPitch;
							else if ( lambda == "2.0" || lambda == "2" )		row["F_20"]	= baseBarPitch;
							else if ( lambda == "2.2" )		row["F_22"]	= baseBarPitch;
							else if ( lambda == "2.4" )		row["F_24"]	= baseBarPitch;
							else if ( lambda == "2.6" )		row["F_26"]	= baseBarPitch;
							row["F_IsWidth"]	= "False";
							footingTable.Rows.Add( row );
						}
						else
						{
							if		( lambda == "1.0" || lambda == "1" )	rows[0]["F_10"]	= baseBarPitch;
							else if ( lambda == "1.2" )		rows[0]["F_12"]	= baseBarPitch;
							else if ( lambda == "1.4" )		rows[0]["F_14"]	= baseBarPitch;
							else if ( lambda == "1.6" )		rows[0]["F_16"]	= baseBarPitch;
							else if ( lambda == "1.8" )		rows[0]["F_18"]	= baseBarPitch;
							else if ( lambda == "2.0" || lambda == "2" )		rows[0]["F_20"]	= baseBarPitch;
							else if ( lambda == "2.2" )		rows[0]["F_22"]	= baseBarPitch;
							else if ( lambda == "2.4" )		rows[0]["F_24"]	= baseBarPitch;
							else if ( lambda == "2.6" )		rows[0]["F_26"]	= baseBarPitch;
						}
					}
				}
				return footingTable;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetBaseTable)" );
			}
			finally
			{
				if( col != null ) col.Dispose();
			}
		}
		//=========================================================================
		/// <summary>
		/// 布基礎再計算テーブルを生成する
		/// </summary>
		/// <param name="lowerDepth">下げ深さ</param>
		/// <param name="soilCapacity">地耐力</param>
		/// <returns>布基礎再計算テーブル</returns>
		//=========================================================================
		public DataTable GetAdjustedBaseTable( float lowerDepth , float soilCapacity )
		{
			DataColumn	col				= null;
			try
			{
				// Builds one output row for each original base width, holding the recalculated
				// width, lower depth, apparent soil capacity and F_b for the given lower depth and
				// soil capacity.
				DataTable	footingTable	= new DataTable();
				col		= new DataColumn( DataColumnEnum.F_BaseWidth.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_OriginalBaseWidth.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_LowerDepth.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_ApparentSoilCapacity.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_b.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				if( m_AdjustedBaseTable != null )
				{
					// A base width of 0 only satisfies the width check; its rounded value is not
					// used. For example, lower depth 450 becomes 500 and soil capacity 35 becomes
					// 30.
					float[]	adjusted		= GetBaseAdjustedValue( lowerDepth , soilCapacity , 0f );

					float	lowerDepth_	=  adjusted[0];
					float	soilCapacity_	=  adjusted[1];
					StringBuilder	sb		= new StringBuilder();
					sb.Append( "F_LowerDepth = '"	+ lowerDepth_.ToString() + "' AND " );
					sb.Append( "F_SoilCapacity = '"	+ soilCapacity_.ToString() + "'" );
					DataRow[] rows			= m_AdjustedBaseTable.Select( sb.ToString() , string.Empty , DataViewRowState.CurrentRows );
					for( int i=0; i<rows.Length; i++ )
					{
						string	baseWidth			= rows[i][ DataColumnEnum.F_BaseWidth.ToString() ].ToString();
						string	originalbaseWidth	= rows[i][ DataColumnEnum.F_OriginalBaseWidth.ToString() ].ToString();
						string	lower				= rows[i][ DataColumnEnum.F_LowerDepth.ToString() ].ToString();
						string	apparentSoilCap		= rows[i][ DataColumnEnum.F_ApparentSoilCapacity.ToString() ].ToString();
						string	b					= rows[i][ DataColumnEnum.F_b.ToString() ].ToString();
						string	filter	= "F_OriginalBaseWidth = '" + originalbaseWidth + "'";
						DataRow[] rows2	= footingTable.Select( filter , string.Empty , DataViewRowState.CurrentRows );
						// Only the first source row for each original width is kept; later rows
						// with the same width are skipped.
						if( rows2.Length == 0 )
						{
							DataRow row					= footingTable.NewRow();
							row["F_BaseWidth"]			= baseWidth;
							row["F_OriginalBaseWidth"]	= originalbaseWidth;
							row["F_LowerDepth"]			= lower;
							row["F_ApparentSoilCapacity"]	= apparentSoilCap;
							row["F_b"]					= b;
							footingTable.Rows.Add( row );
						}
					}
				}
				return footingTable;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetAdjustedBaseTable)" );
			}
			finally
			{
				if( col != null ) col.Dispose();
			}
		}
		//=========================================================================
		/// <summary>
		/// 床下換気孔テーブルを取得する
		/// </summary>
		/// <returns>床下換気孔テーブル</returns>
		//=========================================================================
		public DataTable GetVentHoleTable()
		{
			DataColumn	col				= null;
			try
			{
				DataTable	footingTable	= new DataTable();
				col		= new DataColumn( DataColumnEnum.F_h1.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_h2.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_D.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_Vh.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_SpanRatio.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_LocationRange.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				if( m_VentHoleTable != null )
				{
					// Uses the 一般地域 rows by default. Only "多雪区域" switches to the snow-depth
					// filter, so any other region text also gets the ordinary rows.
					string	filter			= "F_BuildRegion = '一般地域'";
					if( m_Fd.BuildRegion == "多雪区域" ) filter = "F_BuildRegion = '多雪区域' AND F_SnowDepth = '" + m_Fd.SnowDeepness + "'";
					DataRow[] rows			= m_VentHoleTable.Select( filter , DataColumnEnum.F_Order.ToString() , DataViewRowState.CurrentRows );
					for( int i=0; i<rows.Length; i++ )
					{
						string	h1			= rows[i][ DataColumnEnum.F_h1.ToString() ].ToString();
						string	h2			= rows[i][ DataColumnEnum.F_h2.ToString() ].ToString();
						string	d			= rows[i][ DataColumnEnum.F_D.ToString() ].ToString();
						string	vh			= rows[i][ DataColumnEnum.F_Vh.ToString() ].ToString();
						string	spanRatio	= rows[i][ DataColumnEnum.F_SpanRatio.ToString() ].ToString();
						string	locationRange = rows[i][ DataColumnEnum.F_LocationRange.ToString() ].ToString();
						DataRow	row			= footingTable.NewRow();
						row[ DataColumnEnum.F_h1.ToString() ]		= h1;
						row[ DataColumnEnum.F_h2.ToString() ]		= h2;
						row[ DataColumnEnum.F_D.ToString() ]		= d;
						row[ DataColumnEnum.F_Vh.ToString() ]		= vh;
						row[ DataColumnEnum.F_SpanRatio.ToString() ]= spanRatio;
						// The range is shown as a fraction of L, so a stored "4" appears as "L/4".
						row[ DataColumnEnum.F_LocationRange.ToString() ] = "L/" + locationRange;
						footingTable.Rows.Add( row );
					}
				}
				return footingTable;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetVentHoleTable)" );
			}
			finally
			{
				if( col != null ) col.Dispose();
			}
		}
		//=========================================================================
		/// <summary>
		/// 床下地中梁テーブルを取得する
		/// </summary>
		/// <param name="h1"></param>
		/// <param name="h2"></param>
		/// <param name="location">場所</param>
		/// <param name="showNumber">鉄筋本数表示</param>
		/// <returns>床下地中梁テーブル</returns>
		//=========================================================================
		public DataTable GetBeamLongTable( float h1 , float h2 , string location , bool showNumber )
		{
			DataColumn	col				= null;
			try
			{
				DataTable	footingTable	= new DataTable();
				col		= new DataColumn( DataColumnEnum.F_Location.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_Span.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_10.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_12.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_14.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_16.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_18.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_20.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_22.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_24.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_26.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				if( m_BeamLongTable != null )
				{
					// The empty location, span 0 and λ 0 are placeholders that pass the range
					// checks; only the rounded h1 and h2 are used.
					float[]	adjusted		= GetAdjustedValue( h1 , h2 , string.Empty , 0f , 0f );

					float	h1_				= adjusted[0];
					float	h2_				= adjusted[1];
					float	b				= h1_ + h2_;
					StringBuilder	sb2		= new StringBuilder();
					sb2.Append( "F_Grid = '"	+ (2 * m_Fd.GridPitch).ToString() + "' AND "	);
					sb2.Append( "F_Weight = '"	+ m_Fd.BuildWeight + "' AND "					);
					sb2.Append( "F_Eave = '"	+ m_Fd.EaveLength + "' AND "					);
					sb2.Append( "F_h1 = '"		+ h1_.ToString() + "' AND "						);
					sb2.Append( "F_h2 = '"		+ h2_.ToString() + "' AND "						);
					sb2.Append( "F_D = '"		+ b.ToString() + "'"							);
					// An empty location adds no location condition, so every location's rows are
					// listed.
					if( location != string.Empty ) sb2.Append( " AND F_Location = '" + location + "'" );
					DataRow[] rows2	= m_BeamLongTable.Select( sb2.ToString() , string.Empty , DataViewRowState.CurrentRows );

					for( int i=0; i<rows2.Length; i++ )
					{
						string	location2		= rows2[i][ DataColumnEnum.F_Location.ToString() ].ToString();
						string	span			= rows2[i][ DataColumnEnum.F_Span.ToString() ].ToString();
						string	lambda			= rows2[i][ DataColumnEnum.F_Lambda.ToString() ].ToString();
						string	bar				= rows2[i][ DataColumnEnum.F_Bar.ToString() ].ToString();
						// 同一場所・スパンの行を検索
						string	filter	= "F_Location = '" + location2 + "' AND F_Span = '" + span + "'";
						DataRow[] rows	= footingTable.Select( filter , string.Empty , DataViewRowState.CurrentRows );
						if( rows.Length == 0 )
						{
							DataRow row			= footingTable.NewRow();
							row["F_Location"]	= location2;
							row["F_Span"]		= span;
							// Here λ text must be exactly one of "1.0" through "2.6"; any other
							// text throws "λが不正です。", whereas GetBaseTable also accepts "1" and
							// "2".
							if		( lambda == "1.0" )
							{
								// With showNumber set, the circled index from GetBarNumber is
								// shown instead of the bar text.
								if( showNumber == true ) row["F_10"]	= GetBarNumber( bar );
								else					 row["F_10"]	= bar;
							}
							else if ( lambda == "1.2" )
							{
								if( showNumber == true ) row["F_12"]	= GetBarNumber( bar );
								else					 row["F_12"]	= bar;
							}
							else if ( lambda == "1.4" )
							{
								if( showNumber == true ) row["F_14"]	= GetBarNumber( bar );
								else					 row["F_14"]	= bar;
							}
							else if ( lambda == "1.6" )
							{
								if( showNumber == true ) row["F_16"]	= GetBarNumber( bar );
								else					 row["F_16"]	= bar;
							}
							else if ( lambda == "1.8" )
							{
								if( showNumber == true ) row["F_18"]	= GetBarNumber( bar );
								else					 row["F_18"]	= bar;
							}
							else if ( lambda == "2.0" )
							{
								if( showNumber == true ) row["F_20"]	= GetBarNumber( bar );
								else					 row["F_20"]	= bar;
							}
							else if ( lambda == "2.2" )
							{
								if( showNumber == true ) row["F_22"]	= GetBarNumber( bar );
								else					 row["F_22"]	= bar;
							}
							else if ( lambda == "2.4" )
							{
								if( showNumber == true ) row["F_24"]	= GetBarNumber( bar );
								else					 row["F_24"]	= bar;
							}
							else if ( lambda == "2.6" )
							{
								if( showNumber == true ) row["F_26"]	= GetBarNumber( bar );
								else					 row["F_26"]	= bar;
							}
							else throw new ApplicationException( "λが不正です。" );
							footingTable.Rows.Add( row );
						}
						else
						{
							if		( lambda == "1.0" )
							{
								if( showNumber == true ) rows[0]["F_10"]	= GetBarNumber( bar );
								else					 rows[0]["F_10"]	= bar;
							}
							else if ( lambda == "1.2" )
							{
								if( showNumber == true ) rows[0]["F_12"]	= GetBarNumber( bar );
								else					 rows[0]["F_12"]	= bar;
							}
							else if ( lambda == "1.4" )
							{
								if( showNumber == true ) rows[0]["F_14"]	= GetBarNumber( bar );
								else					 rows[0]["F_14"]	= bar;
							}
							else if ( lambda == "1.6" )
							{
								if( showNumber == true ) rows[0]["F_16"]	= GetBarNumber( bar );
								else					 rows[0]["F_16"]	= bar;
							}
							else if ( lambda == "1.8" )
							{
								if( showNumber == true ) rows[0]["F_18"]	= GetBarNumber( bar );
								else					 rows[0]["F_18"]	= bar;
							}
							else if ( lambda == "2.0" )
							{
								if( showNumber == true ) rows[0]["F_20"]	= GetBarNumber( bar );
								else					 rows[0]["F_20"]	= bar;
							}
							else if ( lambda == "2.2" )
							{
								if( showNumber == true ) rows[0]["F_22"]	= GetBarNumber( bar );
								else					 rows[0]["F_22"]	= bar;
							}
							else if ( lambda == "2.4" )
							{
								if( showNumber == true ) rows[0]["F_24"]	= GetBarNumber( bar );
								else					 rows[0]["F_24"]	= bar;
							}
							else if ( lambda == "2.6" )
							{
								if( showNumber == true ) rows[0]["F_26"]	= GetBarNumber( bar );
								else					 rows[0]["F_26"]	= bar;
							}
							else throw new ApplicationException( "λが不正です。" );
						}
					}
				}
				return footingTable;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetBeamLongTable)" );
			}
			finally
			{
				if( col != null ) col.Dispose();
			}
		}
		//=========================================================================
		/// <summary>
		/// 床下短辺梁テーブルを取得する
		/// </summary>
		/// <param name="h1"></param>
		/// <param name="h2"></param>
		/// <param name="showNumber">鉄筋本数表示</param>
		/// <returns>床下短辺梁テーブル</returns>
		//=========================================================================
		public DataTable GetBeamShortTable( float h1 , float h2 , bool showNumber )
		{
			DataColumn	col				= null;
			try
			{
				DataTable	footingTable	= new DataTable();
				col		= new DataColumn( DataColumnEnum.F_Kokuji.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_N.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_Nc.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_0910.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_1365.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_1820.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				if( m_BeamShortTable != null )
				{
					// The nc 0 and wall length 0 are placeholders that pass the checks; only the
					// rounded h1 and h2 are used.
					float[]	adjusted		= GetAdjustedValue( h1 , h2 , 0f , 0f );

					float	h1_				= adjusted[0];
					float	h2_				= adjusted[1];
					float	b				= h1_ + h2_;
					StringBuilder	sb2		= new StringBuilder();
					sb2.Append( "F_BuildRegion = '"	+ m_Fd.BuildRegion + "' AND "					);
					sb2.Append( "F_Grid = '"		+ (2 * m_Fd.GridPitch).ToString() + "' AND "	);
					sb2.Append( "F_h1 = '"			+ h1_.ToString() + "' AND "						);
					sb2.Append( "F_h2 = '"			+ h2_.ToString() + "' AND "						);
					sb2.Append( "F_D = '"			+ b.ToString() + "'"							);
					// Source rows come back sorted on the F_N column, so output rows appear in
					// that order.
					DataRow[] rows2	= m_BeamShortTable.Select( sb2.ToString() , DataColumnEnum.F_N.ToString() , DataViewRowState.CurrentRows );

					for( int i=0; i<rows2.Length; i++ )
					{
						string	kokuji			= rows2[i][ DataColumnEnum.F_Kokuji.ToString() ].ToString();
						string	n				= rows2[i][ DataColumnEnum.F_N.ToString() ].ToString();
						string	nc				= rows2[i][ DataColumnEnum.F_Nc.ToString() ].ToString();
						string	wallLength		= rows2[i][ DataColumnEnum.F_WallLength.ToString() ].ToString();
						string	bar				= rows2[i][ DataColumnEnum.F_Bar.ToString() ].ToString();
						// 同一告示の行を検索
						string	filter	= "F_Kokuji = '" + kokuji + "'";
						DataRow[] rows	= footingTable.Select( filter , string.Empty , DataViewRowState.CurrentRows );
						if( rows.Length == 0 )
						{
							DataRow row			= footingTable.NewRow();
							row["F_Kokuji"]		= kokuji;
							row["F_N"]			= n;
							row["F_Nc"]			= nc;
							// Only "910" and "1365" have their own columns; any other wall-length
							// text is written to F_1820.
							if( wallLength == "910" )
							{
								if( showNumber == true ) row["F_0910"]	= GetBarNumber( bar );
								else					 row["F_0910"]	= bar;
							}
							else if( wallLength == "1365" )
							{
								if( showNumber == true ) row["F_1365"]	= GetBarNumber( bar );
								else					 row["F_1365"]	= bar;
							}
							else
							{
								if( showNumber == true ) row["F_1820"]	= GetBarNumber( bar );
								else					 row["F_1820"]	= bar;
							}
							footingTable.Rows.Add( row );
						}
						else
						{
							if( wallLength == "910" )
							{
								if( showNumber == true ) rows[0]["F_0910"]	= GetBarNumber( bar );
								else					 rows[0]["F_0910"]	= bar;
							}
							else if( wallLength == "1365" )
							{
								if( showNumber == true ) rows[0]["F_1365"]	= GetBarNumber( bar );
								else					 rows[0]["F_1365"]	= bar;
							}
							else
							{
								if( showNumber == true ) rows[0]["F_1820"]	= GetBarNumber( bar );
								else					 rows[0]["F_1820"]	= bar;
							}
						}
					}
				}
				return footingTable;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetBeamShortTable)" );
			}
			finally
			{
				if( col != null ) col.Dispose();
			}
		}
		//=========================================================================
		/// <summary>
		/// 曲げ剛性比テーブルを取得する
		/// </summary>
		/// <returns>曲げ剛性比テーブル</returns>
		//=========================================================================
		public DataTable GetRgkTable()
		{
			DataColumn	col				= null;
			try
			{
				DataTable	footingTable	= new DataTable();
				col		= new DataColumn( DataColumnEnum.F_Span.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_05.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_10.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_15.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_20.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				col		= new DataColumn( DataColumnEnum.F_25.ToString() , Type.GetType( "System.String" ) );
				footingTable.Columns.Add( col );
				if( m_RgkTable != null )
				{
					// Reads every row, sorted on F_Span in descending order; the empty filter
					// applies no condition.
					DataRow[] rows2	= m_RgkTable.Select( string.Empty , DataColumnEnum.F_Span.ToString() + " DESC"  , DataViewRowState.CurrentRows );
					for( int i=0; i<rows2.Length; i++ )
					{
						string	span			= rows2[i][ DataColumnEnum.F_Span.ToString() ].ToString();
						string	position		= rows2[i][ DataColumnEnum.F_Position.ToString() ].ToString();
						string	rgk				= rows2[i][ DataColumnEnum.F_Rgk.ToString() ].ToString();
						// スパンテーブル
						string	filter	= "F_Span = '" + span + "'";
						DataRow[] rows	= footingTable.Select( filter , string.Empty , DataViewRowState.CurrentRows );
						if( rows.Length == 0 )
						{
							DataRow row			= footingTable.NewRow();
							row["F_Span"]		= span;
							// Positions "0.5" to "2.0" each have their own column; any other text,
							// including "2.5", goes to F_25.
							if		( position == "0.5" ) row["F_05"]	= rgk;
							else if	( position == "1.0" ) row["F_10"]	= rgk;
							else if	( position == "1.5" ) row["F_15"]	= rgk;
							else if	( position == "2.0" ) row["F_20"]	= rgk;
							else row["F_25"]	= rgk;
							footingTable.Rows.Add( row );
						}
						else
						{
							if		( position == "0.5" ) rows[0]["F_05"]	= rgk;
							else if	( position == "1.0" ) rows[0]["F_10"]	= rgk;
							else if	( position == "1.5" ) rows[0]["F_15"]	= rgk;
							else if	( position == "2.0" ) rows[0]["F_20"]	= rgk;
							else rows[0]["F_25"]	= rgk;
						}
					}
				}
				return footingTable;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".GetRgkTable)" );
			}
			finally
			{
				if( col != null ) col.Dispose();
			}
		}
		#endregion

		#region マスター検索メソッド
		//=========================================================================
		/// <summary>
		/// 配筋取得用にｽﾗﾌﾞ短辺と厚みの補正を行う
		/// </summary>
		/// <param name="sLength">ｽﾗﾌﾞ短辺</param>
		/// <param name="slabThickness">ｽﾗﾌﾞ厚み</param>
		/// <returns>補正後ｽﾗﾌﾞ短辺,ｽﾗﾌﾞ厚み</returns>
		//=========================================================================
		public float[] GetAdjustedValue( float sLength , float slabThickness )
		{
			try
			{
				// The short length rounds up to the next multiple of 910 between 1820 and 4550:
				// 2000 becomes 2730, 1820 stays 1820, and anything over 4550 throws. Thickness
				// rounds down: in 一般地域 180 becomes 150 and 260 becomes 200; in any other region
				// 230 becomes 200, and less than 200 throws.
				float[]	val	= new float[2];
				// ｽﾗﾌﾞ短辺
				if		( sLength <= 1820f ) val[0]	= 1820f;
				else if	( sLength <= 2730f ) val[0]	= 2730f;
				else if	( sLength <= 3640f ) val[0]	= 3640f;
				else if	( sLength <= 4550f ) val[0]	= 4550f;
				else throw new ApplicationException( "規準寸法910のｽﾗﾌﾞ短辺長さは4550mm以下として下さい。" );
				// ｽﾗﾌﾞ厚
				if( m_Fd.BuildRegion == "一般地域" )
				{
					if		( slabThickness >= 200f ) val[1]	= 200f;
					else if	( slabThickness >= 150f ) val[1]	= 150f;
					else throw new ApplicationException( "一般地域のｽﾗﾌﾞ厚は150mm以上として下さい。" );
				}
				else
				{
					if( slabThickness >= 250f ) val[1]	= 250f;
					else if	( slabThickness >= 200f ) val[1]	= 200f;
					else throw new ApplicationException( "多雪区域のｽﾗﾌﾞ厚は200mm以上として下さい。" );
				}
				return val;
			}
			catch( Exception e )
			{
				// Rethrows the message alone; the calling method's own catch appends its name.
				throw new ApplicationException( e.Message );
			}
		}
		//=========================================================================
		/// <summary>
		/// 布基礎配筋取得用に梁せいと地耐力とλの補正を行う
		/// </summary>
		/// <param name="h1">梁型出寸法</param>
		/// <param name="h2">梁型せい寸法</param>
		/// <param name="soilCapacity">地耐力</param>
		/// <param name="lambda">λ</param>
		/// <returns>補正後梁型出寸法,梁型せい寸法,地耐力,λ</returns>
		//=========================================================================
		public float[] GetBaseAdjustedValue( float h1 , float h2 , float soilCapacity , float lambda )
		{
			try
			{
				// Returns [h1, h2, soil capacity, λ] snapped to the classes in the strip-footing
				// table.
				float[]	val	= new float[4];
				// 梁せい
				if( m_Fd.BuildRegion == "一般地域" )
				{
					// Each depth band maps to an h1/h2 pair whose sum is the band's lower bound,
					// so the D used never exceeds the actual depth. In 一般地域, 540–639 gives
					// 300/240, 640–749 gives 400/240, 750–849 gives 300/450, and 850 or more gives
					// 400/450.
					float	b	= h1 + h2;
					if( b < 540f ) throw new ApplicationException( "一般地域の梁せいは540mm以上として下さい。" );
					if		( b < 640f )
					{
						val[0]	= 300;
						val[1]	= 240;
					}
					else if 	( b < 750f )
					{
						val[0]	= 400;
						val[1]	= 240;
					}
					else if	( b < 850f )
					{
						val[0]	= 300;
						val[1]	= 450;
					}
					else
					{
						val[0]	= 400;
						val[1]	= 450;
					}
				}
				else
				{
					// Same rule for any region other than 一般地域, with bands starting at 640:
					// 640–739 gives 400/240, 740–849 gives 500/240, 850–949 gives 400/450, and 950
					// or more gives 500/450.
					float	b	= h1 + h2;
					if( b < 640f ) throw new ApplicationException( "多雪区域の梁せいは640mm以上として下さい。" );
					if		( b < 740f )
					{
						val[0]	= 400;
						val[1]	= 240;
					}
					else if 	( b < 850f )
					{
						val[0]	= 500;
						val[1]	= 240;
					}
					else if	( b < 950f )
					{
						val[0]	= 400;
						val[1]	= 450;
					}
					else
					{
						val[0]	= 500;
						val[1]	= 450;
					}
				}
				// 地耐力
				if		( soilCapacity >= 70f ) val[2]	= 70f;
				else if 	( soilCapacity >= 50f ) val[2]	= 50f;
				else if	( soilCapacity >= 30f ) val[2]	= 30f;
				else throw new ApplicationException( "地耐力は30kN/m2以上として下さい。" );
				// λ
				if		( lambda <= 1.0f ) val[3]	= 1.0f;
				else if	( lambda <= 1.2f ) val[3]	= 1.2f;
				else if	( lambda <= 1.4f ) val[3]	= 1.4f;
				else if	( lambda <= 1.6f ) val[3]	= 1.6f;
				else if	( lambda <= 1.8f ) val[3]	= 1.8f;
				else if	( lambda <= 2.0f ) val[3]	= 2.0f;
				else if	( lambda <= 2.2f ) val[3]	= 2.2f;
				else if	( lambda <= 2.4f ) val[3]	= 2.4f;
				else if	( lambda <= 2.6f ) val[3]	= 2.6f;
				else throw new ApplicationException( "λが2.6を超えています。区画を見直して下さい。" );

				// Soil capacity rounds down to 70, 50 or 30 (65 becomes 50), and λ rounds up in
				// 0.2 steps (0.5 becomes 1.0, 1.05 becomes 1.2). Soil capacity below 30 or λ above
				// 2.6 throws.
				return val;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message );
			}
		}
		//=========================================================================
		/// <summary>
		/// 布基礎配筋取得用に下げ深さとβと地耐力の補正を行う
		/// </summary>
		/// <param name="lower">下げ深さ</param>
		/// <param name="soilCapacity">地耐力</param>
		/// <param name="baseWidth">β</param>
		/// <returns>補正後下げ深さ,地耐力,β</returns>
		//=========================================================================
		public float[] GetBaseAdjustedValue( float lower , float soilCapacity , float baseWidth )
		{
			try
			{
				// Lower depth rounds up to 400 or 500, soil capacity rounds down to 50, 40, 30 or
				// 20, and width rounds up in 100 steps from 400 to 900. For example, (350, 45,
				// 620) becomes (400, 40, 700).
				float[]	val	= new float[3];
				// 下げ深さ
				if( lower <= 400f ) val[0]	= 400f;
				else if	( lower <= 500f ) val[0]	= 500f;
				else throw new ApplicationException( "布基礎梁天端を下げて下げ深さに応じた底盤幅を求める場合、下げ深さは500mm以下として下さい。" );

				// 地耐力
				if		( soilCapacity >= 50f ) val[1]	= 50f;
				else if 	( soilCapacity >= 40f ) val[1]	= 40f;
				else if 	( soilCapacity >= 30f ) val[1]	= 30f;
				else if	( soilCapacity >= 20f ) val[1]	= 20f;
				else throw new ApplicationException( "布基礎梁天端を下げて下げ深さに応じた底盤幅を求める場合、地耐力は20kN/m2以上として下さい。" );
				// β
				if		( baseWidth <= 400f ) val[2]	= 400f;
				else if	( baseWidth <= 500f ) val[2]	= 500f;
				else if	( baseWidth <= 600f ) val[2]	= 600f;
				else if	( baseWidth <= 700f ) val[2]	= 700f;
				else if	( baseWidth <= 800f ) val[2]	= 800f;
				else if	( baseWidth <= 900f ) val[2]	= 900f;
				else throw new ApplicationException( "布基礎梁天端を下げて下げ深さに応じた底盤幅を求める場合、元の底盤幅は900mm以下として下さい。" );
				return val;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message );
			}
		}
		//=========================================================================
		/// <summary>
		/// 床下地中梁配筋取得用に梁せいとスパンとλの補正を行う
		/// </summary>
		/// <param name="h1">梁型出寸法</param>
		/// <param name="h2">梁型せい寸法</param>
		/// <param name="location">場所</param>
		/// <param name="span">スパン</param>
		/// <param name="lambda">λ</param>
		/// <returns>補正後梁型出寸法,梁型せい寸法,スパン,λ</returns>
		//=========================================================================
		public float[] GetAdjustedValue( float h1 , float h2 , string location , float span , float lambda )
		{
			try
			{
				float[]	val	= new float[4];
				// 梁せい
				if( m_Fd.BuildRegion == "一般地域" )
				{
					// Each band maps to an h1/h2 pair whose sum is the band's lower bound:
					// 420→300/120, 500→380/120, 540→300/240, 620→380/240, 750→300/450,
					// 830→380/450.
					float	b				= h1 + h2;
					if( b < 420f ) throw new ApplicationException( "一般地域の梁せいは420mm以上として下さい。" );
					if		( b < 500f )
					{
						val[0]	= 300f;
						val[1]	= 120f;
					}
					else if	( b < 540f )
					{
						val[0]	= 380;
						val[1]	= 120;
					}
					else if	( b < 620f )
					{
						val[0]	= 300;
						val[1]	= 240;
					}
					else if	( b < 750f )
					{
						val[0]	= 380;
						val[1]	= 240;
					}
					else if	( b < 830f )
					{
						val[0]	= 300;
						val[1]	= 450;
					}
					else
					{
						val[0]	= 380;
						val[1]	= 450;
					}
				}
				else
				{
					float	b	= h1 + h2;
					// Outside 一般地域 the bands start at 620: 620→380/240, 720→480/240, 730→380/350,
					// 930→480/450. From 830 up to but not including 930, two pairs both sum to
					// 830.
					if( b < 620f ) throw new ApplicationException( "多雪区域の梁せいは620mm以上として下さい。" );
					if		( b < 720f )
					{
						val[0]	= 380;
						val[1]	= 240;
					}
					else if	( b < 730f )
					{
						val[0]	= 480;
						val[1]	= 240;
					}
					else if	( b < 830f )
					{
						val[0]	= 380;
						val[1]	= 350;
					}
					else if	( b < 930f )
					{
						// Between the two 830 pairs, the one whose h1 is closer to the input h1 is
						// chosen. For example, h1 450 is 30 from 480 and 70 from 380, so 480/350
						// is used. A tie such as h1 430 keeps 380/450.
						if( Math.Abs(h1 - 480f) < Math.Abs(h1 - 380f) )
						{
							val[0]	= 480f;
							val[1]	= 350f;
						}
						else
						{
							val[0] = 380f;
							val[1] = 450f;
						}
					}
					else
					{
						val[0]	= 480;
						val[1]	= 450;
					}
				}
				// スパン
				if		( m_Fd.GridPitch == 455f )
				{
					// A GridPitch of exactly 455 rounds the span up to the next multiple of 910
					// from 1820 to 6370; for example, 3000 becomes 3640.
					if		( span <= 1820f ) val[2]	= 1820f;
					else if ( span <= 2730f ) val[2]	= 2730f;
					else if	( span <= 3640f ) val[2]	= 3640f;
					else if	( span <= 4550f ) val[2]	= 4550f;
					else if	( span <= 5460f ) val[2]	= 5460f;
					else if	( span <= 6370f ) val[2]	= 6370f;
					else throw new ApplicationException( "規準寸法910のｽﾊﾟﾝは6370mm以下として下さい。" );
				}
				else
				{
					// For any other grid, "２階部" caps the span at 6370, using steps of 1000 up to
					// 5000 and then 5460 and 6370. Every other location, the empty placeholder
					// included, goes up to 7000. For example, 5200 becomes 5460 for ２階部 and 6000
					// otherwise.
					if( location == "２階部" )
					{
						if		( span <= 2000f ) val[2]	= 2000f;
						else if ( span <= 3000f ) val[2]	= 3000f;
						else if	( span <= 4000f ) val[2]	= 4000f;
						else if	( span <= 5000f ) val[2]	= 5000f;
						else if	( span <= 5460f ) val[2]	= 5460f;
						else if	( span <= 6370f ) val[2]	= 6370f;
						else throw new ApplicationException( "規準寸法1000(２階部)のｽﾊﾟﾝは6370mm以下として下さい。" );
					}
					else
					{
						if		( span <= 2000f ) val[2]	= 2000f;
						else if ( span <= 3000f ) val[2]	= 3000f;
						else if	( span <= 4000f ) val[2]	= 4000f;
						else if	( span <= 5000f ) val[2]	= 5000f;
						else if	( span <= 6000f ) val[2]	= 6000f;
						else if	( span <= 7000f ) val[2]	= 7000f;
						else throw new ApplicationException( "規準寸法1000(平屋部)のｽﾊﾟﾝは7000mm以下として下さい。" );
					}
				}
				// λ
				if		( lambda <= 1.0f ) val[3]	= 1.0f;
				else if	( lambda <= 1.2f ) val[3]	= 1.2f;
				else if	( lambda <= 1.4f ) val[3]	= 1.4f;
				else if	( lambda <= 1.6f ) val[3]	= 1.6f;
				else if	( lambda <= 1.8f ) val[3]	= 1.8f;
				else if	( lambda <= 2.0f ) val[3]	= 2.0f;
				else if	( lambda <= 2.2f ) val[3]	= 2.2f;
				else if	( lambda <= 2.4f ) val[3]	= 2.4f;
				else if	( lambda <= 2.6f ) val[3]	= 2.6f;
				else throw new ApplicationException( "λが2.6を超えています。区画を見直して下さい。" );
				// val[3] holds λ rounded up in 0.2 steps from 1.0 to 2.6, with the same rule and
				// limit as the strip-footing overload.
				return val;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message );
			}
		}
		//=========================================================================
		/// <summary>
		/// 鉄筋量取得用に梁せいと引抜力と壁長さの補正を行う
		/// </summary>
		/// <param name="h1">梁型出寸法</param>
		/// <param name="h2">梁型せい寸法</param>
		/// <param name="nc">引抜力</param>
		/// <param name="wallLength">壁長さ</param>
		/// <returns>補正後梁型出寸法,梁型せい寸法,引抜力,壁長さ</returns>
		//=========================================================================
		public float[] GetAdjustedValue(  float h1 , float h2 , float nc , float wallLength )
		{
			try
			{
				// Depth uses the same bands as the five-argument overload. nc rounds up to the
				// next of nine classes from 3.4 to 30, so 9 becomes 10; over 30 throws.
				float[]	val	= new float[4];
				// 梁せい
				if( m_Fd.BuildRegion == "一般地域" )
				{
					float	b				= h1 + h2;
					if( b < 420f ) throw new ApplicationException( "一般地域の梁せいは420mm以上として下さい。" );
					if		( b < 500f )
					{
						val[0]	= 300f;
						val[1]	= 120f;
					}
					else if	( b < 540f )
					{
						val[0]	= 380;
						val[1]	= 120;
					}
					else if	( b < 620f )
					{
						val[0]	= 300;
						val[1]	= 240;
					}
					else if	( b < 750f )
					{
						val[0]	= 380;
						val[1]	= 240;
					}
					else if	( b < 830f )
					{
						val[0]	= 300;
						val[1]	= 450;
					}
					else
					{
						val[0]	= 380;
						val[1]	= 450;
					}
				}
				else
				{
					float	b				= h1 + h2;
					if( b < 620f ) throw new ApplicationException( "多雪区域の梁せいは620mm以上として下さい。" );
					if		( b < 720f )
					{
						val[0]	= 380;
						val[1]	= 240;
					}
					else if	( b < 730f )
					{
						val[0]	= 480;
						val[1]	= 240;
					}
					else if	( b < 830f )
					{
						val[0]	= 380;
						val[1]	= 350;
					}
					else if	( b < 930f )
					{
						if( Math.Abs(h1 - 480f) < Math.Abs(h1 - 380f) )
						{
							val[0]	= 480f;
							val[1]	= 350f;
						}
						else
						{
							val[0] = 380f;
							val[1] = 450f;
						}
					}
					else
					{
						val[0]	= 480;
						val[1]	= 450;
					}
				}
				// 引抜力
				if		( nc <= 3.4f ) val[2]	= 3.4f;
				else if	( nc <= 5.1f ) val[2]	= 5.1f;
				else if	( nc <= 7.5f ) val[2]	= 7.5f;
				else if	( nc <= 8.5f ) val[2]	= 8.5f;
				else if	( nc <= 10f ) val[2]	= 10f;
				else if	( nc <= 15f ) val[2]	= 15f;
				else if	( nc <= 20f ) val[2]	= 20f;
				else if	( nc <= 25f ) val[2]	= 25f;
				else if	( nc <= 30f ) val[2]	= 30f;
				else throw new ApplicationException( "引抜力は30kN以下として下さい。" );
				// １階壁長さ
				if( m_Fd.GridPitch == 455f )
				{
					// With GridPitch 455, wall length rounds up to 910 or 1365, and anything over
					// 1365 becomes 1820 with no upper limit (2500 also gives 1820). Any other grid
					// uses 1000, 1500 and 2000 in the same way.
					if		( wallLength <= 910f )  val[3]	= 910f;
					else if	( wallLength <= 1365f ) val[3]	= 1365f;
					else val[3]	= 1820f;
				}
				else
				{
					if		( wallLength <= 1000f ) val[3]	= 1000f;
					else if	( wallLength <= 1500f ) val[3]	= 1500f;
					else val[3] = 2000f;
				}
				return val;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message );
			}
		}
		//=========================================================================
		/// <summary>
		/// 告示記号から引抜力を取得する
		/// </summary>
		/// <param name="kokuji">告示記号</param>
		/// <returns>引抜力</returns>
		//=========================================================================
		private float GetNc( string kokuji )
		{
			try
			{
				// Maps each listed kana to an nc class; any other text returns 0.
				if		( kokuji == "ろ" ) return 3.4f;
				else if	( kokuji == "は" ) return 5.1f;
				else if	( kokuji == "に" ) return 7.5f;
				else if	( kokuji == "ほ" ) return 8.5f;
				else if	( kokuji == "へ" ) return 10f;
				else if	( kokuji == "と" ) return 15f;
				else if	( kokuji == "ち" ) return 20f;
				else if	( kokuji == "り" ) return 25f;
				else if	( kokuji == "ぬ" ) return 30f;
				return 0f;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message );
			}
		}
		//=========================================================================
		/// <summary>
		/// 鉄筋量取得用に引抜力を取得する
		/// </summary>
		/// <param name="n">N値</param>
		/// <returns>引抜力</returns>
		//=========================================================================
		private float GetNc( float n )
		{
			try
			{
				// Uses exact float equality, so only these exact literal values match. Above 5.6
				// the value is n × 5.3 (6 gives 31.8); any other value, such as 2.0, returns 0.
				if		( n == 0.65f ) return 3.4f;
				else if	( n == 1f ) return 5.1f;
				else if	( n == 1.4f ) return 7.5f;
				else if	( n == 1.6f ) return 8.5f;
				else if	( n == 1.8f ) return 10f;
				else if	( n == 2.8f ) return 15f;
				else if	( n == 3.7f ) return 20f;
				else if	( n == 4.7f ) return 25f;
				else if	( n == 5.6f ) return 30f;
				else if	( n > 5.6f )  return n * 5.3f;
				return 0f;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message );
			}
		}
		//=========================================================================
		/// <summary>
		/// 曲げ剛性比を取得する
		/// </summary>
		/// <param name="span">基礎梁スパン</param>
		/// <param name="position">荷重位置</param>
		/// <returns>[0]:曲げ剛性比,[1]:補正後スパン,[2]:補正後荷重位置</returns>
		//=========================================================================
		private string[] GetRgk( float span , float position )
		{
			try
			{
				// Slots: [0] Rgk text, [1] span class, [2] position class. All stay empty when the
				// Rgk table is not loaded or no row matches.
				string[]	rgk	= { "" , "" , ""};
				if( m_RgkTable != null )
				{
					// スパン
					float	span_		= span / (2f * m_Fd.GridPitch);
					if		( span_ <= 2f ) span_	= 2f;
					else if( span_ <= 2.5f ) span_	= 2.5f;
					else if( span_ <= 3f ) span_	= 3f;
					else if( span_ <= 3.5f ) span_	= 3.5f;
					else if( span_ <= 4f ) span_	= 4f;
					else if( span_ <= 4.5f ) span_	= 4.5f;
					else if( span_ <= 5f ) span_	= 5f;
					else throw new ApplicationException( "Rgk取得用の基礎梁ｽﾊﾟﾝは5P以下として下さい。" );
					// 荷重の分担区間
					float	position_	= position / (2f * m_Fd.GridPitch);
					if		( position_ <= 0.5f ) position_	= 0.5f;
					else if	( position_ <= 1f ) position_	= 1f;
					else if	( position_ <= 1.5f ) position_	= 1.5f;
					else if	( position_ <= 2f ) position_	= 2f;
					else if	( position_ <= 2.5f ) position_	= 2.5f;
					else throw new ApplicationException( "Rgk取得用の荷重位置は2.5P以下として下さい。" );
					// The "0.0" format makes whole classes print as "4.0" or "2.0" to match the
					// table's text.
					string	filter	= "F_Span = '" + span_.ToString("0.0") + "' AND F_Position = '" + position_.ToString("0.0") + "'";
					DataRow[] rows	= m_RgkTable.Select( filter , string.Empty , DataViewRowState.CurrentRows );
					if( rows.Length != 0 )
					{
						rgk[0]	= rows[0][ DataColumnEnum.F_Rgk.ToString() ].ToString();
						// The span and position classes are returned with a "P" suffix, for
						// example "3.5P", for display beside the factor.
						rgk[1]	= span_.ToString("0.0") + "P";
						rgk[2]	= position_.ToString("0.0") + "P";
					}
				}
				return rgk;
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message );
			}
		}
		//=========================================================================
		/// <summary>
		/// 配筋を配筋番号に変換する
		/// </summary>
		/// <param name="bar">配筋</param>
		/// <returns>配筋番号</returns>
		//=========================================================================
		private string GetBarNumber( string bar )
		{
			try
			{
				// Maps the six listed bar texts to ①–⑥ and passes "NG" through; any other text
				// becomes "Error!".
				if		( bar == "1-D13" ) return "①";
				else if ( bar == "2-D13" ) return "②";
				else if ( bar == "1-D13,1-D16" ) return "③";
				else if ( bar == "2-D16" ) return "④";
				else if ( bar == "1-D16,1-D19" ) return "⑤";
				else if ( bar == "2-D19" ) return "⑥";
				else if ( bar == "NG" ) return "NG";
				else return "Error!";
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message );
			}
		}
		//=========================================================================
		/// <summary>
		/// λ取得状況を表示する
		/// </summary>
		/// <returns>λ取得用ﾃﾞｰﾀ文字列</returns>
		//=========================================================================
		public string TraceLambda()
		{
			try
			{
				// Builds one line per λ point: the location text, L divided by 1000, S divided by
				// 1,000,000, and λ, each with two decimals. Lines are joined with CRLF, with none
				// after the last.
				StringBuilder	sb		= new StringBuilder();
				for( int i=0; i<m_LambdaList.Count; i++ )
				{
					PointF	p	= m_LambdaList[i].Point;
					// The point is wrapped in a PointObject so Fd.GetPointLocation can name its
					// place on m_Dp.
					string	loc	= Fd.GetPointLocation( m_Dp , new PointObject( p ) , false );
					sb.Append( loc + ":" );
					sb.Append( "L=" + (m_LambdaList[i].L / 1000f).ToString("0.00") );
					sb.Append( " S=" + (m_LambdaList[i].S / 1000000f).ToString("0.00") );
					sb.Append( " λ=" + m_LambdaList[i].Value.ToString("0.00") );
					if( i < m_LambdaList.Count - 1 ) sb.Append( "\r\n" );
				}
				return sb.ToString();
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".TraceLambda)" );
			}
		}
		#endregion

		#region 補助メソッド
		//=========================================================================
		/// <summary>
		/// λを求める
		/// </summary>
		//=========================================================================
		private void SetLambda()
		{
			// Finds footing-line intersections and works out a λ for each one from its distances
			// to neighbouring intersections and from nearby slab-area polygons. A Lambda is added
			// only when every neighbour its shape needs exists.
			List<LineObject>	lList = new List<LineObject>();
			List<PointF>		pList = new List<PointF>();
			try
			{
				// Clearing first means a repeated call replaces the list instead of adding
				// duplicates.
				m_LambdaList.Clear();
				string[]	llayers = { LayerEnum.LineFooting.ToString() };
				string[]	players	= { LayerEnum.SlabArea.ToString() };
				// 基礎伏図取得
				for( int i=0; i<m_Dp.Lines.Count; i++ )
				{
					// Only lines on the LineFooting layer are considered, and only polygons on the
					// SlabArea layer are searched later.
					if( llayers.Contains( m_Dp.Lines[i].Layer ) == true )
					{
						LineObject	line	= m_Dp.Lines[i];
						Lines lines1	= m_Dp.Lines.SearchByPoint( llayers , line.Left , true , line );
						Lines lines2	= m_Dp.Lines.SearchByPoint( llayers , line.Right , true , line );
						// A line is kept only when the searches at both its Left and its Right end
						// return at least one footing line, so lines with a free end take no part
						// in intersection or λ work.
						if( ( lines1.Count > 0 ) && ( lines2.Count > 0 ) ) lList.Add( line );
					}
				}

				// 交点を取得
				for( int i=0; i<lList.Count; i++ )
				{
					LineObject	a	= lList[i];
					for( int j=i+1; j<lList.Count; j++ )
					{
						LineObject	b	= lList[j];
						// An X of NaN marks a pair that does not cross.
						PointF	cross	= a.GetCrossPoint( b , false );
						if( cross.X.Equals( float.NaN ) == false )
						{
							// Duplicate crossings are dropped by exact PointF equality, so a point
							// where several lines meet appears once.
							if( pList.Contains( cross ) == false ) pList.Add( cross );
						}
					}
				}
				PointFSortComparer comp = new PointFSortComparer();
				// The comparer's order becomes the order of m_LambdaList, which TraceLambda output
				// and the tie rule in GetLambda follow.
				pList.Sort( comp );
				// 交点毎にλを求める
				for( int i=0; i<pList.Count; i++ )
				{
					PointF point	= pList[i];

					// 中心点
					List<LineObject> lines1	= lList.FindAll( delegate( LineObject l ){ return l.Contains( point , false ); } );

					// 両端点
					List<LineObject> lines2	= lList.FindAll( delegate( LineObject l ){ return l.Start.Equals( point ) || l.End.Equals( point ); } );

					// lines1 counts footing lines whose Contains(point, false) is true, and lines2
					// counts lines with an end at the point. Two in lines1, one in lines1 with two
					// in lines2, or four in lines2 are treated as a cross. This test runs before
					// the others, so a point meeting it never reaches the L or corner branches.
					bool isType1	= ( ( lines1.Count == 2 ) || ( lines1.Count == 1 && lines2.Count == 2 ) || ( lines2.Count == 4 ) );
					// One in lines1 with one in lines2, or three in lines2, is treated as an L or
					// through shape. Two in lines2 that fail both tests fall to the corner branch
					// below, and anything else throws.
					bool isType2	= ( ( lines1.Count == 1 && lines2.Count == 1 ) || lines2.Count == 3 );

					// 十字タイプ
					if( isType1 == true )
					{
						// λ+
						List<PointF>	fList	= pList.FindAll( delegate( PointF p ){ return ( p.X < point.X ) && ( p.Y == point.Y ); } );
						// Nearest intersection to the left on the same Y; NaN stays when none
						// exists. The next three searches find the nearest point right, below and
						// above in the same way, using exact coordinate equality.
						PointF fValX			= new PointF( float.NaN , float.NaN );
						float	fCostX			= float.MaxValue;
						for( int j=0; j<fList.Count; j++ )
						{
							float	cost		= point.X - fList[j].X;
							if( cost < fCostX )
							{
								fValX		= fList[j];
								fCostX		= cost;
							}
						}
						// λ-
						fList					= pList.FindAll( delegate( PointF p ){ return ( p.X > point.X ) && ( p.Y == point.Y ); } );
						PointF bValX			= new PointF( float.NaN , float.NaN );
						fCostX					= float.MaxValue;
						for( int j=0; j<fList.Count; j++ )
						{
							float	cost		= fList[j].X - point.X;
							if( cost < fCostX )
							{
								bValX		= fList[j];
								fCostX		= cost;
							}
						}
						// λ|
						fList					= pList.FindAll( delegate( PointF p ){ return ( p.Y < point.Y ) && ( p.X == point.X ); } );
						PointF fValY			= new PointF( float.NaN , float.NaN );
						float	fCostY			= float.MaxValue;
						for( int j=0; j<fList.Count; j++ )
						{
							float	cost		= point.Y - fList[j].Y;
							if( cost < fCostY )
							{
								fValY		= fList[j];
								fCostY		= cost;
							}
						}
						// λ|_
						fList					= pList.FindAll( delegate( PointF p ){ return ( p.Y > point.Y ) && ( p.X == point.X ); } );
						PointF bValY			= new PointF( float.NaN , float.NaN );
						fCostY					= float.MaxValue;
						for( int j=0; j<fList.Count; j++ )
						{
							float	cost		= fList[j].Y - point.Y;
							if( cost < fCostY )
							{
								bValY		= fList[j];
								fCostY		= cost;
							}
						}
						// A cross needs neighbours in all four directions; if any is missing, no λ
						// is recorded for this point.
						bool isContinue = ( fValX.X.Equals( float.NaN ) == false ) && ( bValX.X.Equals( float.NaN ) == false ) && ( fValY.X.Equals( float.NaN ) == false ) && ( bValY.X.Equals( float.NaN ) == false );
						if( isContinue == true )
						{
							float	Lx1	= point.X - fValX.X;
							float	Lx2	= bValX.X - point.X;
							float	Ly1	= point.Y - fValY.Y;
							float	Ly2	= bValY.Y - point.Y;
							float	width	= Lx1 + Lx2 + Ly1 + Ly2;

							PolygonObject slabRb	= m_Dp.Polygons.SearchByRightBottom( players , point );
							PolygonObject slabLb	= m_Dp.Polygons.SearchByLeftBottom( players , point );
							PolygonObject slabRt	= m_Dp.Polygons.SearchByRightTop( players , point );
							PolygonObject slabLt	= m_Dp.Polygons.SearchByLeftTop( players , point );
							// s starts as the full rectangle spanned by the four distances. For
							// example, with all four distances 1820, s = 3640 × 3640 = 13,249,600
							// and width = 7280.
							float	s			= ( Lx1 + Lx2 ) * ( Ly1 + Ly2 );
							string	formula		= "(Lx1 + Lx2) x (Ly1 + Ly2) / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
							// When a quadrant has no slab polygon, its rectangle is removed from
							// s. Only the first missing one in the order right-bottom,
							// left-bottom, right-top, left-top is subtracted. With all distances
							// 1820, a missing right-bottom removes 1820 × 1820, leaving 9,937,200.
							if( slabRb == null )
							{
								s 				= s - ( Lx1 * Ly2 );
								formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx1 x Ly2} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
							}
							else if( slabLb == null )
							{
								s 				= s - ( Lx2 * Ly2 );
								formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx2 x Ly2} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
							}
							else if( slabRt == null )
							{
								s 				= s - ( Lx1 * Ly1 );
								formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx1 x Ly1} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
							}
							else if( slabLt == null )
							{
								s 				= s - ( Lx2 * Ly1 );
								formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx2 x Ly1} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
							}

							// λ = s / (2 × width) / 1000. With all distances 1820 this gives
							// 13,249,600 / 14,560 / 1000 = 0.91, or 0.6825 after one quadrant is
							// removed.
							float	lambda	= s / ( 2 * width ) / 1000f;
							Lambda	ld		= new Lambda( point , lambda );
							ld.Lx1	= Lx1;
							ld.Lx2	= Lx2;
							ld.Ly1	= Ly1;
							ld.Ly2	= Ly2;
							ld.S	= s;
							ld.Formula	= formula;
							m_LambdaList.Add( ld );
						}
					}
					// L字or｜タイプ
					else if( isType2 == true )
					{
						// L字
						int	type	= 0;
						// With one line through the point and one ending there, the through line's
						// direction decides the family. For a horizontal through line, the ending
						// line's Bottom at the point gives type 1, otherwise 2. For a vertical
						// one, the ending line's Left at the point gives type 3, otherwise 4.
						if( ( lines1.Count == 1 ) && ( lines2.Count == 1 ) )
						{
							if( lines1[0].IsHorizontal == true )
							{
								if( lines2[0].Bottom.Equals( point ) == true ) type = 1;
								else type = 2;
							}
							else
							{
								if( lines2[0].Left.Equals( point ) == true ) type = 3;
								else type = 4;
							}
						}
						else if( lines2.Count == 3 )
						{
							// With three lines ending at the point, two horizontal ones mean the
							// odd one is vertical, and its Bottom decides type 1 or 2. Otherwise
							// the horizontal one's Left decides type 3 or 4.
							if( lines2.FindAll( delegate( LineObject l ){ return l.IsHorizontal; } ).Count == 2 )
							{
								LineObject vLine	= lines2.Find( delegate( LineObject l ){ return l.IsVertical; } );
								if( vLine.Bottom.Equals( point ) == true ) type = 1;
								else type = 2;
							}
							else
							{
								LineObject hLine	= lines2.Find( delegate( LineObject l ){ return l.IsHorizontal; } );
								if( hLine.Left.Equals( point ) == true ) type = 3;
								else type = 4;
							}
						}

						// Ly+タイプ
						if( ( type == 1 ) || ( type == 2 ) )
						{
							// λx+
							List<PointF>	fList	= pList.FindAll( delegate( PointF p ){ return ( p.X < point.X ) && ( p.Y == point.Y ); } );
							// Types 1 and 2 need neighbours on both sides along X; the vertical
							// distance then comes from one neighbour plus one polygon.
							PointF fValX			= new PointF( float.NaN , float.NaN );
							float	fCostX			= float.MaxValue;
							for( int j=0; j<fList.Count; j++ )
							{
								float	cost		= point.X - fList[j].X;
								if( cost < fCostX )
								{
									fValX		= fList[j];
									fCostX		= cost;
								}
							}
							// λx-
							fList					= pList.FindAll( delegate( PointF p ){ return ( p.X > point.X ) && ( p.Y == point.Y ); } );
							PointF bValX			= new PointF( float.NaN , float.NaN );
							fCostX					= float.MaxValue;
							for( int j=0; j<fList.Count; j++ )
							{
								float	cost		= fList[j].X - point.X;
								if( cost < fCostX )
								{
									bValX		= fList[j];
									fCostX		= cost;
								}
							}
							// λ|
							if( type == 1 )		// L字タイプ
							{
								fList					= pList.FindAll( delegate( PointF p ){ return ( p.Y > point.Y ) && ( p.X == point.X ); } );
								PointF bValY			= new PointF( float.NaN , float.NaN );
								float	bCostY			= float.MaxValue;
								for( int j=0; j<fList.Count; j++ )
								{
									float	cost		= fList[j].Y - point.Y;
									if( cost < bCostY )
									{
										bValY		= fList[j];
										bCostY		= cost;
									}
								}
								// Type 1 needs left, right and upper neighbours; the missing lower
								// distance is taken from a polygon found on the top side.
								bool isContinue = ( fValX.X.Equals( float.NaN ) == false ) && ( bValX.X.Equals( float.NaN ) == false ) && ( bValY.X.Equals( float.NaN ) == false );
								if( isContinue == true )
								{
									float	Lx1	= point.X - fValX.X;
									float	Lx2	= bValX.X - point.X;
									float	Ly1	= 0;
									float	Ly2	= bValY.Y - point.Y;
									PolygonObject poly	= m_Dp.Polygons.SearchByTopSide( players , point , false );
									// With no polygon found, Ly1 stays 0. For example, with Lx1 =
									// Lx2 = 910 and Ly2 = 1820, s = 1820 × 1820 = 3,312,400 and
									// width = 3640, so λ = 0.455; a polygon height of 910 raises
									// it to 0.546.
									if( poly != null ) Ly1	= poly.MaxSize.Height;
									float	width	= Lx1 + Lx2 + Ly1 + Ly2;
									PolygonObject slabRb	= m_Dp.Polygons.SearchByRightBottom( players , point );
									PolygonObject slabLb	= m_Dp.Polygons.SearchByLeftBottom( players , point );
									float	s			= ( Lx1 + Lx2 ) * ( Ly1 + Ly2 );
									string	formula		= "(Lx1 + Lx2) x (Ly1 + Ly2) / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									// Only the two lower quadrant checks apply here, and only the
									// first missing one is subtracted.
									if( slabRb == null )
									{
										s 				= s - ( Lx1 * Ly2 );
										formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx1 x Ly2} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									}
									else if( slabLb == null )
									{
										s 				= s - ( Lx2 * Ly2 );
										formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx2 x Ly2} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									}
									float	lambda	= s / ( 2 * width ) / 1000f;
									Lambda	ld		= new Lambda( point , lambda );
									ld.Lx1	= Lx1;
									ld.Lx2	= Lx2;
									ld.Ly1	= Ly1;
									ld.Ly2	= Ly2;
									ld.S	= s;
									ld.Formula	= formula;
									m_LambdaList.Add( ld );
								}
							}
							// ｜タイプ
							else
							{
								fList					= pList.FindAll( delegate( PointF p ){ return ( p.Y < point.Y ) && ( p.X == point.X ); } );
								PointF bValY			= new PointF( float.NaN , float.NaN );
								float	bCostY			= float.MaxValue;
								for( int j=0; j<fList.Count; j++ )
								{
									float	cost		= point.Y - fList[j].Y;
									if( cost < bCostY )
									{
										bValY		= fList[j];
										bCostY		= cost;
									}
								}
								// Type 2 mirrors type 1, using the lower neighbour; the upper
								// distance comes from a polygon found on the bottom side.
								bool isContinue = ( fValX.X.Equals( float.NaN ) == false ) && ( bValX.X.Equals( float.NaN ) == false ) && ( bValY.X.Equals( float.NaN ) == false );
								if( isContinue == true )
								{
									float	Lx1	= point.X - fValX.X;
									float	Lx2	= bValX.X - point.X;
									float	Ly1	= point.Y - bValY.Y;
									float	Ly2	= 0;
									PolygonObject poly	= m_Dp.Polygons.SearchByBottomSide( players , point , false );
									if( poly != null ) Ly2	= poly.MaxSize.Height;
									float	width	= Lx1 + Lx2 + Ly1 + Ly2;
									PolygonObject slabRt	= m_Dp.Polygons.SearchByRightTop( players , point );
									PolygonObject slabLt	= m_Dp.Polygons.SearchByLeftTop( players , point );
									float	s			= ( Lx1 + Lx2 ) * ( Ly1 + Ly2 );
									string	formula		= "(Lx1 + Lx2) x (Ly1 + Ly2) / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									// Only the right-top and left-top checks apply, subtracting
									// Lx1 × Ly1 or Lx2 × Ly1 for the first one missing.
									if( slabRt == null )
									{
										s 				= s - ( Lx1 * Ly1 );
										formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx1 x Ly1} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									}
									else if( slabLt == null )
									{
										s 				= s - ( Lx2 * Ly1 );
										formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx2 x Ly1} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									}
									float	lambda	= s / ( 2 * width ) / 1000f;
									Lambda	ld		= new Lambda( point , lambda );
									ld.Lx1	= Lx1;
									ld.Lx2	= Lx2;
									ld.Ly1	= Ly1;
									ld.Ly2	= Ly2;
									ld.S	= s;
									ld.Formula	= formula;
									m_LambdaList.Add( ld );
								}
							}
						}
						// Lx+タイプ
						else if( ( type == 3 ) || ( type == 4 ) )
						{
							// λy+
							List<PointF>	fList	= pList.FindAll( delegate( PointF p ){ return ( p.Y < point.Y ) && ( p.X == point.X ); } );
							// Types 3 and 4 need neighbours below and above along Y; the
							// horizontal distance then comes from one neighbour plus one polygon.
							PointF fValY			= new PointF( float.NaN , float.NaN );
							float	fCostY			= float.MaxValue;
							for( int j=0; j<fList.Count; j++ )
							{
								float	cost		= point.Y - fList[j].Y;
								if( cost < fCostY )
								{
									fValY		= fList[j];
									fCostY		= cost;
								}
							}
							// λy-
							fList					= pList.FindAll( delegate( PointF p ){ return ( p.Y > point.Y ) && ( p.X == point.X ); } );
							PointF bValY			= new PointF( float.NaN , float.NaN );
							fCostY					= float.MaxValue;
							for( int j=0; j<fList.Count; j++ )
							{
								float	cost		= fList[j].Y - point.Y;
								if( cost < fCostY )
								{
									bValY		= fList[j];
									fCostY		= cost;
								}
							}
							// λ-
							if( type == 3 )		// L字タイプ
							{
								fList					= pList.FindAll( delegate( PointF p ){ return ( p.X > point.X ) && ( p.Y == point.Y ); } );
								PointF bValX			= new PointF( float.NaN , float.NaN );
								float	bCostX			= float.MaxValue;
								for( int j=0; j<fList.Count; j++ )
								{
									float	cost		= fList[j].X - point.X;
									if( cost < bCostX )
									{
										bValX		= fList[j];
										bCostX		= cost;
									}
								}
								// Type 3 uses the right neighbour for Lx2; Lx1 comes from the
								// width of a polygon found by SearchByRightSide, or 0 when none is
								// found.
								bool isContinue = ( fValY.X.Equals( float.NaN ) == false ) && ( bValY.X.Equals( float.NaN ) == false ) && ( bValX.X.Equals( float.NaN ) == false );
								if( isContinue == true )
								{
									float	Lx1	= 0f;
									float	Lx2	= bValX.X - point.X;
									float	Ly1	= point.Y - fValY.Y;
									float	Ly2	= bValY.Y - point.Y;
									PolygonObject poly	= m_Dp.Polygons.SearchByRightSide( players , point , false );
									if( poly != null ) Lx1	= poly.MaxSize.Width;
									float	width	= Lx1 + Lx2 + Ly1 + Ly2;
									PolygonObject slabLb	= m_Dp.Polygons.SearchByLeftBottom( players , point );
									PolygonObject slabLt	= m_Dp.Polygons.SearchByLeftTop( players , point );
									float	s			= ( Lx1 + Lx2 ) * ( Ly1 + Ly2 );
									string	formula		= "(Lx1 + Lx2) x (Ly1 + Ly2) / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									// Only the left-bottom and left-top checks apply, and only the
									// first missing one is subtracted.
									if( slabLb == null )
									{
										s 				= s - ( Lx2 * Ly2 );
										formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx2 x Ly2} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									}
									else if( slabLt == null )
									{
										s 				= s - ( Lx2 * Ly1 );
										formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx2 x Ly1} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									}
									float	lambda	= s / ( 2 * width ) / 1000f;
									Lambda	ld		= new Lambda( point , lambda );
									ld.Lx1	= Lx1;
									ld.Lx2	= Lx2;
									ld.Ly1	= Ly1;
									ld.Ly2	= Ly2;
									ld.S	= s;
									ld.Formula	= formula;
									m_LambdaList.Add( ld );
								}
							}
							// ー タイプ
							else
							{
								fList					= pList.FindAll( delegate( PointF p ){ return ( p.X < point.X ) && ( p.Y == point.Y ); } );
								PointF bValX			= new PointF( float.NaN , float.NaN );
								float	bCostX			= float.MaxValue;
								for( int j=0; j<fList.Count; j++ )
								{
									float	cost		= point.X - fList[j].X;
									if( cost < bCostX )
									{
										bValX		= fList[j];
										bCostX		= cost;
									}
								}
								// Type 4 uses the left neighbour for Lx1; Lx2 comes from the width
								// of a polygon found by SearchByLeftSide, or 0 when none is found.
								bool isContinue = ( fValY.X.Equals( float.NaN ) == false ) && ( bValY.X.Equals( float.NaN ) == false ) && ( bValX.X.Equals( float.NaN ) == false );
								if( isContinue == true )
								{
									float	Lx1	= point.X - bValX.X;
									float	Lx2	= 0;
									float	Ly1	= point.Y - fValY.Y;
									float	Ly2	= bValY.Y - point.Y;
									PolygonObject poly	= m_Dp.Polygons.SearchByLeftSide( players , point , false );
									if( poly != null ) Lx2	= poly.MaxSize.Width;
									float	width	= Lx1 + Lx2 + Ly1 + Ly2;
									PolygonObject slabRb	= m_Dp.Polygons.SearchByRightBottom( players , point );
									PolygonObject slabRt	= m_Dp.Polygons.SearchByRightTop( players , point );
									float	s			= ( Lx1 + Lx2 ) * ( Ly1 + Ly2 );
									string	formula		= "(Lx1 + Lx2) x (Ly1 + Ly2) / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									// Only the right-bottom and right-top checks apply,
									// subtracting Lx1 × Ly2 or Lx1 × Ly1 for the first one
									// missing.
									if( slabRb == null )
									{
										s 				= s - ( Lx1 * Ly2 );
										formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx1 x Ly2} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									}
									else if( slabRt == null )
									{
										s 				= s - ( Lx1 * Ly1 );
										formula			= "{(Lx1 + Lx2) x (Ly1 + Ly2) - Lx1 x Ly1} / {2 x (Lx1 + Lx2 + Ly1 + Ly2)}";
									}
									float	lambda	= s / ( 2 * width ) / 1000f;
									Lambda	ld		= new Lambda( point , lambda );
									ld.Lx1	= Lx1;
									ld.Lx2	= Lx2;
									ld.Ly1	= Ly1;
									ld.Ly2	= Ly2;
									ld.S	= s;
									ld.Formula	= formula;
									m_LambdaList.Add( ld );
								}
							}
						}
					}
					// ｂ字タイプ
					else if( lines2.Count == 2 )
					{
						// A corner has one horizontal and one vertical line ending at the point.
						// The horizontal line's Left decides whether the X neighbour is searched
						// to the right or to the left, and the vertical line's Bottom decides up
						// or down.
						LineObject hLine = lines2.Find( delegate( LineObject l ){ return l.IsHorizontal; } );
						LineObject vLine = lines2.Find( delegate( LineObject l ){ return l.IsVertical; } );
						// b字
						if( hLine.Left.Equals( point ) == true )
						{
							// λx+
							List<PointF>	fList	= pList.FindAll( delegate( PointF p ){ return ( p.X > point.X ) && ( p.Y == point.Y ); } );
							PointF fValX			= new PointF( float.NaN , float.NaN );
							float	fCostX			= float.MaxValue;
							for( int j=0; j<fList.Count; j++ )
							{
								float	cost		= fList[j].X - point.X;
								if( cost < fCostX )
								{
									fValX		= fList[j];
									fCostX		= cost;
								}
							}
							if( vLine.Bottom.Equals( point ) == true )
							{
								// λy+
								fList					= pList.FindAll( delegate( PointF p ){ return ( p.Y > point.Y ) && ( p.X == point.X ); } );
								PointF bValY			= new PointF( float.NaN , float.NaN );
								float	fCostY			= float.MaxValue;
								for( int j=0; j<fList.Count; j++ )
								{
									float	cost		= fList[j].Y - point.Y;
									if( cost < fCostY )
									{
										bValY		= fList[j];
										fCostY		= cost;
									}
								}
								// A corner needs one neighbour in each of its two directions; if
								// either is missing, no λ is recorded.
								bool isContinue = ( fValX.X.Equals( float.NaN ) == false ) && ( bValY.X.Equals( float.NaN ) == false );
								if( isContinue == true )
								{
									float	Lx1	= fValX.X - point.X;
									float	Ly1	= bValY.Y - point.Y;
									float	width	= Lx1 + Ly1;
									float	s		= Lx1 * Ly1;
									string	formula	= "Lx1 x Ly1 / {2 x (Lx1 + Ly1)}";
									// Only one rectangle is loaded, so λ = Lx1 × Ly1 / (2 × (Lx1 +
									// Ly1)) / 1000. For example, 1820 and 910 give 1,656,200 /
									// 5460 / 1000, about 0.303.
									float	lambda	= s / ( 2 * width ) / 1000f;
									Lambda	ld		= new Lambda( point , lambda );
									ld.Lx1	= Lx1;
									ld.Ly1	= Ly1;
									ld.S	= s;
									ld.Formula	= formula;
									m_LambdaList.Add( ld );
								}
							}
							else
							{
								// λy+
								fList					= pList.FindAll( delegate( PointF p ){ return ( p.Y < point.Y ) && ( p.X == point.X ); } );
								PointF bValY			= new PointF( float.NaN , float.NaN );
								float	bCostY			= float.MaxValue;
								for( int j=0; j<fList.Count; j++ )
								{
									float	cost		= point.Y - fList[j].Y;
									if( cost < bCostY )
									{
										bValY		= fList[j];
										bCostY		= cost;
									}
								}
								// Same rule with the Y neighbour searched downward, so Ly1 is
								// measured below the point.
								bool isContinue = ( fValX.X.Equals( float.NaN ) == false ) && ( bValY.X.Equals( float.NaN ) == false );
								if( isContinue == true )
								{
									float	Lx1	= fValX.X - point.X;
									float	Ly1	= point.Y - bValY.Y;
									float	width	= Lx1 + Ly1;
									float	s		= Lx1 * Ly1;
									string	formula	= "Lx1 x Ly1 / {2 x (Lx1 + Ly1)}";
									float	lambda	= s / ( 2 * width ) / 1000f;
									Lambda	ld		= new Lambda( point , lambda );
									ld.Lx1	= Lx1;
									ld.Ly1	= Ly1;
									ld.S	= s;
									ld.Formula	= formula;
									m_LambdaList.Add( ld );
								}
							}
						}
						// ｐ字
						else
						{
							// λx-
							List<PointF>	fList	= pList.FindAll( delegate( PointF p ){ return ( p.X < point.X ) && ( p.Y == point.Y ); } );
							PointF fValX			= new PointF( float.NaN , float.NaN );
							float	fCostX			= float.MaxValue;
							for( int j=0; j<fList.Count; j++ )
							{
								float	cost		= point.X - fList[j].X;
								if( cost < fCostX )
								{
									fValX		= fList[j];
									fCostX		= cost;
								}
							}
							if( vLine.Bottom.Equals( point ) == true )
							{
								// λy+
								fList					= pList.FindAll( delegate( PointF p ){ return ( p.Y > point.Y ) && ( p.X == point.X ); } );
								PointF bValY			= new PointF( float.NaN , float.NaN );
								float	fCostY			= float.MaxValue;
								for( int j=0; j<fList.Count; j++ )
								{
									float	cost		= fList[j].Y - point.Y;
									if( cost < fCostY )
									{
										bValY		= fList[j];
										fCostY		= cost;
									}
								}
								// ｐ-shaped corner with the X neighbour on the left and the Y
								// neighbour above.
								bool isContinue = ( fValX.X.Equals( float.NaN ) == false ) && ( bValY.X.Equals( float.NaN ) == false );
								if( isContinue == true )
								{
									float	Lx1	= point.X - fValX.X;
									float	Ly1	= bValY.Y - point.Y;
									float	width	= Lx1 + Ly1;
									float	s		= Lx1 * Ly1;
									string	formula	= "Lx1 x Ly1 / {2 x (Lx1 + Ly1)}";
									float	lambda	= s / ( 2 * width ) / 1000f;
									Lambda	ld		= new Lambda( point , lambda );
									ld.Lx1	= Lx1;
									ld.Ly1	= Ly1;
									ld.S	= s;
									ld.Formula	= formula;
									m_LambdaList.Add( ld );
								}
							}
							else
							{
								// λy+
								fList					= pList.FindAll( delegate( PointF p ){ return ( p.Y < point.Y ) && ( p.X == point.X ); } );
								PointF bValY			= new PointF( float.NaN , float.NaN );
								float	bCostY			= float.MaxValue;
								for( int j=0; j<fList.Count; j++ )
								{
									float	cost		= point.Y - fList[j].Y;
									if( cost < bCostY )
									{
										bValY		= fList[j];
										bCostY		= cost;
									}
								}
								// ｐ-shaped corner with both neighbours on the lower-left side.
								bool isContinue = ( fValX.X.Equals( float.NaN ) == false ) && ( bValY.X.Equals( float.NaN ) == false );
								if( isContinue == true )
								{
									float	Lx1	= point.X - fValX.X;
									float	Ly1	= point.Y - bValY.Y;
									float	width	= Lx1 + Ly1;
									float	s		= Lx1 * Ly1;
									string	formula	= "Lx1 x Ly1 / {2 x (Lx1 + Ly1)}";
									float	lambda	= s / ( 2 * width ) / 1000f;
									Lambda	ld		= new Lambda( point , lambda );
									ld.Lx1	= Lx1;
									ld.Ly1	= Ly1;
									ld.S	= s;
									ld.Formula	= formula;
									m_LambdaList.Add( ld );
								}
							}
						}
					}
					else
					{
						// Reached when the line counts at a point fit no cross, L, through or
						// corner pattern; the catch below appends this method's name.
						throw new ApplicationException( "λ取得時にｴﾗｰが発生しました。" );
					}
				}
			}
			catch( Exception e )
			{
				throw new ApplicationException( e.Message + "(" + m_ClassName + ".SetLambda)" );
			}
			finally
			{
				lList	= null;
				pList	= null;
			}
		}
		#endregion
	}
}
