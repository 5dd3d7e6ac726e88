/*
 * Static helpers for report output: unit conversion rates for page sizes, directory and
 * work-folder creation through Tool, file sizes, normalising rectangles with negative extents, and
 * a backup scheme for overwriting an existing output file. The backup helpers share
 * GetBackupFilePath. MoveOverwriteFile moves the target into a per-path backup in the temp folder,
 * MoveBackOverwriteFile restores it over the target, and DeleteOverwriteFile discards it. Each of
 * these catches its exceptions instead of letting them escape.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using TORMETO.BaseFramework;


namespace TORMETO.OutputTools
{
    internal class OutputUtility
    {

        #region 単位変換関連処理

        /// <summary>
        /// 単位
        /// </summary>
        internal enum Unit
        {
            InchDivide100 = 0,
            Millimeter,
            MillimeterDivide10,
        }

        #endregion

        #region ディレクトリ関連

        /// <summary>
        /// Creates the directory only when Tool reports it missing; failures from Tool are not
        /// caught here.
        /// </summary>
        public static void CreateDirectory(string path)
        {

            // 存在しない場合、作成する
            if (!Tool.ExistsDirectory(path)) // SDKで用意されている
            {
                Tool.CreateDirectory(path); // SDKで用意されている
            }
        }

        #endregion

        /// <summary>
        /// TEMPパスにPCAの一時ファイル用のフォルダを作り返す
        /// </summary>
        /// <param name="key">プライベートフォルダのキー</param>
        /// <returns>TEMPパス</returns>
        public static string GetTempPath(string key)
        {
            // プライベートフォルダのパスを作成
            return Tool.GetWorkDirectory(string.Format("出力\\{0}", key), true);

        }

        #region 出力ファイル関連処理

        public static long GetFileSize(string path)
        {
            // Returns 0 both for a missing file and when reading its length throws, so 0 does not
            // distinguish an empty file.
            long length = 0;
            try
            {
                if (System.IO.File.Exists(path))
                {
                    FileInfo fi = new FileInfo(path);
                    length = fi.Length;
                }
            }
            catch (Exception)
            {
                length = 0;
            }

            return length;
        }

        public static BusinessEntityResult<BEOutput> MoveOverwriteFile(string filePath)
        {
            // Returns a fresh result; on failure only ErrorMessage is set, with the exception's
            // message.
            BusinessEntityResult<BEOutput> er = new BusinessEntityResult<BEOutput>();
            try
            {
                // The backup has the same name with a "~" prefix and a key taken from the full path
                // in the user's temp folder, so targets in different folders get different backup paths.
                string backupFilePath = GetBackupFilePath(filePath);
                // 存在するかどうかチェック後削除
                OutputUtility.ForceDeleteFile(backupFilePath);
                // The backup is deleted first because File.Move throws when the destination
                // already exists.
                File.Move(filePath, backupFilePath);
            }
            catch (Exception ex)
            {
                // ユーザーが同じファイル名でファイル生成中なら
                // エラー文発生しても処理は続ける

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("上書き対象のファイルを移動中に以下のエラーが発生しました。");
                sb.AppendLine();
                sb.Append(ex.Message);
                er.ErrorMessage = ex.Message;
            }
            return er;
        }

        public static bool MoveOverwriteFile(string caption, string filePath)
        {
            try
            {
                string backupFilePath = GetBackupFilePath(filePath);
                // 存在するかどうかチェック後削除
                OutputUtility.ForceDeleteFile(backupFilePath);
                File.Move(filePath, backupFilePath);
                // Same move as the other overload, but reports success or failure as a bool
                // instead of a result object.
                return true;
            }
            catch (Exception ex)
            {
                // ユーザーが同じファイル名でファイル生成中なら
                // エラー文発生しても処理は続ける

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("上書き対象のファイルを移動中に以下のエラーが発生しました。");
                sb.AppendLine();
                sb.Append(ex.Message);
                return false;
            }
        }

        public static void MoveBackOverwriteFile(string caption, string filePath)
        {
            try
            {
                string backupFilePath = GetBackupFilePath(filePath);
                // 存在確認()
                if (File.Exists(backupFilePath))
                {
                    // The target is deleted first because File.Move cannot overwrite; if no backup
                    // exists, nothing changes.
                    if (File.Exists(filePath))
                        File.Delete(filePath);
                    File.Move(backupFilePath, filePath);
                    // 存在するかどうかチェック後削除
                    OutputUtility.ForceDeleteFile(backupFilePath);
                }
            }
            catch (Exception ex)
            {
                // ユーザーが同じファイル名でファイル生成中なら
                // エラー文発生しても処理は続ける

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("上書き対象のファイルを移動中に以下のエラーが発生しました。");
                sb.AppendLine();
                sb.Append(ex.Message);
            }
        }

        public static void DeleteOverwriteFile(string filePath)
        {
            try
            {
                // Removes only the backup for this path; the target file is left alone and any
                // error is ignored.
                string backupFilePath = GetBackupFilePath(filePath);

                // 存在するかどうかチェック後削除
                OutputUtility.ForceDeleteFile(backupFilePath);
            }
            catch (Exception)
            {
            }
        }

        private static string GetBackupFilePath(string filePath)
        {
            // Upper-casing the full path makes paths differing only in letter case share one
            // backup.
            string fullPath = Path.GetFullPath(filePath).ToUpperInvariant();
            uint hash = 2166136261;
            foreach (char c in fullPath)
            {
                // Each character is XORed into the hash, which is then multiplied; unchecked lets
                // the 32-bit product wrap instead of throwing.
                hash = unchecked((hash ^ c) * 16777619);
            }
            // The name is "~", eight uppercase hex digits of the hash, then the original file
            // name, such as "~" + 8 hex digits + "report.pdf".
            string tmpBackupName = "~" + hash.ToString("X8") + Path.GetFileName(filePath);
            return Path.Combine(Path.GetTempPath(), tmpBackupName);
        }

        public static void ForceDeleteFile(string filePath)
        {
            FileInfo finfo = new FileInfo(filePath);
            if (!finfo.Exists)
                return;
            // FileInfo.Delete fails on a read-only file, so that attribute is cleared first; a
            // missing file returns without error.
            finfo.Attributes &= ~FileAttributes.ReadOnly;	//属性を解除
            finfo.Delete();
        }

        #endregion 出力ファイル関連処理

        #region 矩形なのにマイナスは不正

        public static void ReviseRectangleF(ref System.Drawing.RectangleF rect)
        {
            // A negative width is made positive and X moves left by it, keeping the same area.
            // Example: X = 10, Width = -4 becomes X = 6, Width = 4; height and Y are handled the
            // same way.
            if (rect.Width < 0)
            {
                rect.Width *= -1;
                rect.X -= rect.Width;
            }
            if (rect.Height < 0)
            {
                rect.Height *= -1;
                rect.Y -= rect.Height;
            }
        }

        #endregion 矩形なのにマイナスは不正

        /// <summary>
        /// 表示単位、帳票設計単位よりmmへの変換率を算出
        /// </summary>
        /// <param name="graphicsUnit"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        internal static float GetUnitRateFromGraphicUnit(System.Drawing.GraphicsUnit graphicsUnit, OutputUtility.Unit unit)
        {
            // 変換率
            float rate = 1.0f;

            // 帳票設計単位
            if (graphicsUnit == System.Drawing.GraphicsUnit.Document)
            {
                // １／１００インチ
                if (unit == Unit.InchDivide100)
                {
                    // For the Document unit the three target units give 3.0, 11.811024 and
                    // 1.1811024; Millimeter and MillimeterDivide10 differ by a factor of 10.
                    rate = 3.0f;
                }
                else if (unit == Unit.Millimeter)
                {
                    // ミリ
                    rate = 11.811024f;
                }
                else if (unit == Unit.MillimeterDivide10)
                {
                    // ミリ
                    rate = 1.1811024f;
                }
            }
            // ミリ
            else if (graphicsUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                // １／１００インチ
                if (unit == Unit.InchDivide100)
                {
                    // For the Millimeter unit the targets give 0.254, 1.0 and 0.1.
                    rate = 0.254f;
                }
                else if (unit == Unit.Millimeter)
                {
                    // ミリ
                    rate = 1.0f;
                }
                else if (unit == Unit.MillimeterDivide10)
                {
                    // ミリ
                    rate = 0.1f;
                }
            }

            // Any other graphics unit, or an unlisted Unit value, falls through with 1.0.
            return rate;
        }

    }
}
