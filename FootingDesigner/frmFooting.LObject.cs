/*
 * Moves a footing's attributes in both directions between a SYRALIO.LineObject and this form's
 * controls and item/value table. The setter keeps the passed object in m_LSource and clones it
 * into m_LObject. It then sets the radio buttons, shape combo, code box and check boxes from Info
 * keys, rebuilds m_Table with only the rows the footing type and shape need, and redraws. The
 * getter reads the same controls and rows back into m_LObject.Info, under keys that often differ
 * from the row labels, and into m_Fg fields, then picks color, width, style and hatching from Fd
 * and returns m_LObject. Both sides test the header text and substrings of cboShape.Text, so row
 * labels and these conditions must stay in step.
 */
using SYRALIO;
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FootingDesigner;

/// <summary>
/// 基礎入力画面クラス
/// </summary>
public partial class frmFooting : Form {
    /// <summary>
    /// 基礎情報
    /// </summary>
    public SYRALIO.LineObject LObject {
        // Each read rewrites m_LObject from the current control state and returns that same
        // instance, so a caller holding an earlier result sees it change too; m_LSource is not
        // touched here.
        get {
            // The header defaults to "布基礎" and changes only when rdoBeta is checked, so with
            // rdoDokuritu checked the object is still written as "布基礎".
            var textHeader = "布基礎";
            if( this.rdoBeta.Checked ) textHeader = "べた基礎";
            // The shape enum comes from the header plus the combo text; the enum tests below use
            // this value, while most row filters further down test substrings of cboShape.Text
            // directly.
            var shape = Footing.GetShape( textHeader, this.cboShape.Text );
            // bM is true for the L and TiH shapes and their _W variants; it is used only to decide
            // the hatching near the end.
            var bM = shape == FootingShapeEnum.NunoL ||
                     shape == FootingShapeEnum.NunoL_W ||
                      shape == FootingShapeEnum.NunoTiH ||
                       shape == FootingShapeEnum.NunoTiH_W;
            var IsRectFoot = shape == FootingShapeEnum.NunoRect
                                || shape == FootingShapeEnum.NunoRect_W;
            // A shape counts as double when its enum name contains "_W": NunoRect_W gives true,
            // NunoRect gives false. This sends the b value to m_Fg.bDouble and lets the "cx,..."
            // rows through.
            var IsDouble = ( shape.ToString().IndexOf("_W") != -1 );
            this.m_LObject.Info.Set( "Type", textHeader );
            // Shape is stored as the enum name, which is the form the setter's Enum.Parse needs to
            // read it back.
            this.m_LObject.Info.Set( "Shape", shape.ToString() );
            // The optional entries are removed rather than set to empty or false, because the
            // setter takes the mere presence of "IsCanti" and "Except" as checked and shows an
            // empty code box when "Code" is missing.
            if(this.txtCode.Text != string.Empty)
                this.m_LObject.Info.Set( "Code", this.txtCode.Text );
            else
                this.m_LObject.Info.Remove( "Code" );
            if( this.chkIsCanti.Checked )
                this.m_LObject.Info.Set( "IsCanti", true );
            else
                this.m_LObject.Info.Remove( "IsCanti" );
            if( this.chkExcept.Checked )
                this.m_LObject.Info.Set( "Except", true );
            else
                this.m_LObject.Info.Remove( "Except" );
            var bDefault = 150f;
            // With no table, only the header, shape and flag keys change; the dimension and bar
            // keys keep whatever the cloned Info held.
            if( this.m_Table != null ) {
                // Rows are matched by their F_Item label in table order, so a key written by two
                // rows ("ct(上端筋芯)" and "cx,ct(上端筋芯)" both write ct) ends with the later row's
                // value. Keys whose rows are absent from the table are neither set nor removed.
                for( var i = 0 ; i < this.m_Table.Rows.Count ; i++ ) {
                    var row = this.m_Table.Rows[i];
                    // b goes to Info as text and, converted, to m_Fg.bDouble or m_Fg.b and to
                    // Thickness; a cell of "150" gives Thickness 150. Convert.ToSingle throws on
                    // text that is not a number, which ends the getter at that row.
                    if( row[ "F_Item" ].ToString() == "b" ) {
                        this.m_LObject.Info.Set( "b", row[ "F_Value" ].ToString() );
                        if( IsDouble )
                            this.m_Fg.bDouble = Convert.ToSingle( row[ "F_Value" ] );
                        else
                            this.m_Fg.b = Convert.ToSingle( row[ "F_Value" ] );
                        this.m_LObject.Thickness = Convert.ToSingle( row[ "F_Value" ] );
                    }
                    else if( row[ "F_Item" ].ToString() == "h1" ) {
                        this.m_LObject.Info.Set( "h1", row[ "F_Value" ].ToString() );
                        this.m_Fg.h1 = Convert.ToSingle( row[ "F_Value" ] );
                    }
                    else if( row[ "F_Item" ].ToString() == "h2" ) {
                        this.m_LObject.Info.Set( "h2", row[ "F_Value" ].ToString() );
                        this.m_Fg.h2 = Convert.ToSingle( row[ "F_Value" ] );
                    }
                    else if( row[ "F_Item" ].ToString() == "h3" ) {
                        // h3 applies only to "べた基礎"; under any other header the key is removed.
                        if( textHeader == "べた基礎" ) {
                            this.m_LObject.Info.Set( "h3", row[ "F_Value" ].ToString() );
                            this.m_Fg.h3 = Convert.ToSingle( row[ "F_Value" ] );
                        }
                        else {
                            this.m_LObject.Info.Remove( "h3" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "dh" ) {
                        // dh needs both "べた基礎" and "段差有" in the shape text, while the setter
                        // creates the dh row only when the text contains "Ｉ形・段差有".
                        if( textHeader == "べた基礎" && this.cboShape.Text.IndexOf( "段差有" ) != -1 ) {
                            this.m_LObject.Info.Set( "dh", row[ "F_Value" ].ToString() );
                            this.m_Fg.dh = Convert.ToSingle( row[ "F_Value" ] );
                        }
                        else {
                            this.m_LObject.Info.Remove( "dh" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "B" ) {
                        // B, like several rows below with the same test, is kept only for "布基礎"
                        // shapes whose text lacks "矩形". Information.IsNumeric adds a guard: a
                        // non-numeric cell leaves the existing Info "B" and m_Fg.B unchanged
                        // instead of removing them.
                        if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                            if( Information.IsNumeric( row[ "F_Value" ] ) ) {
                                this.m_LObject.Info.Set( "B", row[ "F_Value" ].ToString() );
                                this.m_Fg.B = Convert.ToSingle( row[ "F_Value" ] );
                            }
                        }
                        else {
                            this.m_LObject.Info.Remove( "B" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "B(初期値)" ) {
                        // The label "B(初期値)" maps to the key "BStart", which is where the setter
                        // looks for it.
                        if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                            this.m_LObject.Info.Set( "BStart", row[ "F_Value" ].ToString() );
                            this.m_Fg.BStart = Convert.ToSingle( row[ "F_Value" ] );
                        }
                        else {
                            this.m_LObject.Info.Remove( "BStart" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "Bの増分" ) {
                        // "Bの増分" maps to "BIncrement"; unlike B, this value is converted without a
                        // numeric check.
                        if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                            this.m_LObject.Info.Set( "BIncrement", row[ "F_Value" ].ToString() );
                            this.m_Fg.BIncrement = Convert.ToSingle( row[ "F_Value" ] );
                        }
                        else {
                            this.m_LObject.Info.Remove( "BIncrement" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "B1" ) {
                        // B1 is kept only for "べた基礎". The setter also leaves out the B1 row for
                        // "逆Ｌ形" and "逆Ｉ形" shapes, so for those shapes this branch is not reached
                        // and B1 keeps the value the clone held.
                        if( textHeader == "べた基礎" ) {
                            this.m_LObject.Info.Set( "B1", row[ "F_Value" ].ToString() );
                            this.m_Fg.B1 = Convert.ToSingle( row[ "F_Value" ] );
                        }
                        else {
                            this.m_LObject.Info.Remove( "B1" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "B2" ) {
                        // B2 follows the same "べた基礎" rule as B1, but its row is built for every
                        // べた基礎 shape.
                        if( textHeader == "べた基礎" ) {
                            this.m_LObject.Info.Set( "B2", row[ "F_Value" ].ToString() );
                            this.m_Fg.B2 = Convert.ToSingle( row[ "F_Value" ] );
                        }
                        else {
                            this.m_LObject.Info.Remove( "B2" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "t" ) {
                        // t depends only on the shape text. When the text contains "矩形", nothing
                        // is done, so an existing "t" key is not removed.
                        if( this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                            this.m_LObject.Info.Set( "t", row[ "F_Value" ].ToString() );
                            this.m_Fg.t = Convert.ToSingle( row[ "F_Value" ] );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "ΔS" ) {
                        // The label "ΔS" maps to the key "DeltaS".
                        if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                            this.m_LObject.Info.Set( "DeltaS", row[ "F_Value" ].ToString() );
                            this.m_Fg.DeltaS = Convert.ToSingle( row[ "F_Value" ] );
                        }
                        else {
                            this.m_LObject.Info.Remove( "DeltaS" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "ct(上端筋芯)" ) {
                        // ct and cb are kept as raw strings in Info and in m_Fg.ctString and
                        // m_Fg.cbString, with no numeric conversion, so any cell text is accepted.
                        this.m_LObject.Info.Set( "ct", row[ "F_Value" ].ToString() );
                        this.m_Fg.ctString = row[ "F_Value" ].ToString();
                    }
                    else if( row[ "F_Item" ].ToString() == "cb(下端筋芯)" ) {
                        this.m_LObject.Info.Set( "cb", row[ "F_Value" ].ToString() );
                        this.m_Fg.cbString = row[ "F_Value" ].ToString();
                    }
                    else if( row[ "F_Item" ].ToString() == "cx,ct(上端筋芯)" ) {
                        // The "cx,..." labels write the same ct and cb keys, but only for double
                        // shapes; for other shapes these rows are skipped.
                        if( IsDouble ) {
                            this.m_LObject.Info.Set( "ct", row[ "F_Value" ].ToString() );
                            this.m_Fg.ctString = row[ "F_Value" ].ToString();
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "cx,cb(下端筋芯)" ) {
                        if( IsDouble ) {
                            this.m_LObject.Info.Set( "cb", row[ "F_Value" ].ToString() );
                            this.m_Fg.cbString = row[ "F_Value" ].ToString();
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "cl(ﾍﾞｰｽ筋芯)" ) {
                        // An empty cl cell stores "" instead of removing the key and leaves
                        // m_Fg.cl at its earlier value, since Convert.ToSingle cannot parse an
                        // empty string.
                        if( row[ "F_Value" ].ToString() != string.Empty ) {
                            this.m_LObject.Info.Set( "cl(ﾍﾞｰｽ筋芯)", row[ "F_Value" ].ToString() );
                            this.m_Fg.cl = Convert.ToSingle( row[ "F_Value" ] );
                        }
                        else {
                            this.m_LObject.Info.Set( "cl(ﾍﾞｰｽ筋芯)", "" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "kt(かぶり)" ) {
                        // kt, kb and kl are stored only in Info; no m_Fg field receives them here.
                        this.m_LObject.Info.Set( "kt", row[ "F_Value" ].ToString() );
                    }
                    else if( row[ "F_Item" ].ToString() == "kb(かぶり)" ) {
                        this.m_LObject.Info.Set( "kb", row[ "F_Value" ].ToString() );
                    }
                    else if( row[ "F_Item" ].ToString() == "kl(かぶり)" ) {
                        this.m_LObject.Info.Set( "kl", row[ "F_Value" ].ToString() );
                    }
                    else if( row[ "F_Item" ].ToString() == "主筋(上)" ) {
                        // The main bar entries are copied as text to both Info and m_Fg for every
                        // type and shape.
                        this.m_LObject.Info.Set( "UpperMainBar", row[ "F_Value" ].ToString() );
                        this.m_Fg.UpperMainBar = row[ "F_Value" ].ToString();
                    }
                    else if( row[ "F_Item" ].ToString() == "主筋(下)" ) {
                        this.m_LObject.Info.Set( "LowerMainBar", row[ "F_Value" ].ToString() );
                        this.m_Fg.LowerMainBar = row[ "F_Value" ].ToString();
                    }
                    else if( row[ "F_Item" ].ToString() == "腹筋" ) {
                        // An empty 腹筋 cell stores "" under MidBar and leaves m_Fg.MidBar at its
                        // previous value.
                        if( row[ "F_Value" ].ToString() != string.Empty ) {
                            this.m_LObject.Info.Set( "MidBar", row[ "F_Value" ].ToString() );
                            this.m_Fg.MidBar = row[ "F_Value" ].ToString();
                        }
                        else {
                            this.m_LObject.Info.Set( "MidBar", "" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "ｽﾀｰﾗｯﾌﾟ" ) {
                        this.m_LObject.Info.Set( "Stirrup", row[ "F_Value" ].ToString() );
                        this.m_Fg.Stirrup = row[ "F_Value" ].ToString();
                    }
                    else if( row[ "F_Item" ].ToString() == "ﾍﾞｰｽ筋" ) {
                        // ﾍﾞｰｽ筋 maps to "BaseBar" under the same "布基礎" and non-"矩形" test as B.
                        if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                            this.m_LObject.Info.Set( "BaseBar", row[ "F_Value" ].ToString() );
                            this.m_Fg.BaseBar = row[ "F_Value" ].ToString();
                        }
                        else {
                            this.m_LObject.Info.Remove( "BaseBar" );
                        }
                    }
                    else if( row[ "F_Item" ].ToString() == "配力筋" ) {
                        // Inside a "布基礎" non-"矩形" shape, an empty cell changes nothing. In every
                        // other case the key is set to "" rather than removed.
                        if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                            if( row[ "F_Value" ].ToString() != string.Empty ) {
                                this.m_LObject.Info.Set( "TransmitBar", row[ "F_Value" ].ToString() );
                                this.m_Fg.TransmitBar = row[ "F_Value" ].ToString();
                            }
                        }
                        else {
                            this.m_LObject.Info.Set( "TransmitBar", "" );
                        }
                    }
                }
            }
            // Color and width come from Fd for every footing; style and hatching depend on
            // IsLowFooting and bM below.
            this.m_LObject.Color = Fd.ColorLineFooting;
            this.m_LObject.Width = Fd.WidthLineFooting;
            //地中梁じゃない時
            if( !this.IsLowFooting() ) {
                // Outside the IsLowFooting case, eccentric shapes (bM) get hatching in the footing
                // color. IsHatching is set false otherwise, so a hatch flag carried over from the
                // clone does not remain.
                this.m_LObject.Style = Fd.StyleLineFooting;
                //偏心時
                if( bM ) {
                    this.m_LObject.IsHatching = true;
                    this.m_LObject.HatchingStyle = Fd.StyleEeccentricFooting;
                    this.m_LObject.HatchingForeColor = Fd.ColorLineFooting;
                }
                else {
                    this.m_LObject.IsHatching = false;
                }
            }
            //地中梁の時
            else {
                // In the IsLowFooting case only the style is set; IsHatching is not changed in
                // this branch.
                this.m_LObject.Style = Fd.StyleLowFooting;
            }
            // This test runs last, so rectangle shapes always end with Fd.StyleRectFooting, even
            // in the IsLowFooting case.
            if( shape == FootingShapeEnum.NunoRect ||
                 shape == FootingShapeEnum.NunoRect_W )
                this.m_LObject.Style = Fd.StyleRectFooting;
            return this.m_LObject;
        }
        set {
            // The passed object is held in m_LSource while further edits go to the object
            // value.Clone() returns; a null value throws here.
            this.m_LSource = value;
            this.m_LObject = value.Clone();
            // For any object passed in, both type radios are enabled and rdoDokuritu is disabled,
            // even when the Type checks rdoDokuritu below.
            this.rdoNuno.Enabled = true;
            this.rdoBeta.Enabled = true;
            this.rdoDokuritu.Enabled = false;
            // Without a "Type" key the header defaults to "べた基礎", unlike the getter's default of
            // "布基礎"; any Type other than the two known texts checks rdoDokuritu.
            var textHeader = "べた基礎";
            if( this.m_LObject.Info.ContainsKey( "Type" ) )
                textHeader = this.m_LObject.Info[ "Type" ].ToString();
            if( textHeader == "布基礎" )
                this.rdoNuno.Checked = true;
            else if( textHeader == "べた基礎" )
                this.rdoBeta.Checked = true;
            else
                this.rdoDokuritu.Checked = true;
            // SetComboList runs after the radios are set and before cboShape.Text is assigned from
            // the stored shape.
            this.SetComboList();
            bool IsDouble = false;
            // A stored Shape must be a FootingShapeEnum name, as the getter writes it, or
            // Enum.Parse throws. Without the key the combo text is left as it was.
            if( this.m_LObject.Info.ContainsKey( "Shape" ) ) {
                var shape = ( FootingShapeEnum )Enum.Parse(
                             typeof( FootingShapeEnum ),
                              this.m_LObject.Info[ "Shape" ].ToString() );
                // This GetShape overload goes from enum to display text; the row conditions below
                // then test that text by substring.
                this.cboShape.Text = Footing.GetShape( textHeader, shape );
                IsDouble = ( shape.ToString().IndexOf( "_W" ) != -1 );
            }
            if( this.m_LObject.Info.ContainsKey( "Code" ) )
                this.txtCode.Text = this.m_LObject.Info[ "Code" ].ToString();
            else
                this.txtCode.Text = string.Empty;
            // The check boxes follow key presence only; the stored values are not read.
            this.chkIsCanti.Checked = this.m_LObject.Info.ContainsKey( "IsCanti" );
            this.chkExcept.Checked = this.m_LObject.Info.ContainsKey( "Except" );
            // The table is cleared and refilled in display order. A row is added only when the
            // type and shape need it, so the getter later sees only these rows.
            if( this.m_Table != null ) {
                //テーブルクリア
                this.m_Table.Clear();
                DataRow row = null;
                var i = 0;
                // SetInit runs only while m_Initb is empty, which makes it a one-time fill of the
                // fallback values. Each row below shows the Info value when the key exists and
                // copies it into its m_Init field, so a later object that lacks the key shows the
                // value loaded last.
                if( this.m_Initb == string.Empty )
                    // 初期値のセット
                    this.SetInit();
                // i counts the rows added so far, and F_Order is its two-digit form, so b is
                // always "01".
                i++;
                row = this.m_Table.NewRow();
                row[ "F_Item" ] = "b";
                if( this.m_LObject.Info.ContainsKey( "b" ) ) {
                    row[ "F_Value" ] = this.m_LObject.Info[ "b" ].ToString();
                    this.m_Initb = this.m_LObject.Info[ "b" ].ToString();
                }
                else {
                    row[ "F_Value" ] = this.m_Initb;
                }
                row[ "F_Order" ] = i.ToString( "00" );
                this.m_Table.Rows.Add( row );
                // h1 is skipped only when the shape text is exactly "立上り無し"; h2 then takes order
                // "02" instead of "03".
                if( this.cboShape.Text != "立上り無し" ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "h1";
                    if( this.m_LObject.Info.ContainsKey( "h1" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "h1" ].ToString();
                        this.m_Inith1 = this.m_LObject.Info[ "h1" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_Inith1;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                i++;
                row = this.m_Table.NewRow();
                row[ "F_Item" ] = "h2";
                if( this.m_LObject.Info.ContainsKey( "h2" ) ) {
                    row[ "F_Value" ] = this.m_LObject.Info[ "h2" ].ToString();
                    this.m_Inith2 = this.m_LObject.Info[ "h2" ].ToString();
                }
                else {
                    row[ "F_Value" ] = this.m_Inith2;
                }
                row[ "F_Order" ] = i.ToString( "00" );
                this.m_Table.Rows.Add( row );
                // h3 is shown only for "べた基礎", matching the getter, which keeps h3 only for that
                // header.
                if( textHeader == "べた基礎" ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "h3";
                    if( this.m_LObject.Info.ContainsKey( "h3" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "h3" ].ToString();
                        this.m_Inith3 = this.m_LObject.Info[ "h3" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_Inith3;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                // The dh row needs "Ｉ形・段差有" in the shape text; the header is not tested here.
                if( this.cboShape.Text.IndexOf( "Ｉ形・段差有" ) != -1 ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "dh";
                    if( this.m_LObject.Info.ContainsKey( "dh" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "dh" ].ToString();
                        this.m_Initdh = this.m_LObject.Info[ "dh" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_Initdh;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                // B1 appears for "べた基礎" unless the shape text contains "逆Ｌ形" or "逆Ｉ形".
                if( textHeader == "べた基礎"
                     && this.cboShape.Text.IndexOf( "逆Ｌ形" ) == -1
                      && this.cboShape.Text.IndexOf( "逆Ｉ形" ) == -1 ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "B1";
                    if( this.m_LObject.Info.ContainsKey( "B1" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "B1" ].ToString();
                        this.m_InitB1 = this.m_LObject.Info[ "B1" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_InitB1;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                if( textHeader == "べた基礎" ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "B2";
                    if( this.m_LObject.Info.ContainsKey( "B2" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "B2" ].ToString();
                        this.m_InitB2 = this.m_LObject.Info[ "B2" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_InitB2;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                // The three B rows come in the order B(初期値), Bの増分, B, which is their display
                // order. Each uses the same "布基礎" and non-"矩形" test as the getter.
                if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "B(初期値)";
                    if( this.m_LObject.Info.ContainsKey( "BStart" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "BStart" ].ToString();
                        this.m_InitBStart = this.m_LObject.Info[ "BStart" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_InitBStart;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "Bの増分";
                    if( this.m_LObject.Info.ContainsKey( "BIncrement" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "BIncrement" ].ToString();
                        this.m_InitBIncrement = this.m_LObject.Info[ "BIncrement" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_InitBIncrement;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "B";
                    if( this.m_LObject.Info.ContainsKey( "B" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "B" ].ToString();
                        this.m_InitB = this.m_LObject.Info[ "B" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_InitB;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                // t is shown for every header as long as the shape text lacks "矩形".
                if( this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "t";
                    if( this.m_LObject.Info.ContainsKey( "t" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "t" ].ToString();
                        this.m_Initt = this.m_LObject.Info[ "t" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_Initt;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "ΔS";
                    if( this.m_LObject.Info.ContainsKey( "DeltaS" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "DeltaS" ].ToString();
                        this.m_InitDeltaS = this.m_LObject.Info[ "DeltaS" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_InitDeltaS;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                // UseBarCenter picks one of two sets: bar-centre rows (ct, cb, plus cl for
                // non-rectangle "布基礎") or cover rows (kt, kb, plus kl for the same case). Example
                // for "布基礎" with no "矩形", no "立上り無し" and no dh row: b 01, h1 02, h2 03, B(初期値) 04,
                // Bの増分 05, B 06, t 07, ΔS 08, then ct 09, cb 10, cl 11.
                if( Footing.UseBarCenter ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "ct(上端筋芯)";
                    if( this.m_LObject.Info.ContainsKey( "ct" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "ct" ].ToString();
                        this.m_Initct = this.m_LObject.Info[ "ct" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_Initct;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "cb(下端筋芯)";
                    if( this.m_LObject.Info.ContainsKey( "cb" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "cb" ].ToString();
                        this.m_Initcb = this.m_LObject.Info[ "cb" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_Initcb;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                    if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                        i++;
                        row = this.m_Table.NewRow();
                        row[ "F_Item" ] = "cl(ﾍﾞｰｽ筋芯)";
                        // This reads the same key "cl(ﾍﾞｰｽ筋芯)" that the getter writes.
                        if( this.m_LObject.Info.ContainsKey( "cl(ﾍﾞｰｽ筋芯)" ) ) {
                            row[ "F_Value" ] = this.m_LObject.Info[ "cl(ﾍﾞｰｽ筋芯)" ].ToString();
                            this.m_Initcl = this.m_LObject.Info[ "cl(ﾍﾞｰｽ筋芯)" ].ToString();
                        }
                        else {
                            row[ "F_Value" ] = this.m_Initcl;
                        }
                        row[ "F_Order" ] = i.ToString( "00" );
                        this.m_Table.Rows.Add( row );
                    }

                }
                else {
                    // The getter writes these rows back to the kt, kb and kl keys.
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "kt(かぶり)";
                    if( this.m_LObject.Info.ContainsKey( "kt" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "kt" ].ToString();
                        this.m_Initkt = this.m_LObject.Info[ "kt" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_Initkt;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "kb(かぶり)";
                    if( this.m_LObject.Info.ContainsKey( "kb" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "kb" ].ToString();
                        this.m_Initkb = this.m_LObject.Info[ "kb" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_Initkb;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                    if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                        i++;
                        row = this.m_Table.NewRow();
                        row[ "F_Item" ] = "kl(かぶり)";
                        if( this.m_LObject.Info.ContainsKey( "kl" ) ) {
                            row[ "F_Value" ] = this.m_LObject.Info[ "kl" ].ToString();
                            this.m_Initkl = this.m_LObject.Info[ "kl" ].ToString();
                        }
                        else {
                            row[ "F_Value" ] = this.m_Initkl;
                        }
                        row[ "F_Order" ] = i.ToString( "00" );
                        this.m_Table.Rows.Add( row );
                    }
                }
                // The four bar rows are added for every type and shape. In the "布基礎" example above
                // they take 12 to 15, and ﾍﾞｰｽ筋 16 and 配力筋 17 follow.
                i++;
                row = this.m_Table.NewRow();
                row[ "F_Item" ] = "主筋(上)";
                if( this.m_LObject.Info.ContainsKey( "UpperMainBar" ) ) {
                    row[ "F_Value" ] = this.m_LObject.Info[ "UpperMainBar" ].ToString();
                    this.m_InitUpperMainBar = this.m_LObject.Info[ "UpperMainBar" ].ToString();
                }
                else {
                    row[ "F_Value" ] = this.m_InitUpperMainBar;
                }
                row[ "F_Order" ] = i.ToString( "00" );
                this.m_Table.Rows.Add( row );
                i++;
                row = this.m_Table.NewRow();
                row[ "F_Item" ] = "主筋(下)";
                if( this.m_LObject.Info.ContainsKey( "LowerMainBar" ) ) {
                    row[ "F_Value" ] = this.m_LObject.Info[ "LowerMainBar" ].ToString();
                    this.m_InitLowerMainBar = this.m_LObject.Info[ "LowerMainBar" ].ToString();
                }
                else {
                    row[ "F_Value" ] = this.m_InitLowerMainBar;
                }
                row[ "F_Order" ] = i.ToString( "00" );
                this.m_Table.Rows.Add( row );
                i++;
                row = this.m_Table.NewRow();
                row[ "F_Item" ] = "腹筋";
                if( this.m_LObject.Info.ContainsKey( "MidBar" ) ) {
                    row[ "F_Value" ] = this.m_LObject.Info[ "MidBar" ].ToString();
                    this.m_InitMidBar = this.m_LObject.Info[ "MidBar" ].ToString();
                }
                else {
                    row[ "F_Value" ] = this.m_InitMidBar;
                }
                row[ "F_Order" ] = i.ToString( "00" );
                this.m_Table.Rows.Add( row );
                i++;
                row = this.m_Table.NewRow();
                row[ "F_Item" ] = "ｽﾀｰﾗｯﾌﾟ";
                if( this.m_LObject.Info.ContainsKey( "Stirrup" ) ) {
                    row[ "F_Value" ] = this.m_LObject.Info[ "Stirrup" ].ToString();
                    this.m_InitStirrup = this.m_LObject.Info[ "Stirrup" ].ToString();
                }
                else {
                    row[ "F_Value" ] = this.m_InitStirrup;
                }
                row[ "F_Order" ] = i.ToString( "00" );
                this.m_Table.Rows.Add( row );
                // ﾍﾞｰｽ筋 and 配力筋 use the same "布基礎" and non-"矩形" test that the getter applies
                // before writing BaseBar and TransmitBar.
                if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "ﾍﾞｰｽ筋";
                    if( this.m_LObject.Info.ContainsKey( "BaseBar" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "BaseBar" ].ToString();
                        this.m_InitBaseBar = this.m_LObject.Info[ "BaseBar" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_InitBaseBar;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                if( textHeader == "布基礎" && this.cboShape.Text.IndexOf( "矩形" ) == -1 ) {
                    i++;
                    row = this.m_Table.NewRow();
                    row[ "F_Item" ] = "配力筋";
                    if( this.m_LObject.Info.ContainsKey( "TransmitBar" ) ) {
                        row[ "F_Value" ] = this.m_LObject.Info[ "TransmitBar" ].ToString();
                        this.m_InitTransmitBar = this.m_LObject.Info[ "TransmitBar" ].ToString();
                    }
                    else {
                        row[ "F_Value" ] = this.m_InitTransmitBar;
                    }
                    row[ "F_Order" ] = i.ToString( "00" );
                    this.m_Table.Rows.Add( row );
                }
                // テーブルの再表示
                this.Draw();
            }
            // 受渡用フラグの初期化
            this.InitializeFlag();
            // The title carries the object name and index only when m_Index is not -1: with index
            // 3 and a Name of "F1" it ends in "：基礎梁 F1[3]".
            if( this.m_Index != -1 ) {
                this.Text = Application.ProductName + "：基礎梁 "
                             + this.m_LObject.Name + "[" + this.m_Index.ToString() + "]";
            }
            else {
                this.Text = Application.ProductName + "：基礎梁";
            }
        }
    }

    /// <summary>
    /// フォームロード時
    /// </summary>
    private void frmFooting_Load( object sender, EventArgs e ) {
        // Any exception from the steps below is shown in a message box instead of propagating, and
        // the finally block runs AddHandler whether or not a step threw.
        try {
            // This builds the same title as the end of the setter.
            if( this.m_Index != -1 ) {
                this.Text = Application.ProductName + "：基礎梁 " + this.m_LObject.Name + "[" + this.m_Index.ToString() + "]";
            }
            else {
                this.Text = Application.ProductName + "：基礎梁";
            }
            // 編集対象がある場合
            if( this.m_LObject != null ) {
                this.rdoDokuritu.Enabled = false;
            }
            else {
                this.rdoNuno.Enabled = false;
                this.rdoBeta.Enabled = false;
                this.rdoDokuritu.Checked = true;

            }
            // The first shape is selected only when the combo has items and none is selected, so a
            // shape already set by the setter is kept.
            if( this.cboShape.Items.Count > 0
                 && this.cboShape.SelectedIndex == -1 )
                this.cboShape.SelectedIndex = 0;

            this.dp.Strings.Font = new Font( "ＭＳ ゴシック", 8f );
            this.Draw();
        }
        catch( Exception ex ) {
            MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
        }
        finally {
            // AddHandler runs after all the control changes above.
            this.AddHandler();
        }
    }

    /// <summary>
    /// フォーム終了時
    /// </summary>
    private void frmFooting_FormClosed( object sender, FormClosedEventArgs e ) {
        // 選択集合をクリア
        this.m_FormDesigner.ClearSelectedObjects();
    }
}
