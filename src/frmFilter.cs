using System;
using System.Data;
using System.Windows.Forms;

namespace ExpImpCodeBars
{
	/// <summary>
	/// Filtr listy towarów: rodzaj, fragment symbolu i nazwy, grupa oraz cecha.
	/// </summary>
	public partial class frmFilter : Form
	{
		public frmFilter(DataView A_dvGrupy, DataView A_dvCechy)
		{
			InitializeComponent();

			cmbRodzaj.Items.Add(new ComboItem("<wszystkie>", 0));
			cmbRodzaj.Items.Add(new ComboItem("T - towar", 1));
			cmbRodzaj.Items.Add(new ComboItem("U - usługa", 2));
			cmbRodzaj.Items.Add(new ComboItem("O - opakowanie zwrotne", 4));
			cmbRodzaj.Items.Add(new ComboItem("K - komplet", 8));
			cmbRodzaj.SelectedIndex = 0;

			FillCombo(cmbGrupa, A_dvGrupy, "<bez grupy>");
			FillCombo(cmbCecha, A_dvCechy, "<bez cechy>");
		}

		/// <summary>
		/// 0 - wszystkie, -1 - brak, pozostałe - identyfikator z widoku (kolumna 0) pokazany nazwą (kolumna 1)
		/// </summary>
		private static void FillCombo(ComboBox A_cmb, DataView A_dv, string A_strBrak)
		{
			A_cmb.Items.Add(new ComboItem("<wszystkie>", 0));
			A_cmb.Items.Add(new ComboItem(A_strBrak, -1));
			foreach (DataRowView row in A_dv)
			{
				A_cmb.Items.Add(new ComboItem(row[1].ToString(), row[0]));
			}
			A_cmb.SelectedIndex = 0;
		}
	}
}
