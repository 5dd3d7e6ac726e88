/*
 * Shared helpers for creating objects by type name, wrapping file-system errors, hashing text,
 * identifying the machine and user, locating TORMETO folders, and symmetric encryption. The
 * directory helpers run their work through ActionWithAggregatedException, so IOException and
 * UnauthorizedAccessException reach callers as TormetoFileIOException. Encryption takes one of two
 * paths. A caller-supplied key and IV go straight to TransformWithKey, while the other overloads
 * call Transform, which derives both key and IV from the DataProtectionKey setting with PBKDF2.
 * Data encrypted through Transform can be decrypted only with the same setting and the same
 * purpose string.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// フレームワークの共通処理です。
    /// </summary>
    public static partial class Tool
    {
        /// <summary>アセンブリ名と型名からインスタンスを作ります。アセンブリ名が空ならこのプログラムの型から探します。</summary>
        public static object CreateObject(string assemblyName, string typeName)
        {
            Type type = null;
            if (!string.IsNullOrEmpty(assemblyName))
            {
                // Looks up the assembly-qualified name "typeName, assemblyName"; passing false
                // gives null for a type that isn't found, so the search falls through to this
                // assembly.
                type = Type.GetType(typeName + ", " + assemblyName, false);
            }
            if (type == null)
            {
                // Also reached when the named assembly lacked the type, so a type in this
                // framework's own assembly is found without an assembly name.
                type = typeof(Tool).Assembly.GetType(typeName, false);
            }
            if (type == null)
            {
                // 別製品のプラグイン（自動バックアップなど）が入っていないときは null を返します。呼び出し側は null を飛ばします。
                return null;
            }
            // Passing true allows a non-public parameterless constructor; a type without one
            // throws MissingMethodException.
            return Activator.CreateInstance(type, true);
        }

        /// <summary>列挙値の <see cref="EnumFieldTextAttribute"/> の表示文字列を返します。属性がなければ列挙値の名前。</summary>
        public static string GetEnumFieldText<T>(T value) where T : struct
        {
            // Boxing through object is needed because C# has no direct conversion from a struct
            // type parameter to Enum; a T that isn't an enum throws InvalidCastException here.
            return GetEnumFieldText((Enum)(object)value);
        }


        /// <summary>
        /// ファイル操作を実行します。入出力の例外は <see cref="TormetoFileIOException"/> にまとめて投げます。
        /// </summary>
        public static void ActionWithAggregatedException(Action action)
        {
            try
            {
                // Only the two exception types below are rewrapped; anything else thrown by the
                // action propagates unchanged.
                action();
            }
            catch (IOException ex)
            {
                // Keeps the original message and attaches the original exception as the inner one.
                throw new TormetoFileIOException(ex.Message, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new TormetoFileIOException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Built once when the type is initialized and shared by every checksum call.
        /// </summary>
        private static readonly uint[] s_Crc32Table = CreateCrc32Table();

        /// <summary>
        /// Builds the standard reflected CRC-32 table: each byte value is shifted eight times,
        /// XORing in polynomial 0xEDB88320 whenever the dropped low bit was 1, so entry 0 stays 0
        /// and entry 1 becomes 0x77073096.
        /// </summary>
        private static uint[] CreateCrc32Table()
        {
            var table = new uint[256];
            for (uint i = 0; i < table.Length; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[i] = c;
            }
            return table;
        }

        /// <summary>文字列（UTF-8）の CRC32 を整数で返します。</summary>
        public static int ComputeCrc32Checksum(string text)
        {
            // Starts at all ones and inverts at the end, the usual CRC-32 convention, so the UTF-8
            // text "123456789" gives 0xCBF43926.
            uint crc = 0xFFFFFFFF;
            // Null is hashed as empty text, which yields 0.
            foreach (byte b in Encoding.UTF8.GetBytes(text ?? string.Empty))
            {
                // Each byte picks a table entry by the low byte of the running value XOR the input
                // byte, and the running value then moves right by eight bits.
                crc = s_Crc32Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            // Reinterprets the 32 bits as signed, so 0xCBF43926 is returned as -873187034.
            return unchecked((int)(crc ^ 0xFFFFFFFF));
        }

        /// <summary>このコンピューターの名前。</summary>
        public static string GetComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>このコンピューターを識別する文字列（コンピューター名の SHA-256 の 16 進表記）。</summary>
        public static string GetComputerId()
        {
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                // Upper-casing first makes machine names that differ only in case give the same
                // identifier.
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant()));
                // BitConverter yields uppercase hex pairs joined by dashes; removing the dashes
                // leaves 64 characters for the 32-byte hash.
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }

        /// <summary>実行中の利用者の SID。取れない環境では利用者名。</summary>
        public static string GetSid()
        {
            try
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    // With no user SID, control leaves the block and reaches the user-name
                    // fallback.
                    if (identity.User != null)
                    {
                        return identity.User.Value;
                    }
                }
            }
            catch (Exception ex) when (ex is PlatformNotSupportedException || ex is NotSupportedException || ex is System.Security.SecurityException)
            {
            }
            // Reached when there is no SID or when one of the filtered platform or security
            // exceptions was thrown; any other exception propagates.
            return Environment.UserName;
        }

        /// <summary>特殊フォルダーの下の TORMETO\<paramref name="name"/> のパス。</summary>
        public static string GetUserAppDataPath(string name, Environment.SpecialFolder folder)
        {
            // A null name is treated as empty and zero-length parts are left out, so the result is
            // the TORMETO folder itself.
            return Path.Combine(Environment.GetFolderPath(folder), "TORMETO", name ?? string.Empty);
        }

        /// <summary>一時フォルダーの下の作業ディレクトリのパスを返します。<paramref name="create"/> が true なら作ります。</summary>
        public static string GetWorkDirectory(string name, bool create)
        {
            // 呼び出し側は Windows の区切り（\）で名前を書くので、この環境の区切りに直します。
            string path = Path.Combine(Path.GetTempPath(), "TORMETO", (name ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar));
            // Creation goes through CreateDirectory, so failures arrive as TormetoFileIOException;
            // with create false the path is returned whether or not it exists.
            if (create)
            {
                CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// スクリプトと設定（データベース定義・メニュー）のディレクトリ（プログラムのディレクトリの config）を返します。
        /// <paramref name="appId"/> を指定するとその下のディレクトリ。なければ null。
        /// </summary>
        public static string FindScriptDirectory(string appId = null)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
            if (!string.IsNullOrEmpty(appId))
            {
                path = Path.Combine(path, appId);
            }
            // Returns null instead of a path to a missing folder, so callers must check for null.
            return Directory.Exists(path) ? path : null;
        }

        /// <summary>
        /// 出力デザインのディレクトリを返します。<paramref name="basePath"/> を指定するとそのディレクトリ、
        /// 省くとプログラムのディレクトリの config/designs。なければ null。
        /// </summary>
        public static string FindOutputDesignDirectory(string basePath)
        {
            // Null and empty basePath both select the default folder.
            string path = string.IsNullOrEmpty(basePath)
                ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "designs")
                : basePath;
            return Directory.Exists(path) ? path : null;
        }

        public static void CreateDirectory(string path)
        {
            // Directory.CreateDirectory also creates missing parent folders and does nothing when
            // the folder already exists.
            ActionWithAggregatedException(() => Directory.CreateDirectory(path));
        }

        public static void DeleteDirectory(string path, bool recursive)
        {
            // A missing folder is skipped silently; deleting a non-empty folder with recursive
            // false throws IOException, which is rewrapped.
            if (Directory.Exists(path))
            {
                ActionWithAggregatedException(() => Directory.Delete(path, recursive));
            }
        }

        /// <summary>ディレクトリのファイルを消します。<paramref name="exceptFileName"/> は残します。</summary>
        public static void DeleteDirectoryFiles(string path, string exceptFileName, bool recursive)
        {
            if (!Directory.Exists(path))
            {
                return;
            }
            ActionWithAggregatedException(() =>
            {
                // With recursive true, files in subfolders are deleted too, but the subfolders
                // themselves stay.
                foreach (string file in Directory.GetFiles(path, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                {
                    // Only the file name is compared, ignoring case, so a file with that name is
                    // kept in every subfolder; a null exceptFileName keeps nothing.
                    if (!string.Equals(Path.GetFileName(file), exceptFileName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The first failing delete ends the loop; files already deleted stay
                        // deleted.
                        File.Delete(file);
                    }
                }
            });
        }

        /// <summary>
        /// 保存するデータの暗号鍵の素（設定 DataProtectionKey）から、長さ <paramref name="size"/> バイトの鍵を作ります。
        /// </summary>
        private static byte[] DeriveKey(string purpose, int size)
        {
            string secret;
            // A new reader is opened on every call, so each Transform call reads the setting
            // twice, once for the key and once for the IV.
            using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer())
            {
                secret = reader.GetString("DataProtectionKey");
            }
            if (string.IsNullOrEmpty(secret))
            {
                // Thrown before any encryption work, so no output is ever produced from an empty
                // secret.
                throw new TormetoException("設定ファイルに DataProtectionKey がないため、データを暗号化・復号できません。");
            }
            // The salt is "TORMETO." plus the purpose and the iteration count is 10000, so the
            // same secret and purpose always give the same bytes, and changing any of the three
            // makes earlier data unreadable. For purpose "TripleDES" the key salt is
            // "TORMETO.TripleDES" and the IV salt is "TORMETO.TripleDES.IV".
            using (var kdf = new System.Security.Cryptography.Rfc2898DeriveBytes(secret, Encoding.UTF8.GetBytes("TORMETO." + purpose), 10000))
            {
                return kdf.GetBytes(size);
            }
        }

        /// <summary>
        /// Takes ownership of the algorithm and disposes it on return.
        /// </summary>
        private static byte[] Transform(System.Security.Cryptography.SymmetricAlgorithm algorithm, string purpose, byte[] data, bool encrypt)
        {
            using (algorithm)
            {
                // The key length follows the algorithm's default key size: 256 bits (32 bytes)
                // from Aes.Create and 192 bits (24 bytes) from TripleDES.Create.
                algorithm.Key = DeriveKey(purpose, algorithm.KeySize / 8);
                // The IV comes from a separate salt and matches the block size: 16 bytes for AES,
                // 8 for Triple DES.
                algorithm.IV = DeriveKey(purpose + ".IV", algorithm.BlockSize / 8);
                using (System.Security.Cryptography.ICryptoTransform transform = encrypt ? algorithm.CreateEncryptor() : algorithm.CreateDecryptor())
                {
                    // The whole buffer is processed in one call with the default CBC mode and
                    // PKCS7 padding; decrypting under a different secret usually fails the padding
                    // check with CryptographicException.
                    return transform.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }

        /// <summary>AES（Rijndael）で暗号化します。</summary>
        public static byte[] EncryptByRijndael(byte[] data)
        {
            // The purpose "Rijndael" must match the decrypting overload so that both derive the
            // same key and IV.
            return Transform(System.Security.Cryptography.Aes.Create(), "Rijndael", data, true);
        }

        /// <summary>指定したキーと初期化ベクターで Rijndael（AES）暗号化します。</summary>
        public static byte[] EncryptByRijndael(byte[] data, byte[] key, byte[] iv)
        {
            return TransformWithKey(data, key, iv, true);
        }

        /// <summary>指定したキーと初期化ベクターで Rijndael（AES）暗号を復号します。</summary>
        public static byte[] DecryptByRijndael(byte[] data, byte[] key, byte[] iv)
        {
            return TransformWithKey(data, key, iv, false);
        }

        private static byte[] TransformWithKey(byte[] data, byte[] key, byte[] iv, bool encrypt)
        {
            // Rijndael's default 128-bit block needs a 16, 24 or 32-byte key and a 16-byte IV;
            // other sizes throw CryptographicException when assigned.
            using (var algorithm = new System.Security.Cryptography.RijndaelManaged { Key = key, IV = iv })
            using (System.Security.Cryptography.ICryptoTransform transform = encrypt ? algorithm.CreateEncryptor() : algorithm.CreateDecryptor())
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        /// <summary><see cref="EncryptByRijndael"/> で暗号化したデータを復号します。</summary>
        public static byte[] DecryptByRijndael(byte[] data)
        {
            return Transform(System.Security.Cryptography.Aes.Create(), "Rijndael", data, false);
        }

        /// <summary>文字列を Triple DES で暗号化し、Base64 で返します。null や空文字列はそのまま返します。</summary>
        public static string EncodeByTripleDES(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                // Returning early means an empty value never reaches DeriveKey, so this works even
                // with no DataProtectionKey configured.
                return text;
            }
            return Convert.ToBase64String(Transform(System.Security.Cryptography.TripleDES.Create(), "TripleDES", Encoding.UTF8.GetBytes(text), true));
        }

        /// <summary><see cref="EncodeByTripleDES"/> で暗号化した文字列を復号します。null や空文字列はそのまま返します。</summary>
        public static string DecodeByTripleDES(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // Input that isn't valid Base64 throws FormatException before any decryption.
            return Encoding.UTF8.GetString(Transform(System.Security.Cryptography.TripleDES.Create(), "TripleDES", Convert.FromBase64String(text), false));
        }


        /// <summary>Base64 の文字列をバイト列に戻します（<see cref="StringTool.StringToByteArray"/>）。</summary>
        public static byte[] StringToByteArray(string text)
        {
            return StringTool.StringToByteArray(text);
        }
    }
}
