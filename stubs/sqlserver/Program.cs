// QuarimexSqlStandIn: a stand-in for SQL Server written for the Quarimex project (own code, no Microsoft
// code, no copied protocol code; written from the public [MS-TDS] description). It answers Mono's
// System.Data.SqlClient over TDS 7.4 without TLS and hands each stored-procedure call on to MariaDB.
// This file: listener, TDS packets, login and the tokens sent back.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MySqlConnector;

namespace QuarimexSqlStandIn
{
    /// <summary>
    /// Accepts TCP connections on the loopback address only and runs each in its own TdsSession on
    /// a long-running task, with session ids counted up from 52. A session answers PRELOGIN and
    /// LOGIN7 and opens a MariaDB connection with the login's user, password and database. For each
    /// SQL batch or RPC it hands the text to ProcCall, runs the resulting CALL and writes the
    /// result sets back as COLMETADATA, ROW and DONE tokens. These tokens are buffered in output
    /// and cut by Flush into packets of at most 4096 bytes. Unlike SQL Server, it offers no
    /// encryption, and MariaDB errors keep MariaDB's own numbers.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: QuarimexSqlStandIn <listenPort> \"<MariaDB connection string without user/password>\"");
                return 2;
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            int nextSpid = 51;
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                int spid = Interlocked.Increment(ref nextSpid);
                Task.Factory.StartNew(() => new TdsSession(client, args[1], spid).Run(), TaskCreationOptions.LongRunning);
            }
        }
    }

    /// <summary>An error to be answered as a TDS ERROR token (like T-SQL's own errors).</summary>
    public sealed class TdsError : Exception
    {
        public int Number { get; }
        public byte Class { get; }
        public TdsError(int number, byte cls, string message) : base(message) { Number = number; Class = cls; }
    }

    /// <summary>One client connection: its TDS conversation and its own MariaDB connection.</summary>
    public sealed class TdsSession
    {
        const string ServerName = "QUARIMEX-STANDIN";
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General, CI_AS, LCID 0x0409

        readonly TcpClient client;
        readonly Stream net;
        readonly string baseConnectionString;
        readonly ushort spid;
        MySqlConnection db;
        string database;
        byte packetId;
        readonly MemoryStream output = new MemoryStream();

        public TdsSession(TcpClient client, string connectionString, int spid)
        {
            this.client = client;
            client.NoDelay = true;
            net = client.GetStream();
            baseConnectionString = connectionString;
            this.spid = (ushort)spid;
        }

        public void Run()
        {
            try
            {
                while (ReadMessage(out byte type, out byte[] msg))
                {
                    // Unlike SQL Server, a batch or RPC that arrives before a successful login
                    // ends the session without an error token, and so does any message type not
                    // handled here.
                    if (type == 0x12) SendPrelogin();
                    else if (type == 0x10) { if (!Login(msg)) break; }
                    else if (type == 0x06) { WriteDone(0x0020, 0); EndMessage(); }
                    else if ((type == 0x01 || type == 0x03) && db != null) Execute(msg, rpc: type == 0x03);
                    else break; // unknown packet type (or a request before login): close
                }
            }
            catch (IOException) { } // includes the client closing the connection
            catch (Exception e) { Console.Error.WriteLine("session " + spid + ": " + e); }
            finally
            {
                db?.Dispose();
                client.Dispose();
            }
        }

        // ---- packets ----

        // Reads packets until the one marked end of message; other status bits (reset connection) are ignored.
        bool ReadMessage(out byte type, out byte[] message)
        {
            type = 0;
            message = null;
            var body = new MemoryStream();
            var header = new byte[8];
            do
            {
                if (net.Read(header, 0, 1) == 0) return false; // closed between messages
                net.ReadExactly(header, 1, 7);
                type = header[0];
                int length = (header[2] << 8) | header[3];
                if (length < 8) throw new IOException("bad packet length");
                var data = new byte[length - 8];
                net.ReadExactly(data);
                body.Write(data, 0, data.Length);
            } while ((header[1] & 0x01) == 0);
            message = body.ToArray();
            return true;
        }

        // Sends the full packets waiting in output; with last = true also the rest, marked end of message.
        void Flush(bool last)
        {
            byte[] data = output.GetBuffer();
            int length = (int)output.Length, pos = 0, max = PacketSize - 8;
            while (length - pos > max || (last && pos < length))
            {
                int n = Math.Min(max, length - pos);
                bool eom = last && pos + n == length;
                var header = new byte[] { 0x04, (byte)(eom ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8),
                                          (byte)(spid >> 8), (byte)spid, ++packetId, 0 };
                net.Write(header, 0, 8);
                net.Write(data, pos, n);
                pos += n;
            }
            var rest = data.AsSpan(pos, length - pos).ToArray();
            output.SetLength(0);
            output.Write(rest, 0, rest.Length);
        }

        void EndMessage() { Flush(true); net.Flush(); }

        // ---- low-level writers (little-endian unless told) ----

        void W8(int v) => output.WriteByte((byte)v);
        void W16(int v) { W8(v); W8(v >> 8); }
        void W32(long v) { W16((int)v); W16((int)(v >> 16)); }
        void W64(ulong v) { W32((long)(v & 0xFFFFFFFF)); W32((long)(v >> 32)); }
        void WBytes(byte[] b) => output.Write(b, 0, b.Length);
        void WUtf16(string s) => WBytes(Encoding.Unicode.GetBytes(s));
        void WBVarChar(string s) { s = Cut(s, 255); W8(s.Length); WUtf16(s); }
        static string Cut(string s, int max) => s.Length > max ? s.Substring(0, max) : s;

        // ---- PRELOGIN ----

        void SendPrelogin()
        {
            // option list: VERSION, ENCRYPTION, INSTOPT, THREADID, MARS, terminator; then their data
            var options = new (byte token, byte[] data)[]
            {
                (0x00, new byte[] { 12, 0, 0x07, 0xD0, 0, 0 }),   // 12.0.2000
                (0x01, new byte[] { 0x02 }),                      // ENCRYPT_NOT_SUP: no TLS at all
                (0x02, new byte[] { 0 }),
                (0x03, new byte[] { 0, 0, (byte)(spid >> 8), (byte)spid }),
                (0x04, new byte[] { 0 }),
            };
            // Encryption is answered as not supported, so unlike SQL Server no TLS handshake ever
            // follows, and a client that requires encryption cannot connect.
            int offset = options.Length * 5 + 1;
            foreach (var (token, data) in options)
            {
                W8(token); W8(offset >> 8); W8(offset); W8(data.Length >> 8); W8(data.Length);
                offset += data.Length;
            }
            W8(0xFF);
            foreach (var (_, data) in options) WBytes(data);
            EndMessage();
        }

        // ---- LOGIN7 ----

        bool Login(byte[] m)
        {
            string Field(int at, bool password = false)
            {
                int offset = m[at] | (m[at + 1] << 8), chars = m[at + 2] | (m[at + 3] << 8);
                var bytes = new byte[chars * 2];
                Array.Copy(m, offset, bytes, 0, bytes.Length);
                if (password)
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        int b = bytes[i] ^ 0xA5;
                        bytes[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
                    }
                return Encoding.Unicode.GetString(bytes);
            }
            string user = Field(40), password = Field(44, true), loginDb = Field(68);

            // Unlike SQL Server, which checks logins itself, the login's user name and password
            // are handed on unchanged as the MariaDB credentials.
            var builder = new MySqlConnectionStringBuilder(baseConnectionString) { UserID = user, Password = password };
            if (loginDb.Length > 0) builder.Database = loginDb;
            try
            {
                db = new MySqlConnection(builder.ConnectionString);
                OpenDb();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("login failed for '" + user + "': " + e.Message);
                db?.Dispose();
                db = null;
                if (e is MySqlException me && (me.Number == 1049 || me.Number == 1044)) // unknown database / no access to it
                    WriteError(4060, 1, 11, "Cannot open database \"" + builder.Database + "\" requested by the login. The login failed.");
                WriteError(18456, 1, 14, "Login failed for user '" + user + "'.");
                WriteDone(0x0002, 0);
                EndMessage();
                return false;
            }
            database = db.Database;

            WriteEnvChange(1, database, "master");
            // collation: type 7, new value B_VARBYTE (5 bytes), old value empty
            W8(0xE3); W16(1 + 1 + Collation.Length + 1); W8(7); W8(Collation.Length); WBytes(Collation); W8(0);

            const string prog = "Microsoft SQL Server";
            W8(0xAD); W16(1 + 4 + 1 + prog.Length * 2 + 4);
            W8(1);                                   // interface: T-SQL
            W8(0x74); W8(0x00); W8(0x00); W8(0x04);  // TDS 7.4, high byte first
            WBVarChar(prog);
            W8(12); W8(0); W8(0x07); W8(0xD0);       // server version 12.0.2000

            WriteEnvChange(4, PacketSize.ToString(CultureInfo.InvariantCulture), PacketSize.ToString(CultureInfo.InvariantCulture));
            WriteDone(0, 0);
            EndMessage();
            return true;
        }

        // The CALL's arguments are converted under the caller's sql_mode (not the procedure's): without
        // strict mode '' for an INT parameter becomes 0, as T-SQL does.
        void OpenDb()
        {
            db.Open();
            using var cmd = new MySqlCommand("SET SESSION sql_mode = ''", db);
            cmd.ExecuteNonQuery();
        }

        // ---- tokens ----

        void WriteEnvChange(byte kind, string newValue, string oldValue)
        {
            newValue = Cut(newValue, 255); oldValue = Cut(oldValue, 255);
            W8(0xE3); W16(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            W8(kind); WBVarChar(newValue); WBVarChar(oldValue);
        }

        void WriteDone(int status, long rowCount)
        {
            W8(0xFD); W16(status); W16(0); W64((ulong)rowCount);
        }

        void WriteError(int number, byte state, byte cls, string message)
        {
            message = Cut(message ?? "", 4000);
            W8(0xAA);
            W16(4 + 1 + 1 + 2 + message.Length * 2 + 1 + ServerName.Length * 2 + 1 + 4);
            W32(number); W8(state); W8(cls);
            W16(message.Length); WUtf16(message);
            WBVarChar(ServerName);
            WBVarChar("");  // procedure name
            W32(1);         // line
        }

        // Each column as NVARCHAR(MAX): TYPE_INFO 0xE7, max length 0xFFFF, collation.
        void WriteColumns(MySqlDataReader reader)
        {
            // Unlike SQL Server, which describes each column with its real type, every column is
            // announced as nullable text. WriteRow then turns each value into a string with the
            // invariant culture, so numbers and dates reach the client as strings.
            W8(0x81); W16(reader.FieldCount);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                W32(0);          // user type
                W16(0x0001);     // flags: nullable
                W8(0xE7); W16(0xFFFF); WBytes(Collation);
                WBVarChar(reader.GetName(i) ?? "");
            }
        }

        void WriteRow(MySqlDataReader reader)
        {
            // read the whole row first, so that a failing value never leaves half a ROW token behind
            var values = new byte[reader.FieldCount][];
            for (int i = 0; i < values.Length; i++)
                if (!reader.IsDBNull(i))
                    values[i] = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture) ?? "");
            W8(0xD1);
            foreach (byte[] text in values)
            {
                if (text == null) { W64(ulong.MaxValue); continue; }
                W64((ulong)text.Length);
                if (text.Length > 0) { W32(text.Length); WBytes(text); }
                W32(0); // PLP terminator
            }
        }

        // ---- requests ----

        static int SkipAllHeaders(byte[] m) =>
            m.Length >= 4 ? (int)BitConverter.ToUInt32(m, 0) : throw new TdsError(102, 15, "Incorrect syntax.");

        static string BatchText(byte[] m)
        {
            int start = SkipAllHeaders(m);
            return Encoding.Unicode.GetString(m, start, m.Length - start);
        }

        // sp_executesql: statement, parameter declarations (ignored), then the named values.
        static (string, Dictionary<string, object>) ParseRpc(byte[] m)
        {
            var r = new RpcReader(m, SkipAllHeaders(m));
            int nameLength = r.U16();
            // Unlike SQL Server, only sp_executesql can be called by RPC, either by name or by
            // procedure id 10; any other name or id gets error 2812.
            string proc = nameLength == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Utf16(nameLength);
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                throw new TdsError(2812, 16, "Could not find stored procedure '" + proc + "'.");
            r.U16(); // option flags

            string statement = null;
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int index = 0; !r.AtEnd && r.Peek() != 0x80 && r.Peek() != 0xFF; index++)
            {
                string name = r.Utf16(r.U8());
                r.U8(); // status flags
                object value = r.Value();
                if (index == 0) statement = value as string;
                else if (index > 1) values[name.StartsWith("@") ? name : "@" + name] = value;
            }
            if (statement == null) throw new TdsError(201, 16, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
            return (statement, values);
        }

        // Translates the statement to CALL, runs it on MariaDB and sends the result sets back.
        void Execute(byte[] msg, bool rpc)
        {
            try
            {
                var (text, variables) = rpc ? ParseRpc(msg) : (BatchText(msg), null);
                var call = ProcCall.Parse(text, database, variables);
                if (db.State != ConnectionState.Open) { db.Close(); OpenDb(); }
                using (var cmd = new MySqlCommand(call.Sql, db))
                {
                    for (int i = 0; i < call.Arguments.Count; i++)
                        cmd.Parameters.AddWithValue("@a" + i, call.Arguments[i]);
                    using var reader = cmd.ExecuteReader();
                    do
                    {
                        if (reader.FieldCount == 0) continue; // e.g. the CALL's own trailing status
                        WriteColumns(reader);
                        long rows = 0;
                        while (reader.Read())
                        {
                            WriteRow(reader);
                            rows++;
                            if (output.Length > PacketSize) Flush(false);
                        }
                        WriteDone(0x0011, rows); // MORE | COUNT
                    } while (reader.NextResult());
                }
                WriteDone(0, 0);
            }
            catch (TdsError e)
            {
                WriteError(e.Number, 1, e.Class, e.Message);
                WriteDone(0x0002, 0);
            }
            catch (MySqlException e)
            {
                Console.Error.WriteLine("session " + spid + ": MariaDB error " + e.Number + ": " + e.Message);
                // The MariaDB error number and message go out unchanged, always with class 16, so
                // unlike SQL Server the client sees MariaDB's numbers rather than SQL Server's.
                WriteError(e.Number, 1, 16, e.Message);
                WriteDone(0x0002, 0);
            }
            catch (Exception e) when (!(e is IOException))
            {
                Console.Error.WriteLine("session " + spid + ": " + e);
                WriteError(50000, 1, 16, e.Message);
                WriteDone(0x0002, 0);
            }
            EndMessage();
        }
    }
}
