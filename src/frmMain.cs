/*
 * Exports goods' barcodes to an XML file, or imports them from one, over a database reached
 * through OleDb. The constructor derives an OleDb connection string from an ADODB connection. The
 * Load handler opens it, runs a registration check, reads the user's rights and the mode flags,
 * creates the session temp table #SelTowId and fills the grid. In export mode each tick in the
 * grid is mirrored into #SelTowId, and export joins the codes against that table. In import mode
 * the grid starts empty and afterwards lists the goods the import touched. m_bProcessing keeps
 * loading, export and import from overlapping, and the one connection stays open for the whole
 * session because the # tables live only on it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Sirius;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
namespace ExpImpCodeBars {

	public class frmMain : System.Windows.Forms.Form {
		/// <summary>
		/// Kept between filter dialogs so the last criteria reappear; null means no filter, and
		/// DoFilter then applies only its base condition. DoFilter reads this form's controls
		/// directly.
		/// </summary>
		frmFilter myFilter;
		/// <summary>
		/// Built in the constructor, opened in FrmMainLoad, and closed and disposed in
		/// FrmMainFormClosed. Every command, including those on the # temp tables, must run on this
		/// same connection.
		/// </summary>
		OleDbConnection _connection;
		/// <summary>
		/// Lookup views for the group and feature combo boxes of frmFilter, loaded once in
		/// FrmMainLoad and handed over when the filter form is first created.
		/// </summary>
		DataView _dvGrupy;
		DataView _dvCechy;
		bool m_bLoadError = false;
		/// <summary>
		/// Identifier looked up in pd_Uzytkownik to find the user's numeric id, which decides
		/// m_bIsBoss and m_bCanEdit.
		/// </summary>
		string m_strPersonelIdentyfikator = String.Empty;
		/// <summary>
		/// Guard against re-entry: GetData, export and import return at once while it is set, and
		/// each resets it once it finishes.
		/// </summary>
		bool m_bProcessing = false;
		/// <summary>
		/// True only for the user whose uz_Id is 1; passed to frmParametry.
		/// </summary>
		bool m_bIsBoss = false;
		/// <summary>
		/// Set by ReadParameters. In import mode the grid is read-only, ticking is ignored and the
		/// export and refresh commands are hidden.
		/// </summary>
		bool m_bImport = false;
		/// <summary>
		/// When set, export adds PLU numbers as rows with Podstawowy = 2, and import writes such
		/// rows back into tw_PLU.
		/// </summary>
		bool m_PLU = false;
		/// <summary>
		/// Set only when the user holds right 1315; MnImportClick refuses to run without it.
		/// </summary>
		bool m_bCanEdit = false;
		/// <summary>
		/// Row index last reported by CurrentCellChanged, used as one end of a Shift range in
		/// MyResultGridMouseClick.
		/// </summary>
		int m_nRowNumber = 0;
		/// <summary>
		/// Default window size, used when the registry holds no saved Width or Height.
		/// </summary>
		private const int m_StartWidth = 550;
		private const int m_StartHeight = 360;
		/// <summary>
		/// Width of the first grid column, which holds either the tick box or the arrow marker.
		/// </summary>
		private const int m_MinColumnWidth = 20;

		
#region Zmienne
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem cmnKody;
		private System.Windows.Forms.ContextMenuStrip myContextMenu;
		private System.Windows.Forms.ToolStripMenuItem mnKodyKreskowe;
		private System.Windows.Forms.ToolStripMenuItem mnPozycja;
		private System.Windows.Forms.ToolStripSeparator mnSepRefresh;
		private System.Windows.Forms.ToolStripButton tcmdImport;
		private System.Windows.Forms.ToolStripButton tcmdEksport;
		private System.Windows.Forms.ToolStripMenuItem mnImport;
		private System.Windows.Forms.ToolStripMenuItem mnEksport;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem mnRodzaj;
		private System.Windows.Forms.ToolStripMenuItem mnParametry;
		private System.Windows.Forms.ToolStripMenuItem mnGrupa;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnSymbol;
		private System.Windows.Forms.ToolStripMenuItem mnModul;
		private System.Windows.Forms.Panel panelWait;
		private System.Windows.Forms.ToolStripMenuItem mnNazwa;
		private System.Windows.Forms.ToolStripMenuItem mnOdznaczWszystkie;
		private System.Windows.Forms.ToolStripMenuItem mnZaznaczWszystkie;
		private System.Windows.Forms.ToolStripMenuItem mnEdycja;
		private System.Windows.Forms.ToolStripButton tbDeleteFilter;
		private System.Windows.Forms.ToolStripButton tbFilter;
		private System.Windows.Forms.ToolStripMenuItem mnDeleteFilter;
		private ProgressBar myProgressBar;
		private System.Windows.Forms.ToolStripMenuItem mnFilter;
		private DataGridTableStyle dataGridTableStyle1;
		Sirius.GridView myResultGrid;
		private System.Windows.Forms.Label lWait;
		private System.Windows.Forms.ToolStripMenuItem mnWidok;
		private System.Windows.Forms.ToolStripMenuItem mnZakoncz;
		private System.Windows.Forms.ToolStripMenuItem mnUporzadkuj;
		private System.Windows.Forms.ToolStripMenuItem mnRosnaco;
		private System.Windows.Forms.ToolStripMenuItem mnMalejaco;
		private System.Windows.Forms.ToolStripMenuItem mnOdswiez;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStrip myToolStrip;
		private System.Windows.Forms.MenuStrip myMainMenu;
		private System.Windows.Forms.ToolStripMenuItem mnPLU;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle3;

#endregion

		#region Obsługa programu
		/// <summary>
		/// Only the connection string of the ADODB connection is reused, and nothing is opened
		/// here. A trailing semicolon is added when missing so the two extra keywords parse as
		/// separate pairs: "Provider=P;Data Source=S" becomes "Provider=P;Data Source=S;Connection
		/// Timeout=0;Current Language=Polish;".
		/// </summary>
		public frmMain(ADODB.Connection A_Connection, string A_PersonelIdentyfikator) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			string ConnectionStr = A_Connection.ConnectionString;
			m_strPersonelIdentyfikator = A_PersonelIdentyfikator;
			// Sprawdzenie końca jednego stringa oraz dodanie paru parametrów
			if (!ConnectionStr[ConnectionStr.Length - 1].Equals(';')) {
				ConnectionStr += ";";
			}
			ConnectionStr += "Connection Timeout=0;";
			ConnectionStr += "Current Language=Polish;";
			_connection = new OleDbConnection(ConnectionStr);
		}

		/// <summary>
		/// The order of steps matters. The connection must be open before the checks, and #SelTowId
		/// must exist before GetData, which empties it. ReadParameters must run before ChangeGUI
		/// and FormatGrid, since both read m_bImport. Any exception on this path shows a message
		/// and closes the form.
		/// </summary>
		void FrmMainLoad(object sender, System.EventArgs e) {
			//Data.02-20-2015
			DateTime _dataGranicy = new DateTime(2015, 02, 20);
			// Hex digests checked against the hashed tax number read below; a number whose digest
			// is listed skips the cutoff check.
			string[] _listaIDiagnostyka = new[] {"e11170b8cbd2d74102651cb967fa28e5", "88d1526e485684c6043d3370a6596a84", "be2ca92ce51ea0690d458c335ed203bd", "2933e3b3f653758bd85df9f42c72869f", "4bc2f7097e6d2c55676c1eb962202753", "63fd4cf192d2bf42d7a34e47be82315a", "4d0095ea79a2d44e8e1192e80ef347bb", "f91bc7ca8afbfeb549a2cf738140e199", "56ceb1defdf336e1c1e96a88c5709a06", "a74e80694ef30ea1f1b2066b029a50a8", "4f82e1d977d640fcb95e241fd0557432", "5fa41bac76dbaf0837a542482da6756e", "a3acbdc7d3143a1696f7555d99f67dfd", "efb355584f50ea9e83e47ae31a8c8319", "80798c0f1930a2ce19b3063002f7e332", "6cdc8feb386ff186d380dd10002bba91", "85d1cc8e9f78a75a4b2319aea8a66f49", "560e9195506e3b1a7e13bdc1f2bc7c51", "8b46ddbc0bc005c927648ab1bd8fe568", "cca3d27855eb45e5f6187bc2bbf0126c", "7358bf1c99f8daee0a5bd92f04af8132", "3bc43c0b50a3d5dce541a4e4c85bf57b", "8861aabcff9e6193002a601093c469f6", "13d04c8aa7f58181085692dba82a729f", "ce860623ac61b4af4f693be1546027c4", "b646a66b912754a3bfc2104e59a396e8", "236da62748d5760a720ce337c8115f9d", "68e13aa7ead6319fdf597b0e7108e9bb", "08aa6888149b101a0edc2ce94de7d94f", "96f5ada49049ebbddbd350066ace87d8", "63e0e900ff18186eaa9e9523d4193f6e", "11577e763bc4dcc925633ab73ab848b5", "92830cbadabfa9a335b159aae4373460", "7a18d077e00c88846824a357de32e26c", "a1af58daf35884a77a5d5571be102371", "7ae69dc4b780ec31ba32c2c80436619f" };
			// Closes at once when construction left no usable connection.
			if (m_bLoadError || _connection == null) {
				this.Close();
				return;
			}
			try {
				_connection.Open();

				//» Poprawność danych
				using(OleDbCommand _command = _connection.CreateCommand()) {
					string _rawNIP = string.Empty;
					// Tax number taken from the address record of type 8 belonging to object 1;
					// when it is absent or NULL, the empty initial value is hashed instead.
					_command.CommandText = "SELECT adr_NIP FROM adr__Ewid WHERE (adr_TypAdresu = 8) AND (adr_IdObiektu = 1)";
					object _result = _command.ExecuteScalar();
					if (_result != null && !Convert.IsDBNull(_result)) _rawNIP = _result.ToString();
					// The raw value goes through the RawNIP and MD5 extension methods, and the
					// result is compared as a string with the entries of the list.
					var _hashedNIP = (_rawNIP.RawNIP()).MD5();
					DateTime _dataOstatnia = DateTime.Today;
					// Newest issue date across documents and finance records. Each inner MAX falls
					// back to GETDATE() when its table has no rows, so a single empty table makes
					// the result at least the server's current time.
					_command.CommandText = "SELECT MAX(DataWyst) FROM (";
					_command.CommandText += " SELECT ISNULL(MAX(dok_DataWyst), GETDATE()) AS DataWyst FROM dok__Dokument";
					_command.CommandText += " UNION";
					_command.CommandText += " SELECT ISNULL(MAX(nzf_Data), GETDATE()) AS DataWyst FROM nz__Finanse) AS D";
					_result = _command.ExecuteScalar();
					if (_result != null && !Convert.IsDBNull(_result)) _dataOstatnia = (DateTime)_result;
					if (!_listaIDiagnostyka.Where(x => x == _hashedNIP).Any()) {
						// For an unlisted number, the form closes once either the current date or
						// the newest document date is past _dataGranicy. Before that point it runs
						// unrestricted.
						if (DateTime.Today > _dataGranicy || _dataOstatnia > _dataGranicy) {
							MessageBox.Show(this,
									String.Format("Zestawienie nie jest przeznaczone do pracy z podmiotem o numerze NIP {0}.", _rawNIP),
									"Niepoprawny numer NIP",
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
							this.Close();
							return;
						}
					}
				}

				// Sprawdź uprawnienia - kartoteka towarów oraz uprawnienia do modyfikowania
				using(OleDbCommand cmd = _connection.CreateCommand()) {
					// OleDb binds parameters by position, so the single ? receives the value below
					// whatever name it is given. A null identifier is replaced by an empty string.
					cmd.CommandText = "SELECT uz_Id FROM pd_Uzytkownik WHERE (uz_Identyfikator = ?)";
					cmd.Parameters.AddWithValue("@Identyfikator", m_strPersonelIdentyfikator ?? String.Empty);
					object o_temp;
					Int32 i_IDPersonelu = 0;
					// The parameters are cleared next because the following query on this command
					// embeds the id as text and takes none.
					o_temp = cmd.ExecuteScalar();
					cmd.Parameters.Clear();
					if (o_temp != null && !Convert.IsDBNull(o_temp)) {
						Int32.TryParse(o_temp.ToString(), out i_IDPersonelu);
						m_bIsBoss = (i_IDPersonelu == 1);
					}

					// When the user is not found, i_IDPersonelu stays 0 and that value is queried.
					cmd.CommandText = String.Format("SELECT uzup_Id FROM pd_UzytkUpraw WHERE (uzup_UzytkId = {0}) AND (uzup_UprawId = 1315)", i_IDPersonelu); //Prawo - Kody kreskowe - wklejanie 1315
					o_temp = cmd.ExecuteScalar();
					if (o_temp != null && !Convert.IsDBNull(o_temp)) {
						// Reset before parsing so that a failed parse leaves 0, and m_bCanEdit
						// then stays false.
						i_IDPersonelu = 0;
						Int32.TryParse(o_temp.ToString(), out i_IDPersonelu);
						m_bCanEdit = (i_IDPersonelu > 0);
					}
					
					//Utworzenie tymczasowej tabeli
					cmd.CommandText = "IF object_id('tempdb..#SelTowId') IS NOT NULL DROP TABLE #SelTowId";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "CREATE TABLE #SelTowId(w_Id INT)";
					cmd.ExecuteNonQuery();
				}

				// Odczytanie parametrów z rejestru - zależnie od tego wybierane jest Importowanie lub Eksportowanie
				ReadParameters();
				ChangeGUI();

				// An empty view with the final column set is bound first, so that FormatGrid can
				// resolve column indexes and SortList finds TableStyles[0] before the real data
				// arrives.
				myResultGrid.DataSource = GetTableStructure(); 
				FormatGrid(myResultGrid);
				this.ActiveControl = myResultGrid;
				myResultGrid.Focus();
				// From here on, sorting done in the grid keeps the "Uporządkuj wg" and
				// ascending/descending menu checks in step.
				myResultGrid.SortChanged += new System.EventHandler(this.SortChanged);
				// Starts sorted by the first item, "&1 Rodzaj"; SortList strips the "&1 " prefix
				// to find the matching column.
				SortList(mnUporzadkuj.DropDownItems[0], null);

				//Przygotuj wartości rozwijalne na filtr
				/*** Grupy ***/
				string sqlCommand = "SELECT grt_Id, grt_Nazwa FROM sl_GrupaTw ORDER BY grt_Nazwa";
				// Loaded once; frmFilter receives these same views when it is first created.
				_dvGrupy = DataInterface.GetDataView(_connection, sqlCommand);

				/*** Cechy ***/
				sqlCommand = "SELECT ctw_Id, ctw_Nazwa FROM sl_CechaTw ORDER BY ctw_Nazwa";
				_dvCechy = DataInterface.GetDataView(_connection, sqlCommand);


				//Załadowanie danych
				GetData();
				DoFilter();

				// Okreslenie pozycji i rozmiaru okna zestawienia
				string AppPrefsPath = DataInterface.AppRegistryPath + "\\Towary";
				// The same registry key also holds column widths and the row height written by
				// FormatGrid and WriteToRegistry.
				RegistryKey AppPrefsKey = Registry.CurrentUser.OpenSubKey(AppPrefsPath);
				if (AppPrefsKey == null)
					AppPrefsKey = Registry.CurrentUser.CreateSubKey(AppPrefsPath);
				if (AppPrefsKey != null) {
					// State is stored as the int of FormWindowState, so a value equal to Maximized
					// reopens the window maximized and the saved bounds are not read.
					if ((int)AppPrefsKey.GetValue("State", (int)FormWindowState.Normal) == (int)FormWindowState.Maximized) {
						WindowState = FormWindowState.Maximized;
					}
					else {
						int iTemp = m_StartWidth;
						Int32.TryParse(AppPrefsKey.GetValue("Width", iTemp).ToString(), out iTemp);
						this.Width = iTemp;
						iTemp = m_StartHeight;
						Int32.TryParse(AppPrefsKey.GetValue("Height", iTemp).ToString(), out iTemp);
						this.Height = iTemp;
						// The default position centres the window on the primary screen. On a
						// 1920×1080 screen with the default 550×360 size, X = (1920−550)/2 = 685
						// and Y = (1080−360)/2 = 360.
						iTemp = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
						Int32.TryParse(AppPrefsKey.GetValue("X", iTemp).ToString(), out iTemp);
						this.Left = iTemp;
						iTemp = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
						Int32.TryParse(AppPrefsKey.GetValue("Y", iTemp).ToString(), out iTemp);
						this.Top = iTemp;
					}
					// Re-centres the wait panel for the size just restored.
					FrmMainResizeEnd(null, null);
				}

			}
			catch(Exception ex) {
				MessageBox.Show(this, "Wystąpił błąd.\n" + ex.Message, "Błąd krytyczny", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}
		}

		/// <summary>
		/// Runs even when Load closed the form early. The temp table is dropped only on an open
		/// connection, and window preferences are saved after the database is released.
		/// </summary>
		void FrmMainFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
			if (_connection != null) {
				if (_connection.State == ConnectionState.Open) {
					using(OleDbCommand cmd = _connection.CreateCommand()) {
						cmd.CommandText = "IF object_id('tempdb..#SelTowId') IS NOT NULL DROP TABLE #SelTowId";
						cmd.ExecuteNonQuery();
					}
				}
				if (_connection.State == ConnectionState.Open) _connection.Close();
				_connection.Dispose();
			}
			WriteToRegistry();
		}

		/// <summary>
		/// Centres the wait panel over the grid. With the grid at 542×277 and top 49, and the panel
		/// at 167×52: Top = 49 + (277−52)/2 = 161 and Left = 0 + (542−167)/2 = 187 (integer
		/// division).
		/// </summary>
		void FrmMainResizeEnd(object sender, System.EventArgs e) {
			panelWait.Top = myResultGrid.Top + ((myResultGrid.Height - panelWait.Height) / 2);
			panelWait.Left = myResultGrid.Left + ((myResultGrid.Width - panelWait.Width) / 2);
		}
		#endregion

		#region Obsługa formatki

		/// <summary>
		/// A right click on a cell first moves the current row there, so the context menu acts on
		/// the clicked good. A left click toggles the tick in export mode only.
		/// </summary>
		void MyResultGridMouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				if (myResultGrid.HitTest(e.X, e.Y).Type == DataGrid.HitTestType.Cell) {
					myResultGrid.CurrentRowIndex = myResultGrid.HitTest(e.X, e.Y).Row;
					myContextMenu.Show(myResultGrid, e.X, e.Y);
				}
			}
			else {
				if (m_bImport) return;
				CheckUnCheckRow(true, e.X, e.Y);
				if (Control.ModifierKeys == Keys.ShiftKey) {
					for (int i = m_nRowNumber; i < myResultGrid.CurrentRowIndex; i++) {
						myResultGrid.dataView[i]["w_IsSelect"] = 1; 
					}
					for (int i = myResultGrid.CurrentRowIndex; i < m_nRowNumber; i++) {
						myResultGrid.dataView[i]["w_IsSelect"] = 1; 
					}
				}
			}
		}

		/// <summary>
		/// The space bar toggles the tick of the current row; in import mode nothing can be ticked.
		/// </summary>
		void MyResultGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (m_bImport) return;
			if (e.KeyCode == Keys.Space) CheckUnCheckRow(false, 0, 0);
		}

		void MyResultGridCurrentCellChanged(object sender, System.EventArgs e) {
			m_nRowNumber = myResultGrid.CurrentRowIndex;
		}

		/// <summary>
		/// A left double-click on a cell opens the barcode editor, the same as F3 or the context
		/// menu.
		/// </summary>
		void MyResultGridMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button != MouseButtons.Left) return;
			if (myResultGrid.HitTest(e.X, e.Y).Type == DataGrid.HitTestType.Cell) MnKodyKreskoweClick(null, null);
		}

		/// <summary>
		/// The sort column is read before reloading because GetData resets it to column 1.
		/// SortedColumn counts the tick column as 0, so subtracting 1 gives the menu item:
		/// SortedColumn 3 maps to DropDownItems[2], "&amp;3 Nazwa", which SortList then re-applies.
		/// </summary>
		void MnOdswiezClick(object sender, System.EventArgs e) {
			int oldSC = myResultGrid.SortedColumn - 1;
			if (m_bProcessing) return;
			if (m_bImport) return;
			GetData();
			DoFilter();
			SortList(mnUporzadkuj.DropDownItems[oldSC], null);
		}

		/// <summary>
		/// Acts only while a filter is on. The filter form is closed and dropped so the next filter
		/// starts empty. After the base filter is re-applied, all ticks and #SelTowId are cleared.
		/// </summary>
		void MnDeleteFilterClick(object sender, System.EventArgs e) {
			if (!mnDeleteFilter.Checked) {
				mnFilter.Checked = false;
				mnDeleteFilter.Checked = true;
				tbFilter.Checked = false;
				tbDeleteFilter.Checked = true;
				if (myFilter != null) {
					myFilter.Close();
					myFilter = null;
				}
				DoFilter();
				MnOdznaczWszystkieClick(null, null);
			}
		}

		/// <summary>
		/// The filter form is reused, so earlier criteria stay. OK applies them and clears all
		/// ticks; any other result falls through to removing the filter.
		/// </summary>
		void MnFilterClick(object sender, System.EventArgs e) {
			mnFilter.Checked = true;
			mnDeleteFilter.Checked = false;
			tbFilter.Checked = true;
			tbDeleteFilter.Checked = false;
			if (myFilter == null)
				myFilter = new frmFilter(_dvGrupy, _dvCechy);
			myFilter.ShowDialog(this);
			if (myFilter.DialogResult == DialogResult.OK) {
				DoFilter();
				MnOdznaczWszystkieClick(null, null);
			}
			else
				MnDeleteFilterClick(null, null);
		}

		/// <summary>
		/// First zeroes every table row, including rows hidden by the filter, and empties
		/// #SelTowId. It then ticks and inserts only the rows visible through RowFilter, one INSERT
		/// each. With 100 goods and a filter showing 10, #SelTowId ends with those 10 ids.
		/// </summary>
		void MnZaznaczWszystkieClick(object sender, System.EventArgs e) {
			for (int i = 0; i < myResultGrid.dataView.Table.Rows.Count; i++) {
				myResultGrid.dataView.Table.Rows[i]["w_IsSelect"] = 0;
			}
			using(OleDbCommand cmd = _connection.CreateCommand()) {
				cmd.CommandText = "DELETE FROM #SelTowId";
				cmd.ExecuteNonQuery();
				for (int i = 0; i < myResultGrid.dataView.Count; i++) {
					myResultGrid.dataView[i]["w_IsSelect"] = 1;
					Int32 _id = 0;
					if (Int32.TryParse(myResultGrid.dataView[i]["w_Id"].ToString(), out _id)) {
						cmd.CommandText = String.Format("INSERT INTO #SelTowId (w_Id) VALUES ({0})", _id);
						cmd.ExecuteNonQuery();
					}
				}
			}
			myResultGrid.Invalidate();
		}

		/// <summary>
		/// Clears ticks in every table row and empties #SelTowId, so export afterwards finds
		/// nothing to write.
		/// </summary>
		void MnOdznaczWszystkieClick(object sender, System.EventArgs e) {
			for (int i = 0; i < myResultGrid.dataView.Table.Rows.Count; i++) {
				myResultGrid.dataView.Table.Rows[i]["w_IsSelect"] = 0;
			}
			using(OleDbCommand cmd = _connection.CreateCommand()) {
				cmd.CommandText = "DELETE FROM #SelTowId";
				cmd.ExecuteNonQuery();
			}
			myResultGrid.Invalidate();
		}

		void MnZakonczClick(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// The mode before the dialog is remembered, because the grid is rebuilt only when
		/// frmParametry changed it. GetData loads data for the new mode and MnDeleteFilterClick
		/// then resets any active filter.
		/// </summary>
		void MnParametryClick(object sender, System.EventArgs e) {
			bool _wasImport = m_bImport;
			using(frmParametry _frmParametry = new frmParametry(_connection, m_bIsBoss)) {
				if (_frmParametry.ShowDialog(this) == DialogResult.OK) {
					ReadParameters();
					if(_wasImport != m_bImport) {
						ChangeGUI();
						GetData();
						MnDeleteFilterClick(null, null);
					}	
				}
			}
		}

		/// <summary>
		/// Edits the good in the current row of the filtered, sorted view. An empty view or a
		/// non-integer id does nothing.
		/// </summary>
		void MnKodyKreskoweClick(object sender, System.EventArgs e) {
			if (myResultGrid.dataView.Count < 1) return;
			Int32 _idTow;
			if (!Int32.TryParse(myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_Id"].ToString(), out _idTow)) return;
			using(frmKody _frmKody = new frmKody(_connection, _idTow)) {
				_frmKody.ShowDialog(this);
			}
		}

		/// <summary>
		/// Needs an ExportFile path in the Parametry key and at least one ticked good; with none
		/// ticked it returns quietly. Rows of the ticked goods are written as XML with schema. On
		/// failure the finally block still restores the UI after the catch returns, and the success
		/// message shows only when nothing failed.
		/// </summary>
		void MnEksportClick(object sender, System.EventArgs e) {
			if (m_bProcessing) return;
			var _cursor = this.Cursor;
			string _plik = String.Empty;
			int _count = 0;
			// CreateSubKey opens the key or creates it when missing.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry");
			if (key != null) _plik = key.GetValue("ExportFile", "").ToString();
			if (String.IsNullOrEmpty(_plik)) {
				MessageBox.Show(this, "Nie ustawiono w parametrach zestawienia pliku do eksportu.", "Brak parametru", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			m_bProcessing = true;
			panelWait.Visible = true;
			this.Refresh();
			using(OleDbCommand cmd = _connection.CreateCommand()) {
				cmd.CommandText = "SELECT COUNT(*) FROM #SelTowId";
				object o_temp = cmd.ExecuteScalar();
				if (o_temp != null && !Convert.IsDBNull(o_temp)) Int32.TryParse(o_temp.ToString(), out _count);
			}
			//Sprawdzenie czy są zaznaczone jakieś towary
			if (_count == 0) {
				m_bProcessing = false;
				panelWait.Visible = false;
				this.Cursor = _cursor;
				this.Refresh();
				return;
			}
			// Pobranie danych
			string sqlCommand = "SELECT w_Symbol AS Symbol, w_Kod AS KodKreskowy, w_Typ AS Podstawowy FROM ";
			sqlCommand += " (SELECT tw_Id AS w_Id, tw_Symbol AS w_Symbol, tw_PodstKodKresk AS w_Kod, 1 AS w_Typ FROM tw__Towar";
			// A NULL or empty base code produces no row.
			sqlCommand += " WHERE ISNULL(tw_PodstKodKresk, '') <> ''";
			sqlCommand += " UNION";
			sqlCommand += " SELECT tw_Id AS w_Id, tw_Symbol AS w_Symbol, kk_Kod AS w_Kod, 0 AS w_Typ FROM tw__Towar";
			sqlCommand += " INNER JOIN tw_KodKreskowy ON tw__Towar.tw_Id = tw_KodKreskowy.kk_IdTowar";
			if (m_PLU) {
				sqlCommand += " UNION";
				// PLU is cast to text so it fits the same column as the barcodes in the UNION.
				sqlCommand += " SELECT tw_Id AS w_Id, tw_Symbol AS w_Symbol, CAST(tw_PLU AS NVARCHAR(20)) AS w_Kod, 2 AS w_Typ FROM tw__Towar";
				sqlCommand += " WHERE tw_PLU IS NOT NULL";
			}
			sqlCommand += ") AS w_Kody";
			// Restricts the output to ticked goods; this works only because the query runs on
			// _connection, where #SelTowId exists.
			sqlCommand += " INNER JOIN #SelTowId ON w_Kody.w_Id = #SelTowId.w_Id";
			try {
				DataView dataView = DataInterface.GetDataView(_connection, sqlCommand);
				Application.DoEvents();
				// wypisanie danych ...
				dataView.ToTable().WriteXml(_plik, System.Data.XmlWriteMode.WriteSchema);
			}
			catch(Exception ex) {
				MessageBox.Show(this, "Podczas eksportu kodów kreskowych wystąpił błąd." + Environment.NewLine + ex.Message, "Błąd eksportu", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally {
				m_bProcessing = false;
				panelWait.Visible = false;
				this.Cursor = _cursor;
				this.Refresh();
			}
			MessageBox.Show(this, "Eksport do pliku <" + _plik + "> został zakończony pomyślnie.", "Koniec eksportu danych", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Needs edit rights, an ImportFile path and an existing file. The whole import runs in one
		/// transaction. Phase one loads the XML into #TowFromXML, and any failure there drops it,
		/// rolls back and restores the UI. Phase two matches symbols, replaces codes, commits and
		/// shows the goods that were touched.
		/// </summary>
		void MnImportClick(object sender, System.EventArgs e) {
			if (!m_bCanEdit) {
				MessageBox.Show(this, "Aby dokonać importu kodów kreskowych użytkownik\nmusi posiadać prawo do modyfikacji towarów.", "Brak uprawnień", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (m_bProcessing) return;
			var _cursor = this.Cursor;
			string _plik = String.Empty;
			int _nextKodId = 0;
			RegistryKey key = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry");
			if (key != null) _plik = key.GetValue("ImportFile", "").ToString();
			if (String.IsNullOrEmpty(_plik)) {
				MessageBox.Show(this, "Nie ustawiono w parametrach zestawienia pliku do importu.", "Brak parametru", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (!File.Exists(_plik)) {
				MessageBox.Show(this, "Brak pliku do importu.", "Brak pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}		
			this.Cursor = Cursors.WaitCursor;
			m_bProcessing = true;
			panelWait.Visible = true;
			this.Refresh();
			OleDbTransaction _trn = _connection.BeginTransaction();
			DataView _dataView = null;
			using(OleDbCommand cmd = _connection.CreateCommand()) {
				// With a pending transaction, OleDb commands on the connection must be given it
				// explicitly.
				cmd.Transaction = _trn;
				try {
					//Utworzenie tablicy
					cmd.CommandText = "IF object_id('tempdb..#TowFromXML') IS NOT NULL DROP TABLE #TowFromXML";
					cmd.ExecuteNonQuery();
					// COLLATE database_default makes the later join on tw_Symbol compare in the
					// database's collation rather than that of tempdb. Id starts at 0 and is
					// filled in by symbol.
					cmd.CommandText = "CREATE TABLE #TowFromXML(Symbol NVARCHAR(20) COLLATE database_default, KodKreskowy NVARCHAR(20) COLLATE database_default, Podstawowy INT, Id INT)";
					cmd.ExecuteNonQuery();
					
					//Odczyt z pliku
					using(DataSet _xmlData = new DataSet()) {
						XmlReaderSettings _settings = new XmlReaderSettings();
						// The reader rejects DTDs and resolves no external resources while the
						// file is read.
						_settings.DtdProcessing = DtdProcessing.Prohibit;
						_settings.XmlResolver = null;
						using(XmlReader _reader = XmlReader.Create(_plik, _settings)) {
							_xmlData.ReadXml(_reader);
						}
						myProgressBar.Minimum = 0;
						// Sized to the first table's row count, and each row sets i + 1, so 250
						// rows end with Value 250 = Maximum.
						myProgressBar.Maximum = _xmlData.Tables[0].Rows.Count;
						myProgressBar.Value = myProgressBar.Minimum;
						myProgressBar.Visible = true;
						for (int i = 0; i < _xmlData.Tables[0].Rows.Count; i++) {
							myProgressBar.Value = i + 1;
							cmd.Parameters.Clear();
							cmd.CommandType = CommandType.Text;
							cmd.CommandText = "INSERT INTO #TowFromXML (Symbol, KodKreskowy, Podstawowy, Id) VALUES (@Symbol, @KodKreskowy, @Podstawowy, 0)";
							// Columns are read by name, as export writes them. A missing column or
							// a non-numeric Podstawowy throws here and lands in the catch below.
							cmd.Parameters.AddWithValue("@Symbol", _xmlData.Tables[0].Rows[i]["Symbol"].ToString()); 
							cmd.Parameters.AddWithValue("@KodKreskowy", _xmlData.Tables[0].Rows[i]["KodKreskowy"].ToString()); 
							cmd.Parameters.AddWithValue("@Podstawowy", Convert.ToInt32(_xmlData.Tables[0].Rows[i]["Podstawowy"])); 
							cmd.ConvertNamedParametersToPositionalParameters(); 
							cmd.ExecuteNonQuery();
						}
					}
					myProgressBar.Visible = false;
				}
				catch(Exception ex) {
					// Runs inside the transaction before rollback, so the temp table is gone
					// either way.
					cmd.CommandText = "IF object_id('tempdb..#TowFromXML') IS NOT NULL DROP TABLE #TowFromXML";
					cmd.ExecuteNonQuery();
					_trn.Rollback();
					_trn.Dispose();
					MessageBox.Show(this, "Niepoprawny plik z kodami kreskowymi." + Environment.NewLine + _plik + Environment.NewLine + ex.Message, "Niepoprawny plik", MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_bProcessing = false;
					panelWait.Visible = false;
					myProgressBar.Visible = false;
					this.Cursor = _cursor;
					this.Refresh();
					return;
				}
				
				try {
					//Uzupełnienie ID towarów na podstawie symbolu
					cmd.CommandText = "UPDATE #TowFromXML SET #TowFromXML.Id = tw__Towar.tw_Id FROM #TowFromXML INNER JOIN tw__Towar ON #TowFromXML.Symbol = tw__Towar.tw_Symbol";
					cmd.CommandText += " WHERE (tw__Towar.tw_Zablokowany = 0) AND (tw__Towar.tw_Usuniety = 0)";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "DELETE FROM #TowFromXML WHERE Id < 1";
					cmd.ExecuteNonQuery();
					//Usuwanie starych kodów kreskowych
					cmd.CommandText = "DELETE FROM tw_KodKreskowy WHERE kk_IdTowar IN(SELECT DISTINCT Id FROM #TowFromXML)";
					cmd.ExecuteNonQuery();
					//Aktualizacja kodu podstawowego towaru
					cmd.CommandText = "UPDATE tw__Towar SET tw__Towar.tw_PodstKodKresk = ''";
					cmd.CommandText += " FROM tw__Towar INNER JOIN #TowFromXML ON tw__Towar.tw_Id = #TowFromXML.Id";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "UPDATE tw__Towar SET tw__Towar.tw_PodstKodKresk = #TowFromXML.KodKreskowy";
					cmd.CommandText += " FROM tw__Towar INNER JOIN #TowFromXML ON tw__Towar.tw_Id = #TowFromXML.Id AND #TowFromXML.Podstawowy = 1";
					cmd.ExecuteNonQuery();
					if (m_PLU) {
						//Aktualizacja kodu PLU towaru
						cmd.CommandText = "UPDATE tw__Towar SET tw__Towar.tw_PLU = NULL";
						cmd.CommandText += " FROM tw__Towar INNER JOIN #TowFromXML ON tw__Towar.tw_Id = #TowFromXML.Id";
						cmd.ExecuteNonQuery();
						cmd.CommandText = "UPDATE tw__Towar SET tw__Towar.tw_PLU = CAST(#TowFromXML.KodKreskowy AS INT)";
						cmd.CommandText += " FROM tw__Towar INNER JOIN #TowFromXML ON tw__Towar.tw_Id = #TowFromXML.Id AND #TowFromXML.Podstawowy = 2";
						cmd.ExecuteNonQuery();
					}
					//ID kodu kreskowego
					cmd.CommandText = "SELECT MAX(kk_Id) FROM tw_KodKreskowy";
					object o_temp = cmd.ExecuteScalar();
					if (o_temp != null && !Convert.IsDBNull(o_temp)) Int32.TryParse(o_temp.ToString(), out _nextKodId);
					++_nextKodId;
					//Dodanie kodu kreskowego
					cmd.CommandText = "INSERT INTO tw_KodKreskowy (kk_Id, kk_IdTowar, kk_Kod)";
					cmd.CommandText += "SELECT (ROW_NUMBER() OVER (ORDER BY #TowFromXML.Id ASC)) + " + _nextKodId.ToString() + ", #TowFromXML.Id, #TowFromXML.KodKreskowy FROM #TowFromXML WHERE (#TowFromXML.Podstawowy = 0) ORDER BY #TowFromXML.Id ASC";
					cmd.ExecuteNonQuery();
					//Uzupełnienie nextid
					cmd.CommandText = "UPDATE ins_ident SET ido_wartosc = (SELECT ISNULL(MAX(kk_Id), 1) FROM tw_KodKreskowy)";
					cmd.CommandText += " WHERE ido_nazwa = 'tw_KodKreskowy'";
					cmd.ExecuteNonQuery();
					//Zatwierdzenie zmian.
					_trn.Commit();
					_trn.Dispose();
					_trn = null;
					//Nowe dane
					string sqlCommand = "SELECT 0 AS w_IsSelect, (CASE tw_Rodzaj WHEN 1 THEN 'T' WHEN 2 THEN 'U' WHEN 4 THEN 'O' WHEN 8 THEN 'K' END) AS w_Rodzaj,";
					sqlCommand += " tw_Symbol AS w_Symbol, tw_Nazwa AS w_Nazwa, grt_Nazwa AS w_Grupa, tw_Id AS w_Id, ISNULL(tw_IdGrupa, 0) AS w_IdGrupy,";
					sqlCommand += " ISNULL(w_IdCechyXML, '') AS w_IdCechy, tw_PodstKodKresk AS w_PodstKodKresk FROM tw__Towar LEFT JOIN sl_GrupaTw ON tw__Towar.tw_IdGrupa=sl_GrupaTw.grt_Id";
					sqlCommand += " LEFT JOIN (SELECT p1.cht_IdTowar, (SELECT '{' + CAST(cht_IdCecha AS NVARCHAR(20)) + '} '";
					sqlCommand += " FROM tw_CechaTw p2 WHERE p2.cht_IdTowar = p1.cht_IdTowar FOR XML PATH('')) AS w_IdCechyXML FROM tw_CechaTw p1 GROUP BY p1.cht_IdTowar) AS w_TwCechy ON tw__Towar.tw_Id=w_TwCechy.cht_IdTowar";
					// Lists only the goods named in the file, each once, whatever number of codes
					// it received.
					sqlCommand += " INNER JOIN (SELECT DISTINCT Id FROM #TowFromXML) AS TowFromXML ON tw__Towar.tw_Id = TowFromXML.Id";
					_dataView = DataInterface.GetDataView(_connection, sqlCommand);
					Application.DoEvents();
					//Usunięcie tymczasowej tabeli
					cmd.CommandText = "IF object_id('tempdb..#TowFromXML') IS NOT NULL DROP TABLE #TowFromXML";
					cmd.ExecuteNonQuery();
					MessageBox.Show(this, "Import z pliku <" + _plik + "> został zakończony pomyślnie.", "Koniec importu danych", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch(Exception ex) {
					if (_trn != null) {
						_trn.Rollback();
						_trn.Dispose();
					}
					_dataView = GetTableStructure();
					MessageBox.Show(this, "Podczas importu kodów kreskowych wystąpił błąd." + Environment.NewLine + ex.Message, "Błąd importu", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally {
					myResultGrid.DataSource = _dataView;
					myResultGrid.SortAscent = true;
					myResultGrid.SortedColumn = 1;
					myResultGrid.MakeSort();
					this.ActiveControl = myResultGrid;
					myResultGrid.Focus();
					Application.DoEvents();
					m_bProcessing = false;
					panelWait.Visible = false;
					myProgressBar.Visible = false;
					this.Cursor = _cursor;
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// Empty table named "tabela" with the columns the grid styles map to. FormatGrid uses the
		/// table's name as the style's MappingName, and captions name the visible columns.
		/// </summary>
		private DataView GetTableStructure() {
			DataView dataView = new DataView();
			dataView.Table = new DataTable("tabela");
			dataView.Table.Columns.Add(new DataColumn("w_IsSelect", Type.GetType("System.Int32")));
			DataColumn col = new DataColumn("w_Rodzaj", Type.GetType("System.String"));
			col.Caption = "Rodzaj";
			dataView.Table.Columns.Add(col);
			col = new DataColumn("w_Symbol", Type.GetType("System.String"));
			col.Caption = "Symbol";
			dataView.Table.Columns.Add(col);
			col = new DataColumn("w_Nazwa", Type.GetType("System.String"));
			col.Caption = "Nazwa";
			dataView.Table.Columns.Add(col);
			col = new DataColumn("w_Grupa", Type.GetType("System.String"));
			col.Caption = "Grupa";
			dataView.Table.Columns.Add(col);
			dataView.Table.Columns.Add(new DataColumn("w_Id", Type.GetType("System.Int32")));
			dataView.Table.Columns.Add(new DataColumn("w_IdGrupy", Type.GetType("System.Int32")));
			dataView.Table.Columns.Add(new DataColumn("w_IdCechy", Type.GetType("System.String")));
			dataView.Table.Columns.Add(new DataColumn("w_PodstKodKresk", Type.GetType("System.String")));
			return dataView;
		}

		private DataView GetTableExpImpStructure() {
			DataView dataView = new DataView();
			dataView.Table = new DataTable("tabela");
			dataView.Table.Columns.Add(new DataColumn("Symbol", Type.GetType("System.String")));
			dataView.Table.Columns.Add(new DataColumn("KodKreskowy", Type.GetType("System.String")));
			dataView.Table.Columns.Add(new DataColumn("Podstawowy", Type.GetType("System.Int32")));
			return dataView;
		}
		
		/// <summary>
		/// Returns at once while another operation runs. Export mode loads all active goods; import
		/// mode shows the empty structure. The new view is bound before #SelTowId is cleared, and
		/// then the grid is restyled and sorted by column 1.
		/// </summary>
		private void GetData() {
			DataView dataView = null;
			Cursor _cursor = this.Cursor;
			string sqlCommand = String.Empty;
			if (m_bProcessing) return;
			m_bProcessing = true;
			this.Cursor = Cursors.WaitCursor;
			myProgressBar.Visible = false;
			panelWait.Visible = true;
			this.Refresh();
			if (!m_bImport) {
				// tw_Rodzaj codes 1, 2, 4 and 8 become T, U, O and K, and any other code gives
				// NULL. DoFilter maps its combo values through the same four codes.
				sqlCommand = "SELECT 0 AS w_IsSelect, (CASE tw_Rodzaj WHEN 1 THEN 'T' WHEN 2 THEN 'U' WHEN 4 THEN 'O' WHEN 8 THEN 'K' END) AS w_Rodzaj,";
				sqlCommand += " tw_Symbol AS w_Symbol, tw_Nazwa AS w_Nazwa, grt_Nazwa AS w_Grupa, tw_Id AS w_Id, ISNULL(tw_IdGrupa, 0) AS w_IdGrupy,";
				sqlCommand += " ISNULL(w_IdCechyXML, '') AS w_IdCechy, tw_PodstKodKresk AS w_PodstKodKresk,  tw_PLU AS w_PLU FROM tw__Towar LEFT JOIN sl_GrupaTw ON tw__Towar.tw_IdGrupa=sl_GrupaTw.grt_Id";
				// FOR XML PATH('') joins the feature ids of a good as "{id} " pieces: features 3
				// and 12 give "{3} {12} ". DoFilter searches this text for "{3}".
				sqlCommand += " LEFT JOIN (SELECT p1.cht_IdTowar, (SELECT '{' + CAST(cht_IdCecha AS NVARCHAR(20)) + '} '";
				sqlCommand += " FROM tw_CechaTw p2 WHERE p2.cht_IdTowar = p1.cht_IdTowar FOR XML PATH('')) AS w_IdCechyXML FROM tw_CechaTw p1 GROUP BY p1.cht_IdTowar) AS w_TwCechy ON tw__Towar.tw_Id=w_TwCechy.cht_IdTowar";
				// Blocked and deleted goods are left out, the same condition import uses when
				// matching symbols.
				sqlCommand += " WHERE (tw_Zablokowany = 0)";
				sqlCommand += " AND (tw_Usuniety = 0)";
				dataView = DataInterface.GetDataView(_connection, sqlCommand);
				Application.DoEvents();
			}
			else dataView = GetTableStructure();
			myResultGrid.DataSource = dataView;
			// The new list comes unticked, so #SelTowId is emptied with it.
			using(OleDbCommand cmd = _connection.CreateCommand()) {
				cmd.CommandText = "DELETE FROM #SelTowId";
				cmd.ExecuteNonQuery();
			}
			FormatGrid(myResultGrid);
			myResultGrid.SortAscent = true;
			myResultGrid.SortedColumn = 1;
			myResultGrid.MakeSort();
			this.ActiveControl = myResultGrid;
			myResultGrid.Focus();
			Application.DoEvents();
			this.Cursor = _cursor;
			panelWait.Visible = false;
			myProgressBar.Visible = false;
			m_bProcessing = false;
			this.Refresh();
			myResultGrid.Focus();
		}

		/// <summary>
		/// Builds a new table style on each call. The first column is a tick box in export mode or
		/// an arrow marker in import mode, followed by five text columns. Widths come from the
		/// registry under each header's text, defaulting to 65, 150, 150, 100 and 60. The style
		/// replaces all earlier ones on the grid.
		/// </summary>
		private void FormatGrid(Sirius.GridView gv) {
			DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
			DataGridColumnStyle dataGridColumnStyle = null;
			// Uses the same key as the window geometry, so column widths and position are stored
			// together.
			gv.RegisterPrefsPath = DataInterface.AppRegistryPath + "\\" + "Towary";
			// Odczytaj preferencje
			RegistryKey AppPrefsKey = Registry.CurrentUser.OpenSubKey(gv.RegisterPrefsPath);
			if (AppPrefsKey == null)
				AppPrefsKey = Registry.CurrentUser.CreateSubKey(gv.RegisterPrefsPath);
			if (m_bImport) {
				dataGridColumnStyle = new ArrowColumn(myResultGrid);
				dataGridColumnStyle.Width = m_MinColumnWidth;
				dataGridColumnStyle.MappingName = "w_Id";
				dataGridColumnStyle.HeaderText = "";
				((ArrowColumn)dataGridColumnStyle).ListNumber = myResultGrid.dataView.Table.Columns.IndexOf(dataGridColumnStyle.MappingName);
				dataGridTableStyle.GridColumnStyles.Add(dataGridColumnStyle);
			}
			else {
				dataGridColumnStyle = new DataGridBoolColumn();
				dataGridColumnStyle.Width = m_MinColumnWidth;
				dataGridColumnStyle.MappingName = "w_IsSelect";
				dataGridColumnStyle.HeaderText = "";
				dataGridColumnStyle.ReadOnly = false;
				((DataGridBoolColumn)dataGridColumnStyle).AllowNull = false;
				((DataGridBoolColumn)dataGridColumnStyle).TrueValue = 1;
				((DataGridBoolColumn)dataGridColumnStyle).FalseValue = 0;
				dataGridTableStyle.GridColumnStyles.Add(dataGridColumnStyle);
			}
			dataGridColumnStyle = new Sirius.TextColumn(gv, gv.Font);
			dataGridColumnStyle.MappingName = "w_Rodzaj";
			dataGridColumnStyle.HeaderText = "Rodzaj";
			((Sirius.TextColumn)dataGridColumnStyle).ListNumber = gv.dataView.Table.Columns.IndexOf(dataGridColumnStyle.MappingName);
			if (!m_bImport) dataGridColumnStyle.ReadOnly = false;
			int size = 65;
			// A registry value named "Rodzaj" overrides the default; a value that does not parse
			// leaves size at 0.
			if (AppPrefsKey != null) Int32.TryParse(AppPrefsKey.GetValue(dataGridColumnStyle.HeaderText, size).ToString(), out size);
			dataGridColumnStyle.Width = size;
			((Sirius.TextColumn)dataGridColumnStyle).StringAlignment = StringAlignment.Center;
			dataGridTableStyle.GridColumnStyles.Add(dataGridColumnStyle);
			dataGridColumnStyle = new Sirius.TextColumn(gv, gv.Font);
			dataGridColumnStyle.MappingName = "w_Symbol";
			dataGridColumnStyle.HeaderText = "Symbol";
			((Sirius.TextColumn)dataGridColumnStyle).ListNumber   = gv.dataView.Table.Columns.IndexOf(dataGridColumnStyle.MappingName);
			if (!m_bImport) dataGridColumnStyle.ReadOnly = false;
			size = 150;
			if (AppPrefsKey != null) Int32.TryParse(AppPrefsKey.GetValue(dataGridColumnStyle.HeaderText, size).ToString(), out size);
			dataGridColumnStyle.Width = size;
			dataGridTableStyle.GridColumnStyles.Add(dataGridColumnStyle);
			dataGridColumnStyle = new Sirius.TextColumn(gv, gv.Font);
			dataGridColumnStyle.MappingName = "w_Nazwa";
			dataGridColumnStyle.HeaderText = "Nazwa";
			((Sirius.TextColumn)dataGridColumnStyle).ListNumber = gv.dataView.Table.Columns.IndexOf(dataGridColumnStyle.MappingName);
			if (!m_bImport) dataGridColumnStyle.ReadOnly = false;
			size = 150;
			if (AppPrefsKey != null) Int32.TryParse(AppPrefsKey.GetValue(dataGridColumnStyle.HeaderText, size).ToString(), out size);
			dataGridColumnStyle.Width = size;
			dataGridTableStyle.GridColumnStyles.Add(dataGridColumnStyle);
			dataGridColumnStyle = new Sirius.TextColumn(gv, gv.Font);
			dataGridColumnStyle.MappingName = "w_Grupa";
			dataGridColumnStyle.HeaderText = "Grupa";
			((Sirius.TextColumn)dataGridColumnStyle).ListNumber = gv.dataView.Table.Columns.IndexOf(dataGridColumnStyle.MappingName);
			if (!m_bImport) dataGridColumnStyle.ReadOnly = false;
			size = 100;
			if (AppPrefsKey != null) Int32.TryParse(AppPrefsKey.GetValue(dataGridColumnStyle.HeaderText, size).ToString(), out size);
			dataGridColumnStyle.Width = size;
			dataGridTableStyle.GridColumnStyles.Add(dataGridColumnStyle);
			dataGridColumnStyle = new Sirius.TextColumn(gv, gv.Font);
			dataGridColumnStyle.MappingName = "w_PLU";
			dataGridColumnStyle.HeaderText = "PLU";
			((Sirius.TextColumn)dataGridColumnStyle).ListNumber = gv.dataView.Table.Columns.IndexOf(dataGridColumnStyle.MappingName);
			if (!m_bImport) dataGridColumnStyle.ReadOnly = false;
			size = 60;
			if (AppPrefsKey != null) Int32.TryParse(AppPrefsKey.GetValue(dataGridColumnStyle.HeaderText, size).ToString(), out size);
			dataGridColumnStyle.Width = size;
			dataGridTableStyle.GridColumnStyles.Add(dataGridColumnStyle);
			// Wysokość wierszy
			size = (int)(this.Font.GetHeight() * 1.25) * gv.RowLines;
			Int32.TryParse(AppPrefsKey.GetValue("RowHeight", size).ToString(), out size);
			AppPrefsKey.Close();
			gv.RowHeight = size;
			gv.TableStyles.Clear();
			dataGridTableStyle.AllowSorting = false;
			dataGridTableStyle.AlternatingBackColor = Color.FromArgb(240, 240, 240);
			dataGridTableStyle.BackColor = Color.White;
			dataGridTableStyle.ColumnHeadersVisible = true;
			dataGridTableStyle.DataGrid = gv;
			dataGridTableStyle.ForeColor = gv.ForeColor;
			dataGridTableStyle.GridLineColor = Color.FromArgb(231, 231, 234);
			dataGridTableStyle.HeaderBackColor = Color.Gray;
			dataGridTableStyle.HeaderForeColor = Color.FromArgb(255, 255, 255);
			// Matching the bound table's name makes the grid apply this style to it.
			dataGridTableStyle.MappingName = gv.dataView.Table.TableName;
			if (m_bImport) {
				dataGridTableStyle.ReadOnly = true;
			}
			dataGridTableStyle.RowHeadersVisible = false;
			dataGridTableStyle.RowHeaderWidth = 0;
			dataGridTableStyle.SelectionBackColor = Color.FromArgb(12, 7, 169);
			dataGridTableStyle.SelectionForeColor = Color.FromArgb(255, 255, 255);
			gv.TableStyles.Add(dataGridTableStyle);
		}

		/// <summary>
		/// Builds a RowFilter expression for the grid's view. The base condition lets each
		/// criterion start with " AND ". Rodzaj maps to its letter; Symbol and Nazwa become
		/// contains-matches. Group and feature use -1 for "none" and a positive id for one item,
		/// while 0 adds no condition.
		/// </summary>
		private void DoFilter() {
			string rowFilter;
			rowFilter = "(w_Id <> -1)";
			if (myFilter != null) {
				if (myFilter.cmbRodzaj.Text.Trim().Length > 0) {
					Int32 _index;
					Int32.TryParse(((ComboItem)myFilter.cmbRodzaj.Items[myFilter.cmbRodzaj.SelectedIndex]).Value.ToString(), out _index);
					switch (_index) {
						case 0 : { break; }
						case 1 : { rowFilter += " AND (w_Rodzaj LIKE 'T')"; break; }
						case 2 : { rowFilter += " AND (w_Rodzaj LIKE 'U')"; break; }
						case 4 : { rowFilter += " AND (w_Rodzaj LIKE 'O')"; break; }
						case 8 : { rowFilter += " AND (w_Rodzaj LIKE 'K')"; break; }
						default: { break; }
					}
				}
				
				// Brackets around [, ], * and % make them match literally, and doubled quotes keep
				// the string literal intact. Typing 50% gives "w_Symbol LIKE '%50[%]%'".
				if (myFilter.txtSymbol.Text.Trim().Length > 0) rowFilter += " AND (w_Symbol LIKE '%" + Regex.Replace(myFilter.txtSymbol.Text.Trim(), @"[\[\]*%]", "[$0]").Replace("'", "''") + "%')";
				if (myFilter.txtNazwa.Text.Trim().Length > 0) rowFilter += " AND (w_Nazwa LIKE '%" + Regex.Replace(myFilter.txtNazwa.Text.Trim(), @"[\[\]*%]", "[$0]").Replace("'", "''") + "%')";
				if (myFilter.cmbGrupa.Text.Trim().Length > 0) {
					Int32 _index;
					Int32.TryParse(((ComboItem)myFilter.cmbGrupa.Items[myFilter.cmbGrupa.SelectedIndex]).Value.ToString(), out _index);
					if (_index == -1) {
						rowFilter += " AND (w_IdGrupy = 0)";
					}
					else if (_index > 0) {
						rowFilter += " AND (w_IdGrupy = " + _index.ToString() + ")";
					}
				}
				if (myFilter.cmbCecha.Text.Trim().Length > 0) {
					Int32 _index;
					Int32.TryParse(((ComboItem)myFilter.cmbCecha.Items[myFilter.cmbCecha.SelectedIndex]).Value.ToString(), out _index);
					if (_index == -1) {
						// Goods without features carry an empty w_IdCechy, since the query turns
						// NULL into ''.
						rowFilter += " AND (w_IdCechy LIKE '')";
					}
					else if (_index > 0) {
						// The braces stop id 1 from matching "{12}".
						rowFilter += " AND (w_IdCechy LIKE '%{" + _index.ToString() + "}%')";
					}
				}
			}
			myResultGrid.dataView.RowFilter = rowFilter;
		}
		
		private Rectangle GetColumnBounds(string name) {
			int x = 0;
			int width = 0;
			foreach (DataGridColumnStyle ds in myResultGrid.TableStyles[0].GridColumnStyles) {
				if (ds.MappingName == name) {
					width = ds.Width;
					break;
				}
				else x += ds.Width;
			}
			return new Rectangle(x, 0, width, 0);
		}

		/// <summary>
		/// Handles the two direction items and the five column items. Column item text "&amp;2
		/// Symbol" becomes "Symbol" after cutting three characters, and headers are counted only
		/// when non-empty, so the blank first column is skipped and Symbol gets SortedColumn 2. No
		/// match leaves 0.
		/// </summary>
		private void SortList(object sender, System.EventArgs arg) {
			if (sender.Equals(mnRosnaco)) {
				mnRosnaco.Checked = true;
				mnMalejaco.Checked = false;
				myResultGrid.SortAscent = true;
			}
			else if (sender.Equals(mnMalejaco)) {
				mnRosnaco.Checked = false;
				mnMalejaco.Checked = true;
				myResultGrid.SortAscent = false;
			}
			else {
				int i = 0, y = 0;
				string col = ((ToolStripMenuItem)sender).Text;
				col = col.Substring(3, col.Length - 3).Trim(); // Odcięcie znaku &, cyfry i spacji z przodu
				foreach (DataGridColumnStyle ds in myResultGrid.TableStyles[0].GridColumnStyles) {
					if (ds.HeaderText.Length != 0) {
						i = i + 1;
						if (ds.HeaderText == col) {
							((ToolStripMenuItem)sender).Checked = true;
							y = i;
						}
					}
				}
				myResultGrid.SortedColumn = y;
			}
			myResultGrid.MakeSort();
		}
		/// <summary>
		/// Maps SortedColumn back to a menu position, counting only Available items. SortedColumn 3
		/// gives 2, the third available item, "&amp;3 Nazwa", which alone stays checked.
		/// </summary>
		private void SortChanged(object sender, System.EventArgs arg) {
			int sortedColumn = myResultGrid.SortedColumn - 1; // Pierwsza kolumna jest zerowa ale to ręczne pole wyboru.
			int menuPos = -1;
			for (int i = 0; i < mnUporzadkuj.DropDownItems.Count; i++) {
				if (mnUporzadkuj.DropDownItems[i].Available) menuPos++;
				((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked = false;
				if (sortedColumn == menuPos) ((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked = true;
			}
			if (myResultGrid.SortAscent) {
				mnRosnaco.Checked = true;
				mnMalejaco.Checked = false;
			}
			else {
				mnRosnaco.Checked = false;
				mnMalejaco.Checked = true;
			}
		}

		/// <summary>
		/// A mouse toggle needs a hit on a cell in column 0. A keyboard toggle needs at least one
		/// row and a valid current row. The tick is flipped and the id is deleted from or inserted
		/// into #SelTowId, keeping that table equal to the ticked rows.
		/// </summary>
		private void CheckUnCheckRow(bool A_bHitTest, int A_x, int A_y) {
			if (A_bHitTest) {
				if (myResultGrid.HitTest(A_x, A_y).Type != DataGrid.HitTestType.Cell) return;
				if (myResultGrid.Count == 0 || myResultGrid.CurrentCell.ColumnNumber != 0) return;
			}
			else if (myResultGrid.Count == 0 || myResultGrid.CurrentCell.RowNumber < 0) return;
			Int32 _idTow;
			if (!Int32.TryParse(myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_Id"].ToString(), out _idTow)) return;
			using(OleDbCommand cmd = _connection.CreateCommand()) {
				if (myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"].ToString() == "1") {
					cmd.CommandText = String.Format("DELETE FROM #SelTowId WHERE w_Id = {0}", _idTow);
					myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"] = 0;
				}
				else {
					cmd.CommandText = String.Format("INSERT INTO #SelTowId (w_Id) VALUES ({0})", _idTow);
					myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"] = 1;
				}
				if (!String.IsNullOrEmpty(cmd.CommandText)) cmd.ExecuteNonQuery();
			}
			myResultGrid.Invalidate();
		}
		
		/// <summary>
		/// Nothing about the window is saved while it is minimized. A maximized window saves only
		/// its state, so the bounds saved earlier for the normal state remain. The row height is
		/// saved in every case.
		/// </summary>
		private void WriteToRegistry() {
			string AppPrefsPath = DataInterface.AppRegistryPath + "\\" + "Towary";
			if (WindowState != FormWindowState.Minimized) {
				RegistryKey AppPrefsKey = Registry.CurrentUser.OpenSubKey(AppPrefsPath, true);
				if (AppPrefsKey == null)
					AppPrefsKey = Registry.CurrentUser.CreateSubKey(AppPrefsPath);
				if (AppPrefsKey != null) {
					AppPrefsKey.SetValue("State", (int)WindowState);
					if (WindowState == FormWindowState.Normal) {
						AppPrefsKey.SetValue("X", this.Left);
						AppPrefsKey.SetValue("Y", this.Top);
						AppPrefsKey.SetValue("Width", this.Width);
						AppPrefsKey.SetValue("Height", this.Height);
					}
				}
			}
			RegistryKey key = Registry.CurrentUser.OpenSubKey(AppPrefsPath, true);
			if (key == null) key = Registry.CurrentUser.CreateSubKey(AppPrefsPath);
			if (key != null) key.SetValue("RowHeight", myResultGrid.RowHeight);
		}

		/// <summary>
		/// Reads the first adr__Ewid row whose symbol matches DataInterface.AppId; adr_Skrytka
		/// holds the mode and adr_Poczta the PLU flag. A missing row, NULL or non-numeric value
		/// counts as 0, which means export without PLU.
		/// </summary>
		private void ReadParameters() {
			int tempImport = 0;
			int tempPLU = 0;
			using(OleDbCommand cmd = _connection.CreateCommand()) {
				cmd.CommandText = "SELECT adr_Skrytka, adr_Poczta FROM adr__Ewid";
				cmd.CommandText += " WHERE (adr_Symbol LIKE '" + DataInterface.AppId + "')";
				using (OleDbDataReader rdr = cmd.ExecuteReader()) {
					if (rdr.Read()) {
						object o_temp = rdr.GetValue(0);
						if (!Convert.IsDBNull(o_temp)) Int32.TryParse(o_temp.ToString(), out tempImport);
						o_temp = rdr.GetValue(1);
						if (!Convert.IsDBNull(o_temp)) Int32.TryParse(o_temp.ToString(), out tempPLU);
					}
					rdr.Close();
				}
			}
			m_bImport = (tempImport == 1); // Pole skrytka 1 - Import - 0 - Export
			m_PLU = (tempPLU == 1);
		}
		
		/// <summary>
		/// Shows only the commands of the current mode. Refresh is hidden in import mode, where
		/// MnOdswiezClick would return anyway.
		/// </summary>
		private void ChangeGUI() {
			if (m_bImport) {
				this.Text = "Import kodów kreskowych towarów";
				mnImport.Visible = true;
				mnEksport.Visible = false;
				tcmdImport.Visible = true;
				tcmdEksport.Visible = false;
				mnOdswiez.Visible = false;
				mnSepRefresh.Visible = false;
			}
			else {
				this.Text = "Eksport kodów kreskowych towarów";
				mnImport.Visible = false;
				mnEksport.Visible = true;
				tcmdImport.Visible = false;
				tcmdEksport.Visible = true;
				mnOdswiez.Visible = true;
				mnSepRefresh.Visible = true;
			}
		}

		/// <summary>
		/// Builds the controls and wires their events. Menu items and toolbar buttons share
		/// handlers: mnEksport and tcmdEksport both call MnEksportClick, and all sort items and
		/// both direction items call SortList. The sort items' "&amp;n " text prefixes are what
		/// SortList trims.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.myMainMenu = new System.Windows.Forms.MenuStrip();
			this.mnModul = new System.Windows.Forms.ToolStripMenuItem();
			this.mnEksport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnImport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnParametry = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnZakoncz = new System.Windows.Forms.ToolStripMenuItem();
			this.mnEdycja = new System.Windows.Forms.ToolStripMenuItem();
			this.mnZaznaczWszystkie = new System.Windows.Forms.ToolStripMenuItem();
			this.mnOdznaczWszystkie = new System.Windows.Forms.ToolStripMenuItem();
			this.mnWidok = new System.Windows.Forms.ToolStripMenuItem();
			this.mnUporzadkuj = new System.Windows.Forms.ToolStripMenuItem();
			this.mnRodzaj = new System.Windows.Forms.ToolStripMenuItem();
			this.mnSymbol = new System.Windows.Forms.ToolStripMenuItem();
			this.mnNazwa = new System.Windows.Forms.ToolStripMenuItem();
			this.mnGrupa = new System.Windows.Forms.ToolStripMenuItem();
			this.mnPLU = new System.Windows.Forms.ToolStripMenuItem();
			this.mnRosnaco = new System.Windows.Forms.ToolStripMenuItem();
			this.mnMalejaco = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnDeleteFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnSepRefresh = new System.Windows.Forms.ToolStripSeparator();
			this.mnOdswiez = new System.Windows.Forms.ToolStripMenuItem();
			this.mnPozycja = new System.Windows.Forms.ToolStripMenuItem();
			this.mnKodyKreskowe = new System.Windows.Forms.ToolStripMenuItem();
			this.myToolStrip = new System.Windows.Forms.ToolStrip();
			this.tcmdEksport = new System.Windows.Forms.ToolStripButton();
			this.tcmdImport = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbFilter = new System.Windows.Forms.ToolStripButton();
			this.tbDeleteFilter = new System.Windows.Forms.ToolStripButton();
			this.lWait = new System.Windows.Forms.Label();
			this.myResultGrid = new Sirius.GridView();
			this.dataGridTableStyle3 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.panelWait = new System.Windows.Forms.Panel();
			this.myProgressBar = new System.Windows.Forms.ProgressBar();
			this.myContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmnKody = new System.Windows.Forms.ToolStripMenuItem();
			this.myMainMenu.SuspendLayout();
			this.myToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).BeginInit();
			this.panelWait.SuspendLayout();
			this.myContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// myMainMenu
			// 
			this.myMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnModul,
            this.mnEdycja,
            this.mnWidok,
            this.mnPozycja});
			this.myMainMenu.Location = new System.Drawing.Point(0, 0);
			this.myMainMenu.Name = "myMainMenu";
			this.myMainMenu.Size = new System.Drawing.Size(542, 24);
			this.myMainMenu.TabIndex = 0;
			this.myMainMenu.Text = "menuStrip1";
			// 
			// mnModul
			// 
			this.mnModul.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnEksport,
            this.mnImport,
            this.toolStripMenuItem4,
            this.mnParametry,
            this.toolStripMenuItem1,
            this.mnZakoncz});
			this.mnModul.Name = "mnModul";
			this.mnModul.Size = new System.Drawing.Size(54, 20);
			this.mnModul.Text = "&Moduł";
			// 
			// mnEksport
			// 
			this.mnEksport.Image = ((System.Drawing.Image)(resources.GetObject("mnEksport.Image")));
			this.mnEksport.Name = "mnEksport";
			this.mnEksport.Size = new System.Drawing.Size(160, 22);
			this.mnEksport.Text = "&Eksport";
			this.mnEksport.Click += new System.EventHandler(this.MnEksportClick);
			// 
			// mnImport
			// 
			this.mnImport.Image = ((System.Drawing.Image)(resources.GetObject("mnImport.Image")));
			this.mnImport.Name = "mnImport";
			this.mnImport.Size = new System.Drawing.Size(160, 22);
			this.mnImport.Text = "&Import";
			this.mnImport.Click += new System.EventHandler(this.MnImportClick);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(157, 6);
			// 
			// mnParametry
			// 
			this.mnParametry.Image = ((System.Drawing.Image)(resources.GetObject("mnParametry.Image")));
			this.mnParametry.Name = "mnParametry";
			this.mnParametry.Size = new System.Drawing.Size(160, 22);
			this.mnParametry.Text = "&Parametry...";
			this.mnParametry.Click += new System.EventHandler(this.MnParametryClick);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(157, 6);
			// 
			// mnZakoncz
			// 
			this.mnZakoncz.Name = "mnZakoncz";
			this.mnZakoncz.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
			this.mnZakoncz.Size = new System.Drawing.Size(160, 22);
			this.mnZakoncz.Text = "&Zakończ";
			this.mnZakoncz.Click += new System.EventHandler(this.MnZakonczClick);
			// 
			// mnEdycja
			// 
			this.mnEdycja.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnZaznaczWszystkie,
            this.mnOdznaczWszystkie});
			this.mnEdycja.Name = "mnEdycja";
			this.mnEdycja.Size = new System.Drawing.Size(53, 20);
			this.mnEdycja.Text = "&Edycja";
			// 
			// mnZaznaczWszystkie
			// 
			this.mnZaznaczWszystkie.Name = "mnZaznaczWszystkie";
			this.mnZaznaczWszystkie.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.mnZaznaczWszystkie.Size = new System.Drawing.Size(212, 22);
			this.mnZaznaczWszystkie.Text = "&Zaznacz wszystkie";
			this.mnZaznaczWszystkie.Click += new System.EventHandler(this.MnZaznaczWszystkieClick);
			// 
			// mnOdznaczWszystkie
			// 
			this.mnOdznaczWszystkie.Name = "mnOdznaczWszystkie";
			this.mnOdznaczWszystkie.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.mnOdznaczWszystkie.Size = new System.Drawing.Size(212, 22);
			this.mnOdznaczWszystkie.Text = "&Odznacz wszystkie";
			this.mnOdznaczWszystkie.Click += new System.EventHandler(this.MnOdznaczWszystkieClick);
			// 
			// mnWidok
			// 
			this.mnWidok.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnUporzadkuj,
            this.mnRosnaco,
            this.mnMalejaco,
            this.toolStripMenuItem2,
            this.mnFilter,
            this.mnDeleteFilter,
            this.mnSepRefresh,
            this.mnOdswiez});
			this.mnWidok.Name = "mnWidok";
			this.mnWidok.Size = new System.Drawing.Size(53, 20);
			this.mnWidok.Text = "&Widok";
			// 
			// mnUporzadkuj
			// 
			this.mnUporzadkuj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnRodzaj,
            this.mnSymbol,
            this.mnNazwa,
            this.mnGrupa,
            this.mnPLU});
			this.mnUporzadkuj.Name = "mnUporzadkuj";
			this.mnUporzadkuj.Size = new System.Drawing.Size(153, 22);
			this.mnUporzadkuj.Text = "&Uporządkuj wg";
			// 
			// mnRodzaj
			// 
			this.mnRodzaj.Checked = true;
			this.mnRodzaj.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnRodzaj.Name = "mnRodzaj";
			this.mnRodzaj.Size = new System.Drawing.Size(123, 22);
			this.mnRodzaj.Text = "&1 Rodzaj";
			this.mnRodzaj.Click += new System.EventHandler(this.SortList);
			// 
			// mnSymbol
			// 
			this.mnSymbol.Name = "mnSymbol";
			this.mnSymbol.Size = new System.Drawing.Size(123, 22);
			this.mnSymbol.Text = "&2 Symbol";
			this.mnSymbol.Click += new System.EventHandler(this.SortList);
			// 
			// mnNazwa
			// 
			this.mnNazwa.Name = "mnNazwa";
			this.mnNazwa.Size = new System.Drawing.Size(123, 22);
			this.mnNazwa.Text = "&3 Nazwa";
			this.mnNazwa.Click += new System.EventHandler(this.SortList);
			// 
			// mnGrupa
			// 
			this.mnGrupa.Name = "mnGrupa";
			this.mnGrupa.Size = new System.Drawing.Size(123, 22);
			this.mnGrupa.Text = "&4 Grupa";
			this.mnGrupa.Click += new System.EventHandler(this.SortList);
			// 
			// mnPLU
			// 
			this.mnPLU.Name = "mnPLU";
			this.mnPLU.Size = new System.Drawing.Size(123, 22);
			this.mnPLU.Text = "&5 PLU";
			this.mnPLU.Click += new System.EventHandler(this.SortList);
			// 
			// mnRosnaco
			// 
			this.mnRosnaco.Checked = true;
			this.mnRosnaco.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnRosnaco.Name = "mnRosnaco";
			this.mnRosnaco.Size = new System.Drawing.Size(153, 22);
			this.mnRosnaco.Text = "&Rosnąco";
			this.mnRosnaco.Click += new System.EventHandler(this.SortList);
			// 
			// mnMalejaco
			// 
			this.mnMalejaco.Name = "mnMalejaco";
			this.mnMalejaco.Size = new System.Drawing.Size(153, 22);
			this.mnMalejaco.Text = "&Malejąco";
			this.mnMalejaco.Click += new System.EventHandler(this.SortList);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(150, 6);
			// 
			// mnFilter
			// 
			this.mnFilter.Name = "mnFilter";
			this.mnFilter.Size = new System.Drawing.Size(153, 22);
			this.mnFilter.Text = "&Filtruj...";
			this.mnFilter.Click += new System.EventHandler(this.MnFilterClick);
			// 
			// mnDeleteFilter
			// 
			this.mnDeleteFilter.Checked = true;
			this.mnDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnDeleteFilter.Name = "mnDeleteFilter";
			this.mnDeleteFilter.Size = new System.Drawing.Size(153, 22);
			this.mnDeleteFilter.Text = "Usuń filtr";
			this.mnDeleteFilter.Click += new System.EventHandler(this.MnDeleteFilterClick);
			// 
			// mnSepRefresh
			// 
			this.mnSepRefresh.Name = "mnSepRefresh";
			this.mnSepRefresh.Size = new System.Drawing.Size(150, 6);
			// 
			// mnOdswiez
			// 
			this.mnOdswiez.Name = "mnOdswiez";
			this.mnOdswiez.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.mnOdswiez.Size = new System.Drawing.Size(153, 22);
			this.mnOdswiez.Text = "&Odśwież";
			this.mnOdswiez.Click += new System.EventHandler(this.MnOdswiezClick);
			// 
			// mnPozycja
			// 
			this.mnPozycja.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnKodyKreskowe});
			this.mnPozycja.Name = "mnPozycja";
			this.mnPozycja.Size = new System.Drawing.Size(59, 20);
			this.mnPozycja.Text = "&Pozycja";
			// 
			// mnKodyKreskowe
			// 
			this.mnKodyKreskowe.Name = "mnKodyKreskowe";
			this.mnKodyKreskowe.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.mnKodyKreskowe.Size = new System.Drawing.Size(181, 22);
			this.mnKodyKreskowe.Text = "&Kody kreskowe...";
			this.mnKodyKreskowe.Click += new System.EventHandler(this.MnKodyKreskoweClick);
			// 
			// myToolStrip
			// 
			this.myToolStrip.CanOverflow = false;
			this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcmdEksport,
            this.tcmdImport,
            this.toolStripSeparator1,
            this.tbFilter,
            this.tbDeleteFilter});
			this.myToolStrip.Location = new System.Drawing.Point(0, 24);
			this.myToolStrip.Name = "myToolStrip";
			this.myToolStrip.Size = new System.Drawing.Size(542, 25);
			this.myToolStrip.TabIndex = 1;
			// 
			// tcmdEksport
			// 
			this.tcmdEksport.Image = ((System.Drawing.Image)(resources.GetObject("tcmdEksport.Image")));
			this.tcmdEksport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tcmdEksport.Name = "tcmdEksport";
			this.tcmdEksport.Size = new System.Drawing.Size(66, 22);
			this.tcmdEksport.Text = "Eksport";
			this.tcmdEksport.Click += new System.EventHandler(this.MnEksportClick);
			// 
			// tcmdImport
			// 
			this.tcmdImport.Image = ((System.Drawing.Image)(resources.GetObject("tcmdImport.Image")));
			this.tcmdImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tcmdImport.Name = "tcmdImport";
			this.tcmdImport.Size = new System.Drawing.Size(63, 22);
			this.tcmdImport.Text = "Import";
			this.tcmdImport.Click += new System.EventHandler(this.MnImportClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tbFilter
			// 
			this.tbFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbFilter.Image")));
			this.tbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbFilter.Name = "tbFilter";
			this.tbFilter.Size = new System.Drawing.Size(23, 22);
			this.tbFilter.Text = "toolStripButton2";
			this.tbFilter.ToolTipText = "Włączenie filtrowania";
			this.tbFilter.Click += new System.EventHandler(this.MnFilterClick);
			// 
			// tbDeleteFilter
			// 
			this.tbDeleteFilter.Checked = true;
			this.tbDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tbDeleteFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbDeleteFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbDeleteFilter.Image")));
			this.tbDeleteFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbDeleteFilter.Name = "tbDeleteFilter";
			this.tbDeleteFilter.Size = new System.Drawing.Size(23, 22);
			this.tbDeleteFilter.Text = "toolStripButton1";
			this.tbDeleteFilter.ToolTipText = "Usunięcie filtrowania";
			this.tbDeleteFilter.Click += new System.EventHandler(this.MnDeleteFilterClick);
			// 
			// lWait
			// 
			this.lWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lWait.Dock = System.Windows.Forms.DockStyle.Top;
			this.lWait.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lWait.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lWait.Location = new System.Drawing.Point(0, 0);
			this.lWait.Name = "lWait";
			this.lWait.Size = new System.Drawing.Size(167, 33);
			this.lWait.TabIndex = 0;
			this.lWait.Text = "Proszę czekać ...";
			this.lWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// myResultGrid
			// 
			this.myResultGrid.AllowSorting = false;
			this.myResultGrid.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
			this.myResultGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.myResultGrid.BackgroundColor = System.Drawing.SystemColors.Control;
			this.myResultGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.myResultGrid.CaptionVisible = false;
			this.myResultGrid.DataMember = "";
			this.myResultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myResultGrid.FlatMode = true;
			this.myResultGrid.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.myResultGrid.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
			this.myResultGrid.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
			this.myResultGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.myResultGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.myResultGrid.Location = new System.Drawing.Point(0, 49);
			this.myResultGrid.Name = "myResultGrid";
			this.myResultGrid.ReadOnly = true;
			this.myResultGrid.RowHeadersVisible = false;
			this.myResultGrid.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
			this.myResultGrid.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.myResultGrid.Size = new System.Drawing.Size(542, 277);
			this.myResultGrid.TabIndex = 0;
			// Mono's DataGrid takes only one table style without a MappingName.
			this.myResultGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
			this.myResultGrid.TabStop = false;
			this.myResultGrid.CurrentCellChanged += new System.EventHandler(this.MyResultGridCurrentCellChanged);
			this.myResultGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyResultGridKeyDown);
			this.myResultGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MyResultGridMouseClick);
			this.myResultGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MyResultGridMouseDoubleClick);
			// 
			// dataGridTableStyle3
			// 
			this.dataGridTableStyle3.AllowSorting = false;
			this.dataGridTableStyle3.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.dataGridTableStyle3.BackColor = System.Drawing.Color.White;
			this.dataGridTableStyle3.DataGrid = this.myResultGrid;
			this.dataGridTableStyle3.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
			this.dataGridTableStyle3.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
			this.dataGridTableStyle3.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.dataGridTableStyle3.ReadOnly = true;
			this.dataGridTableStyle3.RowHeadersVisible = false;
			this.dataGridTableStyle3.RowHeaderWidth = 0;
			this.dataGridTableStyle3.SelectionBackColor = System.Drawing.Color.MediumOrchid;
			this.dataGridTableStyle3.SelectionForeColor = System.Drawing.Color.Yellow;
			// 
			// dataGridTableStyle2
			// 
			this.dataGridTableStyle2.AllowSorting = false;
			this.dataGridTableStyle2.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.dataGridTableStyle2.BackColor = System.Drawing.Color.White;
			this.dataGridTableStyle2.DataGrid = this.myResultGrid;
			this.dataGridTableStyle2.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
			this.dataGridTableStyle2.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
			this.dataGridTableStyle2.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.dataGridTableStyle2.ReadOnly = true;
			this.dataGridTableStyle2.RowHeadersVisible = false;
			this.dataGridTableStyle2.RowHeaderWidth = 0;
			this.dataGridTableStyle2.SelectionBackColor = System.Drawing.Color.MediumOrchid;
			this.dataGridTableStyle2.SelectionForeColor = System.Drawing.Color.Yellow;
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AllowSorting = false;
			this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.dataGridTableStyle1.BackColor = System.Drawing.Color.White;
			this.dataGridTableStyle1.DataGrid = this.myResultGrid;
			this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
			this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.dataGridTableStyle1.ReadOnly = true;
			this.dataGridTableStyle1.RowHeadersVisible = false;
			this.dataGridTableStyle1.RowHeaderWidth = 0;
			this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.MediumOrchid;
			this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.Yellow;
			// 
			// panelWait
			// 
			this.panelWait.Controls.Add(this.myProgressBar);
			this.panelWait.Controls.Add(this.lWait);
			this.panelWait.Location = new System.Drawing.Point(188, 137);
			this.panelWait.Name = "panelWait";
			this.panelWait.Size = new System.Drawing.Size(167, 52);
			this.panelWait.TabIndex = 4;
			this.panelWait.Visible = false;
			// 
			// myProgressBar
			// 
			this.myProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.myProgressBar.Location = new System.Drawing.Point(0, 33);
			this.myProgressBar.Name = "myProgressBar";
			this.myProgressBar.Size = new System.Drawing.Size(167, 19);
			this.myProgressBar.TabIndex = 1;
			this.myProgressBar.Visible = false;
			// 
			// myContextMenu
			// 
			this.myContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnKody});
			this.myContextMenu.Name = "contextMenuStrip1";
			this.myContextMenu.Size = new System.Drawing.Size(163, 26);
			// 
			// cmnKody
			// 
			this.cmnKody.Name = "cmnKody";
			this.cmnKody.Size = new System.Drawing.Size(162, 22);
			this.cmnKody.Text = "&Kody kreskowe...";
			this.cmnKody.Click += new System.EventHandler(this.MnKodyKreskoweClick);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(542, 326);
			this.Controls.Add(this.panelWait);
			this.Controls.Add(this.myResultGrid);
			this.Controls.Add(this.myToolStrip);
			this.Controls.Add(this.myMainMenu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.myMainMenu;
			this.MinimumSize = new System.Drawing.Size(550, 360);
			this.Name = "frmMain";
			this.Text = "Eksport/Import kodów kreskowych towarów";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMainFormClosed);
			this.Load += new System.EventHandler(this.FrmMainLoad);
			this.ResizeEnd += new System.EventHandler(this.FrmMainResizeEnd);
			this.myMainMenu.ResumeLayout(false);
			this.myMainMenu.PerformLayout();
			this.myToolStrip.ResumeLayout(false);
			this.myToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).EndInit();
			this.panelWait.ResumeLayout(false);
			this.myContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Disposes the component container, which owns the context menu, and then the form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
