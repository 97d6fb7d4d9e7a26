// Stand-in for DevExpress XtraReports (not served): prints a report to text lines. It walks the bands,
// repeats detail bands for the rows of their data member, and replaces the bracketed names in the texts
// of labels and table cells with the values of fields, calculated fields and parameters.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    internal class ReportPrinter
    {
        /// <summary>
        /// Calculated fields may name other calculated fields; deeper chains are taken for loops.
        /// </summary>
        private const int MaxExpressionDepth = 16;

        private static readonly Regex BracketedName = new Regex(@"\[([^\[\]]+)\]");
        private static readonly Regex SimpleFilter = new Regex(@"^\s*\[?(?<column>[\w.]+)\]?\s*==?\s*(?<value>.+?)\s*$");

        private readonly List<string> _Lines = new List<string>();
        /// <summary>
        /// The data rows now printing, outermost first.
        /// </summary>
        private readonly List<DataRow> _Rows = new List<DataRow>();
        /// <summary>
        /// The report and its subreports now printing, outermost first, with the data source each uses.
        /// </summary>
        private readonly List<XtraReport> _Reports = new List<XtraReport>();
        private readonly List<object> _Sources = new List<object>();
        private int _Depth;

        public List<string> Print(XtraReport report)
        {
            PrintReport(report, null);
            return _Lines;
        }

        private void PrintReport(XtraReport report, object parentSource)
        {
            PrintEventArgs e = new PrintEventArgs();
            report.OnBeforePrint(e);
            if (e.Cancel)
            {
                return;
            }
            object source = report.DataSource ?? parentSource;
            _Reports.Add(report);
            _Sources.Add(source);
            try
            {
                PrintBands(report.Bands, ResolveRows(source, report.DataMember, null, true));
            }
            finally
            {
                _Reports.RemoveAt(_Reports.Count - 1);
                _Sources.RemoveAt(_Sources.Count - 1);
            }
            report.OnAfterPrint();
        }

        /// <summary>
        /// Prints the once-only bands before and after the detail bands, and the detail bands once per
        /// row, or once when there is no data (rows null).
        /// </summary>
        private void PrintBands(IEnumerable<Band> bands, List<DataRow> rows)
        {
            List<Band> ordered = bands.OrderBy(Rank).ToList();
            foreach (Band band in ordered.Where(b => Rank(b) < 10))
            {
                PrintBand(band);
            }
            List<Band> details = ordered.Where(b => Rank(b) == 10).ToList();
            if (rows == null)
            {
                details.ForEach(PrintBand);
            }
            else
            {
                foreach (DataRow row in rows)
                {
                    _Rows.Add(row);
                    details.ForEach(PrintBand);
                    _Rows.RemoveAt(_Rows.Count - 1);
                }
            }
            foreach (Band band in ordered.Where(b => Rank(b) > 10))
            {
                PrintBand(band);
            }
        }

        private static int Rank(Band band)
        {
            switch (band)
            {
                case TopMarginBand _: return 1;
                case ReportHeaderBand _: return 2;
                case PageHeaderBand _: return 3;
                case GroupHeaderBand _: return 4;
                case VerticalHeaderBand _: return 5;
                case GroupFooterBand _: return 11;
                case PageFooterBand _: return 12;
                case BottomMarginBand _: return 13;
                default: return 10;
            }
        }

        private void PrintBand(Band band)
        {
            if (!BeforePrint(band))
            {
                return;
            }
            if (band is DetailReportBand detailReport)
            {
                // The filter is read after BeforePrint, where handlers may set it.
                object source = detailReport.DataSource ?? _Sources[_Sources.Count - 1];
                List<DataRow> rows = ResolveRows(source, detailReport.DataMember, detailReport.FilterString, false);
                _Sources.Add(source);
                PrintBands(detailReport.Bands, rows);
                _Sources.RemoveAt(_Sources.Count - 1);
            }
            foreach (XRControl control in band.Controls)
            {
                PrintControl(control);
            }
            band.OnAfterPrint();
        }

        private void PrintControl(XRControl control)
        {
            if (!BeforePrint(control))
            {
                return;
            }
            switch (control)
            {
                case SubreportBase subreport:
                    if (subreport.ReportSource != null)
                    {
                        PrintReport(subreport.ReportSource, _Sources[_Sources.Count - 1]);
                    }
                    break;
                case XRTable table:
                    foreach (XRTableRow row in table.Rows)
                    {
                        PrintTableRow(row);
                    }
                    break;
                case XRLabel _:
                case XRCheckBox _:
                    AddLine(Evaluate(control.Text));
                    break;
            }
            control.OnAfterPrint();
        }

        private void PrintTableRow(XRTableRow row)
        {
            if (!BeforePrint(row))
            {
                return;
            }
            List<string> texts = new List<string>();
            foreach (XRTableCell cell in row.Cells)
            {
                if (BeforePrint(cell))
                {
                    texts.Add(Evaluate(cell.Text));
                    cell.OnAfterPrint();
                }
            }
            AddLine(string.Join("  ", texts.Where(t => t.Length > 0)));
            row.OnAfterPrint();
        }

        /// <summary>
        /// Raises BeforePrint and tells whether the control prints: not cancelled and visible after the
        /// handlers ran.
        /// </summary>
        private static bool BeforePrint(XRControl control)
        {
            CancelEventArgs e = new CancelEventArgs();
            control.OnBeforePrint(e);
            return !e.Cancel && control.Visible;
        }

        private void AddLine(string line)
        {
            if (!string.IsNullOrWhiteSpace(line))
            {
                _Lines.Add(line);
            }
        }

        #region Data

        /// <summary>
        /// The rows a data member names in the data source, or null for unbound bands. A DataTable
        /// source gives its rows; a DataSet gives the table named, or the child table of the relation
        /// path (child rows of the enclosing row when one prints), or its first table when the member
        /// is empty and firstTableWhenEmpty is set.
        /// </summary>
        private List<DataRow> ResolveRows(object source, string dataMember, string filter, bool firstTableWhenEmpty)
        {
            List<DataRow> rows = null;
            if (source is DataTable dataTable)
            {
                rows = dataTable.Rows.Cast<DataRow>().ToList();
            }
            else if (source is DataSet dataSet)
            {
                if (string.IsNullOrEmpty(dataMember))
                {
                    if (firstTableWhenEmpty)
                    {
                        rows = dataSet.Tables.Count > 0 ? dataSet.Tables[0].Rows.Cast<DataRow>().ToList() : new List<DataRow>();
                    }
                }
                else
                {
                    rows = ResolveMember(dataSet, dataMember);
                }
            }
            return rows == null ? null : Filter(rows, filter);
        }

        private List<DataRow> ResolveMember(DataSet dataSet, string dataMember)
        {
            DataTable table = dataSet.Tables[dataMember];
            DataRelation relation = null;
            if (table == null)
            {
                string[] path = dataMember.Split('.');
                table = dataSet.Tables[path[0]];
                for (int i = 1; i < path.Length && table != null; i++)
                {
                    relation = table.ChildRelations.Cast<DataRelation>()
                        .FirstOrDefault(r => r.RelationName == path[i] || r.ChildTable.TableName == path[i]);
                    table = relation?.ChildTable;
                }
                if (table == null)
                {
                    return new List<DataRow>();
                }
            }
            else
            {
                // A table named on its own is still nested when an enclosing row is its parent.
                relation = _Rows.Select(r => r.Table).Reverse().SelectMany(t => t.ChildRelations.Cast<DataRelation>())
                    .FirstOrDefault(r => r.ChildTable == table);
            }
            if (relation != null)
            {
                DataRow parent = _Rows.LastOrDefault(r => r.Table == relation.ParentTable);
                if (parent != null)
                {
                    return parent.GetChildRows(relation).ToList();
                }
            }
            return table.Rows.Cast<DataRow>().ToList();
        }

        private List<DataRow> Filter(List<DataRow> rows, string filter)
        {
            if (string.IsNullOrWhiteSpace(filter))
            {
                return rows;
            }
            Match match = SimpleFilter.Match(filter);
            if (!match.Success || Regex.IsMatch(filter, @"\s(and|or)\s|[<>!]", RegexOptions.IgnoreCase))
            {
                return rows;
            }
            string column = match.Groups["column"].Value.Split('.').Last();
            string value = Format(ValueOfTerm(match.Groups["value"].Value.Trim(), out bool known));
            if (!known)
            {
                value = match.Groups["value"].Value.Trim();
            }
            return rows.Where(r => !r.Table.Columns.Contains(column) || Format(r[column]) == value).ToList();
        }

        #endregion

        #region Values

        /// <summary>
        /// Replaces each bracketed name in the text by its value.
        /// </summary>
        private string Evaluate(string text)
        {
            if (text.IndexOf('[') < 0)
            {
                return text;
            }
            return BracketedName.Replace(text, m => Format(ValueOf(m.Groups[1].Value.Trim())));
        }

        /// <summary>
        /// The value of a bracketed name: a parameter (Parameters.Name), a calculated field or a field of
        /// the rows now printing; unknown names have no value.
        /// </summary>
        private object ValueOf(string name)
        {
            if (name.StartsWith("Parameters.", StringComparison.Ordinal))
            {
                return ParameterValue(name.Substring("Parameters.".Length));
            }
            CalculatedField field = _Reports.AsEnumerable().Reverse().SelectMany(r => r.CalculatedFields).FirstOrDefault(f => f.Name == name);
            if (field != null)
            {
                if (_Depth >= MaxExpressionDepth)
                {
                    return null;
                }
                _Depth++;
                try
                {
                    return EvaluateExpression(field.Expression ?? string.Empty);
                }
                finally
                {
                    _Depth--;
                }
            }
            return FieldValue(name);
        }

        private object ParameterValue(string name)
        {
            Parameter parameter = _Reports.AsEnumerable().Reverse().Select(r => r.Parameters[name]).FirstOrDefault(p => p != null);
            return parameter?.Value;
        }

        /// <summary>
        /// A column of the innermost printing row that has it; a name with a table or relation before
        /// the column prefers the row of that table, then a row related to the current one, then the
        /// first row of that table.
        /// </summary>
        private object FieldValue(string name)
        {
            string[] parts = name.Split('.');
            string column = parts[parts.Length - 1];
            string owner = parts.Length > 1 ? parts[parts.Length - 2] : null;
            IEnumerable<DataRow> innermostFirst = _Rows.AsEnumerable().Reverse();
            if (owner != null)
            {
                DataRow own = innermostFirst.FirstOrDefault(r => r.Table.Columns.Contains(column) && IsNamed(r.Table, owner));
                if (own != null)
                {
                    return own[column];
                }
                DataSet dataSet = CurrentDataSet();
                DataTable table = dataSet?.Tables.Cast<DataTable>().FirstOrDefault(t => IsNamed(t, owner));
                if (table != null && table.Columns.Contains(column))
                {
                    foreach (DataRow row in innermostFirst)
                    {
                        DataRow related = Related(row, table);
                        if (related != null)
                        {
                            return related[column];
                        }
                    }
                    if (table.Rows.Count > 0)
                    {
                        return table.Rows[0][column];
                    }
                }
            }
            DataRow any = innermostFirst.FirstOrDefault(r => r.Table.Columns.Contains(column));
            return any?[column];
        }

        private static bool IsNamed(DataTable table, string name)
        {
            return table.TableName == name || table.ParentRelations.Cast<DataRelation>().Any(r => r.RelationName == name);
        }

        private static DataRow Related(DataRow row, DataTable table)
        {
            foreach (DataRelation relation in row.Table.ParentRelations)
            {
                if (relation.ParentTable == table)
                {
                    return row.GetParentRow(relation);
                }
            }
            foreach (DataRelation relation in row.Table.ChildRelations)
            {
                if (relation.ChildTable == table)
                {
                    return row.GetChildRows(relation).FirstOrDefault();
                }
            }
            return null;
        }

        private DataSet CurrentDataSet()
        {
            object source = _Sources.Count > 0 ? _Sources[_Sources.Count - 1] : null;
            return source as DataSet ?? (source as DataTable)?.DataSet;
        }

        /// <summary>
        /// Evaluates terms joined by +. Numbers add up; when any term is text, all join as text. An
        /// expression of another form prints as its text with the bracketed names replaced.
        /// </summary>
        private object EvaluateExpression(string expression)
        {
            List<string> terms = SplitTerms(expression);
            List<object> values = new List<object>();
            foreach (string term in terms)
            {
                object value = ValueOfTerm(term.Trim(), out bool known);
                if (!known)
                {
                    return Evaluate(expression);
                }
                values.Add(value);
            }
            if (values.Count == 1)
            {
                return values[0];
            }
            if (values.All(IsNumber))
            {
                return values.Sum(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture));
            }
            return string.Concat(values.Select(Format));
        }

        /// <summary>
        /// The value of one term: 'text', a number, [Name] or ?Parameter; known is false for anything
        /// else.
        /// </summary>
        private object ValueOfTerm(string term, out bool known)
        {
            known = true;
            if (term.Length >= 2 && term[0] == '\'' && term[term.Length - 1] == '\'')
            {
                return term.Substring(1, term.Length - 2).Replace("''", "'");
            }
            if (term.Length >= 2 && term[0] == '[' && term[term.Length - 1] == ']' && term.IndexOf('[', 1) < 0)
            {
                return ValueOf(term.Substring(1, term.Length - 2).Trim());
            }
            if (term.Length >= 2 && term[0] == '?')
            {
                return ParameterValue(term.Substring(1));
            }
            if (decimal.TryParse(term, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number))
            {
                return number;
            }
            known = false;
            return null;
        }

        /// <summary>
        /// Splits at each + outside quotes and brackets.
        /// </summary>
        private static List<string> SplitTerms(string expression)
        {
            List<string> terms = new List<string>();
            StringBuilder term = new StringBuilder();
            bool quoted = false;
            int brackets = 0;
            foreach (char c in expression)
            {
                if (c == '\'')
                {
                    quoted = !quoted;
                }
                else if (!quoted && c == '[')
                {
                    brackets++;
                }
                else if (!quoted && c == ']')
                {
                    brackets--;
                }
                else if (!quoted && brackets == 0 && c == '+')
                {
                    terms.Add(term.ToString());
                    term.Clear();
                    continue;
                }
                term.Append(c);
            }
            terms.Add(term.ToString());
            return terms;
        }

        private static bool IsNumber(object value)
        {
            switch (value)
            {
                case byte _:
                case short _:
                case int _:
                case long _:
                case float _:
                case double _:
                case decimal _:
                    return true;
                default:
                    return false;
            }
        }

        private static string Format(object value)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            if (value is IFormattable formattable)
            {
                return formattable.ToString(null, CultureInfo.CurrentCulture);
            }
            return value.ToString();
        }

        #endregion
    }
}
