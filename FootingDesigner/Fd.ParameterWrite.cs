/*
 * Saves the program's design settings to an XML parameter file. WriteParameter builds an in-memory
 * DataSet holding one table of key/value records, one row per setting, read from Footing, Slab and
 * VentHole members in a fixed sequence with no conditions. It then serializes that DataSet to the
 * path in m_ParameterFileName using Shift-JIS encoding. Each row carries a key, a Japanese label,
 * the value as text, a visibility flag and a zero-padded sequence number from a running counter.
 * Exceptions raised while building or writing are caught and dropped, and the finally block
 * releases whatever was created before the failure.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Xml;

namespace FootingDesigner
{
    public partial class Fd : IDisposable
    {
        /// <summary>
        /// Rebuilds the whole parameter file from the current settings on each call. The file is
        /// created or overwritten, not merged, so any setting without a block below is absent from
        /// the result. The method returns nothing, and exceptions inside the try block are
        /// swallowed. The caller therefore cannot tell from the call itself whether the file was
        /// written.
        /// </summary>
        public void WriteParameter()
        {
            // 【パラメータファイル】
            DataSet ds = null;
            // The disposable locals are declared outside the try and start as null. This lets the
            // finally block see which of them were actually created before an exception and
            // release only those.
            DataTable dt = null;
            DataColumn col = null;
            DataRow dr = null;
            // The stream and the writer are tracked separately even though the writer wraps the
            // stream. A failure can occur after the file is opened but before the writer exists,
            // and the finally block must still close the stream in that case.
            FileStream streamOut = null;
            XmlTextWriter writer = null;

            // Schema setup, row filling and file output all run inside this single try. A failure
            // at any step, whether reading a member, building a row or opening the file, leaves
            // through the same empty catch.
            try
            {
                // The DataSet name becomes the root element of the written XML. A reader of the
                // file must expect exactly this element name.
                ds = new DataSet("FootingDesigner");
                // The table name becomes the element repeated once per row in the output. The
                // table is built on its own here and only added to ds after all rows exist.
                dt = new DataTable("Parameter");

                // Five columns define each record, and their names become child element names in
                // the file, so renaming one changes the file format. F_Item is the key, F_Name the
                // label, F_Value the setting as text whatever its source type, F_Show the only
                // boolean column, and F_Order the sequence text.
                col = new DataColumn("F_Item", typeof(string));
                dt.Columns.Add(col);
                col = new DataColumn("F_Name", typeof(string));
                dt.Columns.Add(col);
                col = new DataColumn("F_Value", typeof(string));
                dt.Columns.Add(col);
                col = new DataColumn("F_Show", typeof(bool));
                dt.Columns.Add(col);
                // F_Order is typed string rather than numeric. Its zero padding is therefore kept
                // exactly as produced when the row is written out.
                col = new DataColumn("F_Order", typeof(string));
                dt.Columns.Add(col);

                // Running sequence counter, incremented before each row is built. The first row
                // gets 1 and each later row gets one more, so F_Order values rise contiguously in
                // the same order the rows are added.
                int order = 0;

                // Every record below follows the same pattern: increment order, create a row from
                // the table schema, fill all five columns, then attach it. The row order in the
                // file is the order of these blocks. A new setting is persisted only if a block
                // for it is added here.
                order++;
                // NewRow returns a row shaped by the table's columns that is not yet part of Rows.
                // Reusing dr for each record works because Rows.Add has already taken the previous
                // row before dr is reassigned.
                dr = dt.NewRow();
                // F_Item holds the setting's key as an ASCII identifier, while F_Name holds a
                // Japanese label. Both are plain strings written verbatim.
                dr["F_Item"] = "ConcreteType";
                dr["F_Name"] = "ｺﾝｸﾘｰﾄ種別";
                // F_Value is typed string. Values assigned here without an explicit ToString are
                // converted by the column to their text form before being stored.
                dr["F_Value"] = Footing.ConcreteType;
                dr["F_Show"] = true;
                // The format string pads to four digits, so order 1 becomes "0001" and order 10
                // becomes "0010". As text, "0009" sorts before "0010", whereas unpadded "9" would
                // sort after "10". A value above 9999 would simply gain a fifth digit.
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "Fc";
                dr["F_Name"] = "ｺﾝｸﾘｰﾄの設計基準強度(N/mm2)";
                dr["F_Value"] = Footing.Fc;
                // Fc is one of five rows written with F_Show false; the other four are the
                // allowable tensile stress rows after LargeBar. Every other row in the table is
                // written with F_Show true.
                dr["F_Show"] = false;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // SmallBar and LargeBar hold the bar type for the two diameter ranges named in
                // their labels: D10 to D16, and D19 upward. Their order values are "0003" and
                // "0004", right after ConcreteType and Fc.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SmallBar";
                dr["F_Name"] = "細径鉄筋種別(D10～D16)";
                dr["F_Value"] = Footing.SmallBar;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LargeBar";
                dr["F_Name"] = "太径鉄筋種別(D19～)";
                dr["F_Value"] = Footing.LargeBar;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Allowable tensile stresses are written as two long-term/short-term pairs. One
                // pair covers the small-bar range and one the large-bar range, matching the two
                // bar type rows above.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "ftlSmall";
                dr["F_Name"] = "鉄筋(～D16)の長期許容引張応力度(N/mm2)";
                dr["F_Value"] = Footing.ftlSmall;
                dr["F_Show"] = false;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "ftsSmall";
                dr["F_Name"] = "鉄筋(～D16)の短期許容引張応力度(N/mm2)";
                dr["F_Value"] = Footing.ftsSmall;
                dr["F_Show"] = false;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "ftlLarge";
                dr["F_Name"] = "鉄筋(D19～)の長期許容引張応力度(N/mm2)";
                dr["F_Value"] = Footing.ftlLarge;
                dr["F_Show"] = false;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "ftsLarge";
                dr["F_Name"] = "鉄筋(D19～)の短期許容引張応力度(N/mm2)";
                dr["F_Value"] = Footing.ftsLarge;
                dr["F_Show"] = false;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Unit weights follow for reinforced concrete, plain concrete and backfill, each
                // labelled in kN/m3.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SgRc";
                dr["F_Name"] = "鉄筋ｺﾝｸﾘｰﾄの比重(kN/m3)";
                dr["F_Value"] = Footing.SgRc;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SgC";
                dr["F_Name"] = "ｺﾝｸﾘｰﾄの比重(kN/m3)";
                dr["F_Value"] = Footing.SgC;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SgSoil";
                dr["F_Name"] = "埋め戻しの比重(kN/m3)";
                dr["F_Value"] = Footing.SgSoil;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "EarthPressureCoef";
                dr["F_Name"] = "土圧係数";
                dr["F_Value"] = Footing.EarthPressureCoef;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // The label states a permitted range of 1 to 4 for AlphaMax. Nothing in this
                // method checks the member, so whatever it holds is written as it stands.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "AlphaMax";
                dr["F_Name"] = "せん断ｽﾊﾟﾝ比αの最大値(1 <= α <= 4)";
                dr["F_Value"] = Footing.AlphaMax;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // BaseExtRatio is, per its label, the limit on base overhang divided by base
                // thickness. BaseMax right after it is a width in millimetres.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "BaseExtRatio";
                dr["F_Name"] = "ﾍﾞｰｽの跳ね出し寸法/ﾍﾞｰｽ厚の最大値";
                dr["F_Value"] = Footing.BaseExtRatio;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "BaseMax";
                dr["F_Name"] = "ﾍﾞｰｽ幅最大値(mm)";
                dr["F_Value"] = Footing.BaseMax;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Stirrup and base bar pitch limits are each written maximum first, then minimum.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "StirrupPitchMax";
                dr["F_Name"] = "ｽﾀｰﾗｯﾌﾟの最大ﾋﾟｯﾁ(mm)";
                dr["F_Value"] = Footing.StirrupPitchMax;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "StirrupPitchMin";
                dr["F_Name"] = "ｽﾀｰﾗｯﾌﾟの最小ﾋﾟｯﾁ(mm)";
                dr["F_Value"] = Footing.StirrupPitchMin;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "BaseBarPitchMax";
                dr["F_Name"] = "ﾍﾞｰｽ筋の最大ﾋﾟｯﾁ(mm)";
                dr["F_Value"] = Footing.BaseBarPitchMax;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "BaseBarPitchMin";
                dr["F_Name"] = "ﾍﾞｰｽ筋の最小ﾋﾟｯﾁ(mm)";
                dr["F_Value"] = Footing.BaseBarPitchMin;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Cover rows: stirrup top and bottom, base bottom, then lateral cover given
                // separately for single stirrups, double stirrups and distribution bars.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "StirrupKt";
                dr["F_Name"] = "ｽﾀｰﾗｯﾌﾟ上部のかぶり(mm)";
                dr["F_Value"] = Footing.StirrupKt;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "StirrupKb";
                dr["F_Name"] = "ｽﾀｰﾗｯﾌﾟ下部のかぶり(mm)";
                dr["F_Value"] = Footing.StirrupKb;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "StirrupKl";
                dr["F_Name"] = "ﾍﾞｰｽ下部のかぶり(mm)";
                dr["F_Value"] = Footing.StirrupKl;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "StirrupKs";
                dr["F_Name"] = "ｽﾀｰﾗｯﾌﾟ(ｼﾝｸﾞﾙ)の横方向かぶり厚(mm)";
                dr["F_Value"] = Footing.StirrupKs;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "StirrupKsDouble";
                dr["F_Name"] = "ｽﾀｰﾗｯﾌﾟ(ﾀﾞﾌﾞﾙ)の横方向かぶり厚(mm)";
                dr["F_Value"] = Footing.StirrupKsDouble;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "TransmitBarKs";
                dr["F_Name"] = "配力筋の横方向かぶり厚(mm)";
                dr["F_Value"] = Footing.TransmitBarKs;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Bar centre offsets come in two sets. The single-layer pair is measured to the
                // bar centre, and the two-layer pair is measured to the midpoint between the two
                // bars, per the labels.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "UpperBarCenter";
                dr["F_Name"] = "1段筋の場合の基礎梁上面～上端筋中心(mm)";
                dr["F_Value"] = Footing.UpperBarCenter;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LowerBarCenter";
                dr["F_Name"] = "1段筋の場合の基礎梁下面～下端筋中心(mm)";
                dr["F_Value"] = Footing.LowerBarCenter;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "DualUpperBarCenter";
                dr["F_Name"] = "2段筋の場合の基礎梁上面～上端筋中心(2本の中間)(mm)";
                dr["F_Value"] = Footing.DualUpperBarCenter;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "DualLowerBarCenter";
                dr["F_Name"] = "2段筋の場合の基礎梁下面～下端筋中心(2本の中間)(mm)";
                dr["F_Value"] = Footing.DualLowerBarCenter;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // DualMainBarPitch is the spacing used once the main bars go to two layers. It
                // sits between the two-layer offsets and the hookless offsets.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "DualMainBarPitch";
                dr["F_Name"] = "主筋が2段となった場合のﾋﾟｯﾁ(mm)";
                dr["F_Value"] = Footing.DualMainBarPitch;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // These two offsets are measured from the stirrup ends for the hookless case named
                // in their labels. They complement the HasStirrupHook switch written further down.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "UpperBarCenterFromStpTop";
                dr["F_Name"] = "ﾌｯｸ無の場合のｽﾀｰﾗｯﾌﾟ上端～上端筋中心(mm)";
                dr["F_Value"] = Footing.UpperBarCenterFromStpTop;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LowerBarCenterFromStpBottom";
                dr["F_Name"] = "ﾌｯｸ無の場合のｽﾀｰﾗｯﾌﾟ下端～下端筋中心(mm)";
                dr["F_Value"] = Footing.LowerBarCenterFromStpBottom;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // MainBarMin and MainBarMax are assigned without ToString, so their stored text
                // comes from the column's own conversion of the member value.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "MainBarMin";
                dr["F_Name"] = "主筋最小径";
                dr["F_Value"] = Footing.MainBarMin;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "MainBarMax";
                dr["F_Name"] = "主筋最大径";
                dr["F_Value"] = Footing.MainBarMax;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Rounding increments for computed pitches, for stirrups and base bars. The slab
                // equivalent is written later as SlabPitchRound.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "StirrupPitchRound";
                dr["F_Name"] = "ｽﾀｰﾗｯﾌﾟﾋﾟｯﾁの丸め寸法(mm)";
                dr["F_Value"] = Footing.StirrupPitchRound;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "BaseBarPitchRound";
                dr["F_Name"] = "ﾍﾞｰｽ筋ﾋﾟｯﾁの丸め寸法(mm)";
                dr["F_Value"] = Footing.BaseBarPitchRound;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // From here the switches are converted explicitly with ToString before assignment.
                // F_Value then holds exactly the text that ToString returns for the member's type,
                // and a reader must parse that same text form back.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "UseBeamAtMin";
                dr["F_Name"] = "主筋鉄筋量の算定に最小鉄筋量を考慮するか否か";
                dr["F_Value"] = Footing.UseBeamAtMin.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "UseBarCenter";
                dr["F_Name"] = "主筋位置を鉄筋中心で押さえるか否か";
                dr["F_Value"] = Footing.UseBarCenter.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "HasStirrupHook";
                dr["F_Name"] = "ｽﾀｰﾗｯﾌﾟはﾌｯｸ付きか否か";
                dr["F_Value"] = Footing.HasStirrupHook.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "IsMainBarDualSame";
                dr["F_Name"] = "主筋が2段の場合、鉄筋径を揃えるか否か";
                dr["F_Value"] = Footing.IsMainBarDualSame.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "IsMainBarSame";
                dr["F_Name"] = "上端筋・下端筋の鉄筋径をそろえるか否か";
                dr["F_Value"] = Footing.IsMainBarSame.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "IsFulcrumCrossPoint";
                dr["F_Name"] = "基礎梁十字交差部を支点とするか否か";
                dr["F_Value"] = Footing.IsFulcrumCrossPoint.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // DesignLoad is also stored through ToString, so the file holds its text form
                // rather than any underlying numeric value.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "DesignLoad";
                dr["F_Name"] = "べた基礎基礎梁の設計荷重の取り方";
                dr["F_Value"] = Footing.DesignLoad.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // TriangleRatio is read from Slab, not Footing, although it sits among the footing
                // rows. Its F_Order comes from its position in this sequence, not from its source.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "TriangleRatio";
                dr["F_Name"] = "亀甲分割時の三角形ｴﾘｱの負担幅割増係数";
                dr["F_Value"] = Slab.TriangleRatio;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Three joint switches follow for main bars, web bars and distribution bars, each
                // stored via ToString.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "JointMainBar";
                dr["F_Name"] = "主筋同士に継手を設けるか否か";
                dr["F_Value"] = Footing.JointMainBar.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "JointMidBar";
                dr["F_Name"] = "腹筋同士に継手を設けるか否か";
                dr["F_Value"] = Footing.JointMidBar.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "JointTransmitBar";
                dr["F_Name"] = "配力筋同士に継手を設けるか否か";
                dr["F_Value"] = Footing.JointTransmitBar.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Leveling concrete thickness and projection, then cobblestone thickness, all in
                // millimetres per their labels.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LevelingConcreteThickness";
                dr["F_Name"] = "捨てｺﾝｸﾘｰﾄ厚(mm)";
                dr["F_Value"] = Footing.LevelingConcreteThickness;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LevelingConcreteExtLength";
                dr["F_Name"] = "捨てｺﾝｸﾘｰﾄ出寸法(mm)";
                dr["F_Value"] = Footing.LevelingConcreteExtLength;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CobbleStoneThickness";
                dr["F_Name"] = "割栗厚(mm)";
                dr["F_Value"] = Footing.CobbleStoneThickness;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Slab keys carry a Slab prefix even where the member does not.
                // Slab.StandardThickness is written as SlabStandardThickness and Slab.MinPitch as
                // SlabBarMinPitch, so F_Item does not always equal the member name.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabStandardThickness";
                dr["F_Name"] = "標準ｽﾗﾌﾞ厚(mm)";
                dr["F_Value"] = Slab.StandardThickness;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabStandardLevel";
                dr["F_Name"] = "GL～ｽﾗﾌﾞ天端(mm)";
                dr["F_Value"] = Slab.StandardLevel;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabBarMinPitch";
                dr["F_Name"] = "ｽﾗﾌﾞ筋の最小ﾋﾟｯﾁ(mm)";
                dr["F_Value"] = Slab.MinPitch;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabBarMaxPitch";
                dr["F_Name"] = "ｽﾗﾌﾞ筋の最大ﾋﾟｯﾁ(mm)";
                dr["F_Value"] = Slab.MaxPitch;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabUpperBarCenter";
                dr["F_Name"] = "ｼﾝｸﾞﾙ配筋の場合のｽﾗﾌﾞ上面～ｽﾗﾌﾞ上端筋中心(mm)";
                dr["F_Value"] = Slab.UpperBarCenter;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabLowerBarCenter";
                dr["F_Name"] = "ｼﾝｸﾞﾙ配筋の場合のｽﾗﾌﾞ下面～ｽﾗﾌﾞ下端筋中心(mm)";
                dr["F_Value"] = Slab.LowerBarCenter;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // The double-layout offsets mirror the single-layout pair above and follow it in
                // the same top-then-bottom order.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabDoubleUpperBarCenter";
                dr["F_Name"] = "ﾀﾞﾌﾞﾙ配筋の場合のｽﾗﾌﾞ上面～ｽﾗﾌﾞ上端筋中心(mm)";
                dr["F_Value"] = Slab.DoubleUpperBarCenter;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabDoubleLowerBarCenter";
                dr["F_Name"] = "ﾀﾞﾌﾞﾙ配筋の場合のｽﾗﾌﾞ下面～ｽﾗﾌﾞ下端筋中心(mm)";
                dr["F_Value"] = Slab.DoubleLowerBarCenter;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // EndLength is the bend length for slab bars at the edges. PitchRound after it is
                // the slab's rounding increment.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabEndLength";
                dr["F_Name"] = "端部ｽﾗﾌﾞ筋の曲げ長さ(mm)";
                dr["F_Value"] = Slab.EndLength;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabPitchRound";
                dr["F_Name"] = "ｽﾗﾌﾞ筋ﾋﾟｯﾁの丸め寸法(mm)";
                dr["F_Value"] = Slab.PitchRound;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabMinBar";
                dr["F_Name"] = "ｽﾗﾌﾞ筋最小径";
                dr["F_Value"] = Slab.MinBar;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabMaxBar";
                dr["F_Name"] = "ｽﾗﾌﾞ筋最大径";
                dr["F_Value"] = Slab.MaxBar;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // SlabUseBarCenter is the slab counterpart of UseBarCenter, read from
                // Slab.UseBarCenter and likewise stored through ToString.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SlabUseBarCenter";
                dr["F_Name"] = "ｽﾗﾌﾞ筋位置を鉄筋中心で押さえるか否か";
                dr["F_Value"] = Slab.UseBarCenter.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // VentHole keys differ from their member names: StandardWidth is written as
                // VentHoleWidth, StandardHeight as VentHoleHeight, and IgnoreUnderWall as
                // IgnoreVentHoleUnderWall.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "VentHoleWidth";
                dr["F_Name"] = "人通口幅(mm)";
                dr["F_Value"] = VentHole.StandardWidth;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "VentHoleHeight";
                dr["F_Name"] = "人通口高さ(mm)";
                dr["F_Value"] = VentHole.StandardHeight;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "IgnoreVentHoleUnderWall";
                dr["F_Name"] = "壁下の人通口を最小鉄筋量とするか否か";
                dr["F_Value"] = VentHole.IgnoreUnderWall.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);


                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "UseUnit";
                dr["F_Name"] = "ﾕﾆｯﾄ鉄筋を使用するか否か";
                dr["F_Value"] = Footing.UseUnit.ToString();
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // UnitMaxLength is written whatever value UseUnit holds, so the file contains both
                // rows in either case.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "UnitMaxLength";
                dr["F_Name"] = "ﾕﾆｯﾄ鉄筋の最大寸法(mm)";
                dr["F_Value"] = Footing.UnitMaxLength;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Cut lengths, lap lengths, straight joint lengths and corner joint lengths each
                // follow one pattern. There is a row per bar size, D10 up to D25 in ascending
                // order, with the size embedded in both key and label.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CutLengthD10";
                dr["F_Name"] = "D10の定尺寸法(mm)";
                dr["F_Value"] = Footing.CutLengthD10;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CutLengthD13";
                dr["F_Name"] = "D13の定尺寸法(mm)";
                dr["F_Value"] = Footing.CutLengthD13;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CutLengthD16";
                dr["F_Name"] = "D16の定尺寸法(mm)";
                dr["F_Value"] = Footing.CutLengthD16;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CutLengthD19";
                dr["F_Name"] = "D19の定尺寸法(mm)";
                dr["F_Value"] = Footing.CutLengthD19;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CutLengthD22";
                dr["F_Name"] = "D22の定尺寸法(mm)";
                dr["F_Value"] = Footing.CutLengthD22;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CutLengthD25";
                dr["F_Name"] = "D25の定尺寸法(mm)";
                dr["F_Value"] = Footing.CutLengthD25;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Lap splice lengths in millimetres per bar size, in the same size order as the
                // cut lengths above.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LapLengthD10";
                dr["F_Name"] = "D10の重ね継手長さ(mm)";
                dr["F_Value"] = Footing.LapLengthD10;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LapLengthD13";
                dr["F_Name"] = "D13の重ね継手長さ(mm)";
                dr["F_Value"] = Footing.LapLengthD13;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LapLengthD16";
                dr["F_Name"] = "D16の重ね継手長さ(mm)";
                dr["F_Value"] = Footing.LapLengthD16;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LapLengthD19";
                dr["F_Name"] = "D19の重ね継手長さ(mm)";
                dr["F_Value"] = Footing.LapLengthD19;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LapLengthD22";
                dr["F_Name"] = "D22の重ね継手長さ(mm)";
                dr["F_Value"] = Footing.LapLengthD22;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "LapLengthD25";
                dr["F_Name"] = "D25の重ね継手長さ(mm)";
                dr["F_Value"] = Footing.LapLengthD25;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // Straight joint bar lengths per bar size, keyed with an S prefix to separate them
                // from the C-prefixed corner joint rows that follow.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SJointLengthD10";
                dr["F_Name"] = "D10のｽﾄﾚｰﾄ継手筋長さ(mm)";
                dr["F_Value"] = Footing.SJointLengthD10;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SJointLengthD13";
                dr["F_Name"] = "D13のｽﾄﾚｰﾄ継手筋長さ(mm)";
                dr["F_Value"] = Footing.SJointLengthD13;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SJointLengthD16";
                dr["F_Name"] = "D16のｽﾄﾚｰﾄ継手筋長さ(mm)";
                dr["F_Value"] = Footing.SJointLengthD16;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SJointLengthD19";
                dr["F_Name"] = "D19のｽﾄﾚｰﾄ継手筋長さ(mm)";
                dr["F_Value"] = Footing.SJointLengthD19;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SJointLengthD22";
                dr["F_Name"] = "D22のｽﾄﾚｰﾄ継手筋長さ(mm)";
                dr["F_Value"] = Footing.SJointLengthD22;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "SJointLengthD25";
                dr["F_Name"] = "D25のｽﾄﾚｰﾄ継手筋長さ(mm)";
                dr["F_Value"] = Footing.SJointLengthD25;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CJointLengthD10";
                dr["F_Name"] = "D10のｺｰﾅｰ継手筋長さ(mm)";
                dr["F_Value"] = Footing.CJointLengthD10;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CJointLengthD10";
                dr["F_Name"] = "D10のｺｰﾅｰ継手筋長さ(mm)";
                dr["F_Value"] = Footing.CJointLengthD10;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CJointLengthD13";
                dr["F_Name"] = "D13のｺｰﾅｰ継手筋長さ(mm)";
                dr["F_Value"] = Footing.CJointLengthD13;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CJointLengthD16";
                dr["F_Name"] = "D16のｺｰﾅｰ継手筋長さ(mm)";
                dr["F_Value"] = Footing.CJointLengthD16;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CJointLengthD19";
                dr["F_Name"] = "D19のｺｰﾅｰ継手筋長さ(mm)";
                dr["F_Value"] = Footing.CJointLengthD19;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CJointLengthD22";
                dr["F_Name"] = "D22のｺｰﾅｰ継手筋長さ(mm)";
                dr["F_Value"] = Footing.CJointLengthD22;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // The D25 corner joint row is the last record added, so it carries the highest
                // F_Order in the file.
                order++;
                dr = dt.NewRow();
                dr["F_Item"] = "CJointLengthD25";
                dr["F_Name"] = "D25のｺｰﾅｰ継手筋長さ(mm)";
                dr["F_Value"] = Footing.CJointLengthD25;
                dr["F_Show"] = true;
                dr["F_Order"] = order.ToString("0000");
                dt.Rows.Add(dr);

                // The table is attached only after all rows are filled. From here it belongs to
                // ds, which is why the Parameter elements appear beneath the FootingDesigner root
                // when written.
                ds.Tables.Add(dt);
                // FileMode.Create creates the file, or truncates it if it already exists, once
                // this line succeeds. If the path cannot be opened, the exception goes to the
                // empty catch and nothing is written.
                streamOut = new FileStream(m_ParameterFileName, FileMode.Create);
                // The writer encodes with Shift-JIS, so the Japanese labels are stored as
                // Shift-JIS bytes. Any reader must decode with that encoding or honour the XML
                // declaration.
                writer = new XmlTextWriter(streamOut, System.Text.Encoding.GetEncoding("Shift-JIS"));
                // Indented output puts each element on its own line, which only affects the file's
                // layout, not its content.
                writer.Formatting = Formatting.Indented;
                // WriteStartDocument emits the XML declaration, naming the encoding, ahead of the
                // data. The DataSet content then follows as the document's root element.
                writer.WriteStartDocument();

                // WriteXml on a writer with no mode argument writes data only, without an inline
                // schema. Each row becomes a Parameter element with one child per column, column
                // types are not recorded, and F_Show appears as the text true or false.
                ds.WriteXml(writer);
                // Closing the XmlTextWriter flushes buffered output and also closes the underlying
                // stream. The explicit stream close after it has no further effect on a stream
                // that is already closed.
                writer.Close();
                streamOut.Close();
            }
            catch
            {
                // NOP
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (col != null) col.Dispose();
                // The WriteState check skips the writer when the normal path already closed it. It
                // closes the writer here only when an exception left it open, which also closes
                // the wrapped stream.
                if (writer != null && writer.WriteState != WriteState.Closed) writer.Close();
                // Closing the stream again does nothing when it is already closed. It releases the
                // file handle when the failure came after the file was opened but before the
                // writer was created or closed.
                if (streamOut != null) streamOut.Close();
            }
        }
    }
}
