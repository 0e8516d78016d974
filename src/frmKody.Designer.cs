namespace ExpImpCodeBars
{
	partial class frmKody
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView lvKody;
		private System.Windows.Forms.ColumnHeader chKod;
		private System.Windows.Forms.ColumnHeader chRodzaj;
		private System.Windows.Forms.Button cmdZamknij;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lvKody = new System.Windows.Forms.ListView();
			this.chKod = new System.Windows.Forms.ColumnHeader();
			this.chRodzaj = new System.Windows.Forms.ColumnHeader();
			this.cmdZamknij = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvKody
			// 
			this.lvKody.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chKod,
            this.chRodzaj});
			this.lvKody.FullRowSelect = true;
			this.lvKody.HideSelection = false;
			this.lvKody.Location = new System.Drawing.Point(3, 3);
			this.lvKody.MultiSelect = false;
			this.lvKody.Name = "lvKody";
			this.lvKody.Size = new System.Drawing.Size(320, 180);
			this.lvKody.TabIndex = 0;
			this.lvKody.View = System.Windows.Forms.View.Details;
			// 
			// chKod
			// 
			this.chKod.Text = "Kod kreskowy";
			this.chKod.Width = 200;
			// 
			// chRodzaj
			// 
			this.chRodzaj.Text = "Rodzaj";
			this.chRodzaj.Width = 100;
			// 
			// cmdZamknij
			// 
			this.cmdZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdZamknij.Location = new System.Drawing.Point(248, 189);
			this.cmdZamknij.Name = "cmdZamknij";
			this.cmdZamknij.Size = new System.Drawing.Size(75, 23);
			this.cmdZamknij.TabIndex = 1;
			this.cmdZamknij.Text = "&Zamknij";
			this.cmdZamknij.UseVisualStyleBackColor = true;
			// 
			// frmKody
			// 
			this.AcceptButton = this.cmdZamknij;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdZamknij;
			this.ClientSize = new System.Drawing.Size(326, 216);
			this.Controls.Add(this.lvKody);
			this.Controls.Add(this.cmdZamknij);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmKody";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kody kreskowe towaru";
			this.Load += new System.EventHandler(this.FrmKodyLoad);
			this.ResumeLayout(false);
		}
	}
}
