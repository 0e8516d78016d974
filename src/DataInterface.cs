/*
 * Shared helpers for the add-in. They hold the registry path and the marker symbol read by the
 * settings form, a loader that copies an OLE DB query result into a standalone DataView, and an
 * MD5 hex digest function.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Security.Cryptography;

namespace ExpImpCodeBars
{
	/// <summary>
	/// Description of DataInterface.
	/// </summary>
    public class DataInterface
    {
        /// <summary>
        /// frmParametry appends "\\Parametry" to this path and opens it under HKEY_CURRENT_USER.
        /// </summary>
        public static string AppRegistryPath = "SOFTWARE\\FENVEREN\\ExpImpCodeBars";
        /// <summary>
        /// Written to and searched in adr__Ewid.adr_Symbol to find the row holding the stored mode
        /// and PLU flag.
        /// </summary>
        public static string AppId = "ExpImpCodeBars";
 
        public static DataView GetDataView(OleDbConnection connection, string sql)
        {
            // An empty result still gives a table with every column and no rows. Duplicate column
            // names in the query make Columns.Add throw.
            DataView dv = new DataView(new DataTable("tabela"));
            object[] values;

            using (OleDbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                // Timeout in seconds for the query, so long-running selects are allowed up to four
                // minutes.
                command.CommandTimeout = 240;

                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    values = new object[reader.FieldCount];

                    // pobranie listy kolumn i ich typow
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        dv.Table.Columns.Add(new DataColumn(reader.GetName(i), reader.GetFieldType(i)));
                    }


                    // przepisanie danych
                    dv.Table.BeginLoadData();
                    // BeginLoadData above suspends notifications, index upkeep and constraints
                    // until EndLoadData, which speeds up the row-by-row copy.
                    while (reader.Read())
                    {
                        reader.GetValues(values);
                        dv.Table.Rows.Add(values);
                    }
                    reader.Close();
                    dv.Table.EndLoadData();
                }
            }
            return dv;
        }


        public static string MD5(string A_strText)
        {
            StringBuilder sbSumaMD5 = null;
            byte[] btText = null;
            string strSumaMD5 = "";

            try
            {
                MD5CryptoServiceProvider oMD5 = new MD5CryptoServiceProvider();

                btText = System.Text.Encoding.UTF8.GetBytes(A_strText);
                btText = oMD5.ComputeHash(btText);

                sbSumaMD5 = new StringBuilder();
                // Each byte becomes two lowercase hex digits, so a result is always 32 characters.
                // Any exception, such as one from a null argument, gives an empty string instead.
                foreach (byte oDATA in btText)
                {
                    sbSumaMD5.Append(oDATA.ToString("x2").ToLower());
                }
                strSumaMD5 = sbSumaMD5.ToString();
            }
            catch (Exception)
            {
                strSumaMD5 = "";
            }
            return strSumaMD5;
        }
    }
}
