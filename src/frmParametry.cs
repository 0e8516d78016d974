/*
 * Settings dialog for export or import: the user picks the mode, the export and import file paths,
 * and whether PLU codes are included. The paths are kept for each Windows user under
 * HKEY_CURRENT_USER. The mode and PLU flag are stored as '1'/'0' text in adr_Skrytka and
 * adr_Poczta of the adr__Ewid row whose adr_Symbol is DataInterface.AppId. The Load handler reads
 * both stores into the controls, and the OK handler writes them back, inserting the row on first
 * use. The radio handlers keep only the active mode's path box and browse button enabled.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ExpImpCodeBars
{
	/// <summary>
	/// Description of frmParametry.
	/// </summary>
	public partial class frmParametry : Form
	{
        /// <summary>
        /// The form neither opens nor closes this connection, so it must already be open before
        /// Load runs.
        /// </summary>
        private OleDbConnection m_myConnection;
        /// <summary>
        /// This only controls gbMode, so a user who is not the boss sees the stored mode but cannot
        /// change it. The paths and the PLU box stay editable.
        /// </summary>
        private bool m_bIsBoss;

		public frmParametry(OleDbConnection A_Connection, bool A_bIsBoss)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
            
            m_myConnection = A_Connection;
            m_bIsBoss = A_bIsBoss;
		}

        void FrmParametryLoad(object sender, EventArgs e)
        {
            OleDbCommand myCommand = null;
            OleDbDataReader myReader = null;
            RegistryKey rkKey = null;
            Object oValue = null;

            string strSQLText = string.Empty;
            int IsImport = 0;
	        int iPLU = 0;

            // pobranie parametrów
            rkKey = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry");
            if (rkKey != null)
            {
                oValue = rkKey.GetValue("ExportFile", "");
                txtExportFile.Text = oValue.ToString();

                oValue = rkKey.GetValue("ImportFile", "");
                txtImportFile.Text = oValue.ToString();
                rkKey.Close();
            }

            using (myCommand = new OleDbCommand())
            {
                myCommand.Connection = m_myConnection;
                strSQLText = "SELECT adr_Skrytka, adr_Poczta FROM adr__Ewid";
                // AppId holds no wildcard characters, so LIKE acts as an exact match. The provider
                // binds "?" by position, so the @symbol name is only a label.
                strSQLText += " WHERE (adr_Symbol LIKE ?)";
                myCommand.CommandText = strSQLText;
                myCommand.Parameters.AddWithValue("@symbol", DataInterface.AppId);

                myReader = myCommand.ExecuteReader();
                // Only the first matching row is read. A missing row, or text that is not a
                // number, leaves both flags at 0, which means export mode with PLU off.
                if(myReader.Read())
                {
                    oValue = myReader.GetValue(0);
                    if (!Convert.IsDBNull(oValue))
                    {
                        Int32.TryParse(oValue.ToString(), out IsImport);
                    }
                    oValue = myReader.GetValue(1);
                    if (!Convert.IsDBNull(oValue))
                    {
                        Int32.TryParse(oValue.ToString(), out iPLU);
                    }
                }
                myReader.Close();
            }

            // Checking rbImport raises CheckedChanged on both radios, and those handlers already
            // set the same Enabled states the next two lines set again.
            if (IsImport == 1)
            {
                rbImport.Checked = true;

                txtExportFile.Enabled = cmdExportFile.Enabled = rbExport.Checked;
                txtImportFile.Enabled = cmdImportFile.Enabled = !rbExport.Checked;
            }
            else
            {
                // rbExport starts checked, so this call stops at its guard and the two lines below
                // do the enabling.
                RbImportCheckedChanged(null, null);

                txtExportFile.Enabled = cmdExportFile.Enabled = !rbImport.Checked;
                txtImportFile.Enabled = cmdImportFile.Enabled = rbImport.Checked;
            }

            gbMode.Enabled = m_bIsBoss;
            checkPLU.Checked = (iPLU != 0);
        }

        /// <summary>
        /// zamknięcie okieukna bez wprowadzania zmian
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CmdCancelClick(object sender, EventArgs e)
        {
            // Nothing is saved. cmdCancel also carries DialogResult.Cancel, so the caller gets
            // Cancel back.
            Close();
        }

        void CmdOKClick(object sender, EventArgs e)
        {
            OleDbCommand myCommand = null;
            RegistryKey rkKey = null;
            Object oValue = null;
            string strSQLText = string.Empty;
            int iId = 0;

            // The paths are saved before the database write, so they persist even if the SQL below
            // fails.
            rkKey = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry");
            if (rkKey != null)
            {
                rkKey.SetValue("ExportFile", txtExportFile.Text);
                rkKey.SetValue("ImportFile", txtImportFile.Text);
                rkKey.Close();
            }

                using (myCommand = new OleDbCommand())
                {
                    myCommand.Connection = m_myConnection;


                    // On an empty table MIN gives DBNull, which leaves iId at 0.
                    strSQLText = "SELECT MIN(adr_Id) AS w_Id FROM adr__Ewid";
                    myCommand.CommandText = strSQLText;
                    oValue = myCommand.ExecuteScalar();

                    if (!Convert.IsDBNull(oValue))
                    {
                        Int32.TryParse(oValue.ToString(), out iId);
                    }

                    // Only the assignment is conditional; the decrement always runs. A new row's
                    // id is therefore one below the smallest id and never above -1: a minimum of 5
                    // gives -1, -3 gives -4, and an empty table gives -1.
                    if (iId > 0) iId = 0; iId--;

                    strSQLText = "SELECT COUNT(*) FROM adr__Ewid";
                    strSQLText += " WHERE (adr_Symbol LIKE ?)";
                    myCommand.CommandText = strSQLText;
                    // This parameter stays on the command for the UPDATE or INSERT below. Each of
                    // those has exactly one "?", so the value fills the WHERE clause or the
                    // adr_Symbol column.
                    myCommand.Parameters.AddWithValue("@symbol", DataInterface.AppId);
                    oValue = myCommand.ExecuteScalar();

                    // If the count is positive, every row with this symbol is updated; otherwise a
                    // single new row is inserted.
                    if (!Convert.IsDBNull(oValue) && Convert.ToInt64(oValue) > 0)
                    {
                        strSQLText = string.Format("UPDATE adr__Ewid SET adr_Skrytka = '{0}', adr_Poczta = '{1}'", (rbImport.Checked ? "1" : "0"), (checkPLU.Checked ? "1" : "0"));

                        strSQLText += " WHERE (adr_Symbol LIKE ?)";
                    }
                    else
                    {
                        strSQLText = "INSERT adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Skrytka, adr_Poczta, adr_Symbol)";
                        // The same negative id fills adr_Id, adr_IdObiektu and adr_TypAdresu
                        // through {0}.
                        strSQLText += string.Format(" VALUES({0}, {0}, {0}, '{1}', '{2}', ?)", iId, (rbImport.Checked ? "1" : "0"), (checkPLU.Checked ? "1" : "0"));
                    }

                    myCommand.CommandText = strSQLText;
                    // After this handler returns, cmdOK's DialogResult of OK, set in
                    // InitializeComponent, closes the dialog.
                    myCommand.ExecuteNonQuery();
                }
            }

        void CmdExportFileClick(object sender, EventArgs e)
        {
            mySaveFileDialog.Title = "Wybór pliku do wyeskportowania danych";
            mySaveFileDialog.FileName = txtExportFile.Text;
            mySaveFileDialog.OverwritePrompt = true;

            // The dialog's result is not checked, and FileName is copied back into the box either
            // way.
            mySaveFileDialog.ShowDialog(this);

            txtExportFile.Text = mySaveFileDialog.FileName;
        }

        void CmdImportFileClick(object sender, EventArgs e)
        {
            mySaveFileDialog.Title = "Wybór pliku do zaimportowania danych";
            mySaveFileDialog.FileName = txtImportFile.Text;
            // The import file is also chosen through the SaveFileDialog; turning OverwritePrompt
            // off means picking an existing file raises no overwrite question.
            mySaveFileDialog.OverwritePrompt = false;

            mySaveFileDialog.ShowDialog(this);

            txtImportFile.Text = mySaveFileDialog.FileName;
        }

        /// <summary>
        /// eksport
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RbExportCheckedChanged(object sender, EventArgs e)
        {
            // Switching mode raises CheckedChanged on both radios, and this guard lets only the
            // newly checked one update the controls.
            if (!rbExport.Checked)
                return;

            txtExportFile.Enabled = cmdExportFile.Enabled = rbExport.Checked;
            txtImportFile.Enabled = cmdImportFile.Enabled = !rbExport.Checked;
        }

        /// <summary>
        /// import
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RbImportCheckedChanged(object sender, EventArgs e)
        {
            // This uses the same guard as RbExportCheckedChanged, and both leave the same Enabled
            // state for a given mode.
            if (!rbImport.Checked)
                return;

            txtExportFile.Enabled = cmdExportFile.Enabled = !rbImport.Checked;
            txtImportFile.Enabled = cmdImportFile.Enabled = rbImport.Checked;
        }
    }
}
