/*
 * A dialog that either sets the anchor bolt type of existing points (the one-argument constructor,
 * which hides the start and pitch fields) or creates a row of bolt points along a guide line (the
 * three-argument constructor). The caller shows it, then checks Cancel, which only a validated OK
 * clears, and reads Object or BoltList. Reading Object writes the combo text into the point's
 * Info, so that read is the commit step; setting IsMulti before assigning each point keeps one
 * typed value from being overwritten by each point's existing type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// ｱﾝｶｰﾎﾞﾙﾄの設定。点1つ (複数選択を含む) の種類の変更と、ｶﾞｲﾄﾞ線に沿った配置の2通りに使う
    /// </summary>
    public partial class frmAnchorBolt : Form
    {
        private Fd m_Fd = null;
        /// <summary>
        /// Set only in guide-line mode.
        /// </summary>
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// 配置のｶﾞｲﾄﾞ線 (点の編集では null)
        /// </summary>
        private LineObject m_Line = null;
        /// <summary>
        /// Must be assigned before Object is read, since the getter writes into it.
        /// </summary>
        private PointObject m_Object = null;
        private bool m_IsMulti = false;
        /// <summary>
        /// Replaced, not appended to, each time bolts are created; stays empty in point mode.
        /// </summary>
        private Points m_BoltList = new Points();
        /// <summary>
        /// Stays true when the dialog is closed any way other than a validated OK.
        /// </summary>
        private bool m_Cancel = true;

        /// <summary>
        /// 点の編集
        /// </summary>
        public frmAnchorBolt(Fd fd)
        {
            this.InitializeComponent();
            this.m_Fd = fd;
            this.Text = Application.ProductName + "：ｱﾝｶｰﾎﾞﾙﾄ";
            this.SetTypeList();
            // Check skips these fields because m_Line stays null in this mode.
            this.lblStart.Visible = this.txtStart.Visible = this.lblStartUnit.Visible = false;
            this.lblPitch.Visible = this.txtPitch.Visible = this.lblPitchUnit.Visible = false;
        }

        /// <summary>
        /// ｶﾞｲﾄﾞ線に沿った配置
        /// </summary>
        public frmAnchorBolt(Fd fd, DrawingPanel dp, LineObject line)
        {
            this.InitializeComponent();
            this.m_Fd = fd;
            this.m_Dp = dp;
            this.m_Line = line;
            this.Text = Application.ProductName + "：ｱﾝｶｰﾎﾞﾙﾄ配置";
            this.SetTypeList();
            // The length is shown first so that it remains if GetLineInfo fails.
            this.txtLocation.Text = "L=" + line.GetLength().ToString();
            try
            {
                this.txtLocation.Text = Fd.GetLineInfo(dp, line, fd.IsReverse);
            }
            catch (Exception)
            {
                // Without grid lines to name the position, only the length is shown.
            }
        }

        #region プロパティ

        public bool Cancel
        {
            get { return this.m_Cancel; }
        }

        public bool LocationVisible
        {
            // Hides or shows the label and the text box together.
            set { this.lblLocation.Visible = this.txtLocation.Visible = value; }
        }

        /// <summary>
        /// 複数選択: 以後の Object 設定では画面を読み直さず、読み出しで入力を書き込むだけにする
        /// </summary>
        public bool IsMulti
        {
            set { this.m_IsMulti = value; }
        }

        /// <summary>
        /// 読み出すと種類を点の Info["Type"] へ書き込んで返す
        /// </summary>
        public PointObject Object
        {
            get
            {
                // Written on every read, so each read of Object sets the current trimmed combo
                // text.
                this.m_Object.Info.Set("Type", this.cboType.Text.Trim());
                return this.m_Object;
            }
            set
            {
                this.m_Object = value;
                // A point without a "Type" entry leaves whatever the combo already shows.
                if (!this.m_IsMulti && value.Info.ContainsKey("Type")) this.cboType.Text = value.Info["Type"].ToString();
            }
        }

        public string ABoltType
        {
            get { return this.cboType.Text.Trim(); }
            // An empty value is ignored so the first list entry chosen by SetTypeList stays
            // selected.
            set { if (value != string.Empty) this.cboType.Text = value; }
        }

        /// <summary>
        /// ｶﾞｲﾄﾞ線の始点から最初のﾎﾞﾙﾄまでの距離 (mm)
        /// </summary>
        public string ABoltStart
        {
            get { return this.txtStart.Text.Trim(); }
            set { this.txtStart.Text = value; }
        }

        /// <summary>
        /// ﾎﾞﾙﾄの間隔 (mm)。0 は始点側の1本だけ
        /// </summary>
        public string ABoltPitch
        {
            get { return this.txtPitch.Text.Trim(); }
            set { this.txtPitch.Text = value; }
        }

        /// <summary>
        /// OK で作られたﾎﾞﾙﾄ (AnchorBolt1 の点)
        /// </summary>
        public Points BoltList
        {
            get { return this.m_BoltList; }
        }

        #endregion

        #region メソッド

        private void SetTypeList()
        {
            try
            {
                // If the list cannot be obtained the combo stays empty; its DropDown style still
                // allows a typed value.
                this.cboType.Items.AddRange(this.m_Fd.GetAnchorBoltList().ToArray());
            }
            catch (Exception)
            {
                // Without the hardware table the type is typed in.
            }
            if (this.cboType.Items.Count > 0) this.cboType.SelectedIndex = 0;
        }

        private bool Check()
        {
            // Clears earlier error icons, marks every invalid field rather than stopping at the
            // first, and in point mode checks only the type.
            bool flag = true;
            this.err.Clear();
            if (this.cboType.Text.Trim() == string.Empty)
            {
                flag = false;
                this.err.SetError(this.cboType, "種類を入力して下さい。");
            }
            if (this.m_Line == null) return flag;
            float length = this.m_Line.GetLength();
            // Example: on a 3640 mm line a start of 4000 or -10 is rejected, 0 and 3640 are
            // accepted.
            if (!Information.IsNumeric(this.txtStart.Text) || Convert.ToSingle(this.txtStart.Text) < 0 || Convert.ToSingle(this.txtStart.Text) > length)
            {
                flag = false;
                this.err.SetError(this.txtStart, "0以上" + length.ToString() + "以下の数値を入力して下さい。");
            }
            if (!Information.IsNumeric(this.txtPitch.Text) || Convert.ToSingle(this.txtPitch.Text) < 0)
            {
                flag = false;
                this.err.SetError(this.txtPitch, "0以上の数値を入力して下さい。");
            }
            return flag;
        }

        /// <summary>
        /// ｶﾞｲﾄﾞ線の始点から ABoltStart の位置に1本、以後 ABoltPitch ごとに終点まで並べる
        /// </summary>
        private void CreateBolts()
        {
            // Relies on Check having passed, so start and pitch are numeric, start lies within the
            // line and pitch is not negative.
            this.m_BoltList = new Points();
            float length = this.m_Line.GetLength();
            float start = Convert.ToSingle(this.txtStart.Text);
            float pitch = Convert.ToSingle(this.txtPitch.Text);
            PointF s = this.m_Line.Start;
            PointF e = this.m_Line.End;
            // Example: length 3640, start 455, pitch 910 gives 455, 1365, 2275, 3185, i.e. four
            // bolts; with start 0 the 0.01 tolerance lets the fifth bolt land exactly on the end
            // point despite float rounding.
            for (float d = start; d <= length + 0.01f; d += pitch)
            {
                // A zero-length line puts the bolt on its start point instead of dividing by zero.
                float r = length == 0 ? 0 : d / length;
                // Linear interpolation from the line's Start toward its End, in the line's own
                // direction.
                PointF p = new PointF(s.X + (e.X - s.X) * r, s.Y + (e.Y - s.Y) * r);
                PointObject bolt = new PointObject(p, string.Empty, PointShapeEnum.Circle, new SizeF(100, 100),
                    Fd.ColorAnchorBolt, Fd.WidthAnchorBolt, Fd.StyleAnchorBolt, LayerEnum.AnchorBolt1.ToString());
                bolt.Name = Fd.GetPointName(bolt);
                bolt.Info.Set("Type", this.cboType.Text.Trim());
                this.m_BoltList.Add(bolt);
                // Without this a pitch of 0 would never advance d; with it a zero pitch gives the
                // single bolt at the start distance.
                if (pitch <= 0) break;
            }
        }

        #endregion

        #region イベント

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Invalid input keeps the dialog open with error icons on the bad fields.
            if (!this.Check()) return;
            // In point mode nothing is created; the caller reads Object instead.
            if (this.m_Line != null) this.CreateBolts();
            this.m_Cancel = false;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here leaves Cancel true.
            this.Close();
        }

        #endregion
    }
}
