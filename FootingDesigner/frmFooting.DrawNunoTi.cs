/*
 * Draws a schematic of the selected foundation shape and holds the parameter rows that go with it.
 * AddHandler wires the form's control events. SetComboList fills cboShape according to the checked
 * radio button. Draw combines that radio choice with cboShape.Text, maps them to a
 * FootingShapeEnum through Footing.GetShape and calls one drawing routine, then ShowTable.
 * DrawNunoTi calls DrawBaseLine to reset dp and add the axes, then adds fixed outline, bar,
 * dimension and note objects, and fills the shared m_Table from m_Fg when the table is empty;
 * CreateTable must therefore run before it, because m_Table is used there without a null check.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;   // DashStyle
using System.Drawing.Text;        // TextRenderingHint
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using C1.Win.FlexGrid;
using SYRALIO;

namespace FootingDesigner
{
    public partial class frmFooting : System.Windows.Forms.Form
    {

        #region "AddHandler"
        /// <summary>
        /// Subscribes the form's handlers. C# events keep every subscription, so calling this more
        /// than once would run each handler once per subscription.
        /// </summary>
        private void AddHandler()
        {
            //=======================
            //以下は診断アドバイザ対応
            //( txtLocation, cboShape もあり )
            this.txtLocation.MouseEnter += Contorol_MouseEnter;
            // The same nine controls get Contorol_MouseEnter here and Control_MouseLeave below, so
            // each control with an enter handler also has a leave handler.
            this.txtCode.MouseEnter += Contorol_MouseEnter;
            this.rdoNuno.MouseEnter += Contorol_MouseEnter;
            this.rdoBeta.MouseEnter += Contorol_MouseEnter;
            this.rdoDokuritu.MouseEnter += Contorol_MouseEnter;
            this.chkIsCanti.MouseEnter += Contorol_MouseEnter;
            this.cboShape.MouseEnter += Contorol_MouseEnter;
            this.chkExcept.MouseEnter += Contorol_MouseEnter;
            this.btnUpdate.MouseEnter += Contorol_MouseEnter;

            this.txtLocation.MouseLeave += Control_MouseLeave;
            this.txtCode.MouseLeave += Control_MouseLeave;
            this.rdoNuno.MouseLeave += Control_MouseLeave;
            this.rdoBeta.MouseLeave += Control_MouseLeave;
            this.rdoDokuritu.MouseLeave += Control_MouseLeave;
            this.chkIsCanti.MouseLeave += Control_MouseLeave;
            this.cboShape.MouseLeave += Control_MouseLeave;
            this.chkExcept.MouseLeave += Control_MouseLeave;
            this.btnUpdate.MouseLeave += Control_MouseLeave;
            //=======================
            this.rdoNuno.CheckedChanged += rdo_CheckedChanged;
            this.rdoBeta.CheckedChanged += rdo_CheckedChanged;
            this.rdoDokuritu.CheckedChanged += rdo_CheckedChanged;
            this.cboShape.SelectedIndexChanged += cboShape_SelectedIndexChanged;
            this.txtCode.TextChanged += txtCode_TextChanged;
            this.chkIsCanti.CheckedChanged += chkIsCanti_CheckedChanged;

            this.chkExcept.CheckedChanged += chkExcept_CheckedChanged;

            this.btnUpdate.Click += btnUpdate_Click;
            // This hooks the form's own DoubleClick, not a child control's.
            this.DoubleClick += frmFooting_DoubleClick;
            this.fg.MouseMove += fg_MouseMove;
            this.fg.MouseLeave += fg_MouseLeave;
            this.fg.AfterEdit += fg_AfterEdit;
        }

        #endregion

        /// <summary>
        /// Builds a new three-column string table and replaces m_Table, dropping any earlier rows.
        /// An empty table is what makes DrawNunoTi take its row-seeding branch.
        /// </summary>
        private void CreateTable()
        {
            DataColumn dcvar = null;
            try
            {
                m_Table = new DataTable();

                // F_Item holds the row label and F_Value the value text. IsLowFooting and
                // DrawNunoTi both read and write by these exact column names.
                dcvar = new DataColumn("F_Item", typeof(String));
                m_Table.Columns.Add(dcvar);

                dcvar = new DataColumn("F_Value", typeof(String));
                m_Table.Columns.Add(dcvar);

                // F_Order is created here but no code shown gives it a value.
                dcvar = new DataColumn("F_Order", typeof(String));
                m_Table.Columns.Add(dcvar);

            }
            catch (System.Exception ex)
            {
                // Only the message text is carried over; the original exception is not attached as
                // the inner exception.
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (dcvar != null) dcvar.Dispose();
            }
        }
        /// <summary>
        /// Rebuilds the shape list from the radio state. Draw passes cboShape.Text to
        /// Footing.GetShape, so these strings must match the text that GetShape recognises.
        /// </summary>
        private void SetComboList()
        {
            cboShape.Items.Clear();
            // After Clear this leaves no selection, so cboShape.Text is empty until an item is
            // chosen. A selection change here can raise SelectedIndexChanged, which AddHandler
            // routes to cboShape_SelectedIndexChanged.
            cboShape.SelectedIndex = -1;

            // The 布基礎 choice gets six entries: three shapes and their ・ダブル variants.
            if (rdoNuno.Checked)
            {
                cboShape.Items.Add("逆Ｔ形");
                cboShape.Items.Add("Ｌ形");
                cboShape.Items.Add("矩形");

                cboShape.Items.Add("逆Ｔ形・ダブル");
                cboShape.Items.Add("Ｌ形・ダブル");
                cboShape.Items.Add("矩形・ダブル");
            }
            else if (rdoBeta.Checked)
            {
                // The べた基礎 choice gets fourteen entries: seven shapes followed by the same seven
                // with ・ダブル.
                cboShape.Items.Add("Ｌ形");
                cboShape.Items.Add("Ｉ形");
                cboShape.Items.Add("Ｉ形・段差有");
                cboShape.Items.Add("Ｌ形・立上り無し");
                cboShape.Items.Add("Ｉ形・立上り無し");
                cboShape.Items.Add("逆Ｌ形");
                cboShape.Items.Add("逆Ｉ形");

                cboShape.Items.Add("Ｌ形・ダブル");
                cboShape.Items.Add("Ｉ形・ダブル");
                cboShape.Items.Add("Ｉ形・段差有・ダブル");
                cboShape.Items.Add("Ｌ形・立上り無し・ダブル");
                cboShape.Items.Add("Ｉ形・立上り無し・ダブル");
                cboShape.Items.Add("逆Ｌ形・ダブル");
                cboShape.Items.Add("逆Ｉ形・ダブル");
            }
            else
            {
                // This branch runs whenever neither rdoNuno nor rdoBeta is checked, including the
                // case where no radio button is checked at all.
                cboShape.Items.Add("かご形");
            }
        }

        /// <summary>
        /// Returns true only when m_Table exists, has an 'h1' row, and that row's F_Value parses as
        /// a number below Footing.StandardHeight. For example, if StandardHeight were 300, the
        /// value "250" gives true, while "300", "" or "abc" give false.
        /// </summary>
        private Boolean IsLowFooting()
        {
            if (m_Table != null)
            {
                var selectStr = "F_Item = 'h1'";
                // CurrentRows leaves out deleted rows. If several rows match, only the first is
                // read.
                DataRow[] foundRows = m_Table.Select(selectStr, string.Empty, DataViewRowState.CurrentRows);

                if (foundRows.Length != 0)
                {
                    if (Information.IsNumeric(foundRows[0]["F_Value"]))
                    {
                        Single h1 = Convert.ToSingle(foundRows[0]["F_Value"]);
                        if (h1 < Footing.StandardHeight) return true;
                    }
                }
            }
            return false;
        }

        #region "Update"
        /// <summary>
        /// Works out the foundation kind from the radio buttons, resolves the shape, draws it and
        /// then shows the table. Any failure comes back as an ApplicationException tagged with this
        /// method.
        /// </summary>
        private void Draw()
        {
            try
            {
                var s = Footing.FootingType;

                // rdoBeta is tested first and rdoNuno second. Any other state, including no button
                // checked, is treated as 独立基礎.
                if (rdoBeta.Checked)
                {
                    s = "べた基礎";
                }
                else if (rdoNuno.Checked)
                {
                    s = "布基礎";
                }
                else
                {
                    s = "独立基礎";
                }

                // A shape value with no case below draws nothing, but ShowTable still runs.
                FootingShapeEnum shape = Footing.GetShape(s, cboShape.Text);

                switch (shape)
                {
                    case FootingShapeEnum.NunoTi:
                        {
                            DrawNunoTi();
                            break;
                        }
                    case FootingShapeEnum.NunoTiH:
                        {
                            DrawNunoTiH();
                            break;
                        }
                    case FootingShapeEnum.NunoL:
                        {
                            DrawNunoL();
                            break;
                        }
                    case FootingShapeEnum.NunoRect:
                        {
                            DrawNunoRect();
                            break;
                        }
                    case FootingShapeEnum.NunoTi_W:
                        {
                            DrawNunoTi_W();
                            break;
                        }
                    case FootingShapeEnum.NunoTiH_W:
                        {
                            DrawNunoTiH_W();
                            break;
                        }
                    case FootingShapeEnum.NunoL_W:
                        {
                            DrawNunoL_W();
                            break;
                        }
                    case FootingShapeEnum.NunoRect_W:
                        {
                            DrawNunoRect_W();
                            break;
                        }
                    case FootingShapeEnum.BetaL:
                        {
                            DrawBetaL();
                            break;
                        }
                    case FootingShapeEnum.BetaI:
                        {
                            DrawBetaI();
                            break;
                        }
                    case FootingShapeEnum.BetaId:
                        {
                            DrawBetaId();
                            break;
                        }
                    case FootingShapeEnum.BetaLn:
                        {
                            DrawBetaLn();
                            break;
                        }
                    case FootingShapeEnum.BetaIn:
                        {
                            DrawBetaIn();
                            break;
                        }
                    case FootingShapeEnum.BetaLi:
                        {
                            DrawBetaLi();
                            break;
                        }
                    case FootingShapeEnum.BetaIi:
                        {
                            DrawBetaIi();
                            break;
                        }
                    case FootingShapeEnum.BetaL_W:
                        {
                            DrawBetaL_W();
                            break;
                        }
                    case FootingShapeEnum.BetaI_W:
                        {
                            DrawBetaI_W();
                            break;
                        }
                    case FootingShapeEnum.BetaId_W:
                        {
                            DrawBetaId_W();
                            break;
                        }
                    case FootingShapeEnum.BetaLn_W:
                        {
                            DrawBetaLn_W();
                            break;
                        }
                    case FootingShapeEnum.BetaIn_W:
                        {
                            DrawBetaIn_W();
                            break;
                        }
                    case FootingShapeEnum.BetaLi_W:
                        {
                            DrawBetaLi_W();
                            break;
                        }
                    case FootingShapeEnum.BetaIi_W:
                        {
                            DrawBetaIi_W();
                            break;
                        }
                }

                // This runs after the drawing routine, so rows that DrawNunoTi seeds on first use
                // already exist when the table is shown.
                ShowTable();
            }
            catch (System.Exception ex)
            {
                // Tags nest when the failure comes from a drawing routine. For example, if Name is
                // frmFooting, the message reads "msg(frmFooting.DrawNunoTi)(frmFooting.Draw)".
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".Draw)");
            }
        }

        /// <summary>
        /// Resets dp, sets its margins, pitches and grid counts, then adds two dotted SkyBlue axis
        /// lines on the BaseLine layer and a GL label. Every drawing routine starts from this
        /// state.
        /// </summary>
        private void DrawBaseLine(Boolean isLeft)
        {
            try
            {
                dp.ClearAll(false);
                dp.GridLineVisible = false;

                dp.LeftMargin = dp.Width / 2;
                dp.BottomMargin = dp.Height / 2;

                dp.XPitch = 50f;
                dp.YPitch = 50f;
                dp.XGrid = 13;
                dp.YGrid = 13;

                // Both values are 13 × 50 = 650. The first line therefore runs from x = -650 to
                // 650 at y = 0, and the second from y = -650 to 650 at x = 0.
                var width = dp.XGrid * dp.XPitch;
                var height = dp.YGrid * dp.YPitch;

                PointF stPoint = new PointF(-width, 0f);
                PointF edPoint = new PointF(width, 0f);

                string name = string.Empty;
                Color color = Color.SkyBlue;
                Single width2 = 1f;
                DashStyle dashStyle = DashStyle.Dot;
                string layerName = LayerEnum.BaseLine.ToString();

                LineObject line = new LineObject(stPoint, edPoint, name, color, width2, dashStyle, layerName);
                // The axes go into dp.BaseLines rather than dp.Lines, where the footing outline is
                // added.
                dp.BaseLines.Add(line);

                stPoint = new PointF(0f, -height);
                edPoint = new PointF(0f, height);

                name = string.Empty;
                LineObject line2 = new LineObject(stPoint, edPoint, name, color, width2, dashStyle, layerName);
                dp.BaseLines.Add(line2);

                // GL記号
                var str = "▽GL";
                var font = new System.Drawing.Font("ＭＳ ゴシック", 8f);
                // The label is measured in pixels on a Graphics obtained from dp, which is
                // disposed straight after measuring.
                Graphics g = dp.CreateGraphics();
                SizeF textSize = g.MeasureString(str, font);
                g.Dispose();

                // The float size is truncated to whole pixels because ConvertToWcs is called here
                // with a Size.
                Size size = new Size((int)textSize.Width, (int)textSize.Height);
                textSize = dp.ConvertToWcs(size);

                // Pixel (0, dp.Height / 2) is converted to world coordinates, and the label is
                // shifted in y by the converted text height.
                PointF wcsPoint = dp.ConvertToWcs(new Point(0, dp.Height / 2));
                dp.Strings.Add(str, new PointF(wcsPoint.X, wcsPoint.Y + textSize.Height), 0f); // 回転なし

            }
            catch (System.Exception ex)
            {
                // Unlike Draw and DrawNunoTi, this rethrow adds no method tag to the message.
                throw new System.ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Draws a fixed inverted-T section whose sizes are constants and do not come from table
        /// values. It then adds bar markers, stirrups, distribution-bar cut marks, dimensions and a
        /// note, and seeds m_Table on first use.
        /// </summary>
        private void DrawNunoTi()
        {
            try
            {
                DrawBaseLine(false);

                // 基礎の描画
                Color clr = Color.DimGray;
                Single width = 2f;
                DashStyle dashStyle = DashStyle.Solid;
                string layerName = LayerEnum.Outline.ToString();

                // With these constants the stem is 150 wide and runs from y = 400 down to
                // upperHeight - footWidth = -150. The slab is 550 wide and 150 thick, from y =
                // -150 down to y = -300.
                Single upperWidth = 150f;
                Single sideWidth = 550f;
                Single upperHeight = 150f;

                Single footHeight = 400f;
                Single footWidth = 300f;

                // bx:配力筋芯〜外端距離
                Single bx = 50;

                // ct:上端筋芯
                Single ct = 50f;

                // cb:下端筋芯
                Single cb = 70f;

                // 主筋y座標
                Single yUpperMain = footHeight - ct - 25f;
                // yUpperMain = 400 - 50 - 25 = 325 and yLowerMain = -300 + 70 + 25 = -205, so yMid
                // below is (325 - 205) / 2 = 60.
                Single yLowerMain = -footWidth + cb + 25f;

                // あばら筋y座標
                Single yMid = (yUpperMain + yLowerMain) / 2;

                /// LineのStartとEndのポイント
                PointF stPoint = new PointF(-upperWidth / 2, footHeight);
                PointF edPoint = new PointF(upperWidth / 2, footHeight);

                string name = string.Empty;
                // Top edge of the stem, from x = -75 to 75 at y = 400.
                dp.Lines.Add(stPoint, edPoint, name, clr, width, dashStyle, layerName);

                stPoint = new PointF(-upperWidth / 2, footHeight);
                // Left stem side, down to where the slab top begins at y = -150.
                edPoint = new PointF(-upperWidth / 2, upperHeight - footWidth);

                name = string.Empty;
                dp.Lines.Add(stPoint, edPoint, name, clr, width, dashStyle, layerName);

                stPoint = new PointF(upperWidth / 2, footHeight);
                edPoint = new PointF(upperWidth / 2, upperHeight - footWidth);

                name = string.Empty;
                dp.Lines.Add(stPoint, edPoint, name, clr, width, dashStyle, layerName);

                stPoint = new PointF(-upperWidth / 2, upperHeight - footWidth);
                // Slab top stepping out from the stem, x = -75 to -275 at y = -150; the next line
                // does the same on the right.
                edPoint = new PointF(-sideWidth / 2, upperHeight - footWidth);

                name = string.Empty;
                dp.Lines.Add(stPoint, edPoint, name, clr, width, dashStyle, layerName);

                stPoint = new PointF(upperWidth / 2, upperHeight - footWidth);
                edPoint = new PointF(sideWidth / 2, upperHeight - footWidth);

                name = string.Empty;
                dp.Lines.Add(stPoint, edPoint, name, clr, width, dashStyle, layerName);

                stPoint = new PointF(-sideWidth / 2, upperHeight - footWidth);
                // Slab end from y = -150 to -300 at x = -275; the following line mirrors it at x =
                // 275.
                edPoint = new PointF(-sideWidth / 2, -footWidth);

                name = string.Empty;
                dp.Lines.Add(stPoint, edPoint, name, clr, width, dashStyle, layerName);

                stPoint = new PointF(sideWidth / 2, upperHeight - footWidth);
                edPoint = new PointF(sideWidth / 2, -footWidth);

                name = string.Empty;
                dp.Lines.Add(stPoint, edPoint, name, clr, width, dashStyle, layerName);

                stPoint = new PointF(-sideWidth / 2, -footWidth);
                // Bottom edge from x = -275 to 275 at y = -300.
                edPoint = new PointF(sideWidth / 2, -footWidth);

                name = string.Empty;
                dp.Lines.Add(stPoint, edPoint, name, clr, width, dashStyle, layerName);

                // 主筋及びあばら筋
                PointF point = new PointF(0, yUpperMain);
                // Every bar marker and stirrup line below keeps layerName set to UpperMainBar,
                // including the lower bar and the black markers, because the layer is never
                // changed.
                PointShapeEnum pointShape = PointShapeEnum.Cross;
                SizeF size = new System.Drawing.SizeF(16, 16);
                clr = Color.Red;
                width = 2f;
                dashStyle = DashStyle.Solid;
                layerName = LayerEnum.UpperMainBar.ToString();

                // 上端主筋
                dp.Points.Add(point, string.Empty, pointShape, size, clr, width, dashStyle, layerName); // 名前無し

                // 下端主筋
                point = new PointF(0, yLowerMain);
                dp.Points.Add(point, string.Empty, pointShape, size, clr, width, dashStyle, layerName); // 名前無し

                // あばら筋
                clr = Color.Black;
                // Black 16 × 16 crosses are placed at (0, 60) and at (±190, -205), where 190 = 550
                // / 2 - 70 - 15.
                point = new PointF(0, yMid);
                dp.Points.Add(point, string.Empty, pointShape, size, clr, width, dashStyle, layerName); // 名前無し

                point = new PointF(-sideWidth / 2 + cb + 15, yLowerMain);
                dp.Points.Add(point, string.Empty, pointShape, size, clr, width, dashStyle, layerName); // 名前無し

                point = new PointF(sideWidth / 2 - cb - 15, yLowerMain);
                dp.Points.Add(point, string.Empty, pointShape, size, clr, width, dashStyle, layerName); // 名前無し

                // 継ぎ足しｽﾀｰﾗｯﾌﾟ
                clr = Color.Blue;
                width = 4f;
                dashStyle = DashStyle.Solid;
                // With a hook, the stirrup is an upper half-circle of radius 15 centred at (0,
                // 330), a short right leg at x = 15 from 330 to 300, a left leg at x = -15 from
                // 335 down to -212, a lower half-circle centred at (0, -210), and a right leg from
                // -212 up to -180.
                if (Footing.HasStirrupHook)
                {
                    point = new PointF(0, footHeight - ct - 20f);
                    dp.Arcs.Add(point, 15, 0, 180, string.Empty, clr, width, dashStyle, layerName);

                    stPoint = new PointF(15f, footHeight - ct - 20f);
                    edPoint = new PointF(15f, footHeight - ct - 50f);
                    dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);

                    stPoint = new PointF(-15f, footHeight - ct - 15f);
                    edPoint = new PointF(-15f, -footWidth + cb + 18f);
                    dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);

                    point = new PointF(0, -footWidth + cb + 20f);
                    dp.Arcs.Add(point, 15, 180, 0, string.Empty, clr, width, dashStyle, layerName);

                    stPoint = new PointF(15f, -footWidth + cb + 18f);
                    edPoint = new PointF(15f, -footWidth + cb + 50f);
                    dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);
                }
                else
                {
                    // Without a hook, the stirrup is one straight line at x = -15 from y = 350
                    // down to -230.
                    stPoint = new PointF(-15f, footHeight - ct);
                    edPoint = new PointF(-15f, -footWidth + cb);
                    dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);
                }

                // ベース筋
                stPoint = new PointF(-sideWidth / 2 + cb, -footWidth + cb + 5f);
                edPoint = new PointF(sideWidth / 2 - cb, -footWidth + cb + 5f);
                dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);

                // 配力筋切断位置
                clr = Color.Chocolate;
                width = 2f;

                // Left cut line at y = 0, from x = -375 to the stem face at -75.
                stPoint = new PointF(-sideWidth / 2 - 100, 0);
                edPoint = new PointF(-upperWidth / 2, 0);
                dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);

                width = 1f;
                // The first tick runs from (-375, -50) to (-325, 0). The loop adds five copies,
                // each shifted 30 to the right, giving six ticks; the last runs from (-225, -50)
                // to (-175, 0).
                stPoint = new PointF(-sideWidth / 2 - 100, -50f);
                edPoint = new PointF(-sideWidth / 2 - 50, 0f);
                dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);
                for (int i = 0; i < 5; i++)
                {
                    stPoint = new PointF(stPoint.X + 30, stPoint.Y);
                    edPoint = new PointF(edPoint.X + 30, edPoint.Y);
                    dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);
                }

                width = 2f;

                // Right cut line at y = bx = 50, from the stem face at x = 75 out to 375.
                stPoint = new PointF(upperWidth / 2, bx);
                edPoint = new PointF(sideWidth / 2 + 100, bx);
                dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);

                width = 1f;
                // The first tick runs from (325, 0) to (375, 50). The loop adds five copies, each
                // shifted 30 to the left; the last runs from (175, 0) to (225, 50).
                stPoint = new PointF(sideWidth / 2 + 50, bx - 50);
                edPoint = new PointF(sideWidth / 2 + 100, bx);
                dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);
                for (int i = 0; i < 5; i++)
                {
                    stPoint = new PointF(stPoint.X - 30, stPoint.Y);
                    edPoint = new PointF(edPoint.X - 30, edPoint.Y);
                    dp.Lines.Add(stPoint, edPoint, string.Empty, clr, width, dashStyle, layerName);
                }

                // 寸法線
                Single txtlen = 50f;
                // The arrow length passed is 75. The h1 and h2 dimensions pass double that, 150.
                Single arrowLen = 1.5f * txtlen;

                // These style settings are assigned before any dimension is added, so each Add
                // below is made with green text, 9-point text and 15 × 15 arrows.
                dp.Dimensions.StartShape = LineEndShapeEnum.Arrow;
                dp.Dimensions.EndShape = LineEndShapeEnum.Arrow;
                dp.Dimensions.StartSize = new SizeF(15f, 15f);
                dp.Dimensions.EndSize = new SizeF(15f, 15f);
                dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9f);
                dp.Dimensions.Color = Color.Green;

                // ｂ
                stPoint = new PointF(-upperWidth / 2, footHeight);
                edPoint = new PointF(upperWidth / 2, footHeight);

                var text = "b";
                // b spans the stem top, from -75 to 75 at y = 400, with its text above.
                dp.Dimensions.Add(stPoint, edPoint, text, DimLayoutEnum.Above, DimTextLocationEnum.Center, txtlen, arrowLen, LayerEnum.Dimension.ToString());

                // Ｂ
                stPoint = new PointF(-sideWidth / 2, -footWidth);
                edPoint = new PointF(sideWidth / 2, -footWidth);

                text = "B";
                // B spans the full slab bottom, from -275 to 275 at y = -300, with its text below.
                dp.Dimensions.Add(stPoint, edPoint, text, DimLayoutEnum.Below, DimTextLocationEnum.Center, txtlen, arrowLen, LayerEnum.Dimension.ToString());

                // ｔ
                stPoint = new PointF(-sideWidth / 2, -footWidth);
                edPoint = new PointF(-sideWidth / 2, upperHeight - footWidth);

                text = "t";
                // t spans the slab thickness on the left face, from y = -300 to -150.
                dp.Dimensions.Add(stPoint, edPoint, text, DimLayoutEnum.Left, DimTextLocationEnum.Center, txtlen, arrowLen, LayerEnum.Dimension.ToString());

                // h1
                stPoint = new PointF(-sideWidth / 2, 0);
                edPoint = new PointF(-sideWidth / 2, footHeight);

                text = "h1";
                // h1 runs from the GL axis at y = 0 up to the stem top at 400.
                dp.Dimensions.Add(stPoint, edPoint, text, DimLayoutEnum.Left, DimTextLocationEnum.Center, txtlen, arrowLen * 2, LayerEnum.Dimension.ToString());

                // h2
                stPoint = new PointF(-sideWidth / 2, -footWidth);
                edPoint = new PointF(-sideWidth / 2, 0);

                text = "h2";
                // h2 runs from the slab bottom at -300 up to the GL axis at 0.
                dp.Dimensions.Add(stPoint, edPoint, text, DimLayoutEnum.Left, DimTextLocationEnum.Center, txtlen, arrowLen * 2, LayerEnum.Dimension.ToString());

                // 配力筋間隔
                stPoint = new PointF(sideWidth / 2, 0);
                edPoint = new PointF(sideWidth / 2, bx);

                text = "ΔS";

                // ΔS spans y = 0 to bx = 50, the offset between the two cut lines. Its text is
                // placed with the Leading location instead of Center.
                dp.Dimensions.Add(stPoint, edPoint, text, DimLayoutEnum.Right, DimTextLocationEnum.Leading, txtlen, arrowLen, LayerEnum.Dimension.ToString());

                // ct
                stPoint = new PointF(sideWidth / 2, yUpperMain);
                edPoint = new PointF(sideWidth / 2, footHeight);

                text = "ct";
                // The ct dimension spans y = 325 to 400, which is 75 units, because yUpperMain
                // includes the extra 25 on top of ct.
                dp.Dimensions.Add(stPoint, edPoint, text, DimLayoutEnum.Right, DimTextLocationEnum.Center, txtlen, arrowLen, LayerEnum.Dimension.ToString());

                // cb
                stPoint = new PointF(sideWidth / 2, -footWidth);
                edPoint = new PointF(sideWidth / 2, yLowerMain);

                text = "cb";
                // The cb dimension spans y = -300 to -205, which is 95 units, for the same reason.
                dp.Dimensions.Add(stPoint, edPoint, text, DimLayoutEnum.Right, DimTextLocationEnum.Center, txtlen, arrowLen, LayerEnum.Dimension.ToString());

                // cl
                stPoint = new PointF(0, -footWidth);
                edPoint = new PointF(0, -footWidth + cb + 5);

                text = "cl";
                // The cl dimension runs from the bottom at -300 to the base bar at -225.
                dp.Dimensions.Add(stPoint, edPoint, text, DimLayoutEnum.Left, DimTextLocationEnum.Center, txtlen, arrowLen, LayerEnum.Dimension.ToString());

                // 注釈="※Bは可変ﾊﾟﾗﾒｰﾀとする。"
                text = "※Bは可変ﾊﾟﾗﾒｰﾀとする。";
                // The note is measured and converted in the same way as the GL label, then placed
                // at pixel (0, dp.Height) with a y offset of 1.5 text heights.
                var font = new System.Drawing.Font("ＭＳ ゴシック", 8f);
                Graphics g = dp.CreateGraphics();
                SizeF textSize = g.MeasureString(text, font);
                g.Dispose();

                Size size2 = new Size((int)textSize.Width, (int)textSize.Height);
                textSize = dp.ConvertToWcs(size2);

                PointF wcsPoint = dp.ConvertToWcs(new Point(0, dp.Height));
                dp.Strings.Add(text, new PointF(wcsPoint.X, wcsPoint.Y + 1.5f * textSize.Height), 0f); // 回転なし

                // Grid更新
                if (m_Table.Rows.Count == 0)
                {
                    // Rows are seeded only when the table is empty, so redrawing leaves the
                    // existing values in place. IsDouble is set to false only in this seeding
                    // branch.
                    m_Fg.IsDouble = false;

                    // Rows are added in a fixed order; F_Order is not set.
                    DataRow dr = m_Table.NewRow();
                    dr["F_Item"] = "b";
                    dr["F_Value"] = m_Fg.b.ToString();
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    // IsLowFooting finds this row by the exact label 'h1'.
                    dr["F_Item"] = "h1";
                    dr["F_Value"] = m_Fg.h1.ToString();
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "h2";
                    dr["F_Value"] = m_Fg.h2.ToString();
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "B(初期値)";
                    dr["F_Value"] = m_Fg.BStart.ToString();
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "Bの増分";
                    dr["F_Value"] = m_Fg.BIncrement.ToString();
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "B";
                    dr["F_Value"] = string.Empty;
                    // The B row starts with an empty value, while the start value and increment
                    // for B have rows of their own.
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "t";
                    dr["F_Value"] = m_Fg.t.ToString();
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "ΔS";
                    dr["F_Value"] = m_Fg.DeltaS.ToString();
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "ct(上端筋芯)";
                    // ct and cb take m_Fg's ctString and cbString text directly, while most
                    // numeric rows use ToString.
                    dr["F_Value"] = m_Fg.ctString;
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "cb(下端筋芯)";
                    dr["F_Value"] = m_Fg.cbString;
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "cl(ﾍﾞｰｽ筋芯)";
                    dr["F_Value"] = m_Fg.cl.ToString();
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
                    dr["F_Value"] = m_Fg.MidBar;
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                    dr["F_Value"] = m_Fg.Stirrup;
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "ﾍﾞｰｽ筋";
                    dr["F_Value"] = m_Fg.BaseBar;
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Item"] = "配力筋";
                    dr["F_Value"] = m_Fg.TransmitBar;
                    m_Table.Rows.Add(dr);

                    // SetInit and InitializeFlag run only after all seventeen rows exist, and only
                    // on this first fill.
                    SetInit();
                    InitializeFlag(); // 初期化
                }

            }
            catch (Exception ex)
            {
                // The form name and method are appended so that Draw's own tag follows this one in
                // the final message.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawNunoTi)");
            }
        }
        #endregion

    }
}
