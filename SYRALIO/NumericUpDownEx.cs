/*
 * Extends NumericUpDown so that mouse enter/leave and text changes on its inner child controls
 * surface as the MouseEnterEx, MouseLeaveEx and TextChangedEx events, and so that up/down clicks
 * first raise a cancellable event. OnCreateControl wires each child control to private handlers,
 * which call the protected virtual On methods that raise the events. UpButton and DownButton pass
 * a fresh UpDownEventArgs to their handlers and run the base step only if Cancel is still false
 * afterwards.
 */
#region Using

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace SYRALIO {
	/// <summary>
	/// 拡張ﾒﾝﾊﾞを拡張したNumericUpDownを定義
	/// </summary>
	public class NumericUpDownEx : NumericUpDown {
		#region 任意ｲﾍﾞﾝﾄ追加
		/// <summary>
		/// ﾏｳｽﾎﾟｲﾝﾀがｺﾝﾄﾛｰﾙの表示領域に入った時に発生します。(拡張)
		/// </summary>
		[Category("Mouse")]
		[Description("ﾏｳｽﾎﾟｲﾝﾀがｺﾝﾄﾛｰﾙの表示領域に入った時に発生します。(拡張)")]
		public event EventHandler MouseEnterEx;

		/// <summary>
		/// ﾏｳｽﾎﾟｲﾝﾀがｺﾝﾄﾛｰﾙの表示領域から離れた時に発生します。(拡張)
		/// </summary>
		[Category("Mouse")]
		[Description("ﾏｳｽﾎﾟｲﾝﾀがｺﾝﾄﾛｰﾙの表示領域から離れた時に発生します。(拡張)")]
		public event EventHandler MouseLeaveEx;

		/// <summary>
		/// Textﾌﾟﾛﾊﾟﾃｨの値がControlで変更された時に発生します。(拡張)
		/// </summary>
		[Category("Action")]
		[Description("Textﾌﾟﾛﾊﾟﾃｨの値がControlで変更された時に発生します。(拡張)")]
		public event EventHandler TextChangedEx;

		/// <summary>
		/// Upﾎﾞﾀﾝがｸﾘｯｸされた時に発生します。(拡張)
		/// </summary>
		[Category("Action")]
		[Description("Upﾎﾞﾀﾝがｸﾘｯｸされた時に発生します。(拡張)")]
		public event UpDownEventHandler UpClickEx;

		/// <summary>
		/// Downﾎﾞﾀﾝがｸﾘｯｸされた時に発生します。(拡張)
		/// </summary>
		[Category("Action")]
		[Description("Downﾎﾞﾀﾝがｸﾘｯｸされた時に発生します。(拡張)")]
		public event UpDownEventHandler DownClickEx;

		#endregion
		#region 背景色維持関連

		/// <summary>
		/// NumericUpDownﾉ読込専用ﾌﾟﾛﾊﾟﾃｨをｵｰﾊﾞｰﾗｲﾄﾞ
		/// </summary>
		public new bool ReadOnly {
			get {
				return base.ReadOnly;
			}
			set {
				base.ReadOnly = value;
				// Assigned after base.ReadOnly so that the window color is what remains, whether
				// value is true or false.
				BackColor = SystemColors.Window;
			}
		}

		/// <summary>
		/// ｺﾝﾄﾛｰﾙ作成時の処理
		/// </summary>
		protected override void OnCreateControl() {
			base.OnCreateControl();

            //子Controlの積項目ｲﾍﾞﾝﾄ追加
            foreach (Control l_oControl in base.Controls) {
				// Each child in base.Controls gets all three handlers, so pointer and text events
				// on the inner parts of the control reach the Ex events.
				l_oControl.MouseEnter += new EventHandler(this.ChildControl_MouseEnter);
				l_oControl.MouseLeave += new EventHandler(this.ChildControl_MouseLeave);
				l_oControl.TextChanged += new EventHandler(this.ChildControl_TextChanged);
			}
		}
		#endregion
		#region 積項目変化ｲﾍﾞﾝﾄ

		/// <summary>
		/// 積項目ﾏｳｽEnterｲﾍﾞﾝﾄ
		/// </summary>
		private void ChildControl_MouseEnter(object sender, EventArgs e) {
			OnMouseEnter();
		}

		/// <summary>
		/// 積項目MouseLeaveｲﾍﾞﾝﾄ
		/// </summary>
		private void ChildControl_MouseLeave(object sender, EventArgs e) {
			OnMouseLeave();
		}

		/// <summary>
		/// 積項目TextChangeｲﾍﾞﾝﾄ
		/// </summary>
		private void ChildControl_TextChanged(object sender, EventArgs e) {
			OnTextChanged();
		}
		#endregion

		#region 子ｺﾝﾄﾛｰﾙ変化通知

		/// <summary>
		/// MouseEnterｲﾍﾞﾝﾄ発生
		/// </summary>
		protected virtual void OnMouseEnter() {
			// Handlers receive this as the sender and null, not EventArgs.Empty, as the args; the
			// same holds for MouseLeaveEx and TextChangedEx.
			if (MouseEnterEx != null)
				MouseEnterEx(this, null);
		}

		/// <summary>
		/// MouseLeaveｲﾍﾞﾝﾄ発生
		/// </summary>
		protected virtual void OnMouseLeave() {
			if (MouseLeaveEx != null)
				MouseLeaveEx(this, null);
		}

		/// <summary>
		/// TextChangeｲﾍﾞﾝﾄ発生
		/// </summary>
		protected virtual void OnTextChanged() {
			if (TextChangedEx != null)
				TextChangedEx(this, null);
		}
		#endregion

		#region Up/Downｲﾍﾞﾝﾄ拡張

		/// <summary>
		/// Up/Downｲﾍﾞﾝﾄ拡張ﾊﾝﾄﾞﾗ
		/// </summary>
		public delegate void UpDownEventHandler(Object sender, UpDownEventArgs e);

		/// <summary>
		/// Upﾎﾞﾀﾝｸﾘｯｸ時の処理
		/// </summary>
		public override void UpButton() {
			// All UpClickEx handlers share this one args object, so the last value any of them
			// writes to Cancel decides the outcome. For example, with Value 5 and Increment 1, a
			// handler that sets Cancel to true leaves Value at 5.
			var l_oUpDownEvent = new UpDownEventArgs();

            //拡張ﾒｿｯﾄﾞ処理
            if (UpClickEx != null) { UpClickEx(this, l_oUpDownEvent); }

            //拡張ﾒｿｯﾄﾞ処理後
            //元のﾒｿｯﾄﾞを実行しないという指示が出てなければ実行
            if (!l_oUpDownEvent.Cancel) { base.UpButton(); }
		}

		/// <summary>
		/// Downﾎﾞﾀﾝｸﾘｯｸ時の処理
		/// </summary>
		public override void DownButton() {
			// As in UpButton: with no DownClickEx handlers, Cancel stays false and base.DownButton
			// always runs.
			var l_oUpDownEvent = new UpDownEventArgs();

            //拡張ﾒｿｯﾄﾞ処理
            if (DownClickEx != null) { DownClickEx(this, l_oUpDownEvent); }

            //拡張ﾒｿｯﾄﾞ処理後
            //元のﾒｿｯﾄﾞを実行しないという指示が出てなければ実行
            if (!l_oUpDownEvent.Cancel) { base.DownButton(); }
		}
		#endregion
	}

	#region ｲﾍﾞﾝﾄ一覽

	///	<summary>
	/// Up/Down時のｲﾍﾞﾝﾄ引渡
	/// </summary>
	public class UpDownEventArgs : EventArgs {
		/// <summary>
		/// ｷｬﾝｾﾙｲﾍﾞﾝﾄﾌﾗｸﾞ
		/// </summary>
		private Boolean m_Cancel = false;

		/// <summary>
		/// ｷｬﾝｾﾙｲﾍﾞﾝﾄﾌﾗｸﾞﾌﾟﾛﾊﾟﾃｨ
		/// </summary>
		public Boolean Cancel {
			// Cancel starts false, so the base step runs unless a handler sets it to true.
			set {
				m_Cancel = value;
			}
			get {
				return m_Cancel;
			}
		}
	}

	#endregion
}
