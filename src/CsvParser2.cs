/*
 * Scans the text once, filling the current field and row; a quoted flag makes commas and line
 * breaks plain field text.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>Reads CSV text (commas, quoted fields with "" for a quote, CRLF or LF rows) into rows of fields.</summary>
public static class CsvParser2
{
    public static string[][] Parse(string text)
    {
        List<string[]> rows = new List<string[]>();
        List<string> row = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (quoted)
            {
                // A doubled quote inside quotes appends one quote and skips the second, so "a""b"
                // gives a"b; a lone quote ends quoting.
                if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                else if (c == '"') { quoted = false; }
                else { field.Append(c); }
            }
            else if (c == '"') { quoted = true; }
            else if (c == ',') { row.Add(field.ToString()); field.Clear(); }
            else if (c == '\n' || c == '\r')
            {
                // CR then LF ends one row, not two.
                if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') { i++; }
                row.Add(field.ToString()); field.Clear();
                rows.Add(row.ToArray()); row.Clear();
            }
            else { field.Append(c); }
        }
        // Keeps a last row that has no trailing line break; empty text gives no rows.
        if (field.Length > 0 || row.Count > 0)
        {
            row.Add(field.ToString());
            rows.Add(row.ToArray());
        }
        return rows.ToArray();
    }
}
