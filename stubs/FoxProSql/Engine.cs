// Part of the stand-in for the Visual FoxPro OLE DB provider (VFPOLEDB.1), which exists only on
// Windows. This file runs parsed statements on the DBF files of a folder (the database):
// SELECT (WHERE, GROUP BY, HAVING, UNION ALL, ORDER BY) into a DataTable of text columns,
// INSERT ... SELECT and CREATE TABLE. A statement it cannot run throws, as the provider does.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace FoxProSql
{
    /// <summary>Column names and rows of a query, values as the expressions produced them.</summary>
    internal class Result
    {
        public List<string> Names = new List<string>();
        public List<object[]> Rows = new List<object[]>();
    }

    public static class Engine
    {
        /// <summary>Runs a SELECT with the folder as the database; every column is text.</summary>
        public static DataTable Query(string folder, string sql)
        {
            QueryStatement query = Parser.Parse(sql) as QueryStatement;
            if (query == null)
                throw new InvalidOperationException("Not a query: " + sql);

            Result result = Run(folder, query);
            DataTable table = new DataTable();
            foreach (string name in result.Names)
                table.Columns.Add(name, typeof(string));
            foreach (object[] row in result.Rows)
                table.Rows.Add(Array.ConvertAll(row, Format));
            return table;
        }

        /// <summary>Runs CREATE TABLE or INSERT ... SELECT; returns the number of records added.</summary>
        public static int Execute(string folder, string sql)
        {
            object statement = Parser.Parse(sql);
            CreateStatement create = statement as CreateStatement;
            if (create != null)
            {
                DbfFile.Create(DbfFile.TablePath(folder, create.Table), create.Fields);
                return 0;
            }

            InsertStatement insert = statement as InsertStatement;
            if (insert == null)
                throw new InvalidOperationException("Only CREATE TABLE and INSERT can be executed: " + sql);

            string file = DbfFile.FindTable(folder, insert.Table);
            DbfTable target = DbfFile.Read(file);
            int[] positions = new int[insert.Columns.Count];
            for (int i = 0; i < positions.Length; i++)
            {
                positions[i] = target.IndexOf(insert.Columns[i]);
                if (positions[i] < 0)
                    throw new InvalidOperationException("Column '" + insert.Columns[i] + "' is not found.");
            }

            Result result = Run(folder, insert.Query);
            if (result.Names.Count != positions.Length)
                throw new InvalidOperationException("The number of columns does not match.");
            List<string[]> records = new List<string[]>();
            foreach (object[] row in result.Rows)
            {
                string[] record = new string[target.Fields.Count];
                for (int i = 0; i < positions.Length; i++)
                    record[positions[i]] = Format(row[i]);
                records.Add(record);
            }
            DbfFile.Append(file, records);
            return records.Count;
        }

        /// <summary>Runs a query: its SELECTs one after another, then ORDER BY on the whole result.</summary>
        internal static Result Run(string folder, QueryStatement query)
        {
            Result result = null;
            foreach (SelectPart part in query.Parts)
            {
                Result next = RunSelect(folder, part);
                if (result == null)
                {
                    result = next;
                }
                else
                {
                    if (next.Names.Count != result.Names.Count)
                        throw new InvalidOperationException("UNION needs the same number of columns in each SELECT.");
                    result.Rows.AddRange(next.Rows);
                }
            }

            if (query.OrderBy != null)
            {
                int column = result.Names.FindIndex(name => name.Equals(query.OrderBy, StringComparison.OrdinalIgnoreCase));
                if (column < 0)
                    throw new InvalidOperationException("ORDER BY column '" + query.OrderBy + "' is not in the result.");
                // OrderBy is a stable sort: rows with equal keys keep their order.
                result.Rows = result.Rows.OrderBy(row => row[column], Comparer<object>.Create(Expr.Compare)).ToList();
            }
            return result;
        }

        private static Result RunSelect(string folder, SelectPart part)
        {
            DbfTable table = DbfFile.Read(DbfFile.FindTable(folder, part.Table));
            foreach (ColumnExpr column in part.Columns)
            {
                column.Index = table.IndexOf(column.Name);
                if (column.Index < 0)
                    throw new InvalidOperationException("Column '" + column.Name + "' is not found.");
            }

            // The select list, with * expanded to the table's fields.
            Result result = new Result();
            List<Expr> items = new List<Expr>();
            foreach (SelectItem item in part.Items)
            {
                if (item.Expr != null)
                {
                    items.Add(item.Expr);
                    AddName(result.Names, item.Name ?? "Exp_" + items.Count);
                    continue;
                }
                for (int f = 0; f < table.Fields.Count; f++)
                {
                    ColumnExpr column = new ColumnExpr(table.Fields[f].Name);
                    column.Index = f;
                    items.Add(column);
                    AddName(result.Names, column.Name);
                }
            }

            // Without GROUP BY every record that passes WHERE is a group of its own. Groups keep
            // the order of their first record, and the select list is taken from that record.
            EvalContext context = new EvalContext();
            context.Folder = folder;
            List<List<string[]>> groups = new List<List<string[]>>();
            Dictionary<string, List<string[]>> byKey = new Dictionary<string, List<string[]>>(StringComparer.Ordinal);
            foreach (string[] row in table.Rows)
            {
                context.Row = row;
                if (part.Where != null && !Expr.Test(part.Where.Eval(context)))
                    continue;
                string key = part.GroupBy == null ? null
                    : string.Join("\u0001", part.GroupBy.ConvertAll(expr => Format(expr.Eval(context)).TrimEnd(' ')));
                List<string[]> group;
                if (key == null || !byKey.TryGetValue(key, out group))
                {
                    group = new List<string[]>();
                    groups.Add(group);
                    if (key != null)
                        byKey.Add(key, group);
                }
                group.Add(row);
            }

            foreach (List<string[]> group in groups)
            {
                context.Row = group[0];
                context.Group = part.GroupBy == null ? null : group;
                if (part.Having == null || Expr.Test(part.Having.Eval(context)))
                    result.Rows.Add(items.ConvertAll(item => item.Eval(context)).ToArray());
            }
            return result;
        }

        /// <summary>Adds a column name, made unique by a suffix when it is taken already.</summary>
        private static void AddName(List<string> names, string name)
        {
            string unique = name;
            for (int n = 2; names.Exists(x => x.Equals(unique, StringComparison.OrdinalIgnoreCase)); n++)
                unique = name + "_" + n;
            names.Add(unique);
        }

        /// <summary>A value as text: numbers invariant ("0", "1.5"), logicals T/F, dates YYYYMMDD.</summary>
        private static string Format(object value)
        {
            if (value is string)
                return (string)value;
            if (value is double)
                return ((double)value).ToString(CultureInfo.InvariantCulture);
            if (value is bool)
                return (bool)value ? "T" : "F";
            DateTime date = (DateTime)value;
            return date == DateTime.MinValue ? "" : date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }
    }
}
