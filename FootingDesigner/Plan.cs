/*
 * Draws a footing plan onto a SYRALIO.Drawing from the grid lines, polygons and footing lines held
 * in a SYRALIO.DrawingPanel, together with the m_Fd data object. The constructor copies the scale
 * and text sizes from the drawing and derives the dimension pitch and grid-line extension from
 * them. The write-only properties can then override the paper, origin, title, number, scale and
 * text settings before Draw is called. Draw sets up a DrawingArea in plan mode and then runs, in a
 * fixed order, the title-block text, grid lines, grid dimensions, slab areas with their bar
 * labels, and footing outlines with vent holes. Every plan coordinate is shifted by m_Origin, and
 * each step rethrows any error as an ApplicationException carrying the message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace FootingDesigner;

/// <summary>
/// 基礎平面図(ベース図)を作図するクラスです。
/// </summary>
public class Plan
{
    /// <summary>
    /// クラス名
    /// </summary>
    private string m_ClassName = "Plan";

    /// <summary>
    /// 基礎データ
    /// </summary>
    private Fd m_Fd = null;

    /// <summary>
    /// SYRALIO.Drawingオブジェクト
    /// </summary>
    private SYRALIO.Drawing m_Drawing = null;

    /// <summary>
    /// ドローイングパネルオブジェクト
    /// </summary>
    private SYRALIO.DrawingPanel m_Dp = null;

    /// <summary>
    /// 作図原点
    /// </summary>
    private PointF m_Origin = PointF.Empty;

    /// <summary>
    /// 図紙
    /// </summary>
    private string m_Paper = "A3";

    /// <summary>
    /// 図面名称
    /// </summary>
    private string m_DrawingTitle = string.Empty;

    /// <summary>
    /// 図番
    /// </summary>
    private string m_DrawingNumber = string.Empty;

    /// <summary>
    /// 縮尺
    /// </summary>
    private float m_Scale = 1.0f;

    /// <summary>
    /// 文字高
    /// </summary>
    private float m_TextHeight = 3.0f;

    /// <summary>
    /// 文字スタイル
    /// </summary>
    private string m_TextStyle = "3x3";

    /// <summary>
    /// 寸法文字高さ
    /// </summary>
    private float m_DimensionTextHeight = 4;

    /// <summary>
    /// 寸法線オフセット
    /// </summary>
    private float m_DimensionPitch = 10;

    /// <summary>
    /// 通芯からの拡張線の長さの比率
    /// </summary>
    private float m_ExtRatio = 20f;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="fd">基礎データ</param>
    /// <param name="dp">ドローイングパネル</param>
    /// <param name="dwg">Drawingオブジェクト</param>
    public Plan(Fd fd, SYRALIO.DrawingPanel dp, SYRALIO.Drawing dwg)
    {
        // m_Fd is kept for the title-block fields, the grid-circle radius and the vent-hole
        // lookup. m_Dp supplies the grid lines, polygons and footing lines that every drawing step
        // reads, and m_Drawing receives every line, circle, polygon, dimension and text that is
        // added.
        m_Fd = fd;
        m_Dp = dp;
        m_Drawing = dwg;
        // Scale and text settings start from the drawing's own values, so the defaults written on
        // the fields only last until this constructor runs. The properties below can still
        // override them afterwards.
        m_Scale = m_Drawing.Scale;
        m_TextStyle = m_Drawing.TextStyle;
        m_TextHeight = m_Drawing.TextHeight;
        m_DimensionTextHeight = m_Drawing.DimensionTextHeight;
        // Dimension rows are spaced 2.5 dimension text heights apart. With a dimension text height
        // of 4 the pitch is 10, and DrawDimension also uses this value as the drawing's dimension
        // offset and extension length.
        m_DimensionPitch = 2.5f * m_DimensionTextHeight;
        // Grid lines reach 9 text heights beyond the drawing area before scaling. A text height of
        // 3 gives 27, so at scale 100 a named grid line overshoots each side of the area by 2700.
        // This value is fixed here and is not recomputed when TextHeight is set later.
        m_ExtRatio = 9 * m_TextHeight;
    }

    /// <summary>
    /// Drawingオブジェクト
    /// </summary>
    public SYRALIO.Drawing Drawing
    {
        // Replaces only the target drawing. The scale and text settings copied from the first
        // drawing in the constructor stay as they were.
        set { m_Drawing = value; }
    }

    /// <summary>
    /// 作図原点
    /// </summary>
    public PointF Origin
    {
        // Added to every X and Y of the plan itself, so the whole plan can be placed anywhere on
        // the sheet. The title-block positions in DrawInfo do not use it.
        set { m_Origin = value; }
    }

    /// <summary>
    /// 図紙
    /// </summary>
    public string Paper
    {
        // DrawInfo compares this value against the names of PaperEnum.A1, A2 and A3 to pick
        // title-block positions and text sizes. A value that matches none of them selects no
        // position of its own.
        set { m_Paper = value; }
    }

    /// <summary>
    /// 図面名称
    /// </summary>
    public string DrawingTitle
    {
        // Written into the title block at a fixed, uncentered point, and only when it is not
        // empty.
        set { m_DrawingTitle = value; }
    }

    /// <summary>
    /// 図番
    /// </summary>
    public string DrawingNumber
    {
        // Centered on a fixed X in the title block using its Shift_JIS byte count, and only when
        // it is not empty.
        set { m_DrawingNumber = value; }
    }

    /// <summary>
    /// 縮尺
    /// </summary>
    public float Scale
    {
        // Overrides the drawing scale taken in the constructor. It multiplies every title-block
        // offset, every estimated text width and the grid-line extension, and DrawInfo prints it
        // as "1/" followed by the value.
        set { m_Scale = value; }
    }

    /// <summary>
    /// 文字高さ
    /// </summary>
    public float TextHeight
    {
        // Changes the height of grid, slab and footing labels and the spacing derived from it. It
        // leaves m_ExtRatio, which was derived from the old height, unchanged.
        set { m_TextHeight = value; }
    }

    /// <summary>
    /// 文字スタイル
    /// </summary>
    public string TextStyle
    {
        // Style name passed with grid, dimension, slab and footing text. The title block chooses
        // its own style per paper size instead.
        set { m_TextStyle = value; }
    }

    /// <summary>
    /// 基礎平面図(ベース図)を作図する
    /// </summary>
    public void Draw()
    {
        // The steps run in a fixed order against the same drawing. The DrawingArea must be in plan
        // mode before DrawBaseLines and DrawDimension read its Sx, Sy, Ex and Ey extents. Slab
        // hatching is drawn before the footing outlines.
        try
        {
            //作図エリアクラスの作成
            DrawingArea da = new DrawingArea(m_Fd, m_Dp);

            //平面図モードで作図エリアの設定
            da.SetPlan();

            //図枠の記入欄の作図
            DrawInfo();

            //通芯の作図(ユーザが定義した)
            DrawBaseLines(da);

            //寸法線の作図(ユーザが定義した)
            DrawDimension(da);

            //スラブと配筋の文字を描く処理
            DrawSlab();

            //基礎梁の作図
            DrawFooting(true);
        }
        catch (Exception ex)
        {
            // Only the message is passed on. Most inner methods have already appended their class
            // and method name, such as "(Plan.DrawInfo)", so a caller of Draw can see which step
            // raised the error.
            throw new ApplicationException(ex.Message);
        }
    }

    /// <summary>
    /// 図枠の記入欄を作図
    /// </summary>
    private void DrawInfo()
    {
        // Each title-block entry follows the same pattern: skip it when its text is empty, pick a
        // style, height and position for the paper size, then add it on the BORDER layer with no
        // rotation. Positions are fixed offsets multiplied by m_Scale, so the block keeps its
        // place on the sheet at any scale.
        try
        {
            //作図レイヤ名
            string layer = DxfLayerEnum.BORDER.ToString();

            //文字スタイル
            string textStyle = "5x5";

            //文字高
            float textHeight = 5f;

            //計算した長さ
            int l = 0;
            // l holds a Shift_JIS byte count, and width holds the estimated drawn length used to
            // center some entries on a fixed X.
            float width = 0;

            //文字の配置位置
            PointF pt = PointF.Empty;

            // The company name gets the largest text of the block. On A3 at scale 100 it is placed
            // at (-9600, -13000) with height 2.5 and style "2.5x2.5".
            if (m_Fd.Company != string.Empty)
            {
                // If m_Paper is none of A1, A2 or A3, no branch runs, and the text is still added
                // with whatever style, height and point are left over. For the first entry these
                // are "5x5", 5 and the empty point; for later entries they are the values set by
                // the previous entry.
                if (m_Paper == PaperEnum.A1.ToString())
                {
                    textStyle = "5x5";
                    textHeight = 5;
                    pt = new PointF(-192 * m_Scale, -260 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A2.ToString())
                {
                    textStyle = "3.5x3.5";
                    textHeight = 3.5f;
                    pt = new PointF(-135 * m_Scale, -183 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A3.ToString())
                {
                    textStyle = "2.5x2.5";
                    textHeight = 2.5f;
                    pt = new PointF(-96 * m_Scale, -130 * m_Scale);
                }
                m_Drawing.AddText(layer, m_Fd.Company, textHeight, pt, textStyle, 0);
            }

            // Office and architect lines sit just below the company name with smaller text. On A3
            // they are at y -134 and -137 times the scale, with height 2.
            if (m_Fd.Office != string.Empty)
            {
                if (m_Paper == PaperEnum.A1.ToString())
                {
                    textStyle = "4x4";
                    textHeight = 4;
                    pt = new PointF(-188 * m_Scale, -268 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A2.ToString())
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    pt = new PointF(-133 * m_Scale, -189 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A3.ToString())
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    pt = new PointF(-94 * m_Scale, -134 * m_Scale);
                }
                m_Drawing.AddText(layer, m_Fd.Office, textHeight, pt, textStyle, 0);
            }

            if (m_Fd.Architect != string.Empty)
            {
                if (m_Paper == PaperEnum.A1.ToString())
                {
                    textStyle = "4x4";
                    textHeight = 4;
                    pt = new PointF(-188 * m_Scale, -274 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A2.ToString())
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    pt = new PointF(-133 * m_Scale, -193 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A3.ToString())
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    pt = new PointF(-94 * m_Scale, -137 * m_Scale);
                }
                m_Drawing.AddText(layer, m_Fd.Architect, textHeight, pt, textStyle, 0);
            }

            //事務所住所
            if (m_Fd.CompanyAddress != string.Empty)
            {
                // Address, phone and URL share one X column per paper size and step down in Y. On
                // A1 they are at x -80 with y -266, -270 and -274, and on A3 at x -40 with y -133,
                // -135 and -137.
                if (m_Paper == PaperEnum.A1.ToString())
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    pt = new PointF(-80 * m_Scale, -266 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A2.ToString())
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    pt = new PointF(-56 * m_Scale, -187 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A3.ToString())
                {
                    textStyle = "1.5x1.5";
                    textHeight = 1.5f;
                    pt = new PointF(-40 * m_Scale, -133 * m_Scale);
                }
                m_Drawing.AddText(layer, m_Fd.CompanyAddress, textHeight, pt, textStyle, 0);
            }

            //事務所TEL
            if (m_Fd.CompanyPhone != string.Empty)
            {
                if (m_Paper == PaperEnum.A1.ToString())
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    pt = new PointF(-80 * m_Scale, -270 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A2.ToString())
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    pt = new PointF(-56 * m_Scale, -190 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A3.ToString())
                {
                    textStyle = "1.5x1.5";
                    textHeight = 1.5f;
                    pt = new PointF(-40 * m_Scale, -135 * m_Scale);
                }
                m_Drawing.AddText(layer, m_Fd.CompanyPhone, textHeight, pt, textStyle, 0);
            }

            //事務所URL
            if (m_Fd.CompanyUrl != string.Empty)
            {
                if (m_Paper == PaperEnum.A1.ToString())
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    pt = new PointF(-80 * m_Scale, -274 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A2.ToString())
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    pt = new PointF(-56 * m_Scale, -193 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A3.ToString())
                {
                    textStyle = "1.5x1.5";
                    textHeight = 1.5f;
                    pt = new PointF(-40 * m_Scale, -137 * m_Scale);
                }
                m_Drawing.AddText(layer, m_Fd.CompanyUrl, textHeight, pt, textStyle, 0);
            }

            if (m_Fd.Staff != string.Empty)
            {
                // Shift_JIS counts half-width characters as one byte and full-width characters as
                // two, so 0.5 × height × bytes × scale estimates the drawn length. For example, a
                // 3-byte name on A3 at scale 100 is 0.5×2×3×100 = 300 wide and starts at 1650 −
                // 150 = 1500, which centers it on x 1650.
                l = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(m_Fd.Staff);
                if (m_Paper == PaperEnum.A1.ToString())
                {
                    textStyle = "4x4";
                    textHeight = 4;
                    width = 0.5f * textHeight * l * m_Scale;
                    pt = new PointF(33 * m_Scale - 0.5f * width, -274 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A2.ToString())
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    width = 0.5f * textHeight * l * m_Scale;
                    pt = new PointF(23 * m_Scale - 0.5f * width, -194 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A3.ToString())
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    width = 0.5f * textHeight * l * m_Scale;
                    pt = new PointF(16.5f * m_Scale - 0.5f * width, -137 * m_Scale);
                }
                m_Drawing.AddText(layer, m_Fd.Staff, textHeight, pt, textStyle, 0);
            }

            //担当記入欄(役職欄)
            if (m_Fd.JobTitle != string.Empty)
            {
                // The job-title entry is placed at a fixed point without width correction, just to
                // the right of the staff column.
                if (m_Paper == PaperEnum.A1.ToString())
                {
                    textStyle = "4x4";
                    textHeight = 4;
                    pt = new PointF(92 * m_Scale, -266 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A2.ToString())
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    pt = new PointF(65 * m_Scale, -188 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A3.ToString())
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    pt = new PointF(46 * m_Scale, -133 * m_Scale);
                }
                m_Drawing.AddText(layer, m_Fd.JobTitle, textHeight, pt, textStyle, 0);
            }

            //図番記入欄
            if (m_DrawingNumber != string.Empty)
            {
                // The drawing number is centered on a fixed X in the same way. On A1 at scale 50,
                // a 6-byte number is 0.5×4×6×50 = 600 wide and starts at 385×50 − 300 = 18950.
                l = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(m_DrawingNumber);
                if (m_Paper == PaperEnum.A1.ToString())
                {
                    textStyle = "4x4";
                    textHeight = 4;
                    width = 0.5f * textHeight * l * m_Scale;
                    pt = new PointF(385 * m_Scale - 0.5f * width, -266 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A2.ToString())
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    width = 0.5f * textHeight * l * m_Scale;
                    pt = new PointF(272 * m_Scale - 0.5f * width, -188 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A3.ToString())
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    width = 0.5f * textHeight * l * m_Scale;
                    pt = new PointF(192.5f * m_Scale - 0.5f * width, -133 * m_Scale);
                }
                m_Drawing.AddText(layer, m_DrawingNumber, textHeight, pt, textStyle, 0);
            }

            //図面名称記入欄
            if (m_DrawingTitle != string.Empty)
            {
                // The title is placed at a fixed point per paper size, without the width
                // correction used for the centered entries.
                if (m_Paper == PaperEnum.A1.ToString())
                {
                    textStyle = "4x4";
                    textHeight = 4;
                    pt = new PointF(234 * m_Scale, -266 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A2.ToString())
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    pt = new PointF(165 * m_Scale, -188 * m_Scale);
                }
                else if (m_Paper == PaperEnum.A3.ToString())
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    pt = new PointF(117 * m_Scale, -133 * m_Scale);
                }
                m_Drawing.AddText(layer, m_DrawingTitle, textHeight, pt, textStyle, 0);
            }

            //尺度の作図
            string scale = "1/" + m_Scale.ToString();
            // The scale text is always written, whether or not the other fields are empty. Scale
            // 100 gives "1/100", which is 5 bytes; on A3 it is 0.5×2×5×100 = 500 wide and starts
            // at 3300 − 250 = 3050, centering it on x 3300.
            l = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(scale);
            if (m_Paper == PaperEnum.A1.ToString())
            {
                textStyle = "4x4";
                textHeight = 4;
                width = 0.5f * textHeight * l * m_Scale;
                pt = new PointF(66 * m_Scale - 0.5f * width, -266 * m_Scale);
            }
            else if (m_Paper == PaperEnum.A2.ToString())
            {
                textStyle = "3x3";
                textHeight = 3f;
                width = 0.5f * textHeight * l * m_Scale;
                pt = new PointF(46 * m_Scale - 0.5f * width, -188 * m_Scale);
            }
            else if (m_Paper == PaperEnum.A3.ToString())
            {
                textStyle = "2x2";
                textHeight = 2;
                width = 0.5f * textHeight * l * m_Scale;
                pt = new PointF(33 * m_Scale - 0.5f * width, -133 * m_Scale);
            }
            m_Drawing.AddText(layer, scale, textHeight, pt, textStyle, 0);

            //作図日付の作図
            string s = string.Empty;
            // The date of the current day is formatted with the "yyyy/MM/dd" pattern and centered
            // like the scale text. The date comes from the clock when Draw runs, not from the
            // stored data.
            s = System.DateTime.Today.ToString("yyyy/MM/dd");
            l = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);
            if (m_Paper == PaperEnum.A1.ToString())
            {
                textStyle = "4x4";
                textHeight = 4;
                width = 0.5f * textHeight * l * m_Scale;
                pt = new PointF(22 * m_Scale - 0.5f * width, -259 * m_Scale);
            }
            else if (m_Paper == PaperEnum.A2.ToString())
            {
                textStyle = "3x3";
                textHeight = 3f;
                width = 0.5f * textHeight * l * m_Scale;
                pt = new PointF(15 * m_Scale - 0.5f * width, -183.5f * m_Scale);
            }
            else if (m_Paper == PaperEnum.A3.ToString())
            {
                textStyle = "2x2";
                textHeight = 2;
                width = 0.5f * textHeight * l * m_Scale;
                pt = new PointF(11 * m_Scale - 0.5f * width, -129.5f * m_Scale);
            }
            m_Drawing.AddText(layer, s, textHeight, pt, textStyle, 0);
        }
        catch (Exception ex)
        {
            // The method name is appended to the message so that the error rethrown by Draw names
            // this step.
            throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawInfo)");
        }
    }

    /// <summary>
    /// 通芯を作図する
    /// </summary>
    /// <param name="da">作図エリアクラス</param>
    private void DrawBaseLines(DrawingArea da)
    {
        // Grid lines come from m_Dp.BaseLines and are drawn on the BASELINE layer. Horizontal and
        // vertical lines are stretched past the drawing area, while any other line keeps its own
        // end points.
        try
        {
            //作図レイヤ名
            string layer = DxfLayerEnum.BASELINE.ToString();

            //始終点
            PointF pt1 = PointF.Empty;
            PointF pt2 = PointF.Empty;

            //通芯符号の円の半径
            float r = m_Fd.GetCircleRadiusOfBaseLine(m_Dp, m_Scale, m_TextHeight);

            //ドローイング上の通芯を順次作図
            for (int i = 0; i < m_Dp.BaseLines.Count; i++)
            {
                // The circle radius is computed once before this loop, so every grid mark has the
                // same size. The extents are reset for each line because the unnamed case shortens
                // them.
                SYRALIO.LineObject line = m_Dp.BaseLines[i];

                //始終点
                float left = da.Sx - m_ExtRatio * m_Scale;
                // Named lines extend m_ExtRatio × scale beyond each side of the area. For example,
                // ExtRatio 27 at scale 100 sets bottom to Sy − 2700 and top to Ey + 2700.
                float bottom = da.Sy - m_ExtRatio * m_Scale;
                float right = da.Ex + m_ExtRatio * m_Scale;
                float top = da.Ey + m_ExtRatio * m_Scale;

                //線種
                string lt = SYRALIO.LineTypeEnum._2dcenter.ToString();
                // Unnamed lines use the dashed-dot line type and stop 1.5 dimension pitches short
                // of the named ones. With ExtRatio 27 and pitch 10 they extend (27 − 15) × scale,
                // which is 1200 at scale 100, and they get no circle marks.
                if (line.Name == string.Empty)
                {
                    left = da.Sx - (m_ExtRatio - 1.5f * m_DimensionPitch) * m_Scale;
                    bottom = da.Sy - (m_ExtRatio - 1.5f * m_DimensionPitch) * m_Scale;
                    right = da.Ex + (m_ExtRatio - 1.5f * m_DimensionPitch) * m_Scale;
                    top = da.Ey + (m_ExtRatio - 1.5f * m_DimensionPitch) * m_Scale;
                    lt = SYRALIO.LineTypeEnum._2dashed_dot.ToString();
                }

                // A horizontal line spans left to right in X but keeps its own Sy and Ey in Y. The
                // name circles sit one radius beyond each end point, so each circle touches the
                // end of the line.
                if (line.IsHorizontal)
                {
                    pt1 = new PointF(m_Origin.X + left, m_Origin.Y + line.Sy);
                    pt2 = new PointF(m_Origin.X + right, m_Origin.Y + line.Ey);
                    m_Drawing.AddLine(layer, lt, pt1, pt2);
                    if (line.Name != string.Empty)
                    {
                        PointF pt = new PointF(pt1.X - r, pt1.Y);
                        m_Drawing.AddCircle(layer, SYRALIO.LineTypeEnum.continuous.ToString(), pt, r);
                        // The name is centered in each circle using the half-width-per-byte
                        // estimate. A 1-byte name at text height 3 and scale 100 is 150 wide, so
                        // it starts 75 left of the circle center and 150, half a scaled text
                        // height, below it.
                        float w = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(line.Name);
                        PointF pt0 = new PointF(pt.X - w / 2f, pt.Y - m_TextHeight * m_Scale / 2f);
                        m_Drawing.AddText(layer, line.Name, m_TextHeight, pt0, m_TextStyle, 0);
                        pt = new PointF(pt2.X + r, pt2.Y);
                        m_Drawing.AddCircle(layer, SYRALIO.LineTypeEnum.continuous.ToString(), pt, r);
                        pt0 = new PointF(pt.X - w / 2f, pt.Y - m_TextHeight * m_Scale / 2f);
                        m_Drawing.AddText(layer, line.Name, m_TextHeight, pt0, m_TextStyle, 0);
                    }
                }
                else if (line.IsVertical)
                {
                    // A vertical line keeps its own X values and runs from the extended bottom to
                    // the extended top. Its circles sit one radius below the bottom end and one
                    // radius above the top end.
                    pt1 = new PointF(m_Origin.X + line.Sx, m_Origin.Y + bottom);
                    pt2 = new PointF(m_Origin.X + line.Ex, m_Origin.Y + top);
                    m_Drawing.AddLine(layer, lt, pt1, pt2);
                    if (line.Name != string.Empty)
                    {
                        PointF pt = new PointF(pt1.X, pt1.Y - r);
                        m_Drawing.AddCircle(layer, SYRALIO.LineTypeEnum.continuous.ToString(), pt, r);
                        float w = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(line.Name);
                        PointF pt0 = new PointF(pt.X - w / 2f, pt.Y - m_TextHeight * m_Scale / 2f);
                        m_Drawing.AddText(layer, line.Name, m_TextHeight, pt0, m_TextStyle, 0);
                        pt = new PointF(pt2.X, pt2.Y + r);
                        m_Drawing.AddCircle(layer, SYRALIO.LineTypeEnum.continuous.ToString(), pt, r);
                        pt0 = new PointF(pt.X - w / 2f, pt.Y - m_TextHeight * m_Scale / 2f);
                        m_Drawing.AddText(layer, line.Name, m_TextHeight, pt0, m_TextStyle, 0);
                    }
                }
                else
                {
                    // Sloped lines are drawn between their stored end points, with no extension
                    // and no name circles, even when they have a name.
                    pt1 = new PointF(m_Origin.X + line.Sx, m_Origin.Y + line.Sy);
                    pt2 = new PointF(m_Origin.X + line.Ex, m_Origin.Y + line.Ey);
                    m_Drawing.AddLine(layer, lt, pt1, pt2);
                }
            }
        }
        catch (Exception ex)
        {
            // The method name is appended so the failing step can be identified from the message
            // raised by Draw.
            throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawBaseLines)");
        }
    }

    /// <summary>
    /// 寸法線を作図する
    /// </summary>
    /// <param name="da">作図エリアクラス</param>
    private void DrawDimension(DrawingArea da)
    {
        // There are six coordinate lists. xs and ys hold named grid lines. xns and xss hold
        // unnamed vertical lines to be dimensioned on the north and south sides, and yws and yes
        // hold unnamed horizontal lines for the west and east sides.
        List<float> xs = null;
        List<float> ys = null;
        List<float> xns = null;
        List<float> xss = null;
        List<float> yws = null;
        List<float> yes = null;

        try
        {
            //作図レイヤ名
            string layer = DxfLayerEnum.DIMENSION.ToString();

            //X,Y座標値を格納する
            xs = new List<float>();
            ys = new List<float>();
            xns = new List<float>();
            xss = new List<float>();
            yws = new List<float>();
            yes = new List<float>();
            // Vertical lines contribute their Sx and horizontal lines their Sy, and sloped lines
            // are ignored. An unnamed line without a "Dimension" entry, or whose entry matches
            // none of the side names tested, goes into no list.
            for (int i = 0; i < m_Dp.BaseLines.Count; i++)
            {
                SYRALIO.LineObject line = m_Dp.BaseLines[i];
                if (line.IsVertical)
                {
                    //名称がある場合は内部線
                    if (line.Name != string.Empty)
                    {
                        xs.Add(line.Sx);
                    }
                    else
                    {
                        //外部線は寸法を作図する側を判定
                        //「両側」の場合は北と南の両方に寸法線を作図
                        //「北側」の場合は北側のみ
                        //「南側」の場合は南側のみ
                        if (line.Info.ContainsKey("Dimension"))
                        {
                            // 両側 adds the X to both the north and south lists, so one unnamed line
                            // can be dimensioned on both sides.
                            if (line.Info["Dimension"].ToString() == "両側" || line.Info["Dimension"].ToString() == "北側")
                            {
                                xns.Add(line.Sx);
                            }
                            if (line.Info["Dimension"].ToString() == "両側" || line.Info["Dimension"].ToString() == "南側")
                            {
                                xss.Add(line.Sx);
                            }
                        }
                    }
                }
                else if (line.IsHorizontal)
                {
                    //名称がある場合は内部線
                    if (line.Name != string.Empty)
                    {
                        ys.Add(line.Sy);
                    }
                    else
                    {
                        //外部線は寸法を作図する側を判定
                        //「両側」の場合は東と西の両方に寸法線を作図
                        //「東側」の場合は東側のみ
                        //「西側」の場合は西側のみ
                        if (line.Info.ContainsKey("Dimension"))
                        {
                            if (line.Info["Dimension"].ToString() == "両側" || line.Info["Dimension"].ToString() == "東側")
                            {
                                yes.Add(line.Sy);
                            }
                            if (line.Info["Dimension"].ToString() == "両側" || line.Info["Dimension"].ToString() == "西側")
                            {
                                yws.Add(line.Sy);
                            }
                        }
                    }
                }
            }
            // Only the named lists are sorted here, because the neighbour-pair loops below need
            // ascending order. Two named lines at the same X produce a span whose text is "0".
            xs.Sort();
            ys.Sort();

            //寸法線オフセットと引出線の長さ
            m_Drawing.DimensionOffset = m_DimensionPitch;
            m_Drawing.DimensionExtLength = m_DimensionPitch;

            //通芯間の通常の寸法線を作図する
            for (int i = 0; i < xs.Count - 1; i++)
            {
                //始終点
                float x1 = xs[i];
                // Level 2 dimensions join each pair of neighbouring named lines. For example, xs
                // {0, 3640, 7280} gives two spans, each labelled "3640", on both the north and
                // south sides. With fewer than two named lines, nothing is drawn here.
                float x2 = xs[i + 1];
                // North dimensions are anchored at the Y of the plan origin, and south ones at the
                // area's Ey. AddDimension receives the side value and the level to place the row.
                PointF pt1 = new PointF(m_Origin.X + x1, m_Origin.Y);
                PointF pt2 = new PointF(m_Origin.X + x2, m_Origin.Y);

                //寸法値
                string text = (x2 - x1).ToString();

                //北側
                SYRALIO.DimensionSideEnum ds = SYRALIO.DimensionSideEnum.north;

                //寸法文字は常に左配置
                SYRALIO.DimensionTextLocationEnum tl = SYRALIO.DimensionTextLocationEnum.left;

                //寸法線作図
                m_Drawing.AddDimension(layer, ds, 2, pt1, pt2, text, m_TextStyle, m_TextHeight, tl);

                //南側
                //始終点
                pt1 = new PointF(m_Origin.X + x1, m_Origin.Y + da.Ey);
                // Both south end points use da.Ey as their Y, so the dimension measures only the X
                // difference.
                pt2 = new PointF(m_Origin.X + x2, m_Origin.Y + da.Ey);

                //南側
                ds = SYRALIO.DimensionSideEnum.south;

                //寸法線作図
                m_Drawing.AddDimension(layer, ds, 2, pt1, pt2, text, m_TextStyle, m_DimensionTextHeight, tl);
            }
            // Named horizontal lines are dimensioned the same way, on the west side at the origin
            // X and on the east side at da.Ex, with the text being the difference in Y.
            for (int i = 0; i < ys.Count - 1; i++)
            {
                //始終点
                float y1 = ys[i];
                float y2 = ys[i + 1];
                PointF pt1 = new PointF(m_Origin.X, m_Origin.Y + y1);
                PointF pt2 = new PointF(m_Origin.X, m_Origin.Y + y2);

                //寸法値
                string text = (y2 - y1).ToString();

                //西側
                SYRALIO.DimensionSideEnum ds = SYRALIO.DimensionSideEnum.west;

                //寸法文字は常に左配置
                SYRALIO.DimensionTextLocationEnum tl = SYRALIO.DimensionTextLocationEnum.left;

                //寸法線作図
                m_Drawing.AddDimension(layer, ds, 2, pt1, pt2, text, m_TextStyle, m_DimensionTextHeight, tl);

                //東側
                //始終点
                pt1 = new PointF(m_Origin.X + da.Ex, m_Origin.Y + y1);
                pt2 = new PointF(m_Origin.X + da.Ex, m_Origin.Y + y2);

                //東側
                ds = SYRALIO.DimensionSideEnum.east;

                m_Drawing.AddDimension(layer, ds, 2, pt1, pt2, text, m_TextStyle, m_DimensionTextHeight, tl);
            }

            //内部線の座標値を外部線の寸法対象に追加(重複は除く)
            for (int i = 0; i < xs.Count; i++)
            {
                // Named coordinates are merged into each outer list, and values already present
                // are skipped, so every outer chain also runs through the named lines. For
                // example, xns {-910} with xs {0, 3640} becomes {-910, 0, 3640} after sorting.
                float x = xs[i];
                if (!xns.Contains(x)) xns.Add(x);
                if (!xss.Contains(x)) xss.Add(x);
            }
            for (int i = 0; i < ys.Count; i++)
            {
                float y = ys[i];
                if (!yes.Contains(y)) yes.Add(y);
                if (!yws.Contains(y)) yws.Add(y);
            }
            // The merged lists are sorted so that neighbouring entries form the spans measured
            // below.
            xns.Sort();
            xss.Sort();
            yes.Sort();
            yws.Sort();

            //外部線を含む通芯間の寸法線を作図する
            for (int i = 0; i < xns.Count - 1; i++)
            {

                //始終点座標値
                float x1 = xns[i];
                // A level 1 span is drawn only when at least one of its ends is not a named line.
                // Every named X is in the merged list, so two neighbours that are both named are
                // also neighbours in xs and already have a level 2 span. In the example above,
                // only −910 to 0 is drawn, labelled "910".
                float x2 = xns[i + 1];
                PointF pt1;
                PointF pt2;

                //内部線同士の区間は作図済み
                if (!(xs.Contains(x1) && xs.Contains(x2)))
                {
                    pt1 = new PointF(m_Origin.X + x1, m_Origin.Y);
                    pt2 = new PointF(m_Origin.X + x2, m_Origin.Y);

                    //寸法値
                    string text = (x2 - x1).ToString();

                    //北側
                    SYRALIO.DimensionSideEnum ds = SYRALIO.DimensionSideEnum.north;
                    SYRALIO.DimensionTextLocationEnum tl = SYRALIO.DimensionTextLocationEnum.left;
                    m_Drawing.AddDimension(layer, ds, 1, pt1, pt2, text, m_TextStyle, m_DimensionTextHeight, tl);
                }
            }

            //外部線を含む通芯間の寸法線を作図する
            for (int i = 0; i < xss.Count - 1; i++)
            {
                //始終点座標値
                float x1 = xss[i];
                float x2 = xss[i + 1];
                PointF pt1;
                PointF pt2;
                // The south chain applies the same test against xs and is anchored at da.Ey.
                if (!(xs.Contains(x1) && xs.Contains(x2)))
                {
                    pt1 = new PointF(m_Origin.X + x1, m_Origin.Y + da.Ey);
                    pt2 = new PointF(m_Origin.X + x2, m_Origin.Y + da.Ey);

                    //寸法値
                    string text = (x2 - x1).ToString();

                    //南側
                    SYRALIO.DimensionSideEnum ds = SYRALIO.DimensionSideEnum.south;
                    SYRALIO.DimensionTextLocationEnum tl = SYRALIO.DimensionTextLocationEnum.left;
                    m_Drawing.AddDimension(layer, ds, 1, pt1, pt2, text, m_TextStyle, m_DimensionTextHeight, tl);
                }
            }
            for (int i = 0; i < yws.Count - 1; i++)
            {
                // The west and east chains test their spans against ys, so a span between two
                // named horizontal lines is skipped just as it is for X.
                float y1 = yws[i];
                float y2 = yws[i + 1];
                PointF pt1;
                PointF pt2;
                if (!(ys.Contains(y1) && ys.Contains(y2)))
                {
                    pt1 = new PointF(m_Origin.X, m_Origin.Y + y1);
                    pt2 = new PointF(m_Origin.X, m_Origin.Y + y2);

                    //寸法値
                    string text = (y2 - y1).ToString();

                    //西側
                    SYRALIO.DimensionSideEnum ds = SYRALIO.DimensionSideEnum.west;
                    SYRALIO.DimensionTextLocationEnum tl = SYRALIO.DimensionTextLocationEnum.left;
                    m_Drawing.AddDimension(layer, ds, 1, pt1, pt2, text, m_TextStyle, m_DimensionTextHeight, tl);
                }
            }
            for (int i = 0; i < yes.Count - 1; i++)
            {
                float y1 = yes[i];
                float y2 = yes[i + 1];
                PointF pt1;
                PointF pt2;
                if (!(ys.Contains(y1) && ys.Contains(y2)))
                {
                    pt1 = new PointF(m_Origin.X + da.Ex, m_Origin.Y + y1);
                    pt2 = new PointF(m_Origin.X + da.Ex, m_Origin.Y + y2);

                    //寸法値
                    string text = (y2 - y1).ToString();

                    //東側
                    SYRALIO.DimensionSideEnum ds = SYRALIO.DimensionSideEnum.east;
                    SYRALIO.DimensionTextLocationEnum tl = SYRALIO.DimensionTextLocationEnum.left;
                    m_Drawing.AddDimension(layer, ds, 1, pt1, pt2, text, m_TextStyle, m_DimensionTextHeight, tl);
                }
            }
        }
        catch (Exception ex)
        {
            throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawDimension)");
        }
    }

    /// <summary>
    /// スラブを作図する
    /// </summary>
    private void DrawSlab()
    {
        // Only polygons on the SlabArea layer are drawn. Each one is outlined on the SLAB layer
        // with a diagonal hatch in the dotted line type, and a bar label is added when both "HBar"
        // and "VBar" are present.
        try
        {
            //作図レイヤ名
            string layer = DxfLayerEnum.SLAB.ToString();

            //線種
            string lt = SYRALIO.LineTypeEnum.continuous.ToString();

            //スラブ区画をすべて取得
            for (int i = 0; i < m_Dp.Polygons.Count; i++)
            {
                //スラブ区画ならば以下の処理を行う
                if (m_Dp.Polygons[i].Layer == LayerEnum.SlabArea.ToString())
                {
                    //スラブオブジェクトを取得
                    SYRALIO.PolygonObject po = m_Dp.Polygons[i];

                    //頂点を作図原点分ずらす
                    PointF[] pfs = new PointF[po.Points.Length];
                    for (int j = 0; j < po.Points.Length; j++)
                    {
                        // Vertices are copied into a new array shifted by the origin, so the
                        // panel's own points are left as they are.
                        pfs[j] = new PointF(m_Origin.X + po.Points[j].X, m_Origin.Y + po.Points[j].Y);
                    }

                    //スラブ区画を斜線付きで作図
                    m_Drawing.AddPolygon(layer, lt, pfs, SYRALIO.RectangleDiagonalEnum.LeftDownRightUp, SYRALIO.LineTypeEnum.dotted.ToString());

                    // If either key is missing, the slab is drawn without any text.
                    if (po.Info.ContainsKey("HBar") && po.Info.ContainsKey("VBar"))
                    {
                        string hBar = po.Info["HBar"].ToString();
                        string vBar = po.Info["VBar"].ToString();

                        //複筋の場合は横筋(上),縦筋(上),横筋(下),縦筋(下)
                        string text = "横筋:" + hBar + ", 縦筋:" + vBar;

                        // Only the presence of "IsDouble" is tested, not its value. When the key
                        // is present, the first line is labelled as the upper bars. The label is
                        // centered on the polygon's Gx using the Shift_JIS width estimate and
                        // placed at Gy.
                        if (po.Info.ContainsKey("IsDouble"))
                            text = "横筋(上):" + hBar + ", 縦筋(上):" + vBar;

                        //文字数
                        float w = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);

                        //座標計算
                        PointF pm = new PointF(m_Origin.X + po.Gx - w / 2f, m_Origin.Y + po.Gy);

                        //文字作画
                        m_Drawing.AddText(layer, text, m_TextHeight, pm, m_TextStyle, 0);

                        //複筋の場合は横筋(下),縦筋(下)
                        if (po.Info.ContainsKey("IsDouble") && po.Info.ContainsKey("HLowerBar") && po.Info.ContainsKey("VLowerBar"))
                        {
                            // The lower-bar line needs "IsDouble" plus both lower keys. It is
                            // placed 1.2 scaled text heights below the first line, for example 360
                            // lower at height 3 and scale 100, and it starts at the same X as the
                            // first line.
                            string hlBar = po.Info["HLowerBar"].ToString();
                            string vlBar = po.Info["VLowerBar"].ToString();

                            text = "横筋(下):" + hlBar + ", 縦筋(下):" + vlBar;

                            //文字数
                            w = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);

                            //座標計算
                            pm = new PointF(pm.X, pm.Y - 1.2f * m_TextHeight * m_Scale);

                            //文字作画
                            m_Drawing.AddText(layer, text, m_TextHeight, pm, m_TextStyle, 0);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawSlab)");
        }
    }

    /// <summary>
    /// 基礎を作図する
    /// </summary>
    /// <param name="drawCode">符号の作図の有無</param>
    private void DrawFooting(bool drawCode)
    {
        // Every line on the LineFooting layer becomes a Footing built from m_Fd, the panel and the
        // line. Horizontal ones go to DrawHorizontalFooting, and all others, sloped lines
        // included, go to DrawVerticalFooting.
        try
        {
            for (int i = 0; i < m_Dp.Lines.Count; i++)
            {
                //基礎ラインは以下の処理を行う
                if (m_Dp.Lines[i].Layer == LayerEnum.LineFooting.ToString())
                {
                    //基礎梁を取得する
                    SYRALIO.LineObject lo = m_Dp.Lines[i];

                    //基礎クラスを作る
                    Footing ft = new Footing(m_Fd, m_Dp, lo);
                    if (ft.IsHorizontal)
                    {
                        DrawHorizontalFooting(ft, drawCode);
                    }
                    else
                    {
                        DrawVerticalFooting(ft, drawCode);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Unlike the other steps, no method name is appended here. A message from
            // DrawHorizontalFooting or DrawVerticalFooting passes on carrying only its own suffix.
            throw new ApplicationException(ex.Message);
        }
    }

    /// <summary>
    /// 水平基礎を作図する
    /// </summary>
    /// <param name="ft">基礎</param>
    /// <param name="drawCode">符号の作図の有無</param>
    private void DrawHorizontalFooting(Footing ft, bool drawCode)
    {
        //換気口リスト
        List<VentHole> vhs = null;

        // The beam is drawn as two edges parallel to the line, offset by bo and bi. Their ends are
        // trimmed or extended to meet the footing lines found at each end of the line. End caps
        // are drawn only on the branches that set drawLeft or drawRight, and vent holes are then
        // drawn across the beam.
        try
        {
            //基礎梁の線
            SYRALIO.LineObject lineObject = ft.LObject;

            //外周ポリゴンと基礎梁の位置関係
            SYRALIO.PolygonObject polyObject = null;
            SYRALIO.PolygonLocationEnum polyLocation = SYRALIO.PolygonLocationEnum.None;

            //基礎梁と重なる外周ポリゴンを探す
            for (int i = 0; i < m_Dp.Polygons.Count; i++)
            {
                // The search stops at the first Outline polygon for which GetDuplicatedLocation
                // returns something other than None. If none does, polyObject remains the last
                // Outline polygon tested, or null when there is none, and polyLocation stays None.
                if (m_Dp.Polygons[i].Layer == LayerEnum.Outline.ToString())
                {
                    polyObject = m_Dp.Polygons[i];
                    polyLocation = polyObject.GetDuplicatedLocation(lineObject);
                    if (polyLocation != SYRALIO.PolygonLocationEnum.None)
                    {
                        break;
                    }
                }
            }

            string bPropName = "b";
            string boPropName = "bo";
            float bo = ft.bo;
            float bi = ft.bi;

            // When polyLocation is Up, the upper edge sits bo above the line and the lower edge bi
            // below it. In every other case, None included, the two sides swap. For example, bo
            // 100 and bi 50 give offsets of +50 and −100.
            float offsetU = bo;
            float offsetD = -bi;
            if (polyLocation != SYRALIO.PolygonLocationEnum.Up)
            {
                offsetU = bi;
                offsetD = -bo;
            }
            // All neighbour searches are limited to the LineFooting layer. loR, loU and loD are
            // looked up at the left end with the right-, bottom- and top-end searches, and loL,
            // loUR and loDR are looked up at the right end with the left-, bottom- and top-end
            // searches.
            string[] layers = { LayerEnum.LineFooting.ToString() };
            SYRALIO.LineObject loR = m_Dp.Lines.SearchByRight(layers, lineObject.Left);
            SYRALIO.LineObject loU = m_Dp.Lines.SearchByBottom(layers, lineObject.Left);
            SYRALIO.LineObject loD = m_Dp.Lines.SearchByTop(layers, lineObject.Left);
            SYRALIO.LineObject loL = m_Dp.Lines.SearchByLeft(layers, lineObject.Right);
            SYRALIO.LineObject loUR = m_Dp.Lines.SearchByBottom(layers, lineObject.Right);
            SYRALIO.LineObject loDR = m_Dp.Lines.SearchByTop(layers, lineObject.Right);
            // The default edges run the full length of the line. The branches below change only
            // the X of the left start points (uX, dX) and of the right end points (uY, dY).
            PointF uX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetU);
            PointF uY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetU);
            PointF dX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetD);
            PointF dY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetD);
            bool drawLeft = false;
            bool drawRight = false;
            // The left-end branches test the three neighbours in a fixed order. Together they
            // cover all eight combinations of present and missing neighbours, so exactly one
            // branch runs.
            if (loR == null && loU == null && loD == null)
            {
                //左端には基礎梁がない、左端から右回りで柱があるなら
                SYRALIO.Lines lo = m_Dp.Lines.SearchByPoint(layers, lineObject.Left, false);
                // With no neighbour from any of the three searches, the first line found through
                // the point itself is used, and both start points move right by its b minus bo.
                // For example, b 150 with bo 100 gives 50. If no line is found at the point, the
                // edges stop there and a left cap is drawn.
                if (lo.Count > 0)
                {
                    //最初に発見した梁
                    SYRALIO.LineObject loC = lo[0];

                    //中心の梁の梁幅
                    float bc = Convert.ToSingle(loC.Info[bPropName]);
                    // When there is no "bo" entry, the split defaults to half of "b", so b 150
                    // gives 75 on each side.
                    float boc = bc / 2f;
                    if (loC.Info.ContainsKey(boPropName)) boc = Convert.ToSingle(loC.Info[boPropName]);
                    float bic = bc - boc;
                    uX = new PointF(m_Origin.X + lineObject.Left.X + bic, m_Origin.Y + lineObject.Left.Y + offsetU);
                    dX = new PointF(m_Origin.X + lineObject.Left.X + bic, m_Origin.Y + lineObject.Left.Y + offsetD);
                }
                else
                {
                    //左端指定点に何もないので4隅に端線を作る
                    uX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetU);
                    dX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetD);
                    drawLeft = true;    //左端線追加
                }
            }
            else if (loU == null && loD == null)
            {
                //左端上縁には基礎梁がない、上縁から右回りで柱があるなら
                SYRALIO.Lines lo = m_Dp.Lines.SearchByPoint(layers, lineObject.Left, false);
                // With a left neighbour but no vertical ones, the same point search applies, but
                // the start points move right by bo rather than by b minus bo.
                if (lo.Count > 0)
                {
                    //最初に発見した梁
                    SYRALIO.LineObject loC = lo[0];

                    //中心の梁の梁幅
                    float bc = Convert.ToSingle(loC.Info[bPropName]);
                    float boc = bc / 2f;
                    if (loC.Info.ContainsKey(boPropName)) boc = Convert.ToSingle(loC.Info[boPropName]);
                    uX = new PointF(m_Origin.X + lineObject.Left.X + boc, m_Origin.Y + lineObject.Left.Y + offsetU);
                    dX = new PointF(m_Origin.X + lineObject.Left.X + boc, m_Origin.Y + lineObject.Left.Y + offsetD);
                }
                else
                {
                    //左端指定点に何もないので4隅に端線を作る
                    uX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetU);
                    dX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetD);
                    drawLeft = true;    //左端線追加
                }
            }
            else if (loR == null && loU == null)
            {
                // With only a downward neighbour, the upper edge is pulled back by that beam's bo
                // and the lower edge is pushed in by the remainder. For example, b 150 and bo 100
                // put uX at −100 and dX at +50. At an internal corner of the outline, the two
                // amounts swap to −50 and +100.
                bool isInternalCorner = polyObject != null && polyObject.IsInternalCorner(lineObject.Left);
                float bd = Convert.ToSingle(loD.Info[bPropName]);
                float bod = bd / 2f;
                if (loD.Info.ContainsKey(boPropName)) bod = Convert.ToSingle(loD.Info[boPropName]);
                float bid = bd - bod;
                uX = new PointF(m_Origin.X + lineObject.Left.X - bod, m_Origin.Y + lineObject.Left.Y + offsetU);
                dX = new PointF(m_Origin.X + lineObject.Left.X + bid, m_Origin.Y + lineObject.Left.Y + offsetD);
                if (isInternalCorner)
                {
                    uX = new PointF(m_Origin.X + lineObject.Left.X - bid, m_Origin.Y + lineObject.Left.Y + offsetU);
                    dX = new PointF(m_Origin.X + lineObject.Left.X + bod, m_Origin.Y + lineObject.Left.Y + offsetD);
                }
            }
            else if (loR == null && loD == null)
            {
                // With only an upward neighbour, the downward case is mirrored: the upper edge
                // moves right by the remainder and the lower edge moves left by bo, with the
                // amounts swapped at an internal corner. The corner test uses polyObject, which
                // may be the last Outline polygon checked even when none overlaps this line.
                bool isInternalCorner = polyObject != null && polyObject.IsInternalCorner(lineObject.Left);
                float bu = Convert.ToSingle(loU.Info[bPropName]);
                float bou = bu / 2f;
                if (loU.Info.ContainsKey(boPropName)) bou = Convert.ToSingle(loU.Info[boPropName]);
                float biu = bu - bou;
                uX = new PointF(m_Origin.X + lineObject.Left.X + biu, m_Origin.Y + lineObject.Left.Y + offsetU);
                dX = new PointF(m_Origin.X + lineObject.Left.X - bou, m_Origin.Y + lineObject.Left.Y + offsetD);
                if (isInternalCorner)
                {
                    uX = new PointF(m_Origin.X + lineObject.Left.X + bou, m_Origin.Y + lineObject.Left.Y + offsetU);
                    dX = new PointF(m_Origin.X + lineObject.Left.X - biu, m_Origin.Y + lineObject.Left.Y + offsetD);
                }
            }
            else if (loR == null)
            {
                // With up and down neighbours but none to the left, each edge starts past its
                // crossing beam by that beam's remainder: the upper edge by the up beam's and the
                // lower edge by the down beam's.
                float bu = Convert.ToSingle(loU.Info[bPropName]);
                float bd = Convert.ToSingle(loD.Info[bPropName]);
                float bou = bu / 2f;
                float bod = bd / 2f;
                if (loU.Info.ContainsKey(boPropName)) bou = Convert.ToSingle(loU.Info[boPropName]);
                if (loD.Info.ContainsKey(boPropName)) bod = Convert.ToSingle(loD.Info[boPropName]);
                float biu = bu - bou;
                float bid = bd - bod;
                uX = new PointF(m_Origin.X + lineObject.Left.X + biu, m_Origin.Y + lineObject.Left.Y + offsetU);
                dX = new PointF(m_Origin.X + lineObject.Left.X + bid, m_Origin.Y + lineObject.Left.Y + offsetD);
            }
            else if (loU == null)
            {
                // When the left neighbour is present together with one or both vertical
                // neighbours, the edges stop at the point and a left cap is drawn. The next two
                // branches do the same.
                uX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetU);
                dX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetD);
                drawLeft = true;    //左端線追加
            }
            else if (loD == null)
            {
                uX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetU);
                dX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetD);
                drawLeft = true;    //左端線追加
            }
            else if (loR != null && loU != null && loD != null)
            {
                uX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetU);
                dX = new PointF(m_Origin.X + lineObject.Left.X, m_Origin.Y + lineObject.Left.Y + offsetD);
                drawLeft = true;    //左端線追加
            }
            // The right end repeats the same eight cases with loL, loUR and loDR, with the X
            // shifts mirrored.
            if (loUR == null && loDR == null && loL == null)
            {
                //右端上縁には基礎梁がない、上縁から左回りで柱があるなら
                SYRALIO.Lines lo = m_Dp.Lines.SearchByPoint(layers, lineObject.Right, false);
                // With no neighbour at all, the end points move left by b minus bo of the first
                // line found at the point. If no line is found, they stop at the point and a right
                // cap is drawn.
                if (lo.Count > 0)
                {
                    //最初に発見した梁
                    SYRALIO.LineObject loC = lo[0];

                    //中心の梁の梁幅
                    float bc = Convert.ToSingle(loC.Info[bPropName]);
                    float boc = bc / 2f;
                    if (loC.Info.ContainsKey(boPropName)) boc = Convert.ToSingle(loC.Info[boPropName]);
                    float bic = bc - boc;
                    uY = new PointF(m_Origin.X + lineObject.Right.X - bic, m_Origin.Y + lineObject.Right.Y + offsetU);
                    dY = new PointF(m_Origin.X + lineObject.Right.X - bic, m_Origin.Y + lineObject.Right.Y + offsetD);
                }
                else
                {
                    //端点に何もないのでここにだけ描く
                    uY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetU);
                    dY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetD);
                    drawRight = true;    //右端線追加
                }
            }
            else if (loUR == null && loDR == null)
            {
                //右端下縁には基礎梁がない、上縁から左回りで柱があるなら
                SYRALIO.Lines lo = m_Dp.Lines.SearchByPoint(layers, lineObject.Right, false);
                // With only the continuing neighbour loL present, the end points also move left by
                // b minus bo of the first line found at the point, or stop there with a right cap.
                if (lo.Count > 0)
                {
                    //最初に発見した梁
                    SYRALIO.LineObject loC = lo[0];

                    //中心の梁の梁幅
                    float bc = Convert.ToSingle(loC.Info[bPropName]);
                    float boc = bc / 2f;
                    if (loC.Info.ContainsKey(boPropName)) boc = Convert.ToSingle(loC.Info[boPropName]);
                    float bic = bc - boc;
                    uY = new PointF(m_Origin.X + lineObject.Right.X - bic, m_Origin.Y + lineObject.Right.Y + offsetU);
                    dY = new PointF(m_Origin.X + lineObject.Right.X - bic, m_Origin.Y + lineObject.Right.Y + offsetD);
                }
                else
                {
                    //端点に何もないのでここにだけ描く
                    uY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetU);
                    dY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetD);
                    drawRight = true;    //右端線追加
                }
            }
            else if (loL == null && loUR == null)
            {
                // With only a downward neighbour at the right end, the upper edge extends right by
                // that beam's bo and the lower edge stops short by the remainder. At an internal
                // corner, the amounts swap.
                bool isInternalCorner = polyObject != null && polyObject.IsInternalCorner(lineObject.Right);
                float bd = Convert.ToSingle(loDR.Info[bPropName]);
                float bod = bd / 2f;
                if (loDR.Info.ContainsKey(boPropName)) bod = Convert.ToSingle(loDR.Info[boPropName]);
                float bid = bd - bod;
                uY = new PointF(m_Origin.X + lineObject.Right.X + bod, m_Origin.Y + lineObject.Right.Y + offsetU);
                dY = new PointF(m_Origin.X + lineObject.Right.X - bid, m_Origin.Y + lineObject.Right.Y + offsetD);
                if (isInternalCorner)
                {
                    uY = new PointF(m_Origin.X + lineObject.Right.X + bid, m_Origin.Y + lineObject.Right.Y + offsetU);
                    dY = new PointF(m_Origin.X + lineObject.Right.X - bod, m_Origin.Y + lineObject.Right.Y + offsetD);
                }
            }
            else if (loL == null && loDR == null)
            {
                // With only an upward neighbour, the upper edge stops short by the remainder and
                // the lower edge extends by bo, with the amounts swapped at an internal corner.
                bool isInternalCorner = polyObject != null && polyObject.IsInternalCorner(lineObject.Right);
                float bu = Convert.ToSingle(loUR.Info[bPropName]);
                float bou = bu / 2f;
                if (loUR.Info.ContainsKey(boPropName)) bou = Convert.ToSingle(loUR.Info[boPropName]);
                float biu = bu - bou;
                uY = new PointF(m_Origin.X + lineObject.Right.X - biu, m_Origin.Y + lineObject.Right.Y + offsetU);
                dY = new PointF(m_Origin.X + lineObject.Right.X + bou, m_Origin.Y + lineObject.Right.Y + offsetD);
                if (isInternalCorner)
                {
                    uY = new PointF(m_Origin.X + lineObject.Right.X - bou, m_Origin.Y + lineObject.Right.Y + offsetU);
                    dY = new PointF(m_Origin.X + lineObject.Right.X + biu, m_Origin.Y + lineObject.Right.Y + offsetD);
                }
            }
            else if (loL == null)
            {
                // With both vertical neighbours and no continuing line, each edge stops short of
                // its crossing beam by that beam's remainder.
                float bu = Convert.ToSingle(loUR.Info[bPropName]);
                float bd = Convert.ToSingle(loDR.Info[bPropName]);
                float bou = bu / 2f;
                float bod = bd / 2f;
                if (loUR.Info.ContainsKey(boPropName)) bou = Convert.ToSingle(loUR.Info[boPropName]);
                if (loDR.Info.ContainsKey(boPropName)) bod = Convert.ToSingle(loDR.Info[boPropName]);
                float biu = bu - bou;
                float bid = bd - bod;
                uY = new PointF(m_Origin.X + lineObject.Right.X - biu, m_Origin.Y + lineObject.Right.Y + offsetU);
                dY = new PointF(m_Origin.X + lineObject.Right.X - bid, m_Origin.Y + lineObject.Right.Y + offsetD);
            }
            else if (loUR == null)
            {
                // When loL is present together with one or both vertical neighbours, the end stays
                // at the point and a right cap is drawn. The next two branches do the same.
                uY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetU);
                dY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetD);
                drawRight = true;    //右端線追加
            }
            else if (loDR == null)
            {
                uY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetU);
                dY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetD);
                drawRight = true;    //右端線追加
            }
            else if (loL != null && loUR != null && loDR != null)
            {
                //右端に3方向から基礎梁が集まっている
                uY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetU);
                dY = new PointF(m_Origin.X + lineObject.Right.X, m_Origin.Y + lineObject.Right.Y + offsetD);
                drawRight = true;    //右端線追加
            }
            // Edges, caps, code text and vent holes all go to the FOOTING layer in the continuous
            // line type.
            string layer = DxfLayerEnum.FOOTING.ToString();
            string lt = SYRALIO.LineTypeEnum.continuous.ToString();
            // PointF equality compares both X and Y. If the end adjustments bring either edge's
            // start and end together, neither edge, cap nor code is drawn, but vent holes still
            // are.
            if (!uX.Equals(uY) && !dX.Equals(dY))
            {
                m_Drawing.AddLine(layer, lt, uX, uY);
                m_Drawing.AddLine(layer, lt, dX, dY);
                if (drawLeft) m_Drawing.AddLine(layer, lt, uX, dX);
                if (drawRight) m_Drawing.AddLine(layer, lt, uY, dY);
                // The code text is centered on the line midpoint and placed below it by bo plus
                // 1.2 scaled text heights, or above it by bo plus 0.2 when polyLocation is Up. For
                // example, bo 100, height 3 and scale 100 give 100 + 360 = 460 below.
                if (drawCode && ft.Code != string.Empty)
                {
                    //符号
                    string code = ft.Code;

                    //基礎梁の中点
                    PointF pc = new PointF(m_Origin.X + lineObject.MidPoint.X, m_Origin.Y + lineObject.MidPoint.Y);

                    //文字数
                    float w = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(code);

                    //文字作画
                    PointF pm = new PointF(pc.X - w / 2f, pc.Y - bo - 1.2f * m_TextHeight * m_Scale);

                    //位置がUpの場合は上側に配置
                    if (polyLocation == SYRALIO.PolygonLocationEnum.Up) pm = new PointF(pc.X - w / 2f, pc.Y + bo + 0.2f * m_TextHeight * m_Scale);
                    m_Drawing.AddText(layer, code, m_TextHeight, pm, m_TextStyle, 0);
                }
            }
            // The vent-hole list comes from m_Fd for this footing. Each hole gets a cross line at
            // its left X and one at its right X, each spanning the two edge offsets, plus two
            // diagonals between them. The uX, uY, dX and dY variables are reused here for these
            // short lines.
            vhs = m_Fd.GetVentHoles(m_Dp, ft);
            for (int i = 0; i < vhs.Count; i++)
            {
                VentHole vh = vhs[i];
                uX = new PointF(m_Origin.X + vh.Left.X, m_Origin.Y + vh.Left.Y + offsetU);
                dX = new PointF(m_Origin.X + vh.Left.X, m_Origin.Y + vh.Left.Y + offsetD);
                m_Drawing.AddLine(layer, lt, uX, dX);
                uY = new PointF(m_Origin.X + vh.Right.X, m_Origin.Y + vh.Right.Y + offsetU);
                dY = new PointF(m_Origin.X + vh.Right.X, m_Origin.Y + vh.Right.Y + offsetD);
                m_Drawing.AddLine(layer, lt, uY, dY);
                uX = new PointF(m_Origin.X + vh.Left.X, m_Origin.Y + vh.Right.Y + offsetU);
                dY = new PointF(m_Origin.X + vh.Right.X, m_Origin.Y + vh.Right.Y + offsetD);
                m_Drawing.AddLine(layer, lt, uX, dY);
                uX = new PointF(m_Origin.X + vh.Left.X, m_Origin.Y + vh.Left.Y + offsetD);
                dY = new PointF(m_Origin.X + vh.Right.X, m_Origin.Y + vh.Left.Y + offsetU);
                m_Drawing.AddLine(layer, lt, uX, dY);
                // A vent-hole code goes above the midpoint by bo plus 0.2 scaled text heights, or
                // below by bo plus 1.2 for the Aperture shape.
                if (drawCode && vh.Code != string.Empty)
                {
                    //符号
                    string code = vh.Code;

                    //換気口の中心
                    PointF pc = new PointF(m_Origin.X + vh.X, m_Origin.Y + vh.Y);

                    //文字数
                    float w = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(code);

                    //文字作画
                    PointF pm = new PointF(pc.X - w / 2f, pc.Y + bo + 0.2f * m_TextHeight * m_Scale);

                    //形状により下側に配置
                    if (vh.Object.Shape == SYRALIO.PointShapeEnum.Aperture) pm = new PointF(pc.X - w / 2f, pc.Y - bo - 1.2f * m_TextHeight * m_Scale);
                    m_Drawing.AddText(layer, code, m_TextHeight, pm, m_TextStyle, 0);
                }
            }
        }
        catch (Exception ex)
        {
            throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawHorizontalFooting)");
        }
        finally
        {
            vhs = null;
        }
    }

    /// <summary>
    /// 垂直基礎を作図する
    /// </summary>
    /// <param name="ft">基礎</param>
    /// <param name="drawCode">符号の作図の有無</param>
    private void DrawVerticalFooting(Footing ft, bool drawCode)
    {
        //換気口リスト
        List<VentHole> vhs = null;

        // Every non-horizontal footing is drawn here with the roles of X and Y exchanged. The
        // edges run from Bottom to Top at X offsets, and the neighbour searches are made at Bottom
        // and Top.
        try
        {
            SYRALIO.LineObject lineObject = ft.LObject;
            SYRALIO.PolygonObject polyObject = null;
            SYRALIO.PolygonLocationEnum polyLocation = SYRALIO.PolygonLocationEnum.None;
            for (int i = 0; i < m_Dp.Polygons.Count; i++)
            {
                if (m_Dp.Polygons[i].Layer == LayerEnum.Outline.ToString())
                {
                    polyObject = m_Dp.Polygons[i];
                    polyLocation = polyObject.GetDuplicatedLocation(lineObject);
                    if (polyLocation != SYRALIO.PolygonLocationEnum.None)
                    {
                        break;
                    }
                }
            }
            string bPropName = "b";
            string boPropName = "bo";
            float bo = ft.bo;
            float bi = ft.bi;
            // When polyLocation is Right, the uX/uY edge sits bo to the left of the line and the
            // dX/dY edge bi to the right. Otherwise the offsets become −bi and +bo.
            float offsetR = -bo;
            float offsetL = bi;
            if (polyLocation != SYRALIO.PolygonLocationEnum.Right)
            {
                offsetR = -bi;
                offsetL = bo;
            }
            // At the bottom end, loU, loR and loL come from the top-, right- and left-end
            // searches. At the top end, loD, loRD and loLD come from the bottom-, right- and
            // left-end searches. All searches are on the LineFooting layer.
            string[] layers = { LayerEnum.LineFooting.ToString() };
            SYRALIO.LineObject loU = m_Dp.Lines.SearchByTop(layers, lineObject.Bottom);
            SYRALIO.LineObject loR = m_Dp.Lines.SearchByRight(layers, lineObject.Bottom);
            SYRALIO.LineObject loL = m_Dp.Lines.SearchByLeft(layers, lineObject.Bottom);
            SYRALIO.LineObject loD = m_Dp.Lines.SearchByBottom(layers, lineObject.Top);
            SYRALIO.LineObject loRD = m_Dp.Lines.SearchByRight(layers, lineObject.Top);
            SYRALIO.LineObject loLD = m_Dp.Lines.SearchByLeft(layers, lineObject.Top);
            PointF uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y);
            PointF uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y);
            PointF dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y);
            PointF dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y);
            bool drawBottom = false;
            bool drawTop = false;
            // As at the horizontal ends, all eight combinations of bottom neighbours are covered
            // and exactly one branch runs. These branches change only the Y of the bottom points
            // uX and dX.
            if (loU == null && loR == null && loL == null)
            {
                //上端には基礎梁がない、上端から右回りで柱があるなら
                SYRALIO.Lines lo = m_Dp.Lines.SearchByPoint(layers, lineObject.Bottom, false);
                // With no neighbour, both bottom points move up by b minus bo of the first line
                // found at the point; for example, b 150 and bo 100 raise them by 50. If no line
                // is found, the edges stop at Bottom and a cap is drawn.
                if (lo.Count > 0)
                {
                    //最初に発見した梁
                    SYRALIO.LineObject loC = lo[0];

                    //中心の梁の梁幅
                    float bc = Convert.ToSingle(loC.Info[bPropName]);
                    float boc = bc / 2f;
                    if (loC.Info.ContainsKey(boPropName)) boc = Convert.ToSingle(loC.Info[boPropName]);
                    float bic = bc - boc;
                    uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y + bic);
                    dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y + bic);
                }
                else
                {
                    //上端指定点に何もないので4隅に端線を作る
                    uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y);
                    dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y);
                    drawBottom = true;    //上端線追加
                }
            }
            else if (loR == null && loL == null)
            {
                //上端には基礎梁がない、上端から右回りで柱があるなら
                SYRALIO.Lines lo = m_Dp.Lines.SearchByPoint(layers, lineObject.Bottom, false);
                // With only the continuing neighbour loU, the same point search and the same b
                // minus bo shift are used.
                if (lo.Count > 0)
                {
                    //最初に発見した梁
                    SYRALIO.LineObject loC = lo[0];

                    //中心の梁の梁幅
                    float bc = Convert.ToSingle(loC.Info[bPropName]);
                    float boc = bc / 2f;
                    if (loC.Info.ContainsKey(boPropName)) boc = Convert.ToSingle(loC.Info[boPropName]);
                    float bic = bc - boc;
                    uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y + bic);
                    dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y + bic);
                }
                else
                {
                    //上端指定点に何もないので4隅に端線を作る
                    uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y);
                    dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y);
                    drawBottom = true;    //上端線追加
                }
            }
            else if (loU == null && loR == null)
            {
                // With only a left neighbour, the uX edge is pulled down by that beam's bo and the
                // dX edge is raised by the remainder. At an internal corner of the outline, the
                // amounts swap.
                bool isInternalCorner = polyObject != null && polyObject.IsInternalCorner(lineObject.Bottom);
                float bl = Convert.ToSingle(loL.Info[bPropName]);
                float bol = bl / 2f;
                if (loL.Info.ContainsKey(boPropName)) bol = Convert.ToSingle(loL.Info[boPropName]);
                float bil = bl - bol;
                uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y - bol);
                dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y + bil);
                if (isInternalCorner)
                {
                    uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y - bil);
                    dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y + bol);
                }
            }
            else if (loU == null && loL == null)
            {
                // With only a right neighbour, uX rises by the remainder and dX drops by bo, with
                // the amounts swapped at an internal corner.
                bool isInternalCorner = polyObject != null && polyObject.IsInternalCorner(lineObject.Bottom);
                float br = Convert.ToSingle(loR.Info[bPropName]);
                float bor = br / 2f;
                if (loR.Info.ContainsKey(boPropName)) bor = Convert.ToSingle(loR.Info[boPropName]);
                float bir = br - bor;
                uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y + bir);
                dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y - bor);
                if (isInternalCorner)
                {
                    uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y + bor);
                    dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y - bir);
                }
            }
            else if (loU == null)
            {
                // With both side neighbours but no loU, uX starts above the right beam by its
                // remainder and dX starts above the left beam by its remainder.
                float br = Convert.ToSingle(loR.Info[bPropName]);
                float bl = Convert.ToSingle(loL.Info[bPropName]);
                float bor = br / 2f;
                float bol = bl / 2f;
                if (loR.Info.ContainsKey(boPropName)) bor = Convert.ToSingle(loR.Info[boPropName]);
                if (loL.Info.ContainsKey(boPropName)) bol = Convert.ToSingle(loL.Info[boPropName]);
                float bir = br - bor;
                float bil = bl - bol;
                uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y + bir);
                dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y + bil);
            }
            else if (loR == null)
            {
                // When loU is present with only one side neighbour, the bottom stays square at the
                // point and a cap is drawn.
                uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y);
                dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y);
                drawBottom = true;    //上端線追加
            }
            else if (loL == null)
            {
                uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y);
                dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y);
                drawBottom = true;    //上端線追加
            }
            else if (loU != null && loR != null && loL != null)
            {
                // With all three neighbours, the side offsets of the two-neighbour case are
                // applied and a bottom cap is still drawn. The horizontal all-neighbour case, by
                // contrast, keeps the ends square at the point.
                float br = Convert.ToSingle(loR.Info[bPropName]);
                float bl = Convert.ToSingle(loL.Info[bPropName]);
                float bor = br / 2f;
                float bol = bl / 2f;
                if (loR.Info.ContainsKey(boPropName)) bor = Convert.ToSingle(loR.Info[boPropName]);
                if (loL.Info.ContainsKey(boPropName)) bol = Convert.ToSingle(loL.Info[boPropName]);
                float bir = br - bor;
                float bil = bl - bol;
                uX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetR, m_Origin.Y + lineObject.Bottom.Y + bir);
                dX = new PointF(m_Origin.X + lineObject.Bottom.X + offsetL, m_Origin.Y + lineObject.Bottom.Y + bil);
                drawBottom = true;    //上端線追加
            }
            // The top end repeats the same cases with loD, loRD and loLD. Where the bottom points
            // were shifted up, the top points uY and dY are shifted down.
            if (loD == null && loRD == null && loLD == null)
            {
                //下端には基礎梁がない、下端から左回りで柱があるなら
                SYRALIO.Lines lo = m_Dp.Lines.SearchByPoint(layers, lineObject.Top, false);
                // With no neighbour at the top, both top points move down by b minus bo of the
                // first line found at the point. If no line is found, they stop at Top and a cap
                // is drawn.
                if (lo.Count > 0)
                {
                    //最初に発見した梁
                    SYRALIO.LineObject loC = lo[0];

                    //中心の梁の梁幅
                    float bc = Convert.ToSingle(loC.Info[bPropName]);
                    float boc = bc / 2f;
                    if (loC.Info.ContainsKey(boPropName)) boc = Convert.ToSingle(loC.Info[boPropName]);
                    float bic = bc - boc;
                    uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y - bic);
                    dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y - bic);
                }
                else
                {
                    //端点に何もないのでここにだけ描く
                    uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y);
                    dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y);
                    drawTop = true;    //下端線追加
                }
            }
            else if (loRD == null && loLD == null)
            {
                //下端下縁には基礎梁がない、下縁から左回りで柱があるなら
                SYRALIO.Lines lo = m_Dp.Lines.SearchByPoint(layers, lineObject.Top, false);
                if (lo.Count > 0)
                {
                    //最初に発見した梁
                    SYRALIO.LineObject loC = lo[0];

                    //中心の梁の梁幅
                    float bc = Convert.ToSingle(loC.Info[bPropName]);
                    float boc = bc / 2f;
                    if (loC.Info.ContainsKey(boPropName)) boc = Convert.ToSingle(loC.Info[boPropName]);
                    float bic = bc - boc;
                    uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y - bic);
                    dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y - bic);
                }
                else
                {
                    //端点に何もないのでここにだけ描く
                    uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y);
                    dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y);
                    drawTop = true;    //下端線追加
                }
            }
            else if (loD == null && loRD == null)
            {
                // With only a left neighbour at the top, uY extends up by that beam's bo and dY
                // stops short by the remainder, with the amounts swapped at an internal corner.
                bool isInternalCorner = polyObject != null && polyObject.IsInternalCorner(lineObject.Top);
                float bl = Convert.ToSingle(loLD.Info[bPropName]);
                float bol = bl / 2f;
                if (loLD.Info.ContainsKey(boPropName)) bol = Convert.ToSingle(loLD.Info[boPropName]);
                float bil = bl - bol;
                uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y + bol);
                dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y - bil);
                if (isInternalCorner)
                {
                    uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y + bil);
                    dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y - bol);
                }
            }
            else if (loD == null && loLD == null)
            {
                // With only a right neighbour, uY stops short by the remainder and dY extends by
                // bo, with the amounts swapped at an internal corner.
                bool isInternalCorner = polyObject != null && polyObject.IsInternalCorner(lineObject.Top);
                float br = Convert.ToSingle(loRD.Info[bPropName]);
                float bor = br / 2f;
                if (loRD.Info.ContainsKey(boPropName)) bor = Convert.ToSingle(loRD.Info[boPropName]);
                float bir = br - bor;
                uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y - bir);
                dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y + bor);
                if (isInternalCorner)
                {
                    uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y - bor);
                    dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y + bir);
                }
            }
            else if (loD == null)
            {
                // With both side neighbours and no loD, each edge stops short of its side beam by
                // that beam's remainder.
                float br = Convert.ToSingle(loRD.Info[bPropName]);
                float bl = Convert.ToSingle(loLD.Info[bPropName]);
                float bor = br / 2f;
                float bol = bl / 2f;
                if (loRD.Info.ContainsKey(boPropName)) bor = Convert.ToSingle(loRD.Info[boPropName]);
                if (loLD.Info.ContainsKey(boPropName)) bol = Convert.ToSingle(loLD.Info[boPropName]);
                float bir = br - bor;
                float bil = bl - bol;
                uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y - bir);
                dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y - bil);
            }
            else if (loRD == null)
            {
                uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y);
                dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y);
                drawTop = true;    //下端線追加
            }
            else if (loLD == null)
            {
                uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y);
                dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y);
                drawTop = true;    //下端線追加
            }
            else if (loD != null && loRD != null && loLD != null)
            {
                // With all three neighbours, the same shifts as the two-side case are applied,
                // plus a top cap.
                float br = Convert.ToSingle(loRD.Info[bPropName]);
                float bl = Convert.ToSingle(loLD.Info[bPropName]);
                float bor = br / 2f;
                float bol = bl / 2f;
                if (loRD.Info.ContainsKey(boPropName)) bor = Convert.ToSingle(loRD.Info[boPropName]);
                if (loLD.Info.ContainsKey(boPropName)) bol = Convert.ToSingle(loLD.Info[boPropName]);
                float bir = br - bor;
                float bil = bl - bol;
                uY = new PointF(m_Origin.X + lineObject.Top.X + offsetR, m_Origin.Y + lineObject.Top.Y - bir);
                dY = new PointF(m_Origin.X + lineObject.Top.X + offsetL, m_Origin.Y + lineObject.Top.Y - bil);
                drawTop = true;    //下端線追加
            }
            string layer = DxfLayerEnum.FOOTING.ToString();
            string lt = SYRALIO.LineTypeEnum.continuous.ToString();
            // As for horizontal beams, edges, caps and code are drawn only when neither edge has
            // collapsed to a single point.
            if (!uX.Equals(uY) && !dX.Equals(dY))
            {
                m_Drawing.AddLine(layer, lt, uX, uY);
                m_Drawing.AddLine(layer, lt, dX, dY);
                if (drawBottom) m_Drawing.AddLine(layer, lt, uX, dX);
                if (drawTop) m_Drawing.AddLine(layer, lt, uY, dY);
                // The vertical code text is rotated 90 degrees and centered along Y on the
                // midpoint by half its estimated width. It is placed right of the line by bo plus
                // 1.2 scaled text heights, or left of it by bo plus 0.2 when polyLocation is
                // Right.
                if (drawCode && ft.Code != string.Empty)
                {
                    //符号
                    string code = ft.Code;

                    //基礎梁の中点
                    PointF pc = new PointF(m_Origin.X + lineObject.MidPoint.X, m_Origin.Y + lineObject.MidPoint.Y);

                    //文字数
                    float w = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(code);

                    //文字作画
                    PointF pm = new PointF(pc.X + bo + 1.2f * m_TextHeight * m_Scale, pc.Y - w / 2);

                    //位置がRightの場合は反対側に配置
                    if (polyLocation == SYRALIO.PolygonLocationEnum.Right) pm = new PointF(pc.X - bo - 0.2f * m_TextHeight * m_Scale, pc.Y - w / 2);
                    m_Drawing.AddText(layer, code, m_TextHeight, pm, m_TextStyle, 90);
                }
            }
            // Each vent hole here gets cross lines at vh.Left.Y and vh.Right.Y spanning offsetR to
            // offsetL, plus two diagonals between those lines.
            vhs = m_Fd.GetVentHoles(m_Dp, ft);
            for (int i = 0; i < vhs.Count; i++)
            {
                VentHole vh = vhs[i];
                uX = new PointF(m_Origin.X + vh.Left.X + offsetR, m_Origin.Y + vh.Left.Y);
                dX = new PointF(m_Origin.X + vh.Left.X + offsetL, m_Origin.Y + vh.Left.Y);
                m_Drawing.AddLine(layer, lt, uX, dX);
                uY = new PointF(m_Origin.X + vh.Right.X + offsetR, m_Origin.Y + vh.Right.Y);
                dY = new PointF(m_Origin.X + vh.Right.X + offsetL, m_Origin.Y + vh.Right.Y);
                m_Drawing.AddLine(layer, lt, uY, dY);
                uX = new PointF(m_Origin.X + vh.Left.X + offsetR, m_Origin.Y + vh.Left.Y);
                dY = new PointF(m_Origin.X + vh.Right.X + offsetL, m_Origin.Y + vh.Right.Y);
                m_Drawing.AddLine(layer, lt, uX, dY);
                uX = new PointF(m_Origin.X + vh.Left.X + offsetR, m_Origin.Y + vh.Right.Y);
                dY = new PointF(m_Origin.X + vh.Right.X + offsetL, m_Origin.Y + vh.Left.Y);
                m_Drawing.AddLine(layer, lt, uX, dY);
                // A vent-hole code sits left of the line by bo plus 0.2 scaled text heights, or
                // right of it by bo plus 1.2 for the Core shape, and is rotated 90 degrees like
                // the beam code.
                if (drawCode && vh.Code != string.Empty)
                {
                    //符号
                    string code = vh.Code;

                    //換気口の中心
                    PointF pc = new PointF(m_Origin.X + vh.X, m_Origin.Y + vh.Y);

                    //文字数
                    float w = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(code);

                    //文字作画
                    PointF pm = new PointF(pc.X - bo - 0.2f * m_TextHeight * m_Scale, pc.Y - w / 2);

                    //形状により反対側に配置
                    if (vh.Object.Shape == SYRALIO.PointShapeEnum.Core) pm = new PointF(pc.X + bo + 1.2f * m_TextHeight * m_Scale, pc.Y - w / 2);
                    m_Drawing.AddText(layer, code, m_TextHeight, pm, m_TextStyle, 90);
                }
            }
        }
        catch (Exception ex)
        {
            throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawVerticalFooting)");
        }
        finally
        {
            vhs = null;
        }
    }
}
