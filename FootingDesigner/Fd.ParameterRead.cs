/*
 * Saves the application settings to a config XML file and loads the design parameters from a
 * parameter XML file. WriteConfig puts company details, user, folders, the CAD setting, up to
 * three recent files and the last output folder into a one-row "Config" table and writes it as
 * Shift-JIS XML to m_ConfigFileName. ReadParameter first makes sure m_ParameterFileName exists,
 * copying a default Parameter.xml from the startup folder if needed. It then reads the "Parameter"
 * table, keeps a copy in m_ParameterTable, and assigns each row's F_Value to the member of
 * Footing, Slab or VentHole that its F_Item names. Both methods swallow every exception and
 * release their objects in finally blocks.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// グローバルクラス
    /// </summary>
    public partial class Fd : IDisposable
    {
        /// <summary>
        /// config.xmlファイルにアプリケーションの情報を書き込む
        /// </summary>
        public void WriteConfig()
        {
            // These are declared null outside the try so the finally block can tell which objects
            // were actually created before an exception.
            DataSet ds = null;
            DataTable dt = null;
            DataColumn dc = null;
            DataRow dr;
            FileStream fs = null;
            XmlTextWriter writer = null;
            try
            {
                // DataSet.WriteXml uses the data set name as the root element and the table name
                // as the element for each row, so the file gets a FootingDesigner root and one
                // Config element.
                ds = new DataSet("FootingDesigner");
                dt = new DataTable("Config");
                // Each column name becomes a child element name in the file. Every column is a
                // string, so non-string settings must be turned into text before they are stored.
                dc = new DataColumn("F_CompanyName", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_CompanyAddress", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_CompanyPhone", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_CompanyUrl", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_User", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_OfficeInfo", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_ArchitectInfo", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_JobFolder", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_DrawingFrameFolder", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_Cad", typeof(string));
                dt.Columns.Add(dc);
                // There are exactly three recent-file slots; any older entries in m_RecentFiles
                // are not written.
                dc = new DataColumn("F_RecentFile0", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_RecentFile1", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_RecentFile2", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("F_RecentOutputFolder", typeof(string));
                dt.Columns.Add(dc);
                // The table holds exactly one row, which carries every setting.
                dr = dt.NewRow();
                dr["F_CompanyName"] = m_MyCompanyName;
                dr["F_CompanyAddress"] = m_MyCompanyAddress;
                dr["F_CompanyPhone"] = m_MyCompanyPhone;
                dr["F_CompanyUrl"] = m_MyCompanyUrl;
                dr["F_User"] = m_MyName;
                dr["F_OfficeInfo"] = m_MyOfficeInfo;
                dr["F_ArchitectInfo"] = m_MyArchitectInfo;
                dr["F_JobFolder"] = m_JobFolder;
                dr["F_DrawingFrameFolder"] = m_DrawingFrameFolder;
                // m_Cad is stored as its ToString text, not as a typed value.
                dr["F_Cad"] = m_Cad.ToString();
                // Slots are filled from the end of m_RecentFiles backwards. For example, with a
                // list of [a, b, c, d], RecentFile0 = d, RecentFile1 = c and RecentFile2 = b, and
                // a is dropped. With a single entry only RecentFile0 is set, and the other two
                // stay DBNull.
                if (m_RecentFiles.Count > 0)
                {
                    dr["F_RecentFile0"] = m_RecentFiles[m_RecentFiles.Count - 1];
                }
                if (m_RecentFiles.Count > 1)
                {
                    dr["F_RecentFile1"] = m_RecentFiles[m_RecentFiles.Count - 2];
                }
                if (m_RecentFiles.Count > 2)
                {
                    dr["F_RecentFile2"] = m_RecentFiles[m_RecentFiles.Count - 3];
                }
                // The output folder is kept only if it still exists on disk at save time;
                // otherwise an empty string is saved in its place.
                if (Directory.Exists(m_RecentOutputFolder))
                {
                    dr["F_RecentOutputFolder"] = m_RecentOutputFolder;
                }
                else
                {
                    dr["F_RecentOutputFolder"] = string.Empty;
                }
                dt.Rows.Add(dr);
                ds.Tables.Add(dt);
                // FileMode.Create creates the file or truncates an existing one, so the previous
                // config content is fully replaced. If the folder does not exist, this throws and
                // the empty catch silently skips the save.
                fs = new FileStream(m_ConfigFileName, FileMode.Create);
                // Shift-JIS is used for the bytes. WriteStartDocument then writes an XML
                // declaration naming that encoding, so readers can decode the Japanese text in
                // company and user fields.
                writer = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));
                // Indentation only affects the layout of the file, not its content.
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteStartDocument();
                ds.WriteXml(writer);
                // Closing the XmlTextWriter also closes the FileStream under it, so the following
                // fs.Close has no further effect on success.
                writer.Close();
                fs.Close();
            }
            catch
            {
            }
            finally
            {
                // This block runs after success or after any exception, since the empty catch
                // swallows every error and the caller gets no signal that the save failed. Only
                // the last DataColumn created is held in dc, so that one is the only column
                // disposed here.
                if (ds != null)
                {
                    ds.Dispose();
                }
                if (dt != null)
                {
                    dt.Dispose();
                }
                if (dc != null)
                {
                    dc.Dispose();
                }
                // The WriteState check stops the writer from being closed a second time after a
                // normal run. On the error path the writer may still be open and is closed here.
                if ((writer != null) && (writer.WriteState != WriteState.Closed))
                {
                    writer.Close();
                }
                // This closes the stream even when the exception came before the writer was built,
                // for example from the XmlTextWriter constructor.
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        /// <summary>
        /// Parameter.xmlファイルを読み込んで各パラメーターに代入する
        /// </summary>
        public void ReadParameter()
        {
            // As in WriteConfig, these start as null so the finally block can close only what was
            // opened.
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader reader = null;
            try
            {
                ds = new DataSet("FootingDesigner");
                // This is the folder that holds the user's parameter file; it is checked and
                // created if needed below.
                string d = Path.GetDirectoryName(m_ParameterFileName);
                // This default template is expected to sit beside the executable. It is the seed
                // for a first run.
                string defaultFileName = Application.StartupPath + @"\Parameter.xml";
                // An existing user parameter file is never overwritten; the template is copied
                // only when the file is missing. When the folder is missing too, it is created
                // first and the copy always happens.
                if (Directory.Exists(d))
                {
                    if (!File.Exists(m_ParameterFileName))
                    {
                        // If the template itself is missing, File.Copy throws, the catch swallows
                        // it, and no parameter is changed.
                        File.Copy(defaultFileName, m_ParameterFileName, true);
                    }
                }
                else
                {
                    Directory.CreateDirectory(d);
                    File.Copy(defaultFileName, m_ParameterFileName, true);
                }
                // FileMode.Open needs the file to exist, which the seeding steps above are there
                // to ensure.
                fs = new FileStream(m_ParameterFileName, FileMode.Open);
                reader = new XmlTextReader(fs);
                // With a null resolver, external DTDs or entities named in the file are not
                // fetched while reading.
                reader.XmlResolver = null;
                // ReadXml with no schema infers tables from the element names. Each Parameter
                // element becomes a row, and its F_Item and F_Value children become columns.
                ds.ReadXml(reader);
                // The reader and stream are closed as soon as the data is in memory, before the
                // rows are applied.
                reader.Close();
                fs.Close();
                // If the file has no Parameter elements, nothing is assigned and m_ParameterTable
                // keeps whatever it held before.
                if (ds.Tables.Contains("Parameter"))
                {
                    // Copy duplicates both schema and rows, so m_ParameterTable stays usable after
                    // ds is disposed in the finally block.
                    m_ParameterTable = ds.Tables["Parameter"].Copy();
                    // Rows are applied in file order. If an item appears twice, the later row's
                    // value is the one that remains.
                    for (int i = 0; i < ds.Tables["Parameter"].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables["Parameter"].Rows[i];
                        // If F_Item is empty or holds an unknown name, it matches no branch and
                        // the row is silently ignored.
                        string item = dr["F_Item"].ToString();
                        //各変数にValueを代入
                        if (item == "ConcreteType")
                        {
                            // String-typed parameters are stored exactly as written in the file,
                            // with no check against a list of allowed values.
                            Footing.ConcreteType = dr["F_Value"].ToString();
                        }
                        else if (item == "Fc")
                        {
                            // Convert.ToSingle parses using the current culture. Text that does
                            // not parse, or a DBNull value, throws, and the outer catch then ends
                            // the whole loop. For example, if the fifth row holds "abc", the first
                            // four rows are applied and the fifth and later rows are skipped.
                            Footing.Fc = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SmallBar")
                        {
                            Footing.SmallBar = dr["F_Value"].ToString();
                        }
                        else if (item == "LargeBar")
                        {
                            Footing.LargeBar = dr["F_Value"].ToString();
                        }
                        else if ((item == "ftl") || (item == "ftlSmall"))
                        {
                            // Both the name "ftl" and the name "ftlSmall" feed ftlSmall, so files
                            // using either name load into the same member.
                            Footing.ftlSmall = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if ((item == "fts") || (item == "ftsSmall"))
                        {
                            // Likewise, "fts" and "ftsSmall" both set ftsSmall. Because this
                            // branch comes first, any ftsSmall row is taken here.
                            Footing.ftsSmall = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "ftlLarge")
                        {
                            // The large-bar value is read only from "ftlLarge"; there is no short
                            // alias for it.
                            Footing.ftlLarge = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if ((item == "ftsLarge") || (item == "ftsSmall"))
                        {
                            Footing.ftsLarge = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SgRc")
                        {
                            Footing.SgRc = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SgC")
                        {
                            Footing.SgC = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SgSoil")
                        {
                            Footing.SgSoil = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "EarthPressureCoef")
                        {
                            Footing.EarthPressureCoef = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "AlphaMax")
                        {
                            Footing.AlphaMax = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "BaseExtRatio")
                        {
                            Footing.BaseExtRatio = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "BaseMax")
                        {
                            Footing.BaseMax = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "StirrupPitchMax")
                        {
                            Footing.StirrupPitchMax = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "StirrupPitchMin")
                        {
                            Footing.StirrupPitchMin = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "BaseBarPitchMax")
                        {
                            Footing.BaseBarPitchMax = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "BaseBarPitchMin")
                        {
                            Footing.BaseBarPitchMin = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "StirrupKt")
                        {
                            Footing.StirrupKt = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "StirrupKb")
                        {
                            Footing.StirrupKb = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "StirrupKl")
                        {
                            Footing.StirrupKl = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "StirrupKs")
                        {
                            Footing.StirrupKs = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "StirrupKsDouble")
                        {
                            Footing.StirrupKsDouble = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "TransmitBarKs")
                        {
                            Footing.TransmitBarKs = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "UpperBarCenter")
                        {
                            Footing.UpperBarCenter = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "LowerBarCenter")
                        {
                            Footing.LowerBarCenter = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "DualUpperBarCenter")
                        {
                            Footing.DualUpperBarCenter = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "DualLowerBarCenter")
                        {
                            Footing.DualLowerBarCenter = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "DualMainBarPitch")
                        {
                            Footing.DualMainBarPitch = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "UpperBarCenterFromStpTop")
                        {
                            Footing.UpperBarCenterFromStpTop = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "LowerBarCenterFromStpBottom")
                        {
                            Footing.LowerBarCenterFromStpBottom = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "MainBarMin")
                        {
                            // MainBarMin and MainBarMax are kept as text, unlike the numeric
                            // limits above.
                            Footing.MainBarMin = dr["F_Value"].ToString();
                        }
                        else if (item == "MainBarMax")
                        {
                            Footing.MainBarMax = dr["F_Value"].ToString();
                        }
                        else if (item == "StirrupPitchRound")
                        {
                            Footing.StirrupPitchRound = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "BaseBarPitchRound")
                        {
                            Footing.BaseBarPitchRound = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "UseBeamAtMin")
                        {
                            // Convert.ToBoolean on text accepts only "True" or "False" in any
                            // letter case, with surrounding white space ignored. A value such as
                            // "1" throws and stops the loop, as described above.
                            Footing.UseBeamAtMin = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "UseBarCenter")
                        {
                            Footing.UseBarCenter = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "HasStirrupHook")
                        {
                            Footing.HasStirrupHook = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "IsMainBarDualSame")
                        {
                            Footing.IsMainBarDualSame = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "IsMainBarSame")
                        {
                            Footing.IsMainBarSame = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "IsFulcrumCrossPoint")
                        {
                            Footing.IsFulcrumCrossPoint = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "DesignLoad")
                        {
                            // Enum.Parse here is case-sensitive. The text must match a
                            // FootingLoadEnum member name exactly, or be an integer string.
                            Footing.DesignLoad = (FootingLoadEnum)Enum.Parse(typeof(FootingLoadEnum), dr["F_Value"].ToString());
                        }
                        else if (item == "TriangleRatio")
                        {
                            // This item is stored on Slab even though it has no Slab prefix and
                            // sits among Footing items. Item names do not always show which object
                            // they go to.
                            Slab.TriangleRatio = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "JointMainBar")
                        {
                            Footing.JointMainBar = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "JointMidBar")
                        {
                            Footing.JointMidBar = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "JointTransmitBar")
                        {
                            Footing.JointTransmitBar = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "LevelingConcreteThickness")
                        {
                            Footing.LevelingConcreteThickness = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "LevelingConcreteExtLength")
                        {
                            Footing.LevelingConcreteExtLength = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CobbleStoneThickness")
                        {
                            Footing.CobbleStoneThickness = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabStandardThickness")
                        {
                            // Slab-prefixed item names map to Slab members without the prefix,
                            // such as SlabStandardThickness to StandardThickness.
                            Slab.StandardThickness = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabStandardLevel")
                        {
                            Slab.StandardLevel = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabBarMinPitch")
                        {
                            Slab.MinPitch = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabBarMaxPitch")
                        {
                            Slab.MaxPitch = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabUpperBarCenter")
                        {
                            Slab.UpperBarCenter = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabLowerBarCenter")
                        {
                            Slab.LowerBarCenter = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabDoubleUpperBarCenter")
                        {
                            Slab.DoubleUpperBarCenter = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabDoubleLowerBarCenter")
                        {
                            Slab.DoubleLowerBarCenter = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabEndLength")
                        {
                            Slab.EndLength = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabPitchRound")
                        {
                            Slab.PitchRound = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SlabMinBar")
                        {
                            // Slab bar limits are stored as text, in the same way as the footing
                            // MainBarMin and MainBarMax.
                            Slab.MinBar = dr["F_Value"].ToString();
                        }
                        else if (item == "SlabMaxBar")
                        {
                            Slab.MaxBar = dr["F_Value"].ToString();
                        }
                        else if (item == "SlabUseBarCenter")
                        {
                            Slab.UseBarCenter = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "VentHoleWidth")
                        {
                            // The vent hole item names map to differently named VentHole members,
                            // such as VentHoleWidth to StandardWidth.
                            VentHole.StandardWidth = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "VentHoleHeight")
                        {
                            VentHole.StandardHeight = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "IgnoreVentHoleUnderWall")
                        {
                            VentHole.IgnoreUnderWall = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "UseUnit")
                        {
                            // UseUnit and UnitMaxLength are read as a boolean and a float, and
                            // follow the same failure rules as the other items.
                            Footing.UseUnit = Convert.ToBoolean(dr["F_Value"]);
                        }
                        else if (item == "UnitMaxLength")
                        {
                            Footing.UnitMaxLength = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CutLengthD10")
                        {
                            // Cut, lap, S-joint and C-joint lengths each have one entry per bar
                            // size from D10 to D25, six sizes per group. A bar size outside these
                            // six has no item here.
                            Footing.CutLengthD10 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CutLengthD13")
                        {
                            Footing.CutLengthD13 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CutLengthD16")
                        {
                            Footing.CutLengthD16 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CutLengthD19")
                        {
                            Footing.CutLengthD19 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CutLengthD22")
                        {
                            Footing.CutLengthD22 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CutLengthD25")
                        {
                            Footing.CutLengthD25 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "LapLengthD10")
                        {
                            Footing.LapLengthD10 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "LapLengthD13")
                        {
                            Footing.LapLengthD13 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "LapLengthD16")
                        {
                            Footing.LapLengthD16 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "LapLengthD19")
                        {
                            Footing.LapLengthD19 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "LapLengthD22")
                        {
                            Footing.LapLengthD22 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "LapLengthD25")
                        {
                            Footing.LapLengthD25 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SJointLengthD10")
                        {
                            Footing.SJointLengthD10 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SJointLengthD13")
                        {
                            Footing.SJointLengthD13 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SJointLengthD16")
                        {
                            Footing.SJointLengthD16 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SJointLengthD19")
                        {
                            Footing.SJointLengthD19 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SJointLengthD22")
                        {
                            Footing.SJointLengthD22 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "SJointLengthD25")
                        {
                            Footing.SJointLengthD25 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CJointLengthD10")
                        {
                            // The C-joint group is the last one matched; any item names after it
                            // are ignored.
                            Footing.CJointLengthD10 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CJointLengthD13")
                        {
                            Footing.CJointLengthD13 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CJointLengthD16")
                        {
                            Footing.CJointLengthD16 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CJointLengthD19")
                        {
                            Footing.CJointLengthD19 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CJointLengthD22")
                        {
                            Footing.CJointLengthD22 = Convert.ToSingle(dr["F_Value"]);
                        }
                        else if (item == "CJointLengthD25")
                        {
                            Footing.CJointLengthD25 = Convert.ToSingle(dr["F_Value"]);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The finally block runs after any outcome. Because the catch is empty, the caller
                // cannot tell a full load from a partial one or from a failed one.
                if (ds != null)
                {
                    ds.Dispose();
                }
                // Checking ReadState avoids closing the reader a second time after a normal run.
                // After an early exception the reader is still open and is closed here.
                if ((reader != null) && (reader.ReadState != ReadState.Closed))
                {
                    reader.Close();
                }
                // The stream is closed here even when the reader was never created, for example if
                // opening the file worked but an exception came before the reader was built.
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
    }
}
