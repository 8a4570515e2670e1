// Stand-in for SQL Server. It serves the part of TDS 7.4 that Mono's managed SqlClient sends
// (PRELOGIN without encryption, LOGIN7 with a SQL login, SQL batches and attention) on a loopback
// port, and hands the SQL text of each batch on to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public class TdsServer
    {
        public const string ServerVersion = "16.00.1000";

        /// <summary>The collation sent at login and with each text column: 0x0409 (en-US), case-insensitive.</summary>
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly string login, password, catalog, databaseFile;
        private readonly TcpListener listener;

        public TdsServer(int port, string login, string password, string catalog, string databaseFile)
        {
            this.login = login;
            this.password = password;
            this.catalog = catalog;
            this.databaseFile = databaseFile;
            // Binds to the loopback address only, so unlike SQL Server it never accepts
            // connections from other machines.
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>The port it listens on; a port of 0 picks a free one.</summary>
        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string> { { "port", "1433" }, { "login", "sa" }, { "password", "" }, { "catalog", "OnGuardDB" }, { "db", "onguard.db" } };
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (!args[i].StartsWith("--") || !options.ContainsKey(args[i].Substring(2)))
                {
                    Console.Error.WriteLine("Uso: SqlServerStandIn.exe [--port 1433] [--login sa] --password CLAVE [--catalog OnGuardDB] [--db onguard.db]");
                    return 2;
                }
                options[args[i].Substring(2)] = args[i + 1];
            }
            var server = new TdsServer(int.Parse(options["port"]), options["login"], options["password"], options["catalog"], options["db"]);
            server.Start();
            Console.WriteLine("Servidor SQL de prueba en 127.0.0.1:" + server.Port + ", catálogo " + options["catalog"] + ", archivo " + options["db"]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        public void Start()
        {
            if (!File.Exists(databaseFile) || new FileInfo(databaseFile).Length == 0)
            {
                using (var schema = new StreamReader(typeof(TdsServer).Assembly.GetManifestResourceStream("schema.sql")))
                using (SqliteConnection db = OpenDatabase())
                using (SqliteCommand cmd = db.CreateCommand())
                {
                    cmd.CommandText = schema.ReadToEnd();
                    cmd.ExecuteNonQuery();
                }
            }
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private SqliteConnection OpenDatabase()
        {
            var db = new SqliteConnection("Data Source=" + databaseFile);
            db.Open();
            return db;
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var session = new Session(this, client.GetStream()))
            {
                try
                {
                    session.Run();
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        /// <summary>One client connection: its packets, its login and its own SQLite connection.</summary>
        private class Session : IDisposable
        {
            private readonly TdsServer server;
            private readonly Stream stream;
            private SqliteConnection db;
            private int packetSize = 4096;
            private byte packetId;

            public Session(TdsServer server, Stream stream)
            {
                this.server = server;
                this.stream = stream;
            }

            public void Dispose()
            {
                if (db != null) db.Dispose();
            }

            public void Run()
            {
                byte type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null)
                {
                    var tokens = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                    switch (type)
                    {
                        case 0x12: // PRELOGIN
                            Send(PreLoginResponse());
                            continue;
                        case 0x10: // LOGIN7
                            int negotiated = Login(message, tokens);
                            Send(tokens);
                            if (negotiated == 0) return;
                            packetSize = negotiated;
                            continue;
                        case 0x01: // SQL batch
                            Batch(message, tokens);
                            break;
                        case 0x06: // attention: every request is already answered in full
                            Done(tokens, 0x0020, 0, 0);
                            break;
                        default:
                            // Any other request type is refused here with error 50000 and a DONE
                            // with the error status. SQL Server would serve it, for example the
                            // RPC requests used for stored procedures and parameterized commands.
                            Error(tokens, 50000, 16, "Solicitud TDS no soportada: 0x" + type.ToString("X2"));
                            Done(tokens, 0x0002, 0, 0);
                            break;
                    }
                    Send(tokens);
                }
            }

            private byte[] ReadMessage(out byte type)
            {
                type = 0;
                var message = new MemoryStream();
                byte[] header = new byte[8];
                do
                {
                    if (!ReadExactly(header, 8)) return null;
                    type = header[0];
                    int length = (header[2] << 8) | header[3];
                    byte[] data = new byte[length - 8];
                    if (!ReadExactly(data, data.Length)) return null;
                    message.Write(data, 0, data.Length);
                } while ((header[1] & 0x01) == 0); // end of message
                return message.ToArray();
            }

            private bool ReadExactly(byte[] buffer, int count)
            {
                for (int read = 0, n; read < count; read += n)
                {
                    n = stream.Read(buffer, read, count - read);
                    if (n == 0) return false;
                }
                return true;
            }

            private void Send(BinaryWriter tokens)
            {
                Send(((MemoryStream)tokens.BaseStream).ToArray());
            }

            /// <summary>Sends one reply message split into packets of the negotiated size.</summary>
            private void Send(byte[] payload)
            {
                int chunk = packetSize - 8;
                int offset = 0;
                do
                {
                    int length = Math.Min(chunk, payload.Length - offset);
                    bool last = offset + length == payload.Length;
                    byte[] packet = new byte[length + 8];
                    packet[0] = 0x04;
                    packet[1] = (byte)(last ? 0x01 : 0x00);
                    packet[2] = (byte)((length + 8) >> 8);
                    packet[3] = (byte)(length + 8);
                    packet[6] = ++packetId;
                    Buffer.BlockCopy(payload, offset, packet, 8, length);
                    stream.Write(packet, 0, packet.Length);
                    offset += length;
                } while (offset < payload.Length);
                stream.Flush();
            }

            private static byte[] PreLoginResponse()
            {
                // VERSION, ENCRYPTION (2 = not supported, so no TLS), INSTOPT, MARS; then the terminator.
                byte[][] options = { new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[] { 0x00 } };
                byte[] ids = { 0x00, 0x01, 0x02, 0x04 };
                var payload = new MemoryStream();
                int offset = options.Length * 5 + 1;
                for (int i = 0; i < options.Length; i++)
                {
                    payload.Write(new byte[] { ids[i], (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length }, 0, 5);
                    offset += options[i].Length;
                }
                payload.WriteByte(0xFF);
                foreach (byte[] option in options) payload.Write(option, 0, option.Length);
                return payload.ToArray();
            }

            private static string LoginField(byte[] login, int position)
            {
                int offset = BitConverter.ToUInt16(login, position);
                int length = BitConverter.ToUInt16(login, position + 2);
                return Encoding.Unicode.GetString(login, offset, length * 2);
            }

            /// <summary>Answers LOGIN7; returns the packet size agreed on, or 0 when the login fails.</summary>
            private int Login(byte[] message, BinaryWriter tokens)
            {
                string user = LoginField(message, 40);
                // The password is sent with each byte XORed with 0xA5 after its nibbles were swapped.
                byte[] scrambled = Encoding.Unicode.GetBytes(LoginField(message, 44));
                for (int i = 0; i < scrambled.Length; i++)
                {
                    int b = scrambled[i] ^ 0xA5;
                    scrambled[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
                }
                string typedPassword = Encoding.Unicode.GetString(scrambled);
                string database = LoginField(message, 68);
                if (database == "") database = server.catalog;

                if (!string.Equals(user, server.login, StringComparison.OrdinalIgnoreCase) || typedPassword != server.password)
                {
                    Error(tokens, 18456, 14, "Error de inicio de sesión del usuario '" + user + "'.");
                    Done(tokens, 0x0002, 0, 0);
                    return 0;
                }
                // Only the one configured catalog exists here, and naming any other database gives
                // login error 4060. SQL Server would open that database if it existed and the
                // login had access.
                if (!string.Equals(database, server.catalog, StringComparison.OrdinalIgnoreCase))
                {
                    Error(tokens, 4060, 11, "No se puede abrir la base de datos \"" + database + "\" solicitada por el inicio de sesión. Error de inicio de sesión.");
                    Done(tokens, 0x0002, 0, 0);
                    return 0;
                }
                db = server.OpenDatabase();

                int requested = (int)BitConverter.ToUInt32(message, 8);
                int negotiated = requested >= 512 && requested <= 32767 ? requested : 4096;
                // Only the database, collation and packet-size changes are sent, with master as
                // the old database. SQL Server also sends a language change and informational
                // messages at login.
                EnvChange(tokens, 1, Unicode(server.catalog), Unicode("master"));
                EnvChange(tokens, 7, Collation, new byte[0]);
                EnvChange(tokens, 4, Unicode(negotiated.ToString()), Unicode(packetSize.ToString()));

                var ack = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                ack.Write((byte)1);                                // interface: SQL
                ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });  // TDS 7.4
                BVarChar(ack, "SqlServerStandIn");
                ack.Write(new byte[] { 16, 0, 0x03, 0xE8 });       // 16.0.1000, see ServerVersion
                Token(tokens, 0xAD, ack);
                Done(tokens, 0, 0, 0);
                return negotiated;
            }

            private void Batch(byte[] message, BinaryWriter tokens)
            {
                // TDS 7.2 and later start the batch with ALL_HEADERS, whose first DWORD is its length.
                int headers = message.Length >= 4 ? BitConverter.ToInt32(message, 0) : 0;
                if (headers < 4 || headers > message.Length) headers = 0;
                string sql = Encoding.Unicode.GetString(message, headers, message.Length - headers);

                var results = new List<ResultSet>();
                int affected;
                try
                {
                    using (SqliteCommand cmd = db.CreateCommand())
                    {
                        // The batch text goes to SQLite unchanged, so only statements SQLite
                        // parses run. T-SQL that SQLite lacks, such as SELECT TOP, fails here
                        // where SQL Server would run it.
                        cmd.CommandText = sql;
                        using (SqliteDataReader reader = cmd.ExecuteReader())
                        {
                            do
                            {
                                if (reader.FieldCount > 0) results.Add(new ResultSet(reader));
                            } while (reader.NextResult());
                            affected = reader.RecordsAffected;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every failure carries the generic number 50000 and SQLite's own message
                    // where SQL Server sends its own error numbers and texts, so a missing table
                    // reads "no such table" rather than error 208.
                    Error(tokens, 50000, 16, ex.Message);
                    Done(tokens, 0x0002, 0, 0);
                    return;
                }

                for (int i = 0; i < results.Count; i++)
                {
                    results[i].Write(tokens);
                    Done(tokens, (ushort)(0x0010 | (i < results.Count - 1 ? 0x0001 : 0)), 0xC1, results[i].Rows.Count);
                }
                if (results.Count == 0)
                    Done(tokens, (ushort)(affected >= 0 ? 0x0010 : 0), 0, Math.Max(affected, 0));
            }

            private static byte[] Unicode(string s)
            {
                return Encoding.Unicode.GetBytes(s);
            }

            private static void EnvChange(BinaryWriter tokens, byte type, byte[] newValue, byte[] oldValue)
            {
                // Text values are B_VARCHAR (length in characters), the collation is B_VARBYTE.
                int divisor = type == 7 ? 1 : 2;
                var body = new BinaryWriter(new MemoryStream());
                body.Write(type);
                body.Write((byte)(newValue.Length / divisor));
                body.Write(newValue);
                body.Write((byte)(oldValue.Length / divisor));
                body.Write(oldValue);
                Token(tokens, 0xE3, body);
            }

            private static void Error(BinaryWriter tokens, int number, byte severity, string text)
            {
                var body = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                body.Write(number);
                body.Write((byte)1);       // state
                body.Write(severity);
                body.Write((ushort)text.Length);
                body.Write(Unicode(text));
                BVarChar(body, "localhost");
                BVarChar(body, "");
                body.Write(1);             // line number
                Token(tokens, 0xAA, body);
            }

            private static void Done(BinaryWriter tokens, ushort status, ushort command, long rows)
            {
                tokens.Write((byte)0xFD);
                tokens.Write(status);
                tokens.Write(command);
                tokens.Write(rows);
            }

            /// <summary>Writes a token whose body is preceded by its length in two bytes.</summary>
            private static void Token(BinaryWriter tokens, byte token, BinaryWriter body)
            {
                byte[] bytes = ((MemoryStream)body.BaseStream).ToArray();
                tokens.Write(token);
                tokens.Write((ushort)bytes.Length);
                tokens.Write(bytes);
            }
        }

        internal static void BVarChar(BinaryWriter w, string s)
        {
            if (s.Length > 128) s = s.Substring(0, 128);
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        /// <summary>The rows of one SELECT, read whole, and the TDS type chosen for each column.</summary>
        private class ResultSet
        {
            private enum Kind { Int16, Int32, Int64, DateTime, Bit, Float, NVarChar, NVarCharMax }

            private readonly List<string> names = new List<string>();
            private readonly List<Kind> kinds = new List<Kind>();
            public readonly List<object[]> Rows = new List<object[]>();

            public ResultSet(SqliteDataReader reader)
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    Rows.Add(row);
                }
                for (int c = 0; c < reader.FieldCount; c++)
                {
                    names.Add(reader.GetName(c));
                    // The type comes from the values; a column whose values differ in type, or that
                    // holds no value at all, is sent as text.
                    Type type = null;
                    bool mixed = false;
                    foreach (object[] row in Rows)
                    {
                        if (row[c] is DBNull) continue;
                        if (type == null) type = row[c].GetType();
                        else if (type != row[c].GetType()) mixed = true;
                    }
                    Kind kind = mixed ? Kind.NVarChar : KindOf(type);
                    if (kind == Kind.NVarChar && Rows.Exists(row => !(row[c] is DBNull) && Text(row[c]).Length > 4000))
                        kind = Kind.NVarCharMax;
                    kinds.Add(kind);
                }
            }

            private static Kind KindOf(Type type)
            {
                if (type == typeof(short)) return Kind.Int16;
                if (type == typeof(int)) return Kind.Int32;
                if (type == typeof(long)) return Kind.Int64;
                if (type == typeof(DateTime)) return Kind.DateTime;
                if (type == typeof(bool)) return Kind.Bit;
                if (type == typeof(double)) return Kind.Float;
                return Kind.NVarChar;
            }

            private static string Text(object value)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            public void Write(BinaryWriter w)
            {
                w.Write((byte)0x81); // COLMETADATA
                w.Write((ushort)names.Count);
                for (int c = 0; c < names.Count; c++)
                {
                    // Every column is described as nullable, and text columns as NVARCHAR(4000) or
                    // NVARCHAR(MAX) according to their values. SQL Server sends each column's
                    // declared type, length and nullability.
                    w.Write((uint)0);        // user type
                    w.Write((ushort)0x0001); // nullable
                    switch (kinds[c])
                    {
                        case Kind.Int16: w.Write(new byte[] { 0x26, 2 }); break;
                        case Kind.Int32: w.Write(new byte[] { 0x26, 4 }); break;
                        case Kind.Int64: w.Write(new byte[] { 0x26, 8 }); break;
                        case Kind.DateTime: w.Write(new byte[] { 0x6F, 8 }); break;
                        case Kind.Bit: w.Write(new byte[] { 0x68, 1 }); break;
                        case Kind.Float: w.Write(new byte[] { 0x6D, 8 }); break;
                        default:
                            w.Write((byte)0xE7);
                            w.Write((ushort)(kinds[c] == Kind.NVarCharMax ? 0xFFFF : 8000));
                            w.Write(Collation);
                            break;
                    }
                    BVarChar(w, names[c]);
                }
                foreach (object[] row in Rows)
                {
                    w.Write((byte)0xD1); // ROW
                    for (int c = 0; c < row.Length; c++) WriteValue(w, kinds[c], row[c]);
                }
            }

            private static void WriteValue(BinaryWriter w, Kind kind, object value)
            {
                bool isNull = value is DBNull;
                switch (kind)
                {
                    case Kind.NVarChar:
                        if (isNull) { w.Write((ushort)0xFFFF); return; }
                        byte[] text = Encoding.Unicode.GetBytes(Text(value));
                        w.Write((ushort)text.Length);
                        w.Write(text);
                        return;
                    case Kind.NVarCharMax: // PLP: total length, one chunk, terminator
                        if (isNull) { w.Write(ulong.MaxValue); return; }
                        byte[] plp = Encoding.Unicode.GetBytes(Text(value));
                        w.Write((ulong)plp.Length);
                        if (plp.Length > 0) { w.Write(plp.Length); w.Write(plp); }
                        w.Write(0);
                        return;
                }
                if (isNull) { w.Write((byte)0); return; }
                switch (kind)
                {
                    case Kind.Int16: w.Write((byte)2); w.Write((short)value); break;
                    case Kind.Int32: w.Write((byte)4); w.Write((int)value); break;
                    case Kind.Int64: w.Write((byte)8); w.Write((long)value); break;
                    case Kind.Bit: w.Write((byte)1); w.Write((bool)value ? (byte)1 : (byte)0); break;
                    case Kind.Float: w.Write((byte)8); w.Write((double)value); break;
                    case Kind.DateTime:
                        // Days since 1900-01-01 and three-hundredths of a second since midnight.
                        DateTime dt = (DateTime)value;
                        int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                        long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        w.Write((byte)8);
                        w.Write(days);
                        w.Write((uint)ticks);
                        break;
                }
            }
        }
    }
}
