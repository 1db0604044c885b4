// Part of the stand-in for the Visual FoxPro OLE DB provider (VFPOLEDB.1), which exists only on
// Windows. This file turns the SQL text the program sends (SELECT with WHERE, GROUP BY, HAVING,
// ORDER BY and UNION ALL; INSERT ... SELECT; CREATE TABLE) into statement objects and
// expression trees (see Expressions.cs). Anything it does not understand throws.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace FoxProSql
{
    internal enum TokenKind
    {
        Word,
        Number,
        Text,
        Symbol,
        End
    }

    internal class Token
    {
        public TokenKind Kind;
        public string Text;
        public int Start;
    }

    internal class Lexer
    {
        private static readonly TokenKind[] Kinds = { TokenKind.Word, TokenKind.Number, TokenKind.Text, TokenKind.Symbol };
        /// <summary>
        /// Only single-quoted strings are read here. Visual FoxPro also delimits strings with
        /// double quotes and square brackets.
        /// </summary>
        private static readonly Regex Pattern = new Regex(@"\G\s*(?:(?<Word>[\p{L}_][\p{L}\p{Nd}_]*)|(?<Number>[0-9]+(?:\.[0-9]*)?|\.[0-9]+)"
            + @"|'(?<Text>[^']*)'|(?<Symbol>!=|<>|<=|>=|\S))");

        public readonly string Source;
        public int Pos;

        public Lexer(string source)
        {
            Source = source;
        }

        public Token Next()
        {
            Match match = Pattern.Match(Source, Pos);
            Token token = new Token();
            token.Kind = TokenKind.End;
            token.Text = "";
            token.Start = Source.Length;
            Pos = match.Success ? match.Index + match.Length : Source.Length;
            foreach (TokenKind kind in Kinds)
            {
                Group group = match.Groups[kind.ToString()];
                if (match.Success && group.Success)
                {
                    token.Kind = kind;
                    token.Text = group.Value;
                    token.Start = kind == TokenKind.Text ? group.Index - 1 : group.Index;
                }
            }
            return token;
        }
    }

    internal class SelectItem
    {
        public Expr Expr;   // null for *
        public string Name; // alias or column name as written; null when unnamed
    }

    /// <summary>One SELECT of a statement, without UNION and ORDER BY.</summary>
    internal class SelectPart
    {
        public List<SelectItem> Items = new List<SelectItem>();
        public string Table;
        public Expr Where;
        public List<Expr> GroupBy;
        public Expr Having;
        /// <summary>Every column named in this SELECT, bound to the table when it runs.</summary>
        public List<ColumnExpr> Columns = new List<ColumnExpr>();
    }

    internal class QueryStatement
    {
        public List<SelectPart> Parts = new List<SelectPart>();
        /// <summary>The result column of ORDER BY; null when there is none.</summary>
        public string OrderBy;
    }

    internal class InsertStatement
    {
        public string Table;
        public List<string> Columns = new List<string>();
        public QueryStatement Query;
    }

    internal class CreateStatement
    {
        public string Table;
        public List<KeyValuePair<string, int>> Fields = new List<KeyValuePair<string, int>>();
    }

    internal class Parser
    {
        private static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "from", "where", "group", "by", "having", "order", "union", "all", "and", "or",
            "not", "in", "like", "between", "is", "null", "as", "into", "insert", "create", "table"
        };

        private static readonly string[] ComparisonOperators = { "=", "!=", "<>", "<=", ">=", "<", ">" };

        private readonly Lexer lexer;
        private Token token;
        private List<ColumnExpr> columns = new List<ColumnExpr>();

        private Parser(string sql)
        {
            lexer = new Lexer(sql);
            token = lexer.Next();
        }

        /// <summary>Parses one statement: a QueryStatement, InsertStatement or CreateStatement.</summary>
        public static object Parse(string sql)
        {
            Parser parser = new Parser(sql);
            object statement;
            if (parser.Is("select"))
                statement = parser.ParseQuery();
            else if (parser.Is("insert"))
                statement = parser.ParseInsert();
            else if (parser.Is("create"))
                statement = parser.ParseCreate();
            else
                throw parser.Error();
            if (parser.token.Kind != TokenKind.End)
                throw parser.Error();
            return statement;
        }

        private QueryStatement ParseQuery()
        {
            QueryStatement query = new QueryStatement();
            query.Parts.Add(ParseSelect());
            while (Accept("union"))
            {
                // UNION must be followed by ALL in this stub. Visual FoxPro also accepts plain
                // UNION, which drops duplicate rows.
                Expect("all");
                query.Parts.Add(ParseSelect());
            }
            if (Accept("order"))
            {
                Expect("by");
                // Takes a single result column name. Visual FoxPro also accepts a comma-separated
                // list, column numbers, and ASC or DESC.
                query.OrderBy = ExpectName();
            }
            return query;
        }

        private SelectPart ParseSelect()
        {
            SelectPart part = new SelectPart();
            List<ColumnExpr> outer = columns;
            columns = part.Columns;

            Expect("select");
            do
            {
                SelectItem item = new SelectItem();
                if (!Accept("*"))
                {
                    item.Expr = ParseExpression();
                    if (Accept("as"))
                        item.Name = ExpectName();
                    else if (item.Expr is ColumnExpr)
                        item.Name = ((ColumnExpr)item.Expr).Name;
                }
                part.Items.Add(item);
            }
            while (Accept(","));

            Expect("from");
            part.Table = ReadTableName();
            if (Accept("where"))
                part.Where = ParseExpression();
            if (Accept("group"))
            {
                Expect("by");
                part.GroupBy = new List<Expr>();
                do
                {
                    part.GroupBy.Add(ParseExpression());
                }
                while (Accept(","));
                if (Accept("having"))
                    part.Having = ParseExpression();
            }

            columns = outer;
            return part;
        }

        private InsertStatement ParseInsert()
        {
            InsertStatement insert = new InsertStatement();
            Expect("insert");
            Expect("into");
            insert.Table = ReadTableName();
            Expect("(");
            do
            {
                insert.Columns.Add(ExpectName());
            }
            while (Accept(","));
            Expect(")");
            if (!Is("select"))
                throw Error();
            insert.Query = ParseQuery();
            return insert;
        }

        private CreateStatement ParseCreate()
        {
            CreateStatement create = new CreateStatement();
            Expect("create");
            Expect("table");
            create.Table = ReadTableName();
            Expect("(");
            do
            {
                string name = ExpectName();
                // Every field must be varchar(n) in this stub. Visual FoxPro CREATE TABLE also
                // takes other types such as C(n), N(n,d) and D.
                Expect("varchar");
                Expect("(");
                int width;
                if (token.Kind != TokenKind.Number || !int.TryParse(token.Text, NumberStyles.None, CultureInfo.InvariantCulture, out width))
                    throw Error();
                Advance();
                Expect(")");
                if (Accept("not"))
                    Expect("null");
                else
                    Accept("null");
                create.Fields.Add(new KeyValuePair<string, int>(name, width));
            }
            while (Accept(","));
            Expect(")");
            return create;
        }

        /// <summary>
        /// Reads a table name as raw text up to a blank, comma or parenthesis, since it may be a
        /// path such as /tmp/out\xlbs.DBF.
        /// </summary>
        private string ReadTableName()
        {
            int start = token.Start;
            int pos = start;
            string source = lexer.Source;
            while (pos < source.Length && !char.IsWhiteSpace(source[pos]) && "(),".IndexOf(source[pos]) < 0)
                pos++;
            if (pos == start)
                throw Error();
            lexer.Pos = pos;
            Advance();
            return source.Substring(start, pos - start);
        }

        // Precedence, loosest first: OR, AND, NOT/!, comparison (BETWEEN, IN, LIKE, IS), + -, * /, unary -.
        private Expr ParseExpression()
        {
            return ParseLeftToRight(ParseAnd, "or");
        }

        private Expr ParseAnd()
        {
            return ParseLeftToRight(ParseNot, "and");
        }

        private Expr ParseNot()
        {
            if (Accept("not") || Accept("!"))
                return new NotExpr(ParseNot());
            return ParseComparison();
        }

        private Expr ParseComparison()
        {
            Expr left = ParseSum();
            string op = Array.Find(ComparisonOperators, Is);
            if (op != null)
            {
                Advance();
                return new BinaryExpr(op, left, ParseSum());
            }
            if (Accept("is"))
            {
                bool isNot = Accept("not");
                Expect("null");
                Expr isNull = new CallExpr("ISNULL", new List<Expr> { left });
                return isNot ? new NotExpr(isNull) : isNull;
            }

            bool negate = Accept("not");
            Expr result;
            if (Accept("between"))
            {
                Expr low = ParseSum();
                Expect("and");
                Expr high = ParseSum();
                result = new BinaryExpr("and", new BinaryExpr(">=", left, low), new BinaryExpr("<=", left, high));
            }
            else if (Accept("like"))
            {
                result = new BinaryExpr("like", left, ParseSum());
            }
            else if (Accept("in"))
            {
                Expect("(");
                if (Is("select"))
                {
                    result = new InQueryExpr(left, ParseQuery());
                }
                else
                {
                    // x IN (a, b) is x = a OR x = b.
                    result = new BinaryExpr("=", left, ParseSum());
                    while (Accept(","))
                        result = new BinaryExpr("or", result, new BinaryExpr("=", left, ParseSum()));
                }
                Expect(")");
            }
            else if (negate)
            {
                throw Error();
            }
            else
            {
                return left;
            }
            return negate ? new NotExpr(result) : result;
        }

        private Expr ParseSum()
        {
            return ParseLeftToRight(ParseTerm, "+", "-");
        }

        private Expr ParseTerm()
        {
            return ParseLeftToRight(ParseUnary, "*", "/");
        }

        private Expr ParseUnary()
        {
            if (Accept("-"))
                return new BinaryExpr("-", new ConstantExpr(0.0), ParseUnary());
            return ParsePrimary();
        }

        private Expr ParsePrimary()
        {
            Token current = token;
            if (current.Kind == TokenKind.Number)
            {
                double number;
                if (!double.TryParse(current.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                    throw Error();
                Advance();
                return new ConstantExpr(number);
            }
            if (current.Kind == TokenKind.Text)
            {
                Advance();
                return new ConstantExpr(current.Text);
            }
            if (Accept("("))
            {
                Expr inner = ParseExpression();
                Expect(")");
                return inner;
            }
            if (current.Kind != TokenKind.Word || Reserved.Contains(current.Text))
                throw Error();

            Advance();
            if (!Accept("("))
            {
                ColumnExpr column = new ColumnExpr(current.Text);
                columns.Add(column);
                return column;
            }
            if (current.Text.Equals("count", StringComparison.OrdinalIgnoreCase))
            {
                // COUNT is accepted only as COUNT(*) here. Visual FoxPro also takes
                // COUNT(expression) and COUNT(DISTINCT ...).
                Expect("*");
                Expect(")");
                return new CountExpr();
            }
            List<Expr> args = new List<Expr>();
            if (!Accept(")"))
            {
                do
                {
                    args.Add(ParseExpression());
                }
                while (Accept(","));
                Expect(")");
            }
            return new CallExpr(current.Text, args);
        }

        /// <summary>operand { op operand }, for left-associative operators of one precedence.</summary>
        private Expr ParseLeftToRight(Func<Expr> operand, params string[] operators)
        {
            Expr left = operand();
            string op;
            while ((op = Array.Find(operators, Is)) != null)
            {
                Advance();
                left = new BinaryExpr(op, left, operand());
            }
            return left;
        }

        private void Advance()
        {
            token = lexer.Next();
        }

        /// <summary>Whether the current token is this keyword (any case) or symbol.</summary>
        private bool Is(string text)
        {
            if (token.Kind == TokenKind.Word)
                return token.Text.Equals(text, StringComparison.OrdinalIgnoreCase);
            return token.Kind == TokenKind.Symbol && token.Text == text;
        }

        private bool Accept(string text)
        {
            if (!Is(text))
                return false;
            Advance();
            return true;
        }

        private void Expect(string text)
        {
            if (!Accept(text))
                throw Error();
        }

        private string ExpectName()
        {
            if (token.Kind != TokenKind.Word)
                throw Error();
            string name = token.Text;
            Advance();
            return name;
        }

        private Exception Error()
        {
            string near = lexer.Source.Substring(token.Start, Math.Min(30, lexer.Source.Length - token.Start));
            return new InvalidOperationException("Syntax error near '" + near + "'.");
        }
    }
}
