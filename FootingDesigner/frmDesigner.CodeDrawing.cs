using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using SYRALIO;
using SCD = System.Collections.Specialized;
using C1.Win.FlexGrid;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using OpenTK;
using OpenTK.Windowing.Common;
using OpenTK.Graphics.OpenGL;
using OpenTK.Mathematics;

namespace FootingDesigner
{
    public partial class frmDesigner : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes the state of dp to dp.xml in a Tmp subfolder of m_Fd.AppDataFolder. When
        /// dead-load rows exist it also writes the load data to load.xml. It packs both files into
        /// tmp.zip, deletes the loose XML files and moves the zip onto fileName. The undo stack,
        /// the redo stack and dp.Changed are cleared last, so they are reset only when every
        /// earlier step has succeeded. Any failure is rethrown as ApplicationException carrying the
        /// message plus the form name and method name.
        /// </summary>
        private void SaveData(string fileName)
        {
            try
            {
                string tmpFolder = m_Fd.AppDataFolder + "\\Tmp";
                // The Tmp folder is created on demand so that dp.Save, WriteLoadTable and
                // ZipFile.Open all have a directory to write into.
                if (!Directory.Exists(tmpFolder)) Directory.CreateDirectory(tmpFolder);

                // フォーム毎に一時保存用ファイルを作成する
                string dpFileName = tmpFolder + "\\dp.xml";
                dp.Save(dpFileName);

                // 荷重データを一時フォルダの中に書き込む
                string lTableFileName = tmpFolder + "\\load.xml";
                // Only DeadLoadTable is tested. When it is null or has zero rows, load.xml is not
                // written, whatever the live-load and snow-load tables hold.
                if (m_Fd.DeadLoadTable != null && m_Fd.DeadLoadTable.Rows.Count > 0)
                    m_Fd.WriteLoadTable(lTableFileName);

                // 一時フォルダの中に保存用ファイル（tmp.zip）を作成する
                string zipFileName = tmpFolder + "\\tmp.zip";
                // ZipArchiveMode.Update opens tmp.zip if it exists and creates it if not.
                // Shift_JIS is the encoding used for entry names. The using block disposes the
                // archive, which finishes writing the zip before the file is moved below.
                using (ZipArchive archive = ZipFile.Open(zipFileName, ZipArchiveMode.Update, Encoding.GetEncoding("shift_jis")))
                {
                    archive.CreateEntryFromFile(dpFileName, "dp.xml");
                    // The File.Exists test mirrors the DeadLoadTable check above, so load.xml is
                    // archived only when it was written.
                    if(File.Exists(lTableFileName)) archive.CreateEntryFromFile(lTableFileName, "load.xml");
                }

                // 一時ファイルを削除する
                if (File.Exists(dpFileName)) File.Delete(dpFileName);
                // Both XML files are removed once they are inside the archive, so they do not
                // remain in the Tmp folder.
                if (File.Exists(lTableFileName)) File.Delete(lTableFileName);

                // 正式保存用ファイルを置き換える
                if (File.Exists(zipFileName))
                {
                    // File.Move throws when the destination already exists, so the previous file
                    // at fileName must be deleted first.
                    if (File.Exists(fileName)) File.Delete(fileName);
                    // The zip is moved rather than copied, so tmp.zip no longer exists afterwards
                    // and the next save builds a new archive.
                    File.Move(zipFileName, fileName);
                }

                // アンドゥ・リドゥバッファをクリアする
                m_Urm.ClearUndoStack();
                // Clearing both stacks means undo cannot step back past the state that was just
                // saved.
                m_Urm.ClearRedoStack();
                // Resetting Changed marks the current drawing as matching the saved file.
                dp.Changed = false;
            }
            catch (Exception ex)
            {
                // The inner exception is not attached; only its message survives, with the form
                // and method name appended.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".SaveData)");
            }
        }

        /// <summary>
        /// Writes the dead-load, live-load and snow-load tables of m_Fd as one indented Shift-JIS
        /// XML document whose root element is the DataSet name FootingDesigner. On success it
        /// records fileName in m_Fd.LoadFileName and returns true. Every failure is thrown as
        /// ApplicationException, so the method never returns false.
        /// </summary>
        private bool SaveLoadData(string fileName)
        {
            // 荷重データ情報をxml形式で保存する

            DataSet dataSet = null;
            FileStream stream = null;
            System.Xml.XmlTextWriter xw = null;

            try
            {
                // DataSet にテーブルを追加し XML として書き出す
                dataSet = new DataSet("FootingDesigner");
                // A DataTable can belong to only one DataSet at a time. The three tables are
                // borrowed here and released again by Tables.Clear in the finally block, so a
                // later call can add them again.
                dataSet.Tables.Add(m_Fd.DeadLoadTable);
                dataSet.Tables.Add(m_Fd.LiveLoadTable);
                dataSet.Tables.Add(m_Fd.SnowLoadTable);

                // FileMode.Create truncates an existing file of the same name.
                stream = new FileStream(fileName, System.IO.FileMode.Create);
                xw = new System.Xml.XmlTextWriter(stream, Encoding.GetEncoding("Shift-JIS"));
                xw.Formatting = System.Xml.Formatting.Indented;
                // WriteStartDocument emits the XML declaration, which names the writer's Shift-JIS
                // encoding.
                xw.WriteStartDocument();
                // WriteXml with no mode argument writes the rows without an inline schema.
                dataSet.WriteXml(xw);
                // LoadFileName is updated only after WriteXml has returned without throwing.
                m_Fd.LoadFileName = fileName;

                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".SaveLoadData)");
            }
            finally
            {
                // Clearing Tables detaches the borrowed tables before disposal, so m_Fd keeps
                // using them and they are free to join another DataSet.
                if(dataSet != null) { dataSet.Tables.Clear(); dataSet.Dispose(); }
                // Closing the XmlTextWriter flushes the buffered XML and closes the underlying
                // stream, so the later stream.Close has nothing left to flush.
                if (xw != null && xw.WriteState != System.Xml.WriteState.Closed) xw.Close();
                if (stream != null) stream.Close();
            }
        }


        /// <summary>
        /// The most recent file is the last list entry, so menu item 0 shows the last entry, item 1
        /// the one before it, and so on, up to three items. The items and their separator start
        /// hidden; this method only makes items visible, as the list never gets shorter.
        /// </summary>
        private void UpdateRecentFileMenu()
        {
            List<string> recentFiles = null;

            try
            {
                recentFiles = m_Fd.RecentFiles;
                // With an empty list no item is touched, so everything stays hidden. For example,
                // with entries a, b, c, d, the items show d, c and b.
                if (recentFiles.Count > 0)
                {
                    mnuSep1.Visible = true;
                    mnuRecentFile0.Visible = true;
                    // Text shows the file name without its extension, while Tag keeps the full
                    // path string from the list.
                    mnuRecentFile0.Text = Fd.GetFileNameWithoutExt(recentFiles[recentFiles.Count - 1]);
                    mnuRecentFile0.Tag = recentFiles[recentFiles.Count - 1];
                }
                if (recentFiles.Count > 1)
                {
                    mnuRecentFile1.Visible = true;
                    mnuRecentFile1.Text = Fd.GetFileNameWithoutExt(recentFiles[recentFiles.Count - 2]);
                    mnuRecentFile1.Tag = recentFiles[recentFiles.Count - 2];
                }
                if (recentFiles.Count > 2)
                {
                    mnuRecentFile2.Visible = true;
                    mnuRecentFile2.Text = Fd.GetFileNameWithoutExt(recentFiles[recentFiles.Count - 3]);
                    mnuRecentFile2.Tag = recentFiles[recentFiles.Count - 3];
                }
            }
            catch (Exception ex)
            {
                // Only the message is passed on; unlike the save methods, no method name is
                // appended.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                recentFiles = null;
            }
        }

        /// <summary>
        /// Replaces all of dp.BaseLines with two sky-blue dash-dot lines on the BaseLine layer
        /// through the origin: a vertical line named X1 at x = 0 and a horizontal line named Y1 at
        /// y = 0. Each line starts 0.4 of the converted margin on the negative side of the origin
        /// and runs to the converted control height or width. For example, with a converted bottom
        /// margin of 1000, X1 runs from y = -400 up to h.
        /// </summary>
        private void DrawBaseLine()
        {
            dp.BaseLines.Clear();

            // 片側の余白の幅
            float wLeftMargin = dp.ConvertToWcs(dp.LeftMargin);

            // 片側の余白の高さ
            float wBottomMargin = dp.ConvertToWcs(dp.BottomMargin);

            // コントロールの幅
            float w = dp.ConvertToWcs(dp.Width);

            // コントロールの高さ
            float h = dp.ConvertToWcs(dp.Height);

            Color color = Color.SkyBlue;
            float thickness = 0.5f;
            DashStyle dashStyle = DashStyle.DashDot;
            string layer = LayerEnum.BaseLine.ToString();

            // 基準線（Ｙ方向）
            PointF ps = new PointF(0f, -0.4f * wBottomMargin);
            PointF pe = new PointF(0f, h);
            LineObject l = new LineObject(ps, pe, "X1",
                                          color, thickness, dashStyle, layer);
            dp.BaseLines.Add(l);

            // 基準線（Ｘ方向）
            ps = new PointF(-0.4f * wLeftMargin, 0f);
            pe = new PointF(w, 0f);
            l = new LineObject(ps, pe, "Y1",
                               color, thickness, dashStyle, layer);
            dp.BaseLines.Add(l);
        }

        /// <summary>
        /// Lays out one vertical line per entry of xNames and one horizontal line per entry of
        /// yNames, spaced by xPitch and yPitch from the origin. For example, xPitch 910 with names
        /// X1, X2, X3 gives vertical lines at x = 0, 910 and 1820. An empty array produces no lines
        /// in that direction. All lines share the style and extents of the parameterless overload.
        /// </summary>
        private void DrawBaseLine(
            float xPitch, string[] xNames, float yPitch, string[] yNames)
        {
            dp.BaseLines.Clear();

            // 片側の余白の幅
            float wLeftMargin = dp.ConvertToWcs(dp.LeftMargin);

            // 片側の余白の高さ
            float wBottomMargin = dp.ConvertToWcs(dp.BottomMargin);

            // コントロールの幅
            float w = dp.ConvertToWcs(dp.Width);

            // コントロールの高さ
            float h = dp.ConvertToWcs(dp.Height);

            Color color = Color.SkyBlue;
            float thickness = 0.5f;
            DashStyle dashStyle = DashStyle.DashDot;
            string layer = LayerEnum.BaseLine.ToString();

            // 基準線（Ｙ方向）
            float x = 0f;
            // x is advanced after the line is added, so the first name always sits at x = 0.
            for (int i = 0; i < xNames.Length; i++)
            {
                PointF ps = new PointF(x, -0.4f * wBottomMargin);
                PointF pe = new PointF(x, h);
                LineObject l = new LineObject(ps, pe, xNames[i],
                                              color, thickness, dashStyle, layer);
                dp.BaseLines.Add(l);
                x += xPitch;
            }

            // 基準線（Ｘ方向）
            float y = 0f;
            for (int i = 0; i < yNames.Length; i++)
            {
                PointF ps = new PointF(-0.4f * wLeftMargin, y);
                PointF pe = new PointF(w, y);
                LineObject l = new LineObject(ps, pe, yNames[i],
                                              color, thickness, dashStyle, layer);
                dp.BaseLines.Add(l);
                y += yPitch;
            }
        }

        /// <summary>
        /// Recomputes the grid counts for a new drawing area and stretches every existing
        /// horizontal or vertical base line to cover it, keeping each line's position. drawingArea
        /// is used unconverted while the margins go through ConvertToWcs, so the area must already
        /// be in the same units as the line coordinates. Lines that are neither horizontal nor
        /// vertical are left as they are.
        /// </summary>
        private void RedrawBaseLine(SizeF drawingArea)
        {
            // グリッドを計算しなおす
            dp.XGrid = (int)(drawingArea.Width / dp.XPitch) + 2;
            dp.YGrid = (int)(drawingArea.Height / dp.YPitch) + 2;

            // 片側の余白の幅
            float wLeftMargin = dp.ConvertToWcs(dp.LeftMargin);

            // 片側の余白の高さ
            float wBottomMargin = dp.ConvertToWcs(dp.BottomMargin);

            for (int i = 0; i < dp.BaseLines.Count; i++)
            {
                LineObject l = dp.BaseLines[i];
                // A horizontal line keeps its y (Sy) and now spans from -0.4 of the left margin to
                // 1.4 times the area width. Vertical lines keep Sx and get the matching span in
                // height.
                if (l.IsHorizontal)
                {
                    l.Left = new PointF(-0.4f * wLeftMargin, l.Sy);
                    l.Right = new PointF(1.4f * drawingArea.Width, l.Sy);
                }
                else if (l.IsVertical)
                {
                    l.Bottom = new PointF(l.Sx, -0.4f * wBottomMargin);
                    l.Top = new PointF(l.Sx, 1.4f * drawingArea.Height);
                }
            }
            // Refresh is called once after all lines are updated, not per line.
            dp.Refresh();
        }

        /// <summary>
        /// Counts the lines on the BaseLine layer and returns the vertical count as Width and the
        /// horizontal count as Height. Any line that is not horizontal is counted as vertical. For
        /// example, the two lines from the parameterless DrawBaseLine give (1, 1).
        /// </summary>
        private Size NofBaseLines()
        {
            // 基準線の本数を数える
            int x = 0;
            int y = 0;
            for (int i = 0; i < dp.BaseLines.Count; i++)
            {
                if (dp.BaseLines[i].Layer == LayerEnum.BaseLine.ToString())
                {
                    LineObject l = dp.BaseLines[i];
                    if (l.IsHorizontal) y++;
                    else x++;
                }
            }
            return new Size(x, y);
        }

        /// <summary>
        /// 点に付随する文字列を削除する
        /// </summary>
        /// <param name="point"></param>
        private void ErasePointInfoString(PointObject point)
        {
            // The loop runs backwards so removing index i does not shift the entries still to be
            // visited. It matches the strings whose Tag was set to the object's Name, as the Draw
            // methods below do.
            for (int i = dp.Strings.Count - 1; i >= 0; i--)
            {
                if (dp.Strings[i].Tag == point.Name) dp.Strings.Remove(i);
            }
        }

        /// <summary>
        /// 線分に付随する文字列を削除する
        /// </summary>
        /// <param name="line"></param>
        private void EraseLineInfoString(LineObject line)
        {
            // Same backward removal as for points, keyed on the line's Name.
            for (int i = dp.Strings.Count - 1; i >= 0; i--)
            {
                if (dp.Strings[i].Tag == line.Name) dp.Strings.Remove(i);
            }
        }

        /// <summary>
        /// ポリゴンに付随する文字列を削除する
        /// </summary>
        /// <param name="polygon"></param>
        private void ErasePolygonInfoString(PolygonObject polygon)
        {
            // Same backward removal, keyed on the polygon's Name.
            for (int i = dp.Strings.Count - 1; i >= 0; i--)
            {
                if (dp.Strings[i].Tag == polygon.Name) dp.Strings.Remove(i);
            }
        }

        /// <summary>
        /// Adds a code label for every line on the LineFooting layer and every point on the
        /// VentHole layer. Nothing is removed first, so a caller redrawing labels needs to erase
        /// the earlier ones, for example with the Erase methods, which match on the same Tag.
        /// </summary>
        private void DrawCode()
        {
            try
            {
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    if (dp.Lines[i].Layer == LayerEnum.LineFooting.ToString())
                    {
                        LineObject footing = dp.Lines[i];
                        DrawFootingCode(footing);
                    }
                }
                for (int i = 0; i < dp.Points.Count; i++)
                {
                    if (dp.Points[i].Layer == LayerEnum.VentHole.ToString())
                    {
                        PointObject ventHole = dp.Points[i];
                        DrawVentHoleCode(ventHole);
                    }
                }
            }
            catch(Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawCode)");
            }
        }

        /// <summary>
        /// Adds axial-force labels for every Wall1-layer line, always with isPlus true. Labels for
        /// Column1-layer points are added only for long-term display, through the PointObject
        /// overload.
        /// </summary>
        private void DrawAxForce(bool isLong)
        {
            try
            {
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    if (dp.Lines[i].Layer == LayerEnum.Wall1.ToString())
                    {
                        LineObject wall = dp.Lines[i];
                        DrawAxForce(wall, isLong, true);
                    }
                }
                // Columns are skipped when isLong is false, so short-term display labels walls
                // only.
                if (isLong)
                {
                    for (int i = 0; i < dp.Points.Count; i++)
                    {
                        if (dp.Points[i].Layer == LayerEnum.Column1.ToString())
                        {
                            PointObject column= dp.Points[i];
                            DrawAxForce(column);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawAxForce)");
            }
        }

        /// <summary>
        /// Places the footing's Info["Code"] text in 9-point MS Gothic beside the footing's
        /// midpoint and adds it to dp.Strings, tagged with the footing's Name. The text size is
        /// measured in pixels and converted with ConvertToWcs, so the offsets scale with the label.
        /// Nothing is added when the Code key is missing, the code is empty or the footing has no
        /// name.
        /// </summary>
        private void DrawFootingCode(LineObject footing)
        {
            // The Graphics is used only for MeasureString. The finally block disposes it,
            // including on the early return below.
            Graphics g = dp.CreateGraphics();

            try
            {
                if (!footing.Info.ContainsKey("Code")) return;

                string code = footing.Info["Code"].ToString();
                float fSize = 180f;
                // An unnamed footing gets no label, since its Name is the Tag the erase methods
                // match on.
                if (code != string.Empty && footing.Name != string.Empty)
                {
                    string layer = LayerEnum.LineFooting.ToString();
                    Font font = new Font("ＭＳ ゴシック", 9);
                    SizeF s = g.MeasureString(code, font);
                    Size sSize = new Size((int)s.Width, (int)s.Height);
                    // MeasureString gives a fractional pixel size, which is truncated to a Size
                    // because that is what ConvertToWcs takes here.
                    s = dp.ConvertToWcs(sSize);
                    float sw = s.Width;
                    float sh = s.Height;

                    float angle = footing.GetLength();

                    float degree = 0f;
                    // By default the label is centred on the midpoint at lower y. For example,
                    // midpoint (1000, 2000), sw 300 and sh 100 give p1 = (850, 2000 - 90 - 20 =
                    // 1890). For location Top, the y becomes 2000 + 90 + 120 = 2210.
                    PointF p1 = new PointF(
                        footing.MidPoint.X - sw / 2f, footing.MidPoint.Y - fSize / 2f - 0.2f * sh);
                    PolygonLocationEnum location = GetFootingLocation(footing);
                    if (location == PolygonLocationEnum.Top)
                    {
                        p1 = new PointF(
                        footing.MidPoint.X - sw / 2f, footing.MidPoint.Y + fSize / 2f + 1.2f * sh);
                    }

                    // For a vertical footing the Top/bottom choice above is overridden. The text
                    // is rotated -90 degrees and centred on the midpoint's y. It sits at lower x
                    // when the location is Right and at higher x otherwise, measured from Left.X.
                    if (footing.IsVertical)
                    {
                        if (location == PolygonLocationEnum.Right)
                            p1 = new PointF(footing.Left.X - fSize / 2f - 1.2f * sh, footing.MidPoint.Y - sw / 2f);
                        else
                            p1 = new PointF(footing.Left.X + fSize / 2f + 0.2f * sh, footing.MidPoint.Y - sw / 2f);
                        degree = -90f;
                    }

                    StringObject s1 = new StringObject(
                        code, p1, degree, font, footing.Color, layer);

                    // The Tag ties the label to the footing so ErasePolygonInfoString-style
                    // lookups by Name can find it.
                    s1.Tag = footing.Name;
                    dp.Strings.Add(s1);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// Places the vent hole's Info["Code"] text next to its point, choosing the side from the
        /// point's Shape, and adds it to dp.Strings tagged with the point's Name. It skips the
        /// label under the same missing-key, empty-code and unnamed cases as footings.
        /// </summary>
        private void DrawVentHoleCode(PointObject ventHole)
        {
            Graphics g = dp.CreateGraphics();

            try
            {
                if (!ventHole.Info.ContainsKey("Code")) return;

                string code = ventHole.Info["Code"].ToString();
                float fSize = 180f;
                if (code != string.Empty && ventHole.Name != string.Empty)
                {
                    // The label goes on the LineFooting layer, the same layer as the footing
                    // codes.
                    string layer = LayerEnum.LineFooting.ToString();
                    Font font = new Font("ＭＳ ゴシック", 9);
                    SizeF s = g.MeasureString(code, font);
                    Size sSize = new Size((int)s.Width, (int)s.Height);
                    s = dp.ConvertToWcs(sSize);
                    float sw = s.Width;
                    float sh = s.Height;

                    float degree = 0f;
                    // This is the default for any shape not handled below. The label starts 0.2 sh
                    // to the right of the point, at y = Point.Y - 90 - 0.2 sh. For example, with
                    // sh 100 the offset is (20, -110).
                    PointF p1 = new PointF(
                        ventHole.Point.X + 0.2f*sh, ventHole.Point.Y - fSize / 2f - 0.2f * sh);
                    
                    // For VentHoleBottom the label moves to higher y: Point.Y + 90 + 1.2 sh, which
                    // is +210 with sh 100.
                    if (ventHole.Shape == PointShapeEnum.VentHoleBottom)
                    {
                        p1 = new PointF(
                        ventHole.Point.X + 0.2f * sh, ventHole.Point.Y + fSize / 2f + 1.2f * sh);
                    }
                    else if (ventHole.Shape == PointShapeEnum.VentHoleRight)
                    {
                        // Right- and left-facing vent holes get text rotated -90 degrees, placed
                        // 90 + 0.2 sh to the right for Right.
                        degree = -90f;
                        p1 = new PointF(ventHole.Point.X + fSize / 2f + 0.2f * sh, ventHole.Point.Y + 0.2f*sh);
                    }
                    else if (ventHole.Shape == PointShapeEnum.VentHoleLeft)
                    {
                        // For Left, the label is mirrored to 90 + 0.2 sh on the left.
                        degree = -90f;
                        p1 = new PointF(ventHole.Point.X - fSize / 2f - 0.2f * sh, ventHole.Point.Y + 0.2f * sh);
                    }

                    StringObject s1 = new StringObject(
                        code, p1, degree, font, ventHole.Color, layer);

                    s1.Tag = ventHole.Name;
                    dp.Strings.Add(s1);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// Reads up to ten axial-force values from wall.Info, with each missing key left at 0, and
        /// adds labels formatted "0.0" (12.345 becomes "12.3"). The long-term branch draws black
        /// labels; the short-term branch draws red labels at both ends plus NC at the midpoint.
        /// Values equal to 0 are never labelled. Each label is tagged with the wall's Name.
        /// </summary>
        private void DrawAxForce(LineObject wall, bool isLong, bool isPlus = true)
        {
            Graphics g = dp.CreateGraphics();

            try
            {
                string layer = LayerEnum.Wall1.ToString();
                Font font = new Font("ＭＳ ゴシック", 9);

                // A null Tag compares unequal, so such a wall is treated as not frame-bearing.
                bool isWallFrameBearing = (string)wall.Tag == WallTypeEnum.FrameBearing.ToString();

                float nL = 0f;      // 長期軸力
                float nLLeft = 0f;      // 長期軸力（フレーム支持左端）
                float nLRight = 0f;     // 長期軸力（フレーム支持右端）
                float nSLeft = 0f;      // 短期軸力
                float nSRight = 0f;     // 短期軸力
                float nSLeftPlus = 0f;      // 短期軸力＋
                float nSRightPlus = 0f;     // 短期軸力＋
                float nSLeftMinus = 0f;     // 短期軸力－
                float nSRightMinus = 0f;     // 短期軸力－
                float nC = 0f;      // 軸力（鉄骨造、異種基礎）

                // Convert.ToSingle throws on a value that is not numeric, and that exception is
                // rewrapped by the catch below.
                if (wall.Info.ContainsKey("NL")) nL = Convert.ToSingle(wall.Info["NL"]);
                if (wall.Info.ContainsKey("NLLeft")) nLLeft = Convert.ToSingle(wall.Info["NLLeft"]);
                if (wall.Info.ContainsKey("NLRight")) nLRight = Convert.ToSingle(wall.Info["NLRight"]);
                if (wall.Info.ContainsKey("NSLeft")) nSLeft = Convert.ToSingle(wall.Info["NSLeft"]);
                if (wall.Info.ContainsKey("NSRight")) nSRight = Convert.ToSingle(wall.Info["NSRight"]);
                if (wall.Info.ContainsKey("NSLeftPlus")) nSLeftPlus = Convert.ToSingle(wall.Info["NSLeftPlus"]);
                if (wall.Info.ContainsKey("NSRightPlus")) nSRightPlus = Convert.ToSingle(wall.Info["NSRightPlus"]);
                if (wall.Info.ContainsKey("NSLeftMinus")) nSLeftMinus = Convert.ToSingle(wall.Info["NSLeftMinus"]);
                if (wall.Info.ContainsKey("NSRightMinus")) nSRightMinus = Convert.ToSingle(wall.Info["NSRightMinus"]);
                if (wall.Info.ContainsKey("NC")) nC = Convert.ToSingle(wall.Info["NC"]);

                // The long-term branch runs only when isLong is set and UseSpanTable is off. With
                // UseSpanTable on, even isLong draws the short-term values in red.
                if (isLong && !m_Fd.UseSpanTable) 
                {
                    if (!isWallFrameBearing)
                    {
                        // A non-frame-bearing wall gets one label, for NL, and only when it is
                        // non-zero.
                        if (nL != 0f)
                        {
                            // 架構用

                            // 計算軸力図に記入する軸力
                            string sN1 = nL.ToString("0.0");
                            SizeF s = g.MeasureString(sN1, font);
                            Size sSize = new Size((int)s.Width, (int)s.Height);
                            s = dp.ConvertToWcs(sSize);
                            float sw = s.Width;
                            float sh = s.Height;

                            float degree = 0f;
                            // The default puts the label centred on the midpoint at y + 1.3 sh;
                            // location Top moves it to y - 0.5 sh. This is the opposite vertical
                            // sense to the footing codes above.
                            PointF p1 = new PointF(
                                wall.MidPoint.X - sw / 2f, wall.MidPoint.Y + 1.3f * sh);
                            PolygonLocationEnum location = GetWallLocation(wall);
                            if (location == PolygonLocationEnum.Top)
                            {
                                p1 = new PointF(
                                    wall.MidPoint.X - sw / 2f, wall.MidPoint.Y - 0.5f * sh);
                            }

                            // A vertical wall gets rotated text centred on the midpoint's y. It
                            // sits at mid.X + 0.5 sh for location Right and at mid.X - 1.3 sh
                            // otherwise.
                            if (wall.IsVertical)
                            {
                                if (location == PolygonLocationEnum.Right)
                                    p1 = new PointF(wall.MidPoint.X + 0.5f * sh, wall.MidPoint.Y - sw / 2f);
                                else
                                    p1 = new PointF(wall.MidPoint.X - 1.3f * sh, wall.MidPoint.Y - sw / 2f);
                                degree = -90f;
                            }

                            StringObject s1 = new StringObject(
                                sN1, p1, degree, font, Color.Black, layer);

                            s1.Tag = wall.Name;
                            dp.Strings.Add(s1);
                        }
                    }
                    else
                    {
                        // A frame-bearing wall gets a label at each end. The 150 by 150 size
                        // offsets them by 75 from the end point, so they clear whatever sits
                        // there.
                        SizeF frameSize = new SizeF(150f, 150f);

                        if (nLLeft != 0f)
                        {
                            // フレーム支持左端

                            // 計算軸力図に記入する軸力
                            string sN1 = nLLeft.ToString("0.0");
                            SizeF s = g.MeasureString(sN1, font);
                            Size sSize = new Size((int)s.Width, (int)s.Height);
                            s = dp.ConvertToWcs(sSize);
                            float sw = s.Width;
                            float sh = s.Height;

                            float degree = 0f;
                            // The default position is 75 to the right of the left end and sh
                            // higher. It is kept when GetPointLocation returns a value not listed
                            // below. Any of the Top-like values centre the label above the point
                            // at Y + 75 + sh; the Bottom-like values centre it at Y - 75.
                            PointF p1 = new PointF(
                                wall.Left.X + frameSize.Width/2f, wall.Left.Y + sh);
                            PolygonLocationEnum location = GetPointLocation(wall.Left);
                            if (location == PolygonLocationEnum.TopLeft || location == PolygonLocationEnum.TopRight || location == PolygonLocationEnum.LeftTop || location == PolygonLocationEnum.RightTop || location == PolygonLocationEnum.Top)
                            {
                                p1 = new PointF(
                                    wall.Left.X - sw / 2f, wall.Left.Y + frameSize.Height/2f + sh);
                            }
                            else if (location == PolygonLocationEnum.BottomLeft || location == PolygonLocationEnum.BottomRight || location == PolygonLocationEnum.LeftBottom || location == PolygonLocationEnum.RightBottom || location == PolygonLocationEnum.Bottom)
                            {
                                p1 = new PointF(
                                    wall.Left.X - sw / 2f, wall.Left.Y - frameSize.Height / 2f);
                            }
                            else if(location == PolygonLocationEnum.Right)
                            {
                                // Location Right puts the text fully to the left: its right edge
                                // is 75 short of the end point.
                                p1 = new PointF(
                                    wall.Left.X - frameSize.Width / 2f - sw, wall.Left.Y + sh);
                            }
                            else if(location == PolygonLocationEnum.Left)
                            {
                                p1 = new PointF(
                                    wall.Left.X + frameSize.Width / 2f, wall.Left.Y + sh);
                            }

                            StringObject s1 = new StringObject(
                                sN1, p1, degree, font, Color.Black, layer);

                            s1.Tag = wall.Name;
                            dp.Strings.Add(s1);
                        }

                        if (nLRight != 0f)
                        {
                            // フレーム支持右端
                            string sN1 = nLRight.ToString("0.0");
                            SizeF s = g.MeasureString(sN1, font);
                            Size sSize = new Size((int)s.Width, (int)s.Height);
                            s = dp.ConvertToWcs(sSize);
                            float sw = s.Width;
                            float sh = s.Height;

                            float degree = 0f;
                            // The right end uses the same placement rules as the left end,
                            // measured from wall.Right.
                            PointF p1 = new PointF(
                                wall.Right.X + frameSize.Width / 2f, wall.Right.Y + sh);
                            PolygonLocationEnum location = GetPointLocation(wall.Right);
                            if (location == PolygonLocationEnum.TopLeft || location == PolygonLocationEnum.TopRight || location == PolygonLocationEnum.LeftTop || location == PolygonLocationEnum.RightTop || location == PolygonLocationEnum.Top)
                            {
                                p1 = new PointF(
                                    wall.Right.X - sw / 2f, wall.Right.Y + frameSize.Height / 2f + sh);
                            }
                            else if (location == PolygonLocationEnum.BottomLeft || location == PolygonLocationEnum.BottomRight || location == PolygonLocationEnum.LeftBottom || location == PolygonLocationEnum.RightBottom || location == PolygonLocationEnum.Bottom)
                            {
                                p1 = new PointF(
                                    wall.Right.X - sw / 2f, wall.Right.Y - frameSize.Height / 2f);
                            }
                            else if (location == PolygonLocationEnum.Right)
                            {
                                p1 = new PointF(
                                    wall.Right.X - frameSize.Width / 2f - sw, wall.Right.Y + sh);
                            }
                            else if (location == PolygonLocationEnum.Left)
                            {
                                p1 = new PointF(
                                    wall.Right.X + frameSize.Width / 2f, wall.Right.Y + sh);
                            }

                            StringObject s1 = new StringObject(
                                sN1, p1, degree, font, Color.Black, layer);

                            s1.Tag = wall.Name;
                            dp.Strings.Add(s1);
                        }
                    }
                }
                else
                {
                    // 短期
                    float nSLeftPlusActual = 0f;
                    float nSRightPlusActual = 0f;
                    // For the plus case, the Plus values take priority and NSLeft or NSRight fill
                    // in when they are 0. For example, NSLeftPlus 0 and NSLeft 5.2 give 5.2. For
                    // the minus case only the Minus values are used, with no fallback.
                    if (isPlus)
                    {
                        if (nSLeftPlus != 0f)
                            nSLeftPlusActual = nSLeftPlus;
                        else
                            nSLeftPlusActual = nSLeft;
                        if (nSRightPlus != 0f)
                            nSRightPlusActual = nSRightPlus;
                        else
                            nSRightPlusActual = nSRight;
                    }
                    else
                    {
                        // A missing Minus key leaves that end at 0, so it gets no label.
                        nSLeftPlusActual = nSLeftMinus;
                        nSRightPlusActual = nSRightMinus;
                    }

                    if (nSLeftPlusActual != 0f)
                    {
                        // 計算軸力図に記入する軸力
                        string sN1 = nSLeftPlusActual.ToString("0.0");
                        SizeF s = g.MeasureString(sN1, font);
                        Size sSize = new Size((int)s.Width, (int)s.Height);
                        s = dp.ConvertToWcs(sSize);
                        float sw = s.Width;
                        float sh = s.Height;

                        float degree = 0f;
                        // The left-end label starts at the left point, 0.5 sh below it, or 1.3 sh
                        // above it for location Top.
                        PointF p1 = new PointF(
                            wall.Left.X, wall.Left.Y - 0.5f * sh);
                        PolygonLocationEnum location = GetWallLocation(wall);
                        if (location == PolygonLocationEnum.Top)
                        {
                            p1 = new PointF(
                                wall.Left.X, wall.Left.Y + 1.3f * sh);
                        }

                        // For a vertical wall the label is anchored at the Bottom end instead and
                        // rotated. It is placed 1.3 sh to the left for location Right and 0.5 sh
                        // to the right otherwise.
                        if (wall.IsVertical)
                        {
                            if (location == PolygonLocationEnum.Right)
                                p1 = new PointF(wall.Bottom.X - 1.3f * sh, wall.Bottom.Y);
                            else
                                p1 = new PointF(wall.Bottom.X + 0.5f * sh, wall.Bottom.Y);
                            degree = -90f;
                        }

                        StringObject s1 = new StringObject(
                            sN1, p1, degree, font, Color.Red, layer);

                        s1.Tag = wall.Name;
                        dp.Strings.Add(s1);
                    }

                    if (nSRightPlusActual != 0f)
                    {
                        // 計算軸力図に記入する軸力
                        string sN1 = nSRightPlusActual.ToString("0.0");
                        SizeF s = g.MeasureString(sN1, font);
                        Size sSize = new Size((int)s.Width, (int)s.Height);
                        s = dp.ConvertToWcs(sSize);
                        float sw = s.Width;
                        float sh = s.Height;

                        float degree = 0f;
                        // Subtracting sw makes the text end at the right point rather than start
                        // there.
                        PointF p1 = new PointF(
                            wall.Right.X - sw, wall.Right.Y - 0.5f * sh);
                        PolygonLocationEnum location = GetWallLocation(wall);
                        if (location == PolygonLocationEnum.Top)
                        {
                            p1 = new PointF(
                                wall.Right.X - sw, wall.Right.Y + 1.3f * sh);
                        }

                        // On a vertical wall the right-end value is anchored at the Top end. It is
                        // shifted by sw in y so the rotated text ends at that end.
                        if (wall.IsVertical)
                        {
                            if (location == PolygonLocationEnum.Right)
                                p1 = new PointF(wall.Top.X - 1.3f * sh, wall.Top.Y - sw);
                            else
                                p1 = new PointF(wall.Top.X + 0.5f * sh, wall.Top.Y - sw);
                            degree = -90f;
                        }

                        StringObject s1 = new StringObject(
                            sN1, p1, degree, font, Color.Red, layer);

                        s1.Tag = wall.Name;
                        dp.Strings.Add(s1);
                    }

                    // NC is drawn in the short-term branch regardless of isPlus, at the same
                    // midpoint placement as the long-term NL label but in red.
                    if (nC != 0f)
                    {
                        // 計算軸力図に記入する軸力
                        string sN1 = nC.ToString("0.0");
                        SizeF s = g.MeasureString(sN1, font);
                        Size sSize = new Size((int)s.Width, (int)s.Height);
                        s = dp.ConvertToWcs(sSize);
                        float sw = s.Width;
                        float sh = s.Height;

                        float degree = 0f;
                        PointF p1 = new PointF(
                            wall.MidPoint.X - sw / 2f, wall.MidPoint.Y + 1.3f * sh);
                        PolygonLocationEnum location = GetWallLocation(wall);
                        if (location == PolygonLocationEnum.Top)
                        {
                            p1 = new PointF(
                                wall.MidPoint.X - sw / 2f, wall.MidPoint.Y - 0.5f * sh);
                        }

                        if (wall.IsVertical)
                        {
                            if (location == PolygonLocationEnum.Right)
                                p1 = new PointF(wall.MidPoint.X + 0.5f * sh, wall.MidPoint.Y - sw / 2f);
                            else
                                p1 = new PointF(wall.MidPoint.X - 1.3f * sh, wall.MidPoint.Y - sw / 2f);
                            degree = -90f;
                        }

                        StringObject s1 = new StringObject(
                            sN1, p1, degree, font, Color.Red, layer);

                        s1.Tag = wall.Name;
                        dp.Strings.Add(s1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; no method name is appended here.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                g.Dispose();
            }

        }
    }
}
