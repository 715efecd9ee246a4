/*
 * Reads a DataSet XML file into an Info key/value table, per-floor lists of walls, lintels,
 * columns and posts, grid lines and optional load tables. Read must run before any property
 * returns file data; the Info-based properties parse m_Info again on every access. Inside Read the
 * order matters: Info comes first because the floor count and the fallback drawing area come from
 * it, members next because their points give the extents, and grid lines last because they are
 * stretched across those extents. Any failure while reading is rethrown as ApplicationException.
 */
using SYRALIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;

namespace FootingDesigner
{
    /// <summary>
    /// KIZUKURI2x4 データ（.Wdo）の読み込み
    /// KIZUKURI2x4 本来のファイル形式ではなく、取り込みに使う項目だけを持つ DataSet XML を読む（荷重ファイルと同じ形式）。
    ///   Info         F_Key, F_Value（キーは下のプロパティ名。DrawingArea は DrawingAreaX/DrawingAreaY、
    ///                FloorHeight と InflectionRatioForFooting は "|" 区切り、HasPentHouse は true/false）
    ///   BaseLine     F_Axis（X / Y）, F_Name, F_Position(mm)
    ///   Wall         F_Floor, F_Sx, F_Sy, F_Ex, F_Ey, F_Ratio（壁倍率、0 以下は支持壁）, F_NL(kN), F_NSLeft(N), F_NSRight(N)
    ///   Lintel       F_Floor, F_Sx, F_Sy, F_Ex, F_Ey
    ///   Column       F_Floor, F_X, F_Y, F_NL(kN)
    ///   Post         F_Floor, F_X, F_Y
    ///   DeadLoad, LiveLoad, SnowLoad, LiveLoadItem   荷重ファイル・LoadItem.xml と同じ列
    /// F_Floor は 1 から始まる階（省略時は 1 階）。
    /// </summary>
    public class Wdo
    {
        /// <summary>
        /// Appended to error messages so they show which class and method failed.
        /// </summary>
        private string m_ClassName = "Wdo";

        /// <summary>
        /// Filled by Read; a key that appears in several rows keeps the value of the last row.
        /// </summary>
        private Dictionary<string, string> m_Info = new Dictionary<string, string>();
        private List<KBaseLine> m_BaseLineX = new List<KBaseLine>();
        private List<KBaseLine> m_BaseLineY = new List<KBaseLine>();
        /// <summary>
        /// Outer index is floor minus one; Read pads all four member lists to the same floor count.
        /// </summary>
        private List<List<KWall>> m_Walls = new List<List<KWall>>();
        private List<List<KLintel>> m_Lintels = new List<List<KLintel>>();
        private List<List<KColumn>> m_Columns = new List<List<KColumn>>();
        private List<List<KPost>> m_Posts = new List<List<KPost>>();
        /// <summary>
        /// Zero until Read runs; afterwards they are either the bounds of all member points or 0 to
        /// the drawing area.
        /// </summary>
        private float m_Xmin = 0, m_Xmax = 0, m_Ymin = 0, m_Ymax = 0;
        /// <summary>
        /// Null when the file has no table of that name.
        /// </summary>
        private DataTable m_DeadLoad = null;
        private DataTable m_LiveLoad = null;
        private DataTable m_SnowLoad = null;
        private DataTable m_LiveLoadItem = null;

        #region プロパティ

        /// <summary>
        /// Info text properties return an empty string when the key is absent.
        /// </summary>
        public string JobTitle { get { return GetString("JobTitle"); } }
        public string Client { get { return GetString("Client"); } }
        public string BuildAddress { get { return GetString("BuildAddress"); } }
        public string Office { get { return GetString("Office"); } }
        public string StructuralDesigner { get { return GetString("StructuralDesigner"); } }
        public string StructuralDesignerInfo { get { return GetString("StructuralDesignerInfo"); } }
        public string BuildSize { get { return GetString("BuildSize"); } }
        public string BuildRegion { get { return GetString("BuildRegion"); } }
        public string SoilType { get { return GetString("SoilType"); } }
        public string FootingType { get { return GetString("FootingType"); } }
        public string Roughness { get { return GetString("Roughness"); } }
        /// <summary>描画エリア(mm)</summary>
        public SizeF DrawingArea { get { return new SizeF(GetFloat("DrawingAreaX"), GetFloat("DrawingAreaY")); } }
        public float GridPitch { get { return GetFloat("GridPitch"); } }
        public float QuakeZoneCoef { get { return GetFloat("QuakeZoneCoef"); } }
        public float WindSpeed { get { return GetFloat("WindSpeed"); } }
        public float MaxHeight { get { return GetFloat("MaxHeight"); } }
        public float EaveHeight { get { return GetFloat("EaveHeight"); } }
        public float FloorLevel { get { return GetFloat("FloorLevel"); } }
        public float TotalArea { get { return GetFloat("TotalArea"); } }
        public float FloorThickness { get { return GetFloat("FloorThickness"); } }
        public float SoilCapacity { get { return GetFloat("SoilCapacity"); } }
        public float StandardFootingHeight { get { return GetFloat("StandardFootingHeight"); } }
        public float StandardFootingDepth { get { return GetFloat("StandardFootingDepth"); } }
        public float ConcreteFc { get { return GetFloat("ConcreteFc"); } }
        /// <summary>
        /// Compared after lowering the case, so "True" counts too; a missing key gives false.
        /// </summary>
        public bool HasPentHouse { get { return GetString("HasPentHouse").ToLower() == "true"; } }
        /// <summary>階高(mm)（1階から）</summary>
        public float[] FloorHeight { get { return GetFloats("FloorHeight"); } }
        /// <summary>基礎の反曲点高比（1階から）</summary>
        public float[] InflectionRatioForFooting { get { return GetFloats("InflectionRatioForFooting"); } }
        /// <summary>X方向の通り芯（縦線：Sx が位置）</summary>
        public List<KBaseLine> BaseLineX { get { return m_BaseLineX; } }
        /// <summary>Y方向の通り芯（横線：Sy が位置）</summary>
        public List<KBaseLine> BaseLineY { get { return m_BaseLineY; } }
        /// <summary>階ごとの壁（[0] が1階）</summary>
        public List<List<KWall>> Walls { get { return m_Walls; } }
        public List<List<KLintel>> Lintels { get { return m_Lintels; } }
        public List<List<KColumn>> Columns { get { return m_Columns; } }
        public List<List<KPost>> Posts { get { return m_Posts; } }
        /// <summary>部材のある範囲(mm)</summary>
        public float Xmin { get { return m_Xmin; } }
        public float Xmax { get { return m_Xmax; } }
        public float Ymin { get { return m_Ymin; } }
        public float Ymax { get { return m_Ymax; } }
        /// <summary>
        /// Copies of the file's tables, so they stay usable after the DataSet is disposed.
        /// </summary>
        public DataTable DeadLoad { get { return m_DeadLoad; } }
        public DataTable LiveLoad { get { return m_LiveLoad; } }
        public DataTable SnowLoad { get { return m_SnowLoad; } }
        public DataTable LiveLoadItem { get { return m_LiveLoadItem; } }

        #endregion

        /// <summary>ファイルを読み込む</summary>
        public void Read(string fileName)
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xmlReader = null;
            try
            {
                ds = new DataSet("Wdo");
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                xmlReader = new XmlTextReader(fs);
                // With no resolver, external resources referenced from the XML are not fetched
                // while reading.
                xmlReader.XmlResolver = null;
                ds.ReadXml(xmlReader);

                // Without an Info table every Info property returns its default and the floor
                // count starts at 1.
                if (ds.Tables.Contains("Info"))
                    foreach (DataRow row in ds.Tables["Info"].Rows) m_Info[row["F_Key"].ToString()] = row["F_Value"].ToString();

                // At least one floor even when FloorHeight is empty, so each member list ends up
                // with at least one entry.
                int floors = Math.Max(1, FloorHeight.Length);
                // Gathers every endpoint and point from all floors and all member kinds for the
                // extent calculation.
                List<PointF> points = new List<PointF>();
                foreach (DataRow row in GetRows(ds, "Wall"))
                {
                    PointF s = new PointF(GetFloat(row, "F_Sx"), GetFloat(row, "F_Sy"));
                    PointF e = new PointF(GetFloat(row, "F_Ex"), GetFloat(row, "F_Ey"));
                    // Values are stored as read; no unit conversion between the kN and N columns
                    // happens here.
                    GetFloor(m_Walls, row).Add(new KWall(s, e, GetFloat(row, "F_Ratio"), GetFloat(row, "F_NL"), GetFloat(row, "F_NSLeft"), GetFloat(row, "F_NSRight")));
                    points.Add(s);
                    points.Add(e);
                }
                foreach (DataRow row in GetRows(ds, "Lintel"))
                {
                    PointF s = new PointF(GetFloat(row, "F_Sx"), GetFloat(row, "F_Sy"));
                    PointF e = new PointF(GetFloat(row, "F_Ex"), GetFloat(row, "F_Ey"));
                    GetFloor(m_Lintels, row).Add(new KLintel(s, e));
                    points.Add(s);
                    points.Add(e);
                }
                foreach (DataRow row in GetRows(ds, "Column"))
                {
                    PointF p = new PointF(GetFloat(row, "F_X"), GetFloat(row, "F_Y"));
                    GetFloor(m_Columns, row).Add(new KColumn(p, GetFloat(row, "F_NL")));
                    points.Add(p);
                }
                foreach (DataRow row in GetRows(ds, "Post"))
                {
                    PointF p = new PointF(GetFloat(row, "F_X"), GetFloat(row, "F_Y"));
                    GetFloor(m_Posts, row).Add(new KPost(p));
                    points.Add(p);
                }
                // 部材の無い階も空のリストを持つ
                floors = new[] { floors, m_Walls.Count, m_Lintels.Count, m_Columns.Count, m_Posts.Count }.Max();
                while (m_Walls.Count < floors) m_Walls.Add(new List<KWall>());
                while (m_Lintels.Count < floors) m_Lintels.Add(new List<KLintel>());
                while (m_Columns.Count < floors) m_Columns.Add(new List<KColumn>());
                while (m_Posts.Count < floors) m_Posts.Add(new List<KPost>());

                // 部材の範囲（部材が無ければ描画エリア）
                if (points.Count > 0)
                {
                    // Example: walls from (0,0) to (9100,0) and a post at (4550,7280) give X
                    // 0..9100 and Y 0..7280.
                    m_Xmin = points.Min(p => p.X);
                    m_Xmax = points.Max(p => p.X);
                    m_Ymin = points.Min(p => p.Y);
                    m_Ymax = points.Max(p => p.Y);
                }
                else
                {
                    // With no members Xmin and Ymin stay 0, so the extents become the drawing area
                    // from the origin.
                    m_Xmax = DrawingArea.Width;
                    m_Ymax = DrawingArea.Height;
                }

                // Grid lines are built after the extents so they span the member range; an F_Axis
                // of "x" in either case is an X line and any other value goes to Y.
                foreach (DataRow row in GetRows(ds, "BaseLine"))
                {
                    string name = row["F_Name"].ToString();
                    float position = GetFloat(row, "F_Position");
                    if (row["F_Axis"].ToString().ToUpper() == "X")
                        m_BaseLineX.Add(new KBaseLine(name, new PointF(position, m_Ymin), new PointF(position, m_Ymax)));
                    else
                        m_BaseLineY.Add(new KBaseLine(name, new PointF(m_Xmin, position), new PointF(m_Xmax, position)));
                }

                if (ds.Tables.Contains("DeadLoad")) m_DeadLoad = ds.Tables["DeadLoad"].Copy();
                if (ds.Tables.Contains("LiveLoad")) m_LiveLoad = ds.Tables["LiveLoad"].Copy();
                if (ds.Tables.Contains("SnowLoad")) m_SnowLoad = ds.Tables["SnowLoad"].Copy();
                if (ds.Tables.Contains("LiveLoadItem")) m_LiveLoadItem = ds.Tables["LiveLoadItem"].Copy();
            }
            catch (Exception ex)
            {
                // The new exception carries the original message with "(Wdo.Read)" appended.
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".Read)");
            }
            finally
            {
                // Runs on success and on failure; reader, stream and DataSet are released in that
                // order.
                if (xmlReader != null) xmlReader.Close();
                if (fs != null) fs.Close();
                if (ds != null) ds.Dispose();
            }
        }

        /// <summary>
        /// A missing table yields an empty sequence, so the member loops simply do nothing.
        /// </summary>
        private static IEnumerable<DataRow> GetRows(DataSet ds, string table)
        {
            return ds.Tables.Contains(table) ? ds.Tables[table].Rows.Cast<DataRow>() : Enumerable.Empty<DataRow>();
        }

        /// <summary>行の階（F_Floor、省略時は1階）のリスト</summary>
        private static List<T> GetFloor<T>(List<List<T>> floors, DataRow row)
        {
            // Missing, empty, non-numeric, zero or negative F_Floor all mean floor 1; a fraction
            // is truncated, e.g. 2.7 becomes 2. Example: F_Floor 3 with no lists yet adds three
            // lists and returns index 2.
            int floor = Math.Max(1, (int)GetFloat(row, "F_Floor", 1));
            while (floors.Count < floor) floors.Add(new List<T>());
            return floors[floor - 1];
        }

        private static float GetFloat(DataRow row, string column, float defaultValue = 0f)
        {
            // Missing column, DBNull and unparseable text all return the default.
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value) return defaultValue;
            float f;
            // Invariant culture with NumberStyles.Float: "1.5" parses on any system locale, while
            // "1,5" or "1,000" fail and return the default.
            return float.TryParse(row[column].ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : defaultValue;
        }

        private string GetString(string key)
        {
            string s;
            return m_Info.TryGetValue(key, out s) ? s : string.Empty;
        }

        /// <summary>
        /// An absent key gives empty text, which fails to parse and yields 0.
        /// </summary>
        private float GetFloat(string key)
        {
            float f;
            return float.TryParse(GetString(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : 0f;
        }

        /// <summary>
        /// Example: "2900|2800" gives {2900, 2800}; an empty value gives an empty array; an empty
        /// segment such as a trailing "|" makes float.Parse throw.
        /// </summary>
        private float[] GetFloats(string key)
        {
            string s = GetString(key);
            if (s == string.Empty) return new float[0];
            return s.Split('|').Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
