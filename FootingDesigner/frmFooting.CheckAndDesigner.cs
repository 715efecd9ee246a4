/*
 * Checks the footing editor's inputs and builds its controls. Check first clears the previous
 * error markers. It then tests the foundation-type radio buttons and the shape combo box, and
 * walks the parameter rows of m_Table one by one, checking F_Value by the rule for each F_Item and
 * setting an error on any failing row. While it walks, it keeps h1, h2, h3, t and two rebar
 * strings, which feed cross-row checks on the whole section at the end. Dispose releases the
 * designer's component container. InitializeComponent creates and places every control, then wires
 * the Load and FormClosed handlers.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;
using Microsoft.VisualBasic;

namespace FootingDesigner
{
    public partial class frmFooting : Form
    {
        #region メソッド

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            // flag starts true and is only ever set to false. No check returns early, so one call
            // marks every failing field at once instead of stopping at the first.
            bool flag = true;

            Fd.ClearErrIcon(err, this);
            Fd.ClearGridErr(m_Table);

            //配筋チェック用
            string[] lisrekin = new[] { "D10", "D13", "D16", "D19", "D22", "D25" };

            // lisrekin is matched by exact string, so "d13" or "D 13" is refused. If FootingType
            // is 布基礎, the べた radio is refused; for any other value only the 布 radio is refused.
            if (Footing.FootingType == "布基礎")
            {
                if (rdoBeta.Checked)
                {
                    flag = false;
                    err.SetError(rdoBeta, "物件情報で選択した基礎種別と異なります。");
                }
            }
            else
            {
                if (rdoNuno.Checked)
                {
                    flag = false;
                    err.SetError(rdoNuno, "物件情報で選択した基礎種別と異なります。");
                }
            }

            // SelectedIndex is -1 when no shape is chosen. Because the combo is a DropDownList,
            // typed text can't stand in for a choice.
            if (cboShape.SelectedIndex == -1)
            {
                flag = false;
                err.SetError(cboShape, "選択して下さい。");
            }

            //以下はグリッド入力チェック

            //（'16/11/17②）独立とべたで違うチェック入れるためここに定義しておく
            float LevelTop = 0;
            // These stay 0 when their row is missing or not numeric, so the closing h1+h2=t+h3
            // test then runs with zeros. LevelTop receives the h1 value.
            float H2 = 0;
            float H3 = 0;
            float T = 0;

            //（'16/11/17②）基礎筋のチェック(Nuno)
            //主筋と配筋用
            string rebarmain = string.Empty;
            // These hold the raw text of the ｽﾀｰﾗｯﾌﾟ and ﾍﾞｰｽ筋 rows for the L-shape comparison
            // after the loop; both stay empty if those rows are absent.
            string sarrebar = string.Empty;

            for (int i = 0; i < m_Table.Rows.Count; i++)
            {
                DataRow row = m_Table.Rows[i];

                // Rows are recognised by their F_Item text alone, and an item not named in the
                // switch is not checked. A DBNull value becomes an empty string here, which
                // IsNumeric rejects.
                string item = row["F_Item"].ToString();
                string valu = row["F_Value"].ToString();

                switch(item)
                {
                    // These three only need to be numeric, so negative values pass. Only h1 is
                    // kept for the later sum check.
                    case "天端ﾚﾍﾞﾙ(GL+)":
                    case "h1":
                    case "ΔS":
                        if (!Information.IsNumeric(valu))
                        {
                            flag = false;
                            row.SetColumnError("F_Value", "数値を入力して下さい。");
                        }

                        //（'16/11/17②）チェック用
                        if (item == "h1")
                        {
                            if (Information.IsNumeric(valu))
                                LevelTop = System.Convert.ToSingle(valu);
                        }

                        break;

                    // Zero passes here; a negative number or non-numeric text gets the same
                    // message.
                    case "h3":
                    case "B1":
                    case "B2":
                    case "ｽﾀｰﾗｯﾌﾟ部材長":
                        if (Information.IsNumeric(valu))
                        {
                            if (System.Convert.ToSingle(valu) < 0)
                            {
                                flag = false;
                                row.SetColumnError("F_Value", "0以上の数値を入力して下さい。");
                            }
                        }
                        else
                        {
                            flag = false;
                            row.SetColumnError("F_Value", "0以上の数値を入力して下さい。");
                        }

                        //（'16/11/17②）チェック用
                        if (item == "h3")
                        {
                            if (Information.IsNumeric(valu))
                                H3 = System.Convert.ToSingle(valu);
                        }

                        break;

                    //bw、b、bo(アジャスターの大きさ)のチェックは一緒に行う(bo追加に伴いbw以下参照可能にした）
                    case "bw":
                    case "b":
                    case "bo":
                    case "h2":
                    case "B(初期値)":
                    case "Bu(初期値)":
                    case "Bの増分":
                    case "Buの増分":
                    case "Bs":
                    case "t":

                        // These must be strictly positive: "0" gives 0 <= 0 and is refused, while
                        // "0.5" passes.
                        if (Information.IsNumeric(valu))
                        {
                            if (System.Convert.ToSingle(valu) <= 0)
                            {
                                flag = false;
                                row.SetColumnError("F_Value", "0より大きい数値を入力して下さい。");
                            }
                        }
                        else
                        {
                            flag = false;
                            row.SetColumnError("F_Value", "0より大きい数値を入力して下さい。");
                        }

                        //（'16/11/17②）チェック用
                        switch (item)
                        {
                            case "h2":
                                if (Information.IsNumeric(valu))
                                    H2 = System.Convert.ToSingle(valu);

                                break;

                            case "t":
                                if (Information.IsNumeric(valu))
                                    T = System.Convert.ToSingle(valu);

                                break;
                        }

                        break;

                    case "kt(かぶり)":

                        //鉄筋(かぶり)
                        if (Information.IsNumeric(valu))
                        {
                            // Top cover must be at least 40, so "35" is refused and "40" passes.
                            if (System.Convert.ToSingle(valu) < 40)
                            {
                                flag = false;
                                row.SetColumnError("F_Value", "40以上の数値を入力して下さい。");
                            }
                        }
                        else
                        {
                            flag = false;
                            row.SetColumnError("F_Value", "40以上の数値を入力して下さい。");
                        }

                        break;

                    case "kb(かぶり)":
                    case "kl(かぶり)":

                        // Bottom and side covers share the stricter minimum of 60.
                        if (Information.IsNumeric(valu))
                        {
                            if (System.Convert.ToSingle(valu) < 60)
                            {
                                flag = false;
                                row.SetColumnError("F_Value", "60以上の数値を入力して下さい。");
                            }
                        }
                        else
                        {
                            flag = false;
                            row.SetColumnError("F_Value", "60以上の数値を入力して下さい。");
                        }

                        break;

                    case "主筋(上)":
                    case "主筋(下)":

                        //主筋等は配筋方法のチェック　n-Dxxの配筋のみ対応、継ぎ手には対応しない
                        if (valu != string.Empty)
                        {
                            // A value may list several groups separated by commas. For example,
                            // "2-D13,2-D16" splits into "2-D13" and "2-D16", and each then splits
                            // on '-' into a count and a bar size. An empty value passes. A
                            // trailing comma leaves an empty group, which is refused.
                            string[] kinarray = valu.Split(new[] { ',' });

                            for (int j = 0; j < kinarray.Length; j++)
                            {
                                //配筋（例：2-D13）での配筋入力で継ぎ手は入力しないため
                                string[] hai = (kinarray[j]).Split(new[] { '-' });

                                if (hai.Length == 2)
                                {
                                    // The count must be a positive integer with no leading zero,
                                    // so "0-D13", "02-D13" and " 2-D13" all fail.
                                    Match matnum = Regex.Match(hai[0], @"^[1-9][0-9]*$");

                                    if (!matnum.Success
                                        || !lisrekin.Contains(hai[1])
                                        )
                                    {
                                        flag = false;
                                        row.SetColumnError("F_Value", "n-Dxxの形式で入力して下さい。");
                                    }
                                }
                                else
                                {
                                    flag = false;
                                    row.SetColumnError("F_Value", "n-Dxxの形式で入力して下さい。");
                                }
                            }
                        }

                        break;

                    case "腹筋":

                        //腹筋のチェック
                        if (valu != string.Empty)
                        {
                            // There is no comma splitting here, so exactly one count-and-size pair
                            // or a single part is accepted. Only the two-part form is compared
                            // with the size list.
                            string[] fukuarray = valu.Split(new[] { '-' });

                            //続けて入力したら×だよ
                            if (fukuarray.Length == 2)
                            {
                                Match matnum2 = Regex.Match(fukuarray[0], @"^[1-9][0-9]*$");

                                if (!matnum2.Success
                                    || !lisrekin.Contains(fukuarray[1])
                                    )
                                {
                                    flag = false;
                                    row.SetColumnError("F_Value", "n-Dxxの形式で入力して下さい。");
                                }
                            }
                            // A bar without a count ("D10", the default) is one bar; several bars
                            // in a row are refused.
                            else if (fukuarray.Length > 2)
                            {
                                flag = false;
                                row.SetColumnError("F_Value", "n-Dxxの形式で入力して下さい。");
                            }
                        }

                        break;

                    case "配力筋":

                        // This is checked only while the 布 radio is on. Unlike 腹筋, an empty value
                        // is an error here. Only a value with exactly one hyphen is compared with
                        // the pattern.
                        if (rdoNuno.Checked)
                        {
                            if (valu != string.Empty)
                            {
                                string[] haiarray = valu.Split(new[] { '-' });

                                if (haiarray.Length == 2)
                                {
                                    Match matnum3 = Regex.Match(haiarray[0], @"^[1-9][0-9]*$");

                                    if (!matnum3.Success
                                        || !lisrekin.Contains(haiarray[1])
                                        )
                                    {
                                        flag = false;
                                        row.SetColumnError("F_Value", "n-Dxxの形式で入力して下さい。");
                                    }
                                }
                            }
                            else
                            {
                                flag = false;
                                row.SetColumnError("F_Value", "n-Dxxの形式で入力して下さい。");
                            }
                        }

                        break;

                    case "ｽﾀｰﾗｯﾌﾟ":
                        //隔て鉄筋（上の配筋）
                        if (valu != string.Empty)
                        {
                            // Only the text before the first '@' is checked as a bar size:
                            // "D13@200" checks "D13", and "D13" with no '@' is checked whole. The
                            // pitch after '@' is not examined.
                            string kaku = valu;
                            int pos = kaku.IndexOf("@");
                            if (pos != -1) kaku = valu.Substring(0, pos);

                            if (!lisrekin.Contains(kaku))
                            {
                                flag = false;
                                row.SetColumnError("F_Value", "D10, D13, D16, D19, D22, D25のいずれかを入力して下さい。");
                            }

                            // The text is kept even when its size failed, so the L-shape
                            // comparison still runs on it.
                            sarrebar = valu;
                        }
                        else
                        {
                            flag = false;
                            row.SetColumnError("F_Value", "D10, D13, D16, D19, D22, D25のいずれかを入力して下さい。");
                        }

                        break;

                    case "ﾍﾞｰｽ筋":

                        // This applies only to the 布 radio and uses the same size rule as ｽﾀｰﾗｯﾌﾟ.
                        // Its text becomes rebarmain.
                        if (rdoNuno.Checked)
                        {
                            if (valu != string.Empty)
                            {
                                string kaku = valu;
                                int pos = kaku.IndexOf("@");
                                if (pos != -1) kaku = valu.Substring(0, pos);

                                if (!lisrekin.Contains(kaku))
                                {
                                    flag = false;
                                    row.SetColumnError("F_Value", "D10, D13, D16, D19, D22, D25のいずれかを入力して下さい。");
                                }

                                rebarmain = valu;
                            }
                            else
                            {
                                flag = false;
                                row.SetColumnError("F_Value", "D10, D13, D16, D19, D22, D25のいずれかを入力して下さい。");
                            }
                        }

                        break;
                }
            }

            //'16/11/17②
            if (cboShape.Text == "Ｌ形・立上り無し" || cboShape.Text == "Ｉ形・立上り無し")
            {
                //left          right
                //h3-----------t(g1)
                //h1--------------
                //h2--------------

                //h3=g1 or h3=t or g1=tではだめだろうけど、そこはパターンチェックはやらないでおく。

                if (LevelTop + H2 != T + H3 )
                {
                    // The float sums must be exactly equal. For example, h1=50, h2=150, t=150,
                    // h3=50 gives 200=200 and passes. The error goes on lblParameter because no
                    // single row is at fault.
                    flag = false;
                    err.SetError(lblParameter, "h1+h2=t+h3となるよう入力して下さい。");
                }
            }

            if (rdoNuno.Checked && cboShape.Text == "Ｌ形")
            {
                // The two strings must match character for character, so "D13@200" and "D13@ 200"
                // count as different.
                if (sarrebar != rebarmain)
                {
                    flag = false;
                    err.SetError(lblParameter, "ｽﾀｰﾗｯﾌﾟとﾍﾞｰｽ筋を合わせて下さい。");
                }
            }

            // When false, the markers set above stay visible until the next call clears them.
            return flag;
        }
        #endregion

        #region 破棄処理

            protected override void Dispose(bool disposing)
            {
                // components holds the ErrorProvider created in InitializeComponent, so disposing
                // it releases err too. It is skipped when called from a finalizer (disposing
                // false).
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #endregion

            #region コンポーネント デザイナ生成コード

            /// <summary>
            /// BeginInit and SuspendLayout come before the property settings, and EndInit and
            /// ResumeLayout after, so layout runs once over the finished values. rdoNuno starts
            /// checked. rdoDokuritu and chkIsCanti are created but hidden. The drawing panel's
            /// image origin and the form icon come from the form's resource file.
            /// </summary>
            private void InitializeComponent()
            {
                components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFooting));
                sts = new System.Windows.Forms.StatusStrip();
                sl = new System.Windows.Forms.ToolStripStatusLabel();
                txtLocation = new System.Windows.Forms.TextBox();
                lblLocation = new System.Windows.Forms.Label();
                lblPrompt = new System.Windows.Forms.Label();
                fg = new SYRALIO.FlexGridEx();
                dp = new SYRALIO.DrawingPanel();
                lblParameter = new System.Windows.Forms.Label();
                lblType = new System.Windows.Forms.Label();
                rdoNuno = new System.Windows.Forms.RadioButton();
                rdoBeta = new System.Windows.Forms.RadioButton();
                txtCode = new System.Windows.Forms.TextBox();
                lblCode = new System.Windows.Forms.Label();
                lblShape = new System.Windows.Forms.Label();
                cboShape = new System.Windows.Forms.ComboBox();
                btnUpdate = new System.Windows.Forms.Button();
                chkExcept = new System.Windows.Forms.CheckBox();
                rdoDokuritu = new System.Windows.Forms.RadioButton();
                chkIsCanti = new System.Windows.Forms.CheckBox();
                err = new System.Windows.Forms.ErrorProvider(components);
                sts.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)fg).BeginInit();
                ((System.ComponentModel.ISupportInitialize)dp).BeginInit();
                ((System.ComponentModel.ISupportInitialize)err).BeginInit();
                SuspendLayout();
                // 
                // sts
                // 
                sts.BackColor = System.Drawing.Color.OldLace;
                sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { sl });
                sts.Location = new System.Drawing.Point(0, 509);
                sts.Name = "sts";
                sts.Size = new System.Drawing.Size(514, 22);
                sts.SizingGrip = false;
                sts.TabIndex = 17;
                // 
                // sl
                // 
                sl.Name = "sl";
                sl.Size = new System.Drawing.Size(0, 17);
                sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // txtLocation
                // 
                txtLocation.ImeMode = System.Windows.Forms.ImeMode.Off;
                txtLocation.Location = new System.Drawing.Point(85, 35);
                txtLocation.Name = "txtLocation";
                txtLocation.ReadOnly = true;
                txtLocation.Size = new System.Drawing.Size(200, 19);
                txtLocation.TabIndex = 0;
                // 
                // lblLocation
                // 
                lblLocation.Location = new System.Drawing.Point(10, 35);
                lblLocation.Name = "lblLocation";
                lblLocation.Size = new System.Drawing.Size(75, 20);
                lblLocation.TabIndex = 12;
                lblLocation.Text = "配置(長さ):";
                lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // lblPrompt
                // 
                lblPrompt.AutoSize = true;
                lblPrompt.Location = new System.Drawing.Point(10, 10);
                lblPrompt.Name = "lblPrompt";
                lblPrompt.Size = new System.Drawing.Size(173, 12);
                lblPrompt.TabIndex = 11;
                lblPrompt.Text = "基礎梁断面を編集して下さい。";
                // 
                // fg
                // 
                fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
                fg.Location = new System.Drawing.Point(310, 115);
                fg.Name = "fg";
                fg.Size = new System.Drawing.Size(200, 350);
                fg.TabIndex = 7;
                fg.UseCompatibleTextRendering = true;
                // 
                // dp
                // 
                dp.AddGridLine = true;
                dp.AllowMove = false;
                dp.AllowObjectMove = false;
                dp.AllowResize = false;
                dp.AreaZoom = false;
                dp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                dp.BottomMargin = 140;
                dp.CheckApplicationName = false;
                dp.DashDotDotPattern = null;
                dp.DashDotPattern = null;
                dp.DashPattern = null;
                dp.DeformLine = 0F;
                dp.DeformLineLayers = null;
                dp.DeformPoint = 0F;
                dp.DeformPointLayers = null;
                dp.DotPattern = null;
                dp.DrawingMode = SYRALIO.DrawingModeEnum.Paper;
                dp.DrawingRatio = 0F;
                dp.DrawingScale = 0F;
                dp.GridLineColor = System.Drawing.Color.White;
                dp.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                dp.GridLineVisible = false;
                dp.GridLineWidth = 1F;
                dp.GridShadowColor = System.Drawing.Color.DarkGray;
                dp.HighSpeedSnap = true;
                dp.ImageData = null;
                dp.ImageDensity = 1F;
                dp.ImageOrigin = (System.Drawing.PointF)resources.GetObject("dp.ImageOrigin");
                dp.ImageSize = new System.Drawing.Size(0, 0);
                dp.ImageVisible = true;
                dp.IsImageLast = false;
                dp.IsMoving = false;
                dp.IsResizing = false;
                dp.IsSnapFree = false;
                dp.LastDrawArcLayers = null;
                dp.LastDrawBaseLineLayers = null;
                dp.LastDrawCircleLayers = null;
                dp.LastDrawDimensionLayers = null;
                dp.LastDrawLineLayers = null;
                dp.LastDrawPointLayers = null;
                dp.LastDrawPolygonLayers = null;
                dp.LastDrawPolylineLayers = null;
                dp.LastDrawRectangleLayers = null;
                dp.LastDrawStringLayers = null;
                dp.LastDrawTableLayers = null;
                dp.LeftMargin = 140;
                dp.LicenseKey = "YOUR_LICENSE_KEY";
                dp.Location = new System.Drawing.Point(5, 115);
                dp.MarkerColor = System.Drawing.Color.Black;
                dp.MarkerFill = true;
                dp.MarkerRect = new System.Drawing.Rectangle[] { new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0) };
                dp.MarkerShape = SYRALIO.PointShapeEnum.Circle;
                dp.MarkerSize = new System.Drawing.Size(10, 10);
                dp.MarkerStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                dp.MarkerWidth = 1F;
                dp.MaxUndo = 100;
                dp.MaxVertex = 100;
                dp.MinusXGrid = 0;
                dp.MinusYGrid = 0;
                dp.Mode = SYRALIO.ModeEnum.SelectMode;
                dp.Name = "dp";
                dp.Object = "";
                dp.OfflineCode = "";
                dp.OffsetX = 0F;
                dp.OffsetY = 0F;
                dp.Origin = new System.Drawing.Point(140, 160);
                dp.Ratio = 0.26666668F;
                dp.RedoFileName = "";
                dp.Redraw = true;
                dp.RightAngleOnly = false;
                dp.RightMargin = 0;
                dp.SelectMode = SYRALIO.SelectModeEnum.EachLine;
                dp.SerialCode = "";
                dp.ShowCenterMarker = false;
                dp.ShowConerMarker = false;
                dp.ShowMidMarker = false;
                dp.Size = new System.Drawing.Size(300, 300);
                dp.SnapCrossPoint = false;
                dp.SnapDimensionEnd = false;
                dp.SnapGuideRectangleVertex = false;
                dp.SnapLineEnd = false;
                dp.SnapMode = SYRALIO.SnapModeEnum.Minus;
                dp.SnapPointObject = false;
                dp.SnapPolygonSideCrossPoint = false;
                dp.SnapPolygonVertex = false;
                dp.SnapRectangleVertex = false;
                dp.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
                dp.StretchRect = null;
                dp.TabIndex = 50;
                dp.TableTemp = null;
                dp.TabStop = false;
                dp.TextRatio = 0.75F;
                dp.TopMargin = 0;
                dp.TrimR = 500F;
                dp.UndoFileName = "";
                dp.UseRightClick = false;
                dp.X = 0F;
                dp.XGrid = 12;
                dp.XMax = 600F;
                dp.XPitch = 50F;
                dp.Y = 0F;
                dp.YGrid = 12;
                dp.YMax = 600F;
                dp.YPitch = 50F;
                dp.ZoomingRatio = 1F;
                // 
                // lblParameter
                // 
                lblParameter.Location = new System.Drawing.Point(310, 95);
                lblParameter.Name = "lblParameter";
                lblParameter.Size = new System.Drawing.Size(175, 20);
                lblParameter.TabIndex = 16;
                lblParameter.Text = "ﾊﾟﾗﾒｰﾀ:寸法単位はmmとする";
                lblParameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // lblType
                // 
                lblType.Location = new System.Drawing.Point(10, 60);
                lblType.Name = "lblType";
                lblType.Size = new System.Drawing.Size(75, 20);
                lblType.TabIndex = 13;
                lblType.Text = "基礎種別:";
                lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // rdoNuno
                // 
                rdoNuno.Checked = true;
                rdoNuno.Location = new System.Drawing.Point(85, 60);
                rdoNuno.Name = "rdoNuno";
                rdoNuno.Size = new System.Drawing.Size(75, 20);
                rdoNuno.TabIndex = 1;
                rdoNuno.TabStop = true;
                rdoNuno.Text = "布基礎";
                rdoNuno.UseVisualStyleBackColor = true;
                // 
                // rdoBeta
                // 
                rdoBeta.Location = new System.Drawing.Point(170, 60);
                rdoBeta.Name = "rdoBeta";
                rdoBeta.Size = new System.Drawing.Size(75, 20);
                rdoBeta.TabIndex = 2;
                rdoBeta.Text = "べた基礎";
                rdoBeta.UseVisualStyleBackColor = true;
                // 
                // txtCode
                // 
                txtCode.ImeMode = System.Windows.Forms.ImeMode.Off;
                txtCode.Location = new System.Drawing.Point(440, 35);
                txtCode.Name = "txtCode";
                txtCode.Size = new System.Drawing.Size(60, 19);
                txtCode.TabIndex = 5;
                // 
                // lblCode
                // 
                lblCode.Location = new System.Drawing.Point(365, 35);
                lblCode.Name = "lblCode";
                lblCode.Size = new System.Drawing.Size(75, 20);
                lblCode.TabIndex = 15;
                lblCode.Text = "符号:";
                lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // lblShape
                // 
                lblShape.Location = new System.Drawing.Point(10, 85);
                lblShape.Name = "lblShape";
                lblShape.Size = new System.Drawing.Size(75, 20);
                lblShape.TabIndex = 14;
                lblShape.Text = "基礎形状:";
                lblShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // cboShape
                // 
                cboShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                cboShape.FormattingEnabled = true;
                cboShape.Location = new System.Drawing.Point(85, 85);
                cboShape.Name = "cboShape";
                cboShape.Size = new System.Drawing.Size(200, 20);
                cboShape.TabIndex = 4;
                // 
                // btnUpdate
                // 
                btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                btnUpdate.BackColor = System.Drawing.Color.OldLace;
                btnUpdate.Location = new System.Drawing.Point(440, 475);
                btnUpdate.Name = "btnUpdate";
                btnUpdate.Size = new System.Drawing.Size(60, 25);
                btnUpdate.TabIndex = 9;
                btnUpdate.Text = "更新";
                btnUpdate.UseVisualStyleBackColor = false;
                // 
                // chkExcept
                // 
                chkExcept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                chkExcept.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                chkExcept.Location = new System.Drawing.Point(10, 480);
                chkExcept.Name = "chkExcept";
                chkExcept.Size = new System.Drawing.Size(90, 20);
                chkExcept.TabIndex = 8;
                chkExcept.Text = "検討対象外:";
                chkExcept.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                chkExcept.UseVisualStyleBackColor = true;
                // 
                // rdoDokuritu
                // 
                rdoDokuritu.Location = new System.Drawing.Point(255, 60);
                rdoDokuritu.Name = "rdoDokuritu";
                rdoDokuritu.Size = new System.Drawing.Size(75, 20);
                rdoDokuritu.TabIndex = 3;
                rdoDokuritu.Text = "独立基礎";
                rdoDokuritu.UseVisualStyleBackColor = true;
                rdoDokuritu.Visible = false;
                // 
                // chkIsCanti
                // 
                chkIsCanti.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                chkIsCanti.Location = new System.Drawing.Point(410, 60);
                chkIsCanti.Name = "chkIsCanti";
                chkIsCanti.Size = new System.Drawing.Size(90, 20);
                chkIsCanti.TabIndex = 6;
                chkIsCanti.Text = "片持ち:";
                chkIsCanti.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                chkIsCanti.UseVisualStyleBackColor = true;
                chkIsCanti.Visible = false;
                // 
                // err
                // 
                err.ContainerControl = this;
                // 
                // frmFooting
                // 
                AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                BackColor = System.Drawing.Color.OldLace;
                ClientSize = new System.Drawing.Size(514, 531);
                Controls.Add(chkIsCanti);
                Controls.Add(rdoDokuritu);
                Controls.Add(chkExcept);
                Controls.Add(btnUpdate);
                Controls.Add(cboShape);
                Controls.Add(lblShape);
                Controls.Add(txtCode);
                Controls.Add(lblCode);
                Controls.Add(rdoBeta);
                Controls.Add(rdoNuno);
                Controls.Add(lblType);
                Controls.Add(lblParameter);
                Controls.Add(fg);
                Controls.Add(dp);
                Controls.Add(txtLocation);
                Controls.Add(lblLocation);
                Controls.Add(lblPrompt);
                Controls.Add(sts);
                Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
                ForeColor = System.Drawing.Color.Chocolate;
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
                Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                MaximizeBox = false;
                Name = "frmFooting";
                StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmFooting_FormClosed);
                Load += new System.EventHandler(frmFooting_Load);
                sts.ResumeLayout(false);
                sts.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)fg).EndInit();
                ((System.ComponentModel.ISupportInitialize)dp).EndInit();
                ((System.ComponentModel.ISupportInitialize)err).EndInit();
                ResumeLayout(false);
                PerformLayout();
            }

            #endregion
        }
}
