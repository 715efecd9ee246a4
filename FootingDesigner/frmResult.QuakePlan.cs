/*
 * Draws two pieces of printed output onto a caller-supplied Graphics: a per-story table of seismic
 * force, wind force and story height, and a scaled footing plan. The plan shows base lines, slabs
 * with their blocks, footings with codes, and optionally walls and columns, plus vent holes and
 * span-table λ values. Both methods read shared form state: the heading text at
 * m_OutputItems[m_CurrentIndex], the building data in m_Fd, and the m_Break flag.
 * OutputFootingPlan clears m_Break, so a later OutputQuakeForce call draws its heading. Every
 * failure is rethrown as an ApplicationException whose message has the form's Name and the method
 * name appended.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner;

public partial class frmResult : Form
{
    /// <summary>
    /// Draws the force table starting at (20, 15) in the Graphics' current units, with a two-row
    /// header and then one 7-unit row per story, highest story first. Column borders sit at offsets
    /// 0, 15, 35, 55, 75, 95 and 115 from the left edge.
    /// </summary>
    private void OutputQuakeForce(Graphics g)
    {
        try
        {

            // th is the height of one table row; text is drawn th/3 below a row's top so it sits
            // inside the row.
            float left = 20;
            float top = 15;
            float th = 7;

            Pen pen = new(Color.Black, 0.2F);

            SolidBrush fontBrush = new(Color.Black);

            Font font = new("ＭＳ ゴシック", 9);

            string text = string.Empty;

            // When m_Break is set, the heading is not drawn and the flag is consumed, so only that
            // one call skips it.
            if (!m_Break)
            {
                text = m_OutputItems[m_CurrentIndex].Trim();
                g.DrawString(text, font, fontBrush, new PointF(left, top));
            }
            else
            {
                m_Break = false;
            }

            // Leaves 5 units between the heading baseline position and the table's top border.
            top += 5;

            // Header verticals: the lines at 0, 15, 55, 95 and 115 run through both header rows,
            // while those at 35 and 75 start one row down. This lets the force headings span two
            // columns each above their X/Y split.
            PointF start = new(left, top);
            PointF end = new(left, top + 2 * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 15, top);
            end = new PointF(left + 15, top + 2 * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 35, top + th);
            end = new PointF(left + 35, top + 2 * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 55, top);
            end = new PointF(left + 55, top + 2 * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 75, top + th);
            end = new PointF(left + 75, top + 2 * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 95, top);
            end = new PointF(left + 95, top + 2 * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 115, top);
            end = new PointF(left + 115, top + 2 * th);
            g.DrawLine(pen, start, end);

            // First header row: the story label fills 0–15, the seismic and wind labels span 15–55
            // and 55–95, and the story-height label fills 95–115.
            text = "階";
            g.DrawString(text, font, fontBrush, new PointF(left + 5, top + th / 3));
            text = "地震力(kN)";
            g.DrawString(text, font, fontBrush, new PointF(left + 28, top + th / 3));
            text = "風圧力(kN)";
            g.DrawString(text, font, fontBrush, new PointF(left + 68, top + th / 3));
            text = "階高(mm)";
            g.DrawString(text, font, fontBrush, new PointF(left + 99, top + th / 3));

            // Top border of the whole table, drawn after the verticals and covering the full
            // 115-unit width.
            start = new PointF(left, top);
            end = new PointF(left + 115, top);
            g.DrawLine(pen, start, end);

            top += th;

            // The mid-header rule runs only from 15 to 95, under the two merged force headings;
            // the story and height cells stay undivided.
            start = new PointF(left + 15, top);
            end = new PointF(left + 95, top);
            g.DrawLine(pen, start, end);

            // X and Y sub-headings, one pair under the seismic heading and one under the wind
            // heading.
            text = "X";
            g.DrawString(text, font, fontBrush, new PointF(left + 24, top + th / 3));
            text = "Y";
            g.DrawString(text, font, fontBrush, new PointF(left + 44, top + th / 3));

            text = "X";
            g.DrawString(text, font, fontBrush, new PointF(left + 64, top + th / 3));
            text = "Y";
            g.DrawString(text, font, fontBrush, new PointF(left + 84, top + th / 3));

            top += th;
            start = new PointF(left, top);
            end = new PointF(left + 115, top);
            g.DrawLine(pen, start, end);

            // Row count is the number of stories plus one extra row when there is a penthouse,
            // e.g. 2 stories with a penthouse gives 3 rows.
            int stories = m_Fd.NofStories;

            if (m_Fd.HasPentHouse)
            {
                stories++;
            }

            // Body verticals are drawn once at full height, stories × th, before any row is
            // filled. This includes the 35 and 75 dividers, which here run the whole height.
            start = new PointF(left, top);
            end = new PointF(left, top + stories * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 15, top);
            end = new PointF(left + 15, top + stories * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 35, top);
            end = new PointF(left + 35, top + stories * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 55, top);
            end = new PointF(left + 55, top + stories * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 75, top);
            end = new PointF(left + 75, top + stories * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 95, top);
            end = new PointF(left + 95, top + stories * th);
            g.DrawLine(pen, start, end);
            start = new PointF(left + 115, top);
            end = new PointF(left + 115, top + stories * th);
            g.DrawLine(pen, start, end);

            // Iterates from the top index down so the highest story is the first row under the
            // header and story 1 is the last. With 3 rows, the loop visits j = 2, 1, 0.
            for (int j = stories - 1; j >= 0; j--)
            {
                int story = j + 1;

                // QuakeX, QuakeY, WindX, WindY and FloorHeight are read at index j, so each must
                // hold at least one entry per row, including the penthouse row.
                float QuakeX = m_Fd.QuakeX[j];
                float QuakeY = m_Fd.QuakeY[j];

                float WindX = m_Fd.WindX[j];
                float WindY = m_Fd.WindY[j];

                float floorHeight = m_Fd.FloorHeight[j];

                text = story.ToString();

                // Any row above NofStories is labelled PH instead of its number. With 2 stories
                // plus a penthouse, row j = 2 (story 3) prints "PH".
                if (m_Fd.HasPentHouse && story > m_Fd.NofStories)
                {
                    text = "PH";
                }
                g.DrawString(text, font, fontBrush, new PointF(left + 7, top + th / 3));

                // Values are right-aligned by subtracting the measured text width from a fixed
                // right edge 5 units inside each column. For example, QuakeX ends at left + 30
                // inside the 15–35 column, and every value has one decimal.
                text = QuakeX.ToString("0.0");
                SizeF size = g.MeasureString(text, font);
                g.DrawString(text, font, fontBrush, new PointF(left + 30 - size.Width, top + th / 3));

                text = QuakeY.ToString("0.0");
                size = g.MeasureString(text, font);
                g.DrawString(text, font, fontBrush, new PointF(left + 50 - size.Width, top + th / 3));

                text = WindX.ToString("0.0");
                size = g.MeasureString(text, font);
                g.DrawString(text, font, fontBrush, new PointF(left + 70 - size.Width, top + th / 3));

                text = WindY.ToString("0.0");
                size = g.MeasureString(text, font);
                g.DrawString(text, font, fontBrush, new PointF(left + 90 - size.Width, top + th / 3));

                // The story-height value is right-aligned to left + 112, 3 units inside the
                // table's right border at 115.
                text = floorHeight.ToString("0.0");
                size = g.MeasureString(text, font);
                g.DrawString(text, font, fontBrush, new PointF(left + 112 - size.Width, top + th / 3));

                // Rule under the current row, then top advances so the next story's row starts on
                // that line.
                start = new PointF(left, top + th);
                end = new PointF(left + 115, top + th);
                g.DrawLine(pen, start, end);

                top += th;
            }
        }
        catch (Exception ex)
        {
            // Wraps any failure so the message names this form and method; the original exception
            // type is not kept.
            throw new ApplicationException(ex.Message + "(" + Name + ".OutputQuakeForce");
        }
    }

    /// <summary>
    /// Draws the footing plan heading and notes, then maps model coordinates into the page area. It
    /// draws base lines, slabs and blocks, footings with codes, walls, columns and vent holes, and
    /// λ values. Walls and columns appear only when option is DrawFootingPlan; everything else is
    /// drawn in both modes.
    /// </summary>
    private void OutputFootingPlan(Graphics g, PlanOptionEnum option)
    {
        try
        {
            // Page is taken as 210 × 297 with fixed margins, leaving a 145 × 212 viewing area for
            // the plan.
            float paperWidth = 210;
            float paperHeight = 297;
            float marginLeft = 35;
            float marginRight = 30;
            float marginTop = 58;
            float marginBottom = 27;
            float viewWidth = paperWidth - marginLeft - marginRight;
            float viewHeight = paperHeight - marginTop - marginBottom;

            // The smaller of the two scale factors is used so the whole DrawingArea fits both ways
            // while keeping its proportions. For example, a 14500 × 10000 area gives ratio1 = 0.01
            // and ratio2 = 0.0212, so ratio = 0.01.
            float ratio1 = viewWidth / m_Fd.DrawingArea.Width;
            float ratio2 = viewHeight / m_Fd.DrawingArea.Height;
            float ratio = ratio1;
            if (ratio2 < ratio1)
            {
                ratio = ratio2;
            }

            // Model origin maps to the bottom-left of the scaled area; model Y grows upward, so
            // every point below uses org.Y − ratio·y.
            PointF org = new(marginLeft, marginTop + ratio * m_Fd.DrawingArea.Height);
            float left = 15;
            float top = 15;
            float th = 7;

            SolidBrush fontBrush = new(Color.Black);

            Font font = new("ＭＳ ゴシック", 9);
            // Section title, then the current output item's text one row below it.
            string text = "2. 基礎の設計";
            g.DrawString(text, font, fontBrush, new PointF(left, top));
            top += th;
            text = m_OutputItems[m_CurrentIndex].Trim();
            g.DrawString(text, font, fontBrush, new PointF(left, top));

            // Adds one note line. Without the span table, the note appears only for the
            // mat-foundation type and explains the bracketed slab-block numbers drawn later. With
            // the span table, the note explains that the plan's numbers are λ values.
            if (!m_Fd.UseSpanTable)
            {
                if (Footing.FootingType == "べた基礎")
                {
                    top += th;
                    text = "  [ ]内の番号はスラブブロック番号を示す。";
                    g.DrawString(text, m_Font, fontBrush, new PointF(left, top));
                }
            }
            else
            {
                top += th;
                text = "  数値は単位負担面積λ(m²/m)を示す。";
                g.DrawString(text, m_Font, fontBrush, new PointF(left, top));
            }

            // Everything drawn on the plan from here uses m_PlanFont, except base-line names,
            // which use m_Font.
            font = m_PlanFont;

            // Only base lines whose Tag is empty are drawn, as light grey dash-dot grid lines with
            // optional names.
            for (int i = 0; i < m_Dp.BaseLines.Count; i++)
            {
                LineObject lo = m_Dp.BaseLines[i];
                if (lo.Tag == string.Empty)
                {
                    if (lo.IsHorizontal)
                    {
                        Pen linePen = new(Color.LightGray, 0.1F)
                        {
                            DashStyle = DashStyle.DashDot
                        };
                        // Horizontal base lines run at model height Sy from 10 units left of the
                        // origin to 5 units past the right edge of the drawing area.
                        PointF start = new(org.X - 10, org.Y - (ratio * lo.Sy));
                        PointF end = new(org.X + (ratio * m_Fd.DrawingArea.Width) + 5,
                                         org.Y - (ratio * lo.Sy));
                        g.DrawLine(linePen, start, end);
                        if (lo.Name != string.Empty)
                        {
                            text = lo.Name;
                            // Names are placed by the width of "XXX" rather than their own width,
                            // so each name sits one three-character width left of the line start
                            // and is vertically centred on it.
                            SizeF size = g.MeasureString("XXX", m_Font);
                            PointF point2 = new(start.X - size.Width, start.Y - (size.Height / 2));
                            g.DrawString(text, m_Font, fontBrush, point2);
                        }
                    }
                    else
                    {
                        Pen linePen = new(Color.LightGray, 0.1F)
                        {
                            DashStyle = DashStyle.DashDot
                        };
                        // Vertical base lines run at model x Sx from 10 units below the origin to
                        // 5 units above the drawing area's top.
                        PointF start = new(org.X + (ratio * lo.Sx), org.Y + 10);
                        PointF end = new(org.X + (ratio * lo.Sx),
                                         org.Y - (ratio * m_Fd.DrawingArea.Height) - 5);
                        g.DrawLine(linePen, start, end);
                        if (lo.Name != string.Empty)
                        {
                            text = lo.Name;
                            // Vertical line names are centred on the line by half the "XXX" width
                            // and placed half a text height below the line's lower end.
                            SizeF size = g.MeasureString("XXX", m_Font);
                            PointF point = new(start.X - (size.Width / 2),
                                                   start.Y + (size.Height / 2));
                            g.DrawString(text, m_Font, fontBrush, point);
                        }
                    }
                }
            }

            // Slabs are optional; with no slab list, this whole layer is skipped.
            if (m_SlabList != null)
            {
                for (int i = 0; i < m_SlabList.Count; i++)
                {
                    Slab slab = m_SlabList[i];
                    // Each slab vertex is mapped into page space with the same origin and scale
                    // used for every other layer.
                    PointF[] pts = new PointF[slab.Points.Length];
                    for (int j = 0; j < slab.Points.Length; j++)
                    {
                        pts[j] = new PointF(org.X + (ratio * slab.Points[j].X),
                                            org.Y - (ratio * slab.Points[j].Y));
                    }

                    Pen pen = new(Color.Orange, 0.5F)
                    {
                        DashStyle = DashStyle.Solid
                    };
                    g.DrawPolygon(pen, pts);

                    // Thin diagonals between opposite corners (LeftBottom–RightTop and
                    // LeftTop–RightBottom) cross-hatch the slab outline.
                    pen = new Pen(Color.Orange, 0.1F);
                    PointF start = new(org.X + (ratio * slab.LeftBottom.X),
                                       org.Y - (ratio * slab.LeftBottom.Y));
                    PointF end = new(org.X + (ratio * slab.RightTop.X),
                                     org.Y - (ratio * slab.RightTop.Y));
                    g.DrawLine(pen, start, end);
                    PointF start2 = new(org.X + (ratio * slab.LeftTop.X),
                                        org.Y - (ratio * slab.LeftTop.Y));
                    PointF end2 = new(org.X + (ratio * slab.RightBottom.X),
                                      org.Y - (ratio * slab.RightBottom.Y));
                    g.DrawLine(pen, start2, end2);

                    // Horizontal bar label; double slabs list both the upper and lower bars in one
                    // string.
                    if (!slab.IsDouble)
                    {
                        text = "横筋：" + slab.HBar;
                    }
                    else
                    {
                        text = "横筋(上)：" + slab.HBar + " 横筋(下)：" + slab.HLowerBar;
                    }

                    SizeF textSize = g.MeasureString(text, font);
                    PointF pos = PointF.Empty;
                    // Wide-or-square slabs get level text centred on the slab centre with its
                    // bottom on the centre line; tall slabs get rotated text.
                    if (slab.Size.Width >= slab.Size.Height)
                    {
                        // Horizontal
                        pos = new PointF(
                                org.X + (ratio * slab.Center.X) - (textSize.Width / 2),
                                org.Y - (ratio * slab.Center.Y) - textSize.Height);
                        g.DrawString(text, font, fontBrush, pos);
                    }
                    else
                    {
                        // Vertical
                        pos = new PointF(org.X + (ratio * slab.Center.X) - textSize.Height,
                                        org.Y - (ratio * slab.Center.Y) + (textSize.Width / 2));
                        // The transform is reset and then translated so the −90° rotation pivots
                        // at pos, making the text read bottom-to-top. That places it just left of
                        // the centre line, centred vertically because pos.Y is half the text width
                        // below the centre. The transform is reset again so later drawing uses
                        // plain page coordinates.
                        g.ResetTransform();
                        g.TranslateTransform(pos.X, pos.Y);
                        g.RotateTransform(-90);
                        g.DrawString(text, font, fontBrush, new PointF(0, 0));
                        g.ResetTransform();
                    }

                    // Vertical bar label, built the same way as the horizontal one.
                    if (!slab.IsDouble)
                    {
                        text = "縦筋：" + slab.VBar;
                    }
                    else
                    {
                        text = "縦筋(上)：" + slab.VBar + " 縦筋(下)：" + slab.VLowerBar;
                    }

                    // Placed as a second line beside the first. Level text reuses the first
                    // label's left edge and starts on the centre line, just below the first.
                    // Rotated text starts at the centre x, just right of the first label.
                    textSize = g.MeasureString(text, font);
                    if (slab.Size.Width >= slab.Size.Height)
                    {
                        // Horizontal
                        pos = new PointF(pos.X,
                                         org.Y - (ratio * slab.Center.Y));
                        g.DrawString(text, font, fontBrush, pos);
                    }
                    else
                    {
                        // Vertical
                        pos = new PointF(org.X + (ratio * slab.Center.X),
                                         org.Y - (ratio * slab.Center.Y) + (textSize.Width / 2));
                        // Same transform sequence as the first label, so this text also reads
                        // bottom-to-top and is centred vertically on the slab centre.
                        g.ResetTransform();
                        g.TranslateTransform(pos.X, pos.Y);
                        g.RotateTransform(-90);
                        g.DrawString(text, font, fontBrush, new PointF(0, 0));
                        g.ResetTransform();
                    }

                    // Each block is outlined and cross-hatched with a grey dotted pen, then
                    // numbered by its position in the slab's block list.
                    for (int j = 0; j < slab.Blocks.Count; j++)
                    {
                        SlabBlock block = (SlabBlock)slab.Blocks[j];

                        PointF[] pts2 = new PointF[block.Points.Length];
                        for (int k = 0; k < block.Points.Length; k++)
                        {
                            pts2[k] = new PointF(org.X + (ratio * block.Points[k].X),
                                                 org.Y - (ratio * block.Points[k].Y));
                        }

                        pen = new Pen(Color.Gray, 0.2F)
                        {
                            DashStyle = DashStyle.Dot
                        };
                        g.DrawPolygon(pen, pts2);

                        start = new PointF(org.X + (ratio * block.LeftBottom.X),
                                           org.Y - (ratio * block.LeftBottom.Y));
                        end = new PointF(org.X + (ratio * block.RightTop.X),
                                         org.Y - (ratio * block.RightTop.Y));
                        g.DrawLine(pen, start, end);
                        start2 = new PointF(org.X + (ratio * block.LeftTop.X),
                                            org.Y - (ratio * block.LeftTop.Y));
                        end2 = new PointF(org.X + (ratio * block.RightBottom.X),
                                          org.Y - (ratio * block.RightBottom.Y));
                        g.DrawLine(pen, start2, end2);

                        // The custom format keeps the brackets as literals, so the third block (j
                        // = 2) is labelled "[3]". Numbering restarts at [1] for each slab.
                        text = (j + 1).ToString("[0]");
                        textSize = g.MeasureString(text, font);
                        // The number is anchored at the block's LeftTop corner and moved down one
                        // text height so it sits inside the block.
                        PointF point = new(org.X + (ratio * block.LeftTop.X),
                                               org.Y - (ratio * block.LeftTop.Y) + textSize.Height);
                        g.DrawString(text, font, fontBrush, point);

                    }
                }
            }

            // Each footing is drawn as a brown rectangle of scaled width b centred on its
            // Start–End line, followed by its code, walls, columns and vent holes.
            for (int i = 0; i < m_FootingList.Count; i++)
            {
                Footing footing = (Footing)m_FootingList[i];
                // b is the footing width in page units. For example, b = 150 at ratio 0.01 gives
                // 1.5, so the rectangle extends 0.75 either side of the centre line.
                float b = ratio * footing.b;

                // Horizontal case: Start's x is moved +b/2 and End's x −b/2, so the rectangle's
                // ends are pulled in by half the width at each end. Its y edges are ±b/2 about
                // each endpoint.
                PointF[] pts = new PointF[4];
                pts[0] = new PointF(org.X + (ratio * footing.Start.X) + (b / 2),
                                   org.Y - (ratio * footing.Start.Y) - (b / 2));
                pts[1] = new PointF(org.X + (ratio * footing.End.X) - (b / 2),
                                   org.Y - (ratio * footing.End.Y) - (b / 2));
                pts[2] = new PointF(org.X + (ratio * footing.End.X) - (b / 2),
                                   org.Y - (ratio * footing.End.Y) + (b / 2));
                pts[3] = new PointF(org.X + (ratio * footing.Start.X) + (b / 2),
                                   org.Y - (ratio * footing.Start.Y) + (b / 2));

                // Vertical case replaces the corners: x edges are ±b/2 about the endpoints, and on
                // screen Start's y is moved −b/2 and End's y +b/2.
                if (!footing.IsHorizontal)
                {
                    pts[0] = new PointF(org.X + (ratio * footing.Start.X) - (b / 2),
                                        org.Y - (ratio * footing.Start.Y) - (b / 2));
                    pts[1] = new PointF(org.X + (ratio * footing.Start.X) + (b / 2),
                                        org.Y - (ratio * footing.Start.Y) - (b / 2));
                    pts[2] = new PointF(org.X + (ratio * footing.End.X) + (b / 2),
                                        org.Y - (ratio * footing.End.Y) + (b / 2));
                    pts[3] = new PointF(org.X + (ratio * footing.End.X) - (b / 2),
                                        org.Y - (ratio * footing.End.Y) + (b / 2));
                }

                Pen pen = new(Color.Brown, 0.3F)
                {
                    DashStyle = DashStyle.Solid
                };
                g.DrawPolygon(pen, pts);

                // The code label is drawn only for footings with a non-empty Code.
                if (footing.Code != string.Empty)
                {
                    string code = footing.Code;
                    SizeF textSize = g.MeasureString(code, font);
                    PointF start = new(org.X + (ratio * footing.Start.X),
                                       org.Y - (ratio * footing.Start.Y));
                    PointF end = new(org.X + (ratio * footing.End.X),
                                     org.Y - (ratio * footing.End.Y));

                    // The page-space Start–End segment is wrapped in a LineObject only to use its
                    // MidPoint as the label anchor.
                    LineObject line = new(start, end);

                    PointF pos = PointF.Empty;
                    // Horizontal footings get level text centred on the midpoint, offset 50 model
                    // units below the line when IsBottomOuter is set, otherwise 50 units above.
                    // The extra quarter text height adds a small gap on the lower side.
                    if (footing.IsHorizontal)
                    {
                        if (footing.IsBottomOuter)
                        {
                            pos = new PointF(line.MidPoint.X - (textSize.Width / 2),
                                             line.MidPoint.Y + (ratio * 50) + (textSize.Height / 4));
                        }
                        else
                        {
                            pos = new PointF(line.MidPoint.X - (textSize.Width / 2),
                                                line.MidPoint.Y - (ratio * 50) - textSize.Height);
                        }
                        g.DrawString(code, font, fontBrush, pos);

                    }
                    else
                    {
                        // Vertical footings get text rotated −90°, offset 50 model units right of
                        // the line when IsBottomOuter is set, otherwise left. pos.Y is half the
                        // text width below the midpoint so the rotated text is centred along the
                        // footing.
                        if (footing.IsBottomOuter)
                        {
                            pos = new PointF(line.MidPoint.X + (ratio * 50) + (textSize.Height / 4),
                                             line.MidPoint.Y + (textSize.Width / 2));
                        }
                        else
                        {
                            pos = new PointF(line.MidPoint.X - (ratio * 50) - textSize.Height,
                                                    line.MidPoint.Y + (textSize.Width / 2));
                        }
                        g.ResetTransform();
                        g.TranslateTransform(pos.X, pos.Y);
                        g.RotateTransform(-90);
                        g.DrawString(code, font, fontBrush, new PointF(0, 0));
                        g.ResetTransform();
                    }
                }

                // Walls and columns are drawn only for the DrawFootingPlan option; other options
                // show just footings, codes and vent holes.
                if (option == PlanOptionEnum.DrawFootingPlan)
                {
                    for (int j = 0; j < footing.Walls.Count; j++)
                    {
                        Wall wall = (Wall)footing.Walls[j];

                        // Walls of any type other than FrameBearing are a thick solid grey line
                        // from Start to End.
                        if (wall.Type != WallTypeEnum.FrameBearing)
                        {
                            pen = new Pen(Color.DarkGray, 1.0F)
                            {
                                DashStyle = DashStyle.Solid
                            };
                            PointF start = new(org.X + (ratio * wall.Start.X),
                                               org.Y - (ratio * wall.Start.Y));
                            PointF end = new(org.X + (ratio * wall.End.X),
                                             org.Y - (ratio * wall.End.Y));
                            g.DrawLine(pen, start, end);
                        }
                        else
                        {
                            // FrameBearing walls are a thick dotted line with a boxed cross at
                            // each end.
                            pen = new Pen(Color.DarkGray, 1.0F)
                            {
                                DashStyle = DashStyle.Dot
                            };
                            PointF start2 = new(org.X + (ratio * wall.Start.X),
                                                org.Y - (ratio * wall.Start.Y));
                            PointF end2 = new(org.X + (ratio * wall.End.X),
                                              org.Y - (ratio * wall.End.Y));
                            g.DrawLine(pen, start2, end2);
                            pen = new Pen(Color.DarkGray, 0.2F)
                            {
                                DashStyle = DashStyle.Solid
                            };
                            // Both end boxes are 150 model units square, centred on the wall ends,
                            // with both diagonals drawn; at ratio 0.01, each box is 1.5 units
                            // wide.
                            float w = ratio * 150;
                            float h = ratio * 150;
                            PointF[] pnts = new PointF[4];
                            pnts[0] = new PointF(start2.X - (w / 2), start2.Y - (h / 2));
                            pnts[1] = new PointF(start2.X + (w / 2), start2.Y - (h / 2));
                            pnts[2] = new PointF(start2.X + (w / 2), start2.Y + (h / 2));
                            pnts[3] = new PointF(start2.X - (w / 2), start2.Y + (h / 2));
                            g.DrawPolygon(pen, pnts);
                            g.DrawLine(pen, pnts[0], pnts[2]);
                            g.DrawLine(pen, pnts[1], pnts[3]);
                            pnts[0] = new PointF(end2.X - (w / 2), end2.Y - (h / 2));
                            pnts[1] = new PointF(end2.X + (w / 2), end2.Y - (h / 2));
                            pnts[2] = new PointF(end2.X + (w / 2), end2.Y + (h / 2));
                            pnts[3] = new PointF(end2.X - (w / 2), end2.Y + (h / 2));
                            g.DrawPolygon(pen, pnts);
                            g.DrawLine(pen, pnts[0], pnts[2]);
                            g.DrawLine(pen, pnts[1], pnts[3]);
                        }
                    }

                    // Each column is an uncrossed 150-unit square centred on its (X, Y), which
                    // tells it apart from the crossed boxes at frame-bearing wall ends.
                    for (int j = 0; j < footing.Columns.Count; j++)
                    {
                        Column column = (Column)footing.Columns[j];

                        Pen linePen = new(Color.DarkGray, 0.2F)
                        {
                            DashStyle = DashStyle.Solid
                        };
                        float w = ratio * 150;
                        float h = ratio * 150;
                        PointF[] pnts = new PointF[4];
                        pnts[0] = new PointF(org.X + (ratio * column.X) - (w / 2),
                                             org.Y - (ratio * column.Y) - (h / 2));
                        pnts[1] = new PointF(org.X + (ratio * column.X) + (w / 2),
                                             org.Y - (ratio * column.Y) - (h / 2));
                        pnts[2] = new PointF(org.X + (ratio * column.X) + (w / 2),
                                             org.Y - (ratio * column.Y) + (h / 2));
                        pnts[3] = new PointF(org.X + (ratio * column.X) - (w / 2),
                                             org.Y - (ratio * column.Y) + (h / 2));
                        g.DrawPolygon(linePen, pnts);
                    }
                }

                // Vent holes use the same brown pen as the footing outline and are drawn whether
                // or not walls and columns are.
                pen = new Pen(Color.Brown, 0.3F)
                {
                    DashStyle = DashStyle.Solid
                };
                // Each vent hole is a crossed rectangle covering the footing's full width b and
                // the hole's own width along the footing.
                for (int j = 0; j < footing.VentHoles.Count; j++)
                {
                    VentHole vh = (VentHole)footing.VentHoles[j];
                    // d is the hole width in page units. It runs along the footing's length, so it
                    // lies on x for horizontal footings and on y for vertical ones.
                    float d = ratio * vh.Size.Width;
                    PointF[] pts2 = new PointF[4];
                    // Horizontal footings take d on the x axis and b on the y axis; the vertical
                    // branch swaps them.
                    if (footing.IsHorizontal)
                    {
                        pts2[0] = new PointF(org.X + (ratio * vh.X) - (d / 2),
                                             org.Y - (ratio * vh.Y) - (b / 2));
                        pts2[1] = new PointF(org.X + (ratio * vh.X) + (d / 2),
                                             org.Y - (ratio * vh.Y) - (b / 2));
                        pts2[2] = new PointF(org.X + (ratio * vh.X) + (d / 2),
                                             org.Y - (ratio * vh.Y) + (b / 2));
                        pts2[3] = new PointF(org.X + (ratio * vh.X) - (d / 2),
                                             org.Y - (ratio * vh.Y) + (b / 2));
                    }
                    else
                    {
                        pts2[0] = new PointF(org.X + (ratio * vh.X) - (b / 2),
                                             org.Y - (ratio * vh.Y) - (d / 2));
                        pts2[1] = new PointF(org.X + (ratio * vh.X) + (b / 2),
                                             org.Y - (ratio * vh.Y) - (d / 2));
                        pts2[2] = new PointF(org.X + (ratio * vh.X) + (b / 2),
                                             org.Y - (ratio * vh.Y) + (d / 2));
                        pts2[3] = new PointF(org.X + (ratio * vh.X) - (b / 2),
                                             org.Y - (ratio * vh.Y) + (d / 2));
                    }
                    g.DrawPolygon(pen, pts2);
                    g.DrawLine(pen, pts2[0], pts2[2]);
                    g.DrawLine(pen, pts2[1], pts2[3]);
                }
            }

            // With the span table in use, each λ value is printed to two decimals beside its model
            // point.
            if (m_Fd.UseSpanTable)
            {
                List<Lambda> list = m_St.LambdaList;
                for (int i = 0; i < list.Count; i++)
                {
                    Lambda lambda = (Lambda)list[i];
                    text = lambda.Value.ToString("0.00");
                    SizeF size = g.MeasureString(text, font);
                    // The value's bottom edge is placed 100 model units right of and 100 above its
                    // point, so the text clears the point itself.
                    PointF pos = new(org.X + (ratio * lambda.Point.X) + (ratio * 100),
                                     org.Y - (ratio * lambda.Point.Y) - (ratio * 100) - size.Height);
                    g.DrawString(text, font, fontBrush, pos);
                }
            }

            // Clearing m_Break here means the next OutputQuakeForce call draws its heading.
            m_Break = false;

        }
        catch (Exception ex)
        {
            // Wraps any drawing failure, appending the form Name and this method's name to the
            // message.
            throw new ApplicationException(ex.Message + "(" + Name + ".OutputFootingPlan)");
        }
    }
}
