/*
 * Shows the computed stresses along the grid line of a footing beam clicked in the plan. Setting
 * Footing stores the line and calls Draw, which also reruns when the load case changes. Draw finds
 * the computed Footing with the same name, builds an effectively unbounded line through the beam
 * and derives an integer scale from the largest moment on that line. It then has an Elevation draw
 * into dpStress and sets the panel extents and zoom. Closing restores the designer's previous mode
 * and layer and clears its selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 応力図（伏図でｸﾘｯｸした基礎梁の通りの立面に、計算した応力を描く）
    /// </summary>
    public partial class frmStress : Form
    {
        Fd m_Fd = null;
        DrawingPanel m_Dp = null;
        List<Footing> m_Footings = null;
        frmDesigner m_FormDesigner = null;
        LineObject m_Line = null;

        public frmStress(Fd fd, DrawingPanel dp, List<Footing> footings, frmDesigner designer)
        {
            InitializeComponent();
            this.Text = Application.ProductName + "：応力図";
            m_Fd = fd;
            m_Dp = dp;
            m_Footings = footings;
            m_FormDesigner = designer;
            // This raises SelectedIndexChanged and so calls Draw, which returns at once because no
            // line is set yet.
            cboLoadCase.SelectedIndex = 0;
        }

        /// <summary>伏図でｸﾘｯｸされた基礎梁の線</summary>
        public LineObject Footing
        {
            set
            {
                m_Line = value;
                Draw();
            }
        }

        /// <summary>
        /// 基礎梁の通り全体（同じ通りにある基礎梁・壁・柱）を立面にして応力を描く。
        /// 水平な梁は南から、垂直な梁は東から見た立面になる。
        /// </summary>
        private void Draw()
        {
            if (m_Line == null) return;
            try
            {
                // The first computed footing whose name matches the clicked line is used.
                FootingDesigner.Footing ft = m_Footings.Find(f => f.Name == m_Line.Name);
                if (ft == null)
                {
                    lblFooting.Text = "この基礎梁の応力は計算されていません。";
                    dpStress.ClearAll(false);
                    return;
                }
                lblFooting.Text = ft.LocationAndRange;

                // The elevation takes the whole grid line through the beam, as the calculation
                // sheet does, so every beam, wall and column on it is drawn.
                LineObject baseLine = new LineObject(new PointF(-99999, m_Line.Sy), new PointF(99999, m_Line.Ey));
                if (m_Line.IsVertical) baseLine = new LineObject(new PointF(m_Line.Sx, -99999), new PointF(m_Line.Ex, 99999));
                DrawingArea da = new DrawingArea(m_Fd, m_Dp);
                da.SetElevation(baseLine);

                // The largest moment on the line is drawn 1000 (mm) off its axis.
                float max = 0f;
                foreach (FootingDesigner.Footing f in m_Footings)
                {
                    // Only footings with both ends on the line count toward the scale.
                    if (!baseLine.Contains(f.LObject.Start, true) || !baseLine.Contains(f.LObject.End, true)) continue;
                    foreach (Opening o in f.Openings)
                        max = Math.Max(max, Math.Max(Math.Max(Math.Abs(o.MLmid), Math.Abs(o.MLleft)), Math.Max(Math.Abs(o.MLright),
                            Math.Max(Math.Abs(o.MFleft), Math.Abs(o.MFright)))));
                    foreach (BeamStress bs in f.MhPlus)
                        max = Math.Max(max, Math.Max(Math.Abs(bs.StartValue), Math.Abs(bs.EndValue)));
                }
                int ratio = 1;
                // Example: max 250 gives 1000 / 250 = 4; max 300 gives 3.33, truncated to 3, so
                // the peak is drawn at 900; max 3000 gives 0, clamped to 1; no moments leaves 1.
                if (max > 0f) ratio = Math.Max(1, (int)(1000f / max));

                string[] layers = { LayerEnum.StressLong.ToString(), LayerEnum.StressHorizontal.ToString() };
                foreach (string layer in layers)
                {
                    dpStress.Lines.HideLayer(layer, true);
                    dpStress.Strings.HideLayer(layer, true);
                }

                Elevation elevation = new Elevation(m_Fd, m_Dp);
                elevation.BaseLine = baseLine;
                elevation.Footings = m_Footings;
                elevation.Direction = m_Line.IsVertical ? DirectionEnum.East : DirectionEnum.South;
                // The elevation spans da.Sx to da.Ex and stays within about 2000 below and 3500
                // above its origin, so the origin leaves that room inside the panel.
                elevation.Origin = new PointF(1000f, 2500f);
                // The load case is passed as the combo text, one of its three items.
                elevation.Draw(dpStress, ratio, cboLoadCase.Text);

                // The width adds 2000 so the 1000 origin offset is matched on the far end.
                dpStress.XMax = da.Ex - da.Sx + 2000f;
                dpStress.YMax = 6500f;
                dpStress.Zoom(Point.Empty, 0f, 1.2f, 0.833f);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void cboLoadCase_SelectedIndexChanged(object sender, EventArgs e)
        {
            Draw();
        }

        private void dpStress_Resize(object sender, EventArgs e)
        {
            // Uses the same zoom arguments as Draw so the drawing refits to the new size.
            dpStress.Zoom(Point.Empty, 0f, 1.2f, 0.833f);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmStress_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The designer saved its mode and layer before switching to the stress view.
            m_FormDesigner.Mode = m_FormDesigner.PrevMode;
            m_FormDesigner.Layer = m_FormDesigner.PrevLayer;
            m_FormDesigner.ClearSelectedObjects();
        }
    }
}
