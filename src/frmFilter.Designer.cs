namespace ExpImpCodeBars
{
	partial class frmFilter
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lRodzaj;
		private System.Windows.Forms.Label lSymbol;
		private System.Windows.Forms.Label lNazwa;
		private System.Windows.Forms.Label lGrupa;
		private System.Windows.Forms.Label lCecha;
		internal System.Windows.Forms.ComboBox cmbRodzaj;
		internal System.Windows.Forms.TextBox txtSymbol;
		internal System.Windows.Forms.TextBox txtNazwa;
		internal System.Windows.Forms.ComboBox cmbGrupa;
		internal System.Windows.Forms.ComboBox cmbCecha;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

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
			this.lRodzaj = new System.Windows.Forms.Label();
			this.lSymbol = new System.Windows.Forms.Label();
			this.lNazwa = new System.Windows.Forms.Label();
			this.lGrupa = new System.Windows.Forms.Label();
			this.lCecha = new System.Windows.Forms.Label();
			this.cmbRodzaj = new System.Windows.Forms.ComboBox();
			this.txtSymbol = new System.Windows.Forms.TextBox();
			this.txtNazwa = new System.Windows.Forms.TextBox();
			this.cmbGrupa = new System.Windows.Forms.ComboBox();
			this.cmbCecha = new System.Windows.Forms.ComboBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lRodzaj
			// 
			this.lRodzaj.AutoSize = true;
			this.lRodzaj.Location = new System.Drawing.Point(6, 9);
			this.lRodzaj.Name = "lRodzaj";
			this.lRodzaj.Text = "Rodzaj:";
			// 
			// cmbRodzaj
			// 
			this.cmbRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRodzaj.Location = new System.Drawing.Point(70, 6);
			this.cmbRodzaj.Name = "cmbRodzaj";
			this.cmbRodzaj.Size = new System.Drawing.Size(270, 21);
			this.cmbRodzaj.TabIndex = 0;
			// 
			// lSymbol
			// 
			this.lSymbol.AutoSize = true;
			this.lSymbol.Location = new System.Drawing.Point(6, 36);
			this.lSymbol.Name = "lSymbol";
			this.lSymbol.Text = "Symbol:";
			// 
			// txtSymbol
			// 
			this.txtSymbol.Location = new System.Drawing.Point(70, 33);
			this.txtSymbol.Name = "txtSymbol";
			this.txtSymbol.Size = new System.Drawing.Size(270, 20);
			this.txtSymbol.TabIndex = 1;
			this.txtSymbol.Enter += new System.EventHandler(ControlTools.TextBox_Enter);
			this.txtSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ControlTools.TextBox_KeyPress);
			// 
			// lNazwa
			// 
			this.lNazwa.AutoSize = true;
			this.lNazwa.Location = new System.Drawing.Point(6, 62);
			this.lNazwa.Name = "lNazwa";
			this.lNazwa.Text = "Nazwa:";
			// 
			// txtNazwa
			// 
			this.txtNazwa.Location = new System.Drawing.Point(70, 59);
			this.txtNazwa.Name = "txtNazwa";
			this.txtNazwa.Size = new System.Drawing.Size(270, 20);
			this.txtNazwa.TabIndex = 2;
			this.txtNazwa.Enter += new System.EventHandler(ControlTools.TextBox_Enter);
			this.txtNazwa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ControlTools.TextBox_KeyPress);
			// 
			// lGrupa
			// 
			this.lGrupa.AutoSize = true;
			this.lGrupa.Location = new System.Drawing.Point(6, 88);
			this.lGrupa.Name = "lGrupa";
			this.lGrupa.Text = "Grupa:";
			// 
			// cmbGrupa
			// 
			this.cmbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGrupa.Location = new System.Drawing.Point(70, 85);
			this.cmbGrupa.Name = "cmbGrupa";
			this.cmbGrupa.Size = new System.Drawing.Size(270, 21);
			this.cmbGrupa.TabIndex = 3;
			// 
			// lCecha
			// 
			this.lCecha.AutoSize = true;
			this.lCecha.Location = new System.Drawing.Point(6, 115);
			this.lCecha.Name = "lCecha";
			this.lCecha.Text = "Cecha:";
			// 
			// cmbCecha
			// 
			this.cmbCecha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCecha.Location = new System.Drawing.Point(70, 112);
			this.cmbCecha.Name = "cmbCecha";
			this.cmbCecha.Size = new System.Drawing.Size(270, 21);
			this.cmbCecha.TabIndex = 4;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(184, 145);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 5;
			this.cmdOK.Text = "&OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(265, 145);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "&Anuluj";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// frmFilter
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(346, 174);
			this.Controls.Add(this.lRodzaj);
			this.Controls.Add(this.cmbRodzaj);
			this.Controls.Add(this.lSymbol);
			this.Controls.Add(this.txtSymbol);
			this.Controls.Add(this.lNazwa);
			this.Controls.Add(this.txtNazwa);
			this.Controls.Add(this.lGrupa);
			this.Controls.Add(this.cmbGrupa);
			this.Controls.Add(this.lCecha);
			this.Controls.Add(this.cmbCecha);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFilter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Filtr listy towarów";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
