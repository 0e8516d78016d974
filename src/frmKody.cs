/*
 * Fills a read-only list with one product's bar codes when the dialog loads, over a connection
 * that must already be open, since the form neither opens nor closes it. A single query unites the
 * product's main code, flagged 1 and left out when null or empty, with its additional codes,
 * flagged 0, and sorts the main code first and the rest by code.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ExpImpCodeBars
{
	/// <summary>
	/// Kody kreskowe towaru: podstawowy, a po nim dodatkowe.
	/// </summary>
	public partial class frmKody : Form
	{
		private OleDbConnection m_myConnection;
		private int m_nIdTow;

		public frmKody(OleDbConnection A_Connection, int A_nIdTow)
		{
			InitializeComponent();

			m_myConnection = A_Connection;
			m_nIdTow = A_nIdTow;
		}

		void FrmKodyLoad(object sender, EventArgs e)
		{
			using (OleDbCommand myCommand = m_myConnection.CreateCommand())
			{
				myCommand.CommandText = "SELECT tw_PodstKodKresk AS w_Kod, 1 AS w_Podstawowy FROM tw__Towar";
				myCommand.CommandText += " WHERE (tw_Id = @idTow) AND (ISNULL(tw_PodstKodKresk, '') <> '')";
				myCommand.CommandText += " UNION ALL SELECT kk_Kod, 0 FROM tw_KodKreskowy WHERE (kk_IdTowar = @idTow)";
				myCommand.CommandText += " ORDER BY w_Podstawowy DESC, w_Kod";
				myCommand.Parameters.AddWithValue("@idTow", m_nIdTow);
				myCommand.ConvertNamedParametersToPositionalParameters();

				using (OleDbDataReader myReader = myCommand.ExecuteReader())
				{
					while (myReader.Read())
					{
						// Converted rather than cast, so that whatever integer type the driver
						// gives the literal flag still compares with 1.
						bool bPodstawowy = Convert.ToInt32(myReader.GetValue(1)) == 1;
						lvKody.Items.Add(new ListViewItem(new string[] { myReader.GetValue(0).ToString(), bPodstawowy ? "podstawowy" : "dodatkowy" }));
					}
					myReader.Close();
				}
			}
		}
	}
}
