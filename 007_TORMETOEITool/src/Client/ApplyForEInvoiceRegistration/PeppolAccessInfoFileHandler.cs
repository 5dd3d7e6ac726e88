/*
 * Loads a registration number and user hash from a chosen file. GetData first requires a non-empty
 * path to an existing file with a .txt extension in any letter case. It then reads the whole file,
 * decrypts it with CryptoTool and deserializes the JSON into Data. A failed path check, an I/O
 * failure surfacing as TormetoFileIOException, a null result or a missing field all return the
 * same "失敗" error.
 */
using Newtonsoft.Json;
using TORMETO.BaseFramework;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    /// <summary>
    /// Peppolアクセス情報のファイルを扱うクラス
    /// </summary>
    internal static class PeppolAccessInfoFileHandler
    {
        /// <summary>
        /// 取得対象の拡張子
        /// </summary>
        private const string TargetExtension = ".txt";

        /// <summary>
        /// ファイルから情報を取り出す
        /// </summary>
        public static BusinessEntityResult<Data> GetData(string filePath)
        {
            if (!ValidateFilePath(filePath))
            {
                return new BusinessEntityResult<Data> { ErrorMessage = "失敗" };
            }

            return ReadFile(filePath);
        }

        /// <summary>
        /// パスの検証
        /// </summary>
        private static bool ValidateFilePath(string target)
        {
            if (string.IsNullOrEmpty(target))
            {
                return false;
            }

            // The extension check ignores case, so a name ending in ".TXT" is accepted.
            if (!File.Exists(target)
                || string.Compare(Path.GetExtension(target).ToLowerInvariant(), TargetExtension, StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイルの読み込み
        /// </summary>
        private static BusinessEntityResult<Data> ReadFile(string filePath)
        {
            Data data = null;
            try
            {
                // Only a TormetoFileIOException from this block is turned into an error result
                // here.
                Tool.ActionWithAggregatedException(() =>
                {
                    // 復号
                    var text = CryptoTool.DecryptPeppolAccessInfoFile(File.ReadAllText(filePath));
                    // 情報を抜き出す

                    data = ConvertToData(text);
                });
            }
            catch (TormetoFileIOException)
            {
                return new BusinessEntityResult<Data> { ErrorMessage = "失敗" };
            }

            // JSON that deserializes to null, or that lacks either field, is rejected as well.
            if (data == null || data.IsRightValue == false)
            {
                return new BusinessEntityResult<Data> { ErrorMessage = "失敗" };
            }

            return new BusinessEntityResult<Data> { Target= data };
        }
        /// <summary>
        /// 情報に変換
        /// </summary>
        private static Data ConvertToData(string text)
        {
            // Property names in the JSON are matched to Data's properties by Json.NET, and absent
            // properties stay null.
            return JsonConvert.DeserializeObject<Data>(text);
        }


        /// <summary>
        /// Peppolアクセス情報の中身
        /// </summary>
        public class Data
        {
            /// <summary>
            /// 事業者登録番号
            /// </summary>
            public string RegistrationNumber { get; set; }
            /// <summary>
            /// ユーザーコードのハッシュ値
            /// </summary>
            public string EnduserIdHash { get; set; }
            /// <summary>
            /// 値がそろっているかどうか判定する
            /// </summary>
            public bool IsRightValue
            {
                get
                {
                    // Both fields must be non-null and non-empty. Whitespace-only values still
                    // pass.
                    return !string.IsNullOrEmpty(RegistrationNumber)
                        && !string.IsNullOrEmpty(EnduserIdHash);
                }
            }
        }
    }
}
