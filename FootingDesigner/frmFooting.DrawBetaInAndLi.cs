/*
 * Two drawing routines fill the shared drawing object dp with a fixed-size sample footing
 * cross-section and, on first use, load the parameter table m_Table from m_Fg. Each one calls
 * DrawBaseLine first, then adds outline lines, bar-centre points, a stirrup whose shape depends on
 * Footing.HasStirrupHook, dashed section lines and labelled dimensions, reusing local style
 * variables as it goes. The coordinates are hard-coded sample numbers with y = 0 as the reference
 * level, so labels such as "h1" or "B2" name parameters rather than show values. Table filling
 * runs only while m_Table is empty and ends with SetInit and InitializeFlag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYRALIO;
using System.Data;

namespace FootingDesigner
{
    /// <summary>
    /// 基礎伏図
    /// </summary>
    public partial class frmFooting : Form
    {
        #region draw
        /// <summary>
        /// 梁配置図を描く(梁階段基礎)
        /// </summary>
        private void DrawBetaIn()
        {
            // Every step below sits inside one try, so a failure from dp, Footing or m_Fg reaches
            // the single catch at the end of the method.
            try
            {
                // DrawBaseLine runs before any shape is added; DrawBetaLi passes true here instead
                // of false.
                DrawBaseLine(false);// false:直工法基礎 true:杭工法

                //1. Outlines
                Color F_Color = Color.DimGray;
                // These style values are shared by each dp.Lines.Add call in the outline block;
                // later sections overwrite F_Color, F_BorderSize and F_Layer in place, so moving a
                // block changes the style it is drawn with.
                float F_BorderSize = 2;
                System.Drawing.Drawing2D.DashStyle F_DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                string F_Layer = LayerEnum.Outline.ToString();

                // Fixed sample sizes in drawing units: the picture does not scale with m_Fg, whose
                // real values only go into the table further down. With b, B1 and w1 all 150, a
                // width such as B1/2 + w1 works out to 75 + 150 = 225.
                float F_b = 150;
                float F_B1 = 150;
                float F_B2 = 150;
                float F_w1 = 150;
                float F_h1 = 100;
                float F_h2 = 250;
                float F_h3 = 150;
                float F_t = 0;
                float F_ct = 50;
                float F_cb = 70;

                //　位置
                float tY = F_h1 - F_ct - 25;
                // Bar-centre heights: tY = 100 - 50 - 25 = 25 and bY = -250 + 70 + 25 = -155, i.e.
                // 25 units inside the top and bottom cover lines; both are reused for the red
                // points and the ct and cb dimensions.
                float bY = -F_h2 + F_cb + 25;
                System.Drawing.PointF P0;
                System.Drawing.PointF P1;
                {
                    //外形線
                    P0 = new System.Drawing.PointF(-2.5f * F_B1, F_h1);
                    // Top face runs from x = -375 to 375 at y = 100; the next two lines are the
                    // slab underside at y = -250 + 150 = -100, from -375 to -225 on the left and
                    // 225 to 375 on the right.
                    P1 = new System.Drawing.PointF(2.5f * F_B1, F_h1);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(-2.5f * F_B1, -F_h2 + F_h3);
                    P1 = new System.Drawing.PointF(-F_B1 / 2 - F_w1, -F_h2 + F_h3);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(F_B1 / 2 + F_w1, -F_h2 + F_h3);
                    P1 = new System.Drawing.PointF(2.5f * F_B1, -F_h2 + F_h3);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    // Base bottom from (-75, -250) to (75, -250).
                    P0 = new System.Drawing.PointF(-F_B1 / 2, -F_h2);
                    P1 = new System.Drawing.PointF(F_B1 / 2, -F_h2);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(-F_B1 / 2, -F_h2);
                    // Sloped sides join each base corner to the slab underside: (-75, -250) up to
                    // (-225, -100) on the left, mirrored to (225, -100) on the right, which closes
                    // the outline.
                    P1 = new System.Drawing.PointF(-F_B1 / 2 - F_w1, -F_h2 + F_h3);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(F_B1 / 2, -F_h2);
                    P1 = new System.Drawing.PointF(F_B1 / 2 + F_w1, -F_h2 + F_h3);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                }
                //基礎筋芯(点線)
                P0 = new System.Drawing.PointF(-F_b / 2, -F_h2);
                // Dashed width-1 lines at x = -75 and x = 75 span the full height from -250 to
                // 100.
                P1 = new System.Drawing.PointF(-F_b / 2, F_h1);
                dp.Lines.Add(P0, P1, "", F_Color, 1, System.Drawing.Drawing2D.DashStyle.Dash, F_Layer);
                P0 = new System.Drawing.PointF(F_b / 2, -F_h2);
                P1 = new System.Drawing.PointF(F_b / 2, F_h1);
                dp.Lines.Add(P0, P1, "", F_Color, 1, System.Drawing.Drawing2D.DashStyle.Dash, F_Layer);
                //芯点
                System.Drawing.PointF P3 = new System.Drawing.PointF(0, tY);
                SYRALIO.PointShapeEnum F_Shape = default(SYRALIO.PointShapeEnum);
                System.Drawing.SizeF F_PointSize = new System.Drawing.SizeF(16, 16);
                // Colour, width and layer switch here, so both points below go on the UpperMainBar
                // layer in red.
                F_Color = Color.Red; F_BorderSize = 2; F_Layer = LayerEnum.UpperMainBar.ToString();
                dp.Points.Add(P3, "", F_Shape, F_PointSize, F_Color, F_BorderSize, F_DashStyle, F_Layer);

                // P3 is reused for the lower point at (0, -155).
                P3 = new System.Drawing.PointF(0, bY);
                dp.Points.Add(P3, "", F_Shape, F_PointSize, F_Color, F_BorderSize, F_DashStyle, F_Layer);


                //スターラップ
                //Hook
                F_Color = Color.Blue;
                // Stirrup strokes keep the UpperMainBar layer set above and draw 4 wide in blue.
                F_BorderSize = 4;
                if (Footing.HasStirrupHook == true)
                {
                    // Hook branch, traced with the sample sizes: arc centred at (0, 30) with
                    // radius 15, a tail at x = 15 from y = 30 down to 0, the leg at x = -15 from
                    // 35 down to -160, and a lower arc centred at (0, -160) with a tail at x = 15
                    // from -160 up to -130.
                    System.Drawing.PointF P2 = new System.Drawing.PointF(0, F_h1 - F_ct - 20);
                    dp.Arcs.Add(P2, 15, 0.0f, 180.0f, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(15, F_h1 - F_ct - 20);
                    P1 = new System.Drawing.PointF(15, F_h1 - F_ct - 50);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);

                    P0 = new System.Drawing.PointF(-15, F_h1 - F_ct - 15);
                    P1 = new System.Drawing.PointF(-15, -F_h2 + F_cb + 20);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);

                    P2 = new System.Drawing.PointF(0, -F_h2 + F_cb + 20);
                    dp.Arcs.Add(P2, 15, 180.0f, 0.0f, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(15, -F_h2 + F_cb + 20);
                    P1 = new System.Drawing.PointF(15, -F_h2 + F_cb + 50);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                }
                else
                {
                    // Without a hook the stirrup is one straight leg at x = -15 from the top cover
                    // line y = 50 down to the bottom cover line y = -180.
                    P0 = new System.Drawing.PointF(-15, F_h1 - F_ct);
                    P1 = new System.Drawing.PointF(-15, -F_h2 + F_cb);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                }

                //外形線
                F_BorderSize = 3;
                P0 = new System.Drawing.PointF(-2.5f * F_B1, -F_h2 + F_h3 + F_cb);
                P1 = new System.Drawing.PointF(2.5f * F_B1, -F_h2 + F_h3 + F_cb);
                dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, System.Drawing.Drawing2D.DashStyle.Dash, F_Layer);

                //横断面位置
                float SlabShadowMargin = (F_cb + 10) * (float)Math.Tan(Math.PI / 8);
                // Five dashed segments form a symmetric polyline: y = -20 from x = -300 to about
                // -191.9, down to (-41.9, -180), across to (41.9, -180), up to (191.9, -20) and
                // out to x = 300.
                P0 = new System.Drawing.PointF(-2 * F_B1, -F_h2 + F_h3 + F_cb + 10);
                P1 = new System.Drawing.PointF(-F_B1 / 2 - F_w1 + SlabShadowMargin, -F_h2 + F_h3 + F_cb + 10);
                dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, System.Drawing.Drawing2D.DashStyle.Dash, F_Layer);

                P0 = new System.Drawing.PointF(-F_B1 / 2 - F_w1 + SlabShadowMargin, -F_h2 + F_h3 + F_cb + 10);
                P1 = new System.Drawing.PointF(-F_b / 2 + SlabShadowMargin, -F_h2 + F_cb);
                dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, System.Drawing.Drawing2D.DashStyle.Dash, F_Layer);

                P0 = new System.Drawing.PointF(-F_b / 2 + SlabShadowMargin, -F_h2 + F_cb);
                P1 = new System.Drawing.PointF(F_b / 2 - SlabShadowMargin, -F_h2 + F_cb);
                dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, System.Drawing.Drawing2D.DashStyle.Dash, F_Layer);

                P0 = new System.Drawing.PointF(F_b / 2 - SlabShadowMargin, -F_h2 + F_cb);
                P1 = new System.Drawing.PointF(F_B1 / 2 + F_w1 - SlabShadowMargin, -F_h2 + F_h3 + F_cb + 10);
                dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, System.Drawing.Drawing2D.DashStyle.Dash, F_Layer);

                P0 = new System.Drawing.PointF(F_B1 / 2 + F_w1 - SlabShadowMargin, -F_h2 + F_h3 + F_cb + 10);
                P1 = new System.Drawing.PointF(2 * F_B1, -F_h2 + F_h3 + F_cb + 10);
                dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, System.Drawing.Drawing2D.DashStyle.Dash, F_Layer);



                //Dimensions
                dp.Dimensions.StartShape = SYRALIO.LineEndShapeEnum.Arrow;
                dp.Dimensions.EndShape = SYRALIO.LineEndShapeEnum.Arrow;
                dp.Dimensions.StartSize = new System.Drawing.SizeF(15, 15);
                dp.Dimensions.EndSize = new System.Drawing.SizeF(15, 15);

                // A new Font object is created and assigned on every call of this method.
                dp.Dimensions.Font = new System.Drawing.Font("ＭＳ ゴシック", 9f); dp.Dimensions.Color = Color.Green;
                float F_DimLineOffset = 50;
                // Text offset is 1.5 × 50 = 75; the h1 and h2 dimensions pass 2 × 75 = 150.
                float F_DimTextOffset = 1.5f * F_DimLineOffset;

                //buildingの長さ
                P0 = new System.Drawing.PointF(-F_b / 2, F_h1);
                P1 = new System.Drawing.PointF(F_b / 2, F_h1);
                string F_Value = "b";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.O, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());
                //基礎長さ
                P0 = new System.Drawing.PointF(-F_B1 / 2, -F_h2);
                P1 = new System.Drawing.PointF(F_B1 / 2, -F_h2);
                F_Value = "B1";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());
                // Both "B2" dimensions measure the sloped portions, -225 to -75 and 75 to 225, so
                // they take their span from F_w1.
                P0 = new System.Drawing.PointF(-F_B1 / 2 - F_w1, -F_h2);
                P1 = new System.Drawing.PointF(-F_B1 / 2, -F_h2);
                F_Value = "B2";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());
                P0 = new System.Drawing.PointF(F_B1 / 2, -F_h2);
                P1 = new System.Drawing.PointF(F_B1 / 2 + F_w1, -F_h2);
                F_Value = "B2";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());

                //スラブ・基礎高さ
                P0 = new System.Drawing.PointF(3 * F_b, -F_h2 + F_h3);
                P1 = new System.Drawing.PointF(3 * F_b, F_h1);
                F_Value = "t";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H_I, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());
                P0 = new System.Drawing.PointF(3 * F_b, -F_h2);
                P1 = new System.Drawing.PointF(3 * F_b, -F_h2 + F_h3);
                F_Value = "h3";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H_I, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());

                //上端筋芯
                P0 = new System.Drawing.PointF(-F_b / 2, 0);
                P1 = new System.Drawing.PointF(-F_b / 2, F_h1);
                F_Value = "h1";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.V, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, 2 * F_DimTextOffset, LayerEnum.Dimension.ToString());
                //下端筋芯
                P0 = new System.Drawing.PointF(-F_b / 2, -F_h2);
                P1 = new System.Drawing.PointF(-F_b / 2, 0);
                F_Value = "h2";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.V, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, 2 * F_DimTextOffset, LayerEnum.Dimension.ToString());
                //上端筋心
                P0 = new System.Drawing.PointF(F_b / 2, tY);
                P1 = new System.Drawing.PointF(F_b / 2, F_h1);
                F_Value = "ct";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H_I, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());
                //下端筋心
                P0 = new System.Drawing.PointF(F_b / 2, -F_h2);
                P1 = new System.Drawing.PointF(F_b / 2, bY);
                F_Value = "cb";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H_I, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());

                // Rows are added only into an empty table, so a later redraw leaves the existing
                // rows and their values in place instead of appending duplicates.
                if (m_Table.Rows.Count == 0)
                {
                    // IsDouble is set to false before any row is built.
                    m_Fg.IsDouble = false;
                    //F_b
                    DataRow dr = m_Table.NewRow();
                    // m_Table must already have F_Item and F_Value columns; numeric members go in
                    // through ToString while ct, cb and the bar entries go in as given.
                    dr["F_Item"] = "b";//data is stored in the first column
                    dr["F_Value"] = m_Fg.b.ToString();// data is stored in the second column

                    m_Table.Rows.Add(dr);
                    //F_h1
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "h1";
                    dr["F_Value"] = m_Fg.h1.ToString();

                    m_Table.Rows.Add(dr);
                    //F_h2
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "h2";
                    dr["F_Value"] = m_Fg.h2.ToString();

                    m_Table.Rows.Add(dr);
                    //F_h3
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "h3";
                    dr["F_Value"] = m_Fg.h3.ToString();

                    m_Table.Rows.Add(dr);
                    //F_B1
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "B1";
                    dr["F_Value"] = m_Fg.B1.ToString();

                    m_Table.Rows.Add(dr);
                    //F_B2
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "B2";
                    dr["F_Value"] = m_Fg.B2.ToString();

                    m_Table.Rows.Add(dr);
                    //F_t
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "t";
                    dr["F_Value"] = m_Fg.t.ToString();

                    m_Table.Rows.Add(dr);
                    //F_ct
                    dr = m_Table.NewRow();
                    // The ct and cb row labels carry Japanese suffixes, so they differ from the
                    // plain "ct" and "cb" dimension labels.
                    dr["F_Item"] = "ct(上端筋芯)";
                    dr["F_Value"] = m_Fg.ctString;

                    m_Table.Rows.Add(dr);
                    //F_cb
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "cb(下端筋芯)";
                    dr["F_Value"] = m_Fg.cbString;

                    m_Table.Rows.Add(dr);
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "主筋(上)";
                    dr["F_Value"] = m_Fg.UpperMainBar;

                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "主筋(下)";
                    dr["F_Value"] = m_Fg.LowerMainBar;

                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "腹筋";
                    // In this routine the 腹筋 row is left as an empty string, whereas DrawBetaLi
                    // fills it from m_Fg.MidBar.
                    dr["F_Value"] = string.Empty;

                    m_Table.Rows.Add(dr);


                    dr = m_Table.NewRow();
                    dr["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                    dr["F_Value"] = m_Fg.Stirrup;

                    m_Table.Rows.Add(dr);
                    // SetInit and InitializeFlag run only after all thirteen rows have been added.
                    SetInit();
                    InitializeFlag();
                }

            }
            catch (System.Exception ex)
            {
                // The original exception is replaced by an ApplicationException whose message is
                // the original message followed by "(", the form's Name, ".DrawBetaIn)".
                throw new System.ApplicationException(ex.Message + "(" + Name + ".DrawBetaIn)");
            }
        }


        /// <summary>
        /// 梁配置図(梁リビング配置図)を描く
        /// </summary>
        private void DrawBetaLi()
        {
            try
            {
                // Same call as in DrawBetaIn but with true.
                DrawBaseLine(true);// false:直工法基礎 true:杭工法

                //1. Outlines
                Color F_Color = Color.DimGray;
                float F_BorderSize = 2;
                System.Drawing.Drawing2D.DashStyle F_DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                string F_Layer = LayerEnum.Outline.ToString();

                // Widths match DrawBetaIn, but the section is deeper: h1 = 200 and h2 = 400.
                float F_b = 150;
                float F_B1 = 150;
                float F_B2 = 150;
                float F_w1 = 150;
                float F_h1 = 200;
                float F_h2 = 400;
                float F_h3 = 150;
                float F_t = 0;
                float F_ct = 50;
                float F_cb = 70;

                //　位置
                float tY = F_h1 - F_ct - 25;
                float bY = -F_h2 + F_cb + 25;
                float c1 = (tY + bY) / 2;

                System.Drawing.PointF P0;
                System.Drawing.PointF P1;
                {
                    //外形線
                    P0 = new System.Drawing.PointF(-F_B1 / 2, F_h1);
                    // Top face from x = -75 to 450 at y = 200; the next line is the slab underside
                    // at y = 200 - 150 = 50 from x = 225 to 450, so the slab extends to the right
                    // only.
                    P1 = new System.Drawing.PointF(3 * F_B1, F_h1);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(F_B1 / 2 + F_w1, F_h1 - F_h3);
                    P1 = new System.Drawing.PointF(3 * F_B1, F_h1 - F_h3);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(-F_B1 / 2, F_h1);
                    // Left face at x = -75 runs the full height from 200 to -400; the right face
                    // at x = 75 runs from 200 - 150 - 150 = -100 down to -400.
                    P1 = new System.Drawing.PointF(-F_B1 / 2, -F_h2);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(F_B1 / 2, F_h1 - F_h3 - F_w1);
                    P1 = new System.Drawing.PointF(F_B1 / 2, -F_h2);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(-F_B1 / 2, -F_h2);
                    P1 = new System.Drawing.PointF(F_B1 / 2, -F_h2);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    // The single sloped side joins (75, -100) to (225, 50), meeting the slab
                    // underside at 45 degrees because h3 and w1 are both 150.
                    P0 = new System.Drawing.PointF(F_B1 / 2, F_h1 - F_h3 - F_w1);
                    P1 = new System.Drawing.PointF(F_B1 / 2 + F_w1, F_h1 - F_h3);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                }

                //芯点
                System.Drawing.PointF P3 = new System.Drawing.PointF(0, tY);
                SYRALIO.PointShapeEnum F_Shape = default(SYRALIO.PointShapeEnum);
                System.Drawing.SizeF F_PointSize = new System.Drawing.SizeF(16, 16);
                F_Color = Color.Red; F_BorderSize = 2; F_Layer = LayerEnum.UpperMainBar.ToString();
                dp.Points.Add(P3, "", F_Shape, F_PointSize, F_Color, F_BorderSize, F_DashStyle, F_Layer);

                P3 = new System.Drawing.PointF(0, bY);
                dp.Points.Add(P3, "", F_Shape, F_PointSize, F_Color, F_BorderSize, F_DashStyle, F_Layer);
                // A third point at (0, c1) = (0, -90) is drawn in black on the same layer and size
                // as the red ones.
                P3 = new System.Drawing.PointF(0, c1);
                F_Color = Color.Black; dp.Points.Add(P3, "", F_Shape, F_PointSize, F_Color, F_BorderSize, F_DashStyle, F_Layer);

                //スターラップ
                //Hook
                F_Color = Color.Blue;
                F_BorderSize = 4;
                if (Footing.HasStirrupHook == true)
                {
                    // Hook branch: arc centred at (0, 130), tail at x = 15 from 130 to 100, leg at
                    // x = -15 from 135 down to -311, lower tail at x = 15 from -310 up to -280,
                    // and a lower arc centred at (0, -310) drawn with angles 180 and 360.
                    System.Drawing.PointF P2 = new System.Drawing.PointF(0, F_h1 - F_ct - 20);
                    dp.Arcs.Add(P2, 15, 0.0f, 180.0f, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    P0 = new System.Drawing.PointF(15, F_h1 - F_ct - 20);
                    P1 = new System.Drawing.PointF(15, F_h1 - F_ct - 50);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);

                    P0 = new System.Drawing.PointF(-15, F_h1 - F_ct - 15);
                    P1 = new System.Drawing.PointF(-15, -F_h2 + F_cb + 19);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);

                    P0 = new System.Drawing.PointF(15, -F_h2 + F_cb + 20);
                    P1 = new System.Drawing.PointF(15, -F_h2 + F_cb + 50);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);

                    P2 = new System.Drawing.PointF(0, -F_h2 + F_cb + 20);
                    dp.Arcs.Add(P2, 15, 180.0f, 360.0f, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                }
                else
                {
                    // Without a hook the leg runs from y = 150 down to -330 at x = -15, then a
                    // second segment climbs from that end point by F_B2 = 150 in both x and y to
                    // (135, -180).
                    P0 = new System.Drawing.PointF(-15, F_h1 - F_ct);
                    P1 = new System.Drawing.PointF(-15, -F_h2 + F_cb);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                    // P0 takes the leg's end so the second segment starts exactly where the first
                    // stopped.
                    P0 = P1;
                    P1 = new System.Drawing.PointF(-15 + F_B2, -F_h2 + F_cb + F_B2);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                }


                // Width 3 applies to the two dashed lines; F_Color is still blue from the stirrup.
                F_BorderSize = 3;
                //横断面位置
                P0 = new System.Drawing.PointF(-30, F_h1 - F_h3 + F_cb);
                P1 = new System.Drawing.PointF(3 * F_B1, F_h1 - F_h3 + F_cb);
                dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, System.Drawing.Drawing2D.DashStyle.Dash, F_Layer);

                P0 = new System.Drawing.PointF(-30, F_h1 - F_h3 + F_cb);
                P1 = new System.Drawing.PointF(-30, F_h1 - F_h3 + F_cb - 100);
                dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, System.Drawing.Drawing2D.DashStyle.Dash, F_Layer);

                F_BorderSize = 2;
                // A chocolate line at y = 0 from x = -325 to -75 marks the reference level on the
                // left; it stays on the UpperMainBar layer set earlier.
                float margin = 30;
                F_Color = Color.Chocolate;
                P0 = new System.Drawing.PointF(-F_B1 / 2 - 250, 0);
                P1 = new System.Drawing.PointF(-F_B1 / 2, 0);
                dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                F_BorderSize = 1;
                F_Color = Color.Chocolate;
                // First hatch stroke runs from (-275, 0) to (-325, -50); each of the five loop
                // passes shifts both ends 30 to the right while the 0 × margin term keeps y
                // unchanged, giving six strokes, the last from (-125, 0) to (-175, -50).
                P0 = new System.Drawing.PointF(-F_B1 / 2 - 200, 0);
                P1 = new System.Drawing.PointF(-F_B1 / 2 - 250, -50);
                dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                for (int i = 0; i < 5; i++)
                {
                    P0 = new System.Drawing.PointF(P0.X + 1.0f * margin, P0.Y + 0 * margin);
                    P1 = new System.Drawing.PointF(P1.X + 1.0f * margin, P1.Y + 0 * margin);
                    dp.Lines.Add(P0, P1, "", F_Color, F_BorderSize, F_DashStyle, F_Layer);
                }




                //Dimensions
                dp.Dimensions.StartShape = SYRALIO.LineEndShapeEnum.Arrow;
                dp.Dimensions.EndShape = SYRALIO.LineEndShapeEnum.Arrow;
                dp.Dimensions.StartSize = new System.Drawing.SizeF(15, 15);
                dp.Dimensions.EndSize = new System.Drawing.SizeF(15, 15);

                dp.Dimensions.Font = new System.Drawing.Font("ＭＳ ゴシック", 9f); dp.Dimensions.Color = Color.Green;
                float F_DimLineOffset = 50;
                float F_DimTextOffset = 1.5f * F_DimLineOffset;

                //buildingの長さ
                P0 = new System.Drawing.PointF(-F_b / 2, F_h1);
                P1 = new System.Drawing.PointF(F_b / 2, F_h1);
                string F_Value = "b";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.O, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());

                // The base bottom from -75 to 75 is labelled "B1(b)", and "B2" spans the slope
                // width from 75 to 225.
                P0 = new System.Drawing.PointF(-F_B1 / 2, -F_h2);
                P1 = new System.Drawing.PointF(F_B1 / 2, -F_h2);
                F_Value = "B1(b)";
                dp.Dimensions.Add(P0, P1, F_Value,
                SYRALIO.DimLayoutEnum.H, SYRALIO.DimTextLocationEnum.T,
                F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());
                P0 = new System.Drawing.PointF(F_B1 / 2, -F_h2);
                P1 = new System.Drawing.PointF(F_B1 / 2 + F_w1, -F_h2);
                F_Value = "B2";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());
                // At x = 450, "t" runs from the slab underside y = 50 to the top y = 200, and "h3"
                // from -100 to 50, an interval sized by F_w1.
                P0 = new System.Drawing.PointF(3 * F_B1, F_h1 - F_h3);
                P1 = new System.Drawing.PointF(3 * F_B1, F_h1);
                F_Value = "t";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H_I, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());

                P0 = new System.Drawing.PointF(3 * F_B1, F_h1 - F_h3 - F_w1);
                P1 = new System.Drawing.PointF(3 * F_B1, F_h1 - F_h3);
                F_Value = "h3";
                dp.Dimensions.Add(P0, P1, F_Value,
                SYRALIO.DimLayoutEnum.H_I, SYRALIO.DimTextLocationEnum.T,
                F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());

                //上端筋芯
                P0 = new System.Drawing.PointF(-F_B1 / 2, 0);
                P1 = new System.Drawing.PointF(-F_B1 / 2, F_h1);
                F_Value = "h1";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.V, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, 2 * F_DimTextOffset, LayerEnum.Dimension.ToString());
                //下端筋芯
                P0 = new System.Drawing.PointF(-F_B1 / 2, -F_h2);
                P1 = new System.Drawing.PointF(-F_B1 / 2, 0);
                F_Value = "h2";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.V, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, 2 * F_DimTextOffset, LayerEnum.Dimension.ToString());
                //上端筋心
                P0 = new System.Drawing.PointF(F_B1 / 2, tY);
                P1 = new System.Drawing.PointF(F_B1 / 2, F_h1);
                F_Value = "ct";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H_I, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());
                //下端筋心
                P0 = new System.Drawing.PointF(F_B1 / 2, -F_h2);
                P1 = new System.Drawing.PointF(F_B1 / 2, bY);
                F_Value = "cb";
                dp.Dimensions.Add(P0, P1, F_Value,
                    SYRALIO.DimLayoutEnum.H_I, SYRALIO.DimTextLocationEnum.T,
                    F_DimLineOffset, F_DimTextOffset, LayerEnum.Dimension.ToString());


                // The table is filled only on first draw. Unlike DrawBetaIn, this footing type has
                // no B1 row.
                if (m_Table.Rows.Count == 0)
                {
                    // IsDouble is cleared before the twelve rows below are built.
                    m_Fg.IsDouble = false;
                    //F_b
                    DataRow dr = m_Table.NewRow();
                    dr["F_Item"] = "b";//data is stored in the first column
                    dr["F_Value"] = m_Fg.b.ToString();// data is stored in the second column

                    m_Table.Rows.Add(dr);
                    //F_h1
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "h1";
                    dr["F_Value"] = m_Fg.h1.ToString();

                    m_Table.Rows.Add(dr);
                    //F_h2
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "h2";
                    dr["F_Value"] = m_Fg.h2.ToString();

                    m_Table.Rows.Add(dr);
                    //F_h3
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "h3";
                    dr["F_Value"] = m_Fg.h3.ToString();

                    m_Table.Rows.Add(dr);
                    //F_B2
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "B2";
                    dr["F_Value"] = m_Fg.B2.ToString();

                    m_Table.Rows.Add(dr);
                    //F_t
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "t";
                    dr["F_Value"] = m_Fg.t.ToString();

                    m_Table.Rows.Add(dr);
                    //F_ct
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "ct(上端筋芯)";
                    dr["F_Value"] = m_Fg.ctString;

                    m_Table.Rows.Add(dr);
                    //F_cb
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "cb(下端筋芯)";
                    dr["F_Value"] = m_Fg.cbString;

                    m_Table.Rows.Add(dr);
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "主筋(上)";
                    dr["F_Value"] = m_Fg.UpperMainBar;

                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "主筋(下)";
                    dr["F_Value"] = m_Fg.LowerMainBar;

                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "腹筋";
                    // This routine fills the 腹筋 row from m_Fg.MidBar rather than leaving it empty.
                    dr["F_Value"] = m_Fg.MidBar;

                    m_Table.Rows.Add(dr);
                    dr = m_Table.NewRow();
                    dr["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                    dr["F_Value"] = m_Fg.Stirrup;

                    m_Table.Rows.Add(dr);
                    // SetInit and InitializeFlag run only after all twelve rows are in the table.
                    SetInit();
                    InitializeFlag();
                }
            }
            catch (System.Exception ex)
            {
                // The original message is kept with "(", the form's Name and ".DrawBetaLi)"
                // appended in a new ApplicationException.
                throw new System.ApplicationException(ex.Message + "(" + Name + ".DrawBetaLi)");
            }
        }
        #endregion
    }
}
