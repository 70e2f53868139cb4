// QuarimexSqlStandIn: a stand-in for SQL Server written for the Quarimex project (own code, no Microsoft
// code, no copied protocol code). This file: reading the RPC parameter values Mono's SqlClient sends, and
// turning the one kind of statement the pages use, `[db..]proc arg, arg, ...`, into a MariaDB CALL whose
// arguments are all bound as parameters (never pasted into the SQL text).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace QuarimexSqlStandIn
{
    /// <summary>A stored-procedure call translated for MariaDB: CALL text plus the values for @a0, @a1, ...</summary>
    public sealed class ProcCall
    {
        public string Sql { get; private set; }
        public List<object> Arguments { get; } = new List<object>();

        readonly string text;
        int pos;

        ProcCall(string text) { this.text = text; }

        public static ProcCall Parse(string text, string defaultDb, IDictionary<string, object> variables)
        {
            var call = new ProcCall(text ?? "");
            call.Run(defaultDb, variables);
            return call;
        }

        void Run(string defaultDb, IDictionary<string, object> variables)
        {
            SkipSpace();
            // proc | db..proc
            var parts = new List<string> { NamePart() };
            while (Current == '.') { pos++; parts.Add(NamePart()); }
            // Unlike SQL Server, a two-part name such as schema.proc is refused with error 102,
            // and in a three-part name the middle part is never used.
            if (parts.Count == 2 || parts.Count > 3 || parts[parts.Count - 1].Length == 0 || parts[0].Length == 0) throw Syntax();
            string dbName = parts.Count == 3 ? parts[0] : defaultDb;
            string proc = parts[parts.Count - 1];

            SkipSpace();
            if (pos < text.Length && Current != ';')
            {
                while (true)
                {
                    Arguments.Add(Argument(variables));
                    SkipSpace();
                    if (Current != ',') break;
                    pos++;
                    SkipSpace();
                }
            }
            if (Current == ';') pos++;
            SkipSpace();
            if (pos < text.Length) throw Syntax();

            var sql = new StringBuilder("CALL ");
            if (!string.IsNullOrEmpty(dbName)) sql.Append(Quote(dbName)).Append('.');
            sql.Append(Quote(proc)).Append('(');
            for (int i = 0; i < Arguments.Count; i++) sql.Append(i == 0 ? "@a" : ", @a").Append(i);
            Sql = sql.Append(')').ToString();
        }

        object Argument(IDictionary<string, object> variables)
        {
            char c = Current;
            if (c == '\'') return StringLiteral();
            if (char.IsDigit(c) || ((c == '-' || c == '+' || c == '.') && (char.IsDigit(Next) || Next == '.'))) return Number();
            if (c == '@')
            {
                pos++;
                string name = "@" + Word();
                if (name.Length == 1) throw Syntax();
                if (variables == null || !variables.TryGetValue(name, out object value))
                    throw new TdsError(137, 15, "Must declare the scalar variable \"" + name + "\".");
                return value ?? DBNull.Value;
            }
            if (IsWordStart(c))
            {
                string word = Word(); // a bare word such as r$$ is text for T-SQL
                return word.Equals("null", StringComparison.OrdinalIgnoreCase) ? DBNull.Value : (object)word;
            }
            throw Syntax();
        }

        object StringLiteral()
        {
            int open = pos++;
            var sb = new StringBuilder();
            while (true)
            {
                int close = text.IndexOf('\'', pos);
                if (close < 0)
                    throw new TdsError(105, 15, "Unclosed quotation mark after the character string '" + text.Substring(open + 1) + "'.");
                sb.Append(text, pos, close - pos);
                pos = close + 1;
                if (Current != '\'') return sb.ToString();
                sb.Append('\''); // '' inside the literal
                pos++;
            }
        }

        object Number()
        {
            int start = pos;
            if (Current == '-' || Current == '+') pos++;
            while (char.IsDigit(Current)) pos++;
            bool point = Current == '.';
            if (point) { pos++; while (char.IsDigit(Current)) pos++; }
            if (IsWordChar(Current)) throw Syntax();
            string s = text.Substring(start, pos - start);
            if (!point && long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long l)) return l;
            if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal d)) return d;
            return s; // out of range: hand over the text
        }

        string NamePart()
        {
            if (Current == '.') return ""; // as in db..proc
            if (!IsWordStart(Current)) throw Syntax();
            return Word();
        }

        string Word()
        {
            int start = pos;
            while (IsWordChar(Current)) pos++;
            return text.Substring(start, pos - start);
        }

        void SkipSpace() { while (char.IsWhiteSpace(Current)) pos++; }
        char Current => pos < text.Length ? text[pos] : '\0';
        char Next => pos + 1 < text.Length ? text[pos + 1] : '\0';
        static bool IsWordStart(char c) => char.IsLetter(c) || c == '_';
        static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$';
        static string Quote(string identifier) => "`" + identifier.Replace("`", "``") + "`";

        TdsError Syntax()
        {
            string near;
            if (pos >= text.Length) { string t = text.TrimEnd(); near = t.Length > 0 ? t.Substring(t.Length - 1) : ""; }
            else if (IsWordChar(text[pos])) { int save = pos; near = Word(); pos = save; }
            else near = text[pos].ToString();
            return new TdsError(102, 15, "Incorrect syntax near '" + near + "'.");
        }
    }

    /// <summary>Reads an RPC request body: lengths, names and typed parameter values.</summary>
    public sealed class RpcReader
    {
        readonly byte[] m;
        int pos;

        public RpcReader(byte[] message, int start) { m = message; pos = start; }

        public bool AtEnd => pos >= m.Length;
        public byte Peek() => m[pos];
        public int U8() => Bytes(1)[0];
        public int U16() => BitConverter.ToUInt16(Bytes(2), 0);
        public uint U32() => BitConverter.ToUInt32(Bytes(4), 0);
        public string Utf16(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

        byte[] Bytes(int n)
        {
            if (n < 0 || pos + n > m.Length)
                throw new TdsError(8009, 16, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect.");
            var b = new byte[n];
            Array.Copy(m, pos, b, 0, n);
            pos += n;
            return b;
        }

        // TYPE_INFO followed by the value; NULL comes back as DBNull.Value.
        public object Value()
        {
            int type = U8();
            switch (type)
            {
                case 0xE7: // NVARCHAR: the pages pass every value as text
                {
                    int max = U16();
                    Bytes(5); // collation
                    byte[] b = max == 0xFFFF ? Plp() : ShortLengthBytes();
                    return b == null ? DBNull.Value : (object)Encoding.Unicode.GetString(b);
                }
                default:
                    throw new TdsError(8009, 16, "Parameter type 0x" + type.ToString("X2") + " is not supported by the SQL Server stand-in.");
            }
        }

        byte[] ShortLengthBytes()
        {
            int length = U16();
            return length == 0xFFFF ? null : Bytes(length);
        }

        // Partially length-prefixed value: total length, chunks, zero-length terminator.
        byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(Bytes(8), 0);
            if (total == ulong.MaxValue) return null;
            var data = new List<byte>();
            for (int chunk = (int)U32(); chunk != 0; chunk = (int)U32()) data.AddRange(Bytes(chunk));
            return data.ToArray();
        }
    }
}

