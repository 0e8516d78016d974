/*
 * Rewrites a command written with @name placeholders into the positional "?" form, which OLE DB
 * binds by order, and rebuilds the parameter list to match the new order.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ExpImpCodeBars
{
    public static class OleDbCommandExtensions
    {
        public static void ConvertNamedParametersToPositionalParameters(this OleDbCommand command)
        {
            List<OleDbParameter> newParameters = new List<OleDbParameter>();

            // Every @word becomes "?" whether or not a parameter of that name exists; an unknown
            // name adds no parameter. Names match case-sensitively. A name used twice gets two
            // copies, so "a=@x OR b=@x" with @x=5 yields @parameter0 and @parameter1, both 5.
            command.CommandText = Regex.Replace(
                command.CommandText,
                @"(@\w*)",
                (Match match) =>
                {
                    var parameter = command.Parameters.OfType<OleDbParameter>().FirstOrDefault(a => a.ParameterName == match.Groups[1].Value);
                    if (parameter != null)
                    {
                        int index = newParameters.Count;
                        var newParameter = command.CreateParameter();
                        newParameter.OleDbType = parameter.OleDbType;
                        newParameter.ParameterName = "@parameter" + index;
                        newParameter.Value = parameter.Value;
                        newParameters.Add(newParameter);
                    }
                    return "?";
                });
            
            // The old collection is cleared only after the scan, because the lookup above still
            // reads it. Only type and value are carried over.
            command.Parameters.Clear();
            command.Parameters.AddRange(newParameters.ToArray());
            
        }
    }
}
