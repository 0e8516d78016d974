namespace ExpImpCodeBars
{
	partial class frmParametry
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gbMode;
		private System.Windows.Forms.Label lExport;
		private System.Windows.Forms.Label lImport;
		private System.Windows.Forms.SaveFileDialog mySaveFileDialog;
		private System.Windows.Forms.Button cmdImportFile;
		private System.Windows.Forms.TextBox txtImportFile;
		private System.Windows.Forms.TextBox txtExportFile;
		private System.Windows.Forms.Button cmdExportFile;
		private System.Windows.Forms.RadioButton rbImport;
		private System.Windows.Forms.RadioButton rbExport;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.CheckBox checkPLU;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParametry));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.rbExport = new System.Windows.Forms.RadioButton();
			this.rbImport = new System.Windows.Forms.RadioButton();
			this.gbMode = new System.Windows.Forms.GroupBox();
			this.cmdExportFile = new System.Windows.Forms.Button();
			this.txtExportFile = new System.Windows.Forms.TextBox();
			this.lExport = new System.Windows.Forms.Label();
			this.cmdImportFile = new System.Windows.Forms.Button();
			this.txtImportFile = new System.Windows.Forms.TextBox();
			this.lImport = new System.Windows.Forms.Label();
			this.mySaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.checkPLU = new System.Windows.Forms.CheckBox();
			this.gbMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(290, 170);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "&Anuluj";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.CmdCancelClick);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(209, 170);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 6;
			this.cmdOK.Text = "&OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.CmdOKClick);
			// 
			// rbExport
			// 
			this.rbExport.AutoSize = true;
			this.rbExport.Checked = true;
			this.rbExport.Location = new System.Drawing.Point(59, 19);
			this.rbExport.Name = "rbExport";
			this.rbExport.Size = new System.Drawing.Size(61, 17);
			this.rbExport.TabIndex = 0;
			this.rbExport.TabStop = true;
			this.rbExport.Text = "Eksport";
			this.rbExport.UseVisualStyleBackColor = true;
			this.rbExport.CheckedChanged += new System.EventHandler(this.RbExportCheckedChanged);
			// 
			// rbImport
			// 
			this.rbImport.AutoSize = true;
			this.rbImport.Location = new System.Drawing.Point(167, 19);
			this.rbImport.Name = "rbImport";
			this.rbImport.Size = new System.Drawing.Size(54, 17);
			this.rbImport.TabIndex = 1;
			this.rbImport.Text = "Import";
			this.rbImport.UseVisualStyleBackColor = true;
			this.rbImport.CheckedChanged += new System.EventHandler(this.RbImportCheckedChanged);
			// 
			// gbMode
			// 
			this.gbMode.Controls.Add(this.rbExport);
			this.gbMode.Controls.Add(this.rbImport);
			this.gbMode.Location = new System.Drawing.Point(3, 2);
			this.gbMode.Name = "gbMode";
			this.gbMode.Size = new System.Drawing.Size(273, 45);
			this.gbMode.TabIndex = 0;
			this.gbMode.TabStop = false;
			this.gbMode.Text = "Tryb pracy";
			// 
			// cmdExportFile
			// 
			this.cmdExportFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmdExportFile.Location = new System.Drawing.Point(340, 72);
			this.cmdExportFile.Name = "cmdExportFile";
			this.cmdExportFile.Size = new System.Drawing.Size(25, 20);
			this.cmdExportFile.TabIndex = 2;
			this.cmdExportFile.Text = "...";
			this.cmdExportFile.UseVisualStyleBackColor = true;
			this.cmdExportFile.Click += new System.EventHandler(this.CmdExportFileClick);
			// 
			// txtExportFile
			// 
			this.txtExportFile.Location = new System.Drawing.Point(3, 72);
			this.txtExportFile.Name = "txtExportFile";
			this.txtExportFile.Size = new System.Drawing.Size(337, 20);
			this.txtExportFile.TabIndex = 1;
			// 
			// lExport
			// 
			this.lExport.AutoSize = true;
			this.lExport.Location = new System.Drawing.Point(6, 56);
			this.lExport.Name = "lExport";
			this.lExport.Size = new System.Drawing.Size(200, 13);
			this.lExport.TabIndex = 8;
			this.lExport.Text = "Plik docelowy na wyeksportowane dane:";
			// 
			// cmdImportFile
			// 
			this.cmdImportFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmdImportFile.Location = new System.Drawing.Point(340, 113);
			this.cmdImportFile.Name = "cmdImportFile";
			this.cmdImportFile.Size = new System.Drawing.Size(25, 20);
			this.cmdImportFile.TabIndex = 4;
			this.cmdImportFile.Text = "...";
			this.cmdImportFile.UseVisualStyleBackColor = true;
			this.cmdImportFile.Click += new System.EventHandler(this.CmdImportFileClick);
			// 
			// txtImportFile
			// 
			this.txtImportFile.Location = new System.Drawing.Point(3, 113);
			this.txtImportFile.Name = "txtImportFile";
			this.txtImportFile.Size = new System.Drawing.Size(337, 20);
			this.txtImportFile.TabIndex = 3;
			// 
			// lImport
			// 
			this.lImport.AutoSize = true;
			this.lImport.Location = new System.Drawing.Point(6, 97);
			this.lImport.Name = "lImport";
			this.lImport.Size = new System.Drawing.Size(208, 13);
			this.lImport.TabIndex = 9;
			this.lImport.Text = "Plik źródłowy z danymi do zaimportowania:";
			// 
			// mySaveFileDialog
			// 
			this.mySaveFileDialog.DefaultExt = "xml";
			this.mySaveFileDialog.Filter = "pliki z kodami kreskowymi|*.xml";
			// 
			// checkPLU
			// 
			this.checkPLU.AutoSize = true;
			this.checkPLU.Location = new System.Drawing.Point(3, 149);
			this.checkPLU.Name = "checkPLU";
			this.checkPLU.Size = new System.Drawing.Size(223, 17);
			this.checkPLU.TabIndex = 5;
			this.checkPLU.Text = "Czy eksportować / importować kod PLU?";
			this.checkPLU.UseVisualStyleBackColor = true;
			// 
			// frmParametry
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(369, 199);
			this.Controls.Add(this.checkPLU);
			this.Controls.Add(this.cmdImportFile);
			this.Controls.Add(this.cmdExportFile);
			this.Controls.Add(this.txtImportFile);
			this.Controls.Add(this.lImport);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.txtExportFile);
			this.Controls.Add(this.lExport);
			this.Controls.Add(this.gbMode);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmParametry";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Parametry zestawienia";
			this.Load += new System.EventHandler(this.FrmParametryLoad);
			this.gbMode.ResumeLayout(false);
			this.gbMode.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
