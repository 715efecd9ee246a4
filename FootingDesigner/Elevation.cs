/*
 * Draws a foundation elevation along one chosen base line onto a drawing panel. It draws the grid
 * lines and ground line, the footings, walls and columns lying on that line, and long-term and
 * horizontal-load stress diagrams. Objects are looked up on the panel given to the constructor and
 * drawn onto the panel passed to Draw, positioned relative to Origin. Callers set BaseLine,
 * Footings, Origin and Direction before Draw, which builds a DrawingArea from the base line, runs
 * the drawing steps in a fixed order, and finally hides one stress layer according to the load
 * case. South and East views keep plan order, North and West views mirror positions about the
 * area's end, and the stress diagrams are offset from the area's start in every direction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// Elevation の概要の説明です。
    /// </summary>
    public class Elevation
    {
        /// <summary>
        /// Appended to each private step's exception message, so the rethrown error names the class
        /// and the method that failed.
        /// </summary>
        private string m_ClassName = "Elevation";

        /// <summary>
        /// Passed to every Wall and Column built here; the stress diagrams also read its GridPitch
        /// and IsFrameStructure.
        /// </summary>
        private Fd m_Fd = null;

        /// <summary>
        /// Source panel: grid lines, footing lines, walls and columns are searched here, and its
        /// margins are converted through it. Output goes to the dp passed to Draw, which may be a
        /// different panel.
        /// </summary>
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// Set only by the three-argument constructor; with the two-argument one it stays null and
        /// the Drawing property returns null.
        /// </summary>
        private Drawing m_Drawing = null;      // 施工図
        
        /// <summary>
        /// World point on the output panel where the ground line lies and from which every element
        /// is offset. If it is never set through Origin, it stays at PointF.Empty, that is (0,0).
        /// </summary>
        private PointF m_Origin = PointF.Empty;  // 描画原点

        /// <summary>
        /// Line along which the elevation is cut. When null, the footing, wall, column and stress
        /// steps draw nothing.
        /// </summary>
        private LineObject m_BaseLine = null;    // 基準線

        /// <summary>
        /// Footings are matched by name against footing lines found on the base line. DrawFooting
        /// and DrawStress call Find on this list, so it must be assigned whenever a base line is
        /// set. Drawing overwrites the Origin of each matched footing.
        /// </summary>
        private List<Footing> m_Footings = null; // 対象となる基礎リスト
        /// <summary>
        /// South and East keep plan coordinates increasing to the right; North and West mirror them
        /// about da.Ex.
        /// </summary>
        private DirectionEnum m_Direction = DirectionEnum.South;      // 方向

        private string m_Title = string.Empty;   // タイトル

        // ドローイングフレームの座標変換   
        float m_Scale = 1.0f;


        /// <summary>
        /// Defaults kept by the two-argument constructor; the three-argument constructor replaces
        /// all of them from the Drawing.
        /// </summary>
        private string m_TextStyle = "25x25";
        private float m_TextHeight = 2.5f;
        private float m_DimensionTextHeight = 2.5f;
        private float m_DimensionPitch = 6f;
        private float m_ExtRatio = 22f;
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fd"></param>
        /// <param name="dp"></param>
        /// <param name="dwg"></param>
        public Elevation(Fd fd, DrawingPanel dp, Drawing dwg)
        {
            m_Fd = fd;
            m_Dp = dp;
            m_Drawing = dwg;

            // Scale comes from the drawing here; the Scale setter can replace it later.
            m_Scale = m_Drawing.Scale;

            m_TextStyle = m_Drawing.TextStyle;
            m_TextHeight = m_Drawing.TextHeight;
            m_DimensionTextHeight = m_Drawing.DimensionTextHeight;
            // The pitch is 2.5 times the dimension text height, truncated to an integer: a height
            // of 2.5 gives 6.25, which becomes 6, the same as the default above.
            m_DimensionPitch = (int)(2.5f * m_DimensionTextHeight);
            // Same truncation: 9 × 2.5 = 22.5 becomes 22, matching the default.
            m_ExtRatio = (int)(9f * m_TextHeight);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fd"></param>
        /// <param name="dp"></param>
        public Elevation(Fd fd, DrawingPanel dp)
        {
            // Leaves m_Drawing null and keeps the scale and text fields at their defaults.
            m_Fd = fd;
            m_Dp = dp;
        }

        /// <summary>
        /// 図面
        /// </summary>
        public Drawing Drawing
        {
            get { return m_Drawing; }
        }

        /// <summary>
        /// Write-only; DrawBaseLine and every origin computation read it.
        /// </summary>
        public PointF Origin
        {
            set { m_Origin = value; }
        }

        /// <summary>
        /// BaseLine is the only property here that can also be read back.
        /// </summary>
        public LineObject BaseLine
        {
            get { return m_BaseLine; }
            set { m_BaseLine = value; }
        }

        public List<Footing> Footings
        {
            set { m_Footings = value; }
        }

        public DirectionEnum Direction
        {
            set { m_Direction = value; }
        }

        public string Title
        {
            set { m_Title = value; }
        }

        public float Scale
        {
            set { m_Scale = value; }
        }

        /// <summary>
        /// 作図する
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="ratio"></param>
        /// <param name="loadCase"></param>
        public void Draw(DrawingPanel dp, int ratio, string loadCase)
        {
            // Grid lines, footings, walls and columns are drawn first. The stress layers are
            // cleared and rebuilt last, so the visibility settings at the end apply to the fresh
            // objects. ratio multiplies every stress value into a drawing length. A loadCase other
            // than the two strings tested leaves both stress layers as they are.
            try
            {
                // 描画エリア
                DrawingArea da = new DrawingArea(m_Fd, m_Dp);
                // The area built from the base line supplies da.Sx, da.Sy, da.Ex and the start and
                // end base lines used by every step below, so it must be set up before them.
                da.SetElevation(m_BaseLine);

                // LineとStringオブジェクトを排除せず、クリアする
                dp.ClearAll(false);

                // 基準線を描く
                DrawBaseLine(da, dp);

                // 基礎伏図を描く
                DrawFooting(da, dp);

			    // 基礎の瘤付大梁を描く
		        DrawWall(da, dp);

			    // 柱を描く
		        DrawColumn(da, dp);

                //応力図を描く前にクリアする
                string[] layers = { LayerEnum.StressLong.ToString(), LayerEnum.StressHorizontal.ToString() };
                // Removes earlier long-term and horizontal diagrams from the output panel, so
                // repeated Draw calls don't stack old lines and labels under the new ones.
                dp.Lines.Clear(layers);
                dp.Strings.Clear(layers);

                // 大梁せん断応力図を描く（縦断長期）
                DrawStress(da, dp, ratio);

                // 荷重状態に応じてレイヤを表示/非表示
                if (loadCase == "長期")
                {
                    // 長期の応力図だけを表示する
                    dp.Lines.HideLayer(LayerEnum.StressHorizontal.ToString(), false);
                    // Labels live in a separate Strings collection, so the layer is hidden there
                    // as well as in Lines; the horizontal-load branch below does the same for the
                    // long-term layer.
                    dp.Strings.HideLayer(LayerEnum.StressHorizontal.ToString(), false);
                }
                else if (loadCase == "水平荷重時")
                {
                    // 水平荷重時の応力図だけを表示する
                    dp.Lines.HideLayer(LayerEnum.StressLong.ToString(), false);
                    dp.Strings.HideLayer(LayerEnum.StressLong.ToString(), false);
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as an ApplicationException that carries only the message
                // text, including the method name the helpers already appended.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 基準線を描く
        /// </summary>
        /// <param name="da"></param>
        /// <param name="dp"></param>
        private void DrawBaseLine(DrawingArea da, DrawingPanel dp)
        {
            // Draws the grid lines that cross the cut line and fall within the drawing area, then
            // the ground line under them.
            try
            {
                // 基準線の背景線の長さを3.5Mとしている
                float lineLength = 3500;

                // p0 and p1 are reused for every grid line and then for the ground line.
                PointF p0 = PointF.Empty;
                PointF p1 = PointF.Empty;

                // 基準線
                dp.BaseLines.Color = Color.SkyBlue;
                dp.BaseLines.Font = new Font("ＭＳ ゴシック", 9f);

                // Margins are in panel units; converting them through m_Dp gives world lengths.
                // These are used as 1.5-margin overhangs below the origin and past both ends of
                // the ground line.
                float left = m_Dp.ConvertToWcs(m_Dp.LeftMargin);
                float bottom = m_Dp.ConvertToWcs(m_Dp.BottomMargin);

                // Only named grid lines that cross the cut line, already sorted.
                List<LineObject> baseLines = GetBaseLines();
                for (int i = 0; i < baseLines.Count; i++)
                {
                    LineObject line = baseLines[i];

                    bool visible = false;
                    // A horizontal grid line is kept when its Sy lies between the Sy of the area's
                    // first and last base lines, inclusive. A vertical one is tested the same way
                    // on Sx. Lines outside this range are not drawn.
                    if (line.IsHorizontal)
                    {
                        if (da.StartBaseLine.Sy <= line.Sy && line.Sy <= da.EndBaseLine.Sy) visible = true;
                    }
                    else
                    {
                        if (da.StartBaseLine.Sx <= line.Sx && line.Sx <= da.EndBaseLine.Sx) visible = true;
                    }

                    if (visible)
                    {
                        // 基準線の座標を再定義
                        // 南立面図(反転しない）
                        if (m_Direction == DirectionEnum.South)
                        {
                            // Unmirrored: x = Origin.X - da.Sx + line.Sx, so the area's start
                            // lands on Origin.X. Example: da.Sx 1000, grid at 2820 and Origin.X 0
                            // give 1820. The line runs from 1.5 bottom margins below the origin up
                            // to 3500 above it.
                            p0 = new PointF(m_Origin.X - da.Sx + line.Sx, m_Origin.Y - 1.5f * bottom);
                            p1 = new PointF(m_Origin.X - da.Sx + line.Sx, m_Origin.Y + lineLength);
                        }
                        // 北立面図(反転する)
                        else if (m_Direction == DirectionEnum.North)
                        {
                            // Mirrored: x = Origin.X + da.Ex - line.Sx, so the area's end lands on
                            // Origin.X. With da.Ex 5000, the same grid at 2820 lands at 2180.
                            p0 = new PointF(m_Origin.X + da.Ex - line.Sx, m_Origin.Y - 1.5f * bottom);
                            p1 = new PointF(m_Origin.X + da.Ex - line.Sx, m_Origin.Y + lineLength);
                        }
                        // 東立面図(反転しない）
                        else if (m_Direction == DirectionEnum.East)
                        {
                            // East and West use the grid line's Sy as its position along the view,
                            // with the same da.Sx and da.Ex anchors as South and North.
                            p0 = new PointF(m_Origin.X - da.Sx + line.Sy, m_Origin.Y - 1.5f * bottom);
                            p1 = new PointF(m_Origin.X - da.Sx + line.Sy, m_Origin.Y + lineLength);
                        }
                        // 西立面図(反転する)
                        else if (m_Direction == DirectionEnum.West)
                        {
                            p0 = new PointF(m_Origin.X + da.Ex - line.Sy, m_Origin.Y - 1.5f * bottom);
                            p1 = new PointF(m_Origin.X + da.Ex - line.Sy, m_Origin.Y + lineLength);
                        }

                        // The grid name is passed along as the line's label.
                        dp.BaseLines.Add(p0, p1, line.Name);
                    }
                }
                
                // 基準地盤線
                p0 = new PointF(m_Origin.X - 1.5f * left, m_Origin.Y);
                // The ground line sits at Origin.Y and spans the area width da.Ex - da.Sx, plus
                // 1.5 left margins on either side; it gets no label.
                p1 = new PointF(m_Origin.X + da.Ex - da.Sx + 1.5f * left, m_Origin.Y);
                dp.BaseLines.Add(p0, p1);

            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".DrawBaseLine)");
            }
        }

        /// <summary>
        /// 基礎伏図を描く
        /// </summary>
        /// <param name="dp"></param>
        private void DrawFooting(DrawingArea da, DrawingPanel dp)
        {
            try
            {
                // 基準線上にある基礎を得る
                if (m_BaseLine != null)
                {
                    string[] layers = { LayerEnum.LineFooting.ToString() };
                    // Footing-layer lines overlapping the cut line. Each one is drawn through the
                    // Footing of the same name.
                    Lines footings = m_Dp.Lines.SearchDuplicatedLines(layers, m_BaseLine);
                    for (int i = 0; i < footings.Count; i++)
                    {
                        // Find returns the first footing with that name, or null; lines with no
                        // matching footing are skipped.
                        Footing foot = m_Footings.Find(f => f.Name == footings[i].Name);

                        if (foot != null)
                        {
                            // 基礎の座標を再定義
                            if (m_Direction == DirectionEnum.South || m_Direction == DirectionEnum.East) // 南立面図/東立面図(反転しない）
                                foot.Origin = new PointF(m_Origin.X - da.Sx, m_Origin.Y - da.Sy);
                            else // 北&西立面図(反転する)
                                foot.Origin = new PointF(m_Origin.X + da.Ex, m_Origin.Y - da.Sy);

                            // The origin set just above uses -da.Sx for unmirrored views and
                            // +da.Ex for mirrored ones, the same anchors as the grid lines, and
                            // subtracts da.Sy in both cases. The direction is passed on, so the
                            // footing lays itself out for that view.
                            foot.DrawElevation(dp, m_Direction);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".DrawFooting)");
            }
        }

        /// <summary>
        /// 基礎の瘤付大梁を描く
        /// </summary>
        /// <param name="dp"></param>
        private void DrawWall(DrawingArea da, DrawingPanel dp)
        {
            try
            {
                // 基準線上にある壁芯を得る
                if (m_BaseLine != null)
                {
                    string[] layers = { LayerEnum.Wall1.ToString() };
                    // Walls lying along the cut line, taken from the source panel.
                    Lines walls = m_Dp.Lines.SearchDuplicatedLines(layers, m_BaseLine);
                    for (int i = 0; i < walls.Count; i++)
                    {
                        // Walls that are not frame-bearing are drawn as walls; frame-bearing ones
                        // are drawn as a column at each end instead.
                        Wall wa = new Wall(m_Fd, m_Dp, walls[i]);

                        // 瘤付大梁でないものは、Wallを描く
                        if (wa.Type != WallTypeEnum.FrameBearing)
                        {
                            // Wallの座標を再定義
                            if (m_Direction == DirectionEnum.South || m_Direction == DirectionEnum.East) // 南立面図/東立面図(反転しない）
                                wa.Origin = new PointF(m_Origin.X - da.Sx, m_Origin.Y - da.Sy);
                            else // 北&西立面図(反転する)
                                wa.Origin = new PointF(m_Origin.X + da.Ex, m_Origin.Y - da.Sy);

                            wa.DrawElevation(dp, m_Direction, true);
                        }
                        // 基礎の瘤付大梁を描く
                        // Wallから座標データのみをColumnの座標にコピーして描く
                        else
                        {
                            // A frame-bearing wall along the line becomes two columns. Point
                            // objects at its Start and End are put on the column layer and carry
                            // the wall's left and right NL and NS values, so Column reads them
                            // like ordinary column points.
                            PointObject lw = new PointObject(wa.Start);
                            lw.Layer = LayerEnum.Column1.ToString();
                            lw.Info.Set("NL", wa.NLLeft);
                            lw.Info.Set("NS", wa.NSLeft);
                            Column cl = new Column(m_Fd, m_Dp, lw);

                            PointObject rw = new PointObject(wa.End);
                            rw.Layer = LayerEnum.Column1.ToString();
                            rw.Info.Set("NL", wa.NLRight);
                            rw.Info.Set("NS", wa.NSRight);
                            Column cr = new Column(m_Fd, m_Dp, rw);

                            // Columnの座標を再定義
                            if (m_Direction == DirectionEnum.South || m_Direction == DirectionEnum.East) // 南立面図/東立面図(反転しない）
                            {
                                // Both end columns share one origin, chosen by the same direction
                                // rule as the footings.
                                cl.Origin = new PointF(m_Origin.X - da.Sx, m_Origin.Y - da.Sy);
                                cr.Origin = new PointF(m_Origin.X - da.Sx, m_Origin.Y - da.Sy);
                            }
                            else // 北&西立面図(反転する)
                            {
                                cl.Origin = new PointF(m_Origin.X + da.Ex, m_Origin.Y - da.Sy);
                                cr.Origin = new PointF(m_Origin.X + da.Ex, m_Origin.Y - da.Sy);
                            }

                            cl.DrawElevation(dp, m_Direction, true);
                            cr.DrawElevation(dp, m_Direction, true);
                        }
                    }

                    // 基準線に交差する壁を得る
                    Lines walls2 = m_Dp.Lines.SearchCrossLines(layers, m_BaseLine);
                    // Walls crossing the cut line. Only frame-bearing ones are used, identified by
                    // their Tag string. A column is drawn at whichever end lies on the cut line,
                    // with Start checked first, so if both ends lie on it only the start column is
                    // drawn. These columns carry NL only, without NS.
                    for (int i = 0; i < walls2.Count; i++)
                    {
                        LineObject w = walls2[i];
                        if (w.Tag == WallTypeEnum.FrameBearing.ToString())
                        {
                            Wall wa = new Wall(m_Fd, m_Dp, w);

                            if (m_BaseLine.Contains(wa.Start, true))
                            {
                                PointObject lw = new PointObject(wa.Start);
                                lw.Layer = LayerEnum.Column1.ToString();
                                lw.Info.Set("NL", wa.NLLeft);
                                Column cl = new Column(m_Fd, m_Dp, lw);

                                // Columnの座標を再定義
                                if (m_Direction == DirectionEnum.South || m_Direction == DirectionEnum.East) // 南立面図/東立面図(反転しない）
                                    cl.Origin = new PointF(m_Origin.X - da.Sx, m_Origin.Y - da.Sy);
                                else // 北&西立面図(反転する)
                                    cl.Origin = new PointF(m_Origin.X + da.Ex, m_Origin.Y - da.Sy);

                                cl.DrawElevation(dp, m_Direction, true);
                            }
                            else if (m_BaseLine.Contains(wa.End, true))
                            {
                                PointObject rw = new PointObject(wa.End);
                                rw.Layer = LayerEnum.Column1.ToString();
                                rw.Info.Set("NL", wa.NLRight);
                                Column cr = new Column(m_Fd, m_Dp, rw);

                                // Columnの座標を再定義
                                if (m_Direction == DirectionEnum.South || m_Direction == DirectionEnum.East) // 南立面図/東立面図(反転しない）
                                    cr.Origin = new PointF(m_Origin.X - da.Sx, m_Origin.Y - da.Sy);
                                else // 北&西立面図(反転する)
                                    cr.Origin = new PointF(m_Origin.X + da.Ex, m_Origin.Y - da.Sy);

                                cr.DrawElevation(dp, m_Direction, true);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".DrawWall)");
            }
        }
        
        /// <summary>
        /// 柱を描く
        /// </summary>
        /// <param name="dp"></param>
        private void DrawColumn(DrawingArea da, DrawingPanel dp)
        {
            try
            {
                // 対象となるColumnオブジェクトを取得する
                if (m_BaseLine != null)
                {
                    string[] layers = { LayerEnum.Column1.ToString() };
                    // Column-layer points lying on the cut line. Each becomes a Column, placed
                    // with the same origin rule as footings and walls.
                    Points cols = m_Dp.Points.SearchOnLine(layers, m_BaseLine, true);
                    for (int i = 0; i < cols.Count; i++)
                    {
                        Column co = new Column(m_Fd, m_Dp, cols[i]);

                        // Columnの座標を再定義
                        if (m_Direction == DirectionEnum.South || m_Direction == DirectionEnum.East) // 南立面図/東立面図(反転しない）
                            co.Origin = new PointF(m_Origin.X - da.Sx, m_Origin.Y - da.Sy);
                        else // 北&西立面図(反転する)
                            co.Origin = new PointF(m_Origin.X + da.Ex, m_Origin.Y - da.Sy);

                        co.DrawElevation(dp, m_Direction, true);
                    }
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".DrawColumn)");
            }
        }

        /// <summary>
        /// 大梁せん断応力図と瘤についている梁の応力図を描く
        /// </summary>
        /// <param name="dp"></param>
        private void DrawStress(DrawingArea da, DrawingPanel dp, int ratio)
        {
            // Used only to measure label text. It is created only when a base line exists and is
            // disposed in finally even if drawing fails.
            Graphics g = null;
            try
            {
                // 対象となるFootingオブジェクトを取得する
                if (m_BaseLine != null)
                {
                    g = dp.CreateGraphics();

                    // 基準線上にある壁
                    string[] WallLayers = { LayerEnum.Wall1.ToString() };

                    // 基準線上にある基礎
                    string[] FootingLayers = { LayerEnum.LineFooting.ToString() };
                    // Both diagrams are built per footing line on the cut line, matched by name as
                    // in DrawFooting. Their reference height heightBeta = (StandardHeight +
                    // StandardDepth)/2 - StandardDepth equals (H - D)/2; for example H 500 and D
                    // 300 give 100.
                    Lines footings = m_Dp.Lines.SearchDuplicatedLines(FootingLayers, m_BaseLine);

                    // 応力線の基準高さ
                    float heightBeta = (Footing.StandardHeight + Footing.StandardDepth) / 2f - Footing.StandardDepth;

                    // 大梁最大応力線/長期
                    for (int i = 0; i < footings.Count; i++)
                    {
                        // A footing line on the base line with no Footing of the same name is
                        // skipped.
                        Footing foot = m_Footings.Find(f => f.Name == footings[i].Name);
                        // A footing line with no Footing of that name yields no stress diagram.
                        if (foot == null) continue;

                        // 大梁
                        for (int j = 0; j < foot.Openings.Count; j++)
                        {
                            // For each opening, the long-term diagram is a blue base line of
                            // o.Length starting at the opening's left end, raised by heightBeta,
                            // with ordinates equal to ratio × moment.
                            Opening o = foot.Openings[j];

                            // 大梁スパンとコンクリートひき高さの分だけ座標を移動
                            PointF p0 = new PointF(m_Origin.X - da.Sx + o.Object.Left.X, m_Origin.Y - da.Sy + heightBeta);
                            // Vertical footings use the opening's Bottom.Y as the position along
                            // the view. Both cases are offset by da.Sx alone, whatever the
                            // direction.
                            if (foot.IsVertical) p0 = new PointF(m_Origin.X - da.Sx + o.Object.Bottom.Y, m_Origin.Y - da.Sy + heightBeta);

                            // 大梁最大応力線/長期
                            PointF p1 = p0;
                            PointF p2 = new PointF(p0.X + o.Length, p0.Y);
                            LineObject l = new LineObject(p1, p2);
                            l.Layer = LayerEnum.StressLong.ToString();
                            l.Color = Color.Blue;
                            l.Width = 1f;
                            dp.Lines.Add(l);

                            // A zero moment produces neither an ordinate line nor a label; the
                            // same holds for the left and right ends below.
                            if (o.MLmid != 0)
                            {
                                p1 = new PointF(p0.X + o.Length / 2, p0.Y);
                                p2 = new PointF(p0.X + o.Length / 2, p0.Y + ratio * o.MLmid);
                                l = new LineObject(p1, p2);
                                l.Layer = LayerEnum.StressLong.ToString();
                                l.Color = Color.Blue;
                                l.Width = 1f;
                                dp.Lines.Add(l);

                                string s = o.MLmid.ToString("0.0");
                                Font f = new Font("ＭＳ ゴシック", 8f);
                                // MeasureString returns the size in pixels. Truncating it to whole
                                // pixels and converting with dp.ConvertToWcs gives the label size
                                // in world units, which is used to centre the text.
                                SizeF strSize = g.MeasureString(s, f);
                                Size size = new Size((int)strSize.Width, (int)strSize.Height);
                                strSize = dp.ConvertToWcs(size);
                                float width = strSize.Width;
                                float height = strSize.Height;

                                // The mid-span label is centred horizontally on the ordinate and
                                // placed one text height above its tip.
                                PointF p3 = new PointF(p0.X + o.Length / 2 - width / 2, p0.Y + ratio * o.MLmid + height);
                                StringObject t = new StringObject(s, p3, 0.0f, f, l.Color, l.Layer);
                                dp.Strings.Add(t);
                            }

                            if (o.MLleft != 0)
                            {
                                p1 = p0;
                                p2 = new PointF(p0.X, p0.Y + ratio * o.MLleft);
                                l = new LineObject(p1, p2);
                                l.Layer = LayerEnum.StressLong.ToString();
                                l.Color = Color.Blue;
                                l.Width = 1f;
                                dp.Lines.Add(l);

                                string s = o.MLleft.ToString("0.0");
                                Font f = new Font("ＭＳ ゴシック", 8f);
                                SizeF strSize = g.MeasureString(s, f);
                                Size size = new Size((int)strSize.Width, (int)strSize.Height);
                                strSize = dp.ConvertToWcs(size);
                                float width = strSize.Width;
                                float height = strSize.Height;

                                // The end labels are centred both horizontally and vertically on
                                // the ordinate's tip.
                                PointF p3 = new PointF(p0.X - width / 2, p0.Y + ratio * o.MLleft - height / 2);
                                StringObject t = new StringObject(s, p3, 0.0f, f, l.Color, l.Layer);
                                dp.Strings.Add(t);
                            }

                            if (o.MLright != 0)
                            {
                                p1 = new PointF(p0.X + o.Length, p0.Y);
                                p2 = new PointF(p0.X + o.Length, p0.Y + ratio * o.MLright);
                                l = new LineObject(p1, p2);
                                l.Layer = LayerEnum.StressLong.ToString();
                                l.Color = Color.Blue;
                                l.Width = 1f;
                                dp.Lines.Add(l);

                                string s = o.MLright.ToString("0.0");
                                Font f = new Font("ＭＳ ゴシック", 8f);
                                SizeF strSize = g.MeasureString(s, f);
                                Size size = new Size((int)strSize.Width, (int)strSize.Height);
                                strSize = dp.ConvertToWcs(size);
                                float width = strSize.Width;
                                float height = strSize.Height;

                                PointF p3 = new PointF(p0.X + o.Length - width / 2, p0.Y + ratio * o.MLright - height / 2);
                                StringObject t = new StringObject(s, p3, 0.0f, f, l.Color, l.Layer);
                                dp.Strings.Add(t);
                            }

                            // Sampling step for the moment curve: 45.5 when the grid pitch is a
                            // multiple of 455, and 50 otherwise.
                            float pitch = 45.5f;
                            if (m_Fd.GridPitch % 455 != 0) pitch = 50f;

                            // n is the number of whole steps that fit in the span, and p spreads
                            // the span evenly over them. Example: Length 1820 with pitch 45.5
                            // gives n 40 and p 45.5; Length 1000 gives n 21 and p ≈ 47.62.
                            int n = (int)(o.Length / pitch);
                            // When the span is shorter than one step, n is 0 and float division
                            // gives infinity, or NaN for a zero length, so the loop below draws no
                            // segment.
                            float p = o.Length / n;
                            // After each step the iterator truncates x to one decimal, for example
                            // 47.619 becomes 47.6, so later samples fall slightly below exact
                            // multiples of p.
                            for (float x = 0; x < o.Length; x = (int)(10f * x) / 10f)
                            {
                                float x1 = x + p;
                                // A segment whose end would pass o.Length is not drawn, so the
                                // curve stops at the last full step.
                                if (x1 > o.Length)
                                {
                                    break;
                                }

                                // Each segment joins the o.GetML values at its two ends, both
                                // scaled by ratio.
                                float yLeft = o.GetML(x);
                                float yRight = o.GetML(x1);
                                p1 = new PointF(p0.X + x, p0.Y + ratio * yLeft);
                                p2 = new PointF(p0.X + x1, p0.Y + ratio * yRight);
                                l = new LineObject(p1, p2);
                                l.Layer = LayerEnum.StressLong.ToString();
                                l.Color = Color.Blue;
                                l.Width = 1f;
                                dp.Lines.Add(l);

                                x += p;
                            }
                        }
                        
                        // 応力図/水平せん断時
                        PointF base0 = new PointF (m_Origin.X - da.Sx, m_Origin.Y - da.Sy + heightBeta);
                        // Origin of the horizontal-load diagram: the area start, lowered by da.Sy
                        // and raised by heightBeta. Stress positions are added to it directly.
                        if (foot.IsVertical) base0 = new PointF(m_Origin.X - da.Sx, m_Origin.Y - da.Sy + heightBeta);

                        // 正方向
                        for (int i1 = 0; i1 < foot.MhPlus.Count; i1++)
                        {
                            BeamStress bp = foot.MhPlus[i1];

                            // ２重線上にある瘤
                            LineObject lu = bp.Range.GetDuplicated(foot.LObject);
                            // Only stress ranges that overlap the footing's own line are drawn,
                            // and ranges whose start and end values are both zero are skipped.
                            if (lu != null)
                            {
                                // 応力図
                                if (bp.StartValue != 0 || bp.EndValue != 0)
                                {
                                    // Base line of the range, taken on X for horizontal footings
                                    // and on Y for vertical ones.
                                    PointF sP1 = new PointF(base0.X + bp.Start.X, base0.Y);
                                    PointF eP1 = new PointF(base0.X + bp.End.X, base0.Y);
                                    if (foot.IsVertical)
                                    {
                                        sP1 = new PointF(base0.X + bp.Start.Y, base0.Y);
                                        eP1 = new PointF(base0.X + bp.End.Y, base0.Y);
                                    }
                                    LineObject l = new LineObject(sP1, eP1);
                                    l.Layer = LayerEnum.StressHorizontal.ToString();
                                    l.Color = Color.Brown;
                                    l.Width = 1f;
                                    dp.Lines.Add(l);

                                    // 始端値
                                    if (bp.StartValue != 0)
                                    {
                                        sP1 = new PointF(base0.X + bp.Start.X, base0.Y);
                                        eP1 = new PointF(base0.X + bp.Start.X, base0.Y + ratio * bp.StartValue);
                                        if (foot.IsVertical)
                                        {
                                            sP1 = new PointF(base0.X + bp.Start.Y, base0.Y);
                                            eP1 = new PointF(base0.X + bp.Start.Y, base0.Y + ratio * bp.StartValue);
                                        }
                                        l = new LineObject(sP1, eP1);
                                        l.Layer = LayerEnum.StressHorizontal.ToString();
                                        l.Color = Color.Brown;
                                        l.Width = 1f;
                                        dp.Lines.Add(l);

                                        string s = bp.StartValue.ToString("0.0");
                                        Font f = new Font("ＭＳ ゴシック", 8f);
                                        SizeF strSize = g.MeasureString(s, f);
                                        Size size = new Size((int)strSize.Width, (int)strSize.Height);
                                        strSize = dp.ConvertToWcs(size);
                                        float width = strSize.Width;
                                        float height = strSize.Height;

                                        // The start label sits to the left of its tip. In frame
                                        // structures a non-negative start value is raised by one
                                        // text height.
                                        PointF p3 = new PointF(eP1.X - width, eP1.Y);
                                        if (m_Fd.IsFrameStructure && bp.StartValue >= 0) p3 = new PointF(eP1.X - width, eP1.Y + height);
                                        StringObject t = new StringObject(s, p3, 0.0f, f, l.Color, l.Layer);
                                        dp.Strings.Add(t);
                                    }

                                    if (bp.EndValue != 0)
                                    {
                                        sP1 = new PointF(base0.X + bp.End.X, base0.Y);
                                        eP1 = new PointF(base0.X + bp.End.X, base0.Y + ratio * bp.EndValue);
                                        if (foot.IsVertical)
                                        {
                                            sP1 = new PointF(base0.X + bp.End.Y, base0.Y);
                                            eP1 = new PointF(base0.X + bp.End.Y, base0.Y + ratio * bp.EndValue);
                                        }
                                        l = new LineObject(sP1, eP1);
                                        l.Layer = LayerEnum.StressHorizontal.ToString();
                                        l.Color = Color.Brown;
                                        l.Width = 1f;
                                        dp.Lines.Add(l);

                                        // End values are labelled only when the structure is not a
                                        // frame structure.
                                        if (!m_Fd.IsFrameStructure)
                                        {
                                            string s = bp.EndValue.ToString("0.0");
                                            Font f = new Font("ＭＳ ゴシック", 8f);
                                            SizeF strSize = g.MeasureString(s, f);
                                            Size size = new Size((int)strSize.Width, (int)strSize.Height);
                                            strSize = dp.ConvertToWcs(size);
                                            float width = strSize.Width;
                                            float height = strSize.Height;

                                            PointF p3 = new PointF(eP1.X, eP1.Y + height);
                                            StringObject t = new StringObject(s, p3, 0.0f, f, l.Color, l.Layer);
                                            dp.Strings.Add(t);
                                        }
                                    }

                                    // The closing line joins the two tips, so the diagram is
                                    // linear between the start and end values.
                                    sP1 = new PointF(base0.X + bp.Start.X, base0.Y + ratio * bp.StartValue);
                                    eP1 = new PointF(base0.X + bp.End.X, base0.Y + ratio * bp.EndValue);
                                    if (foot.IsVertical)
                                    {
                                        sP1 = new PointF(base0.X + bp.Start.Y, base0.Y + ratio * bp.StartValue);
                                        eP1 = new PointF(base0.X + bp.End.Y, base0.Y + ratio * bp.EndValue);
                                    }
                                    l = new LineObject(sP1, eP1);
                                    l.Layer = LayerEnum.StressHorizontal.ToString();
                                    l.Color = Color.Brown;
                                    l.Width = 1f;
                                    dp.Lines.Add(l);

                                    // 対象スパンに存在する開口
                                    if (!m_Fd.IsFrameStructure)
                                    {
                                        for (int j = 0; j < foot.Openings.Count; j++)
                                        {
                                            Opening o = foot.Openings[j];
                                            // In structures that are not frame structures, each
                                            // opening overlapping the stress range adds MFleft and
                                            // MFright ordinates at its start and end, labelled
                                            // when nonzero.
                                            if (o.Object.IsDuplicate (bp.Range))
                                            {
                                                // 開口の左モーメント
                                                if (o.MFleft != 0.0f)
                                                {
                                                    sP1 = new PointF(base0.X + o.Start.X, base0.Y);
                                                    eP1 = new PointF(base0.X + o.Start.X, base0.Y + ratio * o.MFleft);
                                                    if (foot.IsVertical)
                                                    {
                                                        sP1 = new PointF(base0.X + o.Start.Y, base0.Y);
                                                        eP1 = new PointF(base0.X + o.Start.Y, base0.Y + ratio * o.MFleft);
                                                    }
                                                    l = new LineObject(sP1, eP1);
                                                    l.Layer = LayerEnum.StressHorizontal.ToString();
                                                    l.Color = Color.Brown;
                                                    l.Width = 1f;
                                                    dp.Lines.Add(l);

                                                    string s = o.MFleft.ToString("0.0");
                                                    Font f = new Font("ＭＳ ゴシック", 8f);
                                                    SizeF strSize = g.MeasureString(s, f);
                                                    Size size = new Size((int)strSize.Width, (int)strSize.Height);
                                                    strSize = dp.ConvertToWcs(size);
                                                    float width = strSize.Width;
                                                    float height = strSize.Height;

                                                    // The left moment label is anchored at the tip
                                                    // itself; the right one below is moved left by its
                                                    // width and up by its height.
                                                    PointF p3 = new PointF(eP1.X, eP1.Y);
                                                    StringObject t = new StringObject(s, p3, 0.0f, f, l.Color, l.Layer);
                                                    dp.Strings.Add(t);
                                                }

                                                // 開口の右モーメント
                                                if (o.MFright != 0.0f)
                                                {
                                                    sP1 = new PointF(base0.X + o.End.X, base0.Y);
                                                    eP1 = new PointF(base0.X + o.End.X, base0.Y + ratio * o.MFright);
                                                    if (foot.IsVertical)
                                                    {
                                                        sP1 = new PointF(base0.X + o.End.Y, base0.Y);
                                                        eP1 = new PointF(base0.X + o.End.Y, base0.Y + ratio * o.MFright);
                                                    }
                                                    l = new LineObject(sP1, eP1);
                                                    l.Layer = LayerEnum.StressHorizontal.ToString();
                                                    l.Color = Color.Brown;
                                                    l.Width = 1f;
                                                    dp.Lines.Add(l);

                                                    string s = o.MFright.ToString("0.0");
                                                    Font f = new Font("ＭＳ ゴシック", 8f);
                                                    SizeF strSize = g.MeasureString(s, f);
                                                    Size size = new Size((int)strSize.Width, (int)strSize.Height);
                                                    strSize = dp.ConvertToWcs(size);
                                                    float width = strSize.Width;
                                                    float height = strSize.Height;
                            
                                                    PointF p3 = new PointF(eP1.X - width, eP1.Y + height);
                                                    StringObject t = new StringObject(s, p3, 0.0f, f, l.Color, l.Layer);
                                                    dp.Strings.Add(t);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawStress)");
            }
            finally
            {
                // Disposed on both the success and the failure path; g stays null when there is no
                // base line.
                if (g != null) g.Dispose();
            }
        }

        //
        // 基準線を得る
        //       
        private List<LineObject> GetBaseLines()
        {
            // Collects named grid lines from the source panel that cross the cut line, sorted with
            // LineSortComparer. DrawBaseLine then keeps only those inside the drawing area.
            List<LineObject> list = new List<LineObject>();

            for (int i = 0; i < m_Dp.BaseLines.Count; i++)
            {
                LineObject line = m_Dp.BaseLines[i];

                // 対象基準線の上に乗る基準線を対象とする
                if (line.HasCrossPoint(m_BaseLine))
                {
                    // 名称の無い基準線は除く
                    if (line.Name != string.Empty)
                    {
                        // Unnamed grid lines are left out, so they get neither a line nor a label
                        // in the elevation.
                        list.Add(line);
                    }
                }
            }

            // 基準線のソート用の不変比較子を得る
            LineSortComparer comparer = new LineSortComparer();

            // 不変比較子に従ってスパンをソートする
            list.Sort(comparer);

            return list;

        }

    }
}
