/*
 * Encrypts and decrypts strings and files with Rijndael. String operations look up a fixed key and
 * IV by purpose and version and convert them with StringTool. Each Encrypt method uses the highest
 * version GetVersions lists for its purpose, while DecryptPeppolAccessInfo tries versions from
 * highest to lowest and returns the first one that succeeds. File operations derive the key and IV
 * from a password through Rfc2898DeriveBytes with a fixed salt, reading key bytes before IV bytes,
 * and stream the data in 1000-byte chunks. CreateRsaKey makes a 3072-bit RSA pair as XML strings,
 * and EncordPublicKey encrypts the public half.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>データを暗号化する機能群</summary>
    internal static class CryptoTool
    {
        /// <summary>RSAキー情報</summary>
        public class RsaKeyPair
        {
            /// <summary>公開鍵</summary>
            public string PublicKey { get; }

            /// <summary>秘密鍵</summary>
            public string PrivateKey { get; }

            /// <summary>コンストラクタ（このクラス内部のみ生成可能）</summary>
            /// <param name="publicKey">指定値</param>
            /// <param name="privateKey">指定値</param>
            internal RsaKeyPair(string publicKey, string privateKey)
            {
                // Null or empty for either half rejects the pair; since both properties are
                // get-only and set only here, a constructed RsaKeyPair holds two non-empty
                // strings.
                if(string.IsNullOrEmpty(publicKey) || string.IsNullOrEmpty(privateKey))
                {
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
                }
                this.PublicKey = publicKey;
                this.PrivateKey = privateKey;
            }
        }

        /// <summary>Rijndaelで利用するキーの格納先</summary>
        private class RijndaelKeyInfoByPassword
        {
            /// <summary>キーを取得する</summary>
            /// <param name="keySize">取得するデータのサイズ</param>
            /// <returns>キー</returns>
            public byte[] GetKey(int keySize) { return this.DeriveBytes.GetBytes(keySize / 8); }

            /// <summary>初期ベクトルを取得する</summary>
            /// <param name="blockSize">取得するデータのサイズ</param>
            /// <returns>初期ベクトル</returns>
            public byte[] GetInitialVector(int blockSize) { return this.DeriveBytes.GetBytes(blockSize / 8); }

            /// <summary>キー情報を取得する処理</summary>
            private Rfc2898DeriveBytes DeriveBytes { get; }

            /// <summary>コンストラクタ</summary>
            /// <param name="password">パスワード</param>
            public RijndaelKeyInfoByPassword(string password)
                : base() { this.DeriveBytes = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes(GetSalt(1))); }

            /// <summary>キー情報を取得するソルト情報を取得する</summary>
            /// <param name="version">ソルトのバージョン</param>
            /// <returns>ソルト文字列</returns>
            private static string GetSalt(int version)
            {
                // The constructor always asks for version 1, so the default branch is reached only
                // if some other version is passed.
                switch(version)
                {
                    case 1: return "<PASSWORD_SALT_V1>";
                    default: throw new InvalidOperationException(EncodedText.Get(25439));
                }
            }
        }

        /// <summary>暗号化の目的</summary>
        private enum Purpose
        {
            /// <summary>
            /// These numeric values are passed as the purpose argument and compared in
            /// GetRijndaelKeyText and GetRijndaelInitialVectorText, so renumbering a member changes
            /// which key and IV that purpose uses.
            /// </summary>
            ActivationCode = 0,
            PeppolAccessInfo = 1,
            PeppolAccessInfoFile = 2,
            OneTimePublicKey = 3,
            OneTimePrivateKey = 4,
            ExportAndImport = 5,
        }

        /// <summary>
        /// GetVersions lists only {1} for ActivationCode, so Max() selects version 1.
        /// </summary>
        public static string EncryptActivationCode(string target) { return EncryptByRijndael(target, (int)Purpose.ActivationCode, GetVersions(Purpose.ActivationCode).Max()); }

        /// <summary>
        /// PeppolAccessInfo lists {1, 2}, so new ciphertext is produced with version 2, and
        /// DecryptPeppolAccessInfo still accepts data made under either version.
        /// </summary>
        public static string EncryptPeppolAccessInfo(string target) { return EncryptByRijndael(target, (int)Purpose.PeppolAccessInfo, GetVersions(Purpose.PeppolAccessInfo).Max()); }

        /// <summary>
        /// Private; within this class it is called only by EncordPublicKey.
        /// </summary>
        private static string EncryptOneTimePublicKey(string target) { return EncryptByRijndael(target, (int)Purpose.OneTimePublicKey, GetVersions(Purpose.OneTimePublicKey).Max()); }

        public static string EncryptOneTimePrivateKey(string target) { return EncryptByRijndael(target, (int)Purpose.OneTimePrivateKey, GetVersions(Purpose.OneTimePrivateKey).Max()); }

        public static string EncryptExportAndImport(string target) { return EncryptByRijndael(target, (int)Purpose.ExportAndImport, GetVersions(Purpose.ExportAndImport).Max()); }

        /// <summary>
        /// Converts target to UTF-8 bytes, turns the key and IV strings into bytes with
        /// StringTool.StringToByteArray, encrypts with Tool.EncryptByRijndael, and turns the cipher
        /// bytes back into text with ByteArrayToString. DecryptByRijndael reverses each step, so
        /// both must use the same purpose, version and conversions.
        /// </summary>
        private static string EncryptByRijndael(string target, int purpose, int version) { return StringTool.ByteArrayToString(Tool.EncryptByRijndael(Encoding.UTF8.GetBytes(target), StringTool.StringToByteArray(GetRijndaelKeyText(purpose, version)), StringTool.StringToByteArray(GetRijndaelInitialVectorText(purpose, version)))); }

        /// <summary>
        /// Uses the single listed version, 1, which matches EncryptActivationCode.
        /// </summary>
        public static string DecryptActivationCode(string target) { return DecryptByRijndael(target, (int)Purpose.ActivationCode, GetVersions(Purpose.ActivationCode).Max()); }

        public static string DecryptPeppolAccessInfo(string target)
        {
            // Versions are tried newest first (2, then 1). An exception from any version is
            // swallowed and the next version is tried, so the first version that decrypts without
            // throwing supplies the result.
            foreach(var version in GetVersions(Purpose.PeppolAccessInfo).OrderByDescending(version => version))
            {
                try { return DecryptByRijndael(target, (int)Purpose.PeppolAccessInfo, version); }
                catch { }
            }
            // Reached only after every listed version has thrown.
            throw new EInvoiceException("データの状態が正しくありません。サポートされていないデータが指定されました。");
        }

        public static string DecryptOneTimePrivateKey(string target) { return DecryptByRijndael(target, (int)Purpose.OneTimePrivateKey, GetVersions(Purpose.OneTimePrivateKey).Max()); }

        /// <summary>
        /// PeppolAccessInfoFile lists only version 1, so that key and IV are always used.
        /// </summary>
        public static string DecryptPeppolAccessInfoFile(string target) { return DecryptByRijndael(target, (int)Purpose.PeppolAccessInfoFile, GetVersions(Purpose.PeppolAccessInfoFile).Max()); }

        public static string DecryptExportAndImport(string target) { return DecryptByRijndael(target, (int)Purpose.ExportAndImport, GetVersions(Purpose.ExportAndImport).Max()); }

        private static string DecryptByRijndael(string target, int purpose, int version) { return Encoding.UTF8.GetString(Tool.DecryptByRijndael(StringTool.StringToByteArray(target), StringTool.StringToByteArray(GetRijndaelKeyText(purpose, version)), StringTool.StringToByteArray(GetRijndaelInitialVectorText(purpose, version)))); }

        /// <summary>暗号化に利用するバージョンの一覧を取得する</summary>
        /// <param name="purpose">暗号化に利用する方針</param>
        /// <returns>バージョンの一覧</returns>
        private static List<int> GetVersions(Purpose purpose) { return (purpose == Purpose.PeppolAccessInfo) ? new List<int>() { 1, 2 } : new List<int>() { 1 }; }

        /// <summary>Rijndaelのキーを文字列で取得する</summary>
        /// <param name="purpose">キーの目的</param>
        /// <param name="version">キーのバージョン</param>
        /// <returns>Rijndaelのキー文字列</returns>
        private static string GetRijndaelKeyText(int purpose, int version)
        {
            // For PeppolAccessInfo the key is chosen by version, and any version other than 1 or 2
            // falls out of the inner if to the throw below. For every other purpose the version
            // argument is ignored.
            if(purpose == (int)Purpose.ActivationCode) { return "+vvXUlBqJ8ACFzGxZRzhsnxl8DZYyJfTurgw5fZOF8Y="; }
            else if(purpose == (int)Purpose.PeppolAccessInfo)
            {
                if(version == 1) { return "yEcUi2TIJnWH3sRDLw0tL+UX57WsjRHonso91WZNW6I="; }
                else if(version == 2) { return "yEcUi2TIJnWH3sRDLw0tL+UX57WsjRHonso91WZNW6I="; }
            }
            else if(purpose == (int)Purpose.PeppolAccessInfoFile) { return "7FV6a1dkn2Hz/tCrCm7A4MNfG3Pq4sfUuEsbJ3a27zA="; }
            else if(purpose == (int)Purpose.OneTimePublicKey) { return "zG1e4PJnLys2iFcZtTtgRww2jtxtW7L+YifXC+O+ZC8="; }
            else if(purpose == (int)Purpose.OneTimePrivateKey) { return "3vvMzOdzNdrdfbF1cjQDV/6uW4ZuUWuvmRB5UMoDPx8="; }
            else if(purpose == (int)Purpose.ExportAndImport) { return "EFJTob5U6bEtt8NQ497Mkoic7d0fSEcAw193SW5ulVg="; }
            // Reached for an unknown purpose or for a PeppolAccessInfo version other than 1 or 2.
            throw new InvalidOperationException(EncodedText.Get(25008));
        }

        /// <summary>Rijndaelの初期ベクトルを文字列で取得する</summary>
        /// <param name="purpose">キーの目的</param>
        /// <param name="version">キーのバージョン</param>
        /// <returns>Rijndaelの初期ベクトル文字列</returns>
        private static string GetRijndaelInitialVectorText(int purpose, int version)
        {
            // The IV lookup follows the same purpose and version rules as the key lookup.
            if(purpose == (int)Purpose.ActivationCode) { return "Sm4puAeE8MrJfXOPX3xlbA=="; }
            else if(purpose == (int)Purpose.PeppolAccessInfo)
            {
                // Version 2 is tested with a plain if instead of else if; version 1 has already
                // returned, so the result is the same.
                if(version == 1) { return "32+i6+y1z9h507DmimN2wA=="; }
                if(version == 2) { return "32+i6+y1z9h507DmimN2wA=="; }
            }
            else if(purpose == (int)Purpose.PeppolAccessInfoFile) { return "uS4G3DVACG94yXcQb0Y44w=="; }
            else if(purpose == (int)Purpose.OneTimePublicKey) { return "m9e4CWMZVUqQQo9KXxn7Wg=="; }
            else if(purpose == (int)Purpose.OneTimePrivateKey) { return "i1ZEvF/sSNmtAkC/grLe0A=="; }
            else if(purpose == (int)Purpose.ExportAndImport) { return "OZORfwe3f5mp/TDSjn0biw=="; }
            // Reached for an unknown purpose or for a PeppolAccessInfo version other than 1 or 2.
            throw new InvalidOperationException(EncodedText.Get(25301));
        }

        /// <summary>パスワードでファイルを暗号化</summary>
        /// <param name="sourceFilePath">暗号化対象のファイルへのパス</param>
        /// <param name="cryptoFilePath">暗号化したファイルの保存先のパス</param>
        /// <param name="password">暗号化に用いるパスワード</param>
        public static void EncryptFileByRijndael(string sourceFilePath, string cryptoFilePath, string password)
        {
            Tool.ActionWithAggregatedException(() =>
            {
                // The source is opened read-only first, so a missing source file throws before the
                // destination is touched; FileMode.Create then creates or truncates the
                // destination file.
                using(var sourceFile = new System.IO.FileStream(sourceFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using(var cryptoFile = new System.IO.FileStream(cryptoFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                using(var myRijndael = new RijndaelManaged())
                {
                    // A new derivation is created for every call from the password and the fixed
                    // salt, so the same password yields the same key and IV on the encrypt side
                    // and the decrypt side.
                    var info = new RijndaelKeyInfoByPassword(password);
                    // Order matters because both values come from one derivation stream: GetKey
                    // takes the first KeySize/8 bytes (32 for RijndaelManaged's default 256-bit
                    // key) and GetInitialVector takes the next BlockSize/8 bytes (16 for a 128-bit
                    // block). Swapping the order on only one side makes decryption fail.
                    var key = info.GetKey(myRijndael.KeySize);
                    var initialVector = info.GetInitialVector(myRijndael.BlockSize);
                    // Disposing the CryptoStream at the end of this using writes the final padded
                    // block before the outer using closes cryptoFile.
                    using(var writer = new CryptoStream(cryptoFile, myRijndael.CreateEncryptor(key, initialVector), CryptoStreamMode.Write))
                    {
                        var buffer = new byte[1000];
                        var count = sourceFile.Read(buffer, 0, buffer.Length);
                        // Writes count bytes rather than buffer.Length, so a short final read adds
                        // no stale data; for example, a 2500-byte file goes out as 1000, 1000 and
                        // 500. The loop stops when Read returns 0.
                        while(count > 0)
                        {
                            writer.Write(buffer, 0, count);
                            count = sourceFile.Read(buffer, 0, buffer.Length);
                        }
                        return;
                    }
                }
            });
        }

        /// <summary>パスワードでファイルを復号</summary>
        /// <param name="sourceFilePath">複合化対象のファイルへのパス</param>
        /// <param name="decryptFilePath">複合化したファイルの保存先のパス</param>
        /// <param name="password">複合化に用いるパスワード</param>
        public static void DecryptFileByRijndael(string sourceFilePath, string decryptFilePath, string password)
        {
            Tool.ActionWithAggregatedException(() =>
            {
                // Same shape as EncryptFileByRijndael, but the CryptoStream wraps the source:
                // ciphertext is read through the decryptor and the plaintext is written directly
                // to decryptFile.
                using(var sourceFile = new System.IO.FileStream(sourceFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using(var decryptFile = new System.IO.FileStream(decryptFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                using(var myRijndael = new RijndaelManaged())
                {
                    // The key is read before the IV, in the same order as encryption, so both
                    // sides derive identical values from the same password.
                    var info = new RijndaelKeyInfoByPassword(password);
                    var key = info.GetKey(myRijndael.KeySize);
                    var initialVector = info.GetInitialVector(myRijndael.BlockSize);
                    using(var reader = new CryptoStream(sourceFile, myRijndael.CreateDecryptor(key, initialVector), CryptoStreamMode.Read))
                    {
                        var buffer = new byte[1000];
                        // A wrong password or damaged file usually fails with a
                        // CryptographicException when the final block's padding is checked, and
                        // earlier chunks may already have been written to decryptFile by then.
                        var count = reader.Read(buffer, 0, buffer.Length);
                        while(count > 0)
                        {
                            decryptFile.Write(buffer, 0, count);
                            count = reader.Read(buffer, 0, buffer.Length);
                        }
                    }
                }
            });
        }

        /// <summary>RSAキーの作成</summary>
        /// <returns>RSAキー情報</returns>
        public static RsaKeyPair CreateRsaKey()
        {
            // XmlFormatで渡したい
            using(var p = new RSACryptoServiceProvider(3072))
            {
                // ToXmlString(false) exports only the public parameters and ToXmlString(true)
                // includes the private ones; both strings are taken before the provider is
                // disposed.
                return new RsaKeyPair(p.ToXmlString(false), p.ToXmlString(true));
            }
        }

        /// <summary>秘密鍵以外を暗号化します。
        /// クライアントが計算した、公開鍵/秘密鍵を暗号化します。
        /// </summary>
        /// <param name="target">暗号化対象</param>
        /// <returns>公開鍵の暗号化したもの</returns>
        public static string EncordPublicKey(RsaKeyPair target)
        {
            // Null is rejected with the same exception the RsaKeyPair constructor uses. Only
            // PublicKey is encrypted, under the OneTimePublicKey purpose.
            if(target == null) { throw new TormetoArgumentException("想定外の引数が指定されています。"); }
            return EncryptOneTimePublicKey(target.PublicKey);
        }
    }


}
