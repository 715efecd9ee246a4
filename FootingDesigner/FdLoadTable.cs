/*
 * Reads, writes and queries the load, snow and hardware tables behind the footing design, and
 * turns drawing geometry into location labels and footing pieces. Tables live in DataTable fields:
 * the Create* methods build empty schemas, ReadLoadTable and WriteLoadTable move them to and from
 * a Shift-JIS XML file, and ReadLoadItem and ReadHardware fill the choice and hardware tables from
 * user files that are first seeded from templates in the startup folder. The lookup and list
 * methods then filter those tables with DataTable.Select expressions, escaping user text through
 * EscapeFilterValue. Most methods rethrow failures as ApplicationException with the method name
 * appended.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;
using Microsoft.VisualBasic;

namespace FootingDesigner
{
    /// <summary>荷重テーブル</summary>
    public partial class Fd : IDisposable
    {
        #region メソッド

        ///<summary>すみ点から最も近いベースラインを求める</summary>
        ///<param name="dp">DrawingPanel</param>
        ///<param name="point">PointF</param>
        public static string[] GetNearBaseLine(DrawingPanel dp, PointF point, bool isReverse)
        {
            // Only named base lines take part; they are split by orientation because horizontal
            // lines give the Y reference (nameV) and the others give the X reference (nameH).
            List<LineObject> lhs = new List<LineObject>();
            List<LineObject> lvs = new List<LineObject>();
            for (int i = 0; i < dp.BaseLines.Count; i++)
            {
                if (dp.BaseLines[i].Name != string.Empty)
                {
                    LineObject lObject = dp.BaseLines[i];
                    if (lObject.IsHorizontal)
                        lhs.Add(lObject);
                    else
                        lvs.Add(lObject);
                }
            }
            // Sort order matters only for ties: the search below replaces the best match only on a
            // strictly smaller distance, so among equally near lines the first one in sorted order
            // wins.
            LineSortComparer comparer = new LineSortComparer();
            if (isReverse)
                comparer.SortOrder = System.Windows.Forms.SortOrder.Descending;
            lhs.Sort(comparer);
            lvs.Sort(comparer);

            // Both names stay empty when no named line of that orientation exists, and the minimum
            // distances start at float.MaxValue so the first line always becomes the initial
            // match.
            string nameH = string.Empty;
            string nameV = string.Empty;
            float minDisH = float.MaxValue;
            float minDisV = float.MaxValue;
            for (int i = 0; i < lhs.Count; i++)
            {
                // Horizontal lines are compared by Y distance. Example: point.Y = 1000 and the
                // nearest line has Sy = 910, so the offset is 90 and, with isReverse false, nameV
                // becomes that line's name + "+90".
                if (Math.Abs(point.Y - lhs[i].Sy) < minDisV)
                {
                    minDisV = Math.Abs(point.Y - lhs[i].Sy);
                    // An exact float match yields the bare line name with no offset.
                    if (point.Y == lhs[i].Sy)
                        nameV = lhs[i].Name;
                    else if (point.Y > lhs[i].Sy)
                    {
                        // isReverse flips the sign so the label follows the reversed axis; the
                        // same point with isReverse true gives name + "-90".
                        if(!isReverse)
                            nameV = lhs[i].Name + "+" + (point.Y - lhs[i].Sy).ToString("0");
                        else
                            nameV = lhs[i].Name + "-" + (point.Y - lhs[i].Sy).ToString("0");
                    }
                    else
                    {
                        // Point below the line: the distance is written as a positive number after
                        // "-" (or "+" when reversed); ToString("0") rounds it to a whole number.
                        if (!isReverse)
                            nameV = lhs[i].Name + "-" + (lhs[i].Sy - point.Y).ToString("0");
                        else
                            nameV = lhs[i].Name + "+" + (lhs[i].Sy - point.Y).ToString("0");
                    }
                }
            }
            // The same search on the vertical lines uses X distance and fills nameH.
            for (int i = 0; i < lvs.Count; i++)
            {
                if (Math.Abs(point.X - lvs[i].Sx) < minDisH)
                {
                    minDisH = Math.Abs(point.X - lvs[i].Sx);
                    if (point.X == lvs[i].Sx)
                        nameH = lvs[i].Name;
                    else if (point.X > lvs[i].Sx)
                    {
                        if(!isReverse)
                            nameH = lvs[i].Name + "+" + (point.X - lvs[i].Sx).ToString("0");
                        else
                            nameH = lvs[i].Name + "-" + (point.X - lvs[i].Sx).ToString("0");
                    }
                    else
                    {
                        if(!isReverse)
                            nameH = lvs[i].Name + "-" + (lvs[i].Sx - point.X).ToString("0");
                        else
                            nameH = lvs[i].Name + "+" + (lvs[i].Sx - point.X).ToString("0");
                    }
                }
            }
            // The X-based label comes first and the Y-based label second, opposite to the order
            // the two loops run.
            return new string[] { nameH, nameV };
        }

        /// <summary>フーチングポリゴンが区画の何間に渡って位置しているかを取得</summary>
        /// <param name="dp">DrawingPanelオブジェクト</param>
        /// <param name="polygon">ポリゴンオブジェクト</param>
        public static string GetPolygonLocation(DrawingPanel dp, PolygonObject polygon)
        {
            // An empty string is returned whenever any of the four sides is missing.
            string loc = string.Empty;
            if (polygon.LeftSide != null && polygon.RightSide != null &&
                polygon.BottomSide != null && polygon.TopSide != null)
            {
                // Horizontal span of the polygon taken along its bottom edge, from the left side's
                // X to the right side's X.
                LineObject lh = new LineObject(
                    new PointF(polygon.LeftSide.Sx, polygon.BottomSide.Sy),
                    new PointF(polygon.RightSide.Sx, polygon.BottomSide.Sy));

                // Vertical span taken along the left edge, from the bottom side's Y to the top
                // side's Y.
                LineObject lv = new LineObject(
                    new PointF(polygon.LeftSide.Sx, polygon.BottomSide.Sy),
                    new PointF(polygon.LeftSide.Sx, polygon.TopSide.Sy));

                string rangeH = GetLineRange(dp, lh, false);
                string rangeV = GetLineRange(dp, lv, false);
                // Both ranges come from GetLineRange and are joined with "間, ", the horizontal
                // range first.
                loc = rangeH + "間, " + rangeV + "間";
            }
            return loc;
        }

        /// <summary>フーチングオブジェクトを取得</summary>
        /// <param name="dp">DrawingPanelオブジェクト</param>
        public List<Footing> GetFootingList(DrawingPanel dp)
        {
            try
            {
                // Builds the list from every line on the LineFooting layer; each line contributes
                // its vent-hole footings plus the pieces left after cutting those holes out.
                List<Footing> dataList = new List<Footing>();

                string[] layers = new string[] { LayerEnum.LineFooting.ToString() };
                string[] layers2 = new string[] { LayerEnum.VentHole.ToString() };

                Lines lineList = dp.Lines.SearchByLayer(layers);
                for (int i = 0; i < lineList.Count; i++)
                {
                    LineObject l = lineList[i];

                    // This Footing for the whole line is only passed to each VentHole as context;
                    // it is never added to dataList itself.
                    Footing data = new Footing(this, dp, l);

                    List<LineObject> subtractList = new List<LineObject>();

                    // フーチング上のベントホールを取得
                    Points pList = dp.Points.SearchOnLine(layers2, l);
                    for (int j = 0; j < pList.Count; j++)
                    {
                        VentHole vh = new VentHole(this, dp, pList[j], data);
                        subtractList.Add(vh.LineFooting.LObject);
                        dataList.Add(vh.LineFooting);
                    }

                    // フーチングからベントホール部を除外する
                    Lines addLines = l.GetSubtracted(subtractList);
                    for (int j = 0; j < addLines.Count; j++)
                    {
                        LineObject newLine = addLines[j];
                        // Each remaining piece gets the original line's data copied onto it so the
                        // new Footing carries the same properties.
                        newLine.CopyData(l);

                        // 新しいフーチング線を作成
                        Footing newFooting = new Footing(this, dp, newLine);
                        dataList.Add(newFooting);
                    }
                }

                return dataList;
            }
            catch (Exception e)
            {
                // Only the message is kept; the original exception type and stack trace are not
                // preserved.
                throw new System.ApplicationException(e.Message);
            }
        }

        #region テーブルの作成

        /// <summary>荷重テーブルの要素を作成</summary>
        public void CreateDeadLoadTable()
        {
            DataColumn dc = null;
            try
            {
                // Replaces any existing dead-load table with an empty one; the column names must
                // match what GetDeadLoad, GetDeadLoadType, GetDeadLoadList and
                // GetDeadLoadDetailTable read.
                m_DeadLoadTable = new DataTable("DeadLoad");

                // F_Type 列
                dc = new DataColumn("F_Type", typeof(string));
                m_DeadLoadTable.Columns.Add(dc);

                // F_Name 列
                dc = new DataColumn("F_Name", typeof(string));
                m_DeadLoadTable.Columns.Add(dc);

                // F_Detail 列
                dc = new DataColumn("F_Detail", typeof(string));
                m_DeadLoadTable.Columns.Add(dc);

                // F_Order 列
                dc = new DataColumn("F_Order", typeof(string));
                m_DeadLoadTable.Columns.Add(dc);
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".CreateDeadLoadTable)");
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }

        /// <summary>積載荷重テーブルの要素を作成</summary>
        public void CreateLiveLoadTable()
        {
            DataColumn dc = null;
            try
            {
                // Builds an empty live-load table whose three float columns are read by
                // GetLiveLoad.
                m_LiveLoadTable = new DataTable("LiveLoad");

                #region F_Type 種類
                dc = new DataColumn("F_Type", typeof(string));
                m_LiveLoadTable.Columns.Add(dc);
                #endregion

                #region F_Name 名称
                dc = new DataColumn("F_Name", typeof(string));
                m_LiveLoadTable.Columns.Add(dc);
                #endregion

                #region F_Use 用途
                dc = new DataColumn("F_Use", typeof(string));
                m_LiveLoadTable.Columns.Add(dc);
                #endregion

                #region F_Floor 床
                // F_Floor, F_Structure and F_Quake are read in this order as indexes 0, 1 and 2 by
                // both GetLiveLoad overloads.
                dc = new DataColumn("F_Floor", typeof(float));
                m_LiveLoadTable.Columns.Add(dc);
                #endregion

                #region F_Structure 構造
                dc = new DataColumn("F_Structure", typeof(float));
                m_LiveLoadTable.Columns.Add(dc);
                #endregion

                #region F_Quake 地震
                dc = new DataColumn("F_Quake", typeof(float));
                m_LiveLoadTable.Columns.Add(dc);
                #endregion

                #region F_Order 順番
                dc = new DataColumn("F_Order", typeof(string));
                m_LiveLoadTable.Columns.Add(dc);
                #endregion
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".CreateLiveLoadTable)");
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }

        /// <summary>積雪荷重テーブルの要素を作成</summary>
        public void CreateSnowLoadTable()
        {
            DataColumn dc = null;
            try
            {
                // Snow parameters are stored as item/value pairs, one row per parameter, rather
                // than one column each.
                m_SnowLoadTable = new DataTable("SnowLoad");

                // F_Item 列
                dc = new DataColumn("F_Item", typeof(string));
                m_SnowLoadTable.Columns.Add(dc);

                // F_Value 列
                dc = new DataColumn("F_Value", typeof(string));
                m_SnowLoadTable.Columns.Add(dc);

                // F_Order 列
                dc = new DataColumn("F_Order", typeof(string));
                m_SnowLoadTable.Columns.Add(dc);
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".CreateSnowLoadTable)");
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }

        #endregion

        #region 入力用テーブルの読み込み

        /// <summary>選択肢を読み込む</summary>
        public void ReadLoadItem()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xmlReader = null;
            try
            {
                // The user's item file is seeded from LoadItem.xml in the startup folder when it
                // or its directory is missing; an existing file is never overwritten.
                string dRoot = Path.GetDirectoryName(m_LoadItemFileName);

                string startupPath = Application.StartupPath + "\\" + "LoadItem.xml";
                if (Directory.Exists(dRoot))
                {
                    if (!File.Exists(m_LoadItemFileName))
                    {
                        File.Copy(startupPath, m_LoadItemFileName, true);
                    }
                }
                else
                {
                    Directory.CreateDirectory(dRoot);
                    File.Copy(startupPath, m_LoadItemFileName, true);
                }

                ds = new DataSet("FootingDesigner");
                // The file must exist by now; if the template copy failed, opening throws and the
                // empty catch below swallows it.
                fs = new FileStream(m_LoadItemFileName, FileMode.Open);
                xmlReader = new XmlTextReader(fs);
                // With no resolver, the reader does not fetch external entities or DTDs referenced
                // by the file.
                xmlReader.XmlResolver = null;
                ds.ReadXml(xmlReader);
                xmlReader.Close();
                fs.Close();

                // Only tables present in the file replace the fields; a missing table leaves the
                // previous value in place.
                if (ds.Tables.Contains("DeadLoad")) m_DeadLoadItemTable = ds.Tables["DeadLoad"];
                if (ds.Tables.Contains("LiveLoad")) m_LiveLoadItemTable = ds.Tables["LiveLoad"];
            }
            catch
            {
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xmlReader != null && xmlReader.ReadState != ReadState.Closed) xmlReader.Close();
                if (fs != null) fs.Close();
            }
        }

        #endregion

        /// <summary>フィルタ式に埋め込む文字列をエスケープする</summary>
        private static string EscapeFilterValue(string value)
        {
            // Null becomes an empty literal. Single quotes are doubled because filter expressions
            // delimit strings with them, so "O'Neil" becomes "O''Neil" and cannot end the literal
            // early.
            if (value == null) return string.Empty;
            return value.Replace("'", "''");
        }

        /// <summary>テーブルから取得したフォームの値を返す</summary>
        public string GetLoadItemString(DataTable dt, string type, bool isDropDownList)
        {
            try
            {
                System.Text.StringBuilder sb = new StringBuilder();
                if (dt != null)
                {
                    // Selects the items of one type ordered by the text of F_Order.
                    string filter = "F_Type = '" + EscapeFilterValue(type) + "'";
                    string sort = "F_Order";
                    DataRow[] rows = dt.Select(filter, sort, DataViewRowState.CurrentRows);
                    // Non-dropdown lists get a leading "|", which adds an empty first entry.
                    // Example: items A and B give "A|B" for a dropdown and "|A|B" otherwise; no
                    // matching rows give "" in both cases.
                    if (!isDropDownList && rows.Length > 0) sb.Append("|");
                    for (int i = 0; i < rows.Length; i++)
                    {
                        sb.Append(rows[i]["F_Item"].ToString());
                        // The separator goes only between items, so there is no trailing "|".
                        if (i < rows.Length - 1) sb.Append("|");
                    }
                }
                return sb.ToString();
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".GetLoadItemString)");
            }
        }

        #region 計算用テーブルの読み込み・書き込み

        /// <summary>荷重テーブルを読み込む</summary>
        public void ReadLoadTable(string fileName)
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xmlReader = null;
            try
            {
                ds = new DataSet("FootingDesigner");
                // The file must already exist; FileMode.Open throws otherwise, and the error is
                // rethrown with the method name.
                fs = new FileStream(fileName, FileMode.Open);
                xmlReader = new XmlTextReader(fs);
                xmlReader.XmlResolver = null;
                ds.ReadXml(xmlReader);
                xmlReader.Close();
                fs.Close();

                // Each table is replaced only if the file contains it, so a file without SnowLoad
                // keeps the current snow table and snow fields.
                if (ds.Tables.Contains("DeadLoad")) m_DeadLoadTable = ds.Tables["DeadLoad"];
                if (ds.Tables.Contains("LiveLoad")) m_LiveLoadTable = ds.Tables["LiveLoad"];

                if (ds.Tables.Contains("SnowLoad"))
                {
                    m_SnowLoadTable = ds.Tables["SnowLoad"];
                    // Copies the snow parameters into fields by matching the exact item text;
                    // unknown items are ignored and non-numeric values throw.
                    for (int i = 0; i < m_SnowLoadTable.Rows.Count; i++)
                    {
                        DataRow row = m_SnowLoadTable.Rows[i];
                        // The percentage items are stored as read here, not divided by 100 as
                        // GetSnowLoad does with its own copies.
                        if (row["F_Item"].ToString() == "垂直積雪量(cm)") m_SnowDepth = Convert.ToSingle(row["F_Value"]);
                        else if (row["F_Item"].ToString() == "単位荷重(N/cm/m2)") m_SnowWeight = Convert.ToSingle(row["F_Value"]);
                        else if (row["F_Item"].ToString() == "屋根勾配(/10)") m_RoofPitchForSnow = Convert.ToSingle(row["F_Value"]);
                        else if (row["F_Item"].ToString() == "屋根形状係数") m_RoofCoef = Convert.ToSingle(row["F_Value"]);
                        else if (row["F_Item"].ToString() == "長期積雪の低減率(%)") m_LongDecreasingForSnow = Convert.ToSingle(row["F_Value"]);
                        else if (row["F_Item"].ToString() == "短期積雪の低減率(%)") m_ShortDecreasingForSnow = Convert.ToSingle(row["F_Value"]);
                    }
                }
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".ReadLoadTable)");
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xmlReader != null && xmlReader.ReadState != ReadState.Closed) xmlReader.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>荷重テーブルを書き込む</summary>
        public void WriteLoadTable(string fileName)
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextWriter xmlWriter = null;
            try
            {
                // Rows with a blank F_Type are dropped before saving. The loop runs backwards so a
                // deletion cannot shift rows that are still to be visited.
                for (int i = m_DeadLoadTable.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow row = m_DeadLoadTable.Rows[i];
                    // Rows already marked Deleted are skipped, because reading a field of a
                    // deleted row throws.
                    if (row.RowState != DataRowState.Deleted && row["F_Type"].ToString().Trim() == string.Empty)
                        row.Delete();
                }

                for (int i = m_LiveLoadTable.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow row = m_LiveLoadTable.Rows[i];
                    if (row.RowState != DataRowState.Deleted && row["F_Type"].ToString().Trim() == string.Empty)
                        row.Delete();
                }

                ds = new DataSet("FootingDesigner");
                // Copies are added because a DataTable can belong to only one DataSet. All three
                // tables must exist here, otherwise Copy throws on null and the call fails.
                ds.Tables.Add(m_DeadLoadTable.Copy());
                ds.Tables.Add(m_LiveLoadTable.Copy());
                ds.Tables.Add(m_SnowLoadTable.Copy());

                // FileMode.Create overwrites any existing file at this path.
                fs = new FileStream(fileName, FileMode.Create);
                // Shift-JIS encoding is written explicitly so the Japanese item names in the
                // tables round-trip through ReadLoadTable.
                xmlWriter = new XmlTextWriter(fs, System.Text.Encoding.GetEncoding("Shift-JIS"));
                xmlWriter.Formatting = Formatting.Indented;

                xmlWriter.WriteStartDocument();
                ds.WriteXml(xmlWriter);
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".WriteLoadTable)");
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xmlWriter != null && xmlWriter.WriteState != WriteState.Closed) xmlWriter.Close();
                if (fs != null) fs.Close();
            }
        }

        #endregion

        #region 荷重の計算

        /// <summary>金物テーブルを読み込む</summary>
        public void ReadHardware()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xmlReader = null;
            try
            {
                // Same seeding as ReadLoadItem, with one addition: a user copy older than the
                // Hardware.xml template is backed up and replaced by the template.
                string dRoot = Path.GetDirectoryName(m_HardwareFileName);

                string startupPath = Application.StartupPath + "\\" + "Hardware.xml";
                if (Directory.Exists(dRoot))
                {
                    if (File.Exists(m_HardwareFileName))
                    {
                        DateTime dtTemplate = File.GetLastWriteTime(m_HardwareFileName);
                        DateTime dtStartup = File.GetLastWriteTime(startupPath);
                        // Only an older user file is replaced; a user file newer than the
                        // template, or with the same timestamp, is kept as is.
                        if (dtTemplate < dtStartup)
                        {
                            string name = GetFileNameWithoutExt(m_HardwareFileName);
                            // The backup name inserts "_" plus the user file's own last-write date
                            // as yyMMdd after the file name, so each outdated copy keeps a dated
                            // name.
                            string date = "_" + dtTemplate.ToString("yyMMdd");
                            string backup = m_HardwareFileName.Replace(name, name + date);
                            // An earlier backup with the same date is deleted first because
                            // File.Move fails when the destination exists.
                            if (File.Exists(backup)) File.Delete(backup);

                            File.Move(m_HardwareFileName, backup);
                            File.Copy(startupPath, m_HardwareFileName, true);
                        }
                    }
                    else
                    {
                        File.Copy(startupPath, m_HardwareFileName, true);
                    }
                }
                else
                {
                    Directory.CreateDirectory(dRoot);
                    File.Copy(startupPath, m_HardwareFileName, true);
                }

                ds = new DataSet("FootingDesigner");
                fs = new FileStream(m_HardwareFileName, FileMode.Open);
                xmlReader = new XmlTextReader(fs);
                xmlReader.XmlResolver = null;
                ds.ReadXml(xmlReader);
                xmlReader.Close();
                fs.Close();

                // Both tables are needed later: GetHardwareList and GetHoleDownList read the
                // hardware table, and GetAnchorBoltList reads the anchor bolt table.
                if (ds.Tables.Contains("Hardware")) m_HardwareTable = ds.Tables["Hardware"];
                if (ds.Tables.Contains("AnchorBolt")) m_AnchorBoltTable = ds.Tables["AnchorBolt"];
            }
            catch (Exception e)
            {
                string msg = e.Message + "(" + m_ClassName + ".ReadHardware)";
                // Unlike the other methods, the original exception is kept as the inner exception.
                throw new System.ApplicationException(msg, e);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xmlReader != null && xmlReader.ReadState != ReadState.Closed) xmlReader.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>固定荷重を求める</summary>
        public float GetDeadLoad(string name)
        {
            try
            {
                // Stays 0 when the table is missing, no row matches, or the detail text has no
                // usable number.
                float arm = 0;

                if (m_DeadLoadTable != null)
                {
                    string filter = "F_Name = '" + EscapeFilterValue(name) + "'";
                    // Only the first row with this name is used when several share it.
                    DataRow[] rows = m_DeadLoadTable.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                    if (rows.Length > 0)
                    {
                        string type = rows[0]["F_Type"].ToString();
                        string str = rows[0]["F_Detail"].ToString();
                        // F_Detail is expected as "label:value" or "label:terms=total". Example:
                        // "Roof:Tile640+Base120=760" has "Tile640+Base120=760" after the colon,
                        // which is not numeric, so the text after "=" gives 760.
                        int index = str.IndexOf(":");
                        if (index != -1)
                        {
                            string nStr = str.Substring(index + 1).Trim();
                            // Text after the colon that is already numeric is used directly, with
                            // no "=" needed.
                            if (Information.IsNumeric(nStr))
                            {
                                arm = Convert.ToSingle(nStr);
                            }
                            else
                            {
                                index = nStr.IndexOf("=");
                                if (index != -1)
                                {
                                    nStr = nStr.Substring(index + 1).Trim();
                                    if (Information.IsNumeric(nStr))
                                    {
                                        arm = Convert.ToSingle(nStr);
                                    }
                                }
                            }
                        }
                    }
                }
                return arm;
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".GetDeadLoad)");
            }
        }

        /// <summary>数値文字列を分断する</summary>
        public string[] GetItemLoad(string s)
        {
            // Default when no numeric tail is found: an empty name and "0", which
            // GetDeadLoadDetailTable converts without error.
            string[] item = new string[] { string.Empty, "0" };
            s = s.Trim();
            // Strings shorter than five characters are never split and always return the default.
            if (s.Length >= 5)
            {
                // Tries the longest tail first, from five characters down to one, and stops at the
                // first numeric one. Example: "Tile640" fails on "le640" and "e640", then "640" is
                // numeric, giving {"Tile", "640"}.
                string n = s.Substring(s.Length - 5);
                if (Information.IsNumeric(n))
                {
                    // At most five trailing characters are taken as the value; for "Board123456"
                    // the value is "23456" and the name keeps the rest, "Board1".
                    item[0] = s.Substring(0, s.Length - 5).Trim();
                    item[1] = n.Trim();
                    return item;
                }
                n = s.Substring(s.Length - 4);
                if (Information.IsNumeric(n))
                {
                    item[0] = s.Substring(0, s.Length - 4).Trim();
                    item[1] = n.Trim();
                    return item;
                }
                n = s.Substring(s.Length - 3);
                if (Information.IsNumeric(n))
                {
                    item[0] = s.Substring(0, s.Length - 3).Trim();
                    item[1] = n.Trim();
                    return item;
                }
                n = s.Substring(s.Length - 2);
                if (Information.IsNumeric(n))
                {
                    item[0] = s.Substring(0, s.Length - 2).Trim();
                    item[1] = n.Trim();
                    return item;
                }
                n = s.Substring(s.Length - 1);
                if (Information.IsNumeric(n))
                {
                    item[0] = s.Substring(0, s.Length - 1).Trim();
                    item[1] = n.Trim();
                    return item;
                }
            }
            return item;
        }

        /// <summary>積載荷重を求める</summary>
        /// <param name="name">用途名</param>
        public float[] GetLiveLoad(string name)
        {
            try
            {
                // All three values stay 0 when the table is missing or the name is not found.
                float[] loads = new float[3];
                if (m_LiveLoadTable != null)
                {
                    string filter = "F_Name = '" + EscapeFilterValue(name) + "'";
                    DataRow[] rows = m_LiveLoadTable.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                    if (rows.Length > 0)
                    {
                        // Values come from the first row with this name, in the column order set
                        // up by CreateLiveLoadTable.
                        loads[0] = Convert.ToSingle(rows[0]["F_Floor"]);
                        loads[1] = Convert.ToSingle(rows[0]["F_Structure"]);
                        loads[2] = Convert.ToSingle(rows[0]["F_Quake"]);
                    }
                }
                return loads;
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".GetLiveLoad)");
            }
        }
        /// <summary>積載荷重を求める</summary>
        /// <param name="name">用途名</param>
        /// <param name="type">荷重種類</param>
        public float GetLiveLoad(string name, LiveLoadTypeEnum type)
        {
            try
            {
                if (m_LiveLoadTable != null)
                {
                    string filter = "F_Name = '" + EscapeFilterValue(name) + "'";
                    DataRow[] rows = m_LiveLoadTable.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                    if (rows.Length > 0)
                    {
                        // The enum value cast to int indexes this array, so it must be 0, 1 or 2;
                        // any other value throws and is rethrown.
                        string[] fs = new string[] { "F_Floor", "F_Structure", "F_Quake" };
                        return Convert.ToSingle(rows[0][fs[(int)type]]);
                    }
                }
                // Unknown name or missing table gives 0, the same as the array overload.
                return 0;
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".GetLiveLoad)");
            }
        }

        /// <summary>積載荷重を求める</summary>
        /// <param name="use">用途名</param>
        public float[] GetLiveLoadArray(string use)
        {
            try
            {
                float[] lives = new float[3];
                // Reads the item table filled by ReadLoadItem, not the calculation table, and
                // matches on F_Item instead of F_Name.
                if (m_LiveLoadItemTable != null)
                {
                    string filter = "F_Item = '" + EscapeFilterValue(use) + "'";
                    string sort = "F_Order";
                    // With several matches, the one with the lowest F_Order text wins.
                    DataRow[] rows = m_LiveLoadItemTable.Select(filter, sort, DataViewRowState.CurrentRows);
                    if (rows.Length > 0)
                    {
                        lives[0] = Convert.ToSingle(rows[0]["F_Floor"]);
                        lives[1] = Convert.ToSingle(rows[0]["F_Structure"]);
                        lives[2] = Convert.ToSingle(rows[0]["F_Quake"]);
                    }
                }
                return lives;
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".GetLiveLoad)");
            }
        }

        #endregion

        #region 特殊計算式

        /// <summary>積雪荷重を求める</summary>
        public float GetSnowLoad()
        {
            try
            {
                float sMax = 0;
                // Returns 0 when no snow table exists. The values are re-read from the table on
                // every call instead of using the fields set by ReadLoadTable.
                if (m_SnowLoadTable != null)
                {
                    float snowDepth = 0;
                    float snowWeight = 0;
                    float roofPitch = 0;
                    float longDecreasing = 0;
                    float shortDecreasing = 0;
                    for (int i = 0; i < m_SnowLoadTable.Rows.Count; i++)
                    {
                        DataRow row = m_SnowLoadTable.Rows[i];
                        // Items missing from the table leave their value at 0; a missing depth or
                        // weight makes the whole result 0 before rounding.
                        if (row["F_Item"].ToString() == "垂直積雪量(cm)") snowDepth = Convert.ToSingle(row["F_Value"]);
                        else if (row["F_Item"].ToString() == "単位荷重(N/cm/m2)") snowWeight = Convert.ToSingle(row["F_Value"]);
                        else if (row["F_Item"].ToString() == "屋根勾配(/10)") roofPitch = Convert.ToSingle(row["F_Value"]);
                        else if (row["F_Item"].ToString() == "長期積雪の低減率(%)") longDecreasing = Convert.ToSingle(row["F_Value"]) / 100f;
                        else if (row["F_Item"].ToString() == "短期積雪の低減率(%)") shortDecreasing = Convert.ToSingle(row["F_Value"]) / 100f;
                    }

                    // 積雪荷重
                    float coef = (float)Math.Sqrt(Math.Cos(1.5 * roofPitch / 10d));
                    sMax = snowDepth * snowWeight * coef;
                    // Rounds up to the next multiple of 10, and exact multiples still move up by
                    // 10. Example: depth 30 and weight 20 at pitch 0 give 600, so (int)60 + 1 = 61
                    // and the result is 610.
                    sMax = ((int)(sMax / 10.0f) + 1) * 10;
                }
                return sMax;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".GetSnowLoad)");
            }
        }

        # endregion

        #region 入力用リストの取得

        /// <summary>荷重の種類リストを返す</summary>
        public List<string> GetDeadLoadType(string name)
        {
            // Collects distinct types in table row order with no sorting; an unknown name or
            // missing table returns an empty list.
            List<string> l = new List<string>();
            if (m_DeadLoadTable != null)
            {
                string filter = "F_Name = '" + EscapeFilterValue(name) + "'";
                DataRow[] rows = m_DeadLoadTable.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                for (int i = 0; i < rows.Length; i++)
                {
                    string s = rows[i]["F_Type"].ToString();
                    if (!l.Contains(s)) l.Add(s);
                }
            }
            return l;
        }

        /// <summary>固定荷重コンボボックスのリストを返す</summary>
        public List<string> GetDeadLoadList(string type, bool addOther)
        {
            List<string> l = new List<string>();
            if (m_DeadLoadTable != null)
            {
                string filter = string.Empty;
                // An empty type leaves the filter empty, which selects every row. A non-empty type
                // also includes the "その他" rows when addOther is true.
                if (type != string.Empty)
                {
                    filter = "F_Type = '" + EscapeFilterValue(type) + "' OR F_Type = 'その他'";
                    if (!addOther)
                        filter = "F_Type = '" + EscapeFilterValue(type) + "'";
                }

                string sort = "F_Order";
                DataRow[] rows = m_DeadLoadTable.Select(filter, sort, DataViewRowState.CurrentRows);
                // Names are not de-duplicated, so a name stored under both types appears twice.
                for (int i = 0; i < rows.Length; i++)
                {
                    l.Add(rows[i]["F_Name"].ToString());
                }
            }
            return l;
        }

        /// <summary>積載荷重コンボボックスのリストを返す</summary>
        public string[] GetLiveLoadList(string type, bool addOther)
        {
            try
            {
                string filter = string.Empty;
                if (type != string.Empty)
                {
                    filter = "F_Type = '" + EscapeFilterValue(type) + "' OR F_Type = 'その他'";
                    if (!addOther) 
                        filter = "F_Type = '" + EscapeFilterValue(type) + "'";
                }

                string sort = "F_Order";
                // Unlike the dead-load version there is no null check; a missing live-load table
                // throws and is rethrown with the method name.
                DataRow[] rows = m_LiveLoadTable.Select(filter, sort, DataViewRowState.CurrentRows);
                string[] strs = new string[rows.Length];
                for (int i = 0; i < rows.Length; i++)
                {
                    strs[i] = rows[i]["F_Name"].ToString();
                }
                return strs;
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".GetLiveLoadList)");
            }
        }

        /// <summary>金物コンボボックスのリストを返す</summary>
        public List<string> GetHardwareList(string type)
        {
            try
            {
                List<string> l = new List<string>();
                // Only rows marked as shown are listed; a non-empty type narrows the list further.
                string filter = "F_Show = true";
                if (type != string.Empty) filter = "F_Show = true AND F_Type = '" + EscapeFilterValue(type) + "'";
                string sort = "F_Order";
                // ReadHardware must have filled m_HardwareTable first; a null table throws and the
                // exception is rethrown with only its message.
                DataRow[] rows = m_HardwareTable.Select(filter, sort, DataViewRowState.CurrentRows);
                for (int i = 0; i < rows.Length; i++)
                {
                    string s = rows[i]["F_Name"].ToString();
                    // Duplicate names are dropped and the first occurrence in F_Order order is
                    // kept.
                    if (!l.Contains(s)) l.Add(rows[i]["F_Name"].ToString());
                }
                return l;
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message);
            }
        }
        
        /// <summary>アンカーボルトコンボボックスのリストを返す</summary>
        public List<string> GetAnchorBoltList()
        {
            try
            {
                List<string> l = new List<string>();
                string filter = "F_Show = true";
                string sort = "F_Order";
                // Needs m_AnchorBoltTable from ReadHardware; a null table throws and the exception
                // is rethrown.
                DataRow[] rows = m_AnchorBoltTable.Select(filter, sort, DataViewRowState.CurrentRows);
                for (int i = 0; i < rows.Length; i++)
                {
                    string s = rows[i]["F_Name"].ToString();
                    if (!l.Contains(s)) l.Add(rows[i]["F_Name"].ToString());
                }
                return l;
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message);
            }
        }

        /// <summary>ホールダウン金物名のリストを返す</summary>
        public string[] GetHoleDownList()
        {
            List<string> l = new List<string>();
            // A missing hardware table returns an empty array instead of throwing; duplicate names
            // are kept.
            if (m_HardwareTable != null)
            {
                string filter = "F_Type = 'ホールダウン金物' AND F_Show = 'true'";
                string sort = "F_Order";
                DataRow[] rows = m_HardwareTable.Select(filter, sort, DataViewRowState.CurrentRows);
                for (int i = 0; i < rows.Length; i++)
                {
                    l.Add(rows[i]["F_Name"].ToString());
                }
            }
            return l.ToArray();
        }

        #endregion

        #region 固定荷重詳細テーブルの取得

        /// <summary>使用されている固定荷重の内訳テーブルを返す</summary>
        public DataTable GetDeadLoadDetailTable(DrawingPanel dp)
        {
            DataColumn dc = null;
            // Names of dead loads actually assigned to drawing lines and polygons; later it
            // decides which "その他" rows get a breakdown.
            List<string> l = new List<string>();
            try
            {
                DataTable dt = new DataTable("DeadLoadDetail");

                dc = new DataColumn("F_Type", Type.GetType("System.String"));
                dt.Columns.Add(dc);

                dc = new DataColumn("F_Name", Type.GetType("System.String"));
                dt.Columns.Add(dc);

                dc = new DataColumn("F_Item", Type.GetType("System.String"));
                dt.Columns.Add(dc);

                dc = new DataColumn("F_Value", Type.GetType("System.Single"));
                dt.Columns.Add(dc);

                dc = new DataColumn("F_Order", Type.GetType("System.String"));
                dt.Columns.Add(dc);

                // Only objects whose info carries a DeadLoadName count; the same name may be added
                // many times, which only affects the Contains check.
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    if (dp.Lines[i].Info.ContainsKey(PropertyEnum.DeadLoadName.ToString()))
                        l.Add(dp.Lines[i].Info[PropertyEnum.DeadLoadName.ToString()].ToString());
                }

                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Info.ContainsKey(PropertyEnum.DeadLoadName.ToString()))
                        l.Add(dp.Polygons[i].Info[PropertyEnum.DeadLoadName.ToString()].ToString());
                }

                if (m_DeadLoadTable != null)
                {
                    // Only these two types are broken down, and every "1階床" row is included
                    // whether or not it is used in the drawing.
                    string[] strs = new string[] { "1階床", "その他" };
                    for (int k = 0; k < strs.Length; k++)
                    {
                        string filter = "F_Type = '" + strs[k] + "'";
                        string sort = "F_Order";
                        DataRow[] rows = m_DeadLoadTable.Select(filter, sort, DataViewRowState.CurrentRows);
                        for (int i = 0; i < rows.Length; i++)
                        {
                            string t = rows[i]["F_Type"].ToString();
                            string n = rows[i]["F_Name"].ToString();
                            if (l.Contains(n) || rows[i]["F_Type"].ToString() == "1階床")
                            {
                                string str = rows[i]["F_Detail"].ToString();
                                int index = str.IndexOf(":");
                                int index2 = str.IndexOf("=");
                                // Rows are broken down only if their detail has both ":" and "=",
                                // and the terms between them are split on "+". Example:
                                // "Roof:Tile640+Base120=760" gives "Tile640" and "Base120", which
                                // become rows (Tile, 640) and (Base, 120).
                                if (index != -1 && index2 != -1)
                                {
                                    // The "=" must come after the ":"; otherwise the substring
                                    // length is negative, Substring throws, and the table build
                                    // fails.
                                    string[] ms = str.Substring(index + 1, index2 - index - 1).Split('+');
                                    for (int m = 0; m < ms.Length; m++)
                                    {
                                        // Terms without a numeric tail of at most five characters
                                        // become an empty item with value 0.
                                        string[] item = GetItemLoad(ms[m]);

                                        DataRow newRow = dt.NewRow();
                                        newRow["F_Type"] = t;
                                        newRow["F_Name"] = n;
                                        newRow["F_Item"] = item[0];
                                        newRow["F_Value"] = Convert.ToSingle(item[1]);
                                        // The order key joins the type index, row index and term
                                        // index, each padded to two digits, so the second term of
                                        // the first row of the first type gets "000001" and text
                                        // sorting follows that nesting.
                                        newRow["F_Order"] = k.ToString("00") + i.ToString("00") + m.ToString("00");
                                        dt.Rows.Add(newRow);
                                    }
                                }
                            }
                        }
                    }
                }
                return dt;
            }
            catch (Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + m_ClassName + ".GetDeadLoadDetailTable)");
            }
            finally
            {
                if (dc != null) dc.Dispose();

                l = null;
            }
        }

        #endregion

        #endregion
    }
}
