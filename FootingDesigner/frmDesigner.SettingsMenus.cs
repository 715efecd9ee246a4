/*
 * Handles the designer form's settings menu commands. Most of them open a modal dialog, copy the
 * current values into it, and apply the edited values only when the dialog's Cancel flag is false.
 * The job-information command round-trips settings through dp.JobInfo as a key/value store,
 * falling back to defaults from m_Fd, Footing and Slab for absent keys. On acceptance it writes
 * the results back to JobInfo, m_Fd, Footing and Slab, in that order. The configuration and
 * parameter commands save through m_Fd's write methods, and the licence command updates
 * Fd.ExpirationDate and the remaining-days label. The dialog handlers report any exception in a
 * warning box and dispose the dialog in finally.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SYRALIO;
namespace FootingDesigner {
    public partial class frmDesigner : Form {

        /// <summary>
        /// Fills the job-information dialog from dp.JobInfo, then on acceptance pushes the edited
        /// values into JobInfo, m_Fd, Footing and Slab, and refreshes the dependent quake, wind and
        /// location state.
        /// </summary>
        private void mnuInfo_Click(object sender, EventArgs e) {
            // Declared outside try so finally can dispose it even when construction or one of the
            // value conversions below throws.
            frmInfo f = null;
            try {
                this.Cursor = Cursors.WaitCursor;

                f = new frmInfo(m_Fd);

                // Every read follows one pattern: a key present in dp.JobInfo wins, otherwise a
                // default from m_Fd, Footing or Slab is used, and keys with no fallback leave the
                // dialog's own value. A malformed stored number or date throws in Convert, the
                // catch reports it, and the dialog is never shown.
                if (dp.JobInfo.ContainsKey("CreationDate")) f.CreationDate = Convert.ToDateTime(dp.JobInfo["CreationDate"]);
                else f.CreationDate = DateTime.Today;

                // JobTitle, Client and BuildAddress have no fallback, so on a job without these
                // keys the dialog keeps whatever it starts with.
                if (dp.JobInfo.ContainsKey("JobTitle")) f.JobTitle = dp.JobInfo["JobTitle"].ToString();
                if (dp.JobInfo.ContainsKey("Client")) f.Client = dp.JobInfo["Client"].ToString();
                if (dp.JobInfo.ContainsKey("BuildAddress")) f.BuildAddress = dp.JobInfo["BuildAddress"].ToString();

                // Company, office, staff and architect fall back to the user's identity held in
                // m_Fd, which the configuration handler below edits, so a new job starts with the
                // user's own details.
                if (dp.JobInfo.ContainsKey("Company")) f.Company = dp.JobInfo["Company"].ToString();
                else f.Company = m_Fd.MyCompanyName;

                if (dp.JobInfo.ContainsKey("Office")) f.Office = dp.JobInfo["Office"].ToString();
                else f.Office = m_Fd.MyOfficeInfo;

                if (dp.JobInfo.ContainsKey("Staff")) f.Staff = dp.JobInfo["Staff"].ToString();
                else f.Staff = m_Fd.MyName;

                if (dp.JobInfo.ContainsKey("Architect")) f.Architect = dp.JobInfo["Architect"].ToString();
                else f.Architect = m_Fd.MyArchitectInfo;

                if (dp.JobInfo.ContainsKey("Title")) f.Title = dp.JobInfo["Title"].ToString();
                // Both axes must be stored; if only one key exists, neither is applied.
                if (dp.JobInfo.ContainsKey("DrawingAreaX") && dp.JobInfo.ContainsKey("DrawingAreaY")) {
                    float cx = Convert.ToSingle(dp.JobInfo["DrawingAreaX"]);
                    float cy = Convert.ToSingle(dp.JobInfo["DrawingAreaY"]);
                    f.DrawingArea = new SizeF(cx, cy);
                }
                if (dp.JobInfo.ContainsKey("GridPitch")) f.GridPitch = Convert.ToSingle(dp.JobInfo["GridPitch"]);
                if (dp.JobInfo.ContainsKey("Memo")) f.Memo = dp.JobInfo["Memo"].ToString();

                if (dp.JobInfo.ContainsKey("Construction")) f.Construction = dp.JobInfo["Construction"].ToString();
                if (dp.JobInfo.ContainsKey("Structure")) f.Structure = dp.JobInfo["Structure"].ToString();
                if (dp.JobInfo.ContainsKey("BuildSize")) f.BuildSize = dp.JobInfo["BuildSize"].ToString();
                // HasPentHouse is a presence flag: the key's existence means true whatever its
                // value, matching the save branch that removes the key when false.
                f.HasPentHouse = dp.JobInfo.ContainsKey("HasPentHouse");
                if (dp.JobInfo.ContainsKey("BuildRegion")) f.BuildRegion = dp.JobInfo["BuildRegion"].ToString();
                else f.BuildRegion = m_Fd.BuildRegion;
                if (dp.JobInfo.ContainsKey("FireProof")) f.FireProof = dp.JobInfo["FireProof"].ToString();
                else f.FireProof = m_Fd.FireProof;
                if (dp.JobInfo.ContainsKey("QuakeZoneCoef")) f.QuakeZoneCoef = Convert.ToSingle(dp.JobInfo["QuakeZoneCoef"]);
                else f.QuakeZoneCoef = m_Fd.QuakeZoneCoef;
                if (dp.JobInfo.ContainsKey("Roughness")) f.Roughness = dp.JobInfo["Roughness"].ToString();
                else f.Roughness = m_Fd.Roughness;
                if (dp.JobInfo.ContainsKey("WindSpeed")) f.WindSpeed = Convert.ToSingle(dp.JobInfo["WindSpeed"]);
                else f.WindSpeed = m_Fd.WindSpeed;
                if (dp.JobInfo.ContainsKey("MaxHeight")) f.MaxHeight = Convert.ToSingle(dp.JobInfo["MaxHeight"]);
                if (dp.JobInfo.ContainsKey("EaveHeight")) f.EaveHeight = Convert.ToSingle(dp.JobInfo["EaveHeight"]);
                // Floor heights are kept as one text value split on '|'. For example, "2.8|2.7"
                // gives {2.8f, 2.7f}, while an empty segment makes Convert.ToSingle throw.
                if (dp.JobInfo.ContainsKey("FloorHeight")) {
                    var tmp = dp.JobInfo["FloorHeight"].ToString().Split('|');
                    var heights = new float[tmp.Length];
                    for(int i = 0; i < tmp.Length; i++) {
                        heights[i] = Convert.ToSingle(tmp[i]);
                    }
                    f.FloorHeight = heights;
                }
                if (dp.JobInfo.ContainsKey("FloorLevel")) f.FloorLevel = Convert.ToSingle(dp.JobInfo["FloorLevel"]);
                if (dp.JobInfo.ContainsKey("TotalArea")) f.TotalArea = Convert.ToSingle(dp.JobInfo["TotalArea"]);
                // Structure was loaded just above, so this test sees the stored value or the
                // dialog's own. Wall fields are read only for the "壁構造" literal, and the SnowSpec
                // and BuildSpec fields only for the "ｽﾊﾟﾝ表使用" literal.
                if(f.Structure == "壁構造") {
                    if (dp.JobInfo.ContainsKey("WallHeight")) f.WallHeight = Convert.ToSingle(dp.JobInfo["WallHeight"]);
                    if (dp.JobInfo.ContainsKey("Inflection")) f.Inflection = Convert.ToSingle(dp.JobInfo["Inflection"]);
                }
                else if (f.Structure == "ｽﾊﾟﾝ表使用") {
                    if (dp.JobInfo.ContainsKey("SnowSpec")) f.SnowSpec = dp.JobInfo["SnowSpec"].ToString();
                    if (dp.JobInfo.ContainsKey("BuildSpec")) f.BuildSpec = dp.JobInfo["BuildSpec"].ToString();
                } 
                // Soil and footing fields fall back to Footing rather than m_Fd.
                if (dp.JobInfo.ContainsKey("SoilType")) f.SoilType = dp.JobInfo["SoilType"].ToString();
                else f.SoilType = Footing.SoilType;
                if (dp.JobInfo.ContainsKey("FootingType")) f.FootingType = dp.JobInfo["FootingType"].ToString();
                else f.FootingType = Footing.FootingType;
                if (dp.JobInfo.ContainsKey("SoilCapacity")) f.SoilCapacity = Convert.ToSingle(dp.JobInfo["SoilCapacity"]);
                else f.SoilCapacity = Footing.SoilCapacity;
                if (dp.JobInfo.ContainsKey("FootingHeight")) f.FootingHeight = Convert.ToSingle(dp.JobInfo["FootingHeight"]);
                else f.FootingHeight = Footing.StandardHeight;
                if (dp.JobInfo.ContainsKey("FootingDepth")) f.FootingDepth = Convert.ToSingle(dp.JobInfo["FootingDepth"]);
                else f.FootingDepth = Footing.StandardDepth;
                // FootingType, set just above, selects which thickness fields load: slab level and
                // thickness for the "べた基礎" literal, base thickness for anything else.
                if (f.FootingType == "べた基礎") {
                    if (dp.JobInfo.ContainsKey("SlabLevel")) f.SlabLevel = Convert.ToSingle(dp.JobInfo["SlabLevel"]);
                    else f.SlabLevel = Slab.StandardLevel;
                    if (dp.JobInfo.ContainsKey("SlabThickness")) f.SlabThickness = Convert.ToSingle(dp.JobInfo["SlabThickness"]);
                    else f.SlabThickness = Slab.StandardThickness;
                }
                else {
                    if (dp.JobInfo.ContainsKey("BaseThickness")) f.BaseThickness = Convert.ToSingle(dp.JobInfo["BaseThickness"]);
                    else f.BaseThickness = Footing.StandardBaseThickness;
                }
                // When the key is absent, the Footing default is applied only while m_FileName is
                // empty, so a saved job without the key keeps the dialog's own value.
                if(dp.JobInfo.ContainsKey("HasStirrupHook")) f.HasStirrupHook = true;
                else {
                    if (m_FileName == string.Empty) f.HasStirrupHook = Footing.HasStirrupHook;
                }
                // HasBaseBarHook has no fallback: an absent key leaves the dialog's own value.
                if (dp.JobInfo.ContainsKey("HasBaseBarHook")) f.HasBaseBarHook = true;
                if (dp.JobInfo.ContainsKey("Fc")) f.Fc = Convert.ToSingle(dp.JobInfo["Fc"]);
                else f.Fc = Footing.Fc;
                // 固定
                f.ftlSmall = Footing.ftlSmall;
                f.ftsSmall = Footing.ftsSmall;
                f.ftlLarge = Footing.ftlLarge;
                f.ftsLarge = Footing.ftsLarge;
                // 地震力、風圧力
                if (dp.JobInfo.ContainsKey("WindX")) {
                    // Wind and quake arrays use the same '|'-separated form as FloorHeight, and
                    // each is set only when its key exists.
                    var tmp = dp.JobInfo["WindX"].ToString().Split('|');
                    float[] items = new float[tmp.Length];
                    for (int i = 0; i < tmp.Length; i++) items[i] = Convert.ToSingle(tmp[i]);
                    f.WindX = items;

                }
                if (dp.JobInfo.ContainsKey("WindY")) {
                    var tmp = dp.JobInfo["WindY"].ToString().Split('|');
                    float[] items = new float[tmp.Length];
                    for (int i = 0; i < tmp.Length; i++) items[i] = Convert.ToSingle(tmp[i]);
                    f.WindY = items;
                }
                if (dp.JobInfo.ContainsKey("QuakeX")) {
                    var tmp = dp.JobInfo["QuakeX"].ToString().Split('|');
                    float[] items = new float[tmp.Length];
                    for (int i = 0; i < tmp.Length; i++) items[i] = Convert.ToSingle(tmp[i]);
                    f.QuakeX = items;
                }
                if (dp.JobInfo.ContainsKey("QuakeY")) {
                    var tmp = dp.JobInfo["QuakeY"].ToString().Split('|');
                    float[] items = new float[tmp.Length];
                    for (int i = 0; i < tmp.Length; i++) items[i] = Convert.ToSingle(tmp[i]);
                    f.QuakeY = items;
                }
                if (dp.JobInfo.ContainsKey("Policy")) f.Policy = dp.JobInfo["Policy"].ToString();

                // Aligns the dialog's right edge with dp's right edge and its top with dp's top,
                // converted from this form's client coordinates to screen coordinates.
                f.Location=this.PointToScreen(new Point(dp.Left + dp.Width - f.Width, dp.Top));
                f.ShowDialog();
                // All writes below happen only on acceptance; a cancelled dialog leaves JobInfo,
                // m_Fd, Footing and Slab untouched.
                if (f.Cancel == false) {
                    // In a .NET custom format, '/' is the current culture's date separator, and
                    // Convert.ToDateTime at the top parses the text back under that same culture.
                    dp.JobInfo.Set("CreationDate", f.CreationDate.ToString("yyyy/MM/dd"));
                    dp.JobInfo.Set("JobTitle", f.JobTitle);
                    dp.JobInfo.Set("Client", f.Client);
                    dp.JobInfo.Set("BuildAddress", f.BuildAddress);
                    dp.JobInfo.Set("Company", f.Company);
                    dp.JobInfo.Set("Office", f.Office);
                    dp.JobInfo.Set("Staff", f.Staff);
                    dp.JobInfo.Set("Architect", f.Architect);
                    dp.JobInfo.Set("Title", f.Title);

                    // The drawing-area axes are stored as text via ToString, while most other
                    // numbers are handed to Set as floats.
                    dp.JobInfo.Set("DrawingAreaX", f.DrawingArea.Width.ToString());
                    dp.JobInfo.Set("DrawingAreaY", f.DrawingArea.Height.ToString());
                    dp.JobInfo.Set("GridPitch", f.GridPitch);
                    // An empty memo removes the key instead of storing an empty string, so the
                    // next open keeps the dialog's own memo.
                    if (f.Memo != string.Empty) dp.JobInfo.Set("Memo", f.Memo);
                    else dp.JobInfo.Remove("Memo");
                    dp.JobInfo.Set("Construction", f.Construction);
                    dp.JobInfo.Set("Structure", f.Structure);
                    dp.JobInfo.Set("BuildSize", f.BuildSize);
                    // Flags are saved by presence: true sets the key, false removes it, matching
                    // the ContainsKey reads above.
                    if (f.HasPentHouse == true) dp.JobInfo.Set("HasPentHouse", true);
                    else dp.JobInfo.Remove("HasPentHouse");
                    dp.JobInfo.Set("BuildRegion", f.BuildRegion);
                    dp.JobInfo.Set("FireProof", f.FireProof);
                    dp.JobInfo.Set("QuakeZoneCoef", f.QuakeZoneCoef);
                    dp.JobInfo.Set("Roughness", f.Roughness);
                    dp.JobInfo.Set("WindSpeed", f.WindSpeed);
                    dp.JobInfo.Set("MaxHeight", f.MaxHeight);
                    dp.JobInfo.Set("EaveHeight", f.EaveHeight);
                    dp.JobInfo.Set("FloorHeight", Fd.GetStringFromFloatArray(f.FloorHeight));
                    dp.JobInfo.Set("FloorLevel", f.FloorLevel);
                    dp.JobInfo.Set("TotalArea", f.TotalArea);
                    // Keys of the structure and footing modes not chosen are removed, so JobInfo
                    // holds only the current mode's fields and the mode-dependent reads above find
                    // no stale values.
                    if (f.Structure == "壁構造") {
                        dp.JobInfo.Set("WallHeight", f.WallHeight);
                        dp.JobInfo.Set("Inflection", f.Inflection);
                    }
                    else {
                        dp.JobInfo.Remove("WallHeight");
                        dp.JobInfo.Remove("Inflection");
                    }
                    if (f.Structure == "ｽﾊﾟﾝ表使用") {
                        dp.JobInfo.Set("SnowSpec", f.SnowSpec);
                        dp.JobInfo.Set("BuildSpec", f.BuildSpec);
                    }
                    else {
                        dp.JobInfo.Remove("SnowSpec");
                        dp.JobInfo.Remove("BuildSpec");
                    }
                    dp.JobInfo.Set("SoilType", f.SoilType);
                    dp.JobInfo.Set("FootingType", f.FootingType);
                    dp.JobInfo.Set("SoilCapacity", f.SoilCapacity);
                    dp.JobInfo.Set("FootingHeight", f.FootingHeight);
                    dp.JobInfo.Set("FootingDepth", f.FootingDepth);
                    if (f.FootingType == "べた基礎") {
                        dp.JobInfo.Set("SlabLevel", f.SlabLevel);
                        dp.JobInfo.Set("SlabThickness", f.SlabThickness);
                        dp.JobInfo.Remove("BaseThickness");
                    }
                    else {
                        dp.JobInfo.Set("BaseThickness", f.BaseThickness);
                        dp.JobInfo.Remove("SlabLevel");
                        dp.JobInfo.Remove("SlabThickness");
                    }
                    if (f.HasStirrupHook) dp.JobInfo.Set("HasStirrupHook", true);
                    else dp.JobInfo.Remove("HasStirrupHook");
                    if (f.HasBaseBarHook) dp.JobInfo.Set("HasBaseBarHook", true);
                    else dp.JobInfo.Remove("HasBaseBarHook");
                    dp.JobInfo.Set("Fc", f.Fc);
                    // Quake and wind arrays are always written, through the same
                    // Fd.GetStringFromFloatArray helper used for FloorHeight.
                    dp.JobInfo.Set("QuakeX", Fd.GetStringFromFloatArray(f.QuakeX));
                    dp.JobInfo.Set("QuakeY", Fd.GetStringFromFloatArray(f.QuakeY));
                    dp.JobInfo.Set("WindX", Fd.GetStringFromFloatArray(f.WindX));
                    dp.JobInfo.Set("WindY", Fd.GetStringFromFloatArray(f.WindY));
                    dp.JobInfo.Set("Policy", f.Policy);
                    // RedrawBaseLine receives the new size directly and runs before
                    // m_Fd.DrawingArea is updated below.
                    if (f.DrawingAreaChanged == true) RedrawBaseLine(f.DrawingArea);

                    // m_Fd mirrors the saved values, but unlike JobInfo, the fields of the
                    // structure mode not chosen are left as they were rather than cleared.
                    m_Fd.CreationDate = f.CreationDate;
                    m_Fd.JobTitle = f.JobTitle;
                    m_Fd.Client = f.Client;
                    m_Fd.BuildAddress = f.BuildAddress;
                    m_Fd.Company = f.Company;
                    m_Fd.Office = f.Office;
                    m_Fd.Staff = f.Staff;
                    m_Fd.Architect = f.Architect;
                    m_Fd.Title = f.Title;
                    m_Fd.DrawingArea = f.DrawingArea;
                    m_Fd.GridPitch = f.GridPitch;
                    m_Fd.Memo = f.Memo;
                    m_Fd.Construction = f.Construction;
                    m_Fd.Structure = f.Structure;
                    m_Fd.BuildSize = f.BuildSize;
                    m_Fd.HasPentHouse = f.HasPentHouse;
                    m_Fd.BuildRegion = f.BuildRegion;
                    m_Fd.FireProof = f.FireProof;
                    m_Fd.QuakeZoneCoef = f.QuakeZoneCoef;
                    m_Fd.Roughness = f.Roughness;
                    m_Fd.WindSpeed = f.WindSpeed;
                    m_Fd.MaxHeight = f.MaxHeight;
                    m_Fd.EaveHeight = f.EaveHeight;
                    m_Fd.FloorHeight = f.FloorHeight;
                    m_Fd.FloorLevel = f.FloorLevel;
                    m_Fd.TotalArea = f.TotalArea;
                    if (f.Structure == "壁構造") {
                        m_Fd.WallHeight = f.WallHeight;
                        m_Fd.Inflection = f.Inflection;
                    }
                    else if (f.Structure == "ｽﾊﾟﾝ表使用") {
                        m_Fd.SnowSpec = f.SnowSpec;
                        m_Fd.BuildSpec = f.BuildSpec;
                    }
                    // Footing and Slab also supply the fallbacks used above, so accepted values
                    // become the defaults the next time the dialog opens on a job lacking these
                    // keys.
                    Footing.SoilType = f.SoilType;
                    Footing.FootingType = f.FootingType;
                    Footing.SoilCapacity = f.SoilCapacity;
                    Footing.StandardHeight = f.FootingHeight;
                    Footing.StandardDepth = f.FootingDepth;
                    if (f.FootingType == "べた基礎") {
                        Slab.StandardLevel = f.SlabLevel;
                        Slab.StandardThickness = f.SlabThickness;
                    }
                    else {
                        Footing.StandardBaseThickness = f.BaseThickness;
                    }
                    Footing.HasStirrupHook = f.HasStirrupHook;
                    Footing.HasBaseBarHook = f.HasBaseBarHook;
                    Footing.Fc = f.Fc;

                    // The arrays and policy are assigned first because AddQuake and AddWind are
                    // called right after them.
                    m_Fd.QuakeX = f.QuakeX;
                    m_Fd.QuakeY = f.QuakeY;
                    m_Fd.WindX = f.WindX;
                    m_Fd.WindY = f.WindY;
                    m_Fd.Policy = f.Policy;
                    m_Fd.AddQuake();
                    m_Fd.AddWind();
                    // The location controls follow m_Fd.UseSpanTable, read only after Structure
                    // has been updated above.
                    rdoLocation.Enabled = m_Fd.UseSpanTable;
                    chkLocation.Enabled = m_Fd.UseSpanTable;
                }
            }
            catch (Exception ex) {
                // Any failure, from a bad stored value to an error while applying, is shown as a
                // warning, and the form stays open.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally {
                // Runs on every path, including early failures, and restores the cursor set to
                // wait at the start.
                if (f != null) f.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the load-table dialog for a saved job and, on acceptance, copies its snow
        /// parameters and load tables into m_Fd.
        /// </summary>
        private void mnuLoad_Click(object sender, EventArgs e) {
            frmLoad f = null;
            try {
                // File.Exists is false for an empty or missing path, so a job that has never been
                // saved gets a warning and the dialog is not opened.
                if (File.Exists(m_FileName) == false) {
                    MessageBox.Show("ﾃﾞｰﾀを保存して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                f = new frmLoad(m_Fd, "");
                f.Location = this.PointToScreen(new Point(dp.Left + dp.Width - f.Width, dp.Top));
                f.ShowDialog();
                if (f.Cancel == false) {
                        // Snow settings are picked out of the table by their F_Item label and
                        // parsed from F_Value. Unrecognised labels are skipped, and a repeated
                        // label overwrites the earlier value.
                        for(int j=0; j < f.SnowLoadTable.Rows.Count; j++) {
                        DataRow dr = f.SnowLoadTable.Rows[j];
                        string key = dr["F_Item"].ToString();
                        if (key == "垂直積雪量(cm)") m_Fd.SnowDepth = Convert.ToSingle(dr["F_Value"]);
                        else if (key == "単位荷重(N/cm/m2)") m_Fd.SnowWeight = Convert.ToSingle(dr["F_Value"]);
                        else if (key == "屋根勾配(/10)") m_Fd.RoofPitchForSnow = Convert.ToSingle(dr["F_Value"]);
                        else if (key == "長期積雪の低減率(%)") m_Fd.LongDecreasingForSnow = Convert.ToSingle(dr["F_Value"]);
                        else if (key == "短期積雪の低減率(%)") m_Fd.ShortDecreasingForSnow = Convert.ToSingle(dr["F_Value"]);
                    }

                    // Copy gives m_Fd tables holding their own rows, independent of the dialog
                    // that finally disposes.
                    m_Fd.DeadLoadTable = f.DeadLoadTable.Copy();
                    m_Fd.LiveLoadTable = f.LiveLoadTable.Copy();
                    m_Fd.SnowLoadTable = f.SnowLoadTable.Copy();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally {
                if (f != null) f.Dispose();
            }
        }

        /// <summary>
        /// Lets the user enter a licence key for Fd.SerialCode and, on acceptance, stores the new
        /// expiration date and updates the remaining-days label.
        /// </summary>
        private void mnuLicenseKey_Click(object sender, EventArgs e) {
            frmLicenseKey f = null;
            try {
                this.Cursor = Cursors.WaitCursor;
                f = new frmLicenseKey();
                f.Launched = true;
                f.SerialCode = Fd.SerialCode;
                f.ShowDialog();
                if (f.Cancel == false) {
                    // The label is hidden first and shown again only when 0 to 30 days remain. For
                    // example, an expiry 10 days from today gives 10 and shows the label, while an
                    // expiry yesterday gives -1 and leaves it hidden.
                    tslRemain.Visible = false;
                    Fd.ExpirationDate = f.ExpirationDate;
                    TimeSpan ts = Fd.ExpirationDate - DateTime.Today;
                    // The cast drops any fractional day, truncating toward zero.
                    int days = (int)ts.TotalDays;
                    if (0 <= days && days < 31) {
                        tslRemain.Visible = true;
                        tslRemain.Text = "ﾗｲｾﾝｽｷｰ有効期限まで残り" + days.ToString() + "日";
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally {
                if (f != null) f.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Edits the user's company, identity, folder and CAD settings held in m_Fd. These feed the
        /// job-information defaults above.
        /// </summary>
        private void mnuConfig_Click(object sender, EventArgs e) {
            frmConfig f = null;
            try {
                this.Cursor = Cursors.WaitCursor;
                f = new frmConfig();

                f.CompanyName = m_Fd.MyCompanyName;
                f.CompanyAddress = m_Fd.MyCompanyAddress;
                f.CompanyPhone = m_Fd.MyCompanyPhone;
                f.CompanyUrl = m_Fd.MyCompanyUrl;
                f.User = m_Fd.MyName;
                f.OfficeInfo = m_Fd.MyOfficeInfo;
                f.ArchitectInfo = m_Fd.MyArchitectInfo;
                f.JobFolder = m_Fd.JobFolder;
                f.DrawingFrameFolder = m_Fd.DrawingFrameFolder;
                f.Cad = m_Fd.Cad;

                f.ShowDialog();
                if (f.Cancel == false) {
                    m_Fd.MyCompanyName = f.CompanyName;
                    m_Fd.MyCompanyAddress = f.CompanyAddress;
                    m_Fd.MyCompanyPhone = f.CompanyPhone;
                    m_Fd.MyCompanyUrl = f.CompanyUrl;
                    m_Fd.MyName = f.User;
                    m_Fd.MyCompanyUrl = f.CompanyUrl;
                    m_Fd.MyCompanyUrl = f.CompanyUrl;
                    m_Fd.JobFolder = f.JobFolder;
                    m_Fd.MyOfficeInfo = f.OfficeInfo;
                    m_Fd.MyArchitectInfo = f.ArchitectInfo;
                    m_Fd.JobFolder = f.JobFolder;
                    m_Fd.DrawingFrameFolder = f.DrawingFrameFolder;
                    m_Fd.Cad = f.Cad;
                    // Saves the accepted settings; a cancelled dialog writes nothing.
                    m_Fd.WriteConfig();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally {
                if (f != null) f.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the parameter dialog on m_Fd itself and saves parameters when it is accepted.
        /// </summary>
        private void mnuParameter_Click(object sender, EventArgs e) {
            frmParameter f = null;
            try {
                this.Cursor = Cursors.WaitCursor;
                f = new frmParameter(m_Fd);
                f.Location = this.PointToScreen(new Point(dp.Left + dp.Width - f.Width, dp.Top));
                f.ShowDialog();
                if (f.Cancel == false) {
                    // Nothing is copied back in this handler; on acceptance it only calls
                    // m_Fd.WriteParameter.
                    m_Fd.WriteParameter();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally {
                if (f != null) f.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuQuit_Click(object sender, EventArgs e) {
            // Close raises the form's closing events, so any closing handlers still run.
            Close();
        }


        /// <summary>
        /// 全レイヤー表示
        /// </summary>
        private void mnuShowAll_Click(object sender, EventArgs e) {
            try {
                // Menu items are set first. mnuShowSlabArea and mnuShowSlabBlock are two items,
                // while the checkbox set below has a single chkSlab.
                mnuShowBaseLine.Checked = true;
                mnuShowSubLine.Checked = true;
                mnuShowOutline.Checked = true;
                mnuShowLocation.Checked = true;
                mnuShowLineFooting.Checked = true;
                mnuShowPointFooting.Checked = true;
                mnuShowSlabArea.Checked = true;
                mnuShowSlabBlock.Checked = true;
                mnuShowVentHole.Checked = true;
                mnuShowAnchorBolt.Checked = true;
                mnuShowBody.Checked = true;
                mnuShowText.Checked = true;
                // The flag stays set while the checkboxes change and is cleared before the
                // explicit call below, so the layer update runs once after every box is on.
                m_AvoidLayerStatusChanged = true;
                chkBaseLine.Checked = true;
                chkSubLine.Checked = true;
                chkOutline.Checked = true;
                chkLocation.Checked = true;
                chkLineFooting.Checked = true;
                chkPointFooting.Checked = true;
                chkSlab.Checked = true;
                chkVentHole.Checked = true;
                chkAnchorBolt.Checked = true;
                chkBody.Checked = true;
                chkText.Checked = true;
                m_AvoidLayerStatusChanged = false;
                // lnkCheckOn is passed as the sender, so LayerStatus_Changed handles this like the
                // check-all link.
                LayerStatus_Changed(lnkCheckOn, EventArgs.Empty);
            }
            catch (Exception ex) {
                // Failures while switching layers are reported as a warning rather than
                // propagated.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

    }
}
