/*
 * Holds a footing section's dimensions, cover values and reinforcement strings. It works out
 * dependent values on each read: eccentricity, slab levels, cover to bar centre, bar counts and
 * section area. It also turns the bar strings into labelled placement points and stirrup line
 * sets. The bar strings are parsed the same way throughout: groups split on '+' (or ',' in several
 * readers), a group "n-name" stands for n bars, a bar size comes from the two characters after the
 * first, and a pitch comes from the text after '@'. Points use x from a centre line at 0 and y = 0
 * between an upper part of height h1 and a lower part of height h2. Nothing derived is cached, but
 * order matters: setting b resets bo, and ctString and cbString read IsDouble when assigned.
 */
using SYRALIO;
using OpenTK.Graphics.OpenGL4;
using OpenTK.Mathematics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace FootingDesigner
{
    public partial class Footing : IDisposable
    {
        #region プロパティ

        /// <summary>対象構造物の重量比</summary>
        public float WeightRatio
        {
            get { return m_WeightRatio; }
            set { m_WeightRatio = value; }
        }

        public PointF MidPoint
        {
            // Delegates to the linked line object, so the value follows that object rather than
            // any field held here; IsHorizontal and IsVertical work the same way.
            get { return m_LObject.MidPoint; }
        }

        public string Location
        {
            get { return m_Location; }
        }

        public string Range
        {
            get { return m_Range; }
        }

        public string LocationAndRange
        {
            // The two parts are joined with one space; when either part is empty the result keeps
            // a leading or trailing space.
            get { return m_Location + " " + m_Range; }
        }

        public bool IsHorizontal
        {
            get { return m_LObject.IsHorizontal; }
        }

        public bool IsVertical
        {
            get { return m_LObject.IsVertical; }
        }

        public bool IsBottomOuter
        {
            get { return m_IsBottomOuter; }
        }

        /// <summary>記号</summary> 
        public string Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }

        /// <summary>種類</summary> 
        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }


        /// <summary>べた基礎のこども基礎か</summary>
        public bool IsBeta
        {
            get
            {
                // Only an exact match of the type string counts; any other text, including the
                // same word with extra spaces, gives false.
                if (m_Type == "べた基礎")
                    return true;
                else
                    return false;
            }
        }

        /// <summary>偏心基礎か</summary>
        public bool IsEccentric
        {
            get
            {
                // Exactly the L and stepped-cantilever shapes, with and without the _W variant,
                // count as eccentric; these are the same shapes for which e returns a nonzero
                // offset.
                if (m_Shape == FootingShapeEnum.NunoL ||
                    m_Shape == FootingShapeEnum.NunoL_W ||
                    m_Shape == FootingShapeEnum.NunoTiH ||
                    m_Shape == FootingShapeEnum.NunoTiH_W)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>ビーム型の布基礎か</summary>
        public bool IsRectBeam
        {
            get
            {
                // Only the two rectangular beam shapes qualify; for them the B property reports
                // the column width instead of the stored base width.
                if (m_Shape == FootingShapeEnum.NunoRect ||
                    m_Shape == FootingShapeEnum.NunoRect_W)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>偏心距離</summary>
        public float e
        {
            get
            {
                // Offset of the column centre from the base centre. Example: B = 600 and b = 150
                // give 300 - 75 = 225 for the L shapes; with Bs = 50 the stepped shapes give 175.
                // Every other shape yields 0, matching IsEccentric being false for them.
                if (m_Shape == FootingShapeEnum.NunoL ||
                    m_Shape == FootingShapeEnum.NunoL_W)
                    return m_B / 2 - m_b / 2f;   // L型基礎
                else if (m_Shape == FootingShapeEnum.NunoTiH ||
                    m_Shape == FootingShapeEnum.NunoTiH_W)
                    return m_B / 2 - m_b / 2f - m_Bs;   // 段違い片持ち基礎
                else
                    return 0;
            }
        }

        /// <summary>形状</summary>
        public FootingShapeEnum Shape
        {
            get { return m_Shape; }
            set { m_Shape = value; }
        }

        /// <summary>中箱の基礎か</summary>
        public bool IsDouble
        {
            // IsDouble switches the bar point layouts, the dual-bar thresholds and which fields
            // ctString and cbString read and write, so it should be set before those strings are
            // assigned.
            get { return m_IsDouble; }
            set { m_IsDouble = value; }
        }

        /// <summary>カンチの基礎か</summary>
        public bool IsCanti
        {
            get { return m_IsCanti; }
            set { m_IsCanti = value; }
        }

        /// <summary>左カンチか</summary>
        public bool IsLeftCanti
        {
            get { return m_IsLeftCanti; }
            set { m_IsLeftCanti = value; }
        }


        /// <summary>算定対象外か</summary>
        public bool Except
        {
            get { return m_Except; }
        }


        /// <summary>柱幅</summary>
        public float b
        {
            get { return m_b; }
            set
            {
                // Setting b also resets the outer column width to half of b, overwriting any
                // earlier bo; assign bo after b when the split should not be even.
                m_b = value;
                m_bo = m_b / 2; // 柱外側幅
            }
        }

        /// <summary>2本柱の柱寸法</summary>
        public float bDouble
        {
            get { return m_bDouble; }
            set { m_bDouble = value; }
        }

        /// <summary>柱外側幅</summary>
        public float bo
        {
            get { return m_bo; }
            set { m_bo = value; }
        }

        /// <summary>柱内部幅</summary>
        public float bi
        {
            // Derived from the current b and bo, so it shifts whenever either changes; for b = 150
            // with the default half split it is 75.
            get { return m_b - m_bo; }
        }

        /// <summary>柱上端から上端筋までの距離</summary>
        public float h1
        {
            get { return m_h1; }
            set { m_h1 = value; }
        }

        /// <summary>柱下端から下端筋までの距離</summary>
        public float h2
        {
            get { return m_h2; }
            set { m_h2 = value; }
        }

        /// <summary>ハンチ高さ</summary>
        public float h3
        {
            get { return m_h3; }
            set { m_h3 = value; }
        }

        /// <summary>柱下端からハンチ開始位置までの距離</summary>
        public float dh
        {
            get { return m_dh; }
            set { m_dh = value; }
        }

        /// <summary>基礎外形の高さ</summary> 
        public float D
        {
            // Section height is the sum of the parts above and below the datum used by the point
            // methods, where the top face sits at +h1 and the bottom face at -h2.
            get { return m_h1 + m_h2; }
        }


        /// <summary>外側幅の計算開始値</summary>
        public float BStart
        {
            get { return m_BStart; }
            set { m_BStart = value; }
        }

        /// <summary>内側幅の計算開始値</summary>
        public float BuStart
        {
            get { return m_BuStart; }
            set { m_BuStart = value; }
        }

        /// <summary>外側幅の増分</summary>
        public float BIncrement
        {
            get { return m_BIncrement; }
            set { m_BIncrement = value; }
        }

        /// <summary>内側幅の増分</summary>
        public float BuIncrement
        {
            get { return m_BuIncrement; }
            set { m_BuIncrement = value; }
        }


        /// <summary>基礎外部幅</summary>
        public float Bo
        {
            get { return m_Bo; }
            set { m_Bo = value; }
        }

        /// <summary>基礎内部幅</summary>
        public float Bi
        {
            // Subtracts from the stored width field, not from the B property, so for the
            // rectangular beam shapes it does not use the column width that B reports.
            get { return m_B - m_Bo; }
        }

        /// <summary>ステップ長</summary>
        public float Bs
        {
            get { return m_Bs; }
            set { m_Bs = value; }
        }

        /// <summary>中柱の場合の内側間隔</summary>
        public float B1
        {
            get { return m_B1; }
            set { m_B1 = value; }
        }

        /// <summary>中柱の場合の柱間</summary>
        public float B2
        {
            get { return m_B2; }
            set { m_B2 = value; }
        }

        /// <summary>
        ///  基礎幅
        /// 通常べた基礎の幅：地中梁幅を1段目の立上りの幅としたもの（ただしステップを持つ場合は
        /// ０．５ステップがカバーされるように１段目の幅を広げる）
        /// ２段目以上：その下の段の立上がり寸法ｂ０１より（ｂ１－ｂｓ＋ｂ０１）の寸法で外立上りとする。
        /// ただし１段目が端部であれば外形ライン、中間部であれば地中梁内法ラインとする。
        /// ｂｓはステップのある方を外側とした時のステップ幅
        /// </summary>
        public float B
        {
            get
            {
                // For the rectangular beam shapes the width reported is the column width b, and
                // the stored width is left untouched; the setter always writes the stored field
                // whatever the shape.
                if (m_Shape != FootingShapeEnum.NunoRect && m_Shape != FootingShapeEnum.NunoRect_W)
                    return m_B;
                else
                    return m_b;
            }
            set { m_B = value; }
        }
        
        /// <summary>
        /// 基礎の張り出し長さ
        /// </summary>
        public float BaseExtLength
        {
            get
            {
                // Only NunoL and NunoL_W count the whole excess width as a one-sided projection.
                // Every other shape splits it evenly between the two sides.
                if (m_Shape == FootingShapeEnum.NunoL ||
                    m_Shape == FootingShapeEnum.NunoL_W)
                    return m_B - m_b;
                else    
                    return (m_B - m_b) / 2;
            }

        }

        /// <summary>ステップのおさまり</summary>
        public float t
        {
            get { return m_t; }
            set { m_t = value; }
        }

        /// <summary>ステップの増分</summary>
        public float DeltaS
        {
            get { return m_DeltaS; }
            set { m_DeltaS = value; }
        }

        /// <summary>基礎外部側のスラブ高さ</summary>
        public float So
        {
            // Example: h2 = 300 and t = 150 give So = 150; with DeltaS = 50, Si becomes 200, so
            // the inner slab level always differs from the outer one by exactly DeltaS.
            get { return m_h2 - m_t; }
        }

        /// <summary>基礎内部側のスラブ高さ</summary>
        public float Si
        {
            get { return m_h2 - m_t + m_DeltaS; }
        }

        /// <summary>梁上端かぶり</summary>
        public float kt
        {
            get { return m_kt; }
            set { m_kt = value; }
        }

        /// <summary>梁下端かぶり</summary>
        public float kb
        {
            get { return m_kb; }
            set { m_kb = value; }
        }

        /// <summary>梁側かぶり</summary>
        public float kl
        {
            get { return m_kl; }
            set { m_kl = value; }
        }

        /// <summary>上端主筋かぶり1段目</summary>
        public float ct1
        {
            get { return m_ct1; }
            set { m_ct1 = value; }
        }

        /// <summary>下端主筋かぶり1段目</summary>
        public float cb1
        {
            get { return m_cb1; }
            set { m_cb1 = value; }
        }

        /// <summary>上端主筋かぶり2段目</summary>
        public float ct2
        {
            get { return m_ct2; }
            set { m_ct2 = value; }
        }

        /// <summary>下端主筋かぶり2段目</summary>
        public float cb2
        {
            get { return m_cb2; }
            set { m_cb2 = value; }
        }

        /// <summary>2本柱の場合の鉄筋の配置位置</summary>
        public float cx
        {
            get { return m_cx; }
            set { m_cx = value; }
        }

        /// <summary>梁長さ引張配筋の場合の鉄筋のかぶり</summary>
        public float cl
        {
            get { return m_cl; }
            set { m_cl = value; }
        }


        /// <summary>上端鉄筋かぶり</summary>
        public float ct
        {
            // There are two modes. With bar-centre input, the stored first- or second-layer cover
            // is returned as is, chosen by IsUpperDual. Otherwise the cover to the bar centre is
            // built up from the concrete cover, then either the stirrup diameter plus the bar
            // radius or a stored offset.
            get
            {
                if (m_UseBarCenter)
                {
                    if (!IsUpperDual)
                        return m_ct1;
                    else
                        return m_ct2;
                }
                else
                {
                    if (m_HasStirrupHook)
                    {
                        // Stirrup diameter defaults to 10 and is replaced by the two characters
                        // after the first when they are numeric: "D13@200" gives 13. A one-digit
                        // size such as "D6@200" reads "6@", fails the check and keeps 10.
                        float ds = 10;
                        if (m_Stirrup.Length > 2 && Microsoft.VisualBasic.Information.IsNumeric(m_Stirrup.Substring(1, 2)))
                            ds = Convert.ToSingle(m_Stirrup.Substring(1, 2));

                        // 主筋
                        float barDiameter = 13;

                        string[] s = m_UpperMainBar.Split('+');
                        for (int i = 0; i < s.Length; i++)
                        {
                            string s0 = s[i];
                            int index = s[i].IndexOf("-");
                            if (index != -1)
                                s0 = s[i].Substring(index + 1);

                            if (s0.Length > 2 && Microsoft.VisualBasic.Information.IsNumeric(s0.Substring(1, 2)))
                            {
                                float d0 = Convert.ToSingle(s0.Substring(1, 2));
                                if (d0 > barDiameter)
                                    barDiameter = d0;
                            }
                        }

                        // Example: kt = 40, stirrup D10 and upper bars "2-D22" give 40 + 10 + 11 =
                        // 61. Because that string counts as two bars, half the dual pitch is
                        // added, e.g. 25 more for a pitch of 50, giving 86.
                        float ret = m_kt + ds + barDiameter / 2;
                        if (IsUpperDual)
                            ret += m_DualMainBarPitch / 2;

                        return ret;
                    }
                    else
                    {
                        // Without a stirrup hook, the stored offset from the stirrup top to the
                        // bar centre replaces the stirrup-plus-radius sum; the dual half-pitch
                        // rule still applies.
                        float ret = m_kt + m_UpperBarCenterFromStpTop;
                        if (IsUpperDual)
                            ret += m_DualMainBarPitch / 2;

                        return ret;
                    }
                }
            }
        }


        /// <summary>下端鉄筋かぶり</summary>
        public float cb
        {
            get
            {
                // Mirrors ct for the bottom face, with the same parsing and defaults, using kb,
                // the lower bar string, IsLowerDual and the offset from the stirrup bottom.
                if (m_UseBarCenter)
                {
                    if (!IsLowerDual)
                        return m_cb1;
                    else
                        return m_cb2;
                }
                else
                {
                    if (m_HasStirrupHook)
                    {
                        float ds = 10;
                        if (m_Stirrup.Length > 2 && Microsoft.VisualBasic.Information.IsNumeric(m_Stirrup.Substring(1, 2)))
                            ds = Convert.ToSingle(m_Stirrup.Substring(1, 2));

                        // 主筋
                        float barDiameter = 13;

                        string[] s = m_LowerMainBar.Split('+');
                        for (int i = 0; i < s.Length; i++)
                        {
                            string s0 = s[i];
                            int index = s[i].IndexOf("-");
                            if (index != -1)
                                s0 = s[i].Substring(index + 1);

                            if (s0.Length > 2 && Microsoft.VisualBasic.Information.IsNumeric(s0.Substring(1, 2)))
                            {
                                float d0 = Convert.ToSingle(s0.Substring(1, 2));
                                if (d0 > barDiameter)
                                    barDiameter = d0;
                            }
                        }

                        float ret = m_kb + ds + barDiameter / 2;
                        if (IsLowerDual)
                            ret += m_DualMainBarPitch / 2;

                        return ret;
                    }
                    else
                    {
                        float ret = m_kb + m_LowerBarCenterFromStpBottom;
                        if (IsLowerDual)
                            ret += m_DualMainBarPitch / 2;

                        return ret;
                    }
                }
            }
        }


        /// <summary>上端主筋かぶり（1段目,2段目）左右共通の場合には"25,25"のように文字列で返す
        /// 2本柱の場合には＂左右,上下"の場合には"25,25"のように文字列で返す</summary>
        public string ctString
        {
            get
            {
                if (!m_IsDouble)
                {
                    // Non-double footings exchange the first- and second-layer covers as
                    // "ct1,ct2"; two-column ones exchange the side position cx and the first-layer
                    // cover. The same text therefore maps to different fields depending on
                    // IsDouble.
                    return m_ct1.ToString() + "," + m_ct2.ToString();
                }
                else
                {
                    return m_cx.ToString() + "," + m_ct1.ToString();
                }
            }
            set
            {
                // Text that does not split into exactly two comma parts is ignored and leaves the
                // fields unchanged; a non-numeric part makes Convert.ToSingle throw. The branch
                // taken depends on IsDouble at the moment of the set.
                string[] cts = value.Split(',');
                if (cts.Length == 2)
                {
                    if (!m_IsDouble)
                    {
                        m_ct1 = Convert.ToSingle(cts[0]);
                        m_ct2 = Convert.ToSingle(cts[1]);
                    }
                    else
                    {
                        m_cx = Convert.ToSingle(cts[0]);
                        m_ct1 = Convert.ToSingle(cts[1]);
                    }
                }
            }
        }

        /// <summary>下端主筋かぶり（1段目,2段目）左右共通の場合には"25,25"のように文字列で返す
        /// 2本柱の場合には＂左右,上下"の場合には"25,25"のように文字列で返す</summary>
        public string cbString
        {
            get
            {
                if (!m_IsDouble)
                {
                    return m_cb1.ToString() + "," + m_cb2.ToString();
                }
                else
                {
                    return m_cx.ToString() + "," + m_cb1.ToString();
                }
            }
            set
            {
                // Same rules as ctString. In double mode both setters write the shared cx, so
                // whichever string is assigned last decides it.
                string[] cbs = value.Split(',');
                if (cbs.Length == 2)
                {
                    if (!m_IsDouble)
                    {
                        m_cb1 = Convert.ToSingle(cbs[0]);
                        m_cb2 = Convert.ToSingle(cbs[1]);
                    }
                    else
                    {
                        m_cx = Convert.ToSingle(cbs[0]);
                        m_cb1 = Convert.ToSingle(cbs[1]);
                    }
                }
            }
        }

        /// <summary>上端主筋が2段筋か</summary>
        public bool IsUpperDual
        {
            get
            {
                // Counts bars: a group "n-name" adds n when n is numeric and nothing otherwise,
                // and a group without '-' adds 1. Groups split on '+' when present, else on ','.
                // Both "2-D22" and "D22+D19" count 2, which is dual for one column; two columns
                // need more than 3, matching the 2- and 4-bar layouts placed by the point methods.
                int num = 0;
                string[] s = m_UpperMainBar.Split(',');
                if (m_UpperMainBar.IndexOf("+") != -1)
                    s = m_UpperMainBar.Split('+');

                for (int i = 0; i < s.Length; i++)
                {
                    int index = s[i].IndexOf("-");
                    if (index != -1)
                    {
                        if (Microsoft.VisualBasic.Information.IsNumeric(s[i].Substring(0, index)))
                            num += Convert.ToInt32(s[i].Substring(0, index));
                    }
                    else
                    {
                        num += 1;
                    }
                }
                if (!m_IsDouble)
                    return num > 1;
                else
                    return num > 3;
            }
        }

        /// <summary>下端主筋が2段筋か</summary>
        public bool IsLowerDual
        {
            get
            {
                // Same counting and thresholds as IsUpperDual, applied to the lower main bar
                // string.
                int num = 0;
                string[] s = m_LowerMainBar.Split(',');
                if (m_LowerMainBar.IndexOf("+") != -1)
                    s = m_LowerMainBar.Split('+');

                for (int i = 0; i < s.Length; i++)
                {
                    int index = s[i].IndexOf("-");
                    if (index != -1)
                    {
                        if (Microsoft.VisualBasic.Information.IsNumeric(s[i].Substring(0, index)))
                            num += Convert.ToInt32(s[i].Substring(0, index));
                    }
                    else
                    {
                        num += 1;
                    }
                }
                if (!m_IsDouble)
                    return num > 1;
                else
                    return num > 3;
            }
        }

        /// <summary>上端主筋</summary>
        public string UpperMainBar
        {
            get { return m_UpperMainBar; }
            set { m_UpperMainBar = value; }
        }

        /// <summary>下端主筋</summary>
        public string LowerMainBar
        {
            get { return m_LowerMainBar; }
            set { m_LowerMainBar = value; }
        }

        /// <summary>腹筋</summary>
        public string MidBar
        {
            get { return m_MidBar; }
            set { m_MidBar = value; }
        }

        /// <summary>あばら筋</summary>
        public string Stirrup
        {
            get { return m_Stirrup; }
            set { m_Stirrup = value; }
        }

        /// <summary>地中梁の腹筋</summary>
        public string BaseBar
        {
            get { return m_BaseBar; }
            set { m_BaseBar = value; }
        }

        /// <summary>反力伝達用鉄筋</summary>
        public string TransmitBar
        {
            get { return m_TransmitBar; }
            set { m_TransmitBar = value; }
        }


        /// <summary>上端主筋の一本の場合の径</summary>
        public float DiameterUpperMainBar
        {
            get { return 0; }
        }


        /// <summary>あばら筋の間隔</summary>
        public float StirrupPitch
        {
            get
            {
                // The pitch is everything after '@', so "D10@200" gives 200. A string without '@'
                // gives 0, and non-numeric text after it makes Convert.ToSingle throw.
                int index = m_Stirrup.IndexOf("@");
                if (index != -1)
                    return Convert.ToSingle(m_Stirrup.Substring(index + 1));
                else
                    return 0;
            }
        }

        /// <summary>地中梁の腹筋の間隔</summary>
        public float BaseBarPitch
        {
            get
            {
                // Same '@' parsing as StirrupPitch, applied to the base bar string.
                int index = m_BaseBar.IndexOf("@");
                if (index != -1)
                    return Convert.ToSingle(m_BaseBar.Substring(index + 1));
                else
                    return 0;
            }
        }


        /// <summary>
        /// あばら筋の本数
        /// </summary>
        public int NofStirrup
        {
            get
            {
                // Bars fill the length minus 50 at each end. Example: length 3000 and pitch 200
                // give 2900 / 200 = 14.5, truncated to 14, plus 1 for the first bar = 15. A zero
                // pitch gives 0 bars.
                float pitch = StirrupPitch;
                if (pitch > 0)
                {
                    float d0 = 50;     // 両端の端部空き寸法
                    float sl = m_Length - 2 * d0;
                    int nof = (int)(sl / pitch) + 1;
                    return nof;
                }
                else
                    return 0;
            }
        }


        /// <summary>
        /// 地中梁の腹筋の本数
        /// </summary>
        public int NofBaseBar
        {
            get
            {
                // Same count rule as NofStirrup, using the base bar pitch and the same 50 end
                // clearances.
                float pitch = BaseBarPitch;
                if (pitch > 0)
                {
                    float d0 = 50;     // 両端の端部空き寸法
                    float sl = m_Length - 2 * d0;
                    int nof = (int)(sl / pitch) + 1;
                    return nof;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// あばら筋の長さ
        /// </summary>
        public float StirrupLength
        {
            get { return m_StirrupLength; }
            set { m_StirrupLength = value; }
        }

        /// <summary>
        /// 地中梁の腹筋の長さ
        /// </summary>
        public float BaseBarLength
        {
            get { return m_BaseBarLength; }
            set { m_BaseBarLength = value; }
        }

        /// <summary>
        /// 負担幅
        /// </summary>
        public float LoadShareWidth
        {
            get { return m_LoadShareWidth; }
            set { m_LoadShareWidth = value; }
        }

        /// <summary>
        /// 通気口（換気口）がある場所か
        /// </summary>
        public bool IsVentHole
        {
            get { return m_IsVentHole; }
            set { m_IsVentHole = value; }
        }


        /// <summary>
        /// 配置の主筋長辺方向（短辺方向を上下がりにする）
        /// </summary>
        public string MainBarLong
        {
            get { return m_MainBarLong; }
            set { m_MainBarLong = value; }
        }

        /// <summary>
        /// 配置の主筋短辺方向
        /// </summary>
        public string MainBarShort
        {
            get { return m_MainBarShort; }
            set { m_MainBarShort = value; }
        }

        /// <summary>
        /// スパン表の配置
        /// </summary>
        public string SpanTableLocation
        {
            get { return m_SpanTableLocation; }
        }


        /// <summary>
        /// 梁長さ方向配筋の場合の梁間寸法
        /// </summary>
        public float SpanL
        {
            get { return m_SpanL; }
            set { m_SpanL = value; }
        }

        /// <summary>
        /// 梁幅方向配筋の場合の梁間寸法
        /// </summary>
        public float SpanS
        {
            get { return m_SpanS; }
            set { m_SpanS = value; }
        }

        /// <summary>
        /// ラムダ
        /// </summary>
        public Lambda Lambda
        {
            get { return m_Lambda; }
            set { m_Lambda = value; }
        }

        public string BeamType
        {
            get { return m_BeamType; }
            set { m_BeamType = value; }
        }

        public float Nr
        {
            get { return m_Nr; }
            set { m_Nr = value; }
        }

        public float Nc
        {
            get { return m_Nc; }
            set { m_Nc = value; }
        }

        public float Lw
        {
            get { return m_Lw; }
            set { m_Lw = value; }
        }


        public float Rgk
        {
            get { return m_Rgk; }
            set { m_Rgk = value; }
        }

        public string[] BeamParameter
        {
            get { return m_BeamParameter; }
            set { m_BeamParameter = value; }
        }

        public string[] BaseParameter
        {
            get { return m_BaseParameter; }
            set { m_BaseParameter = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 上端主筋の配置点を返す
        /// </summary>
        /// <returns>上端主筋配置点のリスト</returns>
        public List<SYRALIO.PointObject> GetUpperMainBarPoints()
        {
            // Working list of individual bar names, with one entry per bar once count prefixes are
            // expanded.
            List<string> s = new List<string>();

            try
            {
                // 上端主筋配置点
                List<SYRALIO.PointObject> _UpperMainBarPoints = new List<SYRALIO.PointObject>();

                //　上端主筋が設定されている場合は配置点計算
                if (m_UpperMainBar != string.Empty)
                {
                    // Groups split on '+' when present, otherwise on ','. "2-D22" expands to two
                    // "D22" entries, a group with a non-numeric count is dropped, and a group with
                    // no '-' is one bar.
                    string[] bs = m_UpperMainBar.Split(',');
                    if (m_UpperMainBar.IndexOf("+") != -1)
                        bs = m_UpperMainBar.Split('+');

                    for (int i = 0; i < bs.Length; i++)
                    {
                        int index = bs[i].IndexOf("-");
                        if (index == -1)
                        {
                            s.Add(bs[i]);
                        }
                        else
                        {
                            if (Microsoft.VisualBasic.Information.IsNumeric(bs[i].Substring(0, index)))
                            {
                                int num = Convert.ToInt32(bs[i].Substring(0, index));
                                string bar = bs[i].Substring(index + 1);
                                for (int j = 0; j < num; j++)
                                {
                                    s.Add(bar);
                                }
                            }
                        }
                    }
                    // The expanded list is reversed, so s[0] is the last bar written in the
                    // string; "D22+D19" becomes [D19, D22].
                    s.Reverse();
                    if (!m_IsDouble)
                    {
                        // A single column places only one or two bars; any other count returns an
                        // empty list. Y is measured down from the top face at +h1.
                        if (s.Count == 1)
                        {
                            PointF pt = new PointF(0, m_h1 - m_ct1);
                            _UpperMainBarPoints.Add(new SYRALIO.PointObject(pt, s[0]));
                        }
                        else if (s.Count == 2)
                        {
                            // The two layers sit half the dual pitch either side of the
                            // second-layer cover. Example: h1 = 500, ct2 = 85 and pitch 50 put the
                            // outer layer at 500 - 60 = 440 with s[0] and the inner one at 500 -
                            // 110 = 390 with s[1]; for "D22+D19" D19 is outer.
                            float ct = m_ct2 - m_DualMainBarPitch / 2;
                            float cb = m_ct2 + m_DualMainBarPitch / 2;
                            PointF ptL = new PointF(0, m_h1 - ct);
                            _UpperMainBarPoints.Add(new SYRALIO.PointObject(ptL, s[0]));
                            PointF ptR = new PointF(0, m_h1 - cb);
                            _UpperMainBarPoints.Add(new SYRALIO.PointObject(ptR, s[1]));
                        }
                    }
                    else    // 中箱の場合
                    {
                        // Two columns put bars at x = ±(b/2 - cx), mirrored about the centre. Two
                        // bars give one layer with both points labelled s[0], four give two
                        // layers, and any other count places nothing.
                        if (s.Count == 2)
                        {
                            PointF ptL0 = new PointF(-m_b / 2 + m_cx, m_h1 - m_ct1);
                            _UpperMainBarPoints.Add(new SYRALIO.PointObject(ptL0, s[0]));
                            PointF ptR0 = new PointF(m_b / 2 - m_cx, m_h1 - m_ct1);
                            _UpperMainBarPoints.Add(new SYRALIO.PointObject(ptR0, s[0]));
                        }
                        else if (s.Count == 4)
                        {
                            // In each side's column of bars, the outer row takes s[0] and the
                            // inner row s[3]; points are added left outer, left inner, right
                            // outer, right inner.
                            float ct = m_ct2 - m_DualMainBarPitch / 2;
                            float cb = m_ct2 + m_DualMainBarPitch / 2;
                            PointF ptL0 = new PointF(-m_b / 2 + m_cx, m_h1 - ct);
                            _UpperMainBarPoints.Add(new SYRALIO.PointObject(ptL0, s[0]));
                            PointF ptL1 = new PointF(-m_b / 2 + m_cx, m_h1 - cb);
                            _UpperMainBarPoints.Add(new SYRALIO.PointObject(ptL1, s[3]));
                            PointF ptR0 = new PointF(m_b / 2 - m_cx, m_h1 - ct);
                            _UpperMainBarPoints.Add(new SYRALIO.PointObject(ptR0, s[0]));
                            PointF ptR1 = new PointF(m_b / 2 - m_cx, m_h1 - cb);
                            _UpperMainBarPoints.Add(new SYRALIO.PointObject(ptR1, s[3]));
                        }

                    }
                }

                return _UpperMainBarPoints;
            }
            catch (Exception ex)
            {
                // Any failure, such as a count too large for Int32, is rethrown as an
                // ApplicationException that carries only the original message.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                s = null;
            }
        }

        /// <summary>
        /// 下端主筋の配置点を返す
        /// </summary>
        /// <returns>下端主筋配置点のリスト</returns>
        public List<SYRALIO.PointObject> GetLowerMainBarPoints()
        {
            // Same parsing and reversal as GetUpperMainBarPoints; Y here is measured up from the
            // bottom face at -h2.
            List<string> s = new List<string>();

            try
            {
                // 下端主筋配置点
                List<SYRALIO.PointObject> _LowerMainBarPoints = new List<SYRALIO.PointObject>();

                //　下端主筋が設定されている場合は配置点計算
                if (m_LowerMainBar != string.Empty)
                {
                    string[] bs = m_LowerMainBar.Split(',');
                    if (m_LowerMainBar.IndexOf("+") != -1)
                        bs = m_LowerMainBar.Split('+');

                    for (int i = 0; i < bs.Length; i++)
                    {
                        int index = bs[i].IndexOf("-");
                        if (index == -1)
                        {
                            s.Add(bs[i]);
                        }
                        else
                        {
                            if (Microsoft.VisualBasic.Information.IsNumeric(bs[i].Substring(0, index)))
                            {
                                int num = Convert.ToInt32(bs[i].Substring(0, index));
                                string bar = bs[i].Substring(index + 1);
                                for (int j = 0; j < num; j++)
                                {
                                    s.Add(bar);
                                }
                            }
                        }
                    }
                    s.Reverse();
                    if (!m_IsDouble)
                    {
                        if (s.Count == 1)
                        {
                            PointF pt = new PointF(0, -m_h2 + m_cb1);
                            _LowerMainBarPoints.Add(new SYRALIO.PointObject(pt, s[0]));
                        }
                        else if (s.Count == 2)
                        {
                            // Here ct is the layer farther from the bottom and cb the nearer one.
                            // Example: h2 = 300, cb2 = 85 and pitch 50 put the upper layer at -300
                            // + 110 = -190 with s[1] and the bottom layer at -300 + 60 = -240 with
                            // s[0].
                            float ct = m_cb2 + m_DualMainBarPitch / 2;
                            float cb = m_cb2 - m_DualMainBarPitch / 2;
                            PointF ptL = new PointF(0, -m_h2 + ct);
                            _LowerMainBarPoints.Add(new SYRALIO.PointObject(ptL, s[1]));
                            PointF ptR = new PointF(0, -m_h2 + cb);
                            _LowerMainBarPoints.Add(new SYRALIO.PointObject(ptR, s[0]));
                        }
                    }
                    else    // 中箱の場合
                    {
                        if (s.Count == 2)
                        {
                            PointF ptL0 = new PointF(-m_b / 2 + m_cx, -m_h2 + m_cb1);
                            _LowerMainBarPoints.Add(new SYRALIO.PointObject(ptL0, s[0]));
                            PointF ptR0 = new PointF(m_b / 2 - m_cx, -m_h2 + m_cb1);
                            _LowerMainBarPoints.Add(new SYRALIO.PointObject(ptR0, s[0]));
                        }
                        else if (s.Count == 4)
                        {
                            // In the two-column case the bottom row on each side takes s[0] and
                            // the upper row s[3]; points are added left upper, left lower, right
                            // upper, right lower.
                            float ct = m_cb2 + m_DualMainBarPitch / 2;
                            float cb = m_cb2 - m_DualMainBarPitch / 2;
                            PointF ptL0 = new PointF(-m_b / 2 + m_cx, -m_h2 + ct);
                            _LowerMainBarPoints.Add(new SYRALIO.PointObject(ptL0, s[3]));
                            PointF ptL1 = new PointF(-m_b / 2 + m_cx, -m_h2 + cb);
                            _LowerMainBarPoints.Add(new SYRALIO.PointObject(ptL1, s[0]));
                            PointF ptR0 = new PointF(m_b / 2 - m_cx, -m_h2 + ct);
                            _LowerMainBarPoints.Add(new SYRALIO.PointObject(ptR0, s[3]));
                            PointF ptR1 = new PointF(m_b / 2 - m_cx, -m_h2 + cb);
                            _LowerMainBarPoints.Add(new SYRALIO.PointObject(ptR1, s[0]));
                        }

                    }
                }

                return _LowerMainBarPoints;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                s = null;
            }
        }

        /// <summary>
        /// 腹筋の配置点を返す
        /// </summary>
        /// <returns>腹筋配置点のリスト</returns>
        public List<SYRALIO.PointObject> GetMidBarPoints()
        {
            try
            {
                // 腹筋配置点
                List<SYRALIO.PointObject> _MidBarPoints = new List<SYRALIO.PointObject>();

                // An empty mid bar string returns an empty list without reading any cover.
                if (m_MidBar != string.Empty)
                {
                    // Clear height between the top and bottom main bar covers; for two columns the
                    // second-layer covers are used instead.
                    float ll = m_h1 + m_h2 - m_ct1 - m_cb1;
                    if (m_IsDouble)
                        ll = m_h1 + m_h2 - m_ct2 - m_cb2;

                    int num = 0;
                    string s = String.Empty;

                    // A plain name is one bar. "n-name" gives n bars when n is numeric; otherwise
                    // num stays 0 and nothing is placed.
                    int index = m_MidBar.IndexOf("-");
                    if (index == -1)
                    {
                        s = m_MidBar;
                        num = 1;
                    }
                    else
                    {
                        if (Microsoft.VisualBasic.Information.IsNumeric(m_MidBar.Substring(0, index)))
                        {
                            num = Convert.ToInt32(m_MidBar.Substring(0, index));
                            s = m_MidBar.Substring(index + 1);
                        }
                    }


                    if (num > 0)
                    {
                        // Bars divide the clear height into num + 1 equal gaps counted down from
                        // the top cover line, and the int cast truncates Y toward zero. Example:
                        // h1 = 500, h2 = 300, covers of 60 and "2-D13" give height 680, pitch
                        // 226.67 and Y = 213 and -13.
                        float pitch = ll / (num + 1);

                        if (!m_IsDouble)
                        {
                            for (int i = 0; i < num; i++)
                            {
                                PointF ptL = new System.Drawing.PointF(0.0f, (int)(m_h1 - m_ct1 - (i + 1) * pitch));
                                _MidBarPoints.Add(new SYRALIO.PointObject(ptL, s));
                            }
                        }
                        else    // 中箱の場合
                        {
                            // The two-column layout repeats each level at x = -(b/2 - cx) and
                            // +(b/2 - cx), still stepping down from h1 - ct1.
                            for (int i = 0; i < num; i++)
                            {
                                PointF ptL = new System.Drawing.PointF(-m_b / 2 + m_cx, (int)(m_h1 - m_ct1 - (i + 1) * pitch));
                                _MidBarPoints.Add(new SYRALIO.PointObject(ptL, s));
                                PointF ptR = new System.Drawing.PointF(m_b / 2 - m_cx, (int)(m_h1 - m_ct1 - (i + 1) * pitch));
                                _MidBarPoints.Add(new SYRALIO.PointObject(ptR, s));
                            }
                        }
                    }
                }
                return _MidBarPoints;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 地中梁の(反力伝達用）配置点を返す
        /// </summary>
        /// <returns>地中梁の（反力伝達用）配置点のリスト</returns>
        public List<SYRALIO.PointObject> GetTransmitBarPoints()
        {
            List<string> s = new List<string>();

            try
            {
                // 反力伝達用鉄筋配置点
                List<SYRALIO.PointObject> _TransmitBarPoints = new List<SYRALIO.PointObject>();

                if (m_TransmitBar != string.Empty)
                {
                   // Same one-name or "n-name" expansion as the main bar methods, but the whole
                   // string is a single group with no '+' or ',' splitting.
                   int index = m_TransmitBar.IndexOf("-");
                    if (index == -1)
                    {
                        s.Add(m_TransmitBar);
                    }
                    else
                    {
                        if (Microsoft.VisualBasic.Information.IsNumeric(m_TransmitBar.Substring(0, index)))
                        {
                            int num = Convert.ToInt32(m_TransmitBar.Substring(0, index));
                            string bar = m_TransmitBar.Substring(index + 1);
                            for (int j = 0; j < num; j++)
                            {
                                s.Add(bar);
                            }
                        }
                    }
                    float l = 0;
                    float pitch = 0;
                    PointF ptL = PointF.Empty;

                    // Each shape sets the usable run inside kl plus 20 at both ends, and the
                    // leftmost point at the bottom cover line. Shapes not listed keep pitch 0 and
                    // get no points; rectangular beams return an empty list at once.
                    if (m_Shape == FootingShapeEnum.NunoTi || m_Shape == FootingShapeEnum.NunoTi_W)
                    {
                        // Example: B = 800, kl = 50 and "4-D13" give l = 800 - 140 = 660 and pitch
                        // 220, placing X at -330, -110, 110 and 330, centred on the base.
                        l = m_B - 2 * (m_kl + 20);
                        pitch = l / (s.Count - 1);
                        ptL = new PointF(-m_B / 2 + (m_kl + 20), -m_h2 + m_cb1);
                    }
                    else if (m_Shape == FootingShapeEnum.NunoL || m_Shape == FootingShapeEnum.NunoL_W)
                    {
                        // For the L shapes the run starts at x = kl + 20 and its length loses half
                        // the column width, so the bars lie on the positive side of the origin.
                        l = m_B - m_b / 2 - 2 * (m_kl + 20);
                        pitch = l / (s.Count - 1);
                        ptL = new PointF(m_kl + 20, -m_h2 + m_cb1);
                    }
                    else if (m_Shape == FootingShapeEnum.NunoTiH || m_Shape == FootingShapeEnum.NunoTiH_W)
                    {
                        l = m_B - 2 * (m_kl + 20);
                        pitch = l / (s.Count - 1);
                        // For the stepped shapes the base's left edge sits at -b/2 - Bs, so the
                        // run starts kl + 20 in from that edge.
                        ptL = new PointF(-m_b / 2 - m_Bs + (m_kl + 20), -m_h2 + m_cb1);
                    }
                    else if (m_Shape == FootingShapeEnum.NunoRect || m_Shape == FootingShapeEnum.NunoRect_W)
                    {
                        return _TransmitBarPoints;
                    }

                    // One bar divides by zero and gives an infinite pitch, so it is still placed
                    // once at the start. An empty list divides by -1, and with a positive l that
                    // pitch is negative, so nothing is placed.
                    if (pitch > 0)
                    {
                        for (int j = 0; j < s.Count; j++)
                        {
                            // Every point is labelled with the first name; after expansion all
                            // entries hold the same name.
                            SYRALIO.PointObject pt = new SYRALIO.PointObject(ptL, s[0]);

                            _TransmitBarPoints.Add(pt);

                            ptL = new PointF(ptL.X + pitch, ptL.Y);
                        }
                    }
                }

                return _TransmitBarPoints;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                s = null;
            }
        }


        /// <summary>
        /// あばら筋を描く線分の集合を返す
        /// </summary>
        /// <returns>あばら筋を描く線分の集合</returns>
        public ArrayList GetStirrupLines()
        {
            try
            {
                ArrayList lines = new ArrayList();

                if (m_StirrupShape == LinearBarShapeEnum.H)
                    lines.AddRange(GetLinearBar_H());
                 else if (m_StirrupShape == LinearBarShapeEnum.I)
                    lines.AddRange(GetLinearBar_I());

                if (m_StirrupShape == LinearBarShapeEnum.R)
                    lines.AddRange(GetLinearBar_R());

                return lines;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 地中梁の腹筋を描く線分の集合を返す
        /// </summary>
        /// <returns>地中梁の腹筋を描く線分の集合</returns>
        public ArrayList GetBaseBarLines()
        {
            // Only the Y shape produces segments. With no try block here, any exception from the
            // helper reaches the caller unwrapped.
            ArrayList lines = new ArrayList();

            if (m_BaseBarShape == LinearBarShapeEnum.Y)
                lines.AddRange(GetLinearBar_Y());

            return lines;
        }

        /// <summary>
        /// 基礎の断面積
        /// </summary>
        public float Area
        {
            get
            {
                // The area is a sum of rectangles and trapezoids for each listed shape; any other
                // shape, including the stepped and rectangular beam shapes, returns 0. Example for
                // NunoTi: b = 150, h1 = 500, h2 = 300, t = 150 and B = 600 give 150 × 650 + 600 ×
                // 150 = 187500.
                if (m_Shape == FootingShapeEnum.NunoTi || m_Shape == FootingShapeEnum.NunoTi_W)
                {
                    return m_b * (m_h1 + m_h2 - m_t) + m_B * m_t;
                }
                else if (m_Shape == FootingShapeEnum.NunoTn)
                {
                    return m_B * m_t;
                }
                else if (m_Shape == FootingShapeEnum.NunoL || m_Shape == FootingShapeEnum.NunoL_W)
                {
                    return m_b * (m_h1 + m_h2 - m_t) + m_B * m_t;
                }
                else if (m_Shape == FootingShapeEnum.BetaL || m_Shape == FootingShapeEnum.BetaLn || m_Shape == FootingShapeEnum.BetaL_W)
                {
                    // Example: b = 150, D = 800, h3 = 100, B1 = 200, B2 = 300 and t = 150 give 150
                    // × 700 + 700 × 100 / 2 - 150 × 150 / 2 = 105000 + 35000 - 11250 = 128750.
                    return m_b * (m_h1 + m_h2 - m_h3) + (m_B1 + m_B2 + m_B1) * m_h3 / 2 - m_b * m_t / 2;
                }
                else if (m_Shape == FootingShapeEnum.BetaI || m_Shape == FootingShapeEnum.BetaId || m_Shape == FootingShapeEnum.BetaIn || m_Shape == FootingShapeEnum.BetaI_W)
                {
                    // Compared with the L form, B2 is counted twice in the haunch term and the
                    // full b × t is subtracted rather than half of it.
                    return m_b * (m_h1 + m_h2 - m_h3) + (m_B1 + 2 * m_B2 + m_B1) * m_h3 / 2 - m_b * m_t;
                }
                else if (m_Shape == FootingShapeEnum.BetaLi || m_Shape == FootingShapeEnum.BetaLi_W)
                {
                    return m_B1 * (m_h1 + m_h2) + m_B2 * m_h3 / 2 - m_B1 * m_t / 2;
                }
                else if (m_Shape == FootingShapeEnum.BetaIi || m_Shape == FootingShapeEnum.BetaIi_W)
                {
                    return m_B1 * (m_h1 + m_h2) + m_B2 * m_h3 - m_B1 * m_t;
                }
                return 0;
            }
        }
        #endregion
    }
}
