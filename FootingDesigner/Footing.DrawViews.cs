/*
 * Draws a footing in three views: an elevation added as lines to a panel the caller supplies, a
 * plan built in a temporary drawing and handed to the footing's own drawing, and a section passed
 * to a drawer for each shape. All three read the footing's shared state: the origin offset
 * m_Origin, the centre line m_LObject, the width m_b, the heights m_h1 and m_h2, and the vent hole
 * list. The plan is built in an unrotated frame where the footing runs along +X from its start
 * point. Only at the end is it turned onto the real angle of its centre line. Each method rethrows
 * any failure as an ApplicationException.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace FootingDesigner;

/// <summary>
/// 基礎クラス</summary>
public partial class Footing : IDisposable
{
    /// <summary>
    /// 基礎の立面図を描く</summary>
    /// <param name="dp">描画領域</param>
    /// <param name="direction">基礎の方向</param>
    public void DrawElevation(SYRALIO.DrawingPanel dp, DirectionEnum direction)
    {
        // Each direction branch draws the same outline: a rectangle from the top at m_Origin.Y +
        // m_h1 down to the bottom at m_Origin.Y - m_h2, spanning the two endpoints of the centre
        // line. South and North place it by the endpoints' X coordinates, and East and the last
        // branch by their Y coordinates. North and the last branch subtract the offset instead of
        // adding it, which mirrors the view. For example, with m_Origin.X 1000 and endpoints at X
        // 0 and 3000, South spans 1000 to 4000 while North spans 1000 to -2000.
        try
        {
            // Outline lines are black. The colour switches to gray inside each vent loop and stays
            // gray for the rest of the call, because nothing else is drawn after that loop.
            Color color = Color.Black;
            DashStyle dashStyle = DashStyle.Solid;
            // Every line of the elevation, vents included, goes on the footing line layer under
            // this one name.
            string layerName = LayerEnum.LineFooting.ToString();

            if (direction == DirectionEnum.South)
            {
                //上部フーチング・外周
                PointF pt1 = new(m_Origin.X + m_LObject.Left.X, m_Origin.Y + m_h1);
                PointF pt2 = new(m_Origin.X + m_LObject.Right.X, m_Origin.Y + m_h1);
                // The top edge comes first; the bottom edge and the two upright sides below close
                // the rectangle.
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);

                //下部フーチング
                pt1 = new(m_Origin.X + m_LObject.Left.X, m_Origin.Y - m_h2);
                pt2 = new(m_Origin.X + m_LObject.Right.X, m_Origin.Y - m_h2);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                //左側
                pt1 = new PointF(m_Origin.X + m_LObject.Left.X, m_Origin.Y - m_h2);
                // The sides run from the bottom height up to the top height at each endpoint, so
                // the four lines meet at their corners.
                pt2 = new PointF(m_Origin.X + m_LObject.Left.X, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                //右側
                pt1 = new PointF(m_Origin.X + m_LObject.Right.X, m_Origin.Y - m_h2);
                pt2 = new PointF(m_Origin.X + m_LObject.Right.X, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);

                //ベント
                for (int i = 0; i < m_VentHoles.Count; i++)
                {
                    // Each vent is drawn as a box between its Top and Bottom heights and across
                    // its Left and Right ends, plus both diagonals, six lines in all. An empty
                    // vent list leaves just the outline.
                    VentHole ventHole = m_VentHoles[i];
                    color = Color.Gray;
                    pt1 = new PointF(m_Origin.X + ventHole.Left.X, m_Origin.Y + ventHole.Top);
                    pt2 = new PointF(m_Origin.X + ventHole.Right.X, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X + ventHole.Left.X, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X + ventHole.Right.X, m_Origin.Y + ventHole.Bottom);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X + ventHole.Left.X, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X + ventHole.Left.X, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X + ventHole.Right.X, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X + ventHole.Right.X, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    // These last two lines are the crossing diagonals, corner to opposite corner,
                    // that mark the box as an opening.
                    pt1 = new PointF(m_Origin.X + ventHole.Left.X, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X + ventHole.Right.X, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X + ventHole.Left.X, m_Origin.Y + ventHole.Top);
                    pt2 = new PointF(m_Origin.X + ventHole.Right.X, m_Origin.Y + ventHole.Bottom);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                }
            }
            else if (direction == DirectionEnum.North)
            {
                //上部フーチング・外周
                PointF pt1 = new(m_Origin.X - m_LObject.Left.X, m_Origin.Y + m_h1);
                // This branch matches South, but subtracting the endpoint X offsets puts the
                // footing on the other side of the origin, so left and right swap on the page.
                PointF pt2 = new(m_Origin.X - m_LObject.Right.X, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);

                //下部フーチング
                pt1 = new(m_Origin.X - m_LObject.Left.X, m_Origin.Y - m_h2);
                pt2 = new(m_Origin.X - m_LObject.Right.X, m_Origin.Y - m_h2);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                //左側
                pt1 = new PointF(m_Origin.X - m_LObject.Left.X, m_Origin.Y - m_h2);
                pt2 = new PointF(m_Origin.X - m_LObject.Left.X, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                //右側
                pt1 = new PointF(m_Origin.X - m_LObject.Right.X, m_Origin.Y - m_h2);
                pt2 = new PointF(m_Origin.X - m_LObject.Right.X, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);

                //ベント
                for (int i = 0; i < m_VentHoles.Count; i++)
                {
                    // The vents use the same subtraction as the outline above, so they stay in
                    // place within the mirrored footing.
                    VentHole ventHole = m_VentHoles[i];
                    color = Color.Gray;
                    pt1 = new PointF(m_Origin.X - ventHole.Left.X, m_Origin.Y + ventHole.Top);
                    pt2 = new PointF(m_Origin.X - ventHole.Right.X, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X - ventHole.Left.X, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X - ventHole.Right.X, m_Origin.Y + ventHole.Bottom);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X - ventHole.Left.X, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X - ventHole.Left.X, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X - ventHole.Right.X, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X - ventHole.Right.X, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X - ventHole.Left.X, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X - ventHole.Right.X, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X - ventHole.Left.X, m_Origin.Y + ventHole.Top);
                    pt2 = new PointF(m_Origin.X - ventHole.Right.X, m_Origin.Y + ventHole.Bottom);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                }
            }
            else if (direction == DirectionEnum.East)
            {
                //上部フーチング・外周
                PointF pt1 = new(m_Origin.X + m_LObject.Left.Y, m_Origin.Y + m_h1);
                // East lays the footing out by its extent in Y, using each endpoint's Y coordinate
                // as the horizontal position on the page.
                PointF pt2 = new(m_Origin.X + m_LObject.Right.Y, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);

                //下部フーチング
                pt1 = new(m_Origin.X + m_LObject.Left.Y, m_Origin.Y - m_h2);
                pt2 = new(m_Origin.X + m_LObject.Right.Y, m_Origin.Y - m_h2);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                //左側
                pt1 = new PointF(m_Origin.X + m_LObject.Left.Y, m_Origin.Y - m_h2);
                pt2 = new PointF(m_Origin.X + m_LObject.Left.Y, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                //右側
                pt1 = new PointF(m_Origin.X + m_LObject.Right.Y, m_Origin.Y - m_h2);
                pt2 = new PointF(m_Origin.X + m_LObject.Right.Y, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);

                //ベント
                for (int i = 0; i < m_VentHoles.Count; i++)
                {
                    VentHole ventHole = m_VentHoles[i];
                    color = Color.Gray;
                    pt1 = new PointF(m_Origin.X + ventHole.Left.Y, m_Origin.Y + ventHole.Top);
                    pt2 = new PointF(m_Origin.X + ventHole.Right.Y, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X + ventHole.Left.Y, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X + ventHole.Right.Y, m_Origin.Y + ventHole.Bottom);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X + ventHole.Left.Y, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X + ventHole.Left.Y, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X + ventHole.Right.Y, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X + ventHole.Right.Y, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X + ventHole.Left.Y, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X + ventHole.Right.Y, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X + ventHole.Left.Y, m_Origin.Y + ventHole.Top);
                    pt2 = new PointF(m_Origin.X + ventHole.Right.Y, m_Origin.Y + ventHole.Bottom);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                }
            }
            else
            {
                //上部フーチング・外周
                PointF pt1 = new(m_Origin.X - m_LObject.Left.Y, m_Origin.Y + m_h1);
                // Any direction other than South, North and East lands here and is drawn as the
                // mirrored form of East.
                PointF pt2 = new(m_Origin.X - m_LObject.Right.Y, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);

                //下部フーチング
                pt1 = new(m_Origin.X - m_LObject.Left.Y, m_Origin.Y - m_h2);
                pt2 = new(m_Origin.X - m_LObject.Right.Y, m_Origin.Y - m_h2);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                //左側
                pt1 = new PointF(m_Origin.X - m_LObject.Left.Y, m_Origin.Y - m_h2);
                pt2 = new PointF(m_Origin.X - m_LObject.Left.Y, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                //右側
                pt1 = new PointF(m_Origin.X - m_LObject.Right.Y, m_Origin.Y - m_h2);
                pt2 = new PointF(m_Origin.X - m_LObject.Right.Y, m_Origin.Y + m_h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);

                //ベント
                for (int i = 0; i < m_VentHoles.Count; i++)
                {
                    VentHole ventHole = m_VentHoles[i];
                    color = Color.Gray;
                    pt1 = new PointF(m_Origin.X - ventHole.Left.Y, m_Origin.Y + ventHole.Top);
                    pt2 = new PointF(m_Origin.X - ventHole.Right.Y, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X - ventHole.Left.Y, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X - ventHole.Right.Y, m_Origin.Y + ventHole.Bottom);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X - ventHole.Left.Y, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X - ventHole.Left.Y, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X - ventHole.Right.Y, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X - ventHole.Right.Y, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X - ventHole.Left.Y, m_Origin.Y + ventHole.Bottom);
                    pt2 = new PointF(m_Origin.X - ventHole.Right.Y, m_Origin.Y + ventHole.Top);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                    pt1 = new PointF(m_Origin.X - ventHole.Left.Y, m_Origin.Y + ventHole.Top);
                    pt2 = new PointF(m_Origin.X - ventHole.Right.Y, m_Origin.Y + ventHole.Bottom);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, 1, dashStyle, layerName);
                }
            }
        }
        catch (Exception ex)
        {
            // Keeps the original message and appends the class and method name so the failing draw
            // can be found; the original exception itself is not attached.
            throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawElevation)");
        }
    }

    /// <summary>
    /// 基礎の平面図を描く</summary>
    /// <param name="drawInfo">情報を描くかどうか</param>
    /// <remarks>
    /// Dispose()を呼ぶと図面も廃棄されてしまうので,
    /// 図面を明示的に生成しddrawing.Dispose()で廃棄する。
    /// </remarks>
    public void DrawPlan(bool drawInfo)
    {
        // Declared outside the try so the finally block can dispose it whether or not the build
        // succeeds.
        SYRALIO.Drawing drawing = null;

        try
        {
            drawing = new SYRALIO.Drawing();

            // With jointWidth at zero, the Joint, ThreeCross and CrissCross adjustments below
            // leave the end points where they are.
            float jointWidth = 0;
            // Start and end lie on a horizontal line at the start's height, m_Length apart. The
            // footing's real direction is applied only by the rotation at the end.
            PointF startPoint = new(m_Origin.X + m_Start.X, m_Origin.Y + m_Start.Y);
            PointF endPoint = new(m_Origin.X + m_Start.X + m_Length, m_Origin.Y + m_Start.Y);
            if (m_LeftEnd == FootingEndEnum.Joint)
            {
                startPoint = new PointF(startPoint.X + jointWidth, startPoint.Y);
            }
            else if (m_LeftEnd == FootingEndEnum.Corner)
            {
                // At a Corner the outline is pushed outward by half the width of the crossing
                // footing so it covers that footing's full width. Without a linked footing its own
                // width m_b is used instead. For example, a crossing width of 150 moves the start
                // 75 to the left.
                if (m_LeftCrossFooting != null)
                    startPoint = new PointF(startPoint.X - m_LeftCrossFooting.b / 2, startPoint.Y);
                else
                    startPoint = new PointF(startPoint.X - m_b / 2, startPoint.Y);
            }
            else if (m_LeftEnd == FootingEndEnum.TCross)
            {
                // A T junction extends the start in the same way as a corner.
                if (m_LeftCrossFooting != null)
                    startPoint = new PointF(startPoint.X - m_LeftCrossFooting.b / 2, startPoint.Y);
                else
                    startPoint = new PointF(startPoint.X - m_b / 2, startPoint.Y);
            }
            else if (m_LeftEnd == FootingEndEnum.ThreeCross)
            {
                startPoint = new PointF(startPoint.X + jointWidth, startPoint.Y);
            }
            else if (m_LeftEnd == FootingEndEnum.CrissCross)
            {
                startPoint = new PointF(startPoint.X + jointWidth, startPoint.Y);
            }

            // The right end mirrors the left: extensions add to X and the zero joint offsets
            // subtract, so the outline grows outward at both ends.
            if (m_RightEnd == FootingEndEnum.Joint)
            {
                endPoint = new PointF(endPoint.X - jointWidth, endPoint.Y);
            }
            else if (m_RightEnd == FootingEndEnum.Corner)
            {
                // For example, a crossing footing 200 wide moves the end 100 to the right; without
                // a link, half of m_b is used.
                if (m_RightCrossFooting != null)
                    endPoint = new PointF(endPoint.X + m_RightCrossFooting.b / 2, endPoint.Y);
                else
                    endPoint = new PointF(endPoint.X + m_b / 2, endPoint.Y);
            }
            else if (m_RightEnd == FootingEndEnum.TCross)
            {
                if (m_RightCrossFooting != null)
                    endPoint = new PointF(endPoint.X + m_RightCrossFooting.b / 2, endPoint.Y);
                else
                    endPoint = new PointF(endPoint.X + m_b / 2, endPoint.Y);
            }
            else if (m_RightEnd == FootingEndEnum.ThreeCross)
            {
                endPoint = new PointF(endPoint.X - jointWidth, endPoint.Y);
            }
            else if (m_RightEnd == FootingEndEnum.CrissCross)
            {
                endPoint = new PointF(endPoint.X - jointWidth, endPoint.Y);
            }

            //外周線
            PointF origin1 = new(startPoint.X, startPoint.Y + m_b / 2);
            // The rectangle is anchored half a width from the centre line and spans the adjusted
            // length by the full width m_b, with both diagonals drawn.
            SizeF size1 = new(endPoint.X - startPoint.X, m_b);
            drawing.AddRectangle(m_Layer, m_LineType, origin1, size1,
                SYRALIO.RectangleDiagonalEnum.Both, string.Empty);

            //充腹材
            if (m_h1 < StandardHeight)
            {
                //ピンピッチ(複工材のピッチと合わせてある)
                float pinPitch = 100;
                //ひねりピン
                PointF pt1 = new(startPoint.X, startPoint.Y - m_b / 2);
                // For footings lower than StandardHeight, slanted pin lines are drawn every
                // pinPitch along the footing, each from the lower edge at x to the upper edge at x
                // + m_b. At a Corner or CrissCross left end the first pin starts half a width in
                // from the unadjusted start, not at the extended start.
                if (m_LeftEnd == FootingEndEnum.Corner || m_LeftEnd == FootingEndEnum.CrissCross)
                    pt1 = new PointF(m_Origin.X + m_Start.X + m_b / 2, pt1.Y);
                PointF pt2 = new(pt1.X + m_b, startPoint.Y + m_b / 2);
                // A pin is added only while its far end stays short of endPoint.X, so no pin
                // crosses the right end. With the first pin at 0, the end at 1000 and m_b 150,
                // pins start at 0, 100 and so on up to 800. The pin at 900 would end at 1050, so
                // the loop stops there.
                while (pt2.X < endPoint.X)
                {
                    drawing.AddLine(m_Layer, m_LineType, pt1, pt2);
                    // Both ends move by the same pitch, so every pin keeps the same slant.
                    pt1 = new PointF(pt1.X + pinPitch, pt1.Y);
                    pt2 = new PointF(pt2.X + pinPitch, pt2.Y);
                }
            }

            //ベント
            for (int i = 0; i < m_VentHoles.Count; i++)
            {
                // Each vent becomes a dashed box centred on its position along the footing,
                // Size.Width long and m_b wide, with one diagonal.
                origin1 = new PointF(
                    m_Origin.X + m_VentHoles[i].X - m_VentHoles[i].Size.Width / 2,
                    m_Origin.Y + m_Start.Y + m_b / 2);
                // For a vertical centre line, the vent's Y offset from the start is laid along X
                // instead, because the plan is drawn horizontally before it is rotated. For
                // example, a start Y of 500 and a vent Y of 1200 place the vent 700 along from the
                // start.
                if (m_LObject.IsVertical)
                    origin1 = new PointF(
                        m_Origin.X + m_Start.X + m_VentHoles[i].Y - m_Start.Y - m_VentHoles[i].Size.Width / 2,
                        m_Origin.Y + m_Start.Y + m_b / 2);

                size1 = new(m_VentHoles[i].Size.Width, m_b);
                drawing.AddRectangle(m_Layer, m_LineType, origin1, size1,
                    SYRALIO.RectangleDiagonalEnum.NW_SE, SYRALIO.LineTypeEnum.Dash.ToString());
            }

            //情報
            if (drawInfo && m_Code != string.Empty)
            {
                // The footing's code is written only when info is requested and the code is
                // non-empty.
                string strInfo = m_Code;
                float scale = m_Drawing.Scale;
                float height = m_Drawing.TextHeight;
                string style = m_Drawing.TextStyle;
                // Text width is estimated from the Shift_JIS byte count: single-byte characters
                // count as half the text height and double-byte characters as a full height,
                // scaled to drawing units. For example, a two-character ASCII code at height 2.5
                // and scale 50 gives 0.5*2.5*50*2 = 125.
                float textWidth = 0.5f * height * scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strInfo);

                SYRALIO.LineObject lObject = new(startPoint, endPoint);
                PointF midPoint = lObject.MidPoint;
                float yOffset = m_b;
                // The text origin sits half the estimated width left of the midpoint of the
                // adjusted ends, and m_b plus one scaled text height below the centre line, so the
                // text is centred under the outline.
                PointF orgin2 = new(
                    midPoint.X - textWidth / 2,
                    midPoint.Y - yOffset - (height * scale));
                drawing.AddText(m_Layer, strInfo, height, orgin2, style, 0);
            }

            //仮想線が水平でない場合,図面を回転させる
            PointF basePoint = new(m_Origin.X + m_Start.X, m_Origin.Y + m_Start.Y);
            // The rotation pivots on the unadjusted start point, the point the horizontal frame
            // was built from, so the end extensions, pins, vents and text all turn with the
            // footing.
            float angle = m_LObject.GetAngle(m_Start);
            // A zero angle skips the rotation, leaving the horizontal layout as drawn.
            if (angle != 0)
            {
                // Lines and text are rotated by separate calls, so both are needed for the label
                // to follow the footing.
                drawing.RotateLines(basePoint, angle);
                drawing.RotateText(basePoint, angle);
            }

            // The drawing is handed to m_Drawing before the finally block disposes the local
            // object.
            m_Drawing.AddDrawing(drawing);
        }
        catch (Exception ex)
        {
            // Only the message is carried over, without the method name that DrawElevation
            // appends.
            throw new ApplicationException(ex.Message);
        }
        finally
        {
            // The null check covers a failure in the Drawing constructor itself, when there is
            // nothing to dispose.
            if (drawing != null)
                drawing.Dispose();
        }
    }

    /// <summary>
    /// 基礎の端面図を描く</summary>
    /// <param name="drawDimension">寸法を描くかどうか</param>
    public void DrawSection(bool drawDimension)
    {
        // Each plain shape and its _W variant share one drawer. A shape that matches no branch
        // draws nothing and raises no error.
        try
        {
            if (m_Shape == FootingShapeEnum.NunoTi
            || m_Shape == FootingShapeEnum.NunoTi_W)
                DrawNunoTi(drawDimension);
            else if (m_Shape == FootingShapeEnum.NunoL
            || m_Shape == FootingShapeEnum.NunoL_W)
                DrawNunoL(drawDimension);
            else if (m_Shape == FootingShapeEnum.NunoRect
            || m_Shape == FootingShapeEnum.NunoRect_W)
                DrawNunoRect(drawDimension);

            else if (m_Shape == FootingShapeEnum.BetaL
            || m_Shape == FootingShapeEnum.BetaL_W)
                DrawBetaL(drawDimension);
            else if (m_Shape == FootingShapeEnum.BetaI
            || m_Shape == FootingShapeEnum.BetaI_W)
                DrawBetaI(drawDimension);
            else if (m_Shape == FootingShapeEnum.BetaId
            || m_Shape == FootingShapeEnum.BetaId_W)
                DrawBetaId(drawDimension);

            else if (m_Shape == FootingShapeEnum.BetaLn
            || m_Shape == FootingShapeEnum.BetaLn_W)
                DrawBetaLn(drawDimension);
            else if (m_Shape == FootingShapeEnum.BetaIn
            || m_Shape == FootingShapeEnum.BetaIn_W)
                DrawBetaIn(drawDimension);

            else if (m_Shape == FootingShapeEnum.BetaLi
            || m_Shape == FootingShapeEnum.BetaLi_W)
                DrawBetaLi(drawDimension);
            else if (m_Shape == FootingShapeEnum.BetaIi
            || m_Shape == FootingShapeEnum.BetaIi_W)
                DrawBetaIi(drawDimension);
        }
        catch (Exception ex)
        {
            // As in DrawPlan, only the message of a failure inside the chosen drawer is kept.
            throw new ApplicationException(ex.Message);
        }
    }
}
