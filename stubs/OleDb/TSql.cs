// Part of the stand-in for the OLE DB provider and SQL Server: rewrites the T-SQL forms that the
// plug-in sends into PostgreSQL's, so that the plug-in's own SQL stays as it is.
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class TSql
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase;

        public static string ToPostgreSql(string sql)
        {
            // ? placeholders are bound by position: the n-th becomes the parameter @pn
            int position = 0;
            sql = Regex.Replace(sql, @"'[^']*'|\?", match => match.Value == "?" ? "@p" + position++ : match.Value);
            sql = Regex.Replace(sql, @"^IF object_id\('tempdb\.\.#(\w+)'\) IS NOT NULL DROP TABLE #\1$", "DROP TABLE IF EXISTS pg_temp.$1", Options);
            sql = Regex.Replace(sql, @"^CREATE TABLE #", "CREATE TEMP TABLE #", Options);
            sql = Regex.Replace(sql, @"^INSERT\s+(?!INTO\b)", "INSERT INTO ", Options);

            // UPDATE t SET t.c = ... FROM t INNER JOIN u ON ... [WHERE ...]
            Match update = Regex.Match(sql, @"^UPDATE (\S+) SET (.+?) FROM \1 INNER JOIN (\S+) ON (.+?)(?: WHERE (.+))?$", Options);
            if (update.Success)
            {
                string table = update.Groups[1].Value;
                sql = "UPDATE " + table + " SET " + Regex.Replace(update.Groups[2].Value, @"(^|,\s*)" + Regex.Escape(table) + @"\.", "$1")
                    + " FROM " + update.Groups[3].Value + " WHERE (" + update.Groups[4].Value + ")"
                    + (update.Groups[5].Success ? " AND (" + update.Groups[5].Value + ")" : "");
            }

            sql = Regex.Replace(sql, @"#(\w+)", "$1");
            sql = Regex.Replace(sql, @"\s+COLLATE database_default\b", "", Options);
            sql = Regex.Replace(sql, @"\bISNULL\(", "COALESCE(", Options);
            sql = Regex.Replace(sql, @"\bGETDATE\(\)", "LOCALTIMESTAMP", Options);
            sql = Regex.Replace(sql, @"\bNVARCHAR\b", "VARCHAR", Options);
            // + beside a string literal joins strings
            sql = Regex.Replace(sql, @"'\s*\+|\+\s*'", match => match.Value.Replace("+", "||"));
            // (SELECT expression FROM ... FOR XML PATH('')) joins the rows' values into one string
            sql = Regex.Replace(sql, @"\(SELECT ((?:(?!SELECT).)+?) FROM ((?:(?!SELECT).)+?) FOR XML PATH\(''\)\)", "(SELECT string_agg($1, '') FROM $2)", Options);
            return sql;
        }

        /// <summary>
        /// PostgreSQL folds unquoted names to lower case; SQL Server keeps a result column's name as
        /// the statement writes it.
        /// </summary>
        public static string NameAsWritten(string name, string sql)
        {
            Match written = Regex.Match(sql, @"\b" + Regex.Escape(name) + @"\b", Options);
            return written.Success ? written.Value : name;
        }
    }
}
