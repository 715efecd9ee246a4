/*
 * Lays out the calculation-sheet viewer: a toolbar with print, previous and next page, zoom and
 * close, above a scrolling gray panel whose white picture box stretches one page bitmap to its
 * size, and a print dialog bound to the one PrintDocument whose PrintPage handler draws each
 * printed page.
 */
namespace FootingDesigner
{
	public partial class frmResult
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ToolStrip tsResult;
		private System.Windows.Forms.ToolStripButton tbtPrint;
		private System.Windows.Forms.ToolStripSeparator tss1;
		private System.Windows.Forms.ToolStripButton tbtPrev;
		private System.Windows.Forms.ToolStripLabel tslPage;
		private System.Windows.Forms.ToolStripButton tbtNext;
		private System.Windows.Forms.ToolStripSeparator tss2;
		private System.Windows.Forms.ToolStripComboBox tcbZoom;
		private System.Windows.Forms.ToolStripSeparator tss3;
		private System.Windows.Forms.ToolStripButton tbtClose;
		private System.Windows.Forms.Panel pnlPage;
		private System.Windows.Forms.PictureBox picPage;
		private System.Drawing.Printing.PrintDocument pd;
		private System.Windows.Forms.PrintDialog dlgPrint;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tsResult = new System.Windows.Forms.ToolStrip();
			this.tbtPrint = new System.Windows.Forms.ToolStripButton();
			this.tss1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbtPrev = new System.Windows.Forms.ToolStripButton();
			this.tslPage = new System.Windows.Forms.ToolStripLabel();
			this.tbtNext = new System.Windows.Forms.ToolStripButton();
			this.tss2 = new System.Windows.Forms.ToolStripSeparator();
			this.tcbZoom = new System.Windows.Forms.ToolStripComboBox();
			this.tss3 = new System.Windows.Forms.ToolStripSeparator();
			this.tbtClose = new System.Windows.Forms.ToolStripButton();
			this.pnlPage = new System.Windows.Forms.Panel();
			this.picPage = new System.Windows.Forms.PictureBox();
			this.pd = new System.Drawing.Printing.PrintDocument();
			this.dlgPrint = new System.Windows.Forms.PrintDialog();
			this.tsResult.SuspendLayout();
			this.pnlPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPage)).BeginInit();
			this.SuspendLayout();
			// tsResult
			this.tsResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbtPrint, this.tss1, this.tbtPrev, this.tslPage, this.tbtNext, this.tss2, this.tcbZoom, this.tss3, this.tbtClose});
			this.tsResult.Location = new System.Drawing.Point(0, 0);
			this.tsResult.Name = "tsResult";
			this.tsResult.TabIndex = 0;
			// tbtPrint
			this.tbtPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tbtPrint.Name = "tbtPrint";
			this.tbtPrint.Text = "印刷(&P)";
			this.tbtPrint.ToolTipText = "ﾌﾟﾘﾝﾀを選んで印刷します";
			this.tbtPrint.Click += new System.EventHandler(this.tbtPrint_Click);
			// tbtPrev
			this.tbtPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tbtPrev.Name = "tbtPrev";
			this.tbtPrev.Text = "◀ 前";
			this.tbtPrev.Click += new System.EventHandler(this.tbtPrev_Click);
			// tslPage
			this.tslPage.Name = "tslPage";
			this.tslPage.Text = "0 / 0";
			// tbtNext
			this.tbtNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tbtNext.Name = "tbtNext";
			this.tbtNext.Text = "次 ▶";
			this.tbtNext.Click += new System.EventHandler(this.tbtNext_Click);
			// tcbZoom
			this.tcbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcbZoom.Items.AddRange(new object[] { "50%", "75%", "100%", "125%", "150%" });
			this.tcbZoom.Name = "tcbZoom";
			this.tcbZoom.Size = new System.Drawing.Size(75, 23);
			this.tcbZoom.SelectedIndexChanged += new System.EventHandler(this.tcbZoom_SelectedIndexChanged);
			// tbtClose
			this.tbtClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tbtClose.Name = "tbtClose";
			this.tbtClose.Text = "閉じる(&C)";
			this.tbtClose.Click += new System.EventHandler(this.tbtClose_Click);
			// pnlPage
			this.pnlPage.AutoScroll = true;
			this.pnlPage.BackColor = System.Drawing.Color.DarkGray;
			this.pnlPage.Controls.Add(this.picPage);
			this.pnlPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPage.Name = "pnlPage";
			this.pnlPage.TabIndex = 1;
			// picPage
			this.picPage.BackColor = System.Drawing.Color.White;
			this.picPage.Location = new System.Drawing.Point(10, 10);
			this.picPage.Name = "picPage";
			this.picPage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picPage.TabStop = false;
			// pd
			this.pd.DocumentName = "計算書";
			this.pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
			// dlgPrint
			this.dlgPrint.Document = this.pd;
			this.dlgPrint.UseEXDialog = true;
			// frmResult
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(680, 860);
			this.Controls.Add(this.pnlPage);
			this.Controls.Add(this.tsResult);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "frmResult";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "計算書";
			this.Shown += new System.EventHandler(this.frmResult_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmResult_FormClosed);
			this.tsResult.ResumeLayout(false);
			this.tsResult.PerformLayout();
			this.pnlPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picPage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
