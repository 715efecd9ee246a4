/*
 * Stores and restores the project's information form as a flat XML file of key/value pairs.
 * SaveData turns each control's current text, plus per-floor quake and wind values taken from
 * m_Table, into rows of an "Info" table with string columns F_Key and F_Value, then writes them
 * out in Shift-JIS. LoadData reads such a file back, matches each row's F_Key against a fixed set
 * of literals, and pushes F_Value into the matching control or into the m_QuakeX, m_QuakeY,
 * m_WindX and m_WindY arrays. Rows are applied in file order, and AddRecord runs once after all of
 * them. Both methods rethrow any failure as an ApplicationException tagged with the form name and
 * method.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Xml;

namespace FootingDesigner
{
	public partial class frmInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills the form from the file at fileName. A key that matches none of the literals below
		/// is ignored, and a key that is absent leaves its control or array slot as it was before
		/// the call.
		/// </summary>
		private void LoadData(string fileName)
		{
			System.Data.DataSet ds = null;
			System.Data.DataTable? dt = null;
			System.IO.FileStream? fstr = null;
			XmlTextReader? xr = null;
			try 
			{
				// The DataSet is created empty, so ReadXml infers the tables from the file. Only a
				// table named "Info" is looked up afterwards, so the name given here is not what
				// the file's contents are matched against.
				ds = new System.Data.DataSet("FootingDesigner");
				// FileMode.Open throws if the file does not exist. The catch below turns that into
				// an ApplicationException.
				fstr = new System.IO.FileStream(fileName, FileMode.Open);
				xr = new XmlTextReader(fstr);
				ds.ReadXml(xr);
				// The reader and stream are closed as soon as the data is in memory. The finally
				// block checks ReadState, so this reader is not closed a second time.
				xr.Close();
				fstr.Close();

				// If the file has no Info table, no control is touched and AddRecord is not
				// called.
				if (ds.Tables.Contains("Info"))
				{
					// Rows are handled strictly in the order the file holds them. SaveData writes
					// Structure, BuildSize and FootingType before the keys that depend on them, so
					// when their SelectedIndexChanged handlers run, the later values such as
					// WallHeight or SlabThickness are assigned afterwards.
					for (int i = 0; i < ds.Tables["Info"].Rows.Count; i++)
					{
						System.Data.DataRow dr = ds.Tables["Info"].Rows[i];
						// The first test that matches wins. Convert.ToDateTime reads the text
						// SaveData wrote with the "yyyy/MM/dd" pattern, and Convert.ToBoolean
						// reads the "True"/"False" text written from CheckBox.Checked. A value
						// that cannot be converted throws, which aborts the whole load through the
						// catch block.
						if (dr["F_Key"].ToString() == "Date") this.dtpDate.Value = Convert.ToDateTime(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "JobTitle") this.txtJobTitle.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Client") this.txtClient.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "BuildAddress") this.txtBuildAddress.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Company") this.txtCompany.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Office") this.txtOffice.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Staff") this.txtStaff.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Architect") this.txtArchitect.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Title") this.txtTitle.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "X") this.txtX.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Y") this.txtY.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "GridPitch") this.cboGridPitch.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Memo") this.txtMemo.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Construction") this.txtConstruction.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Structure") { this.cboStructure.Text = dr["F_Value"].ToString(); this.cboStructure_SelectedIndexChanged(this, EventArgs.Empty); }
						else if (dr["F_Key"].ToString() == "BuildSize") { this.cboBuildSize.Text = dr["F_Value"].ToString(); this.cboBuildSize_SelectedIndexChanged(this, EventArgs.Empty); }
						else if (dr["F_Key"].ToString() == "HasPentHouse") this.chkHasPentHouse.Checked = Convert.ToBoolean(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "BuildRegion") this.cboBuildRegion.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "FireProof") this.cboFireProof.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "QuakeZoneCoef") this.cboQuakeZoneCoef.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Roughness") this.cboRoughness.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "WindSpeed") this.cboWindSpeed.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "MaxHeight") this.txtMaxHeight.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "EaveHeight") this.txtEaveHeight.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "FloorHeight5") this.txtFloorHeight5.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "FloorHeight4") this.txtFloorHeight4.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "FloorHeight3") this.txtFloorHeight3.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "FloorHeight2") this.txtFloorHeight2.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "FloorHeight1") this.txtFloorHeight1.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "FloorLevel") this.txtFloorLevel.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "TotalArea") this.txtTotalArea.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "WallHeight") this.txtWallHeight.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "Inflection") this.txtInflection.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "SnowSpec") this.cboSnowSpec.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "BuildSpec") this.cboBuildSpec.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "SoilType") this.cboSoilType.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "FootingType") { this.cboFootingType.Text = dr["F_Value"].ToString(); this.cboFootingType_SelectedIndexChanged(this, EventArgs.Empty); }
						else if (dr["F_Key"].ToString() == "SoilCapacity") this.txtSoilCapacity.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "FootingHeight") this.txtFootingHeight.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "FootingDepth") this.txtFootingDepth.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "SlabLevel") this.txtSlabLevel.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "SlabThickness") this.txtSlabThickness.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "BaseThickness") this.txtBaseThickness.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "HasStirrupHook") this.chkHasStirrupHook.Checked = Convert.ToBoolean(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "Fc") this.txtFc.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "ftlSmall") this.txtFtlSmall.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "ftsSmall") this.txtFtsSmall.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "ftlLarge") this.txtFtlLarge.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "ftsLarge") this.txtFtsLarge.Text = dr["F_Value"].ToString();
						else if (dr["F_Key"].ToString() == "QuakeX1") m_QuakeX[0] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "QuakeX2") m_QuakeX[1] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "QuakeX3") m_QuakeX[2] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "QuakeX4") m_QuakeX[3] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "QuakeY1") m_QuakeY[0] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "QuakeY2") m_QuakeY[1] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "QuakeY3") m_QuakeY[2] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "QuakeY4") m_QuakeY[3] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "WindX1") m_WindX[0] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "WindX2") m_WindX[1] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "WindX3") m_WindX[2] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "WindX4") m_WindX[3] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "WindY1") m_WindY[0] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "WindY2") m_WindY[1] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "WindY3") m_WindY[2] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "WindY4") m_WindY[3] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "QuakeX5") m_QuakeX[4] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "QuakeY5") m_QuakeY[4] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "WindX5") m_WindX[4] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "WindY5") m_WindY[4] = Convert.ToSingle(dr["F_Value"]);
						else if (dr["F_Key"].ToString() == "Policy" || dr["F_Key"].ToString() == "Polycy") this.txtPolicy.Text = dr["F_Value"].ToString();
					}
					// Runs only after every row has been applied, so it is called with the
					// controls and the four arrays already filled. Keys numbered 1 to 5 go to
					// array indices 0 to 4, for example QuakeY3 goes to m_QuakeY[2].
					this.AddRecord();
				}

			} 
			catch(Exception ex)
			{
				// Wraps any error so its message names where it came from. For example, a missing
				// file on a form whose Name is "frmInfo" gives the original message followed by
				// "(frmInfo.LoadData)".
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".LoadData)");
			}
			finally
			{
				if (ds != null) ds.Dispose();
				if (dt != null) dt.Dispose();
				// The reader is closed here only when an exception skipped the close inside the
				// try block.
				if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
				if (fstr != null) fstr.Close();
			}
		}
		/// <summary>
		/// Writes the form's state to fileName as an Info table of key/value string rows, in the
		/// same key names that LoadData recognises.
		/// </summary>
		private void SaveData(string fileName)
		{
			System.Data.DataSet? ds = null;
			System.Data.DataTable? dt = null;
			System.Data.DataColumn? dc = null;
			System.Data.DataRow? dr = null;
			System.IO.FileStream? fstr = null;
			XmlTextWriter? xw = null;

			try 
			{
				// The DataSet name becomes the root element of the written XML. LoadData does not
				// depend on it, because it finds the data by table name only.
				ds = new System.Data.DataSet("Shc");

				//DataTable作成
				dt = new System.Data.DataTable("Info");
				// Both columns are strings, so every value, including dates, booleans and numbers,
				// is stored as text and converted back by LoadData.
				dc = new System.Data.DataColumn("F_Key", typeof(System.String));
				dt.Columns.Add(dc);
				dc = new System.Data.DataColumn("F_Value", typeof(System.String));
				dt.Columns.Add(dc);

				// Each key follows the same three steps: NewRow creates a row with this table's
				// schema, both cells are set, and Rows.Add attaches it. A row that is never added
				// would not be written.
				dr = dt.NewRow();
				dr["F_Key"] = "Date";
				// The '/' in a custom format string is the current culture's date separator, so
				// the exact text depends on the culture that is active when the file is saved.
				dr["F_Value"] = this.dtpDate.Value.ToString("yyyy/MM/dd");
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "JobTitle";
				dr["F_Value"] = this.txtJobTitle.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Client";
				dr["F_Value"] = this.txtClient.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "BuildAddress";
				dr["F_Value"] = this.txtBuildAddress.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Company";
				dr["F_Value"] = this.txtCompany.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Office";
				dr["F_Value"] = this.txtOffice.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Staff";
				dr["F_Value"] = this.txtStaff.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Architect";
				dr["F_Value"] = this.txtArchitect.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Title";
				dr["F_Value"] = this.txtTitle.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "X";
				dr["F_Value"] = this.txtX.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Y";
				dr["F_Value"] = this.txtY.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "GridPitch";
				dr["F_Value"] = this.cboGridPitch.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Memo";
				dr["F_Value"] = this.txtMemo.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Construction";
				dr["F_Value"] = this.txtConstruction.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Structure";
				dr["F_Value"] = this.cboStructure.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "BuildSize";
				dr["F_Value"] = this.cboBuildSize.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "HasPentHouse";
				// bool.ToString gives "True" or "False", which Convert.ToBoolean in LoadData
				// accepts.
				dr["F_Value"] = this.chkHasPentHouse.Checked.ToString();
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "BuildRegion";
				dr["F_Value"] = this.cboBuildRegion.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "FireProof";
				dr["F_Value"] = this.cboFireProof.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "QuakeZoneCoef";
				dr["F_Value"] = this.cboQuakeZoneCoef.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Roughness";
				dr["F_Value"] = this.cboRoughness.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "WindSpeed";
				dr["F_Value"] = this.cboWindSpeed.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "MaxHeight";
				dr["F_Value"] = this.txtMaxHeight.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "EaveHeight";
				dr["F_Value"] = this.txtEaveHeight.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "FloorHeight5";
				dr["F_Value"] = this.txtFloorHeight5.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "FloorHeight4";
				dr["F_Value"] = this.txtFloorHeight4.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "FloorHeight3";
				dr["F_Value"] = this.txtFloorHeight3.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "FloorHeight2";
				dr["F_Value"] = this.txtFloorHeight2.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "FloorHeight1";
				dr["F_Value"] = this.txtFloorHeight1.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "FloorLevel";
				dr["F_Value"] = this.txtFloorLevel.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "TotalArea";
				dr["F_Value"] = this.txtTotalArea.Text;
				dt.Rows.Add(dr);
				// WallHeight and Inflection are saved only when cboStructure.Text equals this
				// literal. SnowSpec and BuildSpec are saved only when it equals the second
				// literal. For any other structure, none of the four keys is written, and on load
				// those controls keep whatever values they had.
				if (this.cboStructure.Text == "壁構造")
				{
					dr = dt.NewRow();
					dr["F_Key"] = "WallHeight";
					dr["F_Value"] = this.txtWallHeight.Text;
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "Inflection";
					dr["F_Value"] = this.txtInflection.Text;
					dt.Rows.Add(dr);
				}
				else if (this.cboStructure.Text == "ｽﾊﾟﾝ表使用")
				{
					dr = dt.NewRow();
					dr["F_Key"] = "SnowSpec";
					dr["F_Value"] = this.cboSnowSpec.Text;
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "BuildSpec";
					dr["F_Value"] = this.cboBuildSpec.Text;
					dt.Rows.Add(dr);
				}
				dr = dt.NewRow();
				dr["F_Key"] = "SoilType";
				dr["F_Value"] = this.cboSoilType.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "FootingType";
				dr["F_Value"] = this.cboFootingType.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "SoilCapacity";
				dr["F_Value"] = this.txtSoilCapacity.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "FootingHeight";
				dr["F_Value"] = this.txtFootingHeight.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "FootingDepth";
				dr["F_Value"] = this.txtFootingDepth.Text;
				dt.Rows.Add(dr);
				// Exactly one branch runs. Either SlabLevel and SlabThickness are written, or only
				// BaseThickness is written, depending on whether cboFootingType.Text equals this
				// literal.
				if (this.cboFootingType.Text == "べた基礎")
				{
					dr = dt.NewRow();
					dr["F_Key"] = "SlabLevel";
					dr["F_Value"] = this.txtSlabLevel.Text;
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "SlabThickness";
					dr["F_Value"] = this.txtSlabThickness.Text;
					dt.Rows.Add(dr);
				}
				else
				{
					dr = dt.NewRow();
					dr["F_Key"] = "BaseThickness";
					dr["F_Value"] = this.txtBaseThickness.Text;
					dt.Rows.Add(dr);
				}
				dr = dt.NewRow();
				dr["F_Key"] = "HasStirrupHook";
				dr["F_Value"] = this.chkHasStirrupHook.Checked.ToString();
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "Fc";
				dr["F_Value"] = this.txtFc.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "ftlSmall";
				dr["F_Value"] = this.txtFtlSmall.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "ftsSmall";
				dr["F_Value"] = this.txtFtsSmall.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "ftlLarge";
				dr["F_Value"] = this.txtFtlLarge.Text;
				dt.Rows.Add(dr);
				dr = dt.NewRow();
				dr["F_Key"] = "ftsLarge";
				dr["F_Value"] = this.txtFtsLarge.Text;
				dt.Rows.Add(dr);
				// Selects the current rows of m_Table whose F_Floor equals '1'. Only the first
				// match is used. If there is no match, none of the four floor-1 keys is written,
				// and LoadData then leaves index 0 of each array unchanged.
				DataRow[] dr2 = m_Table.Select("F_Floor = '1'", String.Empty, DataViewRowState.CurrentRows);
				if (dr2.Length != 0)
				{
					dr = dt.NewRow();
					dr["F_Key"] = "QuakeX1";
					dr["F_Value"] = dr2[0]["F_QuakeX"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "QuakeY1";
					dr["F_Value"] = dr2[0]["F_QuakeY"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "WindX1";
					dr["F_Value"] = dr2[0]["F_WindX"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "WindY1";
					dr["F_Value"] = dr2[0]["F_WindY"].ToString();
					dt.Rows.Add(dr);
				}
				// Same pattern as floor 1, for F_Floor '2'. The keys suffixed 2 map to array index
				// 1 on load.
				dr2 = m_Table.Select("F_Floor = '2'", String.Empty, DataViewRowState.CurrentRows);
				if (dr2.Length != 0)
				{
					dr = dt.NewRow();
					dr["F_Key"] = "QuakeX2";
					dr["F_Value"] = dr2[0]["F_QuakeX"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "QuakeY2";
					dr["F_Value"] = dr2[0]["F_QuakeY"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "WindX2";
					dr["F_Value"] = dr2[0]["F_WindX"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "WindY2";
					dr["F_Value"] = dr2[0]["F_WindY"].ToString();
					dt.Rows.Add(dr);
				}
				// Same pattern for F_Floor '3'. These keys end up at array index 2 on load.
				dr2 = m_Table.Select("F_Floor = '3'", String.Empty, DataViewRowState.CurrentRows);
				if (dr2.Length != 0)
				{
					dr = dt.NewRow();
					dr["F_Key"] = "QuakeX3";
					dr["F_Value"] = dr2[0]["F_QuakeX"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "QuakeY3";
					dr["F_Value"] = dr2[0]["F_QuakeY"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "WindX3";
					dr["F_Value"] = dr2[0]["F_WindX"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "WindY3";
					dr["F_Value"] = dr2[0]["F_WindY"].ToString();
					dt.Rows.Add(dr);
				}
				// Same pattern for F_Floor '4'. These keys end up at array index 3 on load.
				dr2 = m_Table.Select("F_Floor = '4'", String.Empty, DataViewRowState.CurrentRows);
				if (dr2.Length != 0)
				{
					dr = dt.NewRow();
					dr["F_Key"] = "QuakeX4";
					dr["F_Value"] = dr2[0]["F_QuakeX"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "QuakeY4";
					dr["F_Value"] = dr2[0]["F_QuakeY"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "WindX4";
					dr["F_Value"] = dr2[0]["F_WindX"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "WindY4";
					dr["F_Value"] = dr2[0]["F_WindY"].ToString();
					dt.Rows.Add(dr);
				}
				// Floor 5 is written with the same four keys, and LoadData reads floors 1 to 5
				// into array indices 0 to 4.
				dr2 = m_Table.Select("F_Floor = '5'", String.Empty, DataViewRowState.CurrentRows);
				if (dr2.Length != 0)
				{
					dr = dt.NewRow();
					dr["F_Key"] = "QuakeX5";
					dr["F_Value"] = dr2[0]["F_QuakeX"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "QuakeY5";
					dr["F_Value"] = dr2[0]["F_QuakeY"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "WindX5";
					dr["F_Value"] = dr2[0]["F_WindX"].ToString();
					dt.Rows.Add(dr);
					dr = dt.NewRow();
					dr["F_Key"] = "WindY5";
					dr["F_Value"] = dr2[0]["F_WindY"].ToString();
					dt.Rows.Add(dr);
				}
				// Written under the key "Polycy". LoadData accepts both "Policy" and "Polycy", so
				// files using either spelling fill txtPolicy.
				dr = dt.NewRow();
				dr["F_Key"] = "Polycy";
				dr["F_Value"] = this.txtPolicy.Text;
				dt.Rows.Add(dr);

				// The table is attached only after all rows exist. Without this step, WriteXml
				// would emit just the DataSet root element with no Info rows.
				ds.Tables.Add(dt);
				// FileMode.Create replaces an existing file. The file is truncated before anything
				// is written, so an error from this point on can leave it empty or partly written.
				fstr = new FileStream(fileName, FileMode.Create);
				// The XML declaration written by WriteStartDocument names this encoding, so a
				// reader decodes the Japanese literals in the saved values correctly. Indented
				// formatting places each Info row on its own lines.
				xw = new XmlTextWriter(fstr, System.Text.Encoding.GetEncoding("Shift-JIS"));
				xw.Formatting = System.Xml.Formatting.Indented;
				xw.WriteStartDocument();
				// The DataSet writes one Info element per row, each containing an F_Key and an
				// F_Value child element. LoadData's ReadXml infers the same two-column table from
				// this layout.
				ds.WriteXml(xw);
				xw.Close();
				fstr.Close();

			} 
			catch(Exception ex)
			{
				// Same wrapping as in LoadData. The original message is kept, and the form name
				// with ".SaveData" is appended in parentheses.
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".SaveData)");
			}
			finally
			{
				if (ds != null) ds.Dispose();
				if (dt != null) dt.Dispose();
				if (dc != null) dc.Dispose();
				// The writer is closed here only if an exception stopped the try block before its
				// own Close call ran.
				if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
				if (fstr != null) fstr.Close();
			}
		}
	}
}
