// Stands in for MS SQL Server (TDS endpoint) and forwards every statement to PostgreSQL through Npgsql.
// This file turns a T-SQL batch into PostgreSQL statements by general rules only: brackets and dbo.
// dropped, GETDATE() and ISNULL() mapped, EXEC name @a = x turned into a function call with named
// arguments, INSERT without INTO, SELECT TOP n, IF <condition> <statement>, @variables to $n.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>
    /// One PostgreSQL statement ready to run.
    /// </summary>
    internal sealed class Statement
    {
        /// <summary>
        /// PostgreSQL text with $1, $2, ... in place of the T-SQL variables.
        /// </summary>
        internal string Sql;

        /// <summary>
        /// The T-SQL variable names (without '@') bound to $1, $2, ... in that order.
        /// </summary>
        internal List<string> Variables = new List<string>();

        /// <summary>
        /// For IF &lt;condition&gt; &lt;statement&gt;: a SELECT of the condition; the statement runs only
        /// when it is true.
        /// </summary>
        internal Statement Condition;

        /// <summary>
        /// A T-SQL session option (SET NOCOUNT ON, ...) that has no PostgreSQL counterpart.
        /// </summary>
        internal bool Ignored;

        /// <summary>
        /// The first word of the PostgreSQL text, upper case (SELECT, INSERT, UPDATE, DELETE, ...).
        /// </summary>
        internal string Verb => Regex.Match(Sql, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
    }

    /// <summary>
    /// Translates T-SQL into PostgreSQL.
    /// </summary>
    internal static class SqlTranslator
    {
        private const RegexOptions Ci = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        private const string Dml = "SELECT|INSERT|UPDATE|DELETE|EXEC|EXECUTE";

        private static readonly Regex LineStartDml = new Regex(@"\G[ \t]*(" + Dml + @")\b", Ci);
        private static readonly Regex StartsWithDml = new Regex(@"^\s*(" + Dml + @")\b", Ci);
        private static readonly Regex SessionOption = new Regex(@"^SET\s+\w+(\s*,\s*\w+)*\s+(ON|OFF)$", Ci);
        private static readonly Regex TrailingOption = new Regex(@"\s+SET\s+\w+(\s*,\s*\w+)*\s+(ON|OFF)$", Ci);
        private static readonly Regex Literal = new Regex("\u0001(\\d+)\u0002");

        #region Batches

        /// <summary>
        /// Splits a batch into statements and translates each one.
        /// </summary>
        internal static List<Statement> TranslateBatch(string batch)
        {
            var literals = new List<string>();
            string masked = Mask(batch, literals);
            var statements = new List<Statement>();
            foreach (string part in Regex.Split(masked, @"^[ \t]*GO[ \t]*\r?$", Ci | RegexOptions.Multiline))
            {
                foreach (string text in Split(part))
                {
                    statements.Add(Translate(text, literals));
                }
            }
            return statements;
        }

        /// <summary>
        /// A stored procedure called by name (CommandType.StoredProcedure): the same function call an
        /// EXEC statement becomes, the parameters bound by name.
        /// </summary>
        internal static Statement TranslateCall(string procedure, IEnumerable<string> parameterNames)
        {
            var call = new StringBuilder("EXEC " + procedure);
            string separator = " ";
            foreach (string name in parameterNames)
            {
                call.Append(separator).Append(name).Append(" = ").Append(name);
                separator = ", ";
            }
            return TranslateBatch(call.ToString())[0];
        }

        /// <summary>
        /// Replaces string literals, quoted identifiers and dollar-quoted bodies with numbered
        /// placeholders, drops comments and [brackets], so the rules below only see code.
        /// </summary>
        private static string Mask(string sql, List<string> literals)
        {
            var sb = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                char next = i + 1 < sql.Length ? sql[i + 1] : '\0';
                int end;
                if (c == '\'' || c == '"')
                {
                    // A doubled quote stands for one quote inside the literal.
                    end = i + 1;
                    while (end < sql.Length)
                    {
                        if (sql[end] == c)
                        {
                            if (end + 1 < sql.Length && sql[end + 1] == c)
                            {
                                end += 2;
                                continue;
                            }
                            break;
                        }
                        end++;
                    }
                    end = Math.Min(end + 1, sql.Length);
                }
                else if (c == '$' && (i == 0 || !char.IsLetterOrDigit(sql[i - 1])) && Regex.Match(sql.Substring(i), @"^\$([A-Za-z_]\w*)?\$") is { Success: true } tag)
                {
                    int close = sql.IndexOf(tag.Value, i + tag.Length, StringComparison.Ordinal);
                    end = close < 0 ? sql.Length : close + tag.Length;
                }
                else if (c == '[')
                {
                    end = sql.IndexOf(']', i);
                    end = end < 0 ? sql.Length : end;
                    sb.Append(sql, i + 1, end - i - 1);
                    i = end + 1;
                    continue;
                }
                else if (c == '-' && next == '-')
                {
                    end = sql.IndexOf('\n', i);
                    i = end < 0 ? sql.Length : end;
                    sb.Append(' ');
                    continue;
                }
                else if (c == '/' && next == '*')
                {
                    end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    sb.Append(' ');
                    continue;
                }
                else
                {
                    sb.Append(c);
                    i++;
                    continue;
                }
                sb.Append('\u0001').Append(literals.Count).Append('\u0002');
                literals.Add(sql.Substring(i, end - i));
                i = end;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Cuts at ';' and, as T-SQL needs no separator, where a SELECT/INSERT/UPDATE/DELETE/EXEC
        /// starts a line after a complete DML statement (not inside parentheses, not after UNION,
        /// not the SELECT of an INSERT ... SELECT).
        /// </summary>
        private static IEnumerable<string> Split(string masked)
        {
            var current = new StringBuilder();
            int depth = 0;
            for (int i = 0; i < masked.Length; i++)
            {
                char c = masked[i];
                if (c == '(')
                {
                    depth++;
                }
                else if (c == ')')
                {
                    depth--;
                }
                else if (c == ';' && depth == 0)
                {
                    if (current.ToString().Trim().Length > 0)
                    {
                        yield return current.ToString();
                    }
                    current.Clear();
                    continue;
                }
                else if (c == '\n' && depth == 0 && i + 1 < masked.Length)
                {
                    Match keyword = LineStartDml.Match(masked, i + 1);
                    string sofar = current.ToString();
                    Match first = StartsWithDml.Match(sofar);
                    if (keyword.Success && first.Success
                        && !(keyword.Groups[1].Value.Equals("SELECT", StringComparison.OrdinalIgnoreCase) && first.Groups[1].Value.Equals("INSERT", StringComparison.OrdinalIgnoreCase))
                        && !Regex.IsMatch(sofar, @"\b(UNION|ALL|EXCEPT|INTERSECT)\s*$", Ci))
                    {
                        yield return sofar;
                        current.Clear();
                        continue;
                    }
                }
                current.Append(c);
            }
            if (current.ToString().Trim().Length > 0)
            {
                yield return current.ToString();
            }
        }

        #endregion

        #region Statements

        private static Statement Translate(string masked, List<string> literals)
        {
            string text = masked.Trim();
            if (SessionOption.IsMatch(text))
            {
                return new Statement { Sql = string.Empty, Ignored = true };
            }

            // SqlClient appends its own option reset (" SET NO_BROWSETABLE OFF") without a separator.
            if (StartsWithDml.IsMatch(text))
            {
                text = TrailingOption.Replace(text, string.Empty);
            }
            text = Regex.Replace(text, @"\bdbo\s*\.\s*", string.Empty, Ci);
            text = Regex.Replace(text, @"\bGETDATE\s*\(\s*\)", "LOCALTIMESTAMP", Ci);
            text = Regex.Replace(text, @"\bISNULL\s*\(", "COALESCE(", Ci);
            // PostgreSQL keeps the unquoted names in lower case; a name compared in the catalog
            // views is folded the same way.
            text = Regex.Replace(text, "\\b(table_name|column_name|routine_name)(\\s*=\\s*)\u0001(\\d+)\u0002", m =>
            {
                int n = int.Parse(m.Groups[3].Value);
                literals[n] = literals[n].ToLowerInvariant();
                return m.Value;
            }, Ci);

            Match conditional = Regex.Match(text, @"^IF\s+", Ci);
            if (conditional.Success)
            {
                int bodyStart = FindStatementStart(text, conditional.Length);
                Statement body = Translate(text.Substring(bodyStart), literals);
                body.Condition = Translate("SELECT " + text.Substring(conditional.Length, bodyStart - conditional.Length), literals);
                return body;
            }

            Match exec = Regex.Match(text, @"^EXEC(UTE)?\s+([\w.]+)\s*(.*)$", Ci | RegexOptions.Singleline);
            if (exec.Success)
            {
                text = "SELECT * FROM " + exec.Groups[2].Value + "(" + NamedArguments(exec.Groups[3].Value) + ")";
            }
            text = Regex.Replace(text, @"^INSERT\s+(?!INTO\b)", "INSERT INTO ", Ci);
            Match top = Regex.Match(text, @"^SELECT\s+(DISTINCT\s+)?TOP\s*\(?\s*(\d+)\s*\)?\s+", Ci);
            if (top.Success)
            {
                text = "SELECT " + top.Groups[1].Value + text.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
            }

            var statement = new Statement();
            text = Regex.Replace(text, @"(?<![\w@$])@(\w+)", m =>
            {
                int index = statement.Variables.FindIndex(v => v.Equals(m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                {
                    statement.Variables.Add(m.Groups[1].Value);
                    index = statement.Variables.Count - 1;
                }
                return "$" + (index + 1);
            });
            statement.Sql = Literal.Replace(text, m => literals[int.Parse(m.Groups[1].Value)]);
            return statement;
        }

        /// <summary>
        /// The position where the statement of IF &lt;condition&gt; &lt;statement&gt; begins: the first
        /// statement keyword outside parentheses.
        /// </summary>
        private static int FindStatementStart(string text, int from)
        {
            int depth = 0;
            for (int i = from; i < text.Length; i++)
            {
                if (text[i] == '(')
                {
                    depth++;
                }
                else if (text[i] == ')')
                {
                    depth--;
                }
                else if (depth == 0 && (i == 0 || !char.IsLetterOrDigit(text[i - 1]))
                    && Regex.Match(text.Substring(i), @"^(" + Dml + @"|SET|BEGIN|RETURN)\b", Ci).Success)
                {
                    return i;
                }
            }
            throw new TdsError(156, "Incorrect syntax near the keyword 'IF'.");
        }

        /// <summary>
        /// "@A = x, @B = y" becomes "a" => x, "b" => y (the function's arguments are the parameter
        /// names in lower case); a value without a name stays positional.
        /// </summary>
        private static string NamedArguments(string arguments)
        {
            var result = new List<string>();
            int depth = 0;
            int start = 0;
            for (int i = 0; i <= arguments.Length; i++)
            {
                char c = i < arguments.Length ? arguments[i] : ',';
                if (c == '(')
                {
                    depth++;
                }
                else if (c == ')')
                {
                    depth--;
                }
                else if (c == ',' && depth == 0)
                {
                    string argument = arguments.Substring(start, i - start).Trim();
                    start = i + 1;
                    if (argument.Length == 0)
                    {
                        continue;
                    }
                    argument = Regex.Replace(argument, @"\s+OUT(PUT)?$", string.Empty, Ci);
                    Match named = Regex.Match(argument, @"^@(\w+)\s*=\s*(.*)$", RegexOptions.Singleline);
                    result.Add(named.Success ? "\"" + named.Groups[1].Value.ToLowerInvariant() + "\" => " + named.Groups[2].Value : argument);
                }
            }
            return string.Join(", ", result);
        }

        #endregion
    }
}
