/*
 * Handles the input form's controls, keeping the status bar, the chosen input target and the layer
 * visibility in step. Hovering shows a control's tooltip or text in the status bar, and leaving
 * restores m_CommandStatus, which SetCommandStatus builds from the checked layer button and the
 * current command. Choosing a target through a radio button or a context menu goes through
 * ChangeMode, which sets m_Mode and then re-runs the current command with it. The show menus and
 * checkboxes mirror each other through parallel arrays, guarded by m_AvoidLayerStatusChanged, and
 * SetLayerStatus then passes the result to every object collection in dp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
	/// <summary>
	/// 入力図：AddHandler が結び付けるイベントと、その支援メソッド
	/// </summary>
	public partial class frmDesigner : Form
	{
		/// <summary>
		/// 現在の入力対象と操作の説明。ﾏｳｽがｺﾝﾄﾛｰﾙを離れると状態欄に戻す。
		/// </summary>
		private string m_CommandStatus = string.Empty;

		#region 状態欄

		private void Control_MouseEnter(object sender, EventArgs e)
		{
			string text = string.Empty;
			// ToolStripItem is not a Control, so it needs its own branch; an empty tooltip falls
			// back to the item's text.
			if (sender is ToolStripItem item)
				text = item.ToolTipText != null && item.ToolTipText != string.Empty ? item.ToolTipText : item.Text;
			else if (sender is Control control)
				text = tip.GetToolTip(control) != string.Empty ? tip.GetToolTip(control) : control.Text;
			// Removing "&" drops mnemonic markers, so "削除(&D)" shows as "削除(D)"; a null text
			// becomes empty.
			slExplain.Text = (text ?? string.Empty).Replace("&", string.Empty).Trim();
		}

		private void Control_MouseLeave(object sender, EventArgs e)
		{
			// Hover text is temporary, and leaving always puts back the last command status.
			slExplain.Text = m_CommandStatus;
		}

		/// <summary>
		/// 入力対象と操作を状態欄に表示する
		/// </summary>
		private void SetCommandStatus()
		{
			string layer = string.Empty;
			// Only radio buttons placed directly in grpLayer are looked at, and if several were
			// checked the last one would win.
			foreach (Control c in grpLayer.Controls)
				if (c is RadioButton rdo && rdo.Checked) layer = rdo.Text;
			string command = string.Empty;
			// Neutral, or any command not listed, leaves the command part empty.
			switch (m_Command)
			{
				case SelectedCommandEnum.Add: command = btnAdd.Text; break;
				case SelectedCommandEnum.Edit: command = btnEdit.Text; break;
				case SelectedCommandEnum.Move:
				case SelectedCommandEnum.PMove: command = btnMove.Text; break;
				case SelectedCommandEnum.Copy:
				case SelectedCommandEnum.PCopy: command = btnCopy.Text; break;
				case SelectedCommandEnum.Delete: command = btnDelete.Text; break;
			}
			// Spaces are removed only from the command text, and Trim drops the joining space when
			// one side is empty; for example, layer "基礎梁" with command "追 加" gives "基礎梁 追加".
			m_CommandStatus = (layer + " " + command.Replace(" ", string.Empty)).Trim();
			slExplain.Text = m_CommandStatus;
		}

		#endregion

		#region 入力対象の選択

		/// <summary>
		/// ｺﾏﾝﾄﾞﾎﾞﾀﾝを使用可能にする
		/// </summary>
		private void SetCommandButtonEnabled()
		{
			btnAdd.Enabled = true;
			btnEdit.Enabled = true;
			btnMove.Enabled = true;
			btnCopy.Enabled = true;
			btnDelete.Enabled = true;
		}

		/// <summary>
		/// ｺﾏﾝﾄﾞﾎﾞﾀﾝの太字を解除する
		/// </summary>
		private void SetDefaultCommandButtonFont()
		{
			// Going back to the group's font clears the bold mark, so ChangeMode can then bold
			// just one button.
			foreach (Control c in grpCommand.Controls)
				if (c is Button btn) btn.Font = grpCommand.Font;
		}

		/// <summary>
		/// 入力対象ﾎﾞﾀﾝの太字を解除する
		/// </summary>
		private void SetDefaultLayerButtonFont()
		{
			foreach (Control c in grpLayer.Controls)
				if (c is RadioButton rdo) rdo.Font = grpLayer.Font;
		}

		/// <summary>
		/// 入力対象を選び直したとき、選択中の操作をその対象でやり直す
		/// </summary>
		private void ChangeMode(SelectedModeEnum mode, RadioButton rdo)
		{
			SetDefaultLayerButtonFont();
			SetCommandButtonEnabled();
			rdo.Font = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
			// m_Mode is set before the handlers below are called, so any of them that reads it
			// sees the new target.
			m_Mode = mode;
			// Add re-runs Add and Neutral only sets the layer; every other command, including
			// Move, Copy, Delete and their P variants, falls back to Edit.
			if (m_Command == SelectedCommandEnum.Add)
				btnAdd_Click(btnAdd, EventArgs.Empty);
			else if (m_Command == SelectedCommandEnum.Neutral)
				SetLayer();
			else
				btnEdit_Click(btnEdit, EventArgs.Empty);
			SetCommandStatus();
		}

		private void Mode_Changed(object sender, EventArgs e)
		{
			try
			{
				// CheckedChanged comes for the button turned off too; only the one turned on counts.
				RadioButton rdo = sender as RadioButton;
				if (rdo == null || !rdo.Checked) return;

				// Any radio button not named in the chain maps to BaseLine.
				SelectedModeEnum mode = SelectedModeEnum.BaseLine;
				if (rdo == rdoSubLine) mode = SelectedModeEnum.SubLine;
				else if (rdo == rdoOutline) mode = SelectedModeEnum.OutlinePolygon;
				else if (rdo == rdoLocation) mode = SelectedModeEnum.Location;
				else if (rdo == rdoLineFooting) mode = SelectedModeEnum.LineFooting;
				else if (rdo == rdoPointFooting) mode = SelectedModeEnum.PointFooting;
				else if (rdo == rdoVentHole) mode = SelectedModeEnum.VentHole;
				else if (rdo == rdoAnchorBolt) mode = SelectedModeEnum.AnchorBolt;
				else if (rdo == rdoText) mode = SelectedModeEnum.Text;
				ChangeMode(mode, rdo);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// The slab and body buttons do not set a mode themselves; they open a menu whose items
		/// call ChangeMode.
		/// </summary>
		private void rdoSlab_Click(object sender, EventArgs e)
		{
			// The menu opens at the button's top-right corner.
			ctmSlab.Show(rdoSlab, new Point(rdoSlab.Width, 0));
		}

		private void rdoBody_Click(object sender, EventArgs e)
		{
			ctmBody.Show(rdoBody, new Point(rdoBody.Width, 0));
		}

		private void ctmSlabArea_Click(object sender, EventArgs e)
		{
			try
			{
				// Both slab menu items bold rdoSlab, and they differ only in mode.
				ChangeMode(SelectedModeEnum.SlabArea, rdoSlab);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ctmSlabRectangle_Click(object sender, EventArgs e)
		{
			try
			{
				ChangeMode(SelectedModeEnum.SlabBlockRectangle, rdoSlab);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ctmColumn_Click(object sender, EventArgs e)
		{
			try
			{
				ChangeMode(SelectedModeEnum.Column, rdoBody);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// ﾀﾌﾞの切替：ﾃｷｽﾄと壁のﾚｲﾔはﾀﾌﾞ番号で決まる
		/// </summary>
		private void tab_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// SetLayerStatus runs second so that its visibility pass sees whatever layer
				// SetLayer left in m_Layer.
				SetLayer();
				SetLayerStatus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 入力支援：通り芯と通り芯の間を 2～4 等分した点にｽﾅｯﾌﾟする（ﾃﾞﾌｫﾙﾄは分割しない）
		/// </summary>
		private void tcbSnap_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An index of -1 or 0 gives 1, meaning no division, while indexes 1 to 3 give 2 to 4
			// divisions.
			dp.SnapDivision = tcbSnap.SelectedIndex <= 0 ? 1 : tcbSnap.SelectedIndex + 1;
		}

		#endregion

		#region 表示状態

		/// <summary>
		/// ﾒﾆｭｰとﾁｪｯｸﾎﾞｯｸｽの片方が変わったら他方を合わせ、ﾚｲﾔの表示に反映する
		/// </summary>
		private void LayerStatus_Changed(object sender, EventArgs e)
		{
			try
			{
				// Setting Checked on the partner control raises this handler again, and the flag
				// stops that loop.
				if (m_AvoidLayerStatusChanged) return;
				m_AvoidLayerStatusChanged = true;
				// The two arrays are parallel by index; mnuShowSlabBlock has no entry and is
				// paired with chkSlab separately.
				ToolStripMenuItem[] menus = { mnuShowGrid, mnuShowBaseLine, mnuShowSubLine, mnuShowOutline, mnuShowLocation, mnuShowLineFooting, mnuShowPointFooting, mnuShowSlabArea, mnuShowVentHole, mnuShowAnchorBolt, mnuShowBody, mnuShowText };
				CheckBox[] checks = { chkGrid, chkBaseLine, chkSubLine, chkOutline, chkLocation, chkLineFooting, chkPointFooting, chkSlab, chkVentHole, chkAnchorBolt, chkBody, chkText };
				if (sender is ToolStripMenuItem menu && (menu == mnuShowSlabBlock || Array.IndexOf(menus, menu) >= 0))
				{
					menu.Checked = !menu.Checked;
					// chkSlab is on when either slab menu is checked; for example, area off and
					// block on still checks it.
					if (menu == mnuShowSlabBlock || menu == mnuShowSlabArea) chkSlab.Checked = mnuShowSlabArea.Checked || mnuShowSlabBlock.Checked;
					else checks[Array.IndexOf(menus, menu)].Checked = menu.Checked;
				}
				else if (sender is CheckBox chk && Array.IndexOf(checks, chk) >= 0)
				{
					menus[Array.IndexOf(checks, chk)].Checked = chk.Checked;
					// chkSlab also maps through the arrays to mnuShowSlabArea, so both slab menus
					// follow it.
					if (chk == chkSlab) mnuShowSlabBlock.Checked = chk.Checked;
				}
				else if (sender == ctmShowCode || sender == ctmShowNL || sender == ctmShowNS)
				{
					// The guard flag is still set here, so chkCode_CheckedChanged returns early
					// and does not reopen the code menu.
					chkCode.Checked = true;
				}
				// The flag is cleared before SetLayerStatus, and again in the catch block, so a
				// failure does not leave later changes blocked.
				m_AvoidLayerStatusChanged = false;
				SetLayerStatus();
			}
			catch (Exception ex)
			{
				m_AvoidLayerStatusChanged = false;
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// ﾁｪｯｸﾎﾞｯｸｽの状態をﾊﾟﾈﾙの各ﾚｲﾔに反映する
		/// </summary>
		private void SetLayerStatus()
		{
			dp.GridLineVisible = chkGrid.Checked;
			SetLayerVisible(chkBaseLine.Checked, LayerEnum.BaseLine);
			SetLayerVisible(chkSubLine.Checked, LayerEnum.SubLine);
			SetLayerVisible(chkOutline.Checked, LayerEnum.Outline);
			SetLayerVisible(chkLocation.Checked, LayerEnum.Location2);
			SetLayerVisible(chkLineFooting.Checked, LayerEnum.LineFooting);
			SetLayerVisible(chkPointFooting.Checked, LayerEnum.PointFooting);
			// Each slab layer needs both its own menu item and chkSlab to be checked.
			SetLayerVisible(mnuShowSlabArea.Checked && chkSlab.Checked, LayerEnum.SlabArea);
			SetLayerVisible(mnuShowSlabBlock.Checked && chkSlab.Checked, LayerEnum.SlabBlock);
			SetLayerVisible(chkVentHole.Checked, LayerEnum.VentHole);
			SetLayerVisible(chkAnchorBolt.Checked, LayerEnum.AnchorBolt1);
			// One checkbox controls all six body layers.
			SetLayerVisible(chkBody.Checked, LayerEnum.Wall, LayerEnum.Wall1, LayerEnum.Column1, LayerEnum.Floor1, LayerEnum.Lintel1, LayerEnum.Post);
			SetLayerVisible(chkText.Checked, LayerEnum.Text, LayerEnum.Text0, LayerEnum.Text1);
			// The panel is redrawn once, after every layer has been set.
			dp.Refresh();
		}

		private void SetLayerVisible(bool visible, params LayerEnum[] layers)
		{
			// The layer being input stays shown, so what is drawn on it does not vanish.
			visible |= m_Command != SelectedCommandEnum.Neutral && Array.IndexOf(layers, m_Layer) >= 0;
			// Every collection gets the call, since objects on one layer name may sit in any of
			// them.
			foreach (LayerEnum layer in layers)
			{
				string name = layer.ToString();
				dp.BaseLines.HideLayer(name, visible);
				dp.Lines.HideLayer(name, visible);
				dp.Points.HideLayer(name, visible);
				dp.Polygons.HideLayer(name, visible);
				dp.Rectangles.HideLayer(name, visible);
				dp.Strings.HideLayer(name, visible);
			}
		}

		/// <summary>
		/// 符号等の表示切替：ﾁｪｯｸを外すと符号と軸力を消す
		/// </summary>
		private void chkCode_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Set while LayerStatus_Changed checks the box itself, so the code menu opens only
				// on the user's own click.
				if (m_AvoidLayerStatusChanged) return;
				if (chkCode.Checked)
				{
					// Which labels to show is chosen from the code menu.
					ctmCode.Show(chkCode, new Point(chkCode.Width, 0));
				}
				else
				{
					// Unchecking erases both kinds of labels, whichever one is currently shown.
					EraseCode();
					EraseAxForce();
					dp.Refresh();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ctmShowCode_Click(object sender, EventArgs e)
		{
			try
			{
				// Both kinds are erased before drawing, so codes and axial forces are never shown
				// together.
				EraseAxForce();
				EraseCode();
				DrawCode();
				dp.Refresh();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ctmShowAxForce_Click(object sender, EventArgs e)
		{
			try
			{
				EraseCode();
				EraseAxForce();
				// The flag is true only for ctmShowNL, and any other sender passes false.
				DrawAxForce(sender == ctmShowNL);
				dp.Refresh();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ctmHideCode_Click(object sender, EventArgs e)
		{
			// The erasing is done by chkCode_CheckedChanged, which this change triggers while the
			// guard is off.
			chkCode.Checked = false;
		}

		#endregion
	}
}
