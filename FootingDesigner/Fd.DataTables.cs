/*
 * Builds the System.Data tables behind the footing design report: a load table from the floor
 * polygons of a drawing panel, story-by-story seismic and wind lateral load tables kept in the
 * fields m_QuakeTable and m_WindTable, a slab ground-pressure and bar check table, and a check
 * table for footing beams and their vent openings. It also finds the outline polygon.
 * CreateQuakeTable and CreateWindTable must run before AddQuake and AddWind, because those methods
 * clear and refill the field tables from the per-story arrays m_QuakeX, m_QuakeY, m_WindX, m_WindY
 * and m_FloorHeight. The check tables turn demand/capacity ratios into text tagged "(OK)" or
 * "(NG)". Every row gets an F_Order string so callers can sort rows into report order. Failures
 * are rethrown as ApplicationException carrying the original message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms; 
using Microsoft.VisualBasic;

namespace FootingDesigner
{
	/// <summary>
	/// フーチング伏図の計算
	/// </summary>
	public partial class Fd : IDisposable
	{
		/// <summary>
		/// 荷重表(DataTable)を作って返す
		/// </summary>
		/// <param name="dp"></param>
		/// <returns></returns>
		public System.Data.DataTable GetDesignLoadTable( SYRALIO.DrawingPanel dp )
		{
			// Holds the most recently built column so the finally block can dispose it; it is
			// reassigned for each column added.
			System.Data.DataColumn col = null ;
			try {

				// DataTableを作成
				System.Data.DataTable table = new System.Data.DataTable( "DesignLoad" ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Item", typeof( string ) ) ;
				// Item, name, type and order are text columns; the five load-case columns that
				// follow hold floats.
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Name", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Type", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_LongFloor", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_LongStructure", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Quake", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_SnowFloor", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_SnowStructure", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Order", typeof( string ) ) ;
				table.Columns.Add( col ) ;

				// 伏図内のポリゴン
				for ( int i = 0 ; i < dp.Polygons.Count ; i ++ ) { 
					// 床レイヤーか判断
					if ( dp.Polygons[ i ].Layer == LayerEnum.Floor1.ToString() ) {
						// Only polygons on the Floor1 layer contribute, and F_Item is always the
						// fixed label, so every row in the table shares the same item.
						SYRALIO.PolygonObject poly = dp.Polygons[ i ] ; 
						string staff = "1階床" ; 
                        
						// 荷重のキーがある場合
						if ( poly.Info.ContainsKey( "DeadLoadName" ) ) { 
							
							// Only DeadLoadName is checked for presence, so a polygon that has it
							// is expected to carry LiveLoadName as well.
							string deadLoadName = poly.Info[ "DeadLoadName" ].ToString() ; 
							string liveLoadName = poly.Info[ "LiveLoadName" ].ToString() ;
                            
							// A load counts as the "other" kind when its dead-load type contains
							// "その他" or its name lacks "階床". That kind gets order prefix "2"
							// instead of "1", which places it after ordinary floor loads when rows
							// are sorted by F_Order.
							bool isLiveload = GetDeadLoadType( deadLoadName ).Contains( "その他" ) || deadLoadName.IndexOf( "階床" ) == -1 ; 
							// 型番のタイプ
							string orderType = "1" ;
							// その他
							if ( isLiveload == true ) {
								orderType = "2" ; 
							}
							// Dead and live load values are looked up by name. The live load is
							// fetched once for each of the floor, structure and seismic cases.
							float deadLoad = GetDeadLoad( deadLoadName ) ;
							float longFloorLiveLoad = GetLiveLoad( liveLoadName, LiveLoadTypeEnum.Floor ) ;
							float longStructureLiveLoad = GetLiveLoad( liveLoadName, LiveLoadTypeEnum.Structure ) ;
							float shortQuakeLiveLoad = GetLiveLoad( liveLoadName, LiveLoadTypeEnum.Quake ) ;

							// The snow value comes from the class-wide SnowLoad whenever the
							// polygon has a SnowLoadName key; the key's own value is never read.
							float snowLoad = 0f ;
							if ( poly.Info.ContainsKey( "SnowLoadName" ) ) {  
								snowLoad = SnowLoad ;
							}
							// Long-term and short-term snow stay zero unless the build region is
							// the heavy-snow region "多雪区域".
							float longSnowLoad = 0f ; 
							float shortSnowLoad = 0f ; 
							if ( m_BuildRegion == "多雪区域" ) {
								longSnowLoad = LongSnowLoad ; 
								shortSnowLoad = ShortSnowLoad ;  
							}

							// Single quotes are doubled because DataTable.Select uses quoted
							// string literals, so a name A'B becomes 'A''B' and cannot break the
							// filter.
							string expr = "F_Item = '" + staff.Replace( "'", "''" ) + "' AND F_Name = '" + deadLoadName.Replace( "'", "''" ) + "'" ;
							// すでに追加されているか？
							System.Data.DataRow[] rowTmp = table.Select( expr, string.Empty, System.Data.DataViewRowState.CurrentRows ) ; 
							// 追加されていないとき
							if ( rowTmp.Length == 0 ) { 
								#region 荷重の行を追加

								// 行を作る
								System.Data.DataRow newRow =  table.NewRow();
								// Rows are added only for the first polygon with a given dead-load
								// name. Later polygons with the same name are skipped, so F_Order
								// carries the index of that first polygon.
								newRow[ "F_Item" ] = staff ;
								newRow[ "F_Name" ] = deadLoadName ;
								// The dead-load row repeats the same dead load in all five
								// load-case columns.
								newRow[ "F_Type" ] = "固定" ; 
								newRow[ "F_LongFloor" ] = deadLoad ; 
								newRow[ "F_LongStructure" ] = deadLoad ; 
								newRow[ "F_Quake" ] = deadLoad ; 
								newRow[ "F_SnowFloor" ] = deadLoad ; 
								newRow[ "F_SnowStructure" ] = deadLoad ; 
								// F_Order is the kind prefix, then the polygon index padded to two
								// digits, then a row code from 30 to 33. For example, prefix "1"
								// and i = 5 give "10530", "10531", "10532" and "10533" for the
								// dead, live, snow and total rows. An index of 100 or more yields
								// three digits and a longer key.
								newRow[ "F_Order" ] = orderType + i.ToString( "00" ) + "30" ; 
								// 行を追加
								table.Rows.Add( newRow ) ;

								// 行を作る
								newRow =  table.NewRow();
								newRow[ "F_Item" ] = staff ;
								newRow[ "F_Name" ] = deadLoadName ; 
								// In the live-load row, the two snow columns reuse the long-term
								// floor and structure live loads.
								newRow[ "F_Type" ] = "積載" ; 
								newRow[ "F_LongFloor" ] = longFloorLiveLoad ; 
								newRow[ "F_LongStructure" ] = longStructureLiveLoad ; 
								newRow[ "F_Quake" ] = shortQuakeLiveLoad ; 
								newRow[ "F_SnowFloor" ] = longFloorLiveLoad ; 
								newRow[ "F_SnowStructure" ] = longStructureLiveLoad ; 
								newRow[ "F_Order" ] = orderType + i.ToString( "00" ) + "31" ; 
								// 行を追加
								table.Rows.Add( newRow ) ;

								// 行を作る
								newRow =  table.NewRow();
								newRow[ "F_Item" ] = staff ;
								newRow[ "F_Name" ] = deadLoadName ;
								newRow[ "F_Type" ] = "積雪" ; 
								// Outside the heavy-snow region, the long-term and seismic snow
								// cells are zero. The two snow-case columns always receive
								// snowLoad.
								if ( m_BuildRegion != "多雪区域" ) {
									newRow[ "F_LongFloor" ] = 0.0f ; 
									newRow[ "F_LongStructure" ] = 0.0f ; 
									newRow[ "F_Quake" ] = 0.0f ; 
								} else {
									newRow[ "F_LongFloor" ] = longSnowLoad ; 
									newRow[ "F_LongStructure" ] = longSnowLoad ; 
									newRow[ "F_Quake" ] = shortSnowLoad ; 
								}
								newRow[ "F_SnowFloor" ] = snowLoad ; 
								newRow[ "F_SnowStructure" ] = snowLoad ; 
								newRow[ "F_Order" ] = orderType + i.ToString( "00" ) + "32" ; 
								// 行を追加
								table.Rows.Add( newRow ) ;

								// 行を作る
								newRow =  table.NewRow();
								newRow[ "F_Item" ] = staff ;
								newRow[ "F_Name" ] = deadLoadName ;
								newRow[ "F_Type" ] = "合計" ; 
							
								// 各荷重の合計を入れる
								if ( m_BuildRegion != "多雪区域" ) { 
									// The total row sums dead load, the matching live load and, in
									// the heavy-snow region, the matching snow load. For example,
									// dead 600 plus long floor live 1800 gives F_LongFloor 2400,
									// and adding snowLoad 0 gives F_SnowFloor 2400.
									newRow[ "F_LongFloor" ] = deadLoad + longFloorLiveLoad ; 
									newRow[ "F_LongStructure" ] = deadLoad + longStructureLiveLoad ; 
									newRow[ "F_Quake" ] = deadLoad + shortQuakeLiveLoad ; 
								}
								else {
									newRow[ "F_LongFloor" ] = deadLoad + longFloorLiveLoad + longSnowLoad ; 
									newRow[ "F_LongStructure" ] = deadLoad + longStructureLiveLoad + longSnowLoad ; 
									newRow[ "F_Quake" ] = deadLoad + shortQuakeLiveLoad + shortSnowLoad ; 
								}
								newRow[ "F_SnowFloor" ] = deadLoad + longFloorLiveLoad + snowLoad ; 
								newRow[ "F_SnowStructure" ] = deadLoad + longStructureLiveLoad + snowLoad ; 
								newRow[ "F_Order" ] = orderType + i.ToString( "00" ) + "33" ; 
								// 行を追加
								table.Rows.Add( newRow ) ; 
							
								#endregion 
							}
						}
					}
				}
				
				// The table keeps its columns but has no rows when no Floor1 polygon carries a
				// DeadLoadName.
				return table ; 
			}
			catch ( Exception ex ) {
				// Rethrows with the class name and method name appended to the message so the
				// failing step can be found.
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".GetDesignLoadTable)" ) ; 
			}
			finally {
				if ( col != null ) col.Dispose() ; 
			}
		}
		/// <summary>
		/// 地震時短期横荷重
		/// </summary>
		public void CreateQuakeTable()
		{
			// Replaces m_QuakeTable with a new empty table each call; AddQuake depends on this
			// schema having been created first.
			System.Data.DataColumn col = null ;
			try {
				
				// DataTableを作成
				m_QuakeTable = new System.Data.DataTable( "Quake" ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Direction", typeof( string ) ) ;
				m_QuakeTable.Columns.Add( col ) ; 
				// 列を追加
				col = new System.Data.DataColumn( "F_Floor", typeof( int ) ) ;
				m_QuakeTable.Columns.Add( col ) ; 
				// 列を追加
				col = new System.Data.DataColumn( "F_Pe", typeof( float ) ) ;
				m_QuakeTable.Columns.Add( col ) ; 
				// 列を追加
				col = new System.Data.DataColumn( "F_Height", typeof( float ) ) ;
				m_QuakeTable.Columns.Add( col ) ; 
			
			}
			catch ( Exception ex ) {
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".CreateQuakeTable)" ) ; 
			}
			finally {
				if ( col != null ) col.Dispose() ; 
			}
		}
		/// <summary>
		/// 地震時短期横荷重
		/// </summary>
		public void AddQuake() {
			try {
				// Clear removes rows but keeps the columns, so repeated calls rebuild the table
				// instead of appending to it.
				m_QuakeTable.Clear();
			
				// 階数
				int nofstory = m_NofStories ; 
				// R階がある場合
				if ( m_HasPentHouse ) nofstory ++; 
				
				// 各階のX方向、Y方向を求める
				for ( int ii = nofstory ; ii > 0 ; ii -- ) { 
					
					#region X方向

					// 行を作る
					System.Data.DataRow newRow =  m_QuakeTable.NewRow() ; 
					// Stories run from the top down to 1, and each story adds an X row then a Y
					// row. For example, 2 stories plus a penthouse give rows X3, Y3, X2, Y2, X1,
					// Y1. Arrays are read at ii - 1, so m_QuakeX, m_QuakeY and m_FloorHeight need
					// at least nofstory entries.
					newRow[ "F_Direction" ] = "X" ; 
					newRow[ "F_Floor" ] = ii ; 
					newRow[ "F_Pe" ] = m_QuakeX[ ii - 1 ] ; 

					// Stories above the first use their floor height divided by 1000. The first
					// story adds m_FloorLevel and Footing.StandardDepth before dividing, so 2800 +
					// 500 + 300 gives 3.6.
					if ( ii > 1 ) 
						newRow[ "F_Height" ] = m_FloorHeight[ ii - 1 ] / 1000f ;
					else
                        newRow[ "F_Height" ] = ( m_FloorHeight[ ii - 1 ] + m_FloorLevel + Footing.StandardDepth ) / 1000f ; 
                    
					// 行を追加
					m_QuakeTable.Rows.Add( newRow ) ; 

					#endregion

					#region Y方向

					// 行を作る
					newRow =  m_QuakeTable.NewRow() ; 
					newRow[ "F_Direction" ] = "Y" ; 
					newRow[ "F_Floor" ] = ii ; 
					// The Y row reads m_QuakeY with the same index and uses the same height rule
					// as the X row.
					newRow[ "F_Pe" ] = m_QuakeY[ ii - 1 ] ; 

					if ( ii > 1 ) 
						newRow[ "F_Height" ] = m_FloorHeight[ ii - 1 ] / 1000f ;
					else 
                        newRow[ "F_Height" ] = ( m_FloorHeight[ ii - 1 ] + m_FloorLevel + Footing.StandardDepth ) / 1000f ; 
                    
					// 行を追加
					m_QuakeTable.Rows.Add( newRow ) ; 
					#endregion

				}

			}
			catch ( Exception ex ) {
				// No finally block is needed here because this method creates no columns.
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".AddQuake)" ) ; 
			}
		}

		#region 風圧時短期横荷重

		/// <summary>
		/// 風圧時短期横荷重テーブルを作る
		/// </summary>
		public void CreateWindTable()
		{
			// Holds the last column built so the finally block can dispose it.
			System.Data.DataColumn col = null ;
			try {
				
				// DataTableを作成
				m_WindTable = new System.Data.DataTable( "Wind" ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Direction", typeof( string ) ) ;
				m_WindTable.Columns.Add( col ) ; 
				// 列を追加
				col = new System.Data.DataColumn( "F_Floor", typeof( int ) ) ;
				m_WindTable.Columns.Add( col ) ; 
				// 列を追加
				col = new System.Data.DataColumn( "F_Pw", typeof( float ) ) ;
				m_WindTable.Columns.Add( col ) ; 
				// 列を追加
				col = new System.Data.DataColumn( "F_Height", typeof( float ) ) ;
				m_WindTable.Columns.Add( col ) ; 
			
			}
			catch ( Exception ex ) {
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".CreateWindTable)" ) ; 
			}
			finally {
				if ( col != null ) col.Dispose() ; 
			}
		}
		/// <summary>
		/// 風圧時短期横荷重を追加する
		/// </summary>
		public void AddWind() {
			
			try {
				// Clearing first keeps repeated calls from stacking duplicate story rows.
				m_WindTable.Clear();
			
				// 階数
				int nofstory = m_NofStories ; 
				// R階がある場合
				if ( m_HasPentHouse ) nofstory ++; 
				
				// 各階のX方向、Y方向を求める
				for ( int ii = nofstory ; ii > 0 ; ii -- ) { 
					
					#region X方向

					// 行を作る
					System.Data.DataRow newRow =  m_WindTable.NewRow() ; 
					// The same top-down X-then-Y row order as AddQuake, with values from m_WindX
					// and m_WindY at index ii - 1.
					newRow[ "F_Direction" ] = "X" ; 
					newRow[ "F_Floor" ] = ii ; 
					newRow[ "F_Pw" ] = m_WindX[ ii - 1 ] ; 

					// The first story's height includes m_FloorLevel and Footing.StandardDepth;
					// higher stories use only their own floor height, each divided by 1000.
					if ( ii > 1 ) 
						newRow[ "F_Height" ] = m_FloorHeight[ ii - 1 ] / 1000f ; 
					else 
                        newRow[ "F_Height" ] = ( m_FloorHeight[ ii - 1 ] + m_FloorLevel + Footing.StandardDepth ) / 1000f ; 
                    
					// 行を追加
					m_WindTable.Rows.Add( newRow ) ; 

					#endregion

					#region Y方向

					// 行を作る
					newRow =  m_WindTable.NewRow() ; 
					newRow[ "F_Direction" ] = "Y" ; 
					newRow[ "F_Floor" ] = ii ; 
					newRow[ "F_Pw" ] = m_WindY[ ii - 1 ] ; 

					if ( ii > 1 ) 
						newRow[ "F_Height" ] = m_FloorHeight[ ii - 1 ] / 1000f ;
					else 
                        newRow[ "F_Height" ] = ( m_FloorHeight[ ii - 1 ] + m_FloorLevel + Footing.StandardDepth ) / 1000f ; 
                    
					// 行を追加
					m_WindTable.Rows.Add( newRow ) ; 
					#endregion

				}

			}
			catch ( Exception ex ) {
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".AddWind)" ) ; 
			}
		}
		#endregion
		
		/// <summary>
		/// 接地圧力の検討表を返す
		/// </summary>
		/// <param name="lstSlab"></param>
		/// <returns></returns>
		public System.Data.DataTable GetCheckSlabTable( List<Slab> lstSlab ) 
		{
			// Holds the last column built so the finally block can dispose it.
			System.Data.DataColumn col = null ;
			try {
				// DataTableを作成
				System.Data.DataTable table = new System.Data.DataTable( "CheckSlab" ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Area", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn("F_Block", typeof(string));
				table.Columns.Add(col);
                //列を追加
                col = new System.Data.DataColumn("F_Location", typeof(string));
                table.Columns.Add(col);
				// 列を追加
				col = new System.Data.DataColumn( "F_GroundPressure", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_JudgeGroundPressure", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_HBar", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_AtH", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_JudgeH", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_VBar", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_AtV", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_JudgeV", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn("F_Order", typeof(string));
				table.Columns.Add(col);

				// For each slab, one summary row is written, followed by one row per slab block.
				for ( int i = 0 ; i < lstSlab.Count ; i ++ ) {
					
					// Slab
					Slab slab = ( Slab ) lstSlab[ i ] ;

					// 接地圧
					float groundPressure = slab.wl / Footing.SoilCapacity ; 

					// 上端筋の長さ
					float aHl = Footing.GetSlabAt( slab.HBar ) ; 
					
                    // 上端筋の長さ
					float aVl = Footing.GetSlabAt( slab.VBar ) ;

					// 行を作る
					System.Data.DataRow newRow =  table.NewRow();
					// The summary row stores the raw slab.wl, while the judge column shows wl
					// divided by Footing.SoilCapacity. For example, 15 / 20 = 0.750 gives
					// "0.750(OK)"; a ratio of exactly 1 is NG. F_Block and F_Location stay null on
					// summary rows.
					newRow[ "F_Area" ] = "ｽﾗﾌﾞ" + ( i + 1 ).ToString() ; 
					newRow[ "F_GroundPressure" ] = slab.wl ; 
					// A zero SoilCapacity gives an infinite or NaN ratio with float division.
					// Either fails the < 1 test, so the row shows NG rather than throwing.
					if ( groundPressure < 1f )
						newRow[ "F_JudgeGroundPressure" ] = groundPressure.ToString("0.000") + "(OK)" ; 
					else
						newRow[ "F_JudgeGroundPressure" ] = groundPressure.ToString("0.000") + "(NG)" ; 
					newRow[ "F_HBar" ] = slab.HBar ; 
					newRow[ "F_VBar" ] = slab.VBar ;
                    
					// The summary key is the two-digit slab index followed by "00", and block keys
					// use j + 1. Slab i = 2 therefore sorts as "0200" ahead of its blocks "0201"
					// and "0202".
					newRow[ "F_Order" ] = i.ToString( "00" ) + "00";
					table.Rows.Add( newRow ) ; 
					
					// スラブブロック
					for ( int j = 0 ; j < slab.Blocks.Count ; j ++ ) {

						// スラブブロック
						SlabBlock block = ( SlabBlock ) slab.Blocks[ j ] ; 
						
						// 上端筋の比
						float ratioH = block.atH / aHl ; 

						// 下端筋の筋の比
						float ratioV = block.atV / aVl ; 

						// 行を作る
						newRow =  table.NewRow();
						// In block rows, F_HBar and F_VBar hold the bar areas from
						// Footing.GetSlabAt formatted to one decimal, whereas the summary row
						// holds the bar names.
						newRow[ "F_Area" ] = "ｽﾗﾌﾞ" + ( i + 1 ).ToString() ;
						newRow[ "F_Block" ] = "ﾌﾞﾛｯｸ" + ( j + 1 ).ToString();
                        newRow[ "F_Location" ] = block.Location;
						newRow[ "F_HBar" ] = aHl.ToString( "0.0" ) ; 
						newRow[ "F_AtH" ] = block.atH.ToString( "0.0" ) ; 
						// The ratio is the block's atH over the slab's top-bar area, and a ratio
						// below 1 is OK. For example, 2.4 / 3.0 = 0.800 gives OK. A zero area
						// gives infinity or NaN, which shows as NG.
						if ( ratioH < 1f ) newRow[ "F_JudgeH" ] = ratioH.ToString( "0.000" ) + "(OK)" ; 
						else newRow[ "F_JudgeH" ] = ratioH.ToString( "0.000" ) + "(NG)" ;
						newRow[ "F_VBar" ] = aVl.ToString( "0.0" ) ; 
						newRow[ "F_AtV" ] = block.atV.ToString( "0.0" ) ; 
						// The V direction follows the same rule, using atV over aVl.
						if ( ratioV < 1f ) newRow[ "F_JudgeV" ] = ratioV.ToString( "0.000" ) + "(OK)" ; 
						else newRow[ "F_JudgeV" ] = ratioV.ToString( "0.000" ) + "(NG)" ;

						// Blocks are numbered from 01 so they follow the slab's own "00" row.
						newRow[ "F_Order" ] = i.ToString( "00" ) + ( j + 1 ).ToString( "00" );
						table.Rows.Add( newRow ) ; 
					}

				}

				return table ; 
			}
			catch ( Exception ex ) {
				throw new ApplicationException( ex.Message ) ;
			} 
			finally {
				if ( col != null ) col.Dispose() ; 
			}
		}

		/// <summary>
		/// 検討表を返す
		/// </summary>
		/// <param name="lstFootings"></param>
		/// <returns></returns>
		public System.Data.DataTable GetCheckFootingTable( List<Footing> lstFootings ) 
		{
			// Holds the last column built so the finally block can dispose it.
			System.Data.DataColumn col = null ;
			// Collects the vent holes of every footing so they can be sorted and listed together
			// after all footing rows.
			List<VentHole> lstVentHoles = new List<VentHole>() ; 
			try {
				// DataTableを作成
				System.Data.DataTable table = new System.Data.DataTable( "CheckFooting" ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Type", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Location", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Code", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Spec", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_UpperMainBar", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn("F_UpperAt", typeof(float));
				table.Columns.Add(col);
				// 列を追加
				col = new System.Data.DataColumn( "F_UpperAtl", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_UpperAts", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_UpperJudge", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_LowerMainBar", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn("F_LowerAt", typeof(float));
				table.Columns.Add(col);
				// 列を追加
				col = new System.Data.DataColumn( "F_LowerAtl", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_LowerAts", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_LowerJudge", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_Stirrup", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn("F_StirrupAt", typeof(float));
				table.Columns.Add(col);
				// 列を追加
				col = new System.Data.DataColumn( "F_StirrupAtl", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_StirrupAts", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_StirrupJudge", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn("F_EccentricJudge", typeof(string));
				table.Columns.Add(col);
				// 列を追加
				col = new System.Data.DataColumn( "F_BaseBar", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn("F_BaseAt", typeof(float));
				table.Columns.Add(col);
				// 列を追加
				col = new System.Data.DataColumn( "F_BaseAtl", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_BaseAts", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_BaseAtJudge", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn("F_BaseCl", typeof(float));
				table.Columns.Add(col);
				// 列を追加
				col = new System.Data.DataColumn( "F_BaseCll", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_BaseCls", typeof( float ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn( "F_BaseClJudge", typeof( string ) ) ;
				table.Columns.Add( col ) ;
				// 列を追加
				col = new System.Data.DataColumn("F_Shape", typeof(string));
				table.Columns.Add(col);
				// 列を追加
				col = new System.Data.DataColumn("F_Order", typeof(string));
				table.Columns.Add(col);

				// Each footing produces exactly one beam row, in list order.
				for ( int i = 0 ; i < lstFootings.Count ; i ++ ) {

					Footing foot = ( Footing ) lstFootings[ i ] ;

					// 上端筋の比
					float ratioUpperBeamAt = foot.BeamUpperAtl / foot.BeamUpperAt ;
					// Each ratio uses the larger of the long-term and short-term demand over
					// capacity. For example, Atl 3.0, Ats 4.2 and At 5.0 give 4.2 / 5.0 = 0.84.
					// The lower-bar, stirrup, base-bar and base-Cl ratios below follow the same
					// rule.
					if ( foot.BeamUpperAts > foot.BeamUpperAtl ) {
						ratioUpperBeamAt = foot.BeamUpperAts / foot.BeamUpperAt ;
					}

					// 下端筋の比
					float ratioLowerBeamAt = foot.BeamLowerAtl / foot.BeamLowerAt ;
					if ( foot.BeamLowerAts > foot.BeamLowerAtl ) {
						ratioLowerBeamAt = foot.BeamLowerAts / foot.BeamLowerAt ;
					}
					// あばら筋の比
					float ratioStirrupAt = foot.BeamStirrupAtl / foot.BeamStirrupAt ;
					if ( foot.BeamStirrupAts > foot.BeamStirrupAtl ) {
						ratioStirrupAt = foot.BeamStirrupAts / foot.BeamStirrupAt ;
					}
					// 底盤筋の比
					float ratioBaseAt = foot.BaseAtl / foot.BaseAt ;
					if ( foot.BaseAts > foot.BaseAtl ) {
						ratioBaseAt = foot.BaseAts / foot.BaseAt ;
					}
					// 底盤筋向かい比
					float ratioBaseCl = foot.BaseCll / foot.BaseCl ;
					if ( foot.BaseCls > foot.BaseCll ) {
						ratioBaseCl = foot.BaseCls / foot.BaseCl ;
					}
					// The eccentricity ratio stays 0 for footings that are not eccentric.
					float ratioEccentric = 0.0f ;
					if ( foot.IsEccentric == true ) {
						ratioEccentric = foot.EccRatio ; 
					}

					// Span表を使うときは主筋の断面積から比を求める
					if ( UseSpanTable == true ) {
						// With the span table, the upper and lower ratios are replaced by the
						// larger of the long and short main-bar areas over the actual bar areas
						// from Footing.GetAt. For example, long 2.54, short 1.99 and upper 3.87
						// give 2.54 / 3.87 = 0.66.
						float tpUpperAt = Footing.GetAt( foot.UpperMainBar ) ; 
						float tpLowerAt = Footing.GetAt( foot.LowerMainBar ) ; 
						float tpMainBarAtLong = Footing.GetAt( foot.MainBarLong ) ; 
						float tpMainBarAtShort = Footing.GetAt( foot.MainBarShort ) ; 

						if ( tpMainBarAtLong >= tpMainBarAtShort ) {
							ratioUpperBeamAt = tpMainBarAtLong / tpUpperAt ; 
							ratioLowerBeamAt = tpMainBarAtLong / tpLowerAt ; 
						} 
						else {
							ratioUpperBeamAt = tpMainBarAtShort / tpUpperAt ; 
							ratioLowerBeamAt = tpMainBarAtShort / tpLowerAt ; 
						}
					}
					
					// 行を作る
					string tmpUpperBeamCode = "b=" + foot.b.ToString();
					// The spec text is "b=..,D=..". Footings whose own Type is "布基礎" also get
					// ",B=..", for example "b=150,D=600,B=450".
					tmpUpperBeamCode += ",D=" + foot.D.ToString();
					if ( foot.Type == "布基礎" ) tmpUpperBeamCode += ",B=" + foot.B.ToString(); 
					
					System.Data.DataRow newRow =  table.NewRow();
					newRow[ "F_Type" ] = "基礎梁" ; 
					newRow[ "F_Location" ] = foot.LocationAndRange ;
					newRow[ "F_Code" ] = foot.Code ; 
					newRow[ "F_Spec" ] = tmpUpperBeamCode ; 
					newRow[ "F_UpperMainBar" ] = foot.UpperMainBar ; 
					newRow[ "F_UpperAt" ] = foot.BeamUpperAt ; 

					newRow[ "F_UpperAtl" ] = foot.BeamUpperAtl ; 
					newRow[ "F_UpperAts" ] = foot.BeamUpperAts ;
					// In calculation mode, OK needs a ratio strictly below 1. In span-table mode,
					// OK needs a ratio of 1 or less, so a ratio of exactly 1.00 passes only with
					// the span table.
					if ( UseSpanTable == false ) {
						if ( ratioUpperBeamAt < 1f )
							newRow[ "F_UpperJudge" ] = ratioUpperBeamAt.ToString("0.00") + "(OK)" ; 
						else
							newRow[ "F_UpperJudge" ] = ratioUpperBeamAt.ToString("0.00") + "(NG)" ; 
					}
					else {
						if ( ratioUpperBeamAt <= 1f )
							newRow[ "F_UpperJudge" ] = ratioUpperBeamAt.ToString("0.00") + "(OK)" ; 
						else
							newRow[ "F_UpperJudge" ] = ratioUpperBeamAt.ToString("0.00") + "(NG)" ; 
					}
					newRow[ "F_LowerMainBar" ] = foot.LowerMainBar ; 
					newRow[ "F_LowerAt" ] = foot.BeamLowerAt ; 

					newRow[ "F_LowerAtl" ] = foot.BeamLowerAtl ; 
					newRow[ "F_LowerAts" ] = foot.BeamLowerAts ;
					if ( UseSpanTable == false ) {
						if ( ratioLowerBeamAt < 1f )
							newRow[ "F_LowerJudge" ] = ratioLowerBeamAt.ToString("0.00") + "(OK)" ; 
						else
							newRow[ "F_LowerJudge" ] = ratioLowerBeamAt.ToString("0.00") + "(NG)" ; 
					}
					else {
						if ( ratioLowerBeamAt <= 1f )
							newRow[ "F_LowerJudge" ] = ratioLowerBeamAt.ToString("0.00") + "(OK)" ; 
						else
							newRow[ "F_LowerJudge" ] = ratioLowerBeamAt.ToString("0.00") + "(NG)" ; 
					}
					newRow[ "F_Stirrup" ] = foot.Stirrup ; 

					newRow[ "F_StirrupAt" ] = foot.BeamStirrupAt ; 

					newRow[ "F_StirrupAtl" ] = foot.BeamStirrupAtl ; 
					newRow[ "F_StirrupAts" ] = foot.BeamStirrupAts ;
					if ( UseSpanTable == false ) {
						if ( ratioStirrupAt < 1f )
							newRow[ "F_StirrupJudge" ] = ratioStirrupAt.ToString("0.00") + "(OK)" ; 
						else
							newRow[ "F_StirrupJudge" ] = ratioStirrupAt.ToString("0.00") + "(NG)" ;
					}
					else {
						// In span-table mode the stirrup is judged by pitch, taken as the text
						// after the fourth character and compared with Footing.StirrupPitchMax.
						// Text that is not numeric makes Convert.ToSingle throw, and the catch
						// below rethrows it.
						float tpStirrupStep = System.Convert.ToSingle( foot.Stirrup.Substring( 4 ) ) ; 
						if ( tpStirrupStep <= Footing.StirrupPitchMax )
							newRow[ "F_StirrupJudge" ] = "  (OK)" ; 
						else
							newRow[ "F_StirrupJudge" ] = "  (NG)" ;

					}

					// F_EccentricJudge is left null for footings that are not eccentric.
					if ( foot.IsEccentric == true ) {
						if ( ratioEccentric < 1f )
							newRow[ "F_EccentricJudge" ] = ratioEccentric.ToString("0.00") + "(OK)" ; 
						else
							newRow[ "F_EccentricJudge" ] = ratioEccentric.ToString("0.00") + "(NG)" ; 	
					}

					// The base columns depend on the class-wide Footing.FootingType, not on this
					// footing's own Type used for the spec text.
					if ( Footing.FootingType=="布基礎" ) {
						newRow[ "F_BaseBar" ] = foot.BaseBar ; 
						newRow[ "F_BaseAt" ] = foot.BaseAt ; 

						newRow[ "F_BaseAtl" ] = foot.BaseAtl ; 
						newRow[ "F_BaseAts" ] = foot.BaseAts ;
						newRow[ "F_BaseCl" ] = foot.BaseCl ; 
						newRow[ "F_BaseCll" ] = foot.BaseCll ; 
						newRow[ "F_BaseCls" ] = foot.BaseCls ;

						if ( UseSpanTable == false ) {
							// In calculation mode, the base judges are written only when the beam
							// is not rectangular; rectangular beams leave both judge cells null.
							if ( foot.IsRectBeam == false ) {
								if ( ratioBaseAt < 1f )
									newRow[ "F_BaseAtJudge" ] = ratioBaseAt.ToString("0.00") + "(OK)" ; 
								else
									newRow[ "F_BaseAtJudge" ] = ratioBaseAt.ToString("0.00") + "(NG)" ; 

								if ( ratioBaseCl < 1f )
									newRow[ "F_BaseClJudge" ] = ratioBaseCl.ToString( "0.00" ) + "(OK)" ; 
								else
									newRow[ "F_BaseClJudge" ] = ratioBaseCl.ToString( "0.00" ) + "(NG)" ; 
							}
						}
						else {
                            // In span-table mode, BaseParameter[1] is used when numeric and
                            // otherwise counts as 0. It is OK when that value is at least the
                            // number after the fourth character of BaseBar. F_BaseClJudge is not
                            // set in this mode.
                            float tpMainBarAt = 0.0f ; 
							if ( Information.IsNumeric( foot.BaseParameter[ 1 ] ) ) tpMainBarAt = System.Convert.ToSingle( foot.BaseParameter[ 1 ] ) ; 
							if ( tpMainBarAt >= System.Convert.ToSingle( foot.BaseBar.Substring( 4 ) ) )
								newRow[ "F_BaseAtJudge" ] = "  (OK)" ; 
							else
								newRow[ "F_BaseAtJudge" ] = "  (NG)" ;  
						}
					}
					newRow[ "F_Shape" ] = foot.Shape.ToString() ;
					// Footing keys start with "0" and vent keys with "1", each followed by a
					// three-digit index. Footing 7 therefore sorts as "0007", ahead of every vent
					// row such as "1007".
					newRow[ "F_Order" ] = "0" + i.ToString( "000" );

					table.Rows.Add( newRow ) ; 
				}

                // Vent holes are gathered only after all footing rows are written, so their rows
                // always come after the footings.
                for ( int i = 0; i < lstFootings.Count; i++) {
                    
                    Footing foot = (Footing)lstFootings[i];

                    lstVentHoles.AddRange((IEnumerable<VentHole>)foot.VentHoles);
                }

                // VentHoleSortComparer with CompareCode set fixes the vent order, and the loop
                // index then becomes each vent's F_Order number.
                VentHoleSortComparer comparer = new VentHoleSortComparer() ;
                comparer.CompareCode = true;
                lstVentHoles.Sort((IComparer<VentHole>)comparer);
                for (int i = 0; i < lstVentHoles.Count; i++) {

                    VentHole vent = (VentHole)lstVentHoles[i];

                    // 上端筋の比
                    float ratioUpperBeamAt = vent.LineFooting.BeamUpperAtl / vent.LineFooting.BeamUpperAt;
                    if (vent.LineFooting.BeamUpperAts > vent.LineFooting.BeamUpperAtl) {
                        ratioUpperBeamAt = vent.LineFooting.BeamUpperAts / vent.LineFooting.BeamUpperAt;
                    }

                    // 下端筋の比
                    float ratioLowerBeamAt = vent.LineFooting.BeamLowerAtl / vent.LineFooting.BeamLowerAt;
                    if (vent.LineFooting.BeamLowerAts > vent.LineFooting.BeamLowerAtl) {
                        ratioLowerBeamAt = vent.LineFooting.BeamLowerAts / vent.LineFooting.BeamLowerAt;
                    }
                    // あばら筋の比
                    float ratioStirrupAt = vent.LineFooting.BeamStirrupAtl / vent.LineFooting.BeamStirrupAt;
                    if (vent.LineFooting.BeamStirrupAts > vent.LineFooting.BeamStirrupAtl) {
                        ratioStirrupAt = vent.LineFooting.BeamStirrupAts / vent.LineFooting.BeamStirrupAt;
                    }

                    // 行を作る
                    string tmpUpperBeamCode = "b=" + vent.LineFooting.b.ToString();
                    tmpUpperBeamCode += ",D=" + vent.LineFooting.D.ToString();

                    // The vent spec text holds only b and D from the host footing, never B.
                    System.Data.DataRow newRow = table.NewRow();
                    newRow["F_Type"] = "人通口";
                    newRow["F_Location"] = vent.Location;
                    newRow["F_Code"] = vent.Code;
                    newRow["F_Spec"] = tmpUpperBeamCode;
                    newRow["F_UpperMainBar"] = vent.UpperMainBar;
                    newRow["F_UpperAt"] = vent.LineFooting.BeamUpperAt;

                    newRow["F_UpperAtl"] = vent.LineFooting.BeamUpperAtl;
                    newRow["F_UpperAts"] = vent.LineFooting.BeamUpperAts;
                    if ( UseSpanTable == false ) {
                        if (ratioUpperBeamAt < 1f)
                            newRow["F_UpperJudge"] = ratioUpperBeamAt.ToString("0.00") + "(OK)";
                        else
                            newRow["F_UpperJudge"] = ratioUpperBeamAt.ToString("0.00") + "(NG)";
                    }
                    else {
                        if (ratioUpperBeamAt <= 1f)
                            newRow["F_UpperJudge"] = ratioUpperBeamAt.ToString("0.00") + "(OK)";
                        else
                            newRow["F_UpperJudge"] = ratioUpperBeamAt.ToString("0.00") + "(NG)";
                    }

                    newRow["F_LowerMainBar"] = vent.LowerMainBar;
                    newRow["F_LowerAt"] = vent.LineFooting.BeamLowerAt;

                    newRow["F_LowerAtl"] = vent.LineFooting.BeamLowerAtl;
                    newRow["F_LowerAts"] = vent.LineFooting.BeamLowerAts;
                    if ( UseSpanTable == false ) {
                        if (ratioLowerBeamAt < 1f)
                            newRow["F_LowerJudge"] = ratioLowerBeamAt.ToString("0.00") + "(OK)";
                        else
                            newRow["F_LowerJudge"] = ratioLowerBeamAt.ToString("0.00") + "(NG)";
                    }
                    else {
                        if (ratioLowerBeamAt <= 1f)
                            newRow["F_LowerJudge"] = ratioLowerBeamAt.ToString("0.00") + "(OK)";
                        else
                            newRow["F_LowerJudge"] = ratioLowerBeamAt.ToString("0.00") + "(NG)";
                    }
                    newRow["F_Stirrup"] = vent.Stirrup;
                    newRow["F_StirrupAt"] = vent.LineFooting.BeamStirrupAt;

                    newRow["F_StirrupAtl"] = vent.LineFooting.BeamStirrupAtl;
                    newRow["F_StirrupAts"] = vent.LineFooting.BeamStirrupAts;
                    if ( UseSpanTable == false ) {
                        if (ratioStirrupAt < 1f)
                            newRow["F_StirrupJudge"] = ratioStirrupAt.ToString("0.00") + "(OK)";
                        else
                            newRow["F_StirrupJudge"] = ratioStirrupAt.ToString("0.00") + "(NG)";
                    }
                    else {
                        // In span-table mode, the vent stirrup is judged only when its text is
                        // longer than four characters and the remainder is numeric; otherwise
                        // F_StirrupJudge stays null.
                        if ( vent.Stirrup.Length > 4 && Information.IsNumeric( vent.Stirrup.Substring( 4 ) ) ) {
                            float tpStirrupStep = System.Convert.ToSingle( vent.Stirrup.Substring( 4 ) );
                            if (tpStirrupStep <= Footing.StirrupPitchMax)
                                newRow["F_StirrupJudge"] = "  (OK)";
                            else
                                newRow["F_StirrupJudge"] = "  (NG)";
                        }
                    }
                    newRow["F_Shape"] = vent.Shape;
                    // The "1" prefix keeps vent rows after every footing row with its "0" prefix.
                    newRow["F_Order"] = "1" + i.ToString("000");

                    table.Rows.Add(newRow);
                }

				// Returns footing rows followed by vent rows. The base, base-Cl and eccentric
				// cells are null on vent rows.
				return table ; 
			}
			catch ( Exception ex ) {
				// Unlike GetDesignLoadTable, the message is passed on without a method name.
				throw new ApplicationException( ex.Message ) ;
			} 
			finally {
				if ( col != null ) col.Dispose() ; 
			}
		}

		/// <summary>
		/// アウトラインのポリラインを返す
		/// </summary>
		/// <param name="dp"></param>
		/// <returns></returns>
		public SYRALIO.PolygonObject GetOutline( SYRALIO.DrawingPanel dp )
		{
			// Returns the first polygon on the Outline layer in panel order, or null when there is
			// none, so callers must handle null.
			try {

				// ポリゴン
				for ( int i = 0 ; i < dp.Polygons.Count ; i ++ ) {
					
					// ポリゴン
					SYRALIO.PolygonObject poly = dp.Polygons[ i ] ; 

					if ( poly.Layer == LayerEnum.Outline.ToString() ) {
						return poly ; 
					}
				}

				return null ; 
			}
			catch ( Exception ex ) {
				throw new ApplicationException( ex.Message ) ;
			} 
		}
	}
}
