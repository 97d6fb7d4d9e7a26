/*
 * Extension helpers that write text, numbers, flags and dates into worksheet cells by row and
 * column, apply bold, italic or larger fonts for headers, and autofit column ranges. The numeric
 * overloads all pass through the nullable-decimal Set, which rounds the value and stores it as a
 * number. Other values are written as strings through Value or Text.
 */
using System;
using Syncfusion.XlsIO;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Selderex.Client.AdminTool.Reports.Types
{
    public static class XlsIOExtensions
    {
        /// <summary>
        /// Writes a bold header through SetAsHeader, then raises its font to 12 points.
        /// </summary>
        public static void SetAsLargeHeader(this IWorksheet sheet, int row, int col, string text)
        {
            sheet.SetAsHeader(row, col, text);
            sheet.Range[row, col].CellStyle.Font.Size = 12;
        }

        public static void SetAsHeader(this IWorksheet sheet, int row, int col, string text, bool italic = false)
        {
            sheet.Set(row, col, text);
            sheet.Range[row, col].CellStyle.Font.Bold = true;
            if (italic)
                sheet.Range[row, col].CellStyle.Font.Italic = true;
        }

        /// <summary>
        /// The int overload writes bold text but never italic.
        /// </summary>
        public static void SetAsHeader(this IWorksheet sheet, int row, int col, int value)
        {
            sheet.Set(row, col, value);
            sheet.Range[row, col].CellStyle.Font.Bold = true;
        }

        /// <summary>
        /// A true flag shows as "x", and false leaves the cell blank.
        /// </summary>
        public static void Set(this IWorksheet sheet, int row, int col, bool value)
        {
            sheet.Range[row, col].Value = value ? "x" : string.Empty;
        }

        public static void SetItalic(this IWorksheet sheet, int row, int col, string text, bool replaceReturn = false)
        {
            sheet.Set(row, col, text, replaceReturn);
            sheet.Range[row, col].CellStyle.Font.Italic = true;
        }

        /// <summary>
        /// When replaceReturn is set and HasValue accepts the text, carriage returns are removed
        /// and line feeds stay. A null text is written as an empty cell.
        /// </summary>
        public static void Set(this IWorksheet sheet, int row, int col, string text, bool replaceReturn = false)
        {
            if (replaceReturn && text.HasValue())
                text = text.Replace("\r", string.Empty);

            sheet.Range[row, col].Text = text ?? string.Empty;
        }

        public static void Set(this IWorksheet sheet, int row, int col, int value)
        {
            sheet.Range[row, col].Value = value.ToString();
        }

        public static void Set(this IWorksheet sheet, int row, int col, int? value)
        {
            sheet.Range[row, col].Value = value.HasValue ? value.Value.ToString() : string.Empty;
        }

        /// <summary>
        /// Null gives a blank cell. Otherwise Math.Round uses its default to-even rule, so 2.345
        /// with decimals 2 becomes 2.34, and 2.355 becomes 2.36. The cell stores a real number, not
        /// text.
        /// </summary>
        public static void Set(this IWorksheet sheet, int row, int col, decimal? value, int decimals = 2)
        {
            if (!value.HasValue)
                sheet.Range[row, col].Value = string.Empty;
            else
                sheet.Range[row, col].Number = (double) Math.Round(value.Value, decimals);
        }

        /// <summary>
        /// Routes through the nullable overload so the rounding lives in one place.
        /// </summary>
        public static void Set(this IWorksheet sheet, int row, int col, decimal value, int decimals = 2)
        {
            sheet.Set(row, col, (decimal?) value, decimals);
        }

        /// <summary>
        /// The explicit cast to decimal throws OverflowException for NaN, infinity, or values
        /// outside decimal's range.
        /// </summary>
        public static void Set(this IWorksheet sheet, int row, int col, double value, int decimals = 2)
        {
            sheet.Set(row, col, (decimal?) value, decimals);
        }

        public static void Set(this IWorksheet sheet, int row, int col, double? value, int decimals = 2)
        {
            sheet.Set(row, col, (decimal?) value, decimals);
        }

        /// <summary>
        /// The date is written as the text that ToRENTELIODateFormat returns, so the cell does not
        /// hold a date value.
        /// </summary>
        public static void SetAsDate(this IWorksheet sheet, int row, int col, DateTime value)
        {
            sheet.Range[row, col].Value = value.ToRENTELIODateFormat();
        }

        public static void SetAsDate(this IWorksheet sheet, int row, int col, DateTime? value)
        {
            sheet.Range[row, col].Value = value.HasValue ? value.ToRENTELIODateFormat() : string.Empty;
        }

        /// <summary>
        /// Autofits columns 1 through maxcols inclusive. A maxcols below 1 fits nothing.
        /// </summary>
        public static void AutoFit(this IWorksheet sheet, int maxcols)
        {
            for (int col = 1; col <= maxcols; col++)
                sheet.AutofitColumn(col);
        }

        /// <summary>
        /// Both bounds are inclusive: startcol 3 and maxcols 5 fit columns 3, 4 and 5. A startcol
        /// above maxcols does nothing.
        /// </summary>
        public static void AutoFit(this IWorksheet sheet, int startcol, int maxcols)
        {
            for (int col = startcol; col <= maxcols; col++)
                sheet.AutofitColumn(col);
        }
    }
}
