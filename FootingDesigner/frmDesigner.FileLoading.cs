/*
 * Opens saved footing designs and resets the designer form around them. LoadData takes an archive:
 * it unpacks every entry into a Tmp folder under m_Fd.AppDataFolder, passes the files named "dp"
 * and "load" to dp.Load and m_Fd.ReadLoadTable, and then deletes them. LoadXml reads a plain XML
 * file and a sibling load file, then sets display colours by layer, because colours are not stored
 * in the file. Both copy the job settings from dp.JobInfo into m_Fd, Footing and Slab, and finish
 * by emptying m_Urm's undo and redo stacks. CloseForms and ClearSelectedObjects reset the form's
 * secondary windows and its selection.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner;

public partial class frmDesigner : Form
{
    /// <summary>
    /// Closes the form's secondary windows. With a null argument every open one is closed;
    /// otherwise every one except the form that Equals frm is closed, so a window can call this to
    /// close the others and keep itself open. A field that is null is skipped by the ?. call.
    /// </summary>
    private void CloseForms(Form? frm)
    {
        // フォームを閉じる
        if (frm == null || (m_FormWall != null && !frm.Equals(m_FormWall)))
            m_FormWall?.Close();
        if (frm == null || (m_FormWall4Go != null && !frm.Equals(m_FormWall4Go)))
            m_FormWall4Go?.Close();
        if (frm == null || (m_FormColumn != null && !frm.Equals(m_FormColumn)))
            m_FormColumn?.Close();
        if (frm == null || (m_FormFloor != null && !frm.Equals(m_FormFloor)))
            m_FormFloor?.Close();
        if (frm == null || (m_FormFooting != null && !frm.Equals(m_FormFooting)))
            m_FormFooting?.Close();
        if (frm == null || (m_FormVentHole != null && !frm.Equals(m_FormVentHole)))
            m_FormVentHole?.Close();
        if (frm == null || (m_FormSlabArea != null && !frm.Equals(m_FormSlabArea)))
            m_FormSlabArea?.Close();
        if (frm == null || (m_FormDesignLoad != null && !frm.Equals(m_FormDesignLoad)))
            m_FormDesignLoad?.Close();
        if (frm == null || (m_FormStress != null && !frm.Equals(m_FormStress)))
            m_FormStress?.Close();
        if (frm == null || (m_Form3D != null && !frm.Equals(m_Form3D)))
            m_Form3D?.Close();
    }

    /// <summary>
    /// Empties all four selection collections on dp, then calls SetLayerStatus so the status
    /// display matches the now-empty selection.
    /// </summary>
    public void ClearSelectedObjects()
    {
        // すべてのオブジェクトの選択を解除
        dp.SelectedPoints.Clear();
        dp.SelectedLines.Clear();
        dp.SelectedPolygons.Clear();
        dp.SelectedStrings.Clear();
        SetLayerStatus();
    }

    #region ファイル

    /// <summary>
    /// Loads an archive saved by the designer. Any exception in any step is rethrown as an
    /// ApplicationException carrying the original message plus "(&lt;form name&gt;.LoadData)",
    /// without the original as inner exception. State changed before the failure (m_FileName, the
    /// erased code and forces, anything already loaded) stays changed.
    /// </summary>
    private void LoadData(string fileName)
    {
        /* ファイル読み込み */
        try
        {
            // The name is stored before anything is read, so it is kept even if the load below
            // throws.
            m_FileName = fileName;

            // コードを消去
            EraseCode();

            // 転倒モーメント未ロードにする
            EraseAxForce();

            // 一時フォルダを作る
            string tempFolder = m_Fd.AppDataFolder + "\\Tmp";
            // CreateDirectory needs to run only once; the folder is reused by later loads.
            if (!Directory.Exists(tempFolder))
                Directory.CreateDirectory(tempFolder);

            // 一時フォルダに解凍する
            using (ZipArchive zip = ZipFile.Open(m_FileName, ZipArchiveMode.Read, Encoding.GetEncoding("shift_jis")))
                foreach (ZipArchiveEntry entry in zip.Entries) entry.ExtractToFile(Path.Combine(tempFolder, entry.FullName), true);

            // 一時フォルダに作成された各ファイルを、dpとｍ_Fdに読み込む
            string[] fileNames = Directory.GetFiles(tempFolder);
            // Every file in the folder is checked, not just those from this archive. Matching uses
            // the name without its extension, case-sensitively, so "dp.xml" goes to dp.Load and
            // "load.xml" goes to ReadLoadTable. Other names are ignored.
            for (var i = 0; i < fileNames.Length; i++)
            {
                // No order is enforced between the two files; they are handled in whatever order
                // Directory.GetFiles returns them.
                if (Path.GetFileNameWithoutExtension(fileNames[i]) == "dp")
                {
                    dp.Load(fileNames[i], false, false);
                }
                else if (Path.GetFileNameWithoutExtension(fileNames[i]) == "load")
                {
                    m_Fd.ReadLoadTable(fileNames[i]);
                }
            }

            // 一時ファイルを削除する
            string[] tempFiles = [tempFolder + "\\dp.xml",  // xmlファイルに保存されているので削除
                                tempFolder + "\\load.xml"]; // xmlファイルに保存されているので削除
            // Only these two exact names are deleted. A missing file is skipped by the Exists
            // check, so an archive without a load entry still completes.
            for (var i = 0; i < tempFiles.Length; i++)
            {
                // ファイルの存在確認
                if (File.Exists(tempFiles[i]))
                    File.Delete(tempFiles[i]);
            }

            // ファイル名を表示
            SetLayerStatus();

            /* オブジェクト以外のプロパティを設定する */
            if (dp.JobInfo.ContainsKey("CreationDate")) m_Fd.CreationDate = Convert.ToDateTime(dp.JobInfo["CreationDate"]);
            // Each setting is copied only if its key exists, so a missing key keeps whatever value
            // m_Fd already held from before. Convert.ToSingle and Convert.ToDateTime parse with
            // the current culture, and a malformed value throws and aborts the whole load.
            if (dp.JobInfo.ContainsKey("JobTitle")) m_Fd.JobTitle = dp.JobInfo["JobTitle"].ToString();
            if (dp.JobInfo.ContainsKey("Client")) m_Fd.Client = dp.JobInfo["Client"].ToString();
            if (dp.JobInfo.ContainsKey("BuildAddress")) m_Fd.BuildAddress = dp.JobInfo["BuildAddress"].ToString();
            if (dp.JobInfo.ContainsKey("Company")) m_Fd.Company = dp.JobInfo["Company"].ToString();
            if (dp.JobInfo.ContainsKey("Office")) m_Fd.Office = dp.JobInfo["Office"].ToString();
            if (dp.JobInfo.ContainsKey("Staff")) m_Fd.Staff = dp.JobInfo["Staff"].ToString();
            if (dp.JobInfo.ContainsKey("Architect")) m_Fd.Architect = dp.JobInfo["Architect"].ToString();
            if (dp.JobInfo.ContainsKey("Title")) m_Fd.Title = dp.JobInfo["Title"].ToString();
            // The drawing area is set only when both dimensions are present, so a file with only
            // one of them keeps the old size.
            if (dp.JobInfo.ContainsKey("DrawingAreaX") && dp.JobInfo.ContainsKey("DrawingAreaY"))
            {
                var x = Convert.ToSingle(dp.JobInfo["DrawingAreaX"]);
                var y = Convert.ToSingle(dp.JobInfo["DrawingAreaY"]);
                m_Fd.DrawingArea = new SizeF(x, y);
            }
            if (dp.JobInfo.ContainsKey("GridPitch")) m_Fd.GridPitch = Convert.ToSingle(dp.JobInfo["GridPitch"]);
            if (dp.JobInfo.ContainsKey("Memo")) m_Fd.Memo = dp.JobInfo["Memo"].ToString();
            if (dp.JobInfo.ContainsKey("Construction")) m_Fd.Construction = dp.JobInfo["Construction"].ToString();
            if (dp.JobInfo.ContainsKey("Structure")) m_Fd.Structure = dp.JobInfo["Structure"].ToString();
            if (dp.JobInfo.ContainsKey("BuildSize")) m_Fd.BuildSize = dp.JobInfo["BuildSize"].ToString();
            // Unlike the settings above, this flag comes from whether the key is present, not from
            // its value. A file without the key resets it to false.
            m_Fd.HasPentHouse = dp.JobInfo.ContainsKey("HasPentHouse");
            if (dp.JobInfo.ContainsKey("BuildRegion")) m_Fd.BuildRegion = dp.JobInfo["BuildRegion"].ToString();
            if (dp.JobInfo.ContainsKey("FireProof")) m_Fd.FireProof = dp.JobInfo["FireProof"].ToString();
            if (dp.JobInfo.ContainsKey("QuakeZoneCoef")) m_Fd.QuakeZoneCoef = Convert.ToSingle(dp.JobInfo["QuakeZoneCoef"]);
            if (dp.JobInfo.ContainsKey("Roughness")) m_Fd.Roughness = dp.JobInfo["Roughness"].ToString();
            if (dp.JobInfo.ContainsKey("WindSpeed")) m_Fd.WindSpeed = Convert.ToSingle(dp.JobInfo["WindSpeed"]);
            if (dp.JobInfo.ContainsKey("MaxHeight")) m_Fd.MaxHeight = Convert.ToSingle(dp.JobInfo["MaxHeight"]);
            if (dp.JobInfo.ContainsKey("EaveHeight")) m_Fd.EaveHeight = Convert.ToSingle(dp.JobInfo["EaveHeight"]);
            if (dp.JobInfo.ContainsKey("FloorHeight"))
            {
                // Stored as values joined by '|'. For example, "3.0|2.8" gives the array {3.0f,
                // 2.8f}. An empty string splits into one empty element, which Convert.ToSingle
                // rejects with FormatException. ToString() is assumed non-null, as the ! operator
                // asserts.
                var s = dp.JobInfo["FloorHeight"].ToString()!.Split('|');
                var d = new float[s.Length];
                for (var j = 0; j < s.Length; j++)
                    d[j] = Convert.ToSingle(s[j]);
                m_Fd.FloorHeight = d;
            }
            if (dp.JobInfo.ContainsKey("FloorLevel")) m_Fd.FloorLevel = Convert.ToSingle(dp.JobInfo["FloorLevel"]);
            if (dp.JobInfo.ContainsKey("TotalArea")) m_Fd.TotalArea = Convert.ToSingle(dp.JobInfo["TotalArea"]);
            if (dp.JobInfo.ContainsKey("WallHeight")) m_Fd.WallHeight = Convert.ToSingle(dp.JobInfo["WallHeight"]);
            if (dp.JobInfo.ContainsKey("Inflection")) m_Fd.Inflection = Convert.ToSingle(dp.JobInfo["Inflection"]);
            if (dp.JobInfo.ContainsKey("SnowSpec")) m_Fd.SnowSpec = dp.JobInfo["SnowSpec"].ToString();
            if (dp.JobInfo.ContainsKey("BuildSpec")) m_Fd.BuildSpec = dp.JobInfo["BuildSpec"].ToString();
            // From here the values go to Footing and Slab rather than to m_Fd.
            if (dp.JobInfo.ContainsKey("SoilType")) Footing.SoilType = dp.JobInfo["SoilType"].ToString();
            if (dp.JobInfo.ContainsKey("FootingType")) Footing.FootingType = dp.JobInfo["FootingType"].ToString();
            if (dp.JobInfo.ContainsKey("SoilCapacity")) Footing.SoilCapacity = Convert.ToSingle(dp.JobInfo["SoilCapacity"]);
            if (dp.JobInfo.ContainsKey("FootingHeight")) Footing.StandardHeight = Convert.ToSingle(dp.JobInfo["FootingHeight"]);
            if (dp.JobInfo.ContainsKey("FootingDepth")) Footing.StandardDepth = Convert.ToSingle(dp.JobInfo["FootingDepth"]);
            if (dp.JobInfo.ContainsKey("SlabLevel")) Slab.StandardLevel = Convert.ToSingle(dp.JobInfo["SlabLevel"]);
            if (dp.JobInfo.ContainsKey("SlabThickness")) Slab.StandardThickness = Convert.ToSingle(dp.JobInfo["SlabThickness"]);
            if (dp.JobInfo.ContainsKey("BaseThickness")) Footing.StandardBaseThickness = Convert.ToSingle(dp.JobInfo["BaseThickness"]);
            // Both hook flags come from presence alone, like HasPentHouse. Absent means false,
            // replacing any earlier value.
            Footing.HasStirrupHook = dp.JobInfo.Contains("HasStirrupHook");
            Footing.HasBaseBarHook = dp.JobInfo.Contains("HasBaseBarHook");
            if (dp.JobInfo.ContainsKey("Fc")) Footing.Fc = Convert.ToSingle(dp.JobInfo["Fc"]);
            if (dp.JobInfo.ContainsKey("QuakeX"))
            {
                // Same '|'-separated format as FloorHeight. The array length equals the number of
                // separators plus one, with no check against the floor count.
                var s = dp.JobInfo["QuakeX"].ToString()!.Split('|');
                var f = new float[s.Length];
                for (var j = 0; j < s.Length; j++)
                    f[j] = Convert.ToSingle(s[j]);
                m_Fd.QuakeX = f;
            }
            if (dp.JobInfo.ContainsKey("QuakeY"))
            {
                var s = dp.JobInfo["QuakeY"].ToString()!.Split('|');
                var f = new float[s.Length];
                for (var j = 0; j < s.Length; j++)
                    f[j] = Convert.ToSingle(s[j]);
                m_Fd.QuakeY = f;
            }
            if (dp.JobInfo.ContainsKey("WindX"))
            {
                var s = dp.JobInfo["WindX"].ToString()!.Split('|');
                var f = new float[s.Length];
                for (var j = 0; j < s.Length; j++)
                    f[j] = Convert.ToSingle(s[j]);
                m_Fd.WindX = f;
            }
            if (dp.JobInfo.ContainsKey("WindY"))
            {
                var s = dp.JobInfo["WindY"].ToString()!.Split('|');
                var f = new float[s.Length];
                for (var j = 0; j < s.Length; j++)
                    f[j] = Convert.ToSingle(s[j]);
                m_Fd.WindY = f;
            }
            if (dp.JobInfo.ContainsKey("Policy")) m_Fd.Policy = dp.JobInfo["Policy"].ToString();

            // 履歴バッファをクリアする
            m_Urm.ClearUndoStack();
            // The history is cleared only after everything above succeeded, so a failed load
            // leaves the previous undo and redo entries in place.
            m_Urm.ClearRedoStack();
        }
        catch (Exception ex)
        {
            throw new ApplicationException(ex.Message + "(" + Name + ".LoadData)");
        }
    }

    /// <summary>
    /// Loads a design saved as plain XML. Unlike LoadData, it neither calls EraseCode or
    /// EraseAxForce nor sets m_FileName. It does set m_Fd.LoadFileName. Exceptions are wrapped as
    /// in LoadData, tagged ".LoadXml".
    /// </summary>
    private void LoadXml(string fileName)
    {
        /* ファイル読み込み */
        try
        {
            // DPのロード
            dp.Load(fileName, false, false);

            // Loadのロード
            m_Fd.LoadFileName = fileName.Replace(".Ftd.xml", ".Load.xml");
            // The load file name is derived by a case-sensitive replace, e.g. "Job1.Ftd.xml"
            // becomes "Job1.Load.xml". A missing load file is not an error; the load table is then
            // left as it was.
            if (File.Exists(m_Fd.LoadFileName)) m_Fd.ReadLoadTable(m_Fd.LoadFileName);

            // ファイル名を表示
            SetLayerStatus();

            /* オブジェクト以外のプロパティを設定する */
            if (dp.JobInfo.ContainsKey("CreationDate")) m_Fd.CreationDate = Convert.ToDateTime(dp.JobInfo["CreationDate"]);
            // This block of settings is a line-for-line copy of the one in LoadData, with the same
            // missing-key, culture and presence-only rules. A change to either copy must be
            // repeated in the other.
            if (dp.JobInfo.ContainsKey("JobTitle")) m_Fd.JobTitle = dp.JobInfo["JobTitle"].ToString();
            if (dp.JobInfo.ContainsKey("Client")) m_Fd.Client = dp.JobInfo["Client"].ToString();
            if (dp.JobInfo.ContainsKey("BuildAddress")) m_Fd.BuildAddress = dp.JobInfo["BuildAddress"].ToString();
            if (dp.JobInfo.ContainsKey("Company")) m_Fd.Company = dp.JobInfo["Company"].ToString();
            if (dp.JobInfo.ContainsKey("Office")) m_Fd.Office = dp.JobInfo["Office"].ToString();
            if (dp.JobInfo.ContainsKey("Staff")) m_Fd.Staff = dp.JobInfo["Staff"].ToString();
            if (dp.JobInfo.ContainsKey("Architect")) m_Fd.Architect = dp.JobInfo["Architect"].ToString();
            if (dp.JobInfo.ContainsKey("Title")) m_Fd.Title = dp.JobInfo["Title"].ToString();
            // Needs both dimensions present, as in LoadData.
            if (dp.JobInfo.ContainsKey("DrawingAreaX") && dp.JobInfo.ContainsKey("DrawingAreaY"))
            {
                var x = Convert.ToSingle(dp.JobInfo["DrawingAreaX"]);
                var y = Convert.ToSingle(dp.JobInfo["DrawingAreaY"]);
                m_Fd.DrawingArea = new SizeF(x, y);
            }
            if (dp.JobInfo.ContainsKey("GridPitch")) m_Fd.GridPitch = Convert.ToSingle(dp.JobInfo["GridPitch"]);
            if (dp.JobInfo.ContainsKey("Memo")) m_Fd.Memo = dp.JobInfo["Memo"].ToString();
            if (dp.JobInfo.ContainsKey("Construction")) m_Fd.Construction = dp.JobInfo["Construction"].ToString();
            if (dp.JobInfo.ContainsKey("Structure")) m_Fd.Structure = dp.JobInfo["Structure"].ToString();
            if (dp.JobInfo.ContainsKey("BuildSize")) m_Fd.BuildSize = dp.JobInfo["BuildSize"].ToString();
            // Presence-only flag: an absent key sets false.
            m_Fd.HasPentHouse = dp.JobInfo.ContainsKey("HasPentHouse");
            if (dp.JobInfo.ContainsKey("BuildRegion")) m_Fd.BuildRegion = dp.JobInfo["BuildRegion"].ToString();
            if (dp.JobInfo.ContainsKey("FireProof")) m_Fd.FireProof = dp.JobInfo["FireProof"].ToString();
            if (dp.JobInfo.ContainsKey("QuakeZoneCoef")) m_Fd.QuakeZoneCoef = Convert.ToSingle(dp.JobInfo["QuakeZoneCoef"]);
            if (dp.JobInfo.ContainsKey("Roughness")) m_Fd.Roughness = dp.JobInfo["Roughness"].ToString();
            if (dp.JobInfo.ContainsKey("WindSpeed")) m_Fd.WindSpeed = Convert.ToSingle(dp.JobInfo["WindSpeed"]);
            if (dp.JobInfo.ContainsKey("MaxHeight")) m_Fd.MaxHeight = Convert.ToSingle(dp.JobInfo["MaxHeight"]);
            if (dp.JobInfo.ContainsKey("EaveHeight")) m_Fd.EaveHeight = Convert.ToSingle(dp.JobInfo["EaveHeight"]);
            if (dp.JobInfo.ContainsKey("FloorHeight"))
            {
                // Parses the '|'-separated list, as in LoadData; an empty segment throws
                // FormatException.
                var s = dp.JobInfo["FloorHeight"].ToString()!.Split('|');
                var d = new float[s.Length];
                for (var j = 0; j < s.Length; j++)
                    d[j] = Convert.ToSingle(s[j]);
                m_Fd.FloorHeight = d;
            }
            if (dp.JobInfo.ContainsKey("FloorLevel")) m_Fd.FloorLevel = Convert.ToSingle(dp.JobInfo["FloorLevel"]);
            if (dp.JobInfo.ContainsKey("TotalArea")) m_Fd.TotalArea = Convert.ToSingle(dp.JobInfo["TotalArea"]);
            if (dp.JobInfo.ContainsKey("WallHeight")) m_Fd.WallHeight = Convert.ToSingle(dp.JobInfo["WallHeight"]);
            if (dp.JobInfo.ContainsKey("Inflection")) m_Fd.Inflection = Convert.ToSingle(dp.JobInfo["Inflection"]);
            if (dp.JobInfo.ContainsKey("SnowSpec")) m_Fd.SnowSpec = dp.JobInfo["SnowSpec"].ToString();
            if (dp.JobInfo.ContainsKey("BuildSpec")) m_Fd.BuildSpec = dp.JobInfo["BuildSpec"].ToString();
            if (dp.JobInfo.ContainsKey("SoilType")) Footing.SoilType = dp.JobInfo["SoilType"].ToString();
            if (dp.JobInfo.ContainsKey("FootingType")) Footing.FootingType = dp.JobInfo["FootingType"].ToString();
            if (dp.JobInfo.ContainsKey("SoilCapacity")) Footing.SoilCapacity = Convert.ToSingle(dp.JobInfo["SoilCapacity"]);
            if (dp.JobInfo.ContainsKey("FootingHeight")) Footing.StandardHeight = Convert.ToSingle(dp.JobInfo["FootingHeight"]);
            if (dp.JobInfo.ContainsKey("FootingDepth")) Footing.StandardDepth = Convert.ToSingle(dp.JobInfo["FootingDepth"]);
            if (dp.JobInfo.ContainsKey("SlabLevel")) Slab.StandardLevel = Convert.ToSingle(dp.JobInfo["SlabLevel"]);
            if (dp.JobInfo.ContainsKey("SlabThickness")) Slab.StandardThickness = Convert.ToSingle(dp.JobInfo["SlabThickness"]);
            if (dp.JobInfo.ContainsKey("BaseThickness")) Footing.StandardBaseThickness = Convert.ToSingle(dp.JobInfo["BaseThickness"]);
            // Presence decides both hook flags; the stored value is not read.
            Footing.HasStirrupHook = dp.JobInfo.Contains("HasStirrupHook");
            Footing.HasBaseBarHook = dp.JobInfo.Contains("HasBaseBarHook");
            if (dp.JobInfo.ContainsKey("Fc")) Footing.Fc = Convert.ToSingle(dp.JobInfo["Fc"]);
            if (dp.JobInfo.ContainsKey("QuakeX"))
            {
                // The quake and wind lists below use the same '|' format and parsing as
                // FloorHeight.
                var s = dp.JobInfo["QuakeX"].ToString()!.Split('|');
                var f = new float[s.Length];
                for (var j = 0; j < s.Length; j++)
                    f[j] = Convert.ToSingle(s[j]);
                m_Fd.QuakeX = f;
            }
            if (dp.JobInfo.ContainsKey("QuakeY"))
            {
                var s = dp.JobInfo["QuakeY"].ToString()!.Split('|');
                var f = new float[s.Length];
                for (var j = 0; j < s.Length; j++)
                    f[j] = Convert.ToSingle(s[j]);
                m_Fd.QuakeY = f;
            }
            if (dp.JobInfo.ContainsKey("WindX"))
            {
                var s = dp.JobInfo["WindX"].ToString()!.Split('|');
                var f = new float[s.Length];
                for (var j = 0; j < s.Length; j++)
                    f[j] = Convert.ToSingle(s[j]);
                m_Fd.WindX = f;
            }
            if (dp.JobInfo.ContainsKey("WindY"))
            {
                var s = dp.JobInfo["WindY"].ToString()!.Split('|');
                var f = new float[s.Length];
                for (var j = 0; j < s.Length; j++)
                    f[j] = Convert.ToSingle(s[j]);
                m_Fd.WindY = f;
            }
            if (dp.JobInfo.ContainsKey("Policy")) m_Fd.Policy = dp.JobInfo["Policy"].ToString();

            /* 保存されてないプロパティを設定する */
            // BaseLines
            for (var i = 0; i < dp.BaseLines.Count; i++)
            {
                // Every element is cast to the object type its list is expected to hold; an
                // element of another type throws InvalidCastException, which is wrapped like any
                // other failure. Layers are matched by comparing the layer string with the enum
                // member's name, so a renamed enum member would stop matching saved files.
                LineObject line = (LineObject)dp.BaseLines[i];
                if (line.Layer == LayerEnum.BaseLine.ToString())
                {
                    // Lines on any layer other than these two keep the colour they were loaded
                    // with.
                    line.Color = Color.SkyBlue;
                }
                else if (line.Layer == LayerEnum.SubLine.ToString())
                {
                    line.Color = Color.Black;
                }
            }
            // Points
            for (var i = 0; i < dp.Points.Count; i++)
            {
                // Points are coloured by layer from the Fd colour values; points on unlisted
                // layers are left unchanged.
                PointObject p = (PointObject)dp.Points[i];
                if (p.Layer == LayerEnum.Column1.ToString())
                {
                    p.Color = Fd.ColorColumn;
                }
                else if (p.Layer == LayerEnum.AnchorBolt1.ToString())
                {
                    p.Color = Fd.ColorAnchorBolt;
                }
                else if (p.Layer == LayerEnum.PointFooting.ToString())
                {
                    p.Color = Fd.ColorPointFooting;
                }
                else if (p.Layer == LayerEnum.VentHole.ToString())
                {
                    p.Color = Fd.ColorVentHole;
                }
            }
            // Lines
            for (var i = 0; i < dp.Lines.Count; i++)
            {
                // Wall lines get both outline and fill colour.
                LineObject line = (LineObject)dp.Lines[i];
                if (line.Layer == LayerEnum.Wall1.ToString())
                {
                    line.Color = Fd.ColorWall;
                    line.FillColor = Fd.ColorWall;
                    // A wall end drawn as a column origin also takes the column colour, so it
                    // matches the column points coloured above.
                    if (line.StartShape == LineEndShapeEnum.ColumnOrigin) line.StartColor = Fd.ColorColumn;
                    if (line.EndShape == LineEndShapeEnum.ColumnOrigin) line.EndColor = Fd.ColorColumn;
                }
                else if (line.Layer == LayerEnum.Lintel1.ToString())
                {
                    line.Color = Fd.ColorLintel;
                }
                else if (line.Layer == LayerEnum.LineFooting.ToString())
                {
                    line.Color = Fd.ColorLineFooting;
                }
            }
            // Rectangles
            for (var i = 0; i < dp.Rectangles.Count; i++)
            {
                // Only slab-block rectangles are recoloured.
                RectangleObject rect = (RectangleObject)dp.Rectangles[i];
                if (rect.Layer == LayerEnum.SlabBlock.ToString())
                {
                    rect.Color = Fd.ColorSlabBlock;
                }
            }
            // Polygons
            for (var i = 0; i < dp.Polygons.Count; i++)
            {
                // Outline and Location2 polygons use fixed colours; floor and slab-area polygons
                // use the Fd values.
                PolygonObject poly = (PolygonObject)dp.Polygons[i];
                if (poly.Layer == LayerEnum.Outline.ToString())
                {
                    poly.Color = Color.Black;
                }
                else if (poly.Layer == LayerEnum.Floor1.ToString())
                {
                    poly.Color = Fd.ColorFloor;
                }
                else if (poly.Layer == LayerEnum.Location2.ToString())
                {
                    poly.Color = Color.Red;
                }
                else if (poly.Layer == LayerEnum.SlabArea.ToString())
                {
                    poly.Color = Fd.ColorSlabArea;
                }
            }
            // Strings
            for (var i = 0; i < dp.Strings.Count; i++)
            {
                // Every string object is set to black, whatever its layer.
                StringObject str = (StringObject)dp.Strings[i];
                str.Color = Color.Black;
            }

            // 履歴バッファをクリアする
            m_Urm.ClearUndoStack();
            // The history is cleared after loading, so undo cannot step back into the state from
            // before the load.
            m_Urm.ClearRedoStack();

            // 更新
            SetLayerStatus();
        }
        catch (Exception ex)
        {
            throw new ApplicationException(ex.Message + "(" + Name + ".LoadXml)");
        }
    }

    #endregion
}
