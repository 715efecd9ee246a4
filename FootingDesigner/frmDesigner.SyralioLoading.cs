/*
 * Loads a drawing saved as XML into a DataSet and rebuilds the drawing panel `dp` from its tables:
 * job settings, base lines, points, wall lines and outline polygons, each made into a SYRALIO
 * drawing object and added to the matching panel collection. Points, lines and polygons are kept
 * only when they sit on particular layers. Their names are regenerated by `Fd` instead of being
 * read from the file. `SetLayer` turns the current `m_Mode` into the active layer `m_Layer` and
 * sets the default pen, shape and editing state of the object kind the mouse will draw. Both
 * methods rewrap any exception as an ApplicationException whose message ends with the form and
 * method name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using SYRALIO;

namespace FootingDesigner
{
    public partial class frmDesigner: System.Windows.Forms.Form
    {
        /// <summary>
        /// The file must exist and must contain a SystemInfo table. Both checks run before
        /// `dp.ClearAll`, so a missing file or a wrong format leaves the current drawing untouched.
        /// A failure after that point leaves the panel partly loaded.
        /// </summary>
        private void LoadSyralioData(string fileName)
        {
            // The DataSet is disposed in the finally block on every path.
            DataSet dsFlws = new DataSet("DrawingPanel");
            // The stream and reader are declared outside the try so that the finally block can
            // close them when reading fails halfway.
            System.IO.FileStream fsXml = null;
            System.Xml.XmlTextReader XmlReader = null;
            try
            {
                //ファイルが見つからない場合は例外を投げる
                if (! System.IO.File.Exists(fileName))
                {
                    // This is thrown inside the try, so the catch below turns it into an
                    // ApplicationException that carries only this message.
                    throw new System.IO.FileNotFoundException("ﾌｧｲﾙが見つかりません。",fileName);
                }
        
                //FileStreamオブジェクトを作成して読み込む
                fsXml = new System.IO.FileStream(fileName,System.IO.FileMode.Open,System.IO.FileAccess.Read,System.IO.FileShare.ReadWrite);
                // The stream above is opened with FileShare.ReadWrite, so the file can still be
                // read while another program has it open for writing.
                XmlReader = new System.Xml.XmlTextReader(fsXml);
                // With no resolver set, external resources referenced from the XML, such as a DTD,
                // are not fetched.
                XmlReader.XmlResolver = null;
                                            
                //XMLスキーマファイルを読み込む
                string pass = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // The schema is looked for in the folder of the running assembly, not in the
                // folder of the data file.
                string xsdFile = System.IO.Path.GetDirectoryName(pass) + "\\DrawingPanelData.xsd";
                // When the schema is absent, ReadXml infers the tables from the data. A table then
                // exists only if the file has rows for it, which is why every table is tested with
                // Contains before use.
                if (System.IO.File.Exists(xsdFile)) dsFlws.ReadXmlSchema(xsdFile);
        
                //スキーマを参照してXMLファイルを読み込む
                dsFlws.ReadXml(XmlReader);
                // The reader and stream are closed as soon as the data is in memory. The finally
                // block checks ReadState so that the reader is not closed a second time.
                XmlReader.Close();
                fsXml.Close();

                //ファイル形式チェック
                if (! dsFlws.Tables.Contains("SystemInfo"))
                {
                    // The presence of the SystemInfo table is the only format marker checked; none
                    // of its rows are read.
                    throw new System.ArgumentException("ﾃﾞｰﾀの形式が異なります。");
                }
                                            
                //描画データクリア
                dp.ClearAll(false);

                //ジョブ情報
                float x=0, y=0;
                // JobInfo holds Key/Value string pairs. `x` and `y` collect the drawing area size
                // on the way, for use after the base lines are loaded.
                if (dsFlws.Tables.Contains("JobInfo"))
                {
                    for (int iRow=0; iRow<dsFlws.Tables["JobInfo"].Rows.Count; iRow++)
                    {
                        string key = dsFlws.Tables["JobInfo"].Rows[iRow]["Key"].ToString();
                        string val = dsFlws.Tables["JobInfo"].Rows[iRow]["Value"].ToString();

                        // These height values are multiplied by 1000 before they are stored. For
                        // example "2.8" becomes "2800". A value that is not a number makes
                        // Convert.ToSingle throw, which aborts the whole load.
                        if (key == "MaxHeight" || key == "EaveHeight" || key == "FloorLevel")
                        {
                            val = (Convert.ToSingle(val) * 1000).ToString();
                        }
                        else if (key == "FloorHeight")
                        {
                            // FloorHeight is a '|'-separated list, and each entry is scaled on its
                            // own. For example "2.8|3" becomes "2800|3000". An empty value splits
                            // into one empty entry, which fails to convert.
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            string[] vals = val.Split('|');
                            for (int iVal=0; iVal<vals.Length; iVal++)
                            {
                                float f = Convert.ToSingle(vals[iVal]) * 1000;
                                sb.Append(f.ToString());
                                if (iVal < vals.Length-1) sb.Append("|");
                            }
                            val = sb.ToString();
                        }
                        // Every key except Policy is stored, including DrawingAreaX/Y. Height keys
                        // are stored with their scaled values.
                        if (key != "Policy") dp.JobInfo.Set(key, val);
                        // The drawing area values are not scaled, because they match neither of
                        // the branches above.
                        if (key == "DrawingAreaX") x = Convert.ToSingle(val);
                        else if (key == "DrawingAreaY") y = Convert.ToSingle(val);
                    }
                }

                //基準線
                if (dsFlws.Tables.Contains("BaseLine"))
                {
                    // Sorting the view by Index makes base lines enter the panel in Index order,
                    // whatever their row order in the file.
                    DataView dv = new DataView(dsFlws.Tables["BaseLine"],string.Empty,"Index",DataViewRowState.CurrentRows);
                    for (int iRow=0; iRow<dv.Count; iRow++)
                    {
                        PointF sp = new PointF(Convert.ToSingle(dv[iRow]["SX"]),Convert.ToSingle(dv[iRow]["SY"]));
                        PointF ep = new PointF(Convert.ToSingle(dv[iRow]["EX"]),Convert.ToSingle(dv[iRow]["EY"]));
                        string nm = dv[iRow]["Name"].ToString();
                        // Colors are stored as signed 32-bit ARGB integers.
                        Color cl = Color.FromArgb(Convert.ToInt32(dv[iRow]["Color"]));
                        float wd = Convert.ToSingle(dv[iRow]["LineWidth"]);
                        // Line styles are stored as DashStyle member names. A name that Enum.Parse
                        // does not recognise throws and ends the load.
                        DashStyle ds = (DashStyle)Enum.Parse(typeof(DashStyle),dv[iRow]["LineStyle"].ToString());
                        string ly = dv[iRow]["Layer"].ToString();

                        LineObject li = new LineObject(sp,ep,nm,cl,wd,ds,ly);
                        // Tag, ShowName and Locked are optional columns. They are read only when
                        // the column exists and the cell is not DBNull; otherwise the values from
                        // the LineObject constructor stay.
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[iRow]["Tag"] != DBNull.Value) li.Tag = dv[iRow]["Tag"].ToString();
                        }
                        if (dv.Table.Columns.Contains("ShowName"))
                        {
                            if (dv[iRow]["ShowName"] != DBNull.Value) li.ShowName = Convert.ToBoolean(dv[iRow]["ShowName"]);
                        }
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[iRow]["Locked"] != DBNull.Value) li.Locked = Convert.ToBoolean(dv[iRow]["Locked"]);
                        }
                    
                        // Info rows are matched on `Index = iRow`, the loop position in the
                        // Index-sorted view. Every matching Key/Value pair is copied into
                        // `li.Info`, and a repeated key is simply Set again.
                        if (dsFlws.Tables.Contains("BaseLineInfo"))
                        {
                            string filter = "Index = " + iRow.ToString();
                            DataRow[] drs = dsFlws.Tables["BaseLineInfo"].Select(filter,string.Empty,DataViewRowState.CurrentRows);
                            for (int iTbl=0; iTbl<drs.Length; iTbl++)
                            {
                                string key = drs[iTbl]["Key"].ToString();
                                string val = drs[iTbl]["Value"].ToString();
                                li.Info.Set(key,val);
                            }
                        }
                    
                        // Every base line is added whatever its layer, unlike the points, lines
                        // and polygons below.
                        dp.BaseLines.Add(li);
                
                    }
                    dv.Dispose();
                }

                // When JobInfo is missing, or either drawing area size is zero, `x` or `y` stays 0
                // and the base lines are not redrawn. This step runs after all base lines have
                // been added.
                if (x != 0 && y != 0)
                {
                    RedrawBaseLine(new SizeF(x,y));
                }

                //柱・アンカーボルト
                if (dsFlws.Tables.Contains("Point"))
                {
                    // Points are read in Index order, the same way as the base lines.
                    DataView dv = new DataView(dsFlws.Tables["Point"],string.Empty,"Index",DataViewRowState.CurrentRows);
                    for (int iRow=0; iRow<dv.Count; iRow++)
                    {
                        PointF p = new PointF(Convert.ToSingle(dv[iRow]["X"]),Convert.ToSingle(dv[iRow]["Y"]));
                        float ag = Convert.ToSingle(dv[iRow]["Angle"]);
                        // Any name stored in the file is ignored; it is replaced after
                        // construction.
                        string nm = string.Empty;
                        // Location and Shape are stored as enum member names and parsed like the
                        // line style.
                        PointLocationEnum ps = (PointLocationEnum)Enum.Parse(typeof(PointLocationEnum),dv[iRow]["Location"].ToString());
                        PointShapeEnum pe = (PointShapeEnum)Enum.Parse(typeof(PointShapeEnum),dv[iRow]["Shape"].ToString());
                        SizeF si = new SizeF(Convert.ToSingle(dv[iRow]["Width"]),Convert.ToSingle(dv[iRow]["Height"]));
                        Color co = Color.FromArgb(Convert.ToInt32(dv[iRow]["Color"]));
                        float wd = Convert.ToSingle(dv[iRow]["LineWidth"]);
                        DashStyle ds = (DashStyle)Enum.Parse(typeof(DashStyle),dv[iRow]["LineStyle"].ToString());
                        bool fl = Convert.ToBoolean(dv[iRow]["IsFill"]);
                        string ly = dv[iRow]["Layer"].ToString();
                        
                        // `Fd.GetPointName` runs before Tag and Info are assigned, so it sees only
                        // the values passed to the constructor.
                        PointObject po = new PointObject(p,ag,nm,ps,pe,si,co,wd,ds,fl,ly);
                        //nmをFdRoutineのnamingで再生成させる
                        po.Name = Fd.GetPointName(po);

                        // For points, Tag is the only optional column. All the columns read above
                        // must exist, or the row indexer throws.
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[iRow]["Tag"] != DBNull.Value) po.Tag = dv[iRow]["Tag"].ToString();
                        }
                    
                        // PointInfo rows are attached with the same `Index = iRow` matching used
                        // for the base lines.
                        if (dsFlws.Tables.Contains("PointInfo"))
                        {
                            string filter = "Index = " + iRow.ToString();
                            DataRow[] drs = dsFlws.Tables["PointInfo"].Select(filter,string.Empty,DataViewRowState.CurrentRows);
                            for (int iTbl=0; iTbl<drs.Length; iTbl++)
                            {
                                string key = drs[iTbl]["Key"].ToString();
                                string val = drs[iTbl]["Value"].ToString();
                                po.Info.Set(key,val);
                            }
                        }

                        // Only points on the Column1 or AnchorBolt1 layers are kept. Points on
                        // other layers are built and then dropped.
                        if (po.Layer == LayerEnum.Column1.ToString() || po.Layer == LayerEnum.AnchorBolt1.ToString()) dp.Points.Add(po);                    

                    }
                    dv.Dispose();
                }
                
                //壁・幅木・笠木
                if (dsFlws.Tables.Contains("Line"))
                {
                    // Wall lines are read in Index order. Apart from Tag, every column read for
                    // them is required.
                    DataView dv = new DataView(dsFlws.Tables["Line"],string.Empty,"Index",DataViewRowState.CurrentRows);
                    for (int iRow=0; iRow<dv.Count; iRow++)
                    {
                        PointF sp = new PointF(Convert.ToSingle(dv[iRow]["SX"]),Convert.ToSingle(dv[iRow]["SY"]));
                        PointF ep = new PointF(Convert.ToSingle(dv[iRow]["EX"]),Convert.ToSingle(dv[iRow]["EY"]));
                        string nm = string.Empty;
                        Color cl = Color.FromArgb(Convert.ToInt32(dv[iRow]["Color"]));
                        float wd = Convert.ToSingle(dv[iRow]["LineWidth"]);
                        DashStyle ds = (DashStyle)Enum.Parse(typeof(DashStyle),dv[iRow]["LineStyle"].ToString());
                        string ly = dv[iRow]["Layer"].ToString();

                        // The file's name is ignored. `Fd.GetLineName` is called before Location,
                        // Thickness, the end settings, Tag and Info are assigned, so it sees only
                        // the constructor values.
                        LineObject li = new LineObject(sp,ep,nm,cl,wd,ds,ly);
                        //nmをFdRoutineのnamingで再生成させる
                        li.Name = Fd.GetLineName(li);

                        // Location and the two end shapes are stored as enum member names.
                        li.Location = (LineLocationEnum)Enum.Parse(typeof(LineLocationEnum),dv[iRow]["Location"].ToString());
                        li.Thickness = Convert.ToSingle(dv[iRow]["Thickness"]);
                        li.IsFill = Convert.ToBoolean(dv[iRow]["IsFill"]);
                        li.FillColor = Color.FromArgb(Convert.ToInt32(dv[iRow]["FillColor"]));
                    
                        // These set how far the line is extended past its start and end points.
                        li.ExtLeftTopLength = Convert.ToSingle(dv[iRow]["ExtLeftTopLength"]);
                        li.ExtRightBottomLength = Convert.ToSingle(dv[iRow]["ExtRightBottomLength"]);

                        li.StartShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum),dv[iRow]["StartShape"].ToString());
                        li.EndShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum),dv[iRow]["EndShape"].ToString());

                        li.StartSize = new SizeF(Convert.ToSingle(dv[iRow]["StartWidth"]),Convert.ToSingle(dv[iRow]["StartHeight"]));
                        li.EndSize = new SizeF(Convert.ToSingle(dv[iRow]["EndWidth"]),Convert.ToSingle(dv[iRow]["EndHeight"]));

                        li.StartColor = Color.FromArgb(Convert.ToInt32(dv[iRow]["StartColor"]));
                        li.EndColor = Color.FromArgb(Convert.ToInt32(dv[iRow]["EndColor"]));

                        li.StartFill = Convert.ToBoolean(dv[iRow]["StartFill"]);
                        li.EndFill = Convert.ToBoolean(dv[iRow]["EndFill"]);
                    
                        // StartLineWidth and EndLineWidth go into StartWidth and EndWidth. They
                        // are a different value from the size set by StartWidth/StartHeight above.
                        li.StartWidth = Convert.ToSingle(dv[iRow]["StartLineWidth"]);
                        li.EndWidth = Convert.ToSingle(dv[iRow]["EndLineWidth"]);

                        // Tag is optional and kept only when the cell is not DBNull.
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[iRow]["Tag"] != DBNull.Value) li.Tag = dv[iRow]["Tag"].ToString();
                        }
                        
                        // LineInfo rows are attached with the same `Index = iRow` matching.
                        if (dsFlws.Tables.Contains("LineInfo"))
                        {
                            string filter = "Index = " + iRow.ToString();
                            DataRow[] drs = dsFlws.Tables["LineInfo"].Select(filter,string.Empty,DataViewRowState.CurrentRows);
                            for (int iTbl=0; iTbl<drs.Length; iTbl++)
                            {
                                string key = drs[iTbl]["Key"].ToString();
                                string val = drs[iTbl]["Value"].ToString();
                                li.Info.Set(key,val);
                            }
                        }

                        // Only Wall1 lines are kept. A tag that contains "Bearing", "Support" or
                        // "Partition" is replaced by that WallTypeEnum name, tested in that order.
                        // For example "BearingSupport" becomes Bearing. A tag with none of the
                        // three words is left unchanged.
                        if (ly == LayerEnum.Wall1.ToString())
                        {
                            if (li.Tag.IndexOf("Bearing") != -1) li.Tag = WallTypeEnum.Bearing.ToString();
                            else if (li.Tag.IndexOf("Support") != -1) li.Tag = WallTypeEnum.Support.ToString();
                            else if (li.Tag.IndexOf("Partition") != -1) li.Tag = WallTypeEnum.Partition.ToString();
                            dp.Lines.Add(li);
                        }

                
                    }
                    dv.Dispose();
                }

                //外周線
                if (dsFlws.Tables.Contains("Polygon"))
                {
                    // Outline polygons keep their vertices in a separate PolygonPoints table,
                    // linked by Index.
                    DataView dvPoly = new DataView(dsFlws.Tables["Polygon"],string.Empty,"Index",DataViewRowState.CurrentRows);
                    DataTable dtPoint = dsFlws.Tables["PolygonPoints"];
                    for (int iRow=0; iRow<dvPoly.Count; iRow++)
                    {
                        string filter = "Index = " + iRow.ToString();
                        // Vertices are matched on `Index = iRow` and ordered by PointIndex. A
                        // polygon with no matching rows gets an empty vertex array.
                        DataRow[] drs = dtPoint.Select(filter,"PointIndex",DataViewRowState.CurrentRows);
                        PointF[] pts = new PointF[drs.Length];
                        for (int iPt=0; iPt<drs.Length; iPt++)
                        {
                            pts[iPt] = new PointF(Convert.ToSingle(drs[iPt]["X"]),Convert.ToSingle(drs[iPt]["Y"]));
                        }
                        string nm = string.Empty;
                        Color cl = Color.FromArgb(Convert.ToInt32(dvPoly[iRow]["Color"]));
                        float wd = Convert.ToSingle(dvPoly[iRow]["LineWidth"]);
                        DashStyle ds = (DashStyle)Enum.Parse(typeof(DashStyle),dvPoly[iRow]["LineStyle"].ToString());
                        string ly = dvPoly[iRow]["Layer"].ToString();

                        PolygonObject po = new PolygonObject(pts,nm,cl,wd,ds,ly);
                        // As with points and lines, the name is generated before Tag is assigned.
                        po.Name = Fd.GetPolygonName(po);

                        if (dvPoly.Table.Columns.Contains("Tag"))
                        {
                            if (dvPoly[iRow]["Tag"] != DBNull.Value) po.Tag = dvPoly[iRow]["Tag"].ToString();
                        }
                        // Only polygons on the Outline layer are added to the panel.
                        if (po.Layer == LayerEnum.Outline.ToString()) dp.Polygons.Add(po);
                    }
                    dvPoly.Dispose();

                }


            }
            catch(Exception ex)
            {
                // Any failure, including the two checks above, is rethrown with `(<form
                // Name>.LoadSyralioData)` added to its message. The original exception is not
                // attached as the inner exception, so its type and stack trace are lost.
                throw new ApplicationException(ex.Message + "(" + Name + ".LoadSyralioData)");
            }
            finally
            {
                // This runs on success and on failure. The reader is closed only if the early
                // Close above was not reached.
                if (dsFlws != null) dsFlws.Dispose();
                if (XmlReader != null && XmlReader.ReadState != System.Xml.ReadState.Closed) XmlReader.Close();
                if (fsXml != null) fsXml.Close();
                // The layer status is refreshed even after a failed load. That covers both a panel
                // left unchanged by the early checks and one left partly loaded.
                SetLayerStatus();
            }

        }
        /// <summary>
        /// 選出されたレイヤーによって、ドローイングパネルのマウスアクションの設定変更
        /// </summary>
        private void SetLayer()
        {
            // All four object collections are disabled and selection is reset first. Each case
            // then enables only what its mode edits. Grid, BaseLine and SubLine enable nothing,
            // and `dp.Strings` is not disabled here.
            try
            {
                //マウスの動作を設定
                dp.Points.SetEnabled(false);
                dp.Lines.SetEnabled(false);
                dp.Rectangles.SetEnabled(false);
                dp.Polygons.SetEnabled(false);
                dp.SelectMode = SelectModeEnum.Normal;

                // A mode with no case here leaves `m_Layer` at its previous value.
                switch (m_Mode)
                {
                    case SelectedModeEnum.Grid:
                        m_Layer = LayerEnum.Grid;
                        break;
                    // BaseLine and SubLine both draw into `dp.BaseLines`. Only the layer name and
                    // pen differ: sky blue dash-dot for BaseLine, black dotted for SubLine.
                    case SelectedModeEnum.BaseLine:
                        m_Layer = LayerEnum.BaseLine;
                        dp.BaseLines.Layer = m_Layer.ToString();
                        dp.BaseLines.Color = Color.SkyBlue;
                        dp.BaseLines.Width = 0.5f;
                        dp.BaseLines.Style = DashStyle.DashDot;
                        break;
                    case SelectedModeEnum.SubLine:
                        m_Layer = LayerEnum.SubLine;
                        dp.BaseLines.Layer = m_Layer.ToString();
                        dp.BaseLines.Color = Color.Black;
                        dp.BaseLines.Width = 0.5f;
                        dp.BaseLines.Style = DashStyle.Dot;
                        break;
                    case SelectedModeEnum.OutlinePolygon:
                        m_Layer = LayerEnum.Outline;
                        dp.Polygons.Layer = m_Layer.ToString();
                        dp.Polygons.Color = Color.Black;
                        dp.Polygons.Width = 1.0f;
                        dp.Polygons.Style = DashStyle.Dot;
                        dp.Polygons.ShowCrossLine = true;
                        dp.Polygons.CrossColor = Color.Black;
                        dp.Polygons.CrossWidth = 1.0f;
                        dp.Polygons.CrossStyle = DashStyle.Dot;
                        // `Polygons.SetEnabled` takes a third argument, passed false in every
                        // case, which the other collections' calls do not take.
                        dp.Polygons.SetEnabled(m_Layer.ToString(),true,false);
                        break;
                    case SelectedModeEnum.Location:
                        // The Location mode draws on the Location2 layer, with a red pen and red
                        // cross lines.
                        m_Layer = LayerEnum.Location2;
                        dp.Polygons.Layer = m_Layer.ToString();
                        dp.Polygons.Color = Color.Red;
                        dp.Polygons.Width = 1.0f;
                        dp.Polygons.Style = DashStyle.Dot;
                        dp.Polygons.ShowCrossLine = true;
                        dp.Polygons.CrossColor = Color.Red;
                        dp.Polygons.CrossWidth = 1.0f;
                        dp.Polygons.CrossStyle = DashStyle.Dot;
                        dp.Polygons.SetEnabled(m_Layer.ToString(),true,false);
                        break;
                    case SelectedModeEnum.LineFooting:
                        m_Layer = LayerEnum.LineFooting;
                        dp.Lines.Layer = m_Layer.ToString();
                        dp.Lines.Color = Fd.ColorLineFooting;
                        dp.Lines.Width = Fd.WidthLineFooting;
                        dp.Lines.Style = Fd.StyleLineFooting;
                        dp.Lines.SetEnabled(m_Layer.ToString(),true);
                        break;
                    case SelectedModeEnum.PointFooting:
                        m_Layer = LayerEnum.PointFooting;
                        dp.Points.Layer = m_Layer.ToString();
                        dp.Points.Color = Fd.ColorPointFooting;
                        dp.Points.Width = Fd.WidthPointFooting;
                        dp.Points.Style = Fd.StylePointFooting;
                        dp.Points.Shape = PointShapeEnum.Rectangle;
                        // New footing points default to 250x250 squares. Columns below use 150x150
                        // and vent holes 100x300.
                        dp.Points.Size = new SizeF(250,250);
                        dp.Points.SetEnabled(m_Layer.ToString(),true);
                        break;
                    case SelectedModeEnum.VentHole:
                        m_Layer = LayerEnum.VentHole;
                        dp.Points.Layer = m_Layer.ToString();
                        dp.Points.Color = Fd.ColorVentHole;
                        dp.Points.Width = Fd.WidthVentHole;
                        dp.Points.Style = Fd.StyleVentHole;
                        dp.Points.Shape = PointShapeEnum.VentHole;
                        dp.Points.Size = new SizeF(100,300);
                        dp.Points.SetEnabled(m_Layer.ToString(),true);
                        break;
                    // Slab areas can be drawn as rectangles or as polygons, and both collections
                    // get the same layer and pen.
                    case SelectedModeEnum.SlabArea:
                        m_Layer = LayerEnum.SlabArea;
                        dp.Rectangles.Layer = m_Layer.ToString();
                        dp.Rectangles.Color = Fd.ColorSlabArea;
                        dp.Rectangles.Width = Fd.WidthSlabArea;
                        dp.Rectangles.Style = Fd.StyleSlabArea;
                        dp.Rectangles.ShowCrossLine = true;
                        dp.Rectangles.CrossColor = Fd.ColorSlabArea;
                        dp.Rectangles.CrossWidth = 1.0f;
                        dp.Rectangles.CrossStyle = DashStyle.DashDotDot;
                        dp.Rectangles.SetEnabled(m_Layer.ToString(),true);
                        dp.Polygons.Layer = m_Layer.ToString();
                        dp.Polygons.Color = Fd.ColorSlabArea;
                        dp.Polygons.Width = Fd.WidthSlabArea;
                        dp.Polygons.Style = Fd.StyleSlabArea;
                        dp.Polygons.ShowCrossLine = true;
                        dp.Polygons.CrossColor = Fd.ColorSlabArea;
                        dp.Polygons.CrossWidth = 1.0f;
                        dp.Polygons.CrossStyle = DashStyle.DashDotDot;
                        dp.Polygons.SetEnabled(m_Layer.ToString(),true,false);
                        break;
                    // Polygons are enabled on SlabBlock here, but their pen and layer are not set.
                    // New polygons keep whatever settings the last polygon mode left.
                    case SelectedModeEnum.SlabBlockRectangle:
                        m_Layer = LayerEnum.SlabBlock;
                        dp.Rectangles.Layer = m_Layer.ToString();
                        dp.Rectangles.Color = Fd.ColorSlabBlock;
                        dp.Rectangles.Width = Fd.WidthSlabBlock;
                        dp.Rectangles.Style = Fd.StyleSlabBlock;
                        dp.Rectangles.ShowCrossLine = true;
                        dp.Rectangles.CrossColor = Fd.ColorSlabBlock;
                        dp.Rectangles.CrossWidth = 1.0f;
                        dp.Rectangles.CrossStyle = DashStyle.DashDotDot;
                        dp.Rectangles.SetEnabled(m_Layer.ToString(),true);
                        dp.Polygons.SetEnabled(m_Layer.ToString(),true,false);
                        break;
                    case SelectedModeEnum.SlabBlockPolygon:
                        m_Layer = LayerEnum.SlabBlock;
                        dp.Polygons.Layer = m_Layer.ToString();
                        dp.Polygons.Color = Fd.ColorSlabBlock;
                        dp.Polygons.Width = Fd.WidthSlabBlock;
                        dp.Polygons.Style = Fd.StyleSlabBlock;
                        dp.Polygons.ShowCrossLine = true;
                        dp.Polygons.CrossColor = Fd.ColorSlabBlock;
                        dp.Polygons.CrossWidth = 1.0f;
                        dp.Polygons.CrossStyle = DashStyle.DashDotDot;
                        dp.Polygons.SetEnabled(m_Layer.ToString(),true,false);
                        break;
                    // Shape and Size are not set for anchor bolts, so they keep the values from
                    // the last point mode that set them.
                    case SelectedModeEnum.AnchorBolt:
                        m_Layer = LayerEnum.AnchorBolt1;
                        dp.Points.Layer = m_Layer.ToString();
                        dp.Points.Color = Fd.ColorAnchorBolt;
                        dp.Points.Width = Fd.WidthAnchorBolt;
                        dp.Points.Style = Fd.StyleAnchorBolt;
                        dp.Points.SetEnabled(m_Layer.ToString(),true);
                        break;
                    case SelectedModeEnum.Wall:
                        m_Layer = LayerEnum.Wall1;
                        dp.Lines.Layer = m_Layer.ToString();
                        dp.Lines.Color = Fd.ColorWall;
                        dp.Lines.Width = Fd.WidthWall;
                        dp.Lines.Style = Fd.StyleWall;
                        dp.Lines.SetEnabled(m_Layer.ToString(),true);
                        break;
                    // Lintels take the lintel color but the spandrel width and style.
                    case SelectedModeEnum.Lintel:
                        m_Layer = LayerEnum.Lintel1;
                        dp.Lines.Layer = m_Layer.ToString();
                        dp.Lines.Color = Fd.ColorLintel;
                        dp.Lines.Width = Fd.WidthSpandrel;
                        dp.Lines.Style = Fd.StyleSpandrel;
                        dp.Lines.SetEnabled(m_Layer.ToString(),true);
                        break;
                    case SelectedModeEnum.Column:
                        m_Layer = LayerEnum.Column1;
                        dp.Points.Layer = m_Layer.ToString();
                        dp.Points.Color = Fd.ColorColumn;
                        dp.Points.Width = Fd.WidthColumn;
                        dp.Points.Style = Fd.StyleColumn;
                        dp.Points.Shape = PointShapeEnum.Rectangle;
                        dp.Points.Size = new SizeF(150,150);
                        dp.Points.SetEnabled(m_Layer.ToString(),true);
                        break;
                    case SelectedModeEnum.Floor:
                        m_Layer = LayerEnum.Floor1;
                        dp.Polygons.Layer = m_Layer.ToString();
                        dp.Polygons.Color = Fd.ColorFloor;
                        dp.Polygons.Width = Fd.WidthFloor;
                        dp.Polygons.Style = Fd.StyleFloor;
                        dp.Polygons.ShowCrossLine = true;
                        dp.Polygons.CrossColor = Fd.ColorFloor;
                        dp.Polygons.CrossWidth = 1.0f;
                        dp.Polygons.CrossStyle = DashStyle.DashDotDot;
                        dp.Polygons.SetEnabled(m_Layer.ToString(),true,false);
                        break;
                    // New lines get the LoadArea layer name and the line-footing pen, but editing
                    // is enabled for the LineFooting layer.
                    case SelectedModeEnum.DLoadArea:
                        m_Layer = LayerEnum.LoadArea;
                        dp.Lines.Layer = m_Layer.ToString();
                        dp.Lines.Color = Fd.ColorLineFooting;
                        dp.Lines.Width = Fd.WidthLineFooting;
                        dp.Lines.Style = Fd.StyleLineFooting;
                        dp.Lines.SetEnabled(LayerEnum.LineFooting.ToString(),true);
                        break;
                    // Stress works like DLoadArea: new lines get the Stress layer name, while
                    // editing stays on the LineFooting layer.
                    case SelectedModeEnum.Stress:
                        m_Layer = LayerEnum.Stress;
                        dp.Lines.Layer = m_Layer.ToString();
                        dp.Lines.Color = Fd.ColorLineFooting;
                        dp.Lines.Width = Fd.WidthLineFooting;
                        dp.Lines.Style = Fd.StyleLineFooting;
                        dp.Lines.SetEnabled(LayerEnum.LineFooting.ToString(),true);
                        break;
                    case SelectedModeEnum.Text:
                        // The text layer follows the selected tab: tab 0 uses Text0, and any other
                        // tab uses Text1.
                        if (tab.SelectedIndex==0) m_Layer = LayerEnum.Text0;
                        else m_Layer = LayerEnum.Text1;
                        dp.Strings.Layer = m_Layer.ToString();
                        dp.Strings.SetEnabled(m_Layer.ToString(),true);
                        break;
                }
            }
            catch(Exception ex)
            {
                // The exception is rewrapped in the same way as in LoadSyralioData, so the message
                // names the method that failed.
                throw new ApplicationException(ex.Message + "(" + Name + ".SetLayer)");
            }
        }
    }
}
