/*
 * Describes one inner column bar by its shape, diameter, 3D points and bend radius, and works out
 * both hook lengths when it is constructed. The shape enum's name carries the left and right hook
 * angles. The constructor splits them out and turns each into a multiple of the diameter, unless
 * the caller gives an explicit ratio for that side. Private methods, one per left/right angle
 * pair, each build a float list inside a try block and rethrow any failure with the class and
 * method name added. Display fields such as name, layer, colour, alpha and visibility keep their
 * declared defaults here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SYRALIO
{
    #region ColumnInnerBarGLX 類別
    /// <summary>
    /// 🔥 計算柱內補強筋寬及主筋末端彎鉤!】
    /// 🔥 採用ShapeEnum做為特性↓↓↓
    /// 左135°＿右90°→列＿中沒有補強，右端彎鉤向右1個d
    /// 左135°＿右135°→末端＿中沒有補強，右端彎鉤向右1個d
    /// 左135°＿右180°→檢查筋＿中直接從右往左反方向畫出左端彎鉤
    /// 左90°＿右90°→隅柱用＿中有補強，左、右端彎鉤向右1個d
    /// 左90°＿右135°→末端用排頂或排尾_中有補強，左端彎鉤向左1個d，右端彎鉤向右1個d
    /// 左90°＿右180°→檢查筋＿中直接從右往左反方向畫出左端彎鉤
    /// 左180°＿右90°→檢查筋＿中直接從右往左反方向畫出右端彎鉤
    /// 左180°＿右135°→檢查筋＿中直接從右往左反方向畫出左端彎鉤
    /// 左180°＿右180°→檢查筋＿檢查時不要用到(代表尺寸標註文字)
    /// </summary>
    public class ColumnInnerBarGLX
    {
        /// <summary>
        /// Added in parentheses, together with the method name, to every rethrown message, so the
        /// failing method can be told from the message text alone.
        /// </summary>
        private string m_ClassName = "ColumnInnerBarGLX";
        private string m_Name = string.Empty;				// 名稱
        private string m_Type = string.Empty;				// 型態
        private string m_Layer = string.Empty;				// 圖層
        private string m_Tag = string.Empty;				// 附加資料
        private Color m_Color = Color.Black;				// 顏色
        private byte m_Alpha = 255;							// 透明
        private bool m_Visible = true;						// 是否顯示
        private bool m_Enabled = true;						// 是否啟用
        /// <summary>
        /// The constructor parses this enum's name for the hook angles, so the text of the name
        /// matters, not only its value.
        /// </summary>
        private RebarShapeEnum m_Shape = RebarShapeEnum.Default;		// 主筋形狀類別
        /// <summary>
        /// Parsed from a size string such as "D25", giving 25; every hook length is a multiple of
        /// this value.
        /// </summary>
        private float m_Diameter = 0f;						// 主筋直徑
        /// <summary>
        /// The caller's array is stored by reference, not copied, so later changes the caller makes
        /// to it are seen here.
        /// </summary>
        private Point3D[] m_Point = null;					// 鋼筋三維座標陣列
        private float m_BendR = 0;							// 彎曲半徑
        /// <summary>
        /// Both hook lengths are set once in the constructor; no other member here assigns them.
        /// </summary>
        private float m_HookLengthLeft = 0;                 // 左端彎勾長度
        private float m_HookLengthRight = 0;                // 右端彎勾長度

        #region ■■■■■ CONSTRUCTOR ■■■■■
        /// <summary>
        /// 建構子
        /// </summary>
        public ColumnInnerBarGLX()
        {
        }

        /// <summary>
        /// 建構子
        /// </summary>
        public ColumnInnerBarGLX(RebarShapeEnum shape, string diameter, Point3D[] point, float bendR, float hookRatioLeft = 0, float hookRatioRight = 0)
        {
            m_Shape = shape;
            // Every "D" is removed before parsing, so "D25" becomes 25f. Parsing follows the
            // current culture and throws FormatException if the remaining text is not a number. A
            // null string fails at Replace, before parsing.
            m_Diameter = float.Parse(diameter.Replace("D", ""));
            m_Point = point;
            m_BendR = bendR;

            // Drops the first two characters of the enum name and splits the rest at underscores,
            // so a two-character prefix followed by "90_135" gives angle[0] = "90" and angle[1] =
            // "135". The name needs an underscore after the prefix; otherwise angle has a single
            // entry and reading angle[1] throws IndexOutOfRangeException when no right ratio is
            // given.
            string[] angle = m_Shape.ToString().Substring(2).Split('_');
            // 📌 未傳入彎勾倍率，則依照指定角度使用4d或6d或8d
            if (hookRatioLeft == 0)
            {
                // These are exact string matches, so any left angle other than "90" or "135", such
                // as "180", falls to 4d; with a 25 diameter the three cases give 200, 150 and 100.
                if (angle[0] == "90") m_HookLengthLeft = 8 * m_Diameter;
                else if (angle[0] == "135") m_HookLengthLeft = 6 * m_Diameter;
                else m_HookLengthLeft = 4 * m_Diameter;
            }
            // 📌 依指定倍率計算長度
            else
            {
                // A caller ratio replaces the angle rule entirely, e.g. ratio 10 with a 25
                // diameter gives 250. Only an exact zero counts as no ratio, so a negative ratio
                // yields a negative length.
                m_HookLengthLeft = hookRatioLeft * m_Diameter;
            }
            // The right end applies the same rule to angle[1] on its own, so one end can use the
            // angle default while the other uses an explicit ratio.
            if(hookRatioRight == 0)
            {
                if (angle[1] == "90") m_HookLengthRight = 8 * m_Diameter;
                else if (angle[1] == "135") m_HookLengthRight = 6 * m_Diameter;
                else m_HookLengthRight = 4 * m_Diameter;
            }
            else
            {
                m_HookLengthRight = hookRatioRight * m_Diameter;
            }
        }
        #endregion


        #region def GetH_90_135 : 水平_左90°＿右135°→末端用_末端放頂部或尾部，長度1m
        /// <summary>
        /// 水平_左90°＿右135°→末端用_末端放頂部或尾部，長度1m
        /// </summary>
        /// <returns></returns>
        private List<float> GetH_90_135(List<float> lstEnd, bool isVbo)
        {
            // The try block only rethrows a failure as an ApplicationException whose message is
            // the original text followed by the class and method name in parentheses; only the
            // message carries over, not the original exception object.
            try
            {
                List<float> list = new List<float>();




                return list;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetH_90_135)"); }
        }
        #endregion
        #region def GetH_90_180 : 水平_左90°＿右180°→檢查筋_直接從右往左反方向畫出左端彎鉤，寬1或2m
        /// <summary>
        /// 水平_左90°＿右180°→檢查筋_直接從右往左反方向畫出左端彎鉤，寬1或2m
        /// </summary>
        /// <returns></returns>
        private List<float> GetH_90_180(List<float> lstEnd, bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();




                return list;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetH_90_180)"); }
        }
        #endregion
        #region def GetH_135_90 : 水平_左135°＿右90°→列_中沒有補強，右端彎鉤向右1個d，長度1m
        /// <summary>
        /// 水平_左135°＿右90°→列_中沒有補強，右端彎鉤向右1個d，長度1m
        /// </summary>
        /// <returns></returns>
        private List<float> GetH_135_90(List<float> lstEnd, bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();




                return list;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetH_135_90)"); }
        }
        #endregion
        #region def GetH_135_135 : 水平_左135°＿右135°→末端_中沒有補強，右端彎鉤向右1個d，長度1m
        /// <summary>
        /// 水平_左135°＿右135°→末端_中沒有補強，右端彎鉤向右1個d，長度1m
        /// </summary>
        /// <returns></returns>
        private List<float> GetH_135_135(List<float> lstEnd, bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();

                return list;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetH_135_135)"); }
        }
        #endregion
        #region def GetH_135_180 : 水平_左135°＿右180°→檢查筋_直接從右往左反方向畫出左端彎鉤
        /// <summary>
        /// 水平_左135°＿右180°→檢查筋_直接從右往左反方向畫出左端彎鉤
        /// </summary>
        /// <returns></returns>
        private List<float> GetH_135_180(List<float> lstEnd, bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();




                return list;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetH_135_180)"); }
        }
        #endregion
        #region def GetH_180_90 : 水平_左180°＿右90°→檢查筋_直接從右往左反方向畫出右端彎鉤
        /// <summary>
        /// 水平_左180°＿右90°→檢查筋_直接從右往左反方向畫出右端彎鉤
        /// </summary>
        /// <returns></returns>
        private List<float> GetH_180_90(List<float> lstEnd, bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();

                return list;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetH_180_90)"); }
        }
        #endregion
        #region def GetH_180_135 : 水平_左180°＿右135°→檢查筋_直接從右往左反方向畫出左端彎鉤
        /// <summary>
        /// 水平_左180°＿右135°→檢查筋_直接從右往左反方向畫出左端彎鉤
        /// </summary>
        /// <returns></returns>
        private List<float> GetH_180_135(List<float> lstEnd, bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();

                return list;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetH_180_135)"); }
        }
        #endregion
        #region def GetH_180_180 : 水平_左180°＿右180°→檢查筋_檢查時不要用到(代表尺寸標註文字 )
        /// <summary>
        /// 水平_左180°＿右180°→檢查筋_檢查時不要用到(代表尺寸標註文字 )
        /// </summary>
        /// <returns></returns>
        private List<float> GetH_180_180(List<float> lstEnd, bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();

                return list;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetH_180_180)"); }
        }
        #endregion

    }
    #endregion

}
