/*
 * Shows the foundation model held by m_Fd and the drawing panel as a lit OpenGL scene you can move
 * through, inside a WinForms form, using OpenTK's fixed-function calls on a compatibility-profile
 * context. When the glc control loads, lighting and the camera are set up and five lists of vertex
 * buffers are built: gridlines with circled labels, slab bodies, footing bodies, slab bars and
 * footing bars. Each glc Paint then draws the groups the checkboxes allow, opaque bars first and
 * translucent concrete after. The camera is a target and an eye kept in step with a distance,
 * azimuth and elevation around the target: keys move the points and then recompute the angles,
 * while the mouse changes the angles or the target and then recomputes the eye. Checkbox handlers
 * are attached only after form Load, and the two master boxes push their state to their child
 * boxes while holding back the children's repaints.
 */
using SYRALIO;                            // 描画エンジン拡張ライブラリ
using OpenTK.GLControl;                // GLControl クラスを使用
using OpenTK.Graphics;                 // GraphicsContext クラスを使用
using OpenTK.Graphics.OpenGL;          // OpenGL API を使用
using OpenTK.Mathematics;              // Vector, Matrix 等を使用
using System;
using System.Collections;              // Hashtable を使用
using System.Collections.Generic;     // 汎用コレクションを使用
using System.Diagnostics;              // プロセス情報を使用
using System.Drawing;                  // 描画処理を使用
using System.Drawing.Drawing2D;        // 線種を使用
using System.Drawing.Imaging;          // ビットマップイメージ取得を使用
using System.Text;                     // 文字列操作を使用
using System.Windows.Forms;            // Windows フォーム関連の機能を使用
using OpenTK.Windowing.Common;

namespace FootingDesigner
{

    /// <summary>
    /// 3Dビューフォーム
    /// </summary>
    public partial class frm3D : Form
    {
        #region 定数

        /// <summary>
        /// Used twice: as the lower clamp for the wheel zoom distance and as the length of each
        /// arrow-key step in ProcessCmdKey, so changing it changes both.
        /// </summary>
        private const float m_MinDistance = 200f;
        /// <summary>
        /// Upper clamp for the wheel zoom distance; it is well inside the 50000 far plane set in
        /// SetupProjection, so the target point itself is never beyond the far plane.
        /// </summary>
        private const float m_MaxDistance = 10000f;
        /// <summary>
        /// Mouse rotation clamps the elevation angle, in radians, to plus or minus this value. Its
        /// cosine stays positive, so the eye never reaches the point straight above or below the
        /// target. There the view direction would line up with the Vector3.UnitZ up vector that
        /// Paint passes to Matrix4.LookAt, and the cross product used for panning would vanish.
        /// </summary>
        private const float m_ElevationLimit = 1.5607964f;
        #endregion

        #region 変数
        /// <summary>
        /// Set once by the constructor and queried for slab areas and footing lists by the builders
        /// that glc_Load calls. A null value shows up there as an exception, which glc_Load reports
        /// in a message box.
        /// </summary>
        private Fd m_Fd = null;                                  // 基礎伏図
        /// <summary>
        /// Supplies the gridline LineObjects on the BaseLine layer and the SlabBlock polygons; it
        /// is also passed back into the m_Fd queries.
        /// </summary>
        private SYRALIO.DrawingPanel m_Dp = null;                   // ﾄﾞﾛｰｲﾝｸﾞﾊﾟﾈﾙ
        /// <summary>
        /// Each list holds BufferGLX records whose Number is a GL buffer made with GL.GenBuffer;
        /// ClearBuffer deletes those buffers before emptying the lists. This list mixes
        /// position-only gridlines and circles, 3 floats per vertex, with textured label quads that
        /// carry a second buffer in TexCoordNumber, and Paint tells them apart by IsTextured.
        /// </summary>
        private List<BufferGLX> m_BaseLine = new List<BufferGLX>();                          // 通り芯
        /// <summary>
        /// Slab bodies. Paint reads this list and the three below it as interleaved position and
        /// normal data, 6 floats per vertex, so anything added to them must use that layout.
        /// </summary>
        private List<BufferGLX> m_SlabSurface = new List<BufferGLX>();               // ｽﾗﾌﾞ体
        /// <summary>
        /// Footing bodies, drawn translucent after the bars while chkBeam is checked.
        /// </summary>
        private List<BufferGLX> m_FootingSurface = new List<BufferGLX>();            // 立上がり体
        /// <summary>
        /// Slab bars; every entry is drawn while chkSlabBar is checked, whatever its name.
        /// </summary>
        private List<BufferGLX> m_SlabBar = new List<BufferGLX>();                   // ｽﾗﾌﾞ鉄筋
        /// <summary>
        /// Footing bars; Paint picks a checkbox by each entry's Name, so only the names MainBar,
        /// MidBar, TransmitBar, Stirrup and BaseBar are ever drawn.
        /// </summary>
        private List<BufferGLX> m_FootingBar = new List<BufferGLX>();                      // 基礎梁鉄筋
        #endregion

        #region プロパティ
        /// <summary>
        /// Home pose, built anew on each read. From target (1000, 2000, 0) and eye (1000, -2000,
        /// 1000) the offset is (0, -4000, 1000). UpdateSphericalFromEye turns that into a distance
        /// of about 4123, an elevation of about 0.245 rad and an azimuth of about -1.571 rad, and
        /// the distance lies inside the 200 to 10000 zoom range.
        /// </summary>
        private Vector3 TargetHome => new Vector3(1000f, 2000f, 0f);
        private Vector3 EyeHome => new Vector3(1000f, -2000f, 1000f);
        /// <summary>
        /// Target and eye are plain fields of the Vector3 struct, which is why ProcessCmdKey can
        /// change single components in place, as in m_Eye.Z += 100f; if they were properties, those
        /// statements would not compile.
        /// </summary>
        private Vector3 m_Target = Vector3.Zero;                 // 注視
        private Vector3 m_Eye = Vector3.Zero;                    // 位置
        #endregion

        #region イベント処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fd">基礎伏図</param>
        public frm3D(Fd fd,SYRALIO.DrawingPanel dp)
        {
            // Only stores the two inputs; the geometry is built later, in glc_Load, once the
            // control has a GL context.
            this.InitializeComponent();
            this.m_Fd = fd;
            this.m_Dp = dp;
        }

        /// <summary>
        /// 注視点と目の座標
        /// </summary>
        public Vector3[] TargetEye
        {
            // Expects value[0] to be the target and value[1] the eye; a shorter array throws
            // IndexOutOfRangeException. The angles are recomputed so that later mouse rotation and
            // wheel zoom continue from this pose instead of jumping back, and if the two points
            // coincide the old angles are kept. glc_Load overwrites both points with the home
            // pose, so a pose set before that event runs does not survive it.
            set
            {
                this.m_Target = value[0];
                this.m_Eye = value[1];
                this.UpdateSphericalFromEye();
                this.glc.Invalidate();          
            }
        }

        /// <summary>
        /// Form3D Load時
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        private void frm3D_Load(object sender, EventArgs e)
        {
            // The handlers are attached in finally, so the checkboxes still work when DrawLegend
            // throws. Because they are attached only here, the Checked = true assignments in
            // InitializeComponent run with no handler attached and cause no repaint.
            try
            {
                // 初期処理
                this.Cursor = Cursors.WaitCursor;

                // タイトル
                this.Text = Application.ProductName + "：3D View";

                // 凡例
                this.DrawLegend();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // ハンドラ追加
                this.AddHandler();

                // 終了処理
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ﾌｫｰﾑ ｷｰﾎﾞｰﾄﾞ入力処理
        /// </summary>
        /// <param name="msg">Windows メッセージ</param>
        /// <param name="keyData">キー値</param>
        /// <returns>処理済み：True， 未処理： False</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Masking with Keys.KeyCode drops Shift, Ctrl and Alt, so Shift+Left, for example,
            // moves exactly like Left.
            Keys nKey = keyData & Keys.KeyCode;                                 // キーコードの切出し

            // Arrow keys move along the ground plane relative to where the camera looks: the view
            // direction is flattened to Z = 0 and normalised. From the home pose viewDir is (0,
            // 4000, -1000), fwd becomes (0, 1, 0) and right becomes (1, 0, 0).
            Vector3 viewDir = new Vector3(   // 注視対象と目の位置のベクトル
                m_Target.X - m_Eye.X,
                m_Target.Y - m_Eye.Y,
                m_Target.Z - m_Eye.Z);
            Vector3 fwd = new Vector3(       // 前方向のベクトル
                viewDir.X,
                viewDir.Y,
                0f);         
            // When the camera looks almost straight up or down, the flattened vector is nearly
            // zero and cannot be normalised, so +Y is used instead; the 1e-4 threshold is compared
            // with the squared length.
            if (fwd.LengthSquared > 1e-4f) fwd.Normalize();
            else fwd = new Vector3(0f, 1f, 0f);
            // (fwd.Y, -fwd.X) is fwd turned a quarter turn clockwise as seen from +Z, which is
            // screen right for a camera whose up vector is +Z.
            Vector3 right = new Vector3(     // 右方向のベクトル
                fwd.Y,
                -fwd.X,
                0f);
            // Each arrow key moves 200 units, the same constant that is the minimum zoom distance.
            float step = m_MinDistance;                                  // 移動距離

            switch (nKey)
            {
                // Resets both points; the angles are recomputed after the switch, as for every
                // other key.
                case Keys.Home:
                    m_Target = TargetHome;
                    m_Eye = EyeHome;
                    break;
                // PageUp and PageDown move only the eye, by 100 in Z, and leave the target where
                // it is, so the camera rises or falls and tilts at the same time. Neither distance
                // nor elevation is clamped on this path; only mouse rotation and the wheel clamp
                // them.
                case Keys.PageUp:                                            // 上
                    m_Eye.Z += 100f;
                    break;
                case Keys.PageDown:                                          // 下
                    m_Eye.Z -= 100f;
                    break;
                // Left, Right, Up and Down shift eye and target by the same XY vector, so
                // distance, azimuth and elevation stay the same and Z is untouched. From home, Up
                // adds 200 to both Y values, giving target (1000, 2200, 0) and eye (1000, -1800,
                // 1000).
                case Keys.Left:                                              // 左
                    m_Eye.X -= right.X * step;
                    m_Eye.Y -= right.Y * step;
                    m_Target.X -= right.X * step;
                    m_Target.Y -= right.Y * step;
                    break;
                case Keys.Right:                                             // 右
                    m_Eye.X += right.X * step;
                    m_Eye.Y += right.Y * step;
                    m_Target.X += right.X * step;
                    m_Target.Y += right.Y * step;
                    break;
                case Keys.Up:                                                // 前
                    m_Eye.X += fwd.X * step;
                    m_Eye.Y += fwd.Y * step;
                    m_Target.X += fwd.X * step;
                    m_Target.Y += fwd.Y * step;
                    break;
                case Keys.Down:                                              // 後
                    m_Eye.X -= fwd.X * step;
                    m_Eye.Y -= fwd.Y * step;
                    m_Target.X -= fwd.X * step;
                    m_Target.Y -= fwd.Y * step;
                    break;
                default:
                    break;
            }
            
            // Keeps the spherical values in step with the moved points. Without this, the next
            // mouse rotation or wheel step would rebuild the eye from the old angles and distance
            // and undo a PageUp, PageDown or Home change.
            this.UpdateSphericalFromEye(); // 球面座標を更新
            glc.Invalidate();
            
            // True is returned for every key, whether the switch handled it or not, so
            // base.ProcessCmdKey is never reached and every key press also causes a repaint.
            return true; // 処理済みを意味する
           
        }

        /// <summary>
        /// リサイズ時
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        private void glc_Resize(object? sender, EventArgs e)
        {
            // GL calls go to whichever context is current, so the control's context is made
            // current before the viewport and projection are reset. The projection is rebuilt
            // because its aspect ratio comes from the new width and height. Errors are shown in a
            // message box instead of leaving the resize handler.
            try
            {
                this.glc.MakeCurrent();

                // ビューポートを更新
                GL.Viewport(0, 0, this.glc.Width, this.glc.Height);

                // 投影行列を再設定
                this.SetupProjection();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Load時
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        private void glc_Load(object? sender, EventArgs e)
        {
            // The text texture cache and the buffer lists are emptied first, so each run of this
            // handler starts from empty lists and an emptied cache.
            try
            {
                // ﾃｷｽﾄﾃｸｽﾁｬｷｬｯｼｭ
                SYRALIO.TextTextureCache.Clear();

                // 配列クリア
                this.ClearBuffer();

                // OpenGLの初期化を行う
                this.glc.MakeCurrent();

                // Depth testing lets nearer geometry hide farther geometry. Multisampling works
                // with the NumberOfSamples = 8 requested for the control in InitializeComponent.
                // Lighting makes the materials set in Paint and the normals stored in the buffers
                // shade each face.
                GL.ClearColor(this.glc.BackColor);            // 背景色設定            
                GL.Enable(EnableCap.DepthTest);               // 深度テスト有効化
                GL.Enable(EnableCap.Multisample);             // マルチサンプリング有効化
                GL.Enable(EnableCap.Lighting);                // ライティング有効化
                GL.Enable(EnableCap.Light0);                  // 光源0有効化

                // 光源位置を設定（w=0で平行光）
                float[] lightPos = { 1.0f, -1.0f, 1.5f, 0f };
                // Fixed-function GL transforms a light position by the modelview matrix that is
                // current at this call, and Paint never sends the position again. On a fresh
                // context that matrix is the identity, so the direction is fixed in eye space and
                // the light turns with the camera.
                GL.Light(LightName.Light0, LightParameter.Position, lightPos);

                // 光源の色（ディフューズ）
                float[] lightDiffuse = { 1f, 1f, 1f, 1f };
                GL.Light(LightName.Light0, LightParameter.Diffuse, lightDiffuse);

                // 環境光（アンビエント）
                float[] ambient = { 0.3f, 0.3f, 0.3f, 1f };
                // With lighting on, faces turned away from the light still receive this 0.3
                // ambient term, so they stay visible instead of going black.
                GL.Light(LightName.Light0, LightParameter.Ambient, ambient);

                // カメラポーズ初期化
                this.m_Target = this.TargetHome;
                // Both points are reset to home and the angles are derived from them, so the mouse
                // handlers start from the home pose: a distance of about 4123, an elevation of
                // about 0.245 rad and an azimuth of about -1.571 rad.
                this.m_Eye = this.EyeHome;
                this.UpdateSphericalFromEye();

                // 各線分の初期化
                this.SetBaseLine();                                  // 通り芯
                // These builder calls run GL.GenBuffer and GL.BufferData, so they must come after
                // MakeCurrent. Each one clears its own list first and wraps a failure in an
                // ApplicationException naming the method, which the catch below shows. Lists built
                // before the failing step are kept and later ones stay empty; for example, a
                // failing SetSlabBar leaves no footing bars.
                this.SetSlabSurface();                               // ｽﾗﾌﾞ
                this.SetFootingSurface();                            // 立上がり
                this.SetSlabBar();                                   // ｽﾗﾌﾞ鉄筋
                this.SetFootingBar();                                // 立上がり梁鉄筋

                // ビューポートを初期化
                GL.Viewport(0, 0, glc.Width, glc.Height);
                
                // 投影行列を設定
                this.SetupProjection();

                // GLControlの再描画を要求
                this.glc.Invalidate();

            }
            catch (Exception ex)
            {
                // Errors from any builder or from the GL setup end here as a warning box, and the
                // form stays open showing whatever was built.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 3D描画
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        private void glc_Paint(object? sender, PaintEventArgs e)
        {
            // Each frame redraws the whole scene from the five lists: it clears color and depth,
            // loads the camera as the modelview matrix, draws the shaded groups and then the unlit
            // gridlines and labels, and swaps buffers. The projection matrix set by
            // SetupProjection stays in place because only the modelview matrix is loaded here.
            try
            {
                this.glc.MakeCurrent();

                // カメラ背景
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

                // ビューマトリックス再計算
                GL.MatrixMode(MatrixMode.Modelview);
                // Vector3.UnitZ as the up vector makes +Z the screen's vertical, matching the Z
                // levels used by the builders. The elevation clamp keeps mouse-driven views off
                // the straight-up and straight-down directions, where this matrix has no defined
                // sideways axis.
                Matrix4 modelViewMatrix = Matrix4.LookAt(this.m_Eye, this.m_Target, Vector3.UnitZ);
                GL.LoadMatrix(ref modelViewMatrix);    // 描画で使われるモデルビュー行列を一時保存                      

                // ｽﾗﾌﾞ鉄筋
                if (this.chkSlabBar.Checked)
                {
                    // Bars are drawn before blending is switched on and before the translucent
                    // concrete, so they are already in the color buffer when the concrete blends
                    // over them. If they were drawn afterwards, they would fail the depth test
                    // behind concrete faces and disappear.
                    for(int i=0; i < this.m_SlabBar.Count; i++)
                    {
                        BufferGLX bf = m_SlabBar[i];

                        // 頂点、法線を有効化
                        GL.EnableClientState(ArrayCap.VertexArray);
                        // Both client arrays are switched on for each buffer and off again after
                        // it, so every draw starts with exactly the arrays it sets up.
                        GL.EnableClientState(ArrayCap.NormalArray);

                        // VBOを紐づける
                        GL.BindBuffer(BufferTarget.ArrayBuffer, bf.Number);

                        // 色を指定
                        Color c = bf.Color;
                        // Color bytes become floats from 0 to 1; for example, (255, 128, 0, 255)
                        // gives (1, 0.502, 0, 1). Setting ambient and diffuse together makes a lit
                        // bar show its own color both in light and in shadow.
                        float[] color = { c.R / 255.0f, c.G / 255.0f, c.B / 255.0f, bf.Color.A / 255.0f };
                        GL.Material(MaterialFace.FrontAndBack, MaterialParameter.AmbientAndDiffuse, color);

                        // 頂点、法線ポインタ指定（offset=0〜, 座標+法線の順に格納）
                        GL.VertexPointer(3, VertexPointerType.Float, 6 * sizeof(float), 0);
                        GL.NormalPointer(NormalPointerType.Float, 6 * sizeof(float), 3 * sizeof(float));

                        // 描画
                        GL.DrawArrays(bf.PrimitiveType, 0, bf.NofVertices / 6);
                       
                        // 解除
                        GL.DisableClientState(ArrayCap.NormalArray);
                        GL.DisableClientState(ArrayCap.VertexArray);
                    }
                }

                // 基礎梁 : 繰り返し描画
                for (int i = 0; i < this.m_FootingBar.Count; i++)
                {
                    BufferGLX bf = m_FootingBar[i];

                    // 描画対象のチェック
                    bool b = false;
                    // The Name tags come from SetFootingBar, which folds UpperMainBar and
                    // LowerMainBar into MainBar so that one checkbox covers both. Any name outside
                    // these five leaves b false, and the buffer is skipped.
                    if (bf.Name == "MainBar") b = this.chkMainBar.Checked;
                    else if (bf.Name == "MidBar") b = this.chkMidBar.Checked;
                    else if (bf.Name == "TransmitBar") b = this.chkTransmitBar.Checked;
                    else if (bf.Name == "Stirrup") b = this.chkStirrup.Checked;
                    else if (bf.Name == "BaseBar") b = this.chkBaseBar.Checked;
                    if (b)
                    {
                        // 頂点、法線を有効化
                        GL.EnableClientState(ArrayCap.VertexArray);
                        GL.EnableClientState(ArrayCap.NormalArray);

                        // VBOを紐づける
                        GL.BindBuffer(BufferTarget.ArrayBuffer, bf.Number);

                        // 色を指定
                        Color c = bf.Color;
                        float[] color = { c.R / 255.0f, c.G / 255.0f, c.B / 255.0f, bf.Color.A / 255.0f };
                        GL.Material(MaterialFace.FrontAndBack, MaterialParameter.AmbientAndDiffuse, color);

                        // 頂点、法線ポインタ指定（offset=0〜, 座標+法線の順に格納）
                        GL.VertexPointer(3, VertexPointerType.Float, 6 * sizeof(float), 0);
                        GL.NormalPointer(NormalPointerType.Float, 6 * sizeof(float), 3 * sizeof(float));

                        // 描画
                        GL.DrawArrays(bf.PrimitiveType, 0, bf.NofVertices / 6);

                        // 解除
                        GL.DisableClientState(ArrayCap.NormalArray);
                        GL.DisableClientState(ArrayCap.VertexArray);
                    }
                }

                // 透過度を有効にする
                GL.Enable(EnableCap.Blend);
                // Standard alpha blending: the new color counts by its alpha and what is already
                // drawn counts by the rest. A color with alpha 50 out of 255, about 0.196, adds
                // about 20 percent of itself to 80 percent of what lies behind it.
                GL.BlendFunc(BlendingFactor.SrcAlpha, BlendingFactor.OneMinusSrcAlpha);

                // ｽﾗﾌﾞ
                if (this.chkSlab.Checked)
                {
                    for (int i = 0; i < this.m_SlabSurface.Count; i++)
                    {
                        BufferGLX bf = m_SlabSurface[i];

                        // 頂点、法線を有効化
                        GL.EnableClientState(ArrayCap.VertexArray);
                        GL.EnableClientState(ArrayCap.NormalArray);

                        // VBOを紐づける
                        GL.BindBuffer(BufferTarget.ArrayBuffer, bf.Number);

                        // 色を指定
                        Color c = bf.Color;
                        float[] color = { c.R / 255.0f, c.G / 255.0f, c.B / 255.0f, bf.Color.A / 255.0f };
                        // Concrete sets only the diffuse material, from Color4. The ambient
                        // reflectance keeps whatever value was last set, which is a bar color
                        // whenever a bar was drawn before it.
                        GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, bf.Color4);

                        // 頂点、法線ポインタ指定（offset=0〜, 座標+法線の順に格納）
                        GL.VertexPointer(3, VertexPointerType.Float, 6 * sizeof(float), 0);
                        GL.NormalPointer(NormalPointerType.Float, 6 * sizeof(float), 3 * sizeof(float));

                        // 描画
                        GL.DrawArrays(bf.PrimitiveType, 0, bf.NofVertices / 6);

                        // 解除
                        GL.DisableClientState(ArrayCap.NormalArray);
                        GL.DisableClientState(ArrayCap.VertexArray);
                    }
                }

                // 立上がり
                if (this.chkBeam.Checked)
                {
                    // chkBeam controls the footing bodies built by SetFootingSurface; they use the
                    // same translucent path as the slabs above.
                    for (int i = 0; i < this.m_FootingSurface.Count; i++)
                    {
                        BufferGLX bf = m_FootingSurface[i];

                        // 頂点、法線を有効化
                        GL.EnableClientState(ArrayCap.VertexArray);
                        GL.EnableClientState(ArrayCap.NormalArray);

                        // VBOを紐づける
                        GL.BindBuffer(BufferTarget.ArrayBuffer, bf.Number);

                        // 色を指定
                        Color c = bf.Color;
                        float[] color = { c.R / 255.0f, c.G / 255.0f, c.B / 255.0f, bf.Color.A / 255.0f };
                        GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, bf.Color4);

                        // 頂点、法線ポインタ指定（offset=0〜, 座標+法線の順に格納）
                        GL.VertexPointer(3, VertexPointerType.Float, 6 * sizeof(float), 0);
                        GL.NormalPointer(NormalPointerType.Float, 6 * sizeof(float), 3 * sizeof(float));

                        // 描画
                        GL.DrawArrays(bf.PrimitiveType, 0, bf.NofVertices / 6);

                        // 解除
                        GL.DisableClientState(ArrayCap.NormalArray);
                        GL.DisableClientState(ArrayCap.VertexArray);
                    }
                }

                // 通り芯 
                GL.PushAttrib(AttribMask.CurrentBit | AttribMask.EnableBit);   // 現在色、有効化状態を保存
                GL.Disable(EnableCap.Lighting);                 // ライトを明示的に無効
                // With culling off, label quads and circles show from either side whatever their
                // winding; the label quad from GetTextBuffer runs clockwise as seen from +Z.
                GL.Disable(EnableCap.CullFace);                 // カリングを無効化
                for (int i = 0; i < this.m_BaseLine.Count;i++)
                {
                    BufferGLX bf = m_BaseLine[i];
                    // First pass: gridlines (Lines) and circles (LineLoop), position only with a
                    // 12-byte stride, so the count is NofVertices / 3. A gridline of 6 floats
                    // draws 2 vertices, and a 24-sided circle of 72 floats draws 24.
                    if (!bf.IsTextured)
                    {
                        GL.EnableClientState(ArrayCap.VertexArray);

                        // VBO を紐づける
                        GL.BindBuffer(BufferTarget.ArrayBuffer, bf.Number);

                        // 色を指定
                        GL.Color4(bf.Color4);

                        // 頂点ポインタ指定（offset=0〜,3要素:X,Y,Zの各4byte）
                        GL.VertexPointer(3, VertexPointerType.Float, 3 * sizeof(float), 0);

                        // 描画
                        GL.DrawArrays(bf.PrimitiveType, 0, bf.NofVertices / 3);

                        // 解除
                        GL.DisableClientState(ArrayCap.VertexArray);
                    }
                }

                // Second pass: textured label quads. Modulate multiplies the texture by the
                // current color, so setting white just below leaves the texture's own colors and
                // alpha, and the blend function lets the transparent parts of a label show what
                // lies behind it.
                GL.Enable(EnableCap.Texture2D);               // テクスチャ使用を有効化
                GL.Enable(EnableCap.Blend);                  // ブレンド有効化
                GL.BlendFunc(BlendingFactor.SrcAlpha, BlendingFactor.OneMinusSrcAlpha);
                GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (float)TextureEnvMode.Modulate); // OpenGL の テクスチャが四角形にマッピングされ、透過度を有効にする
                GL.Color4(1f, 1f, 1f, 1f);                    // 既存の色に、テクスチャの色を色を 乗算
                for (int i = 0; i < this.m_BaseLine.Count; i++)
                {
                    BufferGLX bf = m_BaseLine[i];
                    // Textured and untextured buffers share this list, so each pass skips the
                    // other kind.
                    if (!bf.IsTextured) continue;

                    // テクスチャバッファをバインド
                    GL.BindTexture(TextureTarget.Texture2D, bf.TextureId);

                    // 頂点有効化
                    GL.EnableClientState(ArrayCap.VertexArray);
                    // A pointer call captures the buffer that is bound when it is made. Binding
                    // the position buffer before VertexPointer and the texture-coordinate buffer
                    // before TexCoordPointer gives one draw two source buffers; swapping a bind
                    // with a pointer call would make both read from the same buffer.
                    GL.BindBuffer(BufferTarget.ArrayBuffer, bf.Number);
                    GL.VertexPointer(3, VertexPointerType.Float, 3 * sizeof(float), 0);

                    // テクスチャ座標有効化
                    GL.EnableClientState(ArrayCap.TextureCoordArray);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, bf.TexCoordNumber);
                    GL.TexCoordPointer(2, TexCoordPointerType.Float, 2 * sizeof(float), 0);

                    // Quadsで描画（4点）
                    GL.DrawArrays(bf.PrimitiveType, 0, bf.NofVertices / 3);

                    // 解除
                    GL.DisableClientState(ArrayCap.TextureCoordArray);
                    GL.DisableClientState(ArrayCap.VertexArray);
                }

                // 終了
                GL.BindTexture(TextureTarget.Texture2D, 0);                         // テクスチャなし状態に戻して以降の描画へ影響しないように
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);               // バッファのバインド解除
                GL.PopAttrib();                                 // 元に戻す

                // Shows the frame just drawn; without the swap, the drawing would stay in the back
                // buffer.
                glc.SwapBuffers();                              // OpenGLバッファを画面に転送
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// マウスボタンを押した時
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        private void glc_MouseDown(object? sender, MouseEventArgs e)
        {
            // Records where the drag starts, since MouseMove measures each step from the previous
            // position. Left starts rotation; middle or right starts panning. If both kinds of
            // button are held, both flags are set and MouseMove gives rotation priority.
            this.m_LastMousePos = e.Location;
            this.m_IsDragging = false;

            if (e.Button == MouseButtons.Left)
                this.m_IsRotating = true;
            else if (e.Button == MouseButtons.Middle || e.Button == MouseButtons.Right)
                this.m_IsPanning = true;
        }

        /// <summary>
        /// Compared with the movement since the previous mouse event, not since the press, because
        /// m_LastMousePos is updated on every move.
        /// </summary>
        private const int DRAG_THRESHOLD = 4; // ピクセル単位（誤差幅）

        /// <summary>
        /// マウスを動かした時
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        private void glc_MouseMove(object? sender, MouseEventArgs e)
        {
            // Pixel movement since the last event. MouseMove also fires with no button down; then
            // neither branch runs and only the stored position is updated.
            int dx = e.X - this.m_LastMousePos.X;
            int dy = e.Y - this.m_LastMousePos.Y;

            // ドラッグしきい値を超えたらフラグを立てる
            if (!this.m_IsDragging && (Math.Abs(dx) > DRAG_THRESHOLD || Math.Abs(dy) > DRAG_THRESHOLD))
            {
                this.m_IsDragging = true;
            }

            if (this.m_IsRotating)
            {
                // 左ドラッグ：回転
                this.m_Azimuth -= dx * m_RotateSpeed;
                this.m_Elevation += dy * m_RotateSpeed;
                this.m_Elevation = MathHelper.Clamp(this.m_Elevation, -m_ElevationLimit, m_ElevationLimit);
                this.UpdateEyeFromSpherical();
                this.glc.Invalidate();
            }
            else if (this.m_IsPanning)
            {
                // 右ドラッグ or ホイールドラッグ：パン
                Vector3 forward = Vector3.Normalize(this.m_Target - this.m_Eye);
                Vector3 right = Vector3.Normalize(Vector3.Cross(forward, Vector3.UnitZ));
                Vector3 up = Vector3.Cross(right, forward);

                // Scaling by distance makes the scene follow the cursor at any zoom. At a distance
                // of 4123, each pixel moves about 4.1 units, so a 10-pixel drag to the right
                // shifts the target about 41 units toward -right.
                float dynamicPanSpeed = m_PanSpeed * this.m_Distance;

                Vector3 translation = (-right * dx + up * dy) * dynamicPanSpeed;
                this.m_Target += translation;
                // The eye is rebuilt around the moved target with unchanged angles and distance,
                // so it moves by the same translation and the view direction is kept.
                this.UpdateEyeFromSpherical();
                this.glc.Invalidate();
            }

            this.m_LastMousePos = e.Location;
        }

        /// <summary>
        /// マウスボタンを上げた時
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        private void glc_MouseUp(object? sender, MouseEventArgs e)
        {
            // Only the flag of the released button is cleared, so releasing right while left is
            // still held keeps the rotation going.
            bool wasRotating = this.m_IsRotating;
            bool wasPanning = this.m_IsPanning;

            if (e.Button == MouseButtons.Left)
            {
                this.m_IsRotating = false;
            }
            else if (e.Button == MouseButtons.Middle || e.Button == MouseButtons.Right)
            {
                this.m_IsPanning = false;
            }
        }

        /// <summary>
        /// マウスホイールを動かした時
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        /// <seealso cref="SetupProjection"/> <seealso cref="UpdateEyeFromSpherical"/>
        private void glc_MouseWheel(object? sender, MouseEventArgs e)
        {
            // Delta is 120 per wheel notch. One notch forward gives a factor of 0.9 and shrinks
            // the distance by 10 percent (4123 becomes about 3711); one notch back gives 1.1. A
            // delta of 1200 or more makes the factor zero or negative, and the clamp then sets the
            // distance to 200; the result always lies between 200 and 10000.
            float zoomDelta = 1.0f - (e.Delta / 120f) * m_ZoomSpeed;
            this.m_Distance *= zoomDelta;
            this.m_Distance = MathHelper.Clamp(this.m_Distance, m_MinDistance, m_MaxDistance);
            this.UpdateEyeFromSpherical();
            this.glc.Invalidate();
        }



        /// <summary>
        /// ｺﾝｸﾘｰﾄ - ﾁｪｯｸﾍﾞｯｸｽ
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        private void chkConcrete_CheckedChanged(object sender, EventArgs e)
        {
            // m_AvoidEvent makes chkVisible_CheckedChanged skip its Refresh while chkBeam and
            // chkSlab are set, so the change costs one repaint, the Refresh at the end, instead of
            // up to three. A child box already in the new state raises no CheckedChanged at all.
            this.m_AvoidEvent = true;
            // すべてのチェックボックスをチェック／チェック解除
            this.chkBeam.Checked = this.chkConcrete.Checked;
            this.chkSlab.Checked = this.chkConcrete.Checked;
            this.m_AvoidEvent = false;
            // グラフィック再描画
            this.glc.Refresh();

        }

        /// <summary>
        /// 鉄筋 - ﾁｪｯｸﾍﾞｯｸｽ
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        private void chkRebar_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the six bar checkboxes: up to six repaints become one.
            this.m_AvoidEvent = true;
            // すべてのチェックボックスをチェック／チェック解除
            this.chkMainBar.Checked = this.chkRebar.Checked;
            this.chkMidBar.Checked = this.chkRebar.Checked;
            this.chkStirrup.Checked = this.chkRebar.Checked;
            this.chkBaseBar.Checked = this.chkRebar.Checked;
            this.chkTransmitBar.Checked = this.chkRebar.Checked;
            this.chkSlabBar.Checked = this.chkRebar.Checked;
            this.m_AvoidEvent = false;
            // グラフィック再描画
            this.glc.Refresh();

        }

        /// <summary>
        /// 表示対象 - ﾁｪｯｸﾍﾞｯｸｽ
        /// </summary>
        /// <param name="sender">このオブジェクトを発生させたオブジェクト</param>
        /// <param name="e">　このオブジェクトのイベントオブジェクト</param>
        private void chkVisible_CheckedChanged(object sender, EventArgs e)
        {
            // Refresh repaints at once instead of only invalidating, so each child toggle redraws
            // before the handler returns.
            if (!this.m_AvoidEvent) this.glc.Refresh();

        }
        #endregion
        #region メソッド
        /// <summary>
        /// ハンドラ追加
        /// </summary>
        private void AddHandler()
        {
            // chkConcrete and chkRebar get their own handlers. All eight child boxes share
            // chkVisible_CheckedChanged, which only repaints, since Paint reads the Checked values
            // directly.
            this.chkConcrete.CheckedChanged += this.chkConcrete_CheckedChanged;
            this.chkRebar.CheckedChanged += this.chkRebar_CheckedChanged;
            this.chkBeam.CheckedChanged += this.chkVisible_CheckedChanged;
            this.chkSlab.CheckedChanged += this.chkVisible_CheckedChanged;
            this.chkMainBar.CheckedChanged += this.chkVisible_CheckedChanged;
            this.chkMidBar.CheckedChanged += this.chkVisible_CheckedChanged;
            this.chkStirrup.CheckedChanged += this.chkVisible_CheckedChanged;
            this.chkBaseBar.CheckedChanged += this.chkVisible_CheckedChanged;
            this.chkTransmitBar.CheckedChanged += this.chkVisible_CheckedChanged;
            this.chkSlabBar.CheckedChanged += this.chkVisible_CheckedChanged;
        }

        /// <summary>
        /// 3Dモデル用配列のクリア
        /// </summary>
        private void ClearBuffer()
        {
            // Deletes the GL buffers behind every entry, including each label's texture-coordinate
            // buffer when TexCoordNumber is not zero, then empties each list. Label texture ids
            // are not deleted here; they come from TextTextureCache. Any failure is rethrown as an
            // ApplicationException carrying only the original message.
            try
            {

            // 通り芯
            if (this.m_BaseLine != null)
            {
                foreach (var n in this.m_BaseLine)
                {
                    GL.DeleteBuffer(n.Number);
                    if (n.TexCoordNumber != 0) GL.DeleteBuffer(n.TexCoordNumber);
                }
                this.m_BaseLine.Clear();
            }

            // ｽﾗﾌﾞ体
            if (this.m_SlabSurface != null)
            {
                foreach(var n in this.m_SlabSurface)
                {
                    GL.DeleteBuffer(n.Number);
                }
                this.m_SlabSurface.Clear();
            }

            // 立上がり体
            if (this.m_FootingSurface != null)
            {
                foreach (var n in this.m_FootingSurface)
                {
                    GL.DeleteBuffer(n.Number);
                }
                this.m_FootingSurface.Clear();
            }

            // ｽﾗﾌﾞ鉄筋
            if (this.m_SlabBar != null)
            {
                foreach (var n in this.m_SlabBar)
                {
                    GL.DeleteBuffer(n.Number);
                }
                this.m_SlabBar.Clear();
            }

            // 基礎梁鉄筋
            if (this.m_FootingBar != null)
            {
                foreach (var n in this.m_FootingBar)
                {
                    GL.DeleteBuffer(n.Number);
                }
                this.m_FootingBar.Clear();
            }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 線名称を表示
        /// </summary>
        private void DrawLegend()
        {
            // 点を表示
            float l = 600f;                                                                     // 開始Y位置
            // Builds six legend rows, D10 to D25, each a filled 300 by 40 rectangle at X 400 in
            // that bar size's color plus a label at X 50. l drops by 100 after each row, so the
            // rectangles sit at Y 600, 500, 400, 300, 200 and 100, and the labels 30 higher, from
            // 630 down to 130.
            float k = 100f;                                                                     // Y間隔
            bool b;                                                                             // 処理済みの場合 true
            PointF p;                                                                           // 表示位置
            PointShapeEnum pst;                                                                 // 線形状
            SizeF size;                                                                         // サイズ
            Color color;                                                                        // 色
            float l_width;                                                                      // 線幅
            DashStyle ds;                                                                       // 線種類

            // D10
            b = true;
            p = new PointF(400f, l);
            pst = PointShapeEnum.Rect;
            size = new SizeF(300f, 40f);
            // Colors come from static members of Fd, so each legend swatch shows whatever those
            // members return for its size.
            color = Fd.ColorD10;
            l_width = 1f;
            ds = DashStyle.Solid;
            var p1 = new PointObject(p, string.Empty, pst, size, color, l_width, ds);
            p1.IsFill = true;
            this.dpLegend.Points.Add(p1);

            // D10
            string s1 = "D10";
            var f = new Font("ＭＳ ゴシック", 9f);
            var p2 = new PointF(50f, l + 30f);
            var str = new StringObject(s1, p2, 0f, f, Color.Black);
            this.dpLegend.Strings.Add(str);

            l -= k;

            // D13
            b = true;
            p = new PointF(400f, l);
            pst = PointShapeEnum.Rect;
            size = new SizeF(300f, 40f);
            color = Fd.ColorD13;
            l_width = 1f;
            ds = DashStyle.Solid;
            var p3 = new PointObject(p, string.Empty, pst, size, color, l_width, ds);
            p3.IsFill = true;
            this.dpLegend.Points.Add(p3);

            // D13
            string s2 = "D13";
            var f2 = new Font("ＭＳ ゴシック", 9f);
            PointF p4 = new PointF(50f, l + 30f);
            StringObject str2 = new StringObject(s2, p4, 0f, f2, Color.Black);
            this.dpLegend.Strings.Add(str2);

            l -= k;

            // D16
            b = true;
            p = new PointF(400f, l);
            pst = PointShapeEnum.Rect;
            size = new SizeF(300f, 40f);
            color = Fd.ColorD16;
            l_width = 1f;
            ds = DashStyle.Solid;
            var p5 = new PointObject(p, string.Empty, pst, size, color, l_width, ds);
            p5.IsFill = true;
            this.dpLegend.Points.Add(p5);

            // D16
            string s3 = "D16";
            var f3 = new Font("ＭＳ ゴシック", 9f);
            PointF p6 = new PointF(50f, l + 30f);
            StringObject str3 = new StringObject(s3, p6, 0f, f3, Color.Black);
            this.dpLegend.Strings.Add(str3);

            l -= k;

            // D19
            b = true;
            p = new PointF(400f, l);
            pst = PointShapeEnum.Rect;
            size = new SizeF(300f, 40f);
            color = Fd.ColorD19;
            l_width = 1f;
            ds = DashStyle.Solid;
            var p7 = new PointObject(p, string.Empty, pst, size, color, l_width, ds);
            p7.IsFill = true;
            this.dpLegend.Points.Add(p7);

            // D19
            string s4 = "D19";
            var f4 = new Font("ＭＳ ゴシック", 9f);
            PointF p8 = new PointF(50f, l + 30f);
            StringObject str4 = new StringObject(s4, p8, 0f, f4, Color.Black);
            this.dpLegend.Strings.Add(str4);

            l -= k;

            // D22
            b = true;
            p = new PointF(400f, l);
            pst = PointShapeEnum.Rect;
            size = new SizeF(300f, 40f);
            color = Fd.ColorD22;
            l_width = 1f;
            ds = DashStyle.Solid;
            var p9 = new PointObject(p, string.Empty, pst, size, color, l_width, ds);
            p9.IsFill = true;
            this.dpLegend.Points.Add(p9);

            // D22
            string s5 = "D22";
            var f5 = new Font("ＭＳ ゴシック", 9f);
            PointF p10 = new PointF(50f, l + 30f);
            StringObject str5 = new StringObject(s5, p10, 0f, f5, Color.Black);
            this.dpLegend.Strings.Add(str5);

            l -= k;

            // D25
            b = true;
            p = new PointF(400f, l);
            pst = PointShapeEnum.Rect;
            size = new SizeF(300f, 40f);
            color = Fd.ColorD25;
            l_width = 1f;
            ds = DashStyle.Solid;
            var p11 = new PointObject(p, string.Empty, pst, size, color, l_width, ds);
            p11.IsFill = true;
            this.dpLegend.Points.Add(p11);

            // D25
            string s6 = "D25";
            var f6 = new Font("ＭＳ ゴシック", 9f);
            PointF p12 = new PointF(50f, l + 30f);
            StringObject str6 = new StringObject(s6, p12, 0f, f6, Color.Black);
            this.dpLegend.Strings.Add(str6);
        }

        /// <summary>
        /// 線配列設定
        /// </summary>
        private void SetBaseLine()
        {
            using Graphics g = this.glc.CreateGraphics();
            // Builds the gridline buffers. For each LineObject on the BaseLine layer of m_Dp it
            // makes one 2-point line, plus a circle and a label quad at each end whose center is
            // not Point3D.Null. The Graphics object is created from glc only to measure text, and
            // the using declaration disposes it when the method returns.
            try
            {
                // 初期化
                this.m_BaseLine.Clear();

                // BaseLine作成
                List<BaseLineGLX> lb = new List<BaseLineGLX>();                             // BaseLineの作成用
                // Sorting by name length and taking the last item picks the longest name; OrderBy
                // is stable, so among equal lengths the later line in the list wins. With no
                // gridlines, the placeholder XXX is measured instead.
                List<SYRALIO.LineObject> l = this.m_Dp.BaseLines.SearchByLayer(LayerEnum.BaseLine.ToString(), true).ToList();
                var l2 = System.Linq.Enumerable.OrderBy(l, x => x.Name.Length);
                var l3 = System.Linq.Enumerable.LastOrDefault(l2);
                string s = "XXX";
                int nByte = 3;
                if (l3 != null)
                {
                    s = l3.Name;
                    nByte = Encoding.GetEncoding("Shift_JIS").GetByteCount(l3.Name);
                }
                
                // The measured width of the longest name in the 100-point gridline font, halved,
                // is the radius used for every circle, so all circles share one size and the
                // longest name fits. The value is used unchanged as a model length: a measured
                // width of 180 gives r = 90.
                SizeF sz = g.MeasureString(s, this.m_BaseLineFont);
                float r = sz.Width / 2f;

                //　表示する位置の計算
                for (int i = 0; i < l.Count; i++)
                {
                    LineObject lo = l[i];

                    Point3D p0 = new Point3D(lo.Left.X, lo.Left.Y, 0f);                     // 左下
                    Point3D p1 = new Point3D(lo.Right.X, lo.Right.Y, 0f);                   // 右上

                    // Circle centers sit r beyond each end, so each circle touches the end of its
                    // line. A non-vertical line, including an inclined one, shifts along X: ends
                    // (0, 0) and (5000, 0) with r = 90 give centers (-90, 0) and (5090, 0).
                    Point3D c0 = new Point3D(p0.X - r, p0.Y, p0.Z);                         // 左下の中心
                    Point3D c1 = new Point3D(p1.X + r, p1.Y, p1.Z);                         // 右上の中心

                    // Vertical lines shift along Y instead, p0 by -r and p1 by +r.
                    if (lo.IsVertical)
                    {
                        c0 = new Point3D(p0.X, p0.Y - r, p0.Z);                         // 左下の中心
                        c1 = new Point3D(p1.X, p1.Y + r, p1.Z);                         // 右上の中心
                    }

                    var b1 = new BaseLineGLX(p0, p1, c0, c1, r, lo.Name);                   // BaseLine追加
                    lb.Add(b1);
                }

                // BaseLineを基礎伏図から作成
                foreach (var v in lb)
                {
                    // ベースの線分
                    List<float> lv = new List<float>()
                    {
                        v.Start.X, v.Start.Y, v.Start.Z,
                        v.End.X, v.End.Y, v.End.Z,
                    };
                    int n = GL.GenBuffer(); // バッファ番号を取得して
                    float[] vs = lv.ToArray();
                    GL.BindBuffer(BufferTarget.ArrayBuffer, n);
                    GL.BufferData(BufferTarget.ArrayBuffer, vs.Length * sizeof(float), vs, BufferUsageHint.StaticDraw);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                    // A position-only Lines buffer of 6 floats, drawn in Paint's first, unlit
                    // pass.
                    var b2 = new BufferGLX("BaseLine", n, PrimitiveType.Lines, vs, v.Color, 255, 0);
                    this.m_BaseLine.Add(b2);

                    // 中心の円
                    if (!v.Center1.Equals(Point3D.Null))
                    {
                        b2 = this.GetCircleBuffer("BaseLine", v.Center1, v.Radius,v.Color);
                        this.m_BaseLine.Add(b2);

                        // The label is a square of side 1.6 r centred on the circle, so at
                        // mid-height it leaves 0.2 r between the label edge and the circle. With r
                        // = 90, the square is 144 wide inside a circle 180 across.
                        b2 = this.GetTextBuffer(v.Text, v.Center1, v.Radius * 1.6f, v.Radius * 1.6f, this.m_BaseLineFont);
                        this.m_BaseLine.Add(b2);
                    }
                    if (!v.Center2.Equals(Point3D.Null))
                    {
                        b2 = this.GetCircleBuffer("BaseLine", v.Center2, v.Radius,v.Color);
                        this.m_BaseLine.Add(b2);

                        b2 = this.GetTextBuffer(v.Text, v.Center2, v.Radius * 1.6f, v.Radius * 1.6f, this.m_BaseLineFont);
                        this.m_BaseLine.Add(b2);
                    }
                }
            }
            catch (Exception ex)
            {
                // Appends the form and method name so that glc_Load's message box shows where
                // building failed.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".SetBaseLine)");
            }
        }

        /// <summary>
        /// ほぼ円（n角形）の BufferGLX を生成する
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="center">中心</param>
        /// <param name="radius">半径（mm）</param>
        /// <param name="color">線色</param>
        /// <param name="n">線分数</param>
        /// <returns>描画用の BufferGLX</returns>
        private BufferGLX GetCircleBuffer(string name, Point3D center, float radius,
                                          System.Drawing.Color color,int n = 24)
        {
            // 頂点リストを作成
            List<float> lv = new List<float>(n * 3);

            // Places n points at equal angles of 2πi/n, for i from 0 to n-1, in the plane Z =
            // center.Z. The start point is not repeated because LineLoop closes the outline
            // itself. The default n = 24 gives 15-degree steps and 72 floats; an n of zero or less
            // gives an empty buffer.
            for (int i = 0; i < n; i++)
            {
                // 角度をラジアンで計算
                double angle = 2.0 * Math.PI * i / n;

                // 座標を算出
                float x = center.X + radius * (float)Math.Cos(angle);
                float y = center.Y + radius * (float)Math.Sin(angle);

                // リストに追加
                lv.Add(x);
                lv.Add(y);
                lv.Add(center.Z);
            }
            
            return this.CreateBuffer(name, PrimitiveType.LineLoop, lv, color, center);
        }

        /// <summary>
        /// 指定された文字列から、指定された位置、サイズのバッファを作成します。
        /// CNETのPointで配置、ﾃﾞﾌｫﾙﾄ値は描いた時に依存するため、直接、値を渡す。
        /// </summary>
        /// <param name="text">配置する文字列</param>
        /// <param name="center">文字中心の3次元座標</param>
        /// <param name="width">幅（mm単位）。0以下でテキストのピクセル幅をそのまま使用</param>
        /// <param name="height">高さ（mm単位）。0以下でテキストのピクセル高さをそのまま使用</param>
        /// <param name="font">表示に使用するフォント</param>
        /// <returns>BufferGLX（VBO・頂点データ・色・テクスチャ情報を含む）</returns>
        private BufferGLX GetTextBuffer(string text, Point3D center, float width, float height, Font font)
        {
            // === テキストをビットマップ化して OpenGL テクスチャとして読み込む ===
            // textureData.Item1 : TextureId
            // textureData.Item2 : Width（ピクセル）
            // textureData.Item3 : Height（ピクセル）
            (int, int, int) textureData = TextTextureCache.GetOrCreate(text, font);
            // TextTextureCache.GetOrCreate supplies the texture id and the bitmap size in pixels.
            // The pixel size becomes the quad size only when width or height is zero or less.
            int textureId = textureData.Item1;                             // OpenGL のテクスチャ ID
            int texWidth = textureData.Item2;                           // テキストのピクセル幅
            int texHeight = textureData.Item3;                          // テキストのピクセル高さ

            // === テキスト矩形の幅・高さを決定 ===
            // Widthが0ならテキストのピクセル幅を使い、
            // Heightが0ならテキストのピクセル高さを使用する。
            float textWidth = width > 0f ? width : texWidth;
            float textHeight = height > 0f ? height : texHeight;

            // === テキストの4頂点座標を計算 ===
            float left = center.X - textWidth / 2f;                     // 左端
            float right = center.X + textWidth / 2f;                     // 右端
            float top = center.Y + textHeight / 2f;                     // 上端
            float bottom = center.Y - textHeight / 2f;                     // 下端

            // Corners run top-left, top-right, bottom-right, bottom-left in the plane Z =
            // center.Z, which is clockwise as seen from +Z; Paint disables face culling, so this
            // winding does not hide the label. With center (0, 0) and width and height 144, the
            // corners are (-72, 72), (72, 72), (72, -72) and (-72, -72).
            float[] texVertices =
            {
                left,  top,    center.Z,   // 左上
                right, top,    center.Z,   // 右上
                right, bottom, center.Z,   // 右下
                left,  bottom, center.Z,   // 左下
            };
            // === テクスチャ座標作成（V方向反転）===
            float[] texCoords =
            {
                0f, 1f,   // 左上
                1f, 1f,   // 右上
                1f, 0f,   // 右下
                0f, 0f    // 左下
            };

            // === 頂点データを VBO に転送 ===
            int vertexVbo = GL.GenBuffer();
            // Positions and texture coordinates go into two separate, tightly packed buffers
            // because Paint points VertexPointer and TexCoordPointer at different buffers.
            GL.BindBuffer(BufferTarget.ArrayBuffer, vertexVbo);
            GL.BufferData(BufferTarget.ArrayBuffer, texVertices.Length * sizeof(float), texVertices, BufferUsageHint.StaticDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);


            // === テクスチャ座標（UV）用の VBO を作成し、テクスチャの貼り付け方を指定 ===
            int texCoordVbo = GL.GenBuffer();                           // テクスチャ座標用 VBO
            GL.BindBuffer(BufferTarget.ArrayBuffer, texCoordVbo);       // VBO をバインド
            GL.BufferData(BufferTarget.ArrayBuffer,                     // 転送先
                          texCoords.Length * sizeof(float),             // データサイズ
                          texCoords,                                    // データ（配列）
                          BufferUsageHint.StaticDraw);                  // 使用目的（描画時に使用）
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);                 // VBO アンバインド

            // The record keeps both buffer numbers: Number for the positions, and TexCoordNumber,
            // set below, so ClearBuffer can delete the second buffer and Paint can bind it. Quads
            // with 12 floats make Paint draw 4 vertices.
            var b = new BufferGLX(text, vertexVbo, PrimitiveType.Quads, texVertices, System.Drawing.Color.White, 255, 0);
            b.DistPoint = center;
            b.TextureId = textureId;

            b.TexCoordNumber = texCoordVbo;
            b.TexCoords = texCoords;
            return b;
        }

        /// <summary>
        /// CNETのPointを渡して運用する標準方法
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="lstVertex"></param>
        /// <param name="color"></param>
        /// <param name="distPoint"></param>
        /// <returns></returns>
        private BufferGLX CreateBuffer(string name,PrimitiveType type,List<float> lstVertex,Color color,Point3D distPoint)
        {
            // Copies the list into a new static-draw buffer and unbinds it, so no buffer is left
            // bound for the next pointer call. The BufferGLX gets alpha 255 and the given point as
            // DistPoint.
            int n = GL.GenBuffer();                      // バッファ番号を取得して
            float[] verts = lstVertex.ToArray();
            GL.BindBuffer(BufferTarget.ArrayBuffer, n);
            GL.BufferData(BufferTarget.ArrayBuffer, verts.Length * sizeof(float), verts, BufferUsageHint.StaticDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            var b = new BufferGLX(name, n, type, verts, color, 255, 0);
            b.DistPoint = distPoint;
            return b;
        }

        /// <summary>
        /// ｽﾗﾌﾞ鉄筋
        /// </summary>
        private void SetSlabBar()
        {
            // For every SlabBlock polygon, lays straight slab bars inside its extents: one set
            // along X, stepping in Y, and one set along Y, stepping in X. This is done once for a
            // single layer, or twice when the slab area's Info has an IsDouble key. Bar names,
            // pitches and cover values come from the slab area that m_Fd.GetSlabArea returns,
            // while the extents come from the block polygon itself.
            try
            {
                // 初期化
                this.m_SlabBar.Clear();

                // Both lists are reused and cleared before each bar. l receives the list
                // GetVertices returns and is uploaded as Quads; ld is the list GetVertices fills
                // and is uploaded as Triangles.
                List<float> l = new List<float>();                  // 鉄筋表示用
                List<float> ld = new List<float>();                 // ﾀﾞﾌﾞﾙ鉄筋表示用

                // 部材抽出
                List<SYRALIO.PolygonObject> l1 = this.m_Dp.Polygons.SearchByLayer(LayerEnum.SlabBlock.ToString()).ToList();
                for (int i = 0; i < l1.Count; i++)
                {
                    PolygonObject op0 = l1[i];                      // ｽﾗﾌﾞｺﾏｰｼｬﾙ鉄筋
                    PolygonObject op = this.m_Fd.GetSlabArea(m_Dp, op0);                            // ｽﾗﾌﾞ領域

                    // 属性値
                    bool isDouble = ((Hashtable)op.Info).ContainsKey("IsDouble");
                    // IsDouble only needs to be present; its value is not read. Convert.ToSingle
                    // turns a missing key, which the Hashtable returns as null, into 0. A missing
                    // HBar or VBar instead throws on ToString and ends the build through the
                    // catch.
                    float level = System.Convert.ToSingle(((Hashtable)op.Info)["Level"]);          // ｽﾗﾌﾞﾚﾍﾞﾙ
                    float t = System.Convert.ToSingle(((Hashtable)op.Info)["t"]);                  // ｽﾗﾌﾞ厚
                    float cl1 = System.Convert.ToSingle(((Hashtable)op.Info)["cl1"]);              // 下段かぶり
                    float cu1 = System.Convert.ToSingle(((Hashtable)op.Info)["cu1"]);              // 上段かぶり
                    // For a double layout, the second pair of cover values replaces the first for
                    // both layers.
                    if (isDouble)
                    {
                        cl1 = System.Convert.ToSingle(((Hashtable)op.Info)["cl2"]);                // 下段かぶり
                        cu1 = System.Convert.ToSingle(((Hashtable)op.Info)["cu2"]);                // 上段かぶり
                    }
                    string hBar = ((Hashtable)op.Info)["HBar"].ToString();                         // 主筋
                    string vBar = ((Hashtable)op.Info)["VBar"].ToString();                         // 副筋

                    // 主筋（末尾の可変ﾋﾟｯﾁを除去）
                    string hBar2 = hBar.Substring(0, 3);
                    // Bar strings are read by position: the first three characters name the bar. A
                    // string shorter than three characters throws.
                    string vBar2 = vBar.Substring(0, 3);

                    // 補強筋
                    string hBar21 = hBar2;
                    string vBar21 = vBar2;
                    // Removing D and parsing the rest gives the number that is later used as a
                    // height offset: D13 gives 13.
                    float dh2 = float.Parse(hBar2.Replace("D", ""));
                    float dv2 = float.Parse(vBar2.Replace("D", ""));
                    float dh21 = dh2;
                    float dv21 = dv2;

                    int nKugiriH = hBar.IndexOf("@");
                    int nKugiriV = vBar.IndexOf("@");
                    // When '@' sits at index 6, the three characters before it name a second bar
                    // that alternates with the first. D13D10@200 gives D13 and D10 with pitch 200;
                    // D13@200 has '@' at index 3, so both names stay D13.
                    if (nKugiriH == 6)
                    {
                        hBar21 = hBar.Substring(3, 3);
                        dh21 = float.Parse(hBar21.Replace("D", ""));
                    }
                    if (nKugiriV == 6)
                    {
                        vBar21 = vBar.Substring(3, 3);
                        dv21 = float.Parse(vBar21.Replace("D", ""));
                    }

                    // 可変ﾋﾟｯﾁ
                    float hPitch = 0f;                              // ﾋﾟｯﾁ
                    float vPitch = 0f;                              // ﾋﾟｯﾁ
                    // Both pitches are read only when both strings contain '@'; the text after it
                    // must parse as a number.
                    if (nKugiriH != -1 && nKugiriV != -1)
                    {
                        hPitch = System.Convert.ToSingle(hBar.Substring(nKugiriH + 1));
                        vPitch = System.Convert.ToSingle(vBar.Substring(nKugiriV + 1));
                    }

                    // 鉄筋 - 線の配列に線名称を付けて鉄筋を作成
                    // 末端形状
                    string endShape = "ｽﾄﾚｰﾄ";
                    string endShape2 = "ｽﾄﾚｰﾄ";
                    float h = 0;

                    int nRan = 1;                                                               // 段数 : 単筋：1、ﾀﾞﾌﾞﾙ筋：2
                    if (isDouble) nRan = 2;
                    for (int j = 0; j < nRan; j++)
                    {
                        // 開始
                        int n = 0;                                                              // ﾋﾟｯﾁ設定の為のｶｳﾝﾀ
                        // Bars start 100 in from the block's bottom edge and continue while below
                        // the top: with Bottom 0, Top 1000 and pitch 200, they run at Y 100, 300,
                        // 500, 700 and 900. Layer 0 sits at level - cu1 and layer 1 at level - t +
                        // cl1.
                        float b = op0.Bottom + 100f;                                            // 開始     
                        float level1 = level - cu1;                                                  // ﾚﾍﾞﾙ
                        if (j == 1) level1 = level - t + cl1;

                        // 層構造
                        while (b < op0.Top)
                        {
                            Point3D p0 = new Point3D(op0.Left, b, level1);                      // 開始
                            Point3D p1 = new Point3D(op0.Right, b, level1);                     // 終了

                            string barName = hBar2;
                            // Even-numbered bars use the first bar name and odd-numbered ones the
                            // alternate, so D13D10 gives D13, D10, D13 and so on.
                            if (n % 2 != 0) barName = hBar21;
                            Color c = Footing.GetBarColor(barName);
                            // Each bar runs the full width of the block, from Left to Right, at
                            // height level1; both end shapes are straight and both h values are 0.
                            var p = new SlabBarGLX(p0, p1, barName, endShape, endShape2, h, h);

                            l.Clear();
                            ld.Clear();
                            // GetVertices returns this bar's vertex list and fills ld. The first
                            // goes up as a Quads buffer and ld, when it is not empty, as a
                            // Triangles buffer, both in the bar's color.
                            l.AddRange(p.GetVertices(ld, true));

                            if (l.Count > 0)
                            {
                                int n1 = GL.GenBuffer(); // バッファ番号を取得して
                                float[] verts = l.ToArray();
                                GL.BindBuffer(BufferTarget.ArrayBuffer, n1);
                                GL.BufferData(BufferTarget.ArrayBuffer, verts.Length * sizeof(float), verts, BufferUsageHint.StaticDraw);
                                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                                var b1 = new BufferGLX("HSlabBar", n1, PrimitiveType.Quads, verts, c, 255, 0);
                                this.m_SlabBar.Add(b1);

                                if (ld.Count > 0)
                                {
                                    int n2 = GL.GenBuffer(); // バッファ番号を取得して
                                    float[] verts2 = ld.ToArray();
                                    GL.BindBuffer(BufferTarget.ArrayBuffer, n2);
                                    GL.BufferData(BufferTarget.ArrayBuffer, verts2.Length * sizeof(float), verts2, BufferUsageHint.StaticDraw);
                                    GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                                    var b2 = new BufferGLX("HSlabBar", n2, PrimitiveType.Triangles, verts2, c, 255, 0);
                                    this.m_SlabBar.Add(b2);
                                }
                            }

                            n++;
                            b += hPitch;
                        }

                        // 終了
                        int m = 0;
                        float c1 = op0.Left + 100f;
                        // The Y-direction set has its own height. In the single layout it is level
                        // - t + cl1. In the double layout, layer 0 is at level - cu1 - dh2 and
                        // layer 1 at level - t + cl1 + dh21. With level 0, t 150, cu1 40, cl1 60,
                        // dh2 13 and dh21 10, the double layout puts X bars at -40 and -90 and Y
                        // bars at -53 and -80, and the single layout puts them at -40 and -90.
                        if (isDouble)
                        {
                            if (j == 0) level1 = level - cu1 - dh2;
                            else level1 = level - t + cl1 + dh21;
                        }
                        else
                        {
                            level1 = level - t + cl1;
                        }

                        // Bars start 100 in from the Left edge, step by vPitch and run the full
                        // height from Bottom to Top.
                        while (c1 < op0.Right)
                        {
                            Point3D p0 = new Point3D(c1, op0.Bottom, level1);                   // 開始
                            Point3D p1 = new Point3D(c1, op0.Top, level1);                     // 終了

                            string barName = vBar2;
                            if (m % 2 != 0) barName = vBar21;
                            Color c = Footing.GetBarColor(barName);
                            var v = new SlabBarGLX(p0, p1, barName, endShape, endShape2, h, h);

                            l.Clear();
                            ld.Clear();
                            l.AddRange(v.GetVertices(ld, true));
                            if (l.Count > 0)
                            {
                                int n1 = GL.GenBuffer(); // バッファ番号を取得して
                                float[] verts = l.ToArray();
                                GL.BindBuffer(BufferTarget.ArrayBuffer, n1);
                                GL.BufferData(BufferTarget.ArrayBuffer, verts.Length * sizeof(float), verts, BufferUsageHint.StaticDraw);
                                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                                var v1 = new BufferGLX("VSlabBar", n1, PrimitiveType.Quads, verts, c, 255, 0);
                                this.m_SlabBar.Add(v1);

                                if (ld.Count > 0)
                                {
                                    int n2 = GL.GenBuffer(); // バッファ番号を取得して
                                    float[] verts2 = ld.ToArray();
                                    GL.BindBuffer(BufferTarget.ArrayBuffer, n2);
                                    GL.BufferData(BufferTarget.ArrayBuffer, verts2.Length * sizeof(float), verts2, BufferUsageHint.StaticDraw);
                                    GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                                    var v2 = new BufferGLX("VSlabBar", n2, PrimitiveType.Triangles, verts2, c, 255, 0);
                                    this.m_SlabBar.Add(v2);
                                }
                            }

                            m++;
                            c1 += vPitch;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".SetSlabBar)");
            }

        }

        /// <summary>
        /// 基礎梁鉄筋の設定
        /// </summary>
        private void SetFootingBar()
        {
            // For every footing from m_Fd, builds bar geometry in a local frame where the member
            // runs along +Y from lo.Bottom. The geometry is then turned to the member's direction
            // around lo.Bottom, given per-face normals, and uploaded as a quad buffer and a
            // triangle buffer tagged with the bar kind.
            try
            {
                // 初期化
                this.m_FootingBar.Clear();

                // 基礎梁の鉄筋のParts抽出
                List<Footing> l = this.m_Fd.GetFootingList(this.m_Dp);
                for (int i = 0; i < l.Count; i++)
                {
                    Footing fg = l[i];                              // ﾌｯﾃｨﾝｸﾞ対象
                    SYRALIO.LineObject lo = fg.LObject;                // 線構造

                    // 3DへのRotation計算のパラメータ水平以外が必要
                    float rotation = 0f;                            // 回転角度
                    // Horizontal members turn by -90, inclined ones by their angle at lo.Bottom
                    // minus 90, both as passed to ThreeD.Rotate2D. Members that are neither
                    // horizontal nor inclined keep rotation 0 and stay in the local frame.
                    if (lo.IsHorizontal) rotation = -90f;
                    else if (lo.IsInclined)
                    {
                        rotation = lo.GetAngle(lo.Bottom);
                        rotation -= 90f;
                    }

                    string t = fg.Type;
                    FootingShapeEnum fgs = fg.Shape;
                    string[] tKey = {
                        "UpperMainBar", 
                        "LowerMainBar", 
                        "MidBar", 
                        "TransmitBar", 
                        "Stirrup", 
                        "BaseBar" };
                    

                    // Each builder returns pairs of lists, quads at even indexes and triangles at
                    // odd ones, or null when that kind has no bars. The color comes back through
                    // ref and stays White if the builder does not set it.
                    for (int j = 0; j < tKey.Length; j++)
                    {
                        Color cl = Color.White;                     // 鉄筋の色
                        List<float>[]? lfs = null;

                        if (tKey[j] == "UpperMainBar") lfs = this.GetMainBar(fg, true, ref cl);
                        else if (tKey[j] == "LowerMainBar") lfs = this.GetMainBar(fg, false, ref cl);
                        else if (tKey[j] == "MidBar") lfs = this.GetMidBar(fg, ref cl);
                        else if (tKey[j] == "TransmitBar") lfs = this.GetTransmitBar(fg, ref cl);
                        else if (tKey[j] == "Stirrup") lfs = this.GetStirrup(fg, ref cl);
                        else if (tKey[j] == "BaseBar") lfs = this.GetBaseBar(fg, ref cl);

                        if (lfs != null)
                        {
                            // UpperMainBar and LowerMainBar both become MainBar, so Paint's single
                            // chkMainBar test covers both; the other keys pass unchanged.
                            string s = tKey[j];
                            // 高速化用
                            if (s.IndexOf("MainBar") != -1) s = "MainBar";

                            for (int k = 0; k < lfs.Length; k += 2)
                            {
                                // A pair becomes buffers only when both its quad list and its
                                // triangle list hold data. Pairs left empty, such as the
                                // dual-layer slots of a main bar without a dual layer, are
                                // skipped.
                                if (lfs[k].Count > 0 && lfs[k + 1].Count > 0)
                                {
                                    List<float> lv = lfs[k];                    // 配列
                                    List<float> ld = lfs[k + 1];                // 配列
                                    List<float> lv2 = new List<float>();
                                    List<float> ld2 = new List<float>();

                                    // BbaseLineの線分に合わせて回転
                                    if (rotation != 0f)
                                    {
                                        // Only X and Y of each vertex are turned, in place in the
                                        // builder's lists, by the same rotation about lo.Bottom;
                                        // Z, the height, is kept.
                                        for (int m = 0; m < lv.Count; m += 3)
                                        {
                                            PointF pf = SYRALIO.ThreeD.Rotate2D(new PointF(lv[m], lv[m + 1]), lo.Bottom, rotation);
                                            lv[m] = pf.X;
                                            lv[m + 1] = pf.Y;
                                        }

                                        for (int m = 0; m < ld.Count; m += 3)
                                        {
                                            PointF pf = SYRALIO.ThreeD.Rotate2D(new PointF(ld[m], ld[m + 1]), lo.Bottom, rotation);
                                            ld[m] = pf.X;
                                            ld[m + 1] = pf.Y;
                                        }
                                    }

                                    #region 法線ﾍﾞｸﾄﾙの再計算　
                                    // OpenTKのVector3型で計算
                                    for (int m = 0; m < lv.Count; m += 12)
                                    {
                                        // ４頂点の配列に分解
                                        float[] wX = new float[4];
                                        float[] wY = new float[4];
                                        float[] wH = new float[4];

                                        // Reads four corners of 3 floats each. A list whose length
                                        // is not a multiple of 12 throws when the last group runs
                                        // past the end.
                                        wX[0] = lv[m];
                                        wY[0] = lv[m + 1];
                                        wH[0] = lv[m + 2];

                                        wX[1] = lv[m + 3];
                                        wY[1] = lv[m + 4];
                                        wH[1] = lv[m + 5];

                                        wX[2] = lv[m + 6];
                                        wY[2] = lv[m + 7];
                                        wH[2] = lv[m + 8];

                                        wX[3] = lv[m + 9];
                                        wY[3] = lv[m + 10];
                                        wH[3] = lv[m + 11];

                                        // Vector型で比較
                                        Vector3 v1 = new Vector3(wX[1] - wX[0], wY[1] - wY[0], wH[1] - wH[0]);
                                        // The normal comes from the first three corners, (v1 - v0)
                                        // × (v2 - v0), and is given to all four, so each face
                                        // shades flat. Corners (0,0,0), (1,0,0), (1,1,0) and
                                        // (0,1,0) give (1,0,0) × (1,1,0) = (0,0,1), pointing up;
                                        // reversing the corner order would point it down.
                                        Vector3 v2 = new Vector3(wX[2] - wX[0], wY[2] - wY[0], wH[2] - wH[0]);

                                        // 法線ﾍﾞｸﾄﾙを外積で求める（右手系
                                        Vector3 normal = Vector3.Cross(v1, v2);
                                        normal.Normalize();     // 単位ﾍﾞｸﾄﾙ化

                                        // 配列に戻す
                                        for (int n = 0; n < 4; n++)                         // 4頂点分ループ
                                        {
                                            // 位置
                                            lv2.Add(wX[n]);                     // X
                                            // Each corner is written as 6 floats, position then
                                            // normal, the interleaved layout Paint expects, so a
                                            // quad grows from 12 to 24 floats.
                                            lv2.Add(wY[n]);                     // Y
                                            lv2.Add(wH[n]);                     // Z

                                            // 法線（全頂点に同じ法線を入れる）
                                            lv2.Add(normal.X);                  // 法線X
                                            lv2.Add(normal.Y);                  // 法線Y
                                            lv2.Add(normal.Z);                  // 法線Z

                                        }
                                    }

                                    for (int m = 0; m < ld.Count; m += 9)
                                    {
                                        // ３頂点の配列に分解
                                        float[] wX = new float[3];
                                        float[] wY = new float[3];
                                        float[] wH = new float[3];

                                        // Triangles are read in groups of 9 floats and each gets
                                        // one normal, computed the same way.
                                        wX[0] = ld[m];
                                        wY[0] = ld[m + 1];
                                        wH[0] = ld[m + 2];

                                        wX[1] = ld[m + 3];
                                        wY[1] = ld[m + 4];
                                        wH[1] = ld[m + 5];

                                        wX[2] = ld[m + 6];
                                        wY[2] = ld[m + 7];
                                        wH[2] = ld[m + 8];


                                        // Vector型で比較
                                        Vector3 v1 = new Vector3(wX[1] - wX[0], wY[1] - wY[0], wH[1] - wH[0]);
                                        Vector3 v2 = new Vector3(wX[2] - wX[0], wY[2] - wY[0], wH[2] - wH[0]);

                                        // 法線ﾍﾞｸﾄﾙを外積で求める（右手系
                                        Vector3 normal = Vector3.Cross(v1, v2);
                                        normal.Normalize();     // 単位ﾍﾞｸﾄﾙ化

                                        // 配列に戻す
                                        for (int n = 0; n < 3; n++)                         // 3頂点分ループ
                                        {
                                            // 位置
                                            ld2.Add(wX[n]);                     // X
                                            ld2.Add(wY[n]);                     // Y
                                            ld2.Add(wH[n]);                     // Z

                                            // 法線（全頂点に同じ法線を入れる）
                                            ld2.Add(normal.X);                  // 法線X
                                            ld2.Add(normal.Y);                  // 法線Y
                                            ld2.Add(normal.Z);                  // 法線Z
                                        }
                                    }
                                    #endregion

                                    int n1 = GL.GenBuffer(); // バッファ番号を取得して
                                    float[] verts = lv2.ToArray();
                                    GL.BindBuffer(BufferTarget.ArrayBuffer, n1);
                                    GL.BufferData(BufferTarget.ArrayBuffer, verts.Length * sizeof(float), verts, BufferUsageHint.StaticDraw);
                                    GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                                    // Uploaded with the kind name s, which Paint matches to a
                                    // checkbox.
                                    var b1 = new BufferGLX(s, n1, PrimitiveType.Quads, verts, cl, 255, 0);
                                    this.m_FootingBar.Add(b1);

                                    if (ld2.Count > 0)
                                    {
                                        int n2 = GL.GenBuffer(); // バッファ番号を取得して
                                        float[] verts2 = ld2.ToArray();
                                        GL.BindBuffer(BufferTarget.ArrayBuffer, n2);
                                        GL.BufferData(BufferTarget.ArrayBuffer, verts2.Length * sizeof(float), verts2, BufferUsageHint.StaticDraw);
                                        GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                                        var b2 = new BufferGLX(s, n2, PrimitiveType.Triangles, verts2, cl, 255, 0);
                                        this.m_FootingBar.Add(b2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".SetFootingBar)");
            }
        }

        /// <summary>
        /// ｽﾗﾌﾞ体
        /// </summary>
        private void SetSlabSurface()
        {
            // For each SlabBlock polygon, lifts the polygon's own points to Z = level and gives
            // SlabGLX the thickness t. level and t come from the slab area returned by
            // m_Fd.GetSlabArea and default to 0 when their keys are absent.
            try
            {
                // 初期化
                this.m_SlabSurface.Clear();

                // 部材抽出
                List<SYRALIO.PolygonObject> l = this.m_Dp.Polygons.SearchByLayer(LayerEnum.SlabBlock.ToString()).ToList();
                for (int i = 0; i < l.Count; i++)
                {
                    PolygonObject op0 = l[i];                                               // ｽﾗﾌﾞｺﾏｰｼｬﾙ
                    SYRALIO.PolygonObject op = this.m_Fd.GetSlabArea(m_Dp, op0);           // ｽﾗﾌﾞ領域

                    float level = 0f;                       // ﾚﾍﾞﾙ
                    float t = 0f;                           // 厚
                    if (((Hashtable)op.Info).ContainsKey("Level"))
                        level = float.Parse(((Hashtable)op.Info)["Level"].ToString());       // ﾚﾍﾞﾙ
                    if (((Hashtable)op.Info).ContainsKey("t"))
                        t = float.Parse(((Hashtable)op.Info)["t"].ToString());             // 厚

                    Point3D[] lp = ThreeD.PointFtoPoint3D(op0.Points, level);                  // 3D点配列作成
                    var p = new SlabGLX(lp, t);
                    p.Alpha = 30;


                    int n = GL.GenBuffer(); // バッファ番号を取得して
                    float[] verts = p.GetVertices(true).ToArray();
                    GL.BindBuffer(BufferTarget.ArrayBuffer, n);
                    GL.BufferData(BufferTarget.ArrayBuffer, verts.Length * sizeof(float), verts, BufferUsageHint.StaticDraw);

                    GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                    // The buffer carries m_BodyColor and m_BodyAlpha for Paint's translucent pass.
                    var b = new BufferGLX("SlabSurface", n, PrimitiveType.Quads, verts, this.m_BodyColor, this.m_BodyAlpha, 0);
                    this.m_SlabSurface.Add(b);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".SetSlabSurface)");
            }

        }

        /// <summary>
        /// 基礎立上がり
        /// </summary>
        private void SetFootingSurface()
        {
            // Builds one body per footing from a centerline at height h1 between (Sx, Sy) and (Ex,
            // Ey) and a section of width b and height D. Side extensions are added, with sizes
            // that depend on Type and Shape.
            try
            {
                // 初期化
                this.m_FootingSurface.Clear();

                // 立上がり
                List<Footing> l = this.m_Fd.GetFootingList(this.m_Dp);
                for (int i = 0; i < l.Count; i++)
                {

                    Footing fg = l[i];                          // ﾌｯﾃｨﾝｸﾞ対象
                    SYRALIO.LineObject lo = fg.LObject;        // 線構造
                    BeamGLX? bl = null;                     // 梁（立上がり、ベタ）

                    // size
                    SizeF size = new SizeF(fg.b, fg.D);            // 梁サイズ

                    // 梁中心線
                    Point3D p0 = new Point3D(fg.Sx, fg.Sy, fg.h1);       // Start
                    Point3D p1 = new Point3D(fg.Ex, fg.Ey, fg.h1);       // End
                    Point3D mp0 = SYRALIO.Point3D.GetMidPoint(p0, p1);       // 中点

                    // 梁断面の再分類
                    // ベタ基礎
                    SizeF szBottom = SizeF.Empty;           // 地界線側
                    SizeF szUpper = SizeF.Empty;            // 敷地側
                    float bottomH1 = 0f;                            // 地界線側の梁上がり
                    SizeF szBottom2 = SizeF.Empty;          // 地界線側（基礎梁没形）
                    SizeF szUpper2 = SizeF.Empty;           // 敷地側（基礎梁没形）
                    float bottomH2 = 0f;                    // 地界線側の梁上がり（基礎梁没形）

                    #region べた基礎
                    // Only the exact Type string べた基礎 takes this branch, and it adds extensions
                    // only when both B2 and h3 are positive; any other Type goes to the else
                    // branch.
                    if (fg.Type == "べた基礎")
                    {
                        // 梁の没形
                        if (fg.B2 > 0f && fg.h3 > 0f)
                        {
                            // Mirror同じ
                            if (fg.Shape == FootingShapeEnum.BetaL ||
                                fg.Shape == FootingShapeEnum.BetaLn ||
                                fg.Shape == FootingShapeEnum.BetaL_W ||
                                fg.Shape == FootingShapeEnum.BetaLn_W)
                            {
                                // 地界線側
                                if (fg.IsBottomOuter)
                                {
                                    szBottom = new SizeF(fg.B2, fg.h3);
                                    bottomH1 = fg.h1 - fg.D + fg.h3;
                                }
                                else
                                {
                                    szUpper = new SizeF(fg.B2, fg.h3);
                                    bottomH1 = fg.h1 - fg.D + fg.h3;
                                }
                            }
                            // Mirror同じ
                            else if (fg.Shape == FootingShapeEnum.BetaI ||
                                     fg.Shape == FootingShapeEnum.BetaIn ||
                                     fg.Shape == FootingShapeEnum.BetaI_W ||
                                     fg.Shape == FootingShapeEnum.BetaIn_W)
                            {
                                // 地界線側
                                szBottom = new SizeF(fg.B2, fg.h3);
                                szUpper = new SizeF(fg.B2, fg.h3);
                                bottomH1 = fg.h1 - fg.D + fg.h3;
                            }
                        }

                        // v4.2で追加
                        if (szBottom == SizeF.Empty & szUpper == SizeF.Empty) bl = new BeamGLX(size, p0, p1);
                        else bl = new BeamGLX(size, p0, p1, szBottom, szUpper, bottomH1, bottomH1);

                    }
                    #endregion
                    #region 布基礎
                    else
                    {
                        // 梁の没形
                        if (fg.Shape == FootingShapeEnum.NunoTi ||
                            fg.Shape == FootingShapeEnum.NunoTi_W)
                        {
                            // Ti shapes split B - b evenly over both sides: B 450 and b 150 give
                            // 150 per side, t high. L shapes put the whole 300 on the side chosen
                            // by IsBottomOuter. Other shapes pass both sizes as Empty.
                            szBottom = new SizeF(fg.B / 2f - fg.b / 2f, fg.t);
                            szUpper = new SizeF(fg.B / 2f - fg.b / 2f, fg.t);
                            bottomH1 = fg.t;
                        }
                        else if (fg.Shape == FootingShapeEnum.NunoL ||
                            fg.Shape == FootingShapeEnum.NunoL_W)
                        {
                            // 地界線側
                            if (fg.IsBottomOuter) szBottom = new SizeF(fg.B - fg.b, fg.t);
                            else szUpper = new SizeF(fg.B - fg.b, fg.t);
                            bottomH1 = fg.t;
                        }
                        bl = new BeamGLX(size, p0, p1, szBottom, szUpper, bottomH1);
                    }
                    #endregion
                    bl.Alpha = 30;

                    int n = GL.GenBuffer(); // バッファ番号を取得して
                    float[] verts = bl.GetVertices(true).ToArray();
                    GL.BindBuffer(BufferTarget.ArrayBuffer, n);
                    GL.BufferData(BufferTarget.ArrayBuffer, verts.Length * sizeof(float), verts, BufferUsageHint.StaticDraw);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                    var b = new BufferGLX("FootingSurface", n, PrimitiveType.Quads, verts, this.m_BodyColor, this.m_BodyAlpha, 0);
                    this.m_FootingSurface.Add(b);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".SetFootingSurface)");
            }
        }
        
        /// <summary>
        /// 基礎梁主筋の作成
        /// </summary>
        /// <param name="fg"></param>
        /// <returns></returns>
        private List<float>[] GetMainBar(Footing fg, bool isUpper, ref Color color)
        {
            // Returns eight lists, pairs of GetVertices and GetEndVertices output, for the top or
            // the bottom bars of one footing. Unused pairs stay empty and SetFootingBar skips
            // them; an empty bar string leaves all eight empty and the color unchanged.
            try
            {
                // 最終戻り値
                List<float>[] verts = new List<float>[8];
                for (int i = 0; i < verts.Length; i++)
                {
                    verts[i] = new List<float>();
                }

                // 対象の梁区間
                SYRALIO.LineObject lo = fg.LObject;
                // The run is built along +Y from lo.Bottom and shortened by m_Clearance at each
                // end: Bottom (0, 0) and Length 3000 give Y from 50 to 2950. SetFootingBar later
                // turns it to the member's direction.
                PointF s1 = new PointF(lo.Bottom.X, lo.Bottom.Y + this.m_Clearance);               // 始点
                PointF e1 = new PointF(lo.Bottom.X, lo.Bottom.Y + fg.Length - this.m_Clearance);   // 終点
                SYRALIO.LineObject lo2 = new SYRALIO.LineObject(s1, e1);

                // ﾀﾞﾌﾞﾙの時の上下の距離
                float pitch = 70f;                  // ｿｹｯﾄ箇所からﾋﾟｯﾁ

                // 1段目と2段目の区分
                string kind = string.Empty;
                bool bDouble = false;
                float h = 0f;                   // 高さ

                // 上端と下端で異なるため変数で統一
                if (isUpper)
                {
                    kind = fg.UpperMainBar;                                                         // 上端筋
                    bDouble = fg.IsUpperDual;                                                         // ﾀﾞﾌﾞﾙ筋指定         
                    // A single layer sits at h1 - ct1 on top or -h2 + cb1 at the bottom. A dual
                    // layer uses ct2 or cb2 and starts 35, half the 70 spacing, higher, with its
                    // second row 70 lower: h1 400 and ct2 60 give 375 and 305.
                    if (!bDouble) h = fg.h1 - fg.ct1;
                    else h = fg.h1 - fg.ct2 + pitch / 2f;
                }
                else
                {
                    kind = fg.LowerMainBar;                                                         // 下端筋
                    bDouble = fg.IsLowerDual;                                                         // ﾀﾞﾌﾞﾙ筋指定
                    if (!bDouble) h = -fg.h2 + fg.cb1;
                    else h = -fg.h2 + fg.cb2 + pitch / 2f;
                }

                // 上下端
                if (kind != string.Empty)
                {
                    // 対象の高さまでを鉄筋から取得
                    float r = Footing.GetBarDiameter(kind);
                    color = Footing.GetBarColor(kind);

                    // ﾀﾞﾌﾞﾙでない場合
                    if (!fg.IsDouble)
                    {

                        // 頂点情報
                        Point3D p0 = new Point3D(lo2.Sx, lo2.Sy, h);
                        // Without IsDouble, one bar runs on the centerline in lists 0 and 1, and
                        // the dual row, if any, goes in lists 2 and 3.
                        Point3D p1 = new Point3D(lo2.Ex, lo2.Ey, h);
                        var p = new PipeGLX(p0, p1, r, color, closeStart: false, closeEnd: false, segments: 24);
                        p.CloseStart = true;
                        p.CloseEnd = true;
                        verts[0].AddRange(p.GetVertices());
                        verts[1].AddRange(p.GetEndVertices());

                        // ﾀﾞﾌﾞﾙ筋
                        if (bDouble)
                        {
                            p0 = new Point3D(lo2.Sx, lo2.Sy, h - pitch);
                            p1 = new Point3D(lo2.Ex, lo2.Ey, h - pitch);
                            p = new PipeGLX(p0, p1, r, color, closeStart: false, closeEnd: false, segments: 24);
                            p.CloseStart = true;
                            p.CloseEnd = true;
                            verts[2].AddRange(p.GetVertices());
                            verts[3].AddRange(p.GetEndVertices());
                        }
                    }
                    else
                    {
                        // 頂点情報
                        Point3D p0 = new Point3D(lo2.Sx - fg.b / 2f + fg.cx, lo2.Sy, h);
                        // With IsDouble, two bars sit b/2 - cx either side of the centerline: b
                        // 150 and cx 40 put them 35 to the left and right. Lists 0 to 3 hold the
                        // first row and lists 4 to 7 the dual row.
                        Point3D p1 = new Point3D(lo2.Ex - fg.b / 2f + fg.cx, lo2.Ey, h);
                        var p = new PipeGLX(p0, p1, r, color, closeStart: false, closeEnd: false, segments: 24);
                        p.CloseStart = true;
                        p.CloseEnd = true;
                        verts[0].AddRange(p.GetVertices());
                        verts[1].AddRange(p.GetEndVertices());

                        p0 = new Point3D(lo2.Sx + fg.b / 2f - fg.cx, lo2.Sy, h);
                        p1 = new Point3D(lo2.Ex + fg.b / 2f - fg.cx, lo2.Ey, h);
                        p = new PipeGLX(p0, p1, r, color, closeStart: false, closeEnd: false, segments: 24);
                        p.CloseStart = true;
                        p.CloseEnd = true;
                        verts[2].AddRange(p.GetVertices());
                        verts[3].AddRange(p.GetEndVertices());

                        // ﾀﾞﾌﾞﾙ筋
                        if (bDouble)
                        {
                            p0 = new Point3D(lo2.Sx - fg.b / 2f + fg.cx, lo2.Sy, h - pitch);
                            p1 = new Point3D(lo2.Ex - fg.b / 2f + fg.cx, lo2.Ey, h - pitch);
                            p = new PipeGLX(p0, p1, r, color, closeStart: false, closeEnd: false, segments: 24);
                            p.CloseStart = true;
                            p.CloseEnd = true;
                            verts[4].AddRange(p.GetVertices());
                            verts[5].AddRange(p.GetEndVertices());

                            p0 = new Point3D(lo2.Sx + fg.b / 2f - fg.cx, lo2.Sy, h - pitch);
                            p1 = new Point3D(lo2.Ex + fg.b / 2f - fg.cx, lo2.Ey, h - pitch);
                            p = new PipeGLX(p0, p1, r, color, closeStart: false, closeEnd: false, segments: 24);
                            p.CloseStart = true;
                            p.CloseEnd = true;
                            verts[6].AddRange(p.GetVertices());
                            verts[7].AddRange(p.GetEndVertices());
                        }
                    }
                }
                
                return verts;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        
        /// <summary>
        /// 基礎梁腹筋の作成
        /// </summary>
        /// <param name="fg"></param>
        /// <returns>CNETのLineObjectの配列と属性値からのﾘﾌﾚｸｼｮﾝでFootingClassとRebarJigが必要になります</returns>
        private List<float>[]? GetMidBar(Footing fg, ref Color clr)
        {
            try
            {
                // An empty MidBar returns null, which SetFootingBar skips. The count is the number
                // before '-', so 2-D10 gives 2 bars and a string without '-' gives 1; a
                // non-numeric prefix throws.
                if (fg.MidBar == string.Empty) return null;

                // 鉄筋値
                float r = Footing.GetBarDiameter(fg.MidBar);
                clr = Footing.GetBarColor(fg.MidBar);
                int n = 1;
                int nKugiri = fg.MidBar.IndexOf("-");
                if (nKugiri != -1) n = int.Parse(fg.MidBar.Substring(0, nKugiri));

                // ﾀﾞﾌﾞﾙの場合、偶数に調整
                if (fg.IsDouble)
                {
                    // Double footings place these bars in left and right pairs, so an odd count is
                    // raised by one: 3 becomes 4.
                    if (n % 2 != 0) n++;
                }

                // 最終戻り値
                List<float>[] verts = new List<float>[2 * n];
                for (int i = 0; i < verts.Length; i++)
                {
                    verts[i] = new List<float>();
                }

                // 対象の梁区間
                SYRALIO.LineObject lo = fg.LObject;
                PointF s1 = new PointF(lo.Bottom.X, lo.Bottom.Y + this.m_Clearance);               // 始点
                PointF e1 = new PointF(lo.Bottom.X, lo.Bottom.Y + fg.Length - this.m_Clearance);   // 終点
                SYRALIO.LineObject lo2 = new SYRALIO.LineObject(s1, e1);

                // 単筋
                if (!fg.IsDouble)
                {
                    // Single: n bars on the centerline, spaced evenly between h1 - ct and -h2 +
                    // cb. With h1 400, h2 200, ct 50, cb 50 and n = 2, p = 500 / 3 ≈ 166.7 and the
                    // bars sit at about 183.3 and 16.7.
                    float p = (fg.h1 + fg.h2 - fg.ct - fg.cb) / (n + 1);
                    for (int i = 0; i < 2 * n; i += 2)
                    {
                        float h = fg.h1 - fg.ct - (i / 2 + 1) * p;
                        Point3D p0 = new Point3D(lo2.Sx, lo2.Sy, h);
                        Point3D p1 = new Point3D(lo2.Ex, lo2.Ey, h);
                        var p2 = new PipeGLX(p0, p1, r, clr, closeStart: false, closeEnd: false, segments: 24);
                        p2.CloseStart = true;
                        p2.CloseEnd = true;
                        verts[i].AddRange(p2.GetVertices());
                        verts[i + 1].AddRange(p2.GetEndVertices());
                    }
                }
                // ﾀﾞﾌﾞﾙ筋
                else
                {
                    // Double: n / 2 levels at the same kind of even spacing, each with one bar cx
                    // to the left and one cx to the right of the centerline; n = 4 gives 2 levels
                    // and 4 bars.
                    float p = (fg.h1 + fg.h2 - fg.ct - fg.cb) / (n / 2 + 1);
                    for (int i = 0; i < 2 * n; i += 4)
                    {
                        float h = fg.h1 - fg.ct - (i / 4 + 1) * p;

                        Point3D p0 = new Point3D(lo2.Sx - fg.cx, lo2.Sy, h);
                        Point3D p1 = new Point3D(lo2.Ex - fg.cx, lo2.Ey, h);
                        var p2 = new PipeGLX(p0, p1, r, clr, closeStart: false, closeEnd: false, segments: 24);
                        p2.CloseStart = true;
                        p2.CloseEnd = true;
                        verts[i].AddRange(p2.GetVertices());
                        verts[i + 1].AddRange(p2.GetEndVertices());

                        p0 = new Point3D(lo2.Sx + fg.cx, lo2.Sy, h);
                        p1 = new Point3D(lo2.Ex + fg.cx, lo2.Ey, h);
                        p2 = new PipeGLX(p0, p1, r, clr, closeStart: false, closeEnd: false, segments: 24);
                        p2.CloseStart = true;
                        p2.CloseEnd = true;
                        verts[i + 2].AddRange(p2.GetVertices());
                        verts[i + 3].AddRange(p2.GetEndVertices());
                    }
                }
                
                return verts;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// ベース補助筋の作成
        /// </summary>
        /// <param name="fg">梁</param>
        /// <returns>CNETのLineObjectの配列と属性値からのﾘﾌﾚｸｼｮﾝでFootingClassとRebarJigが必要になります</returns>
        private List<float>[] GetTransmitBar(Footing fg, ref Color clr)
        {
            try
            {
                // An empty TransmitBar returns null. The count is read from before '-', as in
                // GetMidBar.
                if (fg.TransmitBar == string.Empty) return null;

                // 鉄筋値
                float r = Footing.GetBarDiameter(fg.TransmitBar);
                clr = Footing.GetBarColor(fg.TransmitBar);
                int n = 1;
                int nKugiri = fg.TransmitBar.IndexOf("-");
                if (nKugiri != -1) n = int.Parse(fg.TransmitBar.Substring(0, nKugiri));

                // 最終戻り値
                List<float>[] verts = new List<float>[2 * n];
                for (int i = 0; i < verts.Length; i++)
                {
                    verts[i] = new List<float>();
                }

                // 対象の梁区間
                SYRALIO.LineObject lo = fg.LObject;
                PointF s1 = new PointF(lo.Bottom.X, lo.Bottom.Y + this.m_Clearance);             // 始点
                PointF e1 = new PointF(lo.Bottom.X, lo.Bottom.Y + fg.Length - this.m_Clearance); // 終点
                SYRALIO.LineObject lo2 = new SYRALIO.LineObject(s1, e1);                          // 線

                // 計算値
                float p = (fg.B - 2f * fg.cl - 40f) / Math.Max(n - 1, 1);  // ﾋﾟｯﾁ 200を超えるポイントも描けるように拡大
                // The bars sit at -h2 + cl + r, where r is the value Footing.GetBarDiameter
                // returns for the bar string.
                float h = -fg.h2 + fg.cl + r;   // 高さ

                #region 没形の場合の修正

                float mirror = 0f;              // 没形の場合は+/-

                // NunoL and NunoL_W are re-spaced and shifted. mirror moves the set (B - b) / 2
                // toward the side IsBottomOuter picks.
                if (fg.Shape == FootingShapeEnum.NunoL || fg.Shape == FootingShapeEnum.NunoL_W)
                {
                    // For NunoL shapes the span is B - b/2 - cl - 40: B 600, b 150, cl 60 and n =
                    // 3 give p = 425 / 2 = 212.5.
                    p = (fg.B - fg.b / 2f - fg.cl - 40f) / Math.Max(n - 1, 1);     // ﾋﾟｯﾁ 200を超えるポイントも描けるように拡大
                    if (fg.IsBottomOuter)
                    {
                        mirror = -(fg.B - fg.b) / 2f;
                    }
                    else
                    {
                        mirror = (fg.B - fg.b) / 2f;
                    }
                }
                #endregion

                for (int i = 0; i < 2 * n; i += 2)
                {
                    // Offsets start at -B/2 + cl + 20 and step by p: B 600, cl 60 and n = 3 give p
                    // = (600 - 120 - 40) / 2 = 220 and offsets -220, 0 and 220, symmetric about
                    // the centerline. With n = 1 the divisor is 1 and the single bar sits at -220.
                    float x = -fg.B / 2f + fg.cl + 20f + (i / 2) * p + mirror;
                    Point3D p0 = new Point3D(lo2.Sx + x, lo2.Sy, h);
                    Point3D p1 = new Point3D(lo2.Ex + x, lo2.Ey, h);
                    var p2 = new PipeGLX(p0, p1, r, clr, closeStart: false, closeEnd: false, segments: 24);
                    p2.CloseStart = true;
                    p2.CloseEnd = true;
                    verts[i].AddRange(p2.GetVertices());
                    verts[i + 1].AddRange(p2.GetEndVertices());
                }
                
                return verts;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// スターラップの作成
        /// </summary>
        /// <param name="fg"></param>
        /// <returns></returns>
        private List<float>[] GetStirrup(Footing fg, ref Color clr)
        {
            try
            {
                // Returns null when there are no stirrups or no pitch. The count comes from
                // NofStirrup, not from the member length. Stirrups start 70 from lo.Bottom.Y (50
                // clearance plus 20) and step by StirrupPitch: pitch 200 and three stirrups give Y
                // offsets 70, 270 and 470.
                if (fg.NofStirrup == 0 || fg.StirrupPitch == 0f) return null;

                // 最終戻り値
                List<float>[] verts = new List<float>[2 * fg.NofStirrup];
                for (int i = 0; i < verts.Length; i++)
                {
                    verts[i] = new List<float>();
                }

                // 鉄筋値
                SYRALIO.RebarShapeEnum rrs = SYRALIO.RebarShapeEnum.I;
                if (fg.Shape == FootingShapeEnum.BetaL) rrs = SYRALIO.RebarShapeEnum.R;
                else if (fg.Shape == FootingShapeEnum.BetaI) rrs = SYRALIO.RebarShapeEnum.I;
                else if (fg.Shape == FootingShapeEnum.NunoL) rrs = SYRALIO.RebarShapeEnum.L;
                else if (fg.Shape.ToString().IndexOf("_W") != -1) rrs = SYRALIO.RebarShapeEnum.H;

                // The first three characters of Stirrup are passed as the bar name, while the
                // color is looked up with the whole string.
                string n1 = fg.Stirrup.Substring(0, 3);
                clr = Footing.GetBarColor(fg.Stirrup);

                // 対象の梁区間
                SYRALIO.LineObject lo = fg.LObject;
                float y = lo.Bottom.Y + m_Clearance + 20f;               // ﾌｯﾃｨﾝｸﾞ始点と端部から20mm配置
                // Each stirrup starts 50 below h1 and has H = h1 + h2 - 110, A = B - b/2 - cl + 20
                // (or b - 100 for shape H) and D = h3. h1 400 and h2 200 give a start height of
                // 350 and H = 490.
                float h = fg.h1 - 50f;                                  // 上端かぶり
                float h1 = fg.h1 + fg.h2 - 50f - 60f;                   // 幅
                float l = fg.B - fg.b / 2f - fg.cl + 20f;               // 突出し
                float l2 = fg.h3;               // 梁形状のﾀﾞｳﾝ

                // 梁幅基準の場合
                if (rrs == RebarShapeEnum.H)
                {
                    l = fg.b - 100f;
                }

                for (int i = 0; i < 2 * fg.NofStirrup; i += 2)
                {
                    Point3D p0 = new Point3D(lo.Bottom.X, y, h);
                    SYRALIO.StirrupGLX sg = new SYRALIO.StirrupGLX(rrs, n1, p0,Footing.HasStirrupHook);
                    sg.H = h1;
                    sg.D = l2;
                    sg.A = l;
                    List<float> l4 = new List<float>();
                    // GetVertices returns the main vertex list and fills l4. IsBottomOuter is
                    // passed on, and the pair goes into lists i and i + 1.
                    List<float> l3 = sg.GetVertices(l4, false, fg.IsBottomOuter);
                    verts[i].AddRange(l3);
                    verts[i + 1].AddRange(l4);
                    y += fg.StirrupPitch;
                }
                
                return verts;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// ベース筋の作成
        /// </summary>
        /// <param name="fg"></param>
        /// <returns>CNETのLineObjectの配列と属性値からのﾘﾌﾚｸｼｮﾝでFootingClassとRebarJigが必要になります</returns>
        private List<float>[] GetBaseBar(Footing fg, ref Color clr)
        {
            try
            {
                // Returns null when there are no bars, no pitch, or the shape is NunoL. Bars start
                // 70 from lo.Bottom.Y and step by BaseBarPitch; the variable x holds that Y
                // position.
                if (fg.NofBaseBar == 0 || fg.BaseBarPitch == 0f) return null;
                if (fg.Shape == FootingShapeEnum.NunoL) return null;             // Lは対象外

                // 最終戻り値
                List<float>[] verts = new List<float>[2 * fg.NofBaseBar];
                for (int i = 0; i < verts.Length; i++)
                {
                    verts[i] = new List<float>();
                }

                // 鉄筋値
                string n1 = fg.BaseBar.Substring(0, 3);
                clr = Footing.GetBarColor(fg.BaseBar);

                // 対象の梁区間
                SYRALIO.LineObject lo = fg.LObject;
                float x = lo.Bottom.Y + m_Clearance + 20f;             //　ﾌｯﾃｨﾝｸﾞ始点と端部から20mm
                // Each bar lies at height -h2 + cl with A = B - 2cl: B 600 and cl 60 give A = 480.
                float z = -fg.h2 + fg.cl;           // 下端かぶり
                float l = fg.B - 2f * fg.cl;        // 幅
                float m = 0f;                       // 左右端かぶり不足寸法

                // Lは対象外
                if (fg.Shape == FootingShapeEnum.NunoL)
                {
                    if (fg.IsBottomOuter)
                    {
                        m = -l / 2f;
                    }
                    else
                    {
                        m = +l / 2f;
                    }
                }

                // ﾍﾞｰｽ筋は常にY
                SYRALIO.RebarShapeEnum? rrs = RebarShapeEnum.Y;
                for (int i = 0; i < 2 * fg.NofBaseBar; i += 2)
                {
                    Point3D p0 = new Point3D(lo.Bottom.X, x, z);
                    SYRALIO.BaseBarGLX bb = new SYRALIO.BaseBarGLX(rrs.Value, n1, p0, false);
                    bb.A = l;
                    List<float> l3 = new List<float>();
                    List<float> l1 = bb.GetVertices(l3, false, m);
                    verts[i].AddRange(l1);
                    verts[i + 1].AddRange(l3);
                    x += fg.BaseBarPitch;
                }
                
                return verts;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region 3D
        private Matrix4 m_ProjectionMatrix = Matrix4.Identity;   // 投影行列
        /// <summary>
        /// glc_Load overwrites this from the home pose, so the 5 only matters before that handler
        /// runs.
        /// </summary>
        private float m_Distance = 5f;                           // 球座標系で使う
        /// <summary>
        /// Azimuth and elevation are in radians. Azimuth is measured in the XY plane from +X toward
        /// +Y; elevation is measured from the XY plane toward +Z.
        /// </summary>
        private float m_Azimuth = 0f;                            // 水平角度
        private float m_Elevation = 0f;                          // 垂直角度
        /// <summary>
        /// 球面座標から目の位置を求める
        /// </summary>
        private void UpdateEyeFromSpherical()
        {
            // m_Target は注視対象
            float x = this.m_Distance * (float)Math.Cos(this.m_Elevation) * (float)Math.Cos(this.m_Azimuth);
            // The eye is the target plus a spherical offset. From home, distance 4123.1, elevation
            // 0.2450 and azimuth -1.5708 give the offset (0, -4000, 1000), which returns the eye
            // to (1000, -2000, 1000).
            float y = this.m_Distance * (float)Math.Cos(this.m_Elevation) * (float)Math.Sin(this.m_Azimuth);
            float z = this.m_Distance * (float)(Math.Sin(this.m_Elevation));

            this.m_Eye = this.m_Target + new Vector3(x, y, z);
        }

        /// <summary>
        /// 目の位置から球面座標を求める
        /// </summary>
        private void UpdateSphericalFromEye()
        {
            // Inverse of UpdateEyeFromSpherical: the distance is the length of eye minus target,
            // the elevation is the arcsine of its Z share, and the azimuth is Atan2 of Y and X, in
            // the range (-π, π].
            Vector3 offset = this.m_Eye - this.m_Target;
            m_Distance = offset.Length;

            // When eye and target coincide, the angles keep their old values and only the
            // near-zero distance is stored.
            if (m_Distance > 1e-4f) // ゼロ除算防止
            {
                m_Elevation = (float)Math.Asin(offset.Z / m_Distance);
                m_Azimuth = (float)Math.Atan2(offset.Y, offset.X);
            }
        }

        /// <summary>
        /// 投影行列を設定
        /// </summary>
        private void SetupProjection()
        {
            // Leaves the matrix mode on Projection. Paint switches to Modelview before loading the
            // camera, and that order matters because LoadMatrix writes to whichever stack is
            // current.
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();

            // The aspect ratio comes from the control size: the designer's 660 by 530 gives about
            // 1.245. Near 10 and far 50000 bound the depth range that is drawn.
            float aspect = (float)this.glc.Width / (float)this.glc.Height;      // 画面比率
            float fovDegrees = 45f;                 // 画角（度）
            float zNear = 10.0f; // カメラから近い側
            float zFar = 50000.0f; // カメラから遠い側
            var kk = OpenTK.Mathematics.MathHelper.DegreesToRadians(fovDegrees);
            Matrix4 projectionMatrix = Matrix4.CreatePerspectiveFieldOfView(kk, aspect, zNear, zFar);
            GL.LoadMatrix(ref projectionMatrix);
            this.m_ProjectionMatrix = projectionMatrix;     // 描画で使われる投影行列を一時保存
        }
        #endregion



        #region メンバー変数

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private DrawingPanel dpLegend;

        /// <summary>
        /// The OpenGL control. InitializeComponent creates it with a 3.3 compatibility-profile
        /// context and 8 samples and wires up its Load, Paint, Resize and mouse handlers.
        /// </summary>
        private OpenTK.GLControl.GLControl glc;

        #endregion

        #region メンバー変数
        /// <summary>
        /// Position at the previous mouse event, set on press and after every move.
        /// </summary>
        private Point m_LastMousePos;
        /// <summary>
        /// Set by MouseDown and cleared by MouseUp for the matching button; rotation wins when both
        /// are set.
        /// </summary>
        private bool m_IsRotating = false;
        private bool m_IsPanning = false;
        private bool m_IsDragging = false;
        /// <summary>
        /// Radians turned per pixel of drag.
        /// </summary>
        private const float m_RotateSpeed = 0.001f; // 回転速度は小さめにする
        /// <summary>
        /// Multiplied by m_Distance, so one pixel of drag moves 0.001 of the current distance.
        /// </summary>
        private const float m_PanSpeed = 0.001f;
        /// <summary>
        /// Fraction of the distance changed per 120-unit wheel notch.
        /// </summary>
        private const float m_ZoomSpeed = 0.1f;
        /// <summary>
        /// Trimmed from both ends of every footing bar run, and added to the start of stirrups and
        /// base bars.
        /// </summary>
        private float m_Clearance = 50f;                       // 鉄筋の芯かぶり mm
        private System.Drawing.Color m_BodyColor = Color.Teal;         // 面の色
        /// <summary>
        /// Alpha out of 255 given to every slab and footing body.
        /// </summary>
        private byte m_BodyAlpha = 50;             // 面の透過度
        /// <summary>
        /// Used both to measure the longest gridline name, which sets the circle radius, and to
        /// render each label texture, so changing its size changes both together.
        /// </summary>
        private System.Drawing.Font m_BaseLineFont = new System.Drawing.Font("ＭＳ ゴシック", 100f);      // 通り芯の文字フォント
        /// <summary>
        /// True only while chkConcrete or chkRebar is pushing its state to the child boxes.
        /// </summary>
        private bool m_AvoidEvent = false;
        #endregion

        #region フォームデザイン

        private System.Windows.Forms.GroupBox grpConcrete;
        private System.Windows.Forms.CheckBox chkSlab;
        private System.Windows.Forms.CheckBox chkBeam;
        private System.Windows.Forms.GroupBox grpRebar;
        private System.Windows.Forms.CheckBox chkSlabBar;
        private System.Windows.Forms.CheckBox chkTransmitBar;
        private System.Windows.Forms.CheckBox chkBaseBar;
        private System.Windows.Forms.CheckBox chkStirrup;
        private System.Windows.Forms.CheckBox chkMidBar;
        private System.Windows.Forms.CheckBox chkMainBar;
        /// <summary>
        /// Paint reads neither chkConcrete nor chkRebar; they only set the child boxes listed above
        /// them.
        /// </summary>
        private System.Windows.Forms.CheckBox chkConcrete;
        private System.Windows.Forms.CheckBox chkRebar;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, then lets the base form dispose itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm3D));
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.dpLegend = new SYRALIO.DrawingPanel();
            this.glc = new OpenTK.GLControl.GLControl(new OpenTK.GLControl.GLControlSettings() { API = ContextAPI.OpenGL, APIVersion = new Version(3, 3, 0, 0), Flags = ContextFlags.Default, Profile = ContextProfile.Compatability, NumberOfSamples = 8 }); 
            this.grpConcrete = new System.Windows.Forms.GroupBox();
            this.chkSlab = new System.Windows.Forms.CheckBox();
            this.chkBeam = new System.Windows.Forms.CheckBox();
            this.grpRebar = new System.Windows.Forms.GroupBox();
            this.chkSlabBar = new System.Windows.Forms.CheckBox();
            this.chkTransmitBar = new System.Windows.Forms.CheckBox();
            this.chkBaseBar = new System.Windows.Forms.CheckBox();
            this.chkStirrup = new System.Windows.Forms.CheckBox();
            this.chkMidBar = new System.Windows.Forms.CheckBox();
            this.chkMainBar = new System.Windows.Forms.CheckBox();
            this.chkConcrete = new System.Windows.Forms.CheckBox();
            this.chkRebar = new System.Windows.Forms.CheckBox();
            this.sts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpLegend)).BeginInit();
            this.grpConcrete.SuspendLayout();
            this.grpRebar.SuspendLayout();
            this.SuspendLayout();
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 539);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(784, 22);
            this.sts.TabIndex = 0;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(441, 17);
            this.sl.Text = "Homeｷｰ：ﾃﾞﾌｫﾙﾄ位置／ﾏｳｽﾎｲｰﾙ：ｽﾞｰﾑ／矢印ｷｰ：前後左右／PageUpDown：上下";
            // 
            // dpLegend
            // 
            this.dpLegend.AddGridLine = true;
            this.dpLegend.AllowMove = false;
            this.dpLegend.AllowObjectMove = false;
            this.dpLegend.AllowResize = false;
            this.dpLegend.AreaZoom = false;
            this.dpLegend.BottomMargin = 0;
            this.dpLegend.CheckApplicationName = false;
            this.dpLegend.DashDotDotPattern = null;
            this.dpLegend.DashDotPattern = null;
            this.dpLegend.DashPattern = null;
            this.dpLegend.DeformLine = 0F;
            this.dpLegend.DeformLineLayers = null;
            this.dpLegend.DeformPoint = 0F;
            this.dpLegend.DeformPointLayers = null;
            this.dpLegend.DotPattern = null;
            this.dpLegend.DrawingMode = SYRALIO.DrawingModeEnum.Normal;
            this.dpLegend.DrawingRatio = 0F;
            this.dpLegend.DrawingScale = 0F;
            this.dpLegend.GridLineColor = System.Drawing.Color.White;
            this.dpLegend.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dpLegend.GridLineVisible = false;
            this.dpLegend.GridLineWidth = 1F;
            this.dpLegend.GridShadowColor = System.Drawing.Color.DarkGray;
            this.dpLegend.HighSpeedSnap = true;
            this.dpLegend.ImageData = null;
            this.dpLegend.ImageDensity = 1F;
            this.dpLegend.ImageOrigin = ((System.Drawing.PointF)(resources.GetObject("dpLegend.ImageOrigin")));
            this.dpLegend.ImageSize = new System.Drawing.Size(0, 0);
            this.dpLegend.ImageVisible = true;
            this.dpLegend.IsImageLast = false;
            this.dpLegend.IsMoving = false;
            this.dpLegend.IsResizing = false;
            this.dpLegend.IsSnapFree = false;
            this.dpLegend.LastDrawArcLayers = null;
            this.dpLegend.LastDrawBaseLineLayers = null;
            this.dpLegend.LastDrawCircleLayers = null;
            this.dpLegend.LastDrawDimensionLayers = null;
            this.dpLegend.LastDrawLineLayers = null;
            this.dpLegend.LastDrawPointLayers = null;
            this.dpLegend.LastDrawPolygonLayers = null;
            this.dpLegend.LastDrawPolylineLayers = null;
            this.dpLegend.LastDrawRectangleLayers = null;
            this.dpLegend.LastDrawStringLayers = null;
            this.dpLegend.LastDrawTableLayers = null;
            this.dpLegend.LeftMargin = 0;
            this.dpLegend.LicenseKey = "";
            this.dpLegend.Location = new System.Drawing.Point(5, 5);
            this.dpLegend.MarkerColor = System.Drawing.Color.Black;
            this.dpLegend.MarkerFill = true;
            this.dpLegend.MarkerRect = new System.Drawing.Rectangle[] {
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0)};
            this.dpLegend.MarkerShape = SYRALIO.PointShapeEnum.Rect;
            this.dpLegend.MarkerSize = new System.Drawing.Size(10, 10);
            this.dpLegend.MarkerStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dpLegend.MarkerWidth = 1F;
            this.dpLegend.MaxUndo = 100;
            this.dpLegend.MaxVertex = 100;
            this.dpLegend.MinusXGrid = 0;
            this.dpLegend.MinusYGrid = 0;
            this.dpLegend.Mode = SYRALIO.ModeEnum.Pan;
            this.dpLegend.Name = "dpLegend";
            this.dpLegend.Object = "";
            this.dpLegend.OfflineCode = "";
            this.dpLegend.OffsetX = 0F;
            this.dpLegend.OffsetY = 0F;
            this.dpLegend.Origin = new System.Drawing.Point(0, 130);
            this.dpLegend.Ratio = 0.18333334F;
            this.dpLegend.RedoFileName = "";
            this.dpLegend.Redraw = true;
            this.dpLegend.RightAngleOnly = false;
            this.dpLegend.RightMargin = 0;
            this.dpLegend.SelectMode = SYRALIO.SelectModeEnum.Pixel;
            this.dpLegend.SerialCode = "";
            this.dpLegend.ShowCenterMarker = false;
            this.dpLegend.ShowConerMarker = false;
            this.dpLegend.ShowMidMarker = false;
            this.dpLegend.Size = new System.Drawing.Size(110, 130);
            this.dpLegend.SnapCrossPoint = false;
            this.dpLegend.SnapDimensionEnd = false;
            this.dpLegend.SnapGuideRectangleVertex = false;
            this.dpLegend.SnapLineEnd = false;
            this.dpLegend.SnapMode = SYRALIO.SnapModeEnum.None;
            this.dpLegend.SnapPointObject = false;
            this.dpLegend.SnapPolygonSideCrossPoint = false;
            this.dpLegend.SnapPolygonVertex = false;
            this.dpLegend.SnapRectangleVertex = false;
            this.dpLegend.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
            this.dpLegend.StretchRect = null;
            this.dpLegend.TabIndex = 2;
            this.dpLegend.TableTemp = null;
            this.dpLegend.TabStop = false;
            this.dpLegend.TextRatio = 0.75F;
            this.dpLegend.TopMargin = 0;
            this.dpLegend.TrimR = 500F;
            this.dpLegend.UndoFileName = "";
            this.dpLegend.UseRightClick = false;
            this.dpLegend.X = 0F;
            this.dpLegend.XGrid = 6;
            this.dpLegend.XMax = 600F;
            this.dpLegend.XPitch = 100F;
            this.dpLegend.Y = 0F;
            this.dpLegend.YGrid = 1;
            this.dpLegend.YMax = 100F;
            this.dpLegend.YPitch = 100F;
            this.dpLegend.ZoomingRatio = 1F;
            // 
            // glc
            // 
            this.glc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.glc.IsEventDriven = true;
            this.glc.Location = new System.Drawing.Point(120, 5);
            this.glc.Name = "glc";
            this.glc.SharedContext = null;
            this.glc.Size = new System.Drawing.Size(660, 530);
            this.glc.TabIndex = 16;
            this.glc.Load += this.glc_Load;
            this.glc.MouseUp += this.glc_MouseUp;
            this.glc.MouseDown += this.glc_MouseDown;
            this.glc.MouseMove += this.glc_MouseMove;
            this.glc.MouseWheel += this.glc_MouseWheel;
            this.glc.Paint += this.glc_Paint;
            this.glc.Resize += this.glc_Resize;
            // 
            // grpConcrete
            // 
            this.grpConcrete.Controls.Add(this.chkSlab);
            this.grpConcrete.Controls.Add(this.chkBeam);
            this.grpConcrete.Location = new System.Drawing.Point(5, 145);
            this.grpConcrete.Name = "grpConcrete";
            this.grpConcrete.Size = new System.Drawing.Size(110, 80);
            this.grpConcrete.TabIndex = 17;
            this.grpConcrete.TabStop = false;
            // 
            // chkSlab
            // 
            this.chkSlab.Checked = true;
            this.chkSlab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSlab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSlab.Location = new System.Drawing.Point(15, 50);
            this.chkSlab.Name = "chkSlab";
            this.chkSlab.Size = new System.Drawing.Size(85, 20);
            this.chkSlab.TabIndex = 12;
            this.chkSlab.Text = "ｽﾗﾌﾞ";
            this.chkSlab.UseVisualStyleBackColor = true;
            // 
            // chkBeam
            // 
            this.chkBeam.Checked = true;
            this.chkBeam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBeam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkBeam.Location = new System.Drawing.Point(15, 25);
            this.chkBeam.Name = "chkBeam";
            this.chkBeam.Size = new System.Drawing.Size(85, 20);
            this.chkBeam.TabIndex = 11;
            this.chkBeam.Text = "立上り";
            this.chkBeam.UseVisualStyleBackColor = true;
            // 
            // grpRebar
            // 
            this.grpRebar.Controls.Add(this.chkSlabBar);
            this.grpRebar.Controls.Add(this.chkTransmitBar);
            this.grpRebar.Controls.Add(this.chkBaseBar);
            this.grpRebar.Controls.Add(this.chkStirrup);
            this.grpRebar.Controls.Add(this.chkMidBar);
            this.grpRebar.Controls.Add(this.chkMainBar);
            this.grpRebar.Location = new System.Drawing.Point(5, 240);
            this.grpRebar.Name = "grpRebar";
            this.grpRebar.Size = new System.Drawing.Size(110, 180);
            this.grpRebar.TabIndex = 18;
            this.grpRebar.TabStop = false;
            // 
            // chkSlabBar
            // 
            this.chkSlabBar.Checked = true;
            this.chkSlabBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSlabBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSlabBar.Location = new System.Drawing.Point(15, 150);
            this.chkSlabBar.Name = "chkSlabBar";
            this.chkSlabBar.Size = new System.Drawing.Size(85, 20);
            this.chkSlabBar.TabIndex = 20;
            this.chkSlabBar.Text = "ｽﾗﾌﾞ筋";
            this.chkSlabBar.UseVisualStyleBackColor = true;
            // 
            // chkTransmitBar
            // 
            this.chkTransmitBar.Checked = true;
            this.chkTransmitBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTransmitBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkTransmitBar.Location = new System.Drawing.Point(15, 125);
            this.chkTransmitBar.Name = "chkTransmitBar";
            this.chkTransmitBar.Size = new System.Drawing.Size(85, 20);
            this.chkTransmitBar.TabIndex = 19;
            this.chkTransmitBar.Text = "ﾍﾞｰｽ補助筋";
            this.chkTransmitBar.UseVisualStyleBackColor = true;
            // 
            // chkBaseBar
            // 
            this.chkBaseBar.Checked = true;
            this.chkBaseBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBaseBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkBaseBar.Location = new System.Drawing.Point(15, 100);
            this.chkBaseBar.Name = "chkBaseBar";
            this.chkBaseBar.Size = new System.Drawing.Size(85, 20);
            this.chkBaseBar.TabIndex = 18;
            this.chkBaseBar.Text = "ﾍﾞｰｽ筋";
            this.chkBaseBar.UseVisualStyleBackColor = true;
            // 
            // chkStirrup
            // 
            this.chkStirrup.Checked = true;
            this.chkStirrup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStirrup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkStirrup.Location = new System.Drawing.Point(15, 75);
            this.chkStirrup.Name = "chkStirrup";
            this.chkStirrup.Size = new System.Drawing.Size(85, 20);
            this.chkStirrup.TabIndex = 17;
            this.chkStirrup.Text = "ｽﾀｰﾗｯﾌﾟ";
            this.chkStirrup.UseVisualStyleBackColor = true;
            // 
            // chkMidBar
            // 
            this.chkMidBar.Checked = true;
            this.chkMidBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMidBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkMidBar.Location = new System.Drawing.Point(15, 50);
            this.chkMidBar.Name = "chkMidBar";
            this.chkMidBar.Size = new System.Drawing.Size(85, 20);
            this.chkMidBar.TabIndex = 16;
            this.chkMidBar.Text = "腹筋";
            this.chkMidBar.UseVisualStyleBackColor = true;
            // 
            // chkMainBar
            // 
            this.chkMainBar.Checked = true;
            this.chkMainBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMainBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkMainBar.Location = new System.Drawing.Point(15, 25);
            this.chkMainBar.Name = "chkMainBar";
            this.chkMainBar.Size = new System.Drawing.Size(85, 20);
            this.chkMainBar.TabIndex = 15;
            this.chkMainBar.Text = "主筋";
            this.chkMainBar.UseVisualStyleBackColor = true;
            // 
            // chkConcrete
            // 
            this.chkConcrete.Checked = true;
            this.chkConcrete.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConcrete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkConcrete.Location = new System.Drawing.Point(15, 142);
            this.chkConcrete.Name = "chkConcrete";
            this.chkConcrete.Size = new System.Drawing.Size(60, 20);
            this.chkConcrete.TabIndex = 19;
            this.chkConcrete.Text = "ｺﾝｸﾘｰﾄ";
            this.chkConcrete.UseVisualStyleBackColor = true;
            // 
            // chkRebar
            // 
            this.chkRebar.Checked = true;
            this.chkRebar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRebar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkRebar.Location = new System.Drawing.Point(10, 237);
            this.chkRebar.Name = "chkRebar";
            this.chkRebar.Size = new System.Drawing.Size(45, 20);
            this.chkRebar.TabIndex = 20;
            this.chkRebar.Text = "鉄筋";
            this.chkRebar.UseVisualStyleBackColor = true;
            // 
            // frm3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.chkRebar);
            this.Controls.Add(this.chkConcrete);
            this.Controls.Add(this.grpRebar);
            this.Controls.Add(this.grpConcrete);
            this.Controls.Add(this.glc);
            this.Controls.Add(this.dpLegend);
            this.Controls.Add(this.sts);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "frm3D";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += this.frm3D_Load;
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpLegend)).EndInit();
            this.grpConcrete.ResumeLayout(false);
            this.grpRebar.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
