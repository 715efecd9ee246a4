/*
 * Draws one page of the footing-beam check sheet for each footing: a title and legend, an
 * elevation of the beams on that footing's line, then the text table from m_Fd.CheckFooting. The
 * elevation shows grid lines, vent holes, walls, columns, a dimension chain, and scaled long-term
 * and horizontal-load moment diagrams. Every model point is mapped to the page through one scale
 * factor, rrrr, and one origin point, dp. Paging state lives in form members: m_ProcIndex picks
 * the footing, m_ProcSubIndex picks the table line to resume from, and m_Break says more output
 * remains. The method returns early after setting them, so the next call continues where this one
 * stopped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FootingDesigner
{
    public partial class frmResult : Form
    {
        /// <summary>
        /// 基礎梁リストを出力
        /// </summary>
        private void OutputCheckFooting(Graphics g)
        {
            // These lists are reused across iterations, and the finally block resets them to null
            // on every exit path.
            List<SYRALIO.LineObject> baseLines = new List<SYRALIO.LineObject>();
            // Footings is filled only on passes where m_ProcSubIndex is 0, and only the elevation
            // drawing reads it, so continuation pages never touch it.
            List<Footing> Footings = null;
            List<Wall> Walls = null;
            List<Column> Columns = null;
            List<float> Ends = null;

            try
            {
                // With these values the usable width w is 210 - 30 - 20 = 160, and the elevation
                // height h is (297 - 20) / 2 - 30 - 18.5 = 90.
                float w0 = 210.0F; float h0 = 297.0F;
                float l = 30.0F; float r = 20.0F; float t = 30.0F; float b = 18.5F; float B = 20.0F;
                // fh, FloorLevel plus the first FloorHeight, is the tallest model height the
                // elevation must hold; it sets both the vertical fit and the origin dp.
                float w = w0 - l - r; float h = (h0 - B) / 2.0F - t - b; float fh = m_Fd.FloorLevel + m_Fd.FloorHeight[0];
                // rr fits the larger side of the drawing area into w. Both checks divide w, not h,
                // so horizontal and vertical footings get the same horizontal scale.
                float rr = w / m_Fd.DrawingArea.Width;
                if ((w / m_Fd.DrawingArea.Height) < rr) rr = (w / m_Fd.DrawingArea.Height);
                // rrr fits fh into h, and rrrr takes the smaller of rr and rrr so the drawing fits
                // both ways. Example: w 160, Width 16000 and Height 10000 give rr 0.01; h 90 and
                // fh 3000 give rrr 0.03; so rrrr is 0.01.
                float rrr = h / fh;
                float rrrr = rr;
                if (rrr < rr) rrrr = rrr;

                // x is the left edge of all text, y is the running line position and z is the line
                // step; y only ever grows within a call.
                float x = 20.0F; float y = 10.0F; float z = 4.0F;

                // brush is replaced by blue and brown brushes inside the moment diagrams and reset
                // to black for each footing and for the table.
                SolidBrush brush = new SolidBrush(Color.Black);
                // brush1 is used only for table lines that report " NG".
                SolidBrush brush1 = new SolidBrush(Color.Red);
                Font font = new Font("ＭＳ ゴシック", 9.0F);
                // SFont is used for every numeric label in the elevation: loads, moments and
                // dimensions.
                Font SFont = m_StressFont;
                string tmp = string.Empty;
                // m_Break is true whenever this call continues output begun by an earlier call, so
                // the title appears only on the first page.
                if (m_Break == false)
                {
                    tmp = "【基礎梁の詳細検定】";
                    g.DrawString(tmp, font, brush, new PointF(x, y));
                }
                // The legend and the whole elevation are drawn only when a footing starts fresh;
                // with m_ProcSubIndex above 0, only the remaining table lines are printed.
                if (m_ProcSubIndex == 0)
                {
                    y += z;
                    tmp = "  ※壁・柱に表記された括弧無しの数値は長期軸力を、括弧内の数値は短期軸力を示す（kN）。";
                    g.DrawString(tmp, new Font("ＭＳ ゴシック", 8.0F), brush, new PointF(x, y));
                    y += z;
                    tmp = "  " + "(凡例) w…設計荷重, ML…長期曲げﾓｰﾒﾝﾄ, QL…長期せん断力, MH…水平荷重時の壁中央の曲げﾓｰﾒﾝﾄ, QH…水平荷重時のせん断力" + "\r\n";
                    g.DrawString(tmp, new Font("ＭＳ ゴシック", 8.0F), brush, new PointF(x, y));
                    // The Mn legend line appears only when the plan has an eccentric footing, and
                    // it pushes the following legend lines down by one step.
                    if (m_Fd.ExistEccentricFooting(m_Dp))
                    {
                        y += z;
                        tmp = "         Mn…偏心基礎からねじれ抵抗梁に入るねじりﾓｰﾒﾝﾄ" + "\r\n";
                        g.DrawString(tmp, new Font("ＭＳ ゴシック", 8.0F), brush, new PointF(x, y));
                    }
                    y += z;
                    tmp = "         MF…水平荷重時のﾌｪｲｽ位置の曲げﾓｰﾒﾝﾄ, MS…短期曲げﾓｰﾒﾝﾄ, QS…短期せん断力, j…応力中心間距離" + "\r\n";
                    g.DrawString(tmp, new Font("ＭＳ ゴシック", 8.0F), brush, new PointF(x, y));
                    y += z;
                    tmp = "         atL…長期応力で決まる必要鉄筋量, atS…短期応力で決まる必要鉄筋量, pw…あばら筋比, p…ｽﾀｰﾗｯﾌﾟﾋﾟｯﾁ" + "\r\n";
                    g.DrawString(tmp, new Font("ＭＳ ゴシック", 8.0F), brush, new PointF(x, y));
                }
                // pen stays null until a grid line is drawn, and the level line below reuses
                // whatever pen the last grid line left.
                Pen pen = null;
                // These are scratch values for the start point, end point, text point and text
                // size, overwritten before each draw.
                PointF sp = PointF.Empty, ep = PointF.Empty, tp = PointF.Empty;
                SizeF zs = SizeF.Empty;


                // dp is the page point for model position zero at height zero. A model point maps
                // to dp.X + rrrr * position and dp.Y - rrrr * height, so positive heights go up
                // the page and the full fh just reaches the top band.
                PointF dp = new PointF(l, t + B + rrrr * fh);
                // The maxima scan every footing in m_FootingList, not just those from m_ProcIndex
                // on, so diagrams on different pages share one scale.
                float maxMLmid = 0.0F, maxMHleft = 0.0F;
                float MHScale = 0.0F, MMScale = 0.0F;
                // maxMLmid comes only from the mid-span long-term moments of openings. maxMHleft
                // takes the largest of both end horizontal-load moments.
                for (int i = 0; i < m_FootingList.Count; i++)
                {
                    Footing Footing = m_FootingList[i];
                    for (int j = 0; j < Footing.Openings.Count; j++)
                    {
                        Opening o = Footing.Openings[j];
                        if (Math.Abs(o.MLmid) > maxMLmid) maxMLmid = Math.Abs(o.MLmid);
                        if (Math.Abs(o.MHleft) > maxMHleft) maxMHleft = Math.Abs(o.MHleft);
                        if (Math.Abs(o.MHright) > maxMHleft) maxMHleft = Math.Abs(o.MHright);
                    }
                }
                // MMScale maps the largest |MLmid| to 0.2 of the first floor height in model
                // units; MHScale maps the largest end moment to 0.6 of it. Example: FloorHeight[0]
                // 2800 and maxMLmid 14 give MMScale 40, so a moment of 14 plots 560 high before
                // rrrr is applied.
                MMScale = 0.2F * m_Fd.FloorHeight[0] / maxMLmid;
                MHScale = 0.6F * m_Fd.FloorHeight[0] / maxMHleft;
                // A zero maximum makes the division above yield infinity or NaN, so the scale is
                // set to zero here. That flattens the diagram onto its reference line, and these
                // checks must stay after the divisions.
                if (maxMLmid == 0.0F) MMScale = 0.0F;
                if (maxMHleft == 0.0F) MHScale = 0.0F;

                // These lists are created once and cleared per footing, so each elevation starts
                // with empty wall, column and end lists.
                Walls = new List<Wall>();
                Columns = new List<Column>();
                Ends = new List<float>();
                // The loop starts at m_ProcIndex, so a call made after an early return resumes
                // with the footing it stopped on. Each pass either returns early or completes the
                // last footing.
                for (int i = m_ProcIndex; i < m_FootingList.Count; i++)
                {
                    Walls.Clear();
                    Columns.Clear();
                    Ends.Clear();

                    Footing Footing = m_FootingList[i];
                    // baseLine stretches the footing's line to ±99999 along its axis, so any
                    // collinear footing, wall or column along the same run matches it. The
                    // horizontal form is the default, and vertical footings replace it.
                    SYRALIO.LineObject baseLine = new SYRALIO.LineObject(new PointF(-99999, Footing.LObject.Sy), new PointF(99999, Footing.LObject.Ey));
                    if (Footing.IsVertical) baseLine = new SYRALIO.LineObject(new PointF(Footing.LObject.Sx, -99999), new PointF(Footing.LObject.Ex, 99999));

                    if (m_ProcSubIndex == 0)
                    {
                        // Every footing in the list lying on the same line is collected, including
                        // the current one, so the elevation shows the whole run.
                        Footings = m_FootingList.FindAll(delegate (Footing f) { return f.LObject.IsDuplicate(baseLine); });
                        FootingSortComparer fsc = new FootingSortComparer();
                        Footings.Sort(fsc);
                        // After sorting, the run's outer ends come from the first entry's start
                        // and the last entry's end: Sx and Ex for horizontal runs, Sy and Ey
                        // otherwise. Contains keeps duplicates out of Ends.
                        if (Footings.Count > 0)
                        {
                            if (Footing.IsHorizontal)
                            {
                                if (Ends.Contains(Footings[0].Sx) == false) 
                                    Ends.Add(Footings[0].Sx);
                                if (Ends.Contains(Footings[Footings.Count - 1].Ex) == false) 
                                    Ends.Add(Footings[Footings.Count - 1].Ex);
                            }
                            else
                            {
                                if (Ends.Contains(Footings[0].Sy) == false) 
                                    Ends.Add(Footings[0].Sy);
                                if (Ends.Contains(Footings[Footings.Count - 1].Ey) == false) 
                                    Ends.Add(Footings[Footings.Count - 1].Ey);
                            }
                        }
                        // Walls come from plan lines on the Wall1 layer and are kept only when
                        // collinear with baseLine.
                        for (int j = 0; j < m_Dp.Lines.Count; j++)
                        {
                            //壁
                            if (m_Dp.Lines[j].Layer == LayerEnum.Wall1.ToString())
                            {
                                SYRALIO.LineObject wallLine = m_Dp.Lines[j];
                                Wall Wall = new Wall(m_Fd, m_Dp, wallLine);
                                if (wallLine.IsDuplicate(baseLine))
                                {
                                    Walls.Add(Wall);

                                    // Column1 point objects are built at the wall's Start and End
                                    // and given its left and right NL and NS values under the keys
                                    // NL and NS. The drawing and labeling below then treat these
                                    // ends exactly like plan columns.
                                    if (Wall.Type == WallTypeEnum.FrameBearing)
                                    {
                                        //枠組壁の場合は端部に軸力を掛ける
                                        SYRALIO.PointObject column = new SYRALIO.PointObject(Wall.Start);
                                        column.Layer = LayerEnum.Column1.ToString();
                                        column.Info.Set("NL", Wall.NLLeft);
                                        column.Info.Set("NS", Wall.NSLeft);
                                        Column Column = new Column(m_Fd, m_Dp, column);
                                        Columns.Add(Column);

                                        column = new SYRALIO.PointObject(Wall.End);
                                        column.Layer = LayerEnum.Column1.ToString();
                                        column.Info.Set("NL", Wall.NLRight);
                                        column.Info.Set("NS", Wall.NSRight);
                                        Column = new Column(m_Fd, m_Dp, column);
                                        Columns.Add(Column);
                                    }
                                }
                            }
                        }
                        // Walls are sorted before drawing so they are processed in comparer order.
                        WallSortComparer ssc = new WallSortComparer();
                        Walls.Sort(ssc);
                        //柱 最初に座標でソートして配列の先頭が最小になるように格納
                        for (int j = 0; j < m_Dp.Points.Count; j++)
                        {
                            //柱
                            if (m_Dp.Points[j].Layer == LayerEnum.Column1.ToString())
                            {
                                // Column1 plan points count only when baseLine.Contains accepts
                                // them, with the second argument passed as true.
                                SYRALIO.PointObject p = m_Dp.Points[j];
                                if (baseLine.Contains(p.Point, true))
                                {
                                    Column Column = new Column(m_Fd, m_Dp, p);
                                    Columns.Add(Column);
                                }
                            }
                        }
                        // Sorting runs after both wall-end columns and plan columns are added, so
                        // the two kinds are ordered together.
                        ColumnSortComparer csc = new ColumnSortComparer();
                        Columns.Sort(csc);

                        // The brush is reset to black because the moment diagrams of the previous
                        // footing leave it brown.
                        brush = new SolidBrush(Color.Black);

                        //通芯線
                        List<SYRALIO.LineObject> xLines = GetBaseLines(Footing);
                        // Only grid lines with an empty Tag are drawn. A non-horizontal line is
                        // placed by its Sx and a horizontal one by its Sy. Each runs from 5 below
                        // the level line to 5 above the scaled fh, with its Name centered 5 below
                        // its lower end.
                        for (int j = 0; j < xLines.Count; j++)
                        {
                            SYRALIO.LineObject line = xLines[j];
                            if (line.Tag == string.Empty)
                            {
                                // Each grid line gets a new light-gray dash-dot pen, and the level
                                // line below keeps it.
                                pen = new Pen(Color.LightGray, 0.1F);
                                pen.DashStyle = DashStyle.DashDot;

                                sp = new PointF(dp.X + rrrr * line.Sx, dp.Y + 5.0F);
                                ep = new PointF(dp.X + rrrr * line.Sx, dp.Y - rrrr * fh - 5.0F);
                                if (line.IsHorizontal)
                                {
                                    sp = new PointF(dp.X + rrrr * line.Sy, dp.Y + 5.0F);
                                    ep = new PointF(dp.X + rrrr * line.Sy, dp.Y - rrrr * fh - 5.0F);
                                }
                                g.DrawLine(pen, sp, ep);
                                if (line.Name != string.Empty)
                                {
                                    tmp = line.Name;
                                    zs = g.MeasureString(tmp, font);
                                    tp = new PointF(sp.X - zs.Width / 2.0F, sp.Y + 5.0F);
                                    g.DrawString(tmp, font, brush, tp);
                                }
                            }
                        }

                        //床レベル、天井レベル
                        sp = new PointF(dp.X - 5.0F, dp.Y);
                        // The level line at dp.Y spans the drawing area's Width for horizontal
                        // runs or its Height for vertical ones, overhanging by 5 at each end.
                        ep = new PointF(dp.X + rrrr * m_Fd.DrawingArea.Width + 5.0F, dp.Y);
                        if (Footing.IsVertical) ep = new PointF(dp.X + rrrr * m_Fd.DrawingArea.Height + 5.0F, dp.Y);
                        g.DrawLine(pen, sp, ep);
                        // A black solid pen is set up for the beam outlines that follow.
                        pen = new Pen(Color.Black, 0.2F);
                        pen.DashStyle = DashStyle.Solid;

                        //基礎梁の断面
                        for (int j = 0; j < Footings.Count; j++)
                        {
                            // Each beam on the run is a rectangle from h1 above the level line to
                            // h2 below it, between its start and end along the run: Sx and Ex, or
                            // Sy and Ey when vertical.
                            Footing beam = Footings[j];
                            sp = new PointF(dp.X + rrrr * beam.Sx, dp.Y - rrrr * beam.h1);
                            ep = new PointF(dp.X + rrrr * beam.Ex, dp.Y - rrrr * beam.h1);
                            if (beam.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * beam.Sy, dp.Y - rrrr * beam.h1);
                                ep = new PointF(dp.X + rrrr * beam.Ey, dp.Y - rrrr * beam.h1);
                            }
                            g.DrawLine(pen, sp, ep);
                            sp = new PointF(dp.X + rrrr * beam.Sx, dp.Y + rrrr * beam.h2);
                            ep = new PointF(dp.X + rrrr * beam.Ex, dp.Y + rrrr * beam.h2);
                            if (beam.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * beam.Sy, dp.Y + rrrr * beam.h2);
                                ep = new PointF(dp.X + rrrr * beam.Ey, dp.Y + rrrr * beam.h2);
                            }
                            g.DrawLine(pen, sp, ep);
                            sp = new PointF(dp.X + rrrr * beam.Sx, dp.Y + rrrr * beam.h2);
                            ep = new PointF(dp.X + rrrr * beam.Sx, dp.Y - rrrr * beam.h1);
                            if (beam.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * beam.Sy, dp.Y + rrrr * beam.h2);
                                ep = new PointF(dp.X + rrrr * beam.Sy, dp.Y - rrrr * beam.h1);
                            }
                            g.DrawLine(pen, sp, ep);
                            sp = new PointF(dp.X + rrrr * beam.Ex, dp.Y + rrrr * beam.h2);
                            ep = new PointF(dp.X + rrrr * beam.Ex, dp.Y - rrrr * beam.h1);
                            if (beam.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * beam.Ey, dp.Y + rrrr * beam.h2);
                                ep = new PointF(dp.X + rrrr * beam.Ey, dp.Y - rrrr * beam.h1);
                            }
                            g.DrawLine(pen, sp, ep);

                            //基礎梁貫通孔
                            pen = new Pen(Color.Gray, 0.2f);
                            // Each vent hole of the current footing is drawn in gray as a
                            // rectangle between Left and Right and between Bottom and Top, crossed
                            // by both diagonals.
                            for (int k = 0; k < Footing.VentHoles.Count; k++)
                            {
                                VentHole hole = Footing.VentHoles[k];
                                sp = new PointF(dp.X + rrrr * hole.Left.X, dp.Y - rrrr * hole.Top);
                                ep = new PointF(dp.X + rrrr * hole.Right.X, dp.Y - rrrr * hole.Top);
                                if (Footing.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * hole.Left.Y, dp.Y - rrrr * hole.Top);
                                    ep = new PointF(dp.X + rrrr * hole.Right.Y, dp.Y - rrrr * hole.Top);
                                }
                                g.DrawLine(pen, sp, ep);
                                sp = new PointF(dp.X + rrrr * hole.Left.X, dp.Y - rrrr * hole.Bottom);
                                ep = new PointF(dp.X + rrrr * hole.Right.X, dp.Y - rrrr * hole.Bottom);
                                if (Footing.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * hole.Left.Y, dp.Y - rrrr * hole.Bottom);
                                    ep = new PointF(dp.X + rrrr * hole.Right.Y, dp.Y - rrrr * hole.Bottom);
                                }
                                g.DrawLine(pen, sp, ep);
                                sp = new PointF(dp.X + rrrr * hole.Left.X, dp.Y - rrrr * hole.Bottom);
                                ep = new PointF(dp.X + rrrr * hole.Left.X, dp.Y - rrrr * hole.Top);
                                if (Footing.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * hole.Left.Y, dp.Y - rrrr * hole.Bottom);
                                    ep = new PointF(dp.X + rrrr * hole.Left.Y, dp.Y - rrrr * hole.Top);
                                }
                                g.DrawLine(pen, sp, ep);
                                sp = new PointF(dp.X + rrrr * hole.Right.X, dp.Y - rrrr * hole.Bottom);
                                ep = new PointF(dp.X + rrrr * hole.Right.X, dp.Y - rrrr * hole.Top);
                                if (Footing.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * hole.Right.Y, dp.Y - rrrr * hole.Bottom);
                                    ep = new PointF(dp.X + rrrr * hole.Right.Y, dp.Y - rrrr * hole.Top);
                                }
                                g.DrawLine(pen, sp, ep);
                                sp = new PointF(dp.X + rrrr * hole.Left.X, dp.Y - rrrr * hole.Bottom);
                                ep = new PointF(dp.X + rrrr * hole.Right.X, dp.Y - rrrr * hole.Top);
                                if (Footing.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * hole.Left.Y, dp.Y - rrrr * hole.Bottom);
                                    ep = new PointF(dp.X + rrrr * hole.Right.Y, dp.Y - rrrr * hole.Top);
                                }
                                g.DrawLine(pen, sp, ep);
                                sp = new PointF(dp.X + rrrr * hole.Left.X, dp.Y - rrrr * hole.Top);
                                ep = new PointF(dp.X + rrrr * hole.Right.X, dp.Y - rrrr * hole.Bottom);
                                if (Footing.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * hole.Left.Y, dp.Y - rrrr * hole.Top);
                                    ep = new PointF(dp.X + rrrr * hole.Right.Y, dp.Y - rrrr * hole.Bottom);
                                }
                                g.DrawLine(pen, sp, ep);
                            }
                        }

                        //壁

                        pen = new Pen(Color.Green, 0.2f);
                        // Every wall on the run is outlined in green.
                        for (int j = 0; j < Walls.Count; j++)
                        {
                            Wall Wall = Walls[j];
                            // Bearing walls are drawn solid and every other type dotted; the same
                            // pen object is switched per wall.
                            if (Wall.Type == WallTypeEnum.Bearing) pen.DashStyle = DashStyle.Solid; else pen.DashStyle = DashStyle.Dot;

                            // Both wall ends go into Ends, the start coordinate and start plus
                            // Length, and later become ticks of the dimension chain. Example: Sx
                            // 910 and Length 1820 add 910 and 2730.
                            float end = Wall.Sx;
                            if (Footing.IsVertical) end = Wall.Sy;
                            if (Ends.Contains(end) == false) Ends.Add(end);
                            end = Wall.Sx + Wall.Length;
                            if (Footing.IsVertical) end = Wall.Sy + Wall.Length;
                            if (Ends.Contains(end) == false) Ends.Add(end);

                            // Each wall is a rectangle between its start and end along the run and
                            // between Bottom and Top, all scaled from dp.
                            sp = new PointF(dp.X + rrrr * Wall.Sx, dp.Y - rrrr * Wall.Bottom);
                            ep = new PointF(dp.X + rrrr * Wall.Ex, dp.Y - rrrr * Wall.Bottom);
                            if (Footing.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * Wall.Sy, dp.Y - rrrr * Wall.Bottom);
                                ep = new PointF(dp.X + rrrr * Wall.Ey, dp.Y - rrrr * Wall.Bottom);
                            }
                            g.DrawLine(pen, sp, ep);
                            sp = new PointF(dp.X + rrrr * Wall.Sx, dp.Y - rrrr * Wall.Top);
                            ep = new PointF(dp.X + rrrr * Wall.Ex, dp.Y - rrrr * Wall.Top);
                            if (Footing.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * Wall.Sy, dp.Y - rrrr * Wall.Top);
                                ep = new PointF(dp.X + rrrr * Wall.Ey, dp.Y - rrrr * Wall.Top);
                            }
                            g.DrawLine(pen, sp, ep);
                            sp = new PointF(dp.X + rrrr * Wall.Sx, dp.Y - rrrr * Wall.Bottom);
                            ep = new PointF(dp.X + rrrr * Wall.Sx, dp.Y - rrrr * Wall.Top);
                            if (Footing.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * Wall.Sy, dp.Y - rrrr * Wall.Bottom);
                                ep = new PointF(dp.X + rrrr * Wall.Sy, dp.Y - rrrr * Wall.Top);
                            }
                            g.DrawLine(pen, sp, ep);
                            sp = new PointF(dp.X + rrrr * Wall.Ex, dp.Y - rrrr * Wall.Bottom);
                            ep = new PointF(dp.X + rrrr * Wall.Ex, dp.Y - rrrr * Wall.Top);
                            if (Footing.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * Wall.Ey, dp.Y - rrrr * Wall.Bottom);
                                ep = new PointF(dp.X + rrrr * Wall.Ey, dp.Y - rrrr * Wall.Top);
                            }
                            g.DrawLine(pen, sp, ep);

                            // Bearing and Support walls show NL centered over the wall top at
                            // Bottom plus Height. Bearing walls also show NSLeft one text line
                            // lower at the left end, and NSRight two lines lower, right-aligned at
                            // the right end, so the three labels do not overlap.
                            if (Wall.Type == WallTypeEnum.Bearing || Wall.Type == WallTypeEnum.Support)
                            {
                                tmp = Wall.NL.ToString("0.0");
                                zs = g.MeasureString(tmp, SFont);
                                tp = new PointF(dp.X + rrrr * Wall.MidPoint.X - zs.Width / 2.0F, dp.Y - rrrr * (Wall.Bottom + Wall.Height));
                                if (Footing.IsVertical) tp = new PointF(dp.X + rrrr * Wall.MidPoint.Y - zs.Width / 2.0F, dp.Y - rrrr * (Wall.Bottom + Wall.Height));
                                g.DrawString(tmp, SFont, brush, tp);
                            }

                            if (Wall.Type == WallTypeEnum.Bearing)
                            {
                                tmp = "(" + Wall.NSLeft.ToString("0.0") + ")";
                                zs = g.MeasureString(tmp, SFont);
                                tp = new PointF(dp.X + rrrr * Wall.Sx, dp.Y - rrrr * (Wall.Bottom + Wall.Height) + zs.Height);
                                if (Footing.IsVertical) tp = new PointF(dp.X + rrrr * Wall.Sy, dp.Y - rrrr * (Wall.Bottom + Wall.Height) + zs.Height);
                                g.DrawString(tmp, SFont, brush, tp);
                                tmp = "(" + Wall.NSRight.ToString("0.0") + ")";
                                zs = g.MeasureString(tmp, SFont);
                                tp = new PointF(dp.X + rrrr * Wall.Ex - zs.Width, dp.Y - rrrr * (Wall.Bottom + Wall.Height) + 2.0F * zs.Height);
                                if (Footing.IsVertical) tp = new PointF(dp.X + rrrr * Wall.Ey - zs.Width, dp.Y - rrrr * (Wall.Bottom + Wall.Height) + 2.0F * zs.Height);
                                g.DrawString(tmp, SFont, brush, tp);
                            }
                        }

                        //柱
                        pen = new Pen(Color.Aqua, 0.2f);
                        // Columns are outlined in aqua with a solid pen.
                        pen.DashStyle = DashStyle.Solid;
                        // cw is a fixed width of 90 model units. Each column is a rectangle cw
                        // wide centered on its X, or on its Y when vertical, running from Bottom
                        // to Top.
                        float cw = 90.0F;
                        for (int j = 0; j < Columns.Count; j++)
                        {
                            Column column = Columns[j];
                            sp = new PointF(dp.X + rrrr * (column.X - cw / 2.0f), dp.Y - rrrr * column.Bottom);
                            ep = new PointF(dp.X + rrrr * (column.X - cw / 2.0f), dp.Y - rrrr * column.Top);
                            if (Footing.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * (column.Y - cw / 2.0f), dp.Y - rrrr * column.Bottom);
                                ep = new PointF(dp.X + rrrr * (column.Y - cw / 2.0f), dp.Y - rrrr * column.Top);
                            }
                            g.DrawLine(pen, sp, ep);
                            sp = new PointF(dp.X + rrrr * (column.X + cw / 2.0f), dp.Y - rrrr * column.Bottom);
                            ep = new PointF(dp.X + rrrr * (column.X + cw / 2.0f), dp.Y - rrrr * column.Top);
                            if (Footing.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * (column.Y + cw / 2.0f), dp.Y - rrrr * column.Bottom);
                                ep = new PointF(dp.X + rrrr * (column.Y + cw / 2.0f), dp.Y - rrrr * column.Top);
                            }
                            g.DrawLine(pen, sp, ep);
                            sp = new PointF(dp.X + rrrr * (column.X - cw / 2.0f), dp.Y - rrrr * column.Bottom);
                            ep = new PointF(dp.X + rrrr * (column.X + cw / 2.0f), dp.Y - rrrr * column.Bottom);
                            if (Footing.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * (column.Y - cw / 2.0f), dp.Y - rrrr * column.Bottom);
                                ep = new PointF(dp.X + rrrr * (column.Y + cw / 2.0f), dp.Y - rrrr * column.Bottom);
                            }
                            g.DrawLine(pen, sp, ep);
                            sp = new PointF(dp.X + rrrr * (column.X - cw / 2.0f), dp.Y - rrrr * column.Top);
                            ep = new PointF(dp.X + rrrr * (column.X + cw / 2.0f), dp.Y - rrrr * column.Top);
                            if (Footing.IsVertical)
                            {
                                sp = new PointF(dp.X + rrrr * (column.Y - cw / 2.0f), dp.Y - rrrr * column.Top);
                                ep = new PointF(dp.X + rrrr * (column.Y + cw / 2.0f), dp.Y - rrrr * column.Top);
                            }
                            g.DrawLine(pen, sp, ep);

                            // When NSPlus and NSMinus are both zero, only NL is shown, and only if
                            // it is nonzero; otherwise the label reads NL(NSPlus/NSMinus).
                            if (column.NSPlus == 0.0F && column.NSMinus == 0.0F)
                            {
                                if (column.NL != 0.0F)
                                {
                                    tmp = column.NL.ToString("0.0");
                                    zs = g.MeasureString(tmp, SFont);
                                    // The label is drawn turned -90 degrees so it reads upward
                                    // along the column's left face. The origin moves to tp, which
                                    // is the text height left of the face and the text width below
                                    // the top, so the text ends at the top. The transform is reset
                                    // before and after so nothing else is rotated.
                                    tp = new PointF(dp.X + rrrr * (column.X - cw / 2.0F) - zs.Height, dp.Y - rrrr * column.Top + zs.Width);
                                    if (Footing.IsVertical) tp = new PointF(dp.X + rrrr * (column.Y - cw / 2.0F) - zs.Height, dp.Y - rrrr * column.Top + zs.Width);
                                    g.ResetTransform();
                                    g.TranslateTransform(tp.X, tp.Y);
                                    g.RotateTransform(-90.0F);
                                    g.DrawString(tmp, SFont, brush, new PointF(0.0F, 0.0F));
                                    g.ResetTransform();
                                }
                            }
                            else
                            {
                                // Both short-term values go inside one parenthesis, separated by a
                                // slash, after the long-term value.
                                tmp = column.NL.ToString("0.0") + "(" + column.NSPlus.ToString("0.0") + "/" + column.NSMinus.ToString("0.0") + ")";
                                zs = g.MeasureString(tmp, SFont);
                                tp = new PointF(dp.X + rrrr * (column.X - cw / 2.0F) - zs.Height, dp.Y - rrrr * column.Top + zs.Width);
                                if (Footing.IsVertical) tp = new PointF(dp.X + rrrr * (column.Y - cw / 2.0F) - zs.Height, dp.Y - rrrr * column.Top + zs.Width);
                                g.ResetTransform();
                                g.TranslateTransform(tp.X, tp.Y);
                                g.RotateTransform(-90.0F);
                                g.DrawString(tmp, SFont, brush, new PointF(0.0F, 0.0F));
                                g.ResetTransform();
                            }
                        }

                        //寸法
                        pen = new Pen(Color.Green, 0.2f);
                        pen.DashStyle = DashStyle.Solid;
                        // Sorted Ends makes consecutive pairs adjacent spans. Each span gets a
                        // line sl above the scaled fl, its length as text centered above it, and
                        // ticks from 5 to sl above fl at both ends. Example: Ends 0, 910, 1820
                        // give two spans labeled 910. Fewer than two ends draw nothing.
                        Ends.Sort();
                        float sl = 10.0F;
                        float fl = m_Fd.FloorLevel + m_Fd.FloorHeight[0];
                        // The loop stops one short of the end because each pass uses Ends[j] and
                        // Ends[j + 1].
                        for (int j = 0; j < Ends.Count - 1; j++)
                        {
                            sp = new PointF(dp.X + rrrr * Ends[j], dp.Y - rrrr * fl - sl);
                            ep = new PointF(dp.X + rrrr * Ends[j + 1], dp.Y - rrrr * fl - sl);
                            g.DrawLine(pen, sp, ep);
                            tmp = (Ends[j + 1] - Ends[j]).ToString();
                            zs = g.MeasureString(tmp, SFont);
                            tp = new PointF(dp.X + rrrr * ((Ends[j + 1] + Ends[j])) / 2.0F - zs.Width / 2.0F, dp.Y - rrrr * fl - sl - zs.Height);
                            g.DrawString(tmp, SFont, brush, tp);

                            sp = new PointF(dp.X + rrrr * Ends[j], dp.Y - rrrr * fl - 5.0F);
                            ep = new PointF(dp.X + rrrr * Ends[j], dp.Y - rrrr * fl - sl);
                            g.DrawLine(pen, sp, ep);
                            sp = new PointF(dp.X + rrrr * Ends[j + 1], dp.Y - rrrr * fl - 5.0F);
                            ep = new PointF(dp.X + rrrr * Ends[j + 1], dp.Y - rrrr * fl - sl);
                            g.DrawLine(pen, sp, ep);
                        }

                        //Footing断面からフェイスレベル
                        float h2 = (Footing.StandardHeight + Footing.StandardDepth) / 2.0F - Footing.StandardDepth;
                        //帯筋主筋引張から不静定曲げﾓｰﾒﾝﾄ
                        for (int j = 0; j < Footings.Count; j++)
                        {
                            // The reference level h2 is a local value, not beam.h2. It is
                            // (StandardHeight + StandardDepth) / 2 - StandardDepth, midway between
                            // StandardHeight above the level line and StandardDepth below it; 600
                            // and 200 give 200. Every moment diagram below is drawn from it.
                            Footing beam = Footings[j];
                            for (int k = 0; k < beam.Openings.Count; k++)
                            {
                                // Each opening's long-term moment is drawn in blue: the span along
                                // the h2 line, then ordinates at start, end and midpoint scaled by
                                // MMScale with their values, then the curve sampled from GetML.
                                Opening s = beam.Openings[k];
                                brush = new SolidBrush(Color.Blue);
                                pen = new Pen(Color.Blue, 0.2f);
                                sp = new PointF(dp.X + rrrr * s.Sx, dp.Y - rrrr * h2);
                                ep = new PointF(dp.X + rrrr * s.Ex, dp.Y - rrrr * h2);
                                if (beam.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * s.Sy, dp.Y - rrrr * h2);
                                    ep = new PointF(dp.X + rrrr * s.Ey, dp.Y - rrrr * h2);
                                }
                                g.DrawLine(pen, sp, ep);

                                sp = new PointF(dp.X + rrrr * s.Sx, dp.Y - rrrr * h2);
                                ep = new PointF(dp.X + rrrr * s.Sx, dp.Y - rrrr * (h2 + MMScale * s.MLleft));
                                if (beam.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * s.Sy, dp.Y - rrrr * h2);
                                    ep = new PointF(dp.X + rrrr * s.Sy, dp.Y - rrrr * (h2 + MMScale * s.MLleft));
                                }
                                g.DrawLine(pen, sp, ep);
                                tmp = s.MLleft.ToString("0.0");
                                zs = g.MeasureString(tmp, SFont);
                                // The start value sits left of its ordinate tip, the end value
                                // right of its tip, and the mid value centered one text height
                                // above its tip.
                                tp = new PointF(dp.X + rrrr * s.Sx - zs.Width, dp.Y - rrrr * (h2 + MMScale * s.MLleft));
                                if (beam.IsVertical) tp = new PointF(dp.X + rrrr * s.Sy - zs.Width, dp.Y - rrrr * (h2 + MMScale * s.MLleft));
                                g.DrawString(tmp, SFont, brush, tp);

                                sp = new PointF(dp.X + rrrr * s.Ex, dp.Y - rrrr * h2);
                                ep = new PointF(dp.X + rrrr * s.Ex, dp.Y - rrrr * (h2 + MMScale * s.MLright));
                                if (beam.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * s.Ey, dp.Y - rrrr * h2);
                                    ep = new PointF(dp.X + rrrr * s.Ey, dp.Y - rrrr * (h2 + MMScale * s.MLright));
                                }
                                g.DrawLine(pen, sp, ep);
                                tmp = s.MLright.ToString("0.0");
                                zs = g.MeasureString(tmp, SFont);
                                tp = new PointF(dp.X + rrrr * s.Ex, dp.Y - rrrr * (h2 + MMScale * s.MLright));
                                if (beam.IsVertical) tp = new PointF(dp.X + rrrr * s.Ey, dp.Y - rrrr * (h2 + MMScale * s.MLright));
                                g.DrawString(tmp, SFont, brush, tp);

                                sp = new PointF(dp.X + rrrr * s.MidPoint.X, dp.Y - rrrr * h2);
                                ep = new PointF(dp.X + rrrr * s.MidPoint.X, dp.Y - rrrr * (h2 + MMScale * s.MLmid));
                                if (beam.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * s.MidPoint.Y, dp.Y - rrrr * h2);
                                    ep = new PointF(dp.X + rrrr * s.MidPoint.Y, dp.Y - rrrr * (h2 + MMScale * s.MLmid));
                                }
                                g.DrawLine(pen, sp, ep);
                                tmp = s.MLmid.ToString("0.0");
                                zs = g.MeasureString(tmp, SFont);
                                tp = new PointF(dp.X + rrrr * s.MidPoint.X - zs.Width / 2.0F, dp.Y - rrrr * (h2 + MMScale * s.MLmid) - zs.Height);
                                if (beam.IsVertical) tp = new PointF(dp.X + rrrr * s.MidPoint.Y - zs.Width / 2.0F, dp.Y - rrrr * (h2 + MMScale * s.MLmid) - zs.Height);
                                g.DrawString(tmp, SFont, brush, tp);

                                // The curve is sampled in steps near div: 45.5 when GridPitch
                                // divides evenly by 455, otherwise 50. num is the whole step count
                                // and pitch spreads Length evenly over it. Example: Length 910 and
                                // div 45.5 give num 20 and pitch 45.5.
                                float div = 4550.0F / 100.0F;
                                if (m_Fd.GridPitch % 455.0F != 0.0F) div = 50.0F;
                                int num = (int)(s.Length / div);
                                float pitch = s.Length / (float)num;
                                float x1 = 0.0F;
                                // After each step x1 is truncated to one decimal. A segment whose
                                // end would pass Length is not drawn and ends the loop, so
                                // accumulated float error cannot draw beyond the opening.
                                while (x1 < s.Length)
                                {
                                    float x2 = x1 + pitch;
                                    if (x2 > s.Length) break;
                                    {
                                        float a = s.GetML(x1);
                                        float b1 = s.GetML(x2);
                                        // x1 and x2 are distances from the opening's start, so
                                        // they are added to Sx, or to Sy when vertical.
                                        sp = new PointF(dp.X + rrrr * (s.Sx + x1), dp.Y - rrrr * (h2 + MMScale * a));
                                        ep = new PointF(dp.X + rrrr * (s.Sx + x2), dp.Y - rrrr * (h2 + MMScale * b1));
                                        if (beam.IsVertical)
                                        {
                                            sp = new PointF(dp.X + rrrr * (s.Sy + x1), dp.Y - rrrr * (h2 + MMScale * a));
                                            ep = new PointF(dp.X + rrrr * (s.Sy + x2), dp.Y - rrrr * (h2 + MMScale * b1));
                                        }
                                        g.DrawLine(pen, sp, ep);
                                    }
                                    x1 += pitch;
                                    x1 = (int)(10.0F * x1) / 10.0F;
                                }
                            }

                            // Horizontal-load moments come from the current footing's MhPlus
                            // entries and are drawn in brown, scaled by MHScale from the h2 line.
                            brush = new SolidBrush(Color.Brown);
                            pen = new Pen(Color.Brown, 0.2f);
                            for (int k = 0; k < Footing.MhPlus.Count; k++)
                            {
                                BeamStress bs = Footing.MhPlus[k];
                                // An entry is skipped when its Range has no overlap with baseLine,
                                // or when its StartValue and EndValue are both zero.
                                SYRALIO.LineObject line = bs.Range.GetDuplicated(baseLine);
                                if (line == null) continue;
                                if (bs.StartValue == 0.0F && bs.EndValue == 0.0F) continue;
                                sp = new PointF(dp.X + rrrr * bs.Start.X, dp.Y - rrrr * h2);
                                ep = new PointF(dp.X + rrrr * bs.End.X, dp.Y - rrrr * h2);
                                if (Footing.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * bs.Start.Y, dp.Y - rrrr * h2);
                                    ep = new PointF(dp.X + rrrr * bs.End.Y, dp.Y - rrrr * h2);
                                }
                                g.DrawLine(pen, sp, ep);

                                if (bs.StartValue != 0.0F)
                                {
                                    sp = new PointF(dp.X + rrrr * bs.Start.X, dp.Y - rrrr * h2);
                                    ep = new PointF(dp.X + rrrr * bs.Start.X, dp.Y - rrrr * h2 - rrrr * MHScale * bs.StartValue);
                                    if (Footing.IsVertical)
                                    {
                                        sp = new PointF(dp.X + rrrr * bs.Start.Y, dp.Y - rrrr * h2);
                                        ep = new PointF(dp.X + rrrr * bs.Start.Y, dp.Y - rrrr * h2 - rrrr * MHScale * bs.StartValue);
                                    }
                                    g.DrawLine(pen, sp, ep);
                                    tmp = bs.StartValue.ToString("0.0");
                                    zs = g.MeasureString(tmp, SFont);
                                    // Outside frame structures, the start value goes to the left
                                    // of its tip and the end value to the right, one line higher.
                                    // In frame structures only the start is labeled: above the tip
                                    // when zero or positive, at the tip when negative.
                                    if (m_Fd.IsFrameStructure == false) tp = new PointF(ep.X - zs.Width, ep.Y);
                                    else
                                    {
                                        if (bs.StartValue >= 0.0F) tp = new PointF(ep.X - zs.Width, ep.Y - zs.Height);
                                        else tp = new PointF(ep.X - zs.Width, ep.Y);
                                    }
                                    g.DrawString(tmp, SFont, brush, tp);
                                }

                                if (bs.EndValue != 0.0F)
                                {
                                    sp = new PointF(dp.X + rrrr * bs.End.X, dp.Y - rrrr * h2);
                                    ep = new PointF(dp.X + rrrr * bs.End.X, dp.Y - rrrr * h2 - rrrr * MHScale * bs.EndValue);
                                    if (Footing.IsVertical)
                                    {
                                        sp = new PointF(dp.X + rrrr * bs.End.Y, dp.Y - rrrr * h2);
                                        ep = new PointF(dp.X + rrrr * bs.End.Y, dp.Y - rrrr * h2 - rrrr * MHScale * bs.EndValue);
                                    }
                                    g.DrawLine(pen, sp, ep);
                                    if (m_Fd.IsFrameStructure == false)
                                    {
                                        tmp = bs.EndValue.ToString("0.0");
                                        zs = g.MeasureString(tmp, SFont);
                                        tp = new PointF(ep.X, ep.Y - zs.Height);
                                        g.DrawString(tmp, SFont, brush, tp);
                                    }
                                }
                                // The top line joins the two ordinate tips and is drawn even when
                                // one value is zero, giving a linear variation across the range.
                                sp = new PointF(dp.X + rrrr * bs.Start.X, dp.Y - rrrr * h2 - rrrr * MHScale * bs.StartValue);
                                ep = new PointF(dp.X + rrrr * bs.End.X, dp.Y - rrrr * h2 - rrrr * MHScale * bs.EndValue);
                                if (Footing.IsVertical)
                                {
                                    sp = new PointF(dp.X + rrrr * bs.Start.Y, dp.Y - rrrr * h2 - rrrr * MHScale * bs.StartValue);
                                    ep = new PointF(dp.X + rrrr * bs.End.Y, dp.Y - rrrr * h2 - rrrr * MHScale * bs.EndValue);
                                }
                                g.DrawLine(pen, sp, ep);
                            }
                            // Only outside frame structures, MFleft and MFright add brown
                            // ordinates at each opening's Start and End on the MHScale. The left
                            // value is labeled right of its tip and the right value left of and
                            // above its tip.
                            if (m_Fd.IsFrameStructure == false)
                            {
                                for (int k = 0; k < Footing.Openings.Count; k++)
                                {
                                    Opening q = Footing.Openings[k];
                                    if (q.MFleft != 0.0F)
                                    {
                                        sp = new PointF(dp.X + rrrr * q.Start.X, dp.Y - rrrr * h2);
                                        ep = new PointF(dp.X + rrrr * q.Start.X, dp.Y - rrrr * h2 - rrrr * MHScale * q.MFleft);
                                        if (Footing.IsVertical)
                                        {
                                            sp = new PointF(dp.X + rrrr * q.Start.Y, dp.Y - rrrr * h2);
                                            ep = new PointF(dp.X + rrrr * q.Start.Y, dp.Y - rrrr * h2 - rrrr * MHScale * q.MFleft);
                                        }
                                        g.DrawLine(pen, sp, ep);
                                        tmp = q.MFleft.ToString("0.0");
                                        zs = g.MeasureString(tmp, SFont);
                                        tp = new PointF(ep.X, ep.Y);
                                        g.DrawString(tmp, SFont, brush, tp);
                                    }
                                    if (q.MFright != 0.0F)
                                    {
                                        sp = new PointF(dp.X + rrrr * q.End.X, dp.Y - rrrr * h2);
                                        ep = new PointF(dp.X + rrrr * q.End.X, dp.Y - rrrr * h2 - rrrr * MHScale * q.MFright);
                                        if (Footing.IsVertical)
                                        {
                                            sp = new PointF(dp.X + rrrr * q.End.Y, dp.Y - rrrr * h2);
                                            ep = new PointF(dp.X + rrrr * q.End.Y, dp.Y - rrrr * h2 - rrrr * MHScale * q.MFright);
                                        }
                                        g.DrawLine(pen, sp, ep);
                                        tmp = q.MFright.ToString("0.0");
                                        zs = g.MeasureString(tmp, SFont);
                                        tp = new PointF(ep.X - zs.Width, ep.Y - zs.Height);
                                        g.DrawString(tmp, SFont, brush, tp);
                                    }
                                }
                            }
                        }
                    }

                    //断面算定表
                    font = new Font("ＭＳ ゴシック", 7.0F);
                    // The table text is black; NG lines switch to brush1.
                    brush = new SolidBrush(Color.Black);
                    // On a footing's first page the table starts five line steps below the level
                    // line. On continuation pages it starts at 15 from the top.
                    if (m_ProcSubIndex == 0) y = dp.Y + 5.0F * z;
                    else y = 15.0F;

                    // The check text is split on carriage returns. Printing starts at
                    // m_ProcSubIndex, the first line not yet printed for this footing.
                    string[] buf = m_Fd.CheckFooting(Footing).Split('\r');

                    for (int j = m_ProcSubIndex; j < buf.Length; j++)
                    {
                        y += z;
                        tmp = buf[j];
                        // A line containing " NG" is drawn in red and adds a warning naming
                        // Footing.LocationAndRange. The warning is appended only if m_Sb does not
                        // already hold that exact text, so repeated NG lines for one footing warn
                        // once.
                        if (tmp.IndexOf(" NG") != -1)
                        {
                            g.DrawString(tmp, font, brush1, new PointF(x, y));
                            string warning = "・基礎梁の検討でNGが出ています。(" + Footing.LocationAndRange + ")" + "\r\n";
                            if (m_Sb.ToString().IndexOf(warning) == -1) m_Sb.Append(warning);
                        }
                        else
                        {
                            g.DrawString(tmp, font, brush, new PointF(x, y));
                        }
                        // The test runs after drawing, so line j is always printed. If more lines
                        // remain and the next step would pass m_Bottom, the position is saved and
                        // the method returns, so the next call prints from line j + 1 without
                        // redrawing the elevation.
                        if (j < buf.Length - 1 && y + z > m_Bottom)
                        {
                            m_ProcIndex = i;
                            m_ProcSubIndex = j + 1;
                            m_Break = true;
                            return;
                        }
                    }
                    // When a footing's table ends and more footings follow, m_ProcIndex advances
                    // and m_ProcSubIndex returns to 0 so the next footing's elevation is drawn.
                    // m_Break is set and the method returns, so each footing begins in its own
                    // call.
                    if (i < m_FootingList.Count - 1)
                    {
                        m_ProcIndex++;
                        m_ProcSubIndex = 0;
                        m_Break = true;
                        return;
                    }
                }
                // This is reached only after the last footing's table completes, and it marks the
                // output as finished.
                m_Break = false;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as an ApplicationException whose message gains the
                // form's Name and the method name.
                throw new ApplicationException(ex.Message + "(" + Name + ".OutputCheckFooting)");
            }
            finally
            {
                // The lists are cleared to null on every exit, including the early paging returns.
                baseLines = null;
                Footings = null;
                Walls = null;
                Columns = null;
                Ends = null;
            }
        }
    }
}
