// Stand-in for Microsoft SQL Server, which can't be had here. It speaks the part of TDS 7.4 that the
// tool's SqlClient sends (PRELOGIN, LOGIN7, SQL batch, RPC sp_databases) on 127.0.0.1 and runs the SQL
// on SQLite. Each <data folder>/<Name>.sql script is one database, loaded when a connection opens it;
// "master" is an empty one. A login with integrated security is accepted: it stands in for Windows
// sign-in. Usage: TdsServer <data folder> <login> <password> [port]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace ImageBank.TdsServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 3 ? int.Parse(args[3]) : 1433;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var session = new Session(client.GetStream(), args[0], args[1], args[2]);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }

    class Session
    {
        const byte Result = 0x04;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;

        readonly NetworkStream stream;
        readonly string dataPath, login, password;
        SqliteConnection database;

        public Session(NetworkStream stream, string dataPath, string login, string password)
        {
            this.stream = stream;
            this.dataPath = dataPath;
            this.login = login;
            this.password = password;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while (ReadMessage(out type, out message))
                {
                    // Message types other than prelogin, login, SQL batch and RPC, such as an
                    // attention sent to cancel a request, are read and dropped with no reply here,
                    // whereas SQL Server answers an attention with a DONE token.
                    if (type == 0x12)
                        Send(PreLogin());
                    else if (type == 0x10 && !Login(message))
                        break;
                    else if (type == 0x01)
                        Send(Batch(Unicode(message, BitConverter.ToInt32(message, 0), message.Length)));
                    else if (type == 0x03)
                        Send(Rpc(message));
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                database?.Dispose();
                stream.Dispose();
            }
        }

        // A message is one or more packets; the last one has the end-of-message bit in its status.
        bool ReadMessage(out byte type, out byte[] message)
        {
            var body = new MemoryStream();
            var header = new byte[8];
            type = 0;
            message = null;
            do
            {
                if (!ReadFully(header))
                    return false;
                type = header[0];
                var data = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(data))
                    return false;
                body.Write(data, 0, data.Length);
            } while ((header[1] & 0x01) == 0);
            message = body.ToArray();
            return true;
        }

        bool ReadFully(byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
            {
                n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                    return false;
            }
            return true;
        }

        void Send(byte[] payload)
        {
            // Replies are always cut into 4096-byte packets, whatever packet size the LOGIN7
            // message asked for, whereas SQL Server uses the size agreed at login.
            const int size = 4096 - 8;
            byte id = 1;
            for (int at = 0; at == 0 || at < payload.Length; at += size)
            {
                int length = Math.Min(size, payload.Length - at);
                bool last = at + length >= payload.Length;
                var header = new byte[] { Result, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, id++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(payload, at, length);
            }
        }

        // Answers with the server version and encryption not supported (0x02), so the login follows in clear.
        static byte[] PreLogin()
        {
            return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 0x02 };
        }

        bool Login(byte[] message)
        {
            var w = new BinaryWriter(new MemoryStream());
            bool integrated = (message[25] & 0x80) != 0;
            string user = Field(message, 40);
            byte[] secret = message.Skip(BitConverter.ToUInt16(message, 44)).Take(BitConverter.ToUInt16(message, 46) * 2)
                                   .Select(b => (byte)((b ^ 0xA5) << 4 & 0xF0 | (b ^ 0xA5) >> 4)).ToArray();
            string name = Field(message, 68);
            name = name == string.Empty ? "master" : name;
            string script = Path.Combine(dataPath, name + ".sql");

            if (!integrated && (user != login || Encoding.Unicode.GetString(secret) != password))
                Error(w, 18456, 14, "Login failed for user '" + user + "'.");
            else if (name != "master" && !File.Exists(script))
                Error(w, 4060, 11, "Cannot open database \"" + name + "\" requested by the login. The login failed.");
            else
            {
                // Each login builds a new in-memory database from the script, so nothing written
                // through one connection outlives it or is seen by another, unlike a SQL Server
                // database, which keeps its changes.
                database = new SqliteConnection("Data Source=:memory:");
                database.Open();
                if (name != "master")
                    Execute(File.ReadAllText(script));
                Token(w, 0xAD, t =>
                {
                    t.Write((byte)1);
                    t.Write(new byte[] { 0x74, 0, 0, 0x04 });
                    BVarChar(t, "TdsServer");
                    t.Write(new byte[] { 16, 0, 0, 0 });
                });
                Token(w, 0xE3, t =>
                {
                    t.Write((byte)1);
                    BVarChar(t, name);
                    BVarChar(t, "master");
                });
            }
            Done(w, database == null ? DoneError : (ushort)0, 0);
            Send(((MemoryStream)w.BaseStream).ToArray());
            return database != null;
        }

        byte[] Batch(string sql)
        {
            var w = new BinaryWriter(new MemoryStream());
            try
            {
                Execute(sql, w);
            }
            catch (SqliteException ex)
            {
                // Only a missing table gets its own number, 208; every other SQLite error is
                // reported as 102 with severity 16, while SQL Server gives each kind of error its
                // own number and severity.
                Error(w, ex.Message.Contains("no such table") ? 208 : 102, 16, ex.Message);
                Done(w, DoneError, 0);
            }
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        // Runs the SQL and writes every result set it gives, each closed by a DONE token.
        void Execute(string sql, BinaryWriter w = null)
        {
            using (SqliteCommand command = database.CreateCommand())
            {
                command.CommandText = sql;
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    var results = new List<string[][]>();
                    do
                    {
                        if (reader.FieldCount == 0)
                            continue;
                        var rows = new List<string[]> { Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray() };
                        while (reader.Read())
                        {
                            rows.Add(Enumerable.Range(0, reader.FieldCount)
                                               .Select(i => reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture))
                                               .ToArray());
                        }
                        results.Add(rows.ToArray());
                    } while (reader.NextResult());

                    if (w == null)
                        return;
                    for (int i = 0; i < results.Count; i++)
                        ResultSet(w, results[i], i < results.Count - 1);
                    if (results.Count == 0)
                        Done(w, DoneCount, reader.RecordsAffected);
                }
            }
        }

        byte[] Rpc(byte[] message)
        {
            var w = new BinaryWriter(new MemoryStream());
            int at = BitConverter.ToInt32(message, 0);
            string procedure = Unicode(message, at + 2, at + 2 + BitConverter.ToUInt16(message, at) * 2);
            // Only sp_databases is answered; any other procedure, even one built into SQL Server,
            // gets error 2812.
            if (procedure.Equals("sp_databases", StringComparison.OrdinalIgnoreCase))
            {
                var rows = new List<string[]> { new[] { "DATABASE_NAME", "DATABASE_SIZE", "REMARKS" }, new[] { "master", "0", null } };
                foreach (string script in Directory.GetFiles(dataPath, "*.sql").OrderBy(s => s))
                    rows.Add(new[] { Path.GetFileNameWithoutExtension(script), (new FileInfo(script).Length / 1024).ToString(), null });
                ResultSet(w, rows.ToArray(), false);
            }
            else
            {
                Error(w, 2812, 16, "Could not find stored procedure '" + procedure + "'.");
                Done(w, DoneError, 0);
            }
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        // The first row holds the column names; every column goes out as a nullable nvarchar(4000).
        static void ResultSet(BinaryWriter w, string[][] rows, bool more)
        {
            w.Write((byte)0x81);
            w.Write((ushort)rows[0].Length);
            foreach (string column in rows[0])
            {
                w.Write(0);
                w.Write((ushort)0x0001);
                w.Write((byte)0xE7);
                w.Write((ushort)8000);
                w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
                BVarChar(w, column);
            }
            foreach (string[] row in rows.Skip(1))
            {
                w.Write((byte)0xD1);
                foreach (string value in row)
                {
                    byte[] bytes = value == null ? null : Encoding.Unicode.GetBytes(value);
                    w.Write(bytes == null ? (ushort)0xFFFF : (ushort)bytes.Length);
                    w.Write(bytes ?? new byte[0]);
                }
            }
            Done(w, (ushort)(DoneCount | (more ? DoneMore : 0)), rows.Length - 1);
        }

        static void Error(BinaryWriter w, int number, byte severity, string text)
        {
            Token(w, 0xAA, t =>
            {
                t.Write(number);
                t.Write((byte)1);
                t.Write(severity);
                t.Write((ushort)text.Length);
                t.Write(Encoding.Unicode.GetBytes(text));
                BVarChar(t, "TdsServer");
                BVarChar(t, string.Empty);
                t.Write(1);
            });
        }

        static void Done(BinaryWriter w, ushort status, long count)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(count);
        }

        static void Token(BinaryWriter w, byte type, Action<BinaryWriter> body)
        {
            var t = new BinaryWriter(new MemoryStream());
            body(t);
            byte[] bytes = ((MemoryStream)t.BaseStream).ToArray();
            w.Write(type);
            w.Write((ushort)bytes.Length);
            w.Write(bytes);
        }

        static void BVarChar(BinaryWriter w, string s)
        {
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        // LOGIN7 holds its strings as offset and length in characters.
        static string Field(byte[] message, int at)
        {
            int offset = BitConverter.ToUInt16(message, at);
            return Unicode(message, offset, offset + BitConverter.ToUInt16(message, at + 2) * 2);
        }

        static string Unicode(byte[] bytes, int from, int to)
        {
            return Encoding.Unicode.GetString(bytes, from, to - from);
        }
    }
}
