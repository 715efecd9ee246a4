/*
 * Handles the designer's command buttons (add, edit, move, copy, delete) and the context-menu
 * items that refine them. Each button handler first stores its command in m_Command and bolds its
 * own button after SetDefaultCommandButtonFont. It then calls SetLayer and switches on m_Layer to
 * set dp.Mode, and for some layers it opens a modeless tool window or a context menu. The
 * context-menu handlers branch on m_Mode, which ctmWall_Click and ctmFloorLoad_Click set here
 * before replaying the current add or edit command. A layer with no case in a switch leaves
 * dp.Mode at its previous value. Every handler except ctmPMove_Click and ctmNMove_Click reports
 * exceptions in a warning box titled with the product name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using SYRALIO;

namespace FootingDesigner
{
	/// <summary>
	/// 入力図
	/// </summary>
	public partial class frmDesigner : Form
	{
		#region ｻﾌﾞﾙｰﾁﾝ

		/// <summary>
		/// Switches to wall mode but keeps the current command. After resetting the layer-button
		/// fonts and command-button enablement, it bolds rdoBody and sets m_Mode. It then reruns
		/// btnAdd_Click when m_Command is Add, or btnEdit_Click for any other command, so Move,
		/// Copy and Delete also end on the edit path. m_Mode is set before the rerun so later
		/// readers such as ctmStartAndEnd_Click see Wall. SetCommandStatus runs last, after both
		/// mode and command are final.
		/// </summary>
		private void ctmWall_Click(object sender, EventArgs e)
		{
			try
			{
				SetDefaultLayerButtonFont();
				SetCommandButtonEnabled();

				// A new bold font is built on every click instead of being shared.
				Font        font = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
				rdoBody.Font     = font;
				m_Mode			= SelectedModeEnum.Wall;
				if (m_Command == SelectedCommandEnum.Add)
					btnAdd_Click(btnAdd, EventArgs.Empty);
				else
					btnEdit_Click(btnEdit, EventArgs.Empty);
				SetCommandStatus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Same sequence as ctmWall_Click, except that m_Mode becomes Floor.
		/// </summary>
		private void ctmFloorLoad_Click(object sender, EventArgs e)
		{
			try
			{
				SetDefaultLayerButtonFont();
				SetCommandButtonEnabled();

				Font        font = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
				rdoBody.Font     = font;
				m_Mode			= SelectedModeEnum.Floor;
				if (m_Command == SelectedCommandEnum.Add)
					btnAdd_Click(btnAdd, EventArgs.Empty);
				else
					btnEdit_Click(btnEdit, EventArgs.Empty);
				SetCommandStatus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#endregion

		#region 新規作成ボタンクリック

		/// <summary>
		/// Puts the designer into insert mode for the current layer. Depending on the layer, it
		/// sets an insert mode on dp, opens a tool window primed with an empty template object,
		/// shows ctmLinear, or runs a modal text dialog.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				// m_Command is stored first, so ctmWall_Click and ctmFloorLoad_Click return here
				// when they replay the command.
				m_Command = SelectedCommandEnum.Add;
				SetDefaultCommandButtonFont();

				Font font = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
				btnAdd.Font = font;
				// SetLayer must run before the switch, because the switch reads m_Layer.
				SetLayer();				// ﾚｲﾔの設定

				switch (m_Layer)
				{
					case LayerEnum.BaseLine:			// 基礎芯線
					case LayerEnum.SubLine:				// 補助線
						dp.Mode = ModeEnum.LineSelectMode1;
						break;
					// Point footings get no insert mode here, so dp.Mode keeps whatever value it
					// had.
					case LayerEnum.PointFooting:	// 独立基礎
						break;
					case LayerEnum.VentHole:		// 床下換気口
						dp.Mode = ModeEnum.VentHoleIsertMode;
						// The window is created lazily and rebuilt after the user closes it,
						// because a closed modeless form is disposed and cannot be shown again.
						if (m_FormVentHole == null || m_FormVentHole.IsDisposed)
							m_FormVentHole = new frmVentHole(m_Fd, this.dp, this);
						m_FormVentHole.Owner     = this;
						// Docks the window at the top right of dp. For example, with dp at Left
						// 12, Top 40, Width 800 and a window 240 wide, the client point is (572,
						// 40). PointToScreen converts it, so the window's right edge lines up with
						// dp's right edge.
						m_FormVentHole.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormVentHole.Width, this.dp.Top));
						// The update button is hidden when inserting (true here) and shown by
						// btnEdit_Click (false).
						m_FormVentHole.HideUpdateButton = true;
						// Template for the new vent hole: an empty point on the VentHole layer,
						// with Width and Height taken from the current Footing.VentHoleSize.
						PointObject	pt	 = new PointObject(PointF.Empty);
						pt.Layer	 = LayerEnum.VentHole.ToString();
						pt.Info.Set("Width" , Footing.VentHoleSize.Width);
						pt.Info.Set("Height", Footing.VentHoleSize.Height);
						m_FormVentHole.Object	 = pt;
						// CloseForms is called with the window that is about to be shown, just
						// before Show.
						CloseForms(m_FormVentHole);
						m_FormVentHole.Show();
						break;
					case LayerEnum.AnchorBolt1:			// ｱﾝｶｰﾎﾞﾙﾄ
						dp.Mode = ModeEnum.LinearInsertMode2;
						break;
					case LayerEnum.Column1:			// 柱入力
						// Columns use VentHoleIsertMode, the same insert mode as vent holes, but
						// with frmColumn and a template that has no size info.
						dp.Mode = ModeEnum.VentHoleIsertMode;
						if (m_FormColumn == null || m_FormColumn.IsDisposed)
							m_FormColumn = new frmColumn(m_Fd, this.dp, this);
						m_FormColumn.Owner     = this;
						m_FormColumn.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormColumn.Width, this.dp.Top));
						m_FormColumn.HideUpdateButton = true;
						PointObject	pct	 = new PointObject(PointF.Empty);
						pct.Layer	 = LayerEnum.Column1.ToString();
						m_FormColumn.Object	 = pct;
						CloseForms(m_FormColumn);
						m_FormColumn.Show();
						break;
					case LayerEnum.LineFooting:		// 布基礎
						// Line footings and walls do not set dp.Mode here. ctmLinear opens at
						// btnAdd's right edge, and the chosen item sets the mode and window.
						ctmLinear.Show(btnAdd, new Point(btnAdd.Width, 0));
						break;
					case LayerEnum.Wall1:				// 壁			2022/1/22
						ctmLinear.Show(btnAdd, new Point(btnAdd.Width, 0));
						break;

					case LayerEnum.Outline:			// 建物外形線
						dp.Mode = ModeEnum.FormatInputMode;
						break;
					case LayerEnum.Location2:		// 敷地入力
						dp.Mode = ModeEnum.FormatInputMode;
						break;
					case LayerEnum.SlabArea:		// ｽﾗﾌﾞ範囲入力
						dp.Mode = ModeEnum.FormatInputMode;
						if (m_FormSlabArea == null || m_FormSlabArea.IsDisposed)
							m_FormSlabArea = new frmSlabArea(m_Fd, this.dp, m_Slab, this);
						m_FormSlabArea.Owner     = this;
						m_FormSlabArea.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormSlabArea.Width, this.dp.Top));
						m_FormSlabArea.HideUpdateButton = true;
						// The slab-area template is a polygon of four default PointF values, all
						// (0,0).
						PointF[]		p2  = new PointF[4];
						PolygonObject	po2 = new PolygonObject(p2);
						po2.Layer	 = LayerEnum.SlabArea.ToString();
						m_FormSlabArea.Object	 = po2;
						CloseForms(m_FormSlabArea);
						m_FormSlabArea.Show();
						break;
					case LayerEnum.SlabBlock:		// ｽﾗﾌﾞ入力
						// The rectangle insert mode is used only when m_Mode is
						// SlabBlockRectangle; every other mode uses FormatInputMode.
						if(m_Mode == SelectedModeEnum.SlabBlockRectangle)
							dp.Mode = ModeEnum.SlabBlockRectangleInsertMode;
						else
							dp.Mode = ModeEnum.FormatInputMode;
						break;
					case LayerEnum.Floor1:	
						dp.Mode = ModeEnum.FormatInputMode;
						if (m_FormFloor == null || m_FormFloor.IsDisposed)
							m_FormFloor = new frmFloor(m_Fd, this.dp, this);
						m_FormFloor.Owner     = this;
						m_FormFloor.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormFloor.Width, this.dp.Top));
						m_FormFloor.HideUpdateButton = true;
						PointF[]	   p3   = new PointF[4];
						PolygonObject pl   = new PolygonObject(p3);
						pl.Layer			 = LayerEnum.Floor1.ToString();
						m_FormFloor.Object	 = pl;
						CloseForms(m_FormFloor);
						m_FormFloor.Show();
						break;
					case LayerEnum.Text0:
					case LayerEnum.Text1:
						dp.Mode = ModeEnum.TextInsertMode;
						
						// Text entry is modal. ShowDialog blocks until the dialog closes, and only
						// a non-cancelled result is added to dp.StringBuffer, together with its
						// angle and font.
						frmText	frmText = new frmText(0f);
						frmText.Text	= Application.ProductName + "：ﾃｷｽﾄ入力";
						frmText.ShowDialog();

						if(frmText.Cancel == false)
						{
							string	drawingText	 = frmText.DrawingText;
							dp.StringBuffer.Add(drawingText, frmText.DrawingAngle, frmText.DrawingFont);
						}
						// Forms shown with ShowDialog are not disposed on close, so the dialog is
						// disposed here once its values have been read.
						if(frmText != null)	frmText.Dispose();
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#endregion

		#region 編集ボタンクリック

		/// <summary>
		/// Edit counterpart of btnAdd_Click with the same bookkeeping. It sets selection modes
		/// instead of insert modes and opens tool windows with the update button visible. It
		/// assigns no template object, so each window keeps whatever Object it already holds.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			try
			{
				m_Command = SelectedCommandEnum.Edit;
				SetDefaultCommandButtonFont();

				Font	font = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
				btnEdit.Font = font;
				SetLayer();				// ﾚｲﾔの設定

				switch (m_Layer)
				{
					case LayerEnum.BaseLine:			// 基礎芯線
					case LayerEnum.SubLine:				// 補助線
						dp.Mode = ModeEnum.LineSelectMode2;
						break;
					case LayerEnum.PointFooting:	// 独立基礎
						break;
					case LayerEnum.VentHole:		// 換気口
						dp.Mode = ModeEnum.VentHoleSelectMode;
						if (m_FormVentHole == null || m_FormVentHole.IsDisposed)
							m_FormVentHole = new frmVentHole(m_Fd, this.dp, this);
						m_FormVentHole.Owner     = this;
						m_FormVentHole.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormVentHole.Width, this.dp.Top));
						m_FormVentHole.HideUpdateButton = false;
						CloseForms(m_FormVentHole);
						m_FormVentHole.Show();
						break;
					case LayerEnum.AnchorBolt1:			// ｱﾝｶｰﾎﾞﾙﾄ
						// Anchor bolts get the point selection mode only, with no tool window.
						dp.Mode = ModeEnum.VentHoleSelectMode;
						break;
					case LayerEnum.Column1:		// 柱
						dp.Mode = ModeEnum.VentHoleSelectMode;
						if (m_FormColumn == null || m_FormColumn.IsDisposed)
							m_FormColumn = new frmColumn(m_Fd, this.dp, this);
						m_FormColumn.Owner     = this;
						m_FormColumn.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormColumn.Width, this.dp.Top));
						m_FormColumn.HideUpdateButton = false;
						CloseForms(m_FormColumn);
						m_FormColumn.Show();
						break;
					case LayerEnum.LineFooting:		// 布基礎
						// Line footings open frmFooting, which also receives m_Fg alongside m_Fd
						// and dp.
						dp.Mode = ModeEnum.FooingSelectMode;
						if (m_FormFooting == null || m_FormFooting.IsDisposed)
							m_FormFooting = new frmFooting(m_Fd, this.dp, m_Fg, this);
						m_FormFooting.Owner     = this;
						m_FormFooting.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormFooting.Width, this.dp.Top));
						m_FormFooting.HideUpdateButton = false;
						CloseForms(m_FormFooting);
						m_FormFooting.Show();
						break;
					case LayerEnum.Wall1:				// 壁
						dp.Mode = ModeEnum.FooingSelectMode;
						// A Structure of exactly ｽﾊﾟﾝ表使用 opens frmWall4Go. Any other value,
						// including null, opens frmWall. The same test appears in
						// ctmStartAndEnd_Click and ctmStartAndLength_Click.
						if(m_Fd.Structure != "ｽﾊﾟﾝ表使用")
						{
							if (m_FormWall == null || m_FormWall.IsDisposed)
								m_FormWall = new frmWall(m_Fd, this.dp, this);
							m_FormWall.Owner     = this;
							m_FormWall.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormWall.Width, this.dp.Top));
							m_FormWall.HideUpdateButton = false;
							CloseForms(m_FormWall);
							m_FormWall.Show();
						}
						else
						{
							if (m_FormWall4Go == null || m_FormWall4Go.IsDisposed)
								m_FormWall4Go = new frmWall4Go(m_Fd, this.dp, this);
							m_FormWall4Go.Owner     = this;
							m_FormWall4Go.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormWall4Go.Width, this.dp.Top));
							m_FormWall4Go.HideUpdateButton = false;
							CloseForms(m_FormWall4Go);
							m_FormWall4Go.Show();
						}
						break;
					// Outline and site layers have no edit mode, so dp.Mode is left unchanged.
					case LayerEnum.Outline:			// ｱｳﾄﾗｲﾝ
					case LayerEnum.Location2:		// 敷地入力
						break;
					case LayerEnum.SlabArea:		// ｽﾗﾌﾞ範囲入力
						dp.Mode = ModeEnum.SlabAreaSelectMode;
						if (m_FormSlabArea == null || m_FormSlabArea.IsDisposed)
							m_FormSlabArea = new frmSlabArea(m_Fd,this.dp, m_Slab, this);
						m_FormSlabArea.Owner     = this;
						m_FormSlabArea.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormSlabArea.Width, this.dp.Top));
						m_FormSlabArea.HideUpdateButton = false;
						CloseForms(m_FormSlabArea);
						m_FormSlabArea.Show();
						break;
					case LayerEnum.Floor1:	
						// Floors share SlabAreaSelectMode with slab areas but open frmFloor.
						dp.Mode = ModeEnum.SlabAreaSelectMode;
						if (m_FormFloor == null || m_FormFloor.IsDisposed)
							m_FormFloor = new frmFloor(m_Fd, this.dp, this);
						m_FormFloor.Owner     = this;
						m_FormFloor.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormFloor.Width, this.dp.Top));
						m_FormFloor.HideUpdateButton = false;
						CloseForms(m_FormFloor);
						m_FormFloor.Show();
						break;
					case LayerEnum.Text0:
					case LayerEnum.Text1:
						dp.Mode = ModeEnum.TextSelectMode;
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#endregion

		#region 部分移動ボタンクリック

		/// <summary>
		/// Sets a move mode directly for lines, vent holes, anchor bolts and text. Point footings,
		/// columns, line footings and walls instead get ctmMove, and m_Command is already Move
		/// before a menu item runs.
		/// </summary>
		private void btnMove_Click(object sender, EventArgs e)
		{
			try
			{
				m_Command = SelectedCommandEnum.Move;
				SetDefaultCommandButtonFont();

				Font	font = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
				btnMove.Font = font;
				SetLayer();				// ﾚｲﾔの設定

				switch (m_Layer)
				{
					case LayerEnum.BaseLine:			// 基礎芯線
					case LayerEnum.SubLine:				// 補助線
						dp.Mode = ModeEnum.LineMoveMode1;
						break;
					case LayerEnum.PointFooting:	// 独立基礎
					case LayerEnum.Column1:			// 柱
						// The menu opens at the button's right edge, and dp.Mode stays unchanged
						// until an item is chosen.
						ctmMove.Show(btnMove, new Point(btnMove.Width, 0));
						break;
					case LayerEnum.VentHole:		// 床下換気口
					case LayerEnum.AnchorBolt1:		// ｱﾝｶｰﾎﾞﾙﾄ
						dp.Mode = ModeEnum.ObjectMoveMode;
						break;
					case LayerEnum.LineFooting:		// 布基礎
					case LayerEnum.Wall1:				// 壁
						ctmMove.Show(btnMove, new Point(btnMove.Width, 0));
						break;
					// Outlines, sites and floors have no move mode. Slab layers and other unlisted
					// layers also fall through with dp.Mode unchanged.
					case LayerEnum.Outline:			// 建物外形線
					case LayerEnum.Location2:		// 敷地入力
					case LayerEnum.Floor1:
							break;
					case LayerEnum.Text0:
					case LayerEnum.Text1:
						dp.Mode = ModeEnum.TextMoveMode;
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#endregion

		#region 複写ボタンクリック

		/// <summary>
		/// Same pattern as btnMove_Click, with copy modes and ctmCopy.
		/// </summary>
		private void btnCopy_Click(object sender, EventArgs e)
		{
			try
			{
				m_Command = SelectedCommandEnum.Copy;
				SetDefaultCommandButtonFont();

				Font	font = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
				btnCopy.Font = font;
				SetLayer();				// ﾚｲﾔの設定

				switch (m_Layer)
				{
					case LayerEnum.BaseLine:			// 基礎芯線
					case LayerEnum.SubLine:				// 補助線
						dp.Mode = ModeEnum.LineCopyMode;
						break;
					case LayerEnum.PointFooting:	// 独立基礎
					case LayerEnum.Column1:				// 柱
						ctmCopy.Show(btnCopy, new Point(btnCopy.Width, 0));
						break;
					case LayerEnum.VentHole:		// 床下換気口
					case LayerEnum.AnchorBolt1:			// ｱﾝｶｰﾎﾞﾙﾄ
						dp.Mode = ModeEnum.ObjectCopyMode;
						break;
					case LayerEnum.LineFooting:		// 布基礎
					case LayerEnum.Wall1:				// 壁
					// Lintel1 is the only layer routed to ctmCopy here that has no case in the
					// other command handlers.
					case LayerEnum.Lintel1:		// まぐさ２
						ctmCopy.Show(btnCopy, new Point(btnCopy.Width, 0));
						break;
					case LayerEnum.Text0:
					case LayerEnum.Text1:
						dp.Mode = ModeEnum.TextCopyMode;
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#endregion

		#region 削除ボタンクリック

		/// <summary>
		/// Every handled layer gets a delete mode directly, with no tool window or menu. Polygon
		/// layers (outline, site, slab area, floor, slab block) all share PolyDeleteMode.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				m_Command = SelectedCommandEnum.Delete;
				SetDefaultCommandButtonFont();

				Font	font = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
				btnDelete.Font = font;
				SetLayer();				// ﾚｲﾔの設定

				switch (m_Layer)
				{
					case LayerEnum.BaseLine:			// 基礎芯線
					case LayerEnum.SubLine:				// 補助線
						dp.Mode = ModeEnum.LineDeleteMode;
						break;
					case LayerEnum.PointFooting:		// 独立基礎
					case LayerEnum.VentHole:			// 床下換気口
					case LayerEnum.AnchorBolt1:			// ｱﾝｶｰﾎﾞﾙﾄ
					case LayerEnum.Column1:				// 柱
						dp.Mode = ModeEnum.ObjectDeleteMode;
						break;
					case LayerEnum.LineFooting:			// 布基礎
					case LayerEnum.Wall1:				// 壁
						dp.Mode = ModeEnum.FooingDeleteMode;
						break;
					// StructureBlock has a case only in this handler.
					case LayerEnum.StructureBlock:		// 構造計算ﾌﾞﾛｯｸ
						dp.Mode = ModeEnum.StructureBlockDeleteMode;
						break;
					case LayerEnum.Outline:				// ｱｳﾄﾗｲﾝ
					case LayerEnum.Location2:			// 敷地入力
					case LayerEnum.SlabArea:			// ｽﾗﾌﾞ範囲入力
					case LayerEnum.Floor1:	
						dp.Mode = ModeEnum.PolyDeleteMode;
						break;
					case LayerEnum.SlabBlock:			// ｽﾗﾌﾞﾌﾞﾛｯｸ
						dp.Mode = ModeEnum.PolyDeleteMode;
						break;
					case LayerEnum.Text0:
					case LayerEnum.Text1:
						dp.Mode = ModeEnum.TextDeleteMode;
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}


		}

		#endregion

		#region 線領域選択
		/// <summary>
		/// Inserts by start and end point (LinearInsertMode2) for the wall or line-footing mode
		/// held in m_Mode; any other mode does nothing. The tool window opens with its update
		/// button hidden and a zero-length line on the matching layer as its template.
		/// </summary>
		private void ctmStartAndEnd_Click(object sender, EventArgs e)
		{
			try
			{
				if(m_Mode == SelectedModeEnum.Wall)
				{
					dp.Mode = ModeEnum.LinearInsertMode2;
					if(m_Fd.Structure != "ｽﾊﾟﾝ表使用")
					{
						if (m_FormWall == null || m_FormWall.IsDisposed)
							m_FormWall = new frmWall(m_Fd, this.dp, this);
						m_FormWall.Owner     = this;
						m_FormWall.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormWall.Width, this.dp.Top));
						m_FormWall.HideUpdateButton = true;
						// The zero-length line at the origin is only a template; its points start
						// at (0,0).
						LineObject	l2 = new LineObject(new PointF(0, 0), new PointF(0, 0));
						l2.Layer	 = LayerEnum.Wall1.ToString();
						m_FormWall.Object	 = l2;
						CloseForms(m_FormWall);
						m_FormWall.Show();
					}
					else
					{
						if (m_FormWall4Go == null || m_FormWall4Go.IsDisposed)
							m_FormWall4Go = new frmWall4Go(m_Fd, this.dp, this);
						m_FormWall4Go.Owner     = this;
						m_FormWall4Go.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormWall4Go.Width, this.dp.Top));
						m_FormWall4Go.HideUpdateButton = true;
						LineObject	w2 = new LineObject(new PointF(0, 0), new PointF(0, 0));
						w2.Layer	 = LayerEnum.Wall1.ToString();
						m_FormWall4Go.Object	 = w2;
						CloseForms(m_FormWall4Go);
						m_FormWall4Go.Show();
					}
				}
				else if(m_Mode == SelectedModeEnum.LineFooting)
				{
					dp.Mode = ModeEnum.LinearInsertMode2;
					if (m_FormFooting == null || m_FormFooting.IsDisposed)
						m_FormFooting = new frmFooting(m_Fd, this.dp, m_Fg, this);
					m_FormFooting.Owner     = this;
					m_FormFooting.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormFooting.Width, this.dp.Top));
					m_FormFooting.HideUpdateButton = true;
					LineObject		l3 = new LineObject(new PointF(0, 0), new PointF(0, 0));
					l3.Layer	 = LayerEnum.LineFooting.ToString();
					// The template's Type and Shape follow Footing.FootingType: べた基礎 gives べた基礎
					// with BetaL, and any other value gives 布基礎 with NunoTi.
					if(Footing.FootingType == "べた基礎")
					{
						l3.Info.Set("Type" , "べた基礎");
						l3.Info.Set("Shape", FootingShapeEnum.BetaL.ToString());
					}
					else
					{
						l3.Info.Set("Type" , "布基礎");
						l3.Info.Set("Shape", FootingShapeEnum.NunoTi.ToString());
					}
					// frmFooting receives its template through LObject, whereas the other tool
					// windows use Object.
					m_FormFooting.LObject	 = l3;
					CloseForms(m_FormFooting);
					m_FormFooting.Show();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region 線領域選択
		/// <summary>
		/// Identical to ctmStartAndEnd_Click except that dp.Mode becomes LinearInsertMode4, the
		/// start-and-length insert.
		/// </summary>
		private void ctmStartAndLength_Click(object sender, EventArgs e)
		{
			try
			{
				if(m_Mode == SelectedModeEnum.Wall)
				{
					dp.Mode = ModeEnum.LinearInsertMode4;
					if(m_Fd.Structure != "ｽﾊﾟﾝ表使用")
					{
						if (m_FormWall == null || m_FormWall.IsDisposed)
							m_FormWall = new frmWall(m_Fd, this.dp, this);
						m_FormWall.Owner     = this;
						m_FormWall.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormWall.Width, this.dp.Top));
						m_FormWall.HideUpdateButton = true;
						LineObject	l4 = new LineObject(new PointF(0, 0), new PointF(0, 0));
						l4.Layer	 = LayerEnum.Wall1.ToString();
						m_FormWall.Object	 = l4;
						CloseForms(m_FormWall);
						m_FormWall.Show();
					}
					else
					{
						if (m_FormWall4Go == null || m_FormWall4Go.IsDisposed)
							m_FormWall4Go = new frmWall4Go(m_Fd, this.dp, this);
						m_FormWall4Go.Owner     = this;
						m_FormWall4Go.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormWall4Go.Width, this.dp.Top));
						m_FormWall4Go.HideUpdateButton = true;
						LineObject	w4 = new LineObject(new PointF(0, 0), new PointF(0, 0));
						w4.Layer	 = LayerEnum.Wall1.ToString();
						m_FormWall4Go.Object	 = w4;
						CloseForms(m_FormWall4Go);
						m_FormWall4Go.Show();
					}
				}
				else if(m_Mode == SelectedModeEnum.LineFooting)
				{
					dp.Mode = ModeEnum.LinearInsertMode4;
					if (m_FormFooting == null || m_FormFooting.IsDisposed)
						m_FormFooting = new frmFooting(m_Fd, this.dp, m_Fg, this);
					m_FormFooting.Owner     = this;
					m_FormFooting.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormFooting.Width, this.dp.Top));
					m_FormFooting.HideUpdateButton = true;
					LineObject		l5 = new LineObject(new PointF(0, 0), new PointF(0, 0));
					l5.Layer	 = LayerEnum.LineFooting.ToString();
					if(Footing.FootingType == "べた基礎")
					{
						l5.Info.Set("Type" , "べた基礎");
						l5.Info.Set("Shape", FootingShapeEnum.BetaL.ToString());
					}
					else
					{
						l5.Info.Set("Type" , "布基礎");
						l5.Info.Set("Shape", FootingShapeEnum.NunoTi.ToString());
					}
					m_FormFooting.LObject	 = l5;
					CloseForms(m_FormFooting);
					m_FormFooting.Show();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region P方向移動
		/// <summary>
		/// Sets m_Command to PMove. Columns get ColumnPMoveMode, while line footings, walls and
		/// lintels share FootingPMoveMode. Any other m_Mode leaves both m_Command and dp.Mode
		/// unchanged. This handler has no try/catch.
		/// </summary>
		private void ctmPMove_Click(object sender, EventArgs e)
		{
			switch(m_Mode)
			{
				case SelectedModeEnum.Column:
					m_Command = SelectedCommandEnum.PMove;
					dp.Mode = ModeEnum.ColumnPMoveMode;
					break;
				case SelectedModeEnum.LineFooting:
				case SelectedModeEnum.Wall:
				case SelectedModeEnum.Lintel:
					m_Command = SelectedCommandEnum.PMove;
					dp.Mode = ModeEnum.FootingPMoveMode;
					break;
			}
		}

		/// <summary>
		/// Point-like modes (vent hole, anchor bolt, column) get ObjectMoveMode, and linear ones
		/// (line footing, wall, lintel) get FooingEnlargeMode, each with m_Command set to Move.
		/// DLoadArea, Stress, StructureBlock and unlisted modes change nothing.
		/// </summary>
		private void ctmNMove_Click(object sender, EventArgs e)
		{
			switch (m_Mode)
			{
				case SelectedModeEnum.VentHole:
				case SelectedModeEnum.AnchorBolt:
				case SelectedModeEnum.Column:
					m_Command = SelectedCommandEnum.Move;
					dp.Mode = ModeEnum.ObjectMoveMode;
					break;
				case SelectedModeEnum.LineFooting:
				case SelectedModeEnum.Wall:
				case SelectedModeEnum.Lintel:
					m_Command = SelectedCommandEnum.Move;
					dp.Mode = ModeEnum.FooingEnlargeMode;
					break;
				case SelectedModeEnum.DLoadArea:
					break;
				case SelectedModeEnum.Stress:
					break;
				case SelectedModeEnum.StructureBlock:
					break;
			}
		}
		#endregion

	}
}
