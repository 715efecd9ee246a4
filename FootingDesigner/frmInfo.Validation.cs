/*
 * Sets up the floor-load table display and validates the form's input for frmInfo. ShowTable binds
 * fg to a DataView over m_Table and builds a two-row header for seismic and wind forces in X and
 * Y. Check first resets earlier error marks, then tests each input control and each row of
 * m_Table. Failing controls are marked through err, and failing cells through
 * DataRow.SetColumnError. It returns false if any test failed, and it does not stop at the first
 * failure, so every error is shown in one pass. Both methods depend on m_Table, and Check reads
 * NofStories to decide which floor heights and which table rows it tests.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using Microsoft.VisualBasic;
using C1.Win.FlexGrid;
using SYRALIO;

#pragma warning disable CS1591

namespace FootingDesigner
{
    public partial class frmInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // This is the standard designer pattern. The components container is released only on
            // the explicit Dispose path, where disposing is true, and only if the designer created
            // it; base.Dispose always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ShowTable()
        {
            // Any failure while configuring is rethrown as an ApplicationException whose message
            // is tagged with the form and method name.
            try
            {
                #region Show
            // Redraw stays off while many layout properties change, so painting does not happen
            // after each one. The finally block turns it back on even when an exception is thrown.
            fg.Redraw = false;

            string strFilter = string.Empty;
            // Sorting on F_Floor descending lists the highest floor number first, for example
            // floors 3, 2, 1 from top to bottom.
            string strSort = "F_Floor DESC";
            // An empty filter keeps every row. CurrentRows shows the current version of each row
            // and leaves out rows marked deleted.
            DataView dv = new DataView(m_Table, strFilter, strSort, DataViewRowState.CurrentRows);

            // Because the source is a DataView over m_Table, values edited in the grid are written
            // back to m_Table's rows, which Check later reads.
            fg.DataSource = dv;
            fg.ShowCursor = true;
            fg.HighLight = HighLightEnum.Always;
            fg.AllowAddNew = false;
            fg.AllowEditing = true;
            fg.AllowDelete = false;
            fg.AllowSorting = AllowSortingEnum.None;
            // RestrictCols limits merging to the row and columns flagged below. Adjacent header
            // cells with the same text, such as the two 地震力(kN) cells in row 0, then show as one
            // caption.
            fg.AllowMerging = AllowMergingEnum.RestrictCols;
            fg.Rows[0].AllowMerging = true;
            fg.Cols[1].AllowMerging = true;
            fg.Cols[2].AllowMerging = true;
            // Two fixed rows hold the two-level header written below: the force type in row 0 and
            // the direction in row 1.
            fg.Rows.Fixed = 2;
            fg.ShowSortPosition = ShowSortPositionEnum.None;

            //ﾍｯﾀﾞ表示文字列
            fg[0, 1] = "階";
            // The same caption is written into columns 2 and 3, and again into columns 4 and 5, so
            // merging joins each pair. Column 1 repeats 階 in both rows so it merges vertically.
            fg[0, 2] = "地震力(kN)";
            fg[0, 3] = "地震力(kN)";
            fg[0, 4] = "風圧力(kN)";
            fg[0, 5] = "風圧力(kN)";
            fg[1, 1] = "階";
            fg[1, 2] = "X";
            fg[1, 3] = "Y";
            fg[1, 4] = "X";
            fg[1, 5] = "Y";

            // Starting at 1 skips column 0, which is hidden a few lines below. Headers are
            // centered and data is right-aligned, as suits numbers.
            for (int i = 1; i < fg.Cols.Count; i++)
            {
                fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
                fg.Cols[i].TextAlign = TextAlignEnum.RightCenter;
            }
            // This must come after the loop, because it overrides the right alignment the loop
            // gave the floor column.
            fg.Cols[1].TextAlign = TextAlignEnum.CenterCenter;
            
            fg.Cols[0].Visible = false;
            // Column 0 is hidden, so only columns 1 to 5 take widths here.
            fg.Cols[1].Width = 45;
            fg.Cols[2].Width = 55;
            fg.Cols[3].Width = 55;
            fg.Cols[4].Width = 55;
            fg.Cols[5].Width = 55;
            fg.Rows.DefaultSize = 19;
            #endregion
              }
            catch (Exception e)
            {
                // Only the message text carries over, with the form name and ShowTable appended.
                // The caught exception is not attached as an inner exception.
                throw new ApplicationException(e.Message + "(" + this.Name + ".ShowTable)");
            }
            finally
            {
                fg.Redraw = true;
            }
        }


        //*********************************************************
        //					チェック処理
        //---------------------------------------------------------
        //	<<<引数>>>	なし
        //	<<<戻値>>>	True			:すべて正常
        //				False			:エラーあり
        //*********************************************************
        private bool Check()
        {
            // The flag starts true and is only ever set to false. Every later test therefore still
            // runs after a failure, and all invalid fields get marked at once.
            bool blnRetValue = true;

            Fd.ClearErrIcon(this.err, this);//エラーアイコンの初期化
            Fd.ClearGridErr(m_Table);

            if (!Information.IsDate(this.dtpDate.Value))
            {
                blnRetValue = false;
                this.err.SetError(this.dtpDate, "選択して下さい。");
            }
            // Only an exactly empty string fails here. A value made of spaces passes, and the same
            // applies to the other required text fields.
            if (this.txtJobTitle.Text == string.Empty)
            {
                blnRetValue = false;
                this.err.SetError(this.txtJobTitle, "入力して下さい。");
            }
            if (this.txtCompany.Text == string.Empty)
            {
                blnRetValue = false;
                this.err.SetError(this.txtCompany, "入力して下さい。");
            }
            if (this.txtStaff.Text == string.Empty)
            {
                blnRetValue = false;
                this.err.SetError(this.txtStaff, "入力して下さい。");
            }
            if (this.txtTitle.Text == string.Empty)
            {
                blnRetValue = false;
                this.err.SetError(this.txtTitle, "入力して下さい。");
            }

            //敷地平面
            if (Information.IsNumeric(this.txtX.Text))
            {
                // Convert.ToSingle is called only after IsNumeric succeeds. Non-numeric input and
                // a value of zero or less get the same message.
                float f = Convert.ToSingle(this.txtX.Text);
                if (f <= 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtX, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.txtX, "0より大きい数値を入力して下さい。");
            }
            if (Information.IsNumeric(this.txtY.Text))
            {
                float f = Convert.ToSingle(this.txtY.Text);
                if (f <= 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtY, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.txtY, "0より大きい数値を入力して下さい。");
            }

            //通芯ﾋﾟｯﾁ
            if (Information.IsNumeric(this.cboGridPitch.Text))
            {
                // The combo box is judged by its Text, not by SelectedIndex. A typed value that is
                // not in the list is accepted if it is numeric and greater than 0.
                float f = Convert.ToSingle(this.cboGridPitch.Text);
                if (f <= 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.cboGridPitch, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.cboGridPitch, "0より大きい数値を入力して下さい。");
            }

            if (this.txtConstruction.Text == string.Empty)
            {
                blnRetValue = false;
                this.err.SetError(this.txtConstruction, "入力して下さい。");
            }
            // A SelectedIndex of -1 means nothing was picked, which is the only case treated as
            // missing for these drop-down lists.
            if (this.cboStructure.SelectedIndex == -1)
            {
                blnRetValue = false;
                this.err.SetError(this.cboStructure, "選択して下さい。");
            }
            if (this.cboBuildSize.SelectedIndex != -1)
            {
                // Both texts must match exactly, including the half-width katakana and the
                // full-width 3. The error is placed on cboBuildSize. This test runs only when a
                // size is selected; with no size selected, the missing-selection error is shown
                // instead.
                if (this.cboStructure.Text == "ｽﾊﾟﾝ表使用" && this.cboBuildSize.Text == "３階建て")
                {
                    blnRetValue = false;
                    this.err.SetError(this.cboBuildSize, "3階建てにはｽﾊﾟﾝ表を使用できません。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.cboBuildSize, "選択して下さい。");
            }
            if (this.cboBuildRegion.SelectedIndex == -1)
            {
                blnRetValue = false;
                this.err.SetError(this.cboBuildRegion, "選択して下さい。");
            }
            if (this.cboFireProof.SelectedIndex == -1)
            {
                blnRetValue = false;
                this.err.SetError(this.cboFireProof, "選択して下さい。");
            }
            if (Information.IsNumeric(this.cboQuakeZoneCoef.Text))
            {
                float f = Convert.ToSingle(this.cboQuakeZoneCoef.Text);
                // The lower bound is inclusive: 1.0 passes and 0.9 fails. A non-numeric entry gets
                // the same message.
                if (f < 1)
                {
                    blnRetValue = false;
                    this.err.SetError(this.cboQuakeZoneCoef, "1.0以上の数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.cboQuakeZoneCoef, "1.0以上の数値を入力して下さい。");
            }

            if (this.cboRoughness.SelectedIndex == -1)
            {
                blnRetValue = false;
                this.err.SetError(this.cboRoughness, "選択して下さい。");
            }
            if (Information.IsNumeric(this.cboWindSpeed.Text))
            {
                float f = Convert.ToSingle(this.cboWindSpeed.Text);
                // The minimum wind speed is 30, inclusive: 30 passes and 29.9 fails.
                if (f < 30f)
                {
                    blnRetValue = false;
                    this.err.SetError(this.cboWindSpeed, "30以上の数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.cboWindSpeed, "30以上の数値を入力して下さい。");
            }
            if (Information.IsNumeric(this.txtMaxHeight.Text))
            {
                float f = Convert.ToSingle(this.txtMaxHeight.Text);
                // The test rejects zero as well as negative values, so only a strictly positive
                // height passes. The same rule applies to the eave height below.
                if (f <= 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtMaxHeight, "0以上の数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.txtMaxHeight, "0以上の数値を入力して下さい。");
            }
            if (Information.IsNumeric(this.txtEaveHeight.Text))
            {
                float f = Convert.ToSingle(this.txtEaveHeight.Text);
                if (f <= 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtEaveHeight, "0以上の数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.txtEaveHeight, "0以上の数値を入力して下さい。");
            }

            if (this.cboBuildSize.SelectedIndex != -1)
            {
                // The floor heights are checked only once a building size is chosen.
                // txtFloorHeight1 is always checked, and each further field is checked only if
                // NofStories reaches its number. For example, with NofStories = 2, fields 1 and 2
                // are checked, and fields 3 to 5 are ignored whatever they hold.
                int n = this.NofStories;

                if (Information.IsNumeric(this.txtFloorHeight1.Text))
                {
                    float f = Convert.ToSingle(this.txtFloorHeight1.Text);
                    if (f <= 0)
                    {
                        blnRetValue = false;
                        this.err.SetError(this.txtFloorHeight1, "0より大きい数値を入力して下さい。");
                    }
                }
                else
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtFloorHeight1, "0より大きい数値を入力して下さい。");
                }
                // Each later floor field is guarded by n greater than its index minus one, so a
                // floor beyond the story count is never flagged.
                if (n > 1)
                {
                    if (Information.IsNumeric(this.txtFloorHeight2.Text))
                    {
                        float f = Convert.ToSingle(this.txtFloorHeight2.Text);
                        if (f <= 0)
                        {
                            blnRetValue = false;
                            this.err.SetError(this.txtFloorHeight2, "0より大きい数値を入力して下さい。");
                        }
                    }
                    else
                    {
                        blnRetValue = false;
                        this.err.SetError(this.txtFloorHeight2, "0より大きい数値を入力して下さい。");
                    }
                }
                if (n > 2)
                {
                    if (Information.IsNumeric(this.txtFloorHeight3.Text))
                    {
                        float f = Convert.ToSingle(this.txtFloorHeight3.Text);
                        if (f <= 0)
                        {
                            blnRetValue = false;
                            this.err.SetError(this.txtFloorHeight3, "0より大きい数値を入力して下さい。");
                        }
                    }
                    else
                    {
                        blnRetValue = false;
                        this.err.SetError(this.txtFloorHeight3, "0より大きい数値を入力して下さい。");
                    }
                }
                if (n > 3)
                {
                    if (Information.IsNumeric(this.txtFloorHeight4.Text))
                    {
                        float f = Convert.ToSingle(this.txtFloorHeight4.Text);
                        if (f <= 0)
                        {
                            blnRetValue = false;
                            this.err.SetError(this.txtFloorHeight4, "0より大きい数値を入力して下さい。");
                        }
                    }
                    else
                    {
                        blnRetValue = false;
                        this.err.SetError(this.txtFloorHeight4, "0より大きい数値を入力して下さい。");
                    }
                }
                if (n > 4)
                {
                    if (Information.IsNumeric(this.txtFloorHeight5.Text))
                    {
                        float f = Convert.ToSingle(this.txtFloorHeight5.Text);
                        if (f <= 0)
                        {
                            blnRetValue = false;
                            this.err.SetError(this.txtFloorHeight5, "0より大きい数値を入力して下さい。");
                        }
                    }
                    else
                    {
                        blnRetValue = false;
                        this.err.SetError(this.txtFloorHeight5, "0より大きい数値を入力して下さい。");
                    }
                }
            }

            // The floor level must be strictly positive, with the same message for non-numeric
            // input.
            if (Information.IsNumeric(this.txtFloorLevel.Text))
            {
                float f = Convert.ToSingle(this.txtFloorLevel.Text);
                if (f <= 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtFloorLevel, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.txtFloorLevel, "0より大きい数値を入力して下さい。");
            }

            // The total area is optional. Blank or non-numeric text passes with no error, zero is
            // accepted, and only a negative number fails.
            if (Information.IsNumeric(this.txtTotalArea.Text))
            {
                float f = Convert.ToSingle(this.txtTotalArea.Text);
                if (f < 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtTotalArea, "0以上の数値を入力して下さい。");
                }
            }

            // Extra inputs depend on the structure text. 壁構造 requires a wall height greater than 0
            // and an inflection value in the closed range 0 to 1: 0 and 1 pass, 1.01 fails. Any
            // other structure text skips both fields.
            if (this.cboStructure.Text == "壁構造")
            {
                if (Information.IsNumeric(this.txtWallHeight.Text))
                {
                    float f = Convert.ToSingle(this.txtWallHeight.Text);
                    if (f <= 0)
                    {
                        blnRetValue = false;
                        this.err.SetError(this.txtWallHeight, "0より大きい数値を入力して下さい。");
                    }
                }
                else
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtWallHeight, "0より大きい数値を入力して下さい。");
                }
                if (Information.IsNumeric(this.txtInflection.Text))
                {
                    float f = Convert.ToSingle(this.txtInflection.Text);
                    if (f < 0 || f > 1f)
                    {
                        blnRetValue = false;
                        this.err.SetError(this.txtInflection, "0～1の数値を入力して下さい。");
                    }
                }
                else
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtInflection, "0～1の数値を入力して下さい。");
                }
            }
            else if (this.cboStructure.Text == "ｽﾊﾟﾝ表使用")
            {
                if (this.cboSnowSpec.SelectedIndex == -1)
                {
                    blnRetValue = false;
                    this.err.SetError(this.cboSnowSpec, "選択して下さい。");
                }
                if (this.cboBuildSpec.SelectedIndex == -1)
                {
                    blnRetValue = false;
                    this.err.SetError(this.cboBuildSpec, "選択して下さい。");
                }
            }

            if (this.cboSoilType.SelectedIndex == -1)
            {
                blnRetValue = false;
                this.err.SetError(this.cboSoilType, "選択して下さい。");
            }
            if (this.cboFootingType.SelectedIndex == -1)
            {
                blnRetValue = false;
                this.err.SetError(this.cboFootingType, "選択して下さい。");
            }
            // The soil capacity, footing height and footing depth all allow zero. Only negative or
            // non-numeric entries fail.
            if (Information.IsNumeric(this.txtSoilCapacity.Text))
            {
                float f = Convert.ToSingle(this.txtSoilCapacity.Text);
                if (f < 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtSoilCapacity, "0以上の数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.txtSoilCapacity, "0以上の数値を入力して下さい。");
            }
            if (Information.IsNumeric(this.txtFootingHeight.Text))
            {
                float f = Convert.ToSingle(this.txtFootingHeight.Text);
                if (f < 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtFootingHeight, "0以上の数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.txtFootingHeight, "0以上の数値を入力して下さい。");
            }
            if (Information.IsNumeric(this.txtFootingDepth.Text))
            {
                float f = Convert.ToSingle(this.txtFootingDepth.Text);
                if (f < 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtFootingDepth, "0以上の数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.txtFootingDepth, "0以上の数値を入力して下さい。");
            }
            // The footing type text decides which thickness is needed. For べた基礎, the slab level
            // only has to be numeric, so zero and negative levels pass, and the slab thickness
            // must be greater than 0. Every other type needs a base thickness greater than 0
            // instead.
            if (this.cboFootingType.Text == "べた基礎")
            {
                if (!Information.IsNumeric(this.txtSlabLevel.Text))
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtSlabLevel, "数値を入力して下さい。");
                }
                if (Information.IsNumeric(this.txtSlabThickness.Text))
                {
                    float f = Convert.ToSingle(this.txtSlabThickness.Text);
                    if (f <= 0)
                    {
                        blnRetValue = false;
                        this.err.SetError(this.txtSlabThickness, "0より大きい数値を入力して下さい。");
                    }
                }
                else
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtSlabThickness, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                if (Information.IsNumeric(this.txtBaseThickness.Text))
                {
                    float f = Convert.ToSingle(this.txtBaseThickness.Text);
                    if (f <= 0)
                    {
                        blnRetValue = false;
                        this.err.SetError(this.txtBaseThickness, "0より大きい数値を入力して下さい。");
                    }
                }
                else
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtBaseThickness, "0より大きい数値を入力して下さい。");
                }
            }
            // txtFc must be strictly positive, and a blank entry fails like any non-numeric text.
            if (Information.IsNumeric(this.txtFc.Text))
            {
                float f = Convert.ToSingle(this.txtFc.Text);
                if (f <= 0)
                {
                    blnRetValue = false;
                    this.err.SetError(this.txtFc, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                blnRetValue = false;
                this.err.SetError(this.txtFc, "0より大きい数値を入力して下さい。");
            }

            // Every row in m_Table is visited, not only the rows shown in the grid. Cell errors go
            // onto the DataRow because cells are not controls that err can mark.
            for (int i = 0; i < this.m_Table.Rows.Count; i++)
            {
                DataRow dr = this.m_Table.Rows[i];

                // F_Floor must convert to an int. Convert.ToInt32 throws on a null database value
                // instead of reporting it as an input error.
                int n = Convert.ToInt32(dr["F_Floor"]);

                // Rows for floors above NofStories are skipped. For example, with NofStories = 2,
                // the row with F_Floor = 3 is not checked even if its cells are blank.
                if (n <= this.NofStories)
                {
                    // Information.IsNumeric returns false for a null cell, so an empty force cell
                    // on a used floor is flagged. A value of zero is allowed for all four force
                    // columns.
                    if (Information.IsNumeric(dr["F_QuakeX"]))
                    {
                        float f = Convert.ToSingle(dr["F_QuakeX"]);
                        if (f < 0)
                        {
                            blnRetValue = false;
                            dr.SetColumnError("F_QuakeX", "0以上の数値を入力して下さい。");
                        }
                    }
                    else
                    {
                        blnRetValue = false;
                        dr.SetColumnError("F_QuakeX", "0以上の数値を入力して下さい。");
                    }
                    if (Information.IsNumeric(dr["F_QuakeY"]))
                    {
                        float f = Convert.ToSingle(dr["F_QuakeY"]);
                        if (f < 0)
                        {
                            blnRetValue = false;
                            dr.SetColumnError("F_QuakeY", "0以上の数値を入力して下さい。");
                        }
                    }
                    else
                    {
                        blnRetValue = false;
                        dr.SetColumnError("F_QuakeY", "0以上の数値を入力して下さい。");
                    }
                    if (Information.IsNumeric(dr["F_WindX"]))
                    {
                        float f = Convert.ToSingle(dr["F_WindX"]);
                        if (f < 0)
                        {
                            blnRetValue = false;
                            dr.SetColumnError("F_WindX", "0以上の数値を入力して下さい。");
                        }
                    }
                    else
                    {
                        blnRetValue = false;
                        dr.SetColumnError("F_WindX", "0以上の数値を入力して下さい。");
                    }
                    if (Information.IsNumeric(dr["F_WindY"]))
                    {
                        float f = Convert.ToSingle(dr["F_WindY"]);
                        if (f < 0)
                        {
                            blnRetValue = false;
                            dr.SetColumnError("F_WindY", "0以上の数値を入力して下さい。");
                        }
                    }
                    else
                    {
                        blnRetValue = false;
                        dr.SetColumnError("F_WindY", "0以上の数値を入力して下さい。");
                    }
                }
            }

            // The result is true only if no test above set the flag to false.
            return blnRetValue;
        }
    }
}
