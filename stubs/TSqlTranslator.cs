// Stand-in (stubs/): translates the terminal's T-SQL into MariaDB's dialect for the MariaDB that stands in for SQL Server. It computes nothing itself.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace CYBEREL.WMS.Database.Client
{
    /// <summary>
    /// Rewrites the T-SQL constructs the terminal uses into MariaDB SQL (server started with
    /// sql_mode=MSSQL and lower_case_table_names=1, so [brackets] and name case need no change).
    /// Each step is a plain text rewrite; string literals and comments are masked first, so no
    /// step ever touches them. A @name that is not a client parameter stays a user variable.
    /// </summary>
    internal static class TSqlTranslator
    {
        private const RegexOptions Opts = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        // Placeholder for a masked string literal or comment: \u0001 index \u0002.
        private static readonly Regex Placeholder = new Regex("\u0001(\\d+)\u0002");
        // A line that begins a new statement of a batch.
        private static readonly Regex StatementStart = new Regex(@"\G[ \t\r]*(DECLARE|EXEC|EXECUTE|SET|INSERT|SELECT)\b", Opts);
        private static readonly Regex BatchKeyword = new Regex(@"(^|\n)[ \t\r]*(DECLARE|EXEC|EXECUTE|SET|INSERT)\b", Opts);
        private static readonly Regex Dbo = new Regex(@"\bdbo\.", Opts);
        private static readonly Regex IsNull = new Regex(@"\bISNULL\s*\(", Opts);
        private static readonly Regex GetDate = new Regex(@"\bGETDATE\s*\(\s*\)", Opts);
        private static readonly Regex DeclareTable = new Regex(@"^(\s*)DECLARE\s+@(\w+)\s+TABLE\s*(\(.*\))\s*$", Opts | RegexOptions.Singleline);
        private static readonly Regex DeclareVariable = new Regex(@"^(\s*)DECLARE\s+(@\w+)\s+(\w+).*$", Opts | RegexOptions.Singleline);
        // SQL Server's system data types (a length or precision may follow the name).
        private static readonly Regex SystemType = new Regex(@"^(bigint|int|smallint|tinyint|bit|decimal|numeric|money|smallmoney|float|real|date|datetime|datetime2|smalldatetime|datetimeoffset|time|char|varchar|nchar|nvarchar|text|ntext|uniqueidentifier|binary|varbinary|image|xml|sql_variant|sysname)$", Opts);
        private static readonly Regex OutputInto = new Regex(@"\s+OUTPUT\s+INSERTED\.(\w+)\s+INTO\s+@(\w+)", Opts);
        private static readonly Regex Exec = new Regex(@"^(\s*)EXEC(?:UTE)?\s+([\w.]+)(.*?)\s*$", Opts | RegexOptions.Singleline);
        private static readonly Regex NamedArgument = new Regex(@"^@\w+\s*=\s*", Opts);
        private static readonly Regex OutputMarker = new Regex(@"\s+OUT(PUT)?$", Opts);
        private static readonly Regex BareWord = new Regex(@"^[A-Za-z_]\w*$");
        private static readonly Regex Top = new Regex(@"(?<=\bSELECT\s+(DISTINCT\s+)?)TOP\s*(?:\(\s*(?<n>\d+)\s*\)|(?<n>\d+))\s*", Opts);

        public static string Translate(string sql)
        {
            if (string.IsNullOrEmpty(sql))
                return sql;
            List<string> masked = new List<string>();
            string text = Mask(sql, masked);
            text = SeparateStatements(text);

            // A table variable, declared before it is used, is collected as its declaration is
            // translated: every later statement refers to it as tv_<name>.
            string[] statements = text.Split(';');
            List<string> tableVariables = new List<string>();
            for (int i = 0; i < statements.Length; i++)
                statements[i] = TranslateStatement(statements[i], tableVariables);
            return Unmask(string.Join(";", statements), masked);
        }

        private static string TranslateStatement(string s, List<string> tableVariables)
        {
            s = Dbo.Replace(s, "");
            s = IsNull.Replace(s, "IFNULL(");
            s = GetDate.Replace(s, "NOW()");

            // declare @ID table (ID int)  ->  a temporary table tv_ID, dropped first if left over.
            Match m = DeclareTable.Match(s);
            if (m.Success)
            {
                tableVariables.Add(m.Groups[2].Value);
                return m.Groups[1].Value + "DROP TEMPORARY TABLE IF EXISTS tv_" + m.Groups[2].Value
                    + "; CREATE TEMPORARY TABLE tv_" + m.Groups[2].Value + " " + m.Groups[3].Value;
            }

            // DECLARE @v <type>  ->  reset of the user variable @v; a type SQL Server lacks is refused as it refuses it.
            m = DeclareVariable.Match(s);
            if (m.Success)
            {
                if (!SystemType.IsMatch(m.Groups[3].Value))
                    throw new InvalidOperationException("Cannot find data type " + m.Groups[3].Value + ".");
                return m.Groups[1].Value + "SET " + m.Groups[2].Value + " = NULL";
            }

            // INSERT ... OUTPUT inserted.ID INTO @t VALUES (...)  ->  the insert, then the new ID into tv_t.
            m = OutputInto.Match(s);
            if (m.Success)
                s = OutputInto.Replace(s, "", 1) + "; INSERT INTO tv_" + m.Groups[2].Value
                    + " (" + m.Groups[1].Value + ") VALUES (LAST_INSERT_ID())";

            foreach (string name in tableVariables)
                s = Regex.Replace(s, @"(?<![\w@])@" + name + @"\b", "tv_" + name, Opts);

            m = Exec.Match(s);
            if (m.Success)
                s = m.Groups[1].Value + "CALL " + m.Groups[2].Value + "(" + CallArguments(m.Groups[3].Value) + ")";

            return ReplaceTop(s);
        }

        /// <summary>
        /// EXEC arguments to CALL arguments: "@name = value" becomes value, OUTPUT is dropped and a
        /// bare word (T-SQL takes it as a string) is quoted. Positions must follow the procedure's.
        /// </summary>
        private static string CallArguments(string arguments)
        {
            if (arguments.Trim().Length == 0)
                return "";
            string[] parts = arguments.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                string a = NamedArgument.Replace(parts[i].Trim(), "");
                a = OutputMarker.Replace(a, "");
                if (BareWord.IsMatch(a) && !a.Equals("NULL", StringComparison.OrdinalIgnoreCase))
                    a = "'" + a + "'";
                parts[i] = a;
            }
            return string.Join(", ", parts);
        }

        /// <summary>
        /// SELECT TOP n / TOP(n)  ->  SELECT ... LIMIT n, where the LIMIT goes before the parenthesis
        /// that closes the enclosing subquery, or at the end of the statement.
        /// </summary>
        private static string ReplaceTop(string s)
        {
            Match m;
            while ((m = Top.Match(s)).Success)
            {
                int start = m.Index + m.Length, end = s.Length, depth = 0;
                for (int i = start; i < s.Length; i++)
                {
                    if (s[i] == '(')
                        depth++;
                    else if (s[i] == ')' && depth-- == 0)
                    {
                        end = i;
                        break;
                    }
                }
                while (end > start && char.IsWhiteSpace(s[end - 1]))
                    end--;
                s = s.Substring(0, m.Index) + s.Substring(start, end - start)
                    + " LIMIT " + m.Groups["n"].Value + s.Substring(end);
            }
            return s;
        }

        /// <summary>
        /// A batch with DECLARE/EXEC/SET/INSERT may put one statement per line without ';'. A ';'
        /// is added where a line at paren depth 0 starts a new statement after a completed one.
        /// A plain SELECT (even over many lines) is never split.
        /// </summary>
        private static string SeparateStatements(string s)
        {
            if (!BatchKeyword.IsMatch(s))
                return s;
            StringBuilder sb = new StringBuilder(s.Length + 8);
            int depth = 0, lastContent = -1; // lastContent: end of the last non-blank text not yet closed by ';'
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\n' && depth == 0 && lastContent >= 0 && StatementStart.IsMatch(s, i + 1))
                {
                    sb.Insert(lastContent, ';');
                    lastContent = -1;
                }
                sb.Append(c);
                if (c == '(')
                    depth++;
                else if (c == ')')
                    depth--;
                if (c == ';')
                    lastContent = -1;
                else if (!char.IsWhiteSpace(c))
                    lastContent = sb.Length;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Replaces every '...' literal and every comment with a placeholder. A -- comment becomes a
        /// /* */ comment, as MariaDB needs a space after -- and text appended after it would be lost.
        /// </summary>
        private static string Mask(string s, List<string> masked)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            int i = 0;
            while (i < s.Length)
            {
                int end;
                string piece;
                if (s[i] == '\'')
                {
                    end = i + 1;
                    while (end < s.Length && (s[end] != '\'' || (end + 1 < s.Length && s[end + 1] == '\'')))
                        end += s[end] == '\'' ? 2 : 1;
                    end = Math.Min(end + 1, s.Length);
                    piece = s.Substring(i, end - i);
                }
                else if (s[i] == '-' && i + 1 < s.Length && s[i + 1] == '-')
                {
                    end = s.IndexOfAny(new[] { '\r', '\n' }, i);
                    if (end < 0)
                        end = s.Length;
                    piece = "/*" + s.Substring(i + 2, end - i - 2).Replace("*/", "* /") + "*/";
                }
                else if (s[i] == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    end = end < 0 ? s.Length : end + 2;
                    piece = s.Substring(i, end - i);
                }
                else
                {
                    sb.Append(s[i++]);
                    continue;
                }
                sb.Append('\u0001').Append(masked.Count).Append('\u0002');
                masked.Add(piece);
                i = end;
            }
            return sb.ToString();
        }

        private static string Unmask(string s, List<string> masked)
        {
            return Placeholder.Replace(s, m => masked[int.Parse(m.Groups[1].Value)]);
        }
    }
}
