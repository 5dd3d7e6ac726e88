/*
 * Writes a registration entity to a folder as two files and reads it back. Export joins sixteen
 * fields into line-separated text and writes it to EInvoiceRegistration.txt. It then encrypts that
 * file in place with a key hashed from the export day and the user's password, and stores the same
 * hash through the nested InfoSettings class in EInvoiceRegistration.config. Import needs both
 * files and accepts the password only if it hashes to the stored value for today or one of the
 * four days before. It then decrypts into a temporary file, parses the sixteen lines back and
 * requires the registration number to match the caller's. The first failing step ends the sequence
 * with its error result.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    /// <summary>
    /// エクスポートしたファイルの取り扱いクラス
    /// </summary>
    internal static class ExportAndImportInfoFileHandler
    {
        /// <summary>
        /// エクスポートしたファイル名
        /// </summary>
        private const string FileName = "EInvoiceRegistration.txt";

        /// <summary>
        /// エクスポート
        /// </summary>
        public static BusinessResult Export(string folderPath, string inputPassword, BEEInvoiceRegistration target)
        {
            // The order of fields built here is the exact order Convert reads back by index, so
            // any change must be made in both places.
            string exportText = CreateExportText(target);
            // This one hash is the encryption key and also the value SaveMetaDataFile stores.
            // Import recomputes it for recent days and reuses the stored copy to decrypt, which
            // ties a file's validity to its export date.
            string password = CreatePasswordText(inputPassword, IntDate.Today);

            //export処理
            var contentResult = ExportFile(exportText, folderPath, FileName);
            // A failed write returns before encryption runs or the config file is written.
            if ( contentResult.Status != BusinessStatus.Success)
            {
                return contentResult;
            }

            // 暗号化処理
            var passwordResult = EncryptExportFileByRijndael(CreateFileName(folderPath), password);
            // Encryption works on the file ExportFile has just written and replaces it in place.
            if (passwordResult.Status != BusinessStatus.Success)
            {
                return passwordResult;
            }

            // パスワードを保存
            return new EInvoiceBusinessActionResult(SaveMetaDataFile(folderPath, password));
        }

        /// <summary>
        /// エクスポート用のテキストを作成する
        /// </summary>
        private static string CreateExportText(BEEInvoiceRegistration target)
        {
            // Null strings become empty lines, so the text always has sixteen lines. The state is
            // written as its integer value and the two identifiers through interpolation, which
            // Convert reads back with int.Parse and Guid.Parse.
            string[] textList = {
                $"{(int)target.RegistrationState}",
                target.PeppolAccessInfo ?? "",
                target.OneTimeKey ?? "",
                $"{target.OneTimeKeyId}",
                target.CompanyName ?? "",
                target.EnglishCompanyName ?? "",
                target.Department ?? "",
                target.Name ?? "",
                target.EnglishName ?? "",
                target.Tel ?? "",
                target.MailAddress ?? "",
                target.LegalNumber ?? "",
                target.RegistrationNumber ?? "",
                $"{target.ManagementId}",
                target.ActivationCode ?? "" ,
                target.TryCount ?? ""
            };

            // 改行区切りで文字列を作成していく
            return string.Join(Environment.NewLine, textList);
        }
        /// <summary>
        /// パスワードを作成する
        /// </summary>
        private static string CreatePasswordText(string inputPassword, IntDate date)
        {
            // The day in yyyyMMdd form is put before the password and the whole string is hashed.
            // The same password therefore gives a different key on each day, and
            // IsValidityImportPassword relies on this when it tries past days.
            return HashConverter.Execute(date.ToSeirekiString("yyyyMMdd") + inputPassword, 1);
        }

        /// <summary>
        /// ファイルを作成する
        /// </summary>
        private static BusinessResult ExportFile(string target, string folderPath, string fileName)
        {
            // A default result is returned when nothing fails. Only a TormetoFileIOException from
            // the wrapped action fills in ErrorMessage.
            var result = new BusinessResult();
            try
            {
                Tool.ActionWithAggregatedException(() =>
                {
                    if (!Directory.Exists(folderPath))
                    {
                        // CreateDirectory also creates any missing parent folders.
                        Directory.CreateDirectory(folderPath);
                    }

                    // File.CreateText overwrites an existing EInvoiceRegistration.txt, so a second
                    // export to the same folder replaces the first one.
                    using (var stream = File.CreateText(Path.Combine(folderPath, fileName)))
                    {
                        stream.Write(target);
                        stream.Close();
                    }
                });
            }
            catch (TormetoFileIOException e)
            {
                result.ErrorMessage = e.Message;
            }

            return result;
        }

        /// <summary>
        /// ファイルの暗号化
        /// </summary>
        private static BusinessResult EncryptExportFileByRijndael(string targetFilePath, string password)
        {
            // GetTempFileName creates an empty file on disk, and the encryption writes its output
            // into it.
            string tempFilePath = Path.GetTempFileName();
            try
            {
                Tool.ActionWithAggregatedException(() =>
                {
                    // Encrypting into the temporary file first leaves the plain file untouched
                    // until the ciphertext is complete. The plain file is deleted before the move
                    // because File.Move throws when the destination already exists.
                    CryptoTool.EncryptFileByRijndael(targetFilePath, tempFilePath, password);

                    //元のファイルを削除
                    File.Delete(targetFilePath);
                    // 一時的な場所にある暗号化ファイルを移動
                    File.Move(tempFilePath, targetFilePath);
                });
            }
            catch (TormetoFileIOException e)
            {
                // Only the temporary file is removed here, and the exception message is passed on
                // as the error.
                File.Delete(tempFilePath);
                return new BusinessResult { ErrorMessage = e.Message };
            }
            return new BusinessResult();
        }

        /// <summary>
        /// パスワードを保存
        /// </summary>
        private static BusinessResult SaveMetaDataFile(string folderPath, string password)
        {
            // A new InfoSettings starts with only the Password key, so the saved section holds
            // just that entry.
            var settings = new InfoSettings();

            settings.SetValue(InfoKeys.Password, password);

            // Save sits outside any try block, so its exceptions propagate out of Export instead
            // of becoming an error result.
            settings.Save(folderPath);

            return new BusinessResult();
        }

        /// <summary>
        /// インポート
        /// </summary>
        public static BusinessEntityResult<BEEInvoiceRegistration> Import(string folderPath, string inputPassword, string productRegistrationNumber)
        {
            // Both files are checked before either is read, so a wrong folder gets the folder
            // message and not the password message.
            if (!ValidateImportPath(folderPath))
            {
                return new BusinessEntityResult<BEEInvoiceRegistration>
                {
                    ErrorMessage = "デジタルインボイス情報のインポートに失敗しました。" + Environment.NewLine + "正しいフォルダを指定してください。"
                };
            }

            var metaDataResult = LoadMetaDataFile(folderPath);
            // A failed config load, a wrong password and an expired file all produce the same
            // message.
            if (metaDataResult.Status != BusinessStatus.Success
                || !IsValidityImportPassword(metaDataResult.Target, inputPassword, IntDate.Today))
            {
                return new BusinessEntityResult<BEEInvoiceRegistration>
                {
                    ErrorMessage = "デジタルインボイス情報のインポートに失敗しました。" + Environment.NewLine + "正しいパスワードを入力、または有効期限内のファイルを指定してください。"
                };
            }

            // The empty temporary file receives the decrypted text and is deleted on both the
            // failure path and the success path.
            string tempFilePath = Path.GetTempFileName();
            // The stored hash read from the config file is the decryption key, the same value
            // Export used to encrypt.
            var decryptResult = DecryptExportFileByRijndael(CreateFileName(folderPath), metaDataResult.Target, tempFilePath);
            if (decryptResult.Status != BusinessStatus.Success)
            {
                File.Delete(tempFilePath);
                return new BusinessEntityResult<BEEInvoiceRegistration>
                {
                    ErrorMessage = decryptResult.ErrorMessage
                };
            }

            // The temp file is removed once it has been read; only the parsed entity is returned to
            // the caller.
            var importResult = ImportFile(tempFilePath, productRegistrationNumber);
            File.Delete(tempFilePath);

            return importResult;

        }

        /// <summary>
        /// エクスポート成果物が指定フォルダ内に揃っているかチェック
        /// </summary>
        private static bool ValidateImportPath(string folderPath)
        {
            // エクスポート時に作成されるファイル2つあるかチェック

            bool existSettingFile = File.Exists(InfoSettings.CreateFilePath(folderPath));

            // This is the same path Export writes, and it sits beside the config file from
            // InfoSettings.CreateFilePath.
            bool existExportFile = File.Exists(CreateFileName(folderPath));

            return existSettingFile && existExportFile;
        }

        /// <summary>
        /// メタファイルを開く
        /// </summary>
        private static BusinessEntityResult<string> LoadMetaDataFile(string folderPath)
        {
            var settings = new InfoSettings();

            // Load fails when the config file is missing or cannot be read. Its error message is
            // passed on unchanged.
            var result = settings.Load(folderPath);
            if (result.Status != BusinessStatus.Success)
            {
                return new BusinessEntityResult<string>
                {
                    ErrorMessage = result.ErrorMessage
                };
            }

            // Load clears the default entries, so this is null when the file's section has no
            // Password entry.
            return new BusinessEntityResult<string>
            {
                Target = settings.GetValue(InfoKeys.Password),
            };
        }

        /// <summary>
        /// 入力されたパスワードの判定
        /// </summary>
        private static bool IsValidityImportPassword(string metaDataPassword, string inputPassword, IntDate importDay)
        {
            // i takes the values 0, -1, -2, -3 and -4, which tries five days. Example: for a file
            // exported on day D, an import on D+4 tries D+4 down to D and matches at i = -4. An
            // import on D+5 only reaches D+1 and fails.
            for (var i = 0; i > -5; i--)
            {
                var currentPasswordText = CreatePasswordText(inputPassword, importDay.AddDays(i));

                // The comparison is case-sensitive, and the first matching day ends the loop with
                // true.
                bool result = StringTool.Equals(metaDataPassword, currentPasswordText, DatabaseCollationType.Sensitive);
                if (result)
                {
                    return result;
                }
            }
            return false;
        }

        /// <summary>
        /// ファイルの復号
        /// </summary>
        private static BusinessResult DecryptExportFileByRijndael(string targetFilePath, string password, string tempFilePath)
        {
            try
            {
                Tool.ActionWithAggregatedException(() =>
                {
                    // Decryption writes into the caller's temporary file. Failures raised as
                    // TormetoFileIOException become an error result.
                    CryptoTool.DecryptFileByRijndael(targetFilePath, tempFilePath, password);
                });
            }
            catch (TormetoFileIOException e)
            {
                return new BusinessResult { ErrorMessage = e.Message };
            }
            return new BusinessResult();
        }

        /// <summary>
        /// ファイルを開く処理
        /// </summary>
        private static BusinessEntityResult<BEEInvoiceRegistration> ImportFile(string targetFilePath, string productRegistrationNumber)
        {
            string resultText = string.Empty;

            string editFailureText = "ファイルに設定されている事業者登録番号と基本情報に設定されている事業者登録番号に相違があります。" + Environment.NewLine +
                "デジタルインボイス情報のインポートに失敗しました。";

            try
            {
                Tool.ActionWithAggregatedException(() =>
                {
                    // The whole decrypted file is read into memory as one string for Convert.
                    resultText = File.ReadAllText(targetFilePath);
                });
            }
            catch (TormetoFileIOException e)
            {
                return new BusinessEntityResult<BEEInvoiceRegistration>
                {
                    ErrorMessage = e.Message
                };
            }

            // 文字列を適切なクラスに変換処理を実行
            var convertInfo = Convert(resultText);
            // A file that cannot be parsed and a registration number that differs both return the
            // same mismatch message.
            if (convertInfo == null || !EqualsProductRegistrationNumber(productRegistrationNumber, convertInfo))
            {
                return new BusinessEntityResult<BEEInvoiceRegistration>
                {
                    ErrorMessage = editFailureText
                };
            }

            return new BusinessEntityResult<BEEInvoiceRegistration>()
            {
                Target = convertInfo
            };
        }

        /// <summary>
        /// 変換処理
        /// </summary>
        private static BEEInvoiceRegistration Convert(string importText)
        {
            // An empty decrypted file is rejected before splitting.
            if (string.IsNullOrEmpty(importText))
            {
                return null;
            }

            // 改行ごとに分割
            var splitTextList = importText.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            // 項目数が合わない場合はnull
            if (splitTextList == null || splitTextList.Length != 16)
            {
                // The split uses the same Environment.NewLine separator that CreateExportText
                // joins with, and StringSplitOptions.None keeps empty lines so empty fields keep
                // their places. A field value that itself contains a line break changes the count
                // and causes rejection here.
                return null;
            }

            var result = new BEEInvoiceRegistration();

            try
            {
                // Any int.Parse or Guid.Parse failure in this block is caught below and turns the
                // whole import into null. The enum cast accepts any integer.
                result.RegistrationState = (BEEInvoiceRegistration.State)int.Parse(splitTextList[0]);
                result.PeppolAccessInfo = splitTextList[1];
                result.OneTimeKey = splitTextList[2];
                result.OneTimeKeyId = Guid.Parse(splitTextList[3]);
                result.CompanyName = splitTextList[4];
                result.EnglishCompanyName = splitTextList[5];
                result.Department = splitTextList[6];
                result.Name = splitTextList[7];
                result.EnglishName = splitTextList[8];
                result.Tel = splitTextList[9];
                result.MailAddress = splitTextList[10];
                result.LegalNumber = splitTextList[11];
                result.RegistrationNumber = splitTextList[12];
                result.ManagementId = Guid.Parse(splitTextList[13]);
                result.ActivationCode = splitTextList[14];
                result.TryCount = splitTextList[15];
            }
            catch
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// 事業者登録番号が一致することの確認
        /// </summary>
        private static bool EqualsProductRegistrationNumber(string productRegistrationNumber, BEEInvoiceRegistration target)
        {
            // Uses a case-sensitive comparison, so numbers that differ only in letter case count
            // as different.
            return StringTool.Equals(productRegistrationNumber, target.RegistrationNumber, DatabaseCollationType.Sensitive);
        }

        /// <summary>
        /// ファイル名作成
        /// </summary>
        private static string CreateFileName(string folderPath)
        {
            // Export, ValidateImportPath and Import all build the data file path through this
            // method.
            return Path.Combine(folderPath, FileName);
        }

        /// <summary>
        /// 出力情報ファイルの管理クラス
        /// </summary>
        private class InfoSettings
        {
            /// <summary>
            /// ファイル名
            /// </summary>
            private const string FileName = "EInvoiceRegistration.config";

            /// <summary>
            /// セクション名
            /// </summary>
            private const string SectionName = "EInvoiceRegistration";

            /// <summary>
            /// KeyValueのコレクション
            /// </summary>
            private Dictionary<string, string> m_KeyValuePairs
                = new Dictionary<string, string>();

            /// <summary>
            /// コンストラクター
            /// </summary>
            public InfoSettings()
            {
                // Seeds the dictionary so GetValue returns an empty string, not null, for Password
                // before anything is loaded or set.
                InitializeValues();
            }

            /// <summary>
            /// 初期化
            /// </summary>
            private void InitializeValues()
            {
                m_KeyValuePairs.Clear();
                m_KeyValuePairs[InfoKeys.Password] = string.Empty;
            }

            /// <summary>
            /// Keyから値を取得する
            /// </summary>
            public string GetValue(string key)
            {
                // A missing key gives null and does not throw.
                if (m_KeyValuePairs.ContainsKey(key) == false)
                {
                    return null;
                }

                return m_KeyValuePairs[key];
            }

            /// <summary>
            /// 設定ファイルに書き込む値をKeyと共に登録する
            /// </summary>
            public void SetValue(string key, string value)
            {
                m_KeyValuePairs[key] = value;
            }

            /// <summary>
            /// プロファイル設定ファイルを読み込む
            /// </summary>
            /// <param name="folderPath">プロファイル設定ファイルのあるフォルダのパス</param>
            public BusinessResult Load(string folderPath)
            {
                var filePath = CreateFilePath(folderPath);
                // A missing file returns early and leaves the defaults from the constructor in
                // place.
                if (File.Exists(filePath) == false)
                {
                    return new BusinessResult { ErrorMessage = "メタデータファイルが存在しませんでした。" };
                }

                // Clearing first means that after a load only keys present in the file's section
                // exist.
                m_KeyValuePairs.Clear();
                try
                {
                    Tool.ActionWithAggregatedException(() =>
                    {
                        using (var profile = new ProfileSettings(filePath))
                        {
                            // Only the section named by SectionName is read, and every entry in it
                            // is copied into the dictionary.
                            var section = profile.Sections[SectionName];
                            var entries = section.Entries;
                            entries.Keys.ForEach(key =>
                            {
                                if ( key == InfoKeys.Password )
                                {
                                    string text = entries[key].GetString();
                                    // An empty stored value is kept as it is without decryption,
                                    // which mirrors Save writing an empty string for an empty
                                    // password.
                                    m_KeyValuePairs[key] = string.IsNullOrEmpty(text) ? text : CryptoTool.DecryptExportAndImport(text);
                                }
                                else
                                {
                                    m_KeyValuePairs[key] = entries[key].GetString();
                                }
                            });
                        }
                    });
                }
                catch (TormetoFileIOException)
                {
                    // The exception message is dropped, and a fixed message is returned.
                    return new BusinessResult { ErrorMessage = "失敗" };
                }

                return new BusinessResult();
            }

            /// <summary>
            /// 設定を保存
            /// </summary>
            public void Save(string folderPath)
            {
                // Writes every dictionary entry into the section. Only the Password value is
                // encrypted, and it is left empty when it has no text. profile.Save then writes
                // the file.
                using (var profile = new ProfileSettings(CreateFilePath(folderPath)))
                {
                    var entries = profile.Sections[SectionName].Entries;

                    foreach (var keyValuePair in m_KeyValuePairs)
                    {
                        if (keyValuePair.Key == InfoKeys.Password)
                        {
                            entries[keyValuePair.Key].SetString(string.IsNullOrEmpty(keyValuePair.Value) ? string.Empty : CryptoTool.EncryptExportAndImport(keyValuePair.Value));
                        }
                        else
                        {
                            entries[keyValuePair.Key].SetString(keyValuePair.Value);
                        }
                    }
                    profile.Save();
                }
            }
            /// <summary>
            /// ファイルの作成場所を取得する
            /// </summary>
            public static string CreateFilePath(string folderPath)
            {
                // The config file lives in the same folder as the exported data file.
                return Path.Combine(folderPath, FileName);
            }
        }

        /// <summary>
        /// 情報ファイルに置いているKey
        /// </summary>
        public static class InfoKeys
        {
            /// <summary>
            /// 入力されたパスワード
            /// </summary>
            public const string Password = "Password";
        }
    }
}
