using System;
using SYRALIO;

namespace FootingDesigner;

/// <summary>
/// 作図エリアクラスです。平面図と立面図の作図範囲を決めます。
/// </summary>
public class DrawingArea
{
    /// <summary>
    /// 基礎データ
    /// </summary>
    private Fd m_Fd = null;

    /// <summary>
    /// ドローイングパネル
    /// </summary>
    private DrawingPanel m_Dp = null;

    /// <summary>
    /// 始点X, 始点Y, 終点X, 終点Y
    /// </summary>
    private float m_Sx = 0f;
    private float m_Sy = 0f;
    private float m_Ex = 0f;
    private float m_Ey = 0f;

    /// <summary>
    /// 始端と終端の基準線
    /// </summary>
    private LineObject m_StartBaseLine = null;
    private LineObject m_EndBaseLine = null;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="fd">基礎データ</param>
    /// <param name="dp">ドローイングパネル</param>
    public DrawingArea(Fd fd, DrawingPanel dp)
    {
        m_Fd = fd;
        m_Dp = dp;
    }

    /// <summary>
    /// 始点X
    /// </summary>
    public float Sx
    {
        get { return m_Sx; }
    }

    /// <summary>
    /// 始点Y
    /// </summary>
    public float Sy
    {
        get { return m_Sy; }
    }

    /// <summary>
    /// 終点X
    /// </summary>
    public float Ex
    {
        get { return m_Ex; }
    }

    /// <summary>
    /// 終点Y
    /// </summary>
    public float Ey
    {
        get { return m_Ey; }
    }

    /// <summary>
    /// 始端の基準線
    /// </summary>
    public LineObject StartBaseLine
    {
        get { return m_StartBaseLine; }
    }

    /// <summary>
    /// 終端の基準線
    /// </summary>
    public LineObject EndBaseLine
    {
        get { return m_EndBaseLine; }
    }

    /// <summary>
    /// 平面図の作図エリアを設定する
    /// </summary>
    public void SetPlan()
    {
        // The plan covers the job's drawing area (描画エリア) from the origin: the plan anchors its
        // north and west dimension chains at 0 and its south and east chains at Ey and Ex.
        m_Sx = 0f;
        m_Sy = 0f;
        m_Ex = m_Fd.DrawingArea.Width;
        m_Ey = m_Fd.DrawingArea.Height;
    }

    /// <summary>
    /// 立面図の作図エリアを設定する
    /// </summary>
    /// <param name="baseLine">立面図の基準線</param>
    public void SetElevation(LineObject baseLine)
    {
        // The elevation runs along the base line from the first to the last named base line that
        // crosses it. Sx and Ex are their positions along the base line: X for a horizontal base
        // line, otherwise the Y of the horizontal lines crossing it. Sy and Ey stay 0, so the
        // elevation's levels are measured from its origin. Lines parallel to the base line, the
        // base line itself among them, are skipped. Without a base line nothing is set.
        if (baseLine == null) return;
        for (int i = 0; i < m_Dp.BaseLines.Count; i++)
        {
            LineObject line = m_Dp.BaseLines[i];
            if (line.IsHorizontal == baseLine.IsHorizontal || line.Name == string.Empty || !line.HasCrossPoint(baseLine)) continue;
            float position = line.IsHorizontal ? line.Sy : line.Sx;
            if (m_StartBaseLine == null || position < m_Sx)
            {
                m_StartBaseLine = line;
                m_Sx = position;
            }
            if (m_EndBaseLine == null || position > m_Ex)
            {
                m_EndBaseLine = line;
                m_Ex = position;
            }
        }
    }
}
