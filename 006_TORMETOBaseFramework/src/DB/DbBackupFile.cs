/*
 * Writes and reads one table's backup as a binary stream made of a header, an optional schema
 * section and one section per row, each section opened by a marker byte. A writer calls
 * FlushSchema before any WriteValues and disposes the object to flush it. A reader opened in
 * Schema mode gets the column and key definitions, then pulls rows through ReadValues or
 * CreateDataReader. PeekMarker keeps one look-ahead byte in m_NextMarker, shared by the
 * constructor and ReadValues. Static helpers work on the finished file as a whole: they append and
 * check a SHA-1 trailer, and they encrypt or decrypt the file in place with AES.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// テーブル 1 つのバックアップファイルです。
    /// </summary>
    /// <remarks>
    /// 形式: 見出し（"TMBK"、版、テーブル名）のあとに、区切りのバイトで始まる節が続きます。
    /// 3 = スキーマ（列・主キー・一意キー・インデックス・外部キー）、1 = 行（値の並び）、2 = データハッシュ（スキーマ付きのファイルの末尾）。
    /// 値は型の印と値の組で書きます。暗号化したファイルは、塩（16 バイト）・初期化ベクトル（16 バイト）・AES の暗号文です。
    /// </remarks>
    public sealed class DbBackupFile : IDisposable
    {
        private const string Magic = "TMBK";
        private const int FormatVersion = 1;
        /// <summary>
        /// Marker bytes that open each section. PeekMarker returns 0 at end of file, which matches
        /// none of them.
        /// </summary>
        private const byte RowMarker = 1;
        private const byte HashMarker = 2;
        private const byte SchemaMarker = 3;

        private readonly DbBackupFileMode m_Mode;
        /// <summary>
        /// The stream is owned here and closed by Dispose. Write mode creates only m_Writer and the
        /// other modes create only m_Reader, so write methods need Write mode and read methods need
        /// Read or Schema mode.
        /// </summary>
        private readonly FileStream m_Stream;
        private readonly BinaryWriter m_Writer;
        private readonly BinaryReader m_Reader;
        /// <summary>
        /// One marker byte already read ahead by PeekMarker; null means nothing is buffered. Code
        /// that consumes a section must reset this to null before reading the section body.
        /// </summary>
        private byte? m_NextMarker;

        public DbBackupFile(string path, DbBackupFileMode mode)
            : this(path, mode, null)
        {
        }

        /// <summary>
        /// Write mode creates or truncates the file and writes the header at once. The other modes
        /// check the header and consume a leading schema section. A tableName given here wins over
        /// the stored name. When no schema follows, the peeked byte stays buffered for the first
        /// ReadValues.
        /// </summary>
        public DbBackupFile(string path, DbBackupFileMode mode, string tableName)
        {
            m_Mode = mode;
            this.Table = tableName;
            this.Columns = new List<DbTableColumn>();
            this.PrimaryKey = new DbTableKey();
            this.UniqueKeys = new List<DbTableKey>();
            this.Indexes = new List<DbTableKey>();
            this.ForeignKeys = new List<DbTableKey>();

            if (mode == DbBackupFileMode.Write)
            {
                m_Stream = new FileStream(path, FileMode.Create, FileAccess.Write);
                m_Writer = new BinaryWriter(m_Stream, Encoding.UTF8);
                m_Writer.Write(Magic);
                m_Writer.Write(FormatVersion);
                m_Writer.Write(tableName ?? string.Empty);
                return;
            }

            m_Stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            m_Reader = new BinaryReader(m_Stream, Encoding.UTF8);
            // Both the tag and the version must match, so a file of another version is rejected
            // like a foreign file.
            if (m_Reader.ReadString() != Magic || m_Reader.ReadInt32() != FormatVersion)
            {
                throw new TormetoDBException(string.Format("'{0}' はバックアップファイルではありません。", path));
            }
            // The stored name is always read to move past the header, even when the caller's name
            // is kept.
            string storedTable = m_Reader.ReadString();
            if (string.IsNullOrEmpty(this.Table))
            {
                this.Table = storedTable;
            }
            // スキーマがあれば読みます（Read では読み飛ばし、列はテーブル作成コマンドファイルから設定します）。
            if (PeekMarker() == SchemaMarker)
            {
                // The schema marker is consumed here. Without this reset, ReadValues would keep
                // seeing SchemaMarker and report no rows.
                m_NextMarker = null;
                // The schema is parsed in both reading modes so that the stream ends on the first
                // row. keep is true only in Schema mode.
                ReadSchema(mode == DbBackupFileMode.Schema);
            }
        }

        /// <summary>テーブル名。</summary>
        public string Table { get; set; }

        /// <summary>
        /// Filled by ReadSchema only in Schema mode. In Read mode it stays empty unless the caller
        /// adds columns, which CreateDataReader needs.
        /// </summary>
        public List<DbTableColumn> Columns { get; private set; }

        /// <summary>
        /// Never null, because it starts as an empty key and ReadSchema always builds a key object.
        /// </summary>
        public DbTableKey PrimaryKey { get; private set; }

        public List<DbTableKey> UniqueKeys { get; private set; }

        public List<DbTableKey> Indexes { get; private set; }

        public List<DbTableKey> ForeignKeys { get; private set; }

        /// <summary>主キーがあれば true。</summary>
        public bool HasPrimaryKey()
        {
            // A missing key round-trips as empty strings, so a table without a primary key reads
            // back with ColumnNames empty and this returns false.
            return !string.IsNullOrEmpty(this.PrimaryKey.ColumnNames);
        }

        /// <summary>列とキーの定義を書き込みます（行より前に呼びます）。</summary>
        public void FlushSchema()
        {
            // The constructor looks for the schema only right after the header, so this must run
            // before the first WriteValues. ReadSchema reads the fields back in this same order,
            // with nulls stored as empty strings.
            m_Writer.Write(SchemaMarker);
            m_Writer.Write(this.Columns.Count);
            foreach (DbTableColumn column in this.Columns)
            {
                m_Writer.Write(column.Name ?? string.Empty);
                m_Writer.Write((int)column.DataType);
                m_Writer.Write(column.Length);
                m_Writer.Write(column.Nullable);
                m_Writer.Write(column.Collation ?? string.Empty);
            }
            WriteKey(this.PrimaryKey);
            // ReadSchema assigns its three lists in this order (unique keys, indexes, foreign
            // keys), so changing the order here needs the same change there.
            foreach (List<DbTableKey> keys in new[] { this.UniqueKeys, this.Indexes, this.ForeignKeys })
            {
                m_Writer.Write(keys.Count);
                keys.ForEach(WriteKey);
            }
        }

        /// <summary>1 行の値を書き込みます。</summary>
        public void WriteValues(object[] values)
        {
            // Each row carries its own value count, so a row is read back correctly even when its
            // length differs from the reader's array.
            m_Writer.Write(RowMarker);
            m_Writer.Write(values.Length);
            foreach (object value in values)
            {
                WriteValue(value);
            }
        }

        /// <summary>次の行の値を <paramref name="values"/> に読みます。行がなければ false。</summary>
        public bool ReadValues(object[] values)
        {
            // Any other byte ends the rows, including 0 at end of file and the hash trailer's
            // marker.
            if (PeekMarker() != RowMarker)
            {
                return false;
            }
            m_NextMarker = null;
            int count = m_Reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                object value = ReadValue();
                // Extra values are still read to keep the stream in step. If the row is shorter
                // than the array, the remaining slots keep what they held before.
                if (i < values.Length)
                {
                    values[i] = value;
                }
            }
            return true;
        }

        /// <summary>残りの行を、列の定義どおりの表として読み出します（一括挿入に渡すためです）。</summary>
        public IDataReader CreateDataReader()
        {
            // Every column is typed object, so each value keeps the type it was stored with.
            var table = new DataTable(this.Table);
            foreach (DbTableColumn column in this.Columns)
            {
                table.Columns.Add(column.Name, typeof(object));
            }
            // One buffer is reused for reading, and Select copies it into a new array for each
            // row. With no columns the buffer is empty, so rows are read but their values are
            // dropped.
            object[] values = new object[this.Columns.Count];
            while (this.ReadValues(values))
            {
                // Slots never filled are still null and become DBNull.Value for the DataTable.
                table.Rows.Add(values.Select(v => v ?? DBNull.Value).ToArray());
            }
            // All remaining rows are loaded into memory first, so the returned reader reads that
            // table and not the file.
            return table.CreateDataReader();
        }

        public void Dispose()
        {
            if (m_Writer != null)
            {
                m_Writer.Flush();
            }
            m_Stream.Dispose();
        }

        #region ファイル全体の操作（ハッシュ・暗号化）

        /// <summary>ファイル（末尾のデータハッシュの節を除く）の SHA-1 ハッシュ（16 進 40 文字）。</summary>
        public static string ComputeDataHash(string path)
        {
            // Hashes every byte currently in the file, so call it before AppendDataHash.
            // ValidateDataHash later recomputes the same uppercase hex over the bytes before the
            // trailer.
            byte[] bytes = File.ReadAllBytes(path);
            return ComputeHash(bytes, bytes.Length);
        }

        /// <summary>スキーマ付きのファイルの末尾にデータハッシュの節を書き加えます。</summary>
        public static void AppendDataHash(string path, string dataHash)
        {
            // FileMode.Append writes after the existing content. The trailer is the marker
            // followed by the length-prefixed hash string.
            using (var stream = new FileStream(path, FileMode.Append, FileAccess.Write))
            using (var writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                writer.Write(HashMarker);
                // ValidateDataHash accepts the file only if this is the 40-character hex from
                // ComputeDataHash, which makes a 42-byte trailer.
                writer.Write(dataHash);
            }
        }

        /// <summary>末尾のデータハッシュの節と、それより前の内容のハッシュが一致すれば true。</summary>
        public static bool ValidateDataHash(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            // 節は「印（1 バイト）・長さ（1 バイト、40）・ハッシュ（40 バイト）」。
            const int trailerLength = 1 + 1 + 40;
            // Example: in a 1000-byte file the marker must be at byte 958, the hash text takes
            // bytes 960 to 999, and bytes 0 to 957 are hashed. Files shorter than 42 bytes are
            // rejected.
            if (bytes.Length < trailerLength || bytes[bytes.Length - trailerLength] != HashMarker)
            {
                return false;
            }
            string stored = Encoding.UTF8.GetString(bytes, bytes.Length - 40, 40);
            // This is an exact string comparison, so the stored text must be uppercase like
            // ComputeHash's output.
            return ComputeHash(bytes, bytes.Length - trailerLength) == stored;
        }

        /// <summary>パスワードでファイルを暗号化します（AES、鍵はパスワードと塩から PBKDF2 で作ります）。</summary>
        public static void Encrypt(string path, byte[] password)
        {
            // A fresh random salt on each call means encrypting the same file twice gives
            // different bytes. Transform stores the salt at the front of the output.
            byte[] salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            Transform(path, password, salt, true);
        }

        /// <summary><see cref="Encrypt"/> で暗号化したファイルを元に戻します。</summary>
        public static void Decrypt(string path, byte[] password)
        {
            // The salt is null here because Transform reads it back from the file's first 16
            // bytes.
            Transform(path, password, null, false);
        }

        /// <summary>
        /// パスワードなしの自動暗号化です。鍵はアプリケーションID から作るので、同じアプリケーションなら別のコンピューターでも戻せます。
        /// </summary>
        public static void EncryptByRijndael(string path)
        {
            Encrypt(path, AutoEncryptionPassword());
        }

        /// <summary><see cref="EncryptByRijndael"/> で暗号化したファイルを元に戻します。</summary>
        public static void DecryptByRijndael(string path)
        {
            Decrypt(path, AutoEncryptionPassword());
        }

        #endregion

        #region 内部処理

        private static byte[] AutoEncryptionPassword()
        {
            // The password depends only on the AppId of the current context. Without a context the
            // AppId part is empty, so decryption needs the same AppId, or the same missing
            // context, as encryption.
            BPContext context = CallContextAccessor.GetBPContext();
            return Encoding.UTF8.GetBytes("TORMETO.Backup." + (context == null ? string.Empty : context.AppId));
        }

        private static void Transform(string path, byte[] password, byte[] salt, bool encrypt)
        {
            // The whole file is read into memory and overwritten only after the transform
            // succeeds, so a failed decryption leaves the file as it was.
            byte[] input = File.ReadAllBytes(path);
            byte[] output;
            using (Aes aes = Aes.Create())
            {
                if (encrypt)
                {
                    aes.GenerateIV();
                }
                else
                {
                    // The layout written on encryption: salt in bytes 0 to 15, IV in bytes 16 to
                    // 31, ciphertext from byte 32.
                    salt = input.Take(16).ToArray();
                    aes.IV = input.Skip(16).Take(16).ToArray();
                    input = input.Skip(32).ToArray();
                }
                // PBKDF2 with 10000 iterations turns the password and salt into a 32-byte key, so
                // AES uses a 256-bit key. Encryption and decryption must share the iteration count
                // and key size.
                using (var derive = new Rfc2898DeriveBytes(password, salt, 10000))
                {
                    aes.Key = derive.GetBytes(32);
                }
                using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                {
                    output = transform.TransformFinalBlock(input, 0, input.Length);
                }
                if (encrypt)
                {
                    // Salt and IV go in front so that Decrypt can rebuild the same key and IV.
                    output = salt.Concat(aes.IV).Concat(output).ToArray();
                }
            }
            File.WriteAllBytes(path, output);
        }

        private static string ComputeHash(byte[] bytes, int count)
        {
            using (SHA1 sha = SHA1.Create())
            {
                // BitConverter gives text such as "0A-FF". Removing the dashes leaves 40 uppercase
                // hex digits for SHA-1's 20 bytes.
                return BitConverter.ToString(sha.ComputeHash(bytes, 0, count)).Replace("-", string.Empty);
            }
        }

        private byte PeekMarker()
        {
            if (!m_NextMarker.HasValue)
            {
                // At end of stream, 0 is cached instead of reading, so callers see a marker that
                // matches no section.
                m_NextMarker = m_Stream.Position < m_Stream.Length ? m_Reader.ReadByte() : (byte)0;
            }
            return m_NextMarker.Value;
        }

        private void ReadSchema(bool keep)
        {
            var columns = new List<DbTableColumn>();
            // Reads the fields in exactly the order FlushSchema writes them. Any difference would
            // misalign every row that follows.
            int count = m_Reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                columns.Add(new DbTableColumn
                {
                    Name = m_Reader.ReadString(),
                    DataType = (DbType)m_Reader.ReadInt32(),
                    Length = m_Reader.ReadInt32(),
                    Nullable = m_Reader.ReadBoolean(),
                    Collation = m_Reader.ReadString(),
                });
            }
            DbTableKey primaryKey = ReadKey();
            var keyLists = new List<List<DbTableKey>>();
            for (int list = 0; list < 3; list++)
            {
                var keys = new List<DbTableKey>();
                int keyCount = m_Reader.ReadInt32();
                for (int i = 0; i < keyCount; i++)
                {
                    keys.Add(ReadKey());
                }
                keyLists.Add(keys);
            }
            // In Read mode the parsed definitions are dropped, but the stream has still moved past
            // them.
            if (keep)
            {
                this.Columns = columns;
                this.PrimaryKey = primaryKey;
                this.UniqueKeys = keyLists[0];
                this.Indexes = keyLists[1];
                this.ForeignKeys = keyLists[2];
            }
        }

        private void WriteKey(DbTableKey key)
        {
            // Nulls are written as empty strings, and ReadKey reads the four strings back in the
            // same order, so they return as empty strings rather than null.
            m_Writer.Write(key.KeyName ?? string.Empty);
            m_Writer.Write(key.ColumnNames ?? string.Empty);
            m_Writer.Write(key.ReferenceTableName ?? string.Empty);
            m_Writer.Write(key.ReferenceColumnNames ?? string.Empty);
        }

        private DbTableKey ReadKey()
        {
            return new DbTableKey(m_Reader.ReadString())
            {
                ColumnNames = m_Reader.ReadString(),
                ReferenceTableName = m_Reader.ReadString(),
                ReferenceColumnNames = m_Reader.ReadString(),
            };
        }

        private void WriteValue(object value)
        {
            // null and DBNull share one tag, and both read back as DBNull.Value.
            if (value == null || value is DBNull)
            {
                m_Writer.Write((byte)TypeCode.DBNull);
                return;
            }
            // GetTypeCode gives Object for both byte[] and Guid, so each gets its own tag. Object
            // marks a length-prefixed byte array, and Empty marks a 16-byte Guid, since
            // GetTypeCode never returns Empty for a non-null value.
            if (value is byte[] bytes)
            {
                m_Writer.Write((byte)TypeCode.Object);
                m_Writer.Write(bytes.Length);
                m_Writer.Write(bytes);
                return;
            }
            if (value is Guid guid)
            {
                m_Writer.Write((byte)TypeCode.Empty);
                m_Writer.Write(guid.ToByteArray());
                return;
            }
            // Types without a case below, such as char or any other class, reach the default case
            // and throw.
            TypeCode code = Type.GetTypeCode(value.GetType());
            m_Writer.Write((byte)code);
            switch (code)
            {
                case TypeCode.Boolean: m_Writer.Write((bool)value); break;
                case TypeCode.Byte: m_Writer.Write((byte)value); break;
                case TypeCode.Int16: m_Writer.Write((short)value); break;
                case TypeCode.Int32: m_Writer.Write((int)value); break;
                case TypeCode.Int64: m_Writer.Write((long)value); break;
                case TypeCode.Single: m_Writer.Write((float)value); break;
                case TypeCode.Double: m_Writer.Write((double)value); break;
                case TypeCode.Decimal: m_Writer.Write((decimal)value); break;
                // ToBinary keeps the DateTime Kind, and FromBinary restores it on read.
                case TypeCode.DateTime: m_Writer.Write(((DateTime)value).ToBinary()); break;
                case TypeCode.String: m_Writer.Write((string)value); break;
                default: throw new TormetoDBException(string.Format("型 '{0}' の値はバックアップできません。", value.GetType()));
            }
        }

        private object ReadValue()
        {
            var code = (TypeCode)m_Reader.ReadByte();
            switch (code)
            {
                case TypeCode.DBNull: return DBNull.Value;
                case TypeCode.Object: return m_Reader.ReadBytes(m_Reader.ReadInt32());
                case TypeCode.Empty: return new Guid(m_Reader.ReadBytes(16));
                case TypeCode.Boolean: return m_Reader.ReadBoolean();
                case TypeCode.Byte: return m_Reader.ReadByte();
                case TypeCode.Int16: return m_Reader.ReadInt16();
                case TypeCode.Int32: return m_Reader.ReadInt32();
                case TypeCode.Int64: return m_Reader.ReadInt64();
                case TypeCode.Single: return m_Reader.ReadSingle();
                case TypeCode.Double: return m_Reader.ReadDouble();
                case TypeCode.Decimal: return m_Reader.ReadDecimal();
                case TypeCode.DateTime: return DateTime.FromBinary(m_Reader.ReadInt64());
                case TypeCode.String: return m_Reader.ReadString();
                default: throw new TormetoDBException("バックアップファイルの値が壊れています。");
            }
        }

        #endregion
    }
}
