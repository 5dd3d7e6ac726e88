/*
 * Exports a received electronic invoice to PDF through EIPdfOutputController, remembers the chosen
 * output path, and writes an operation log entry after each successful export. The remembered path
 * lives in m_OutputPath. Load reads it from a roaming per-user profile stored per company, and
 * Close writes it back. Calling Load before the first Output seeds the exporter with the
 * previously saved path, and calling Close after the last Output persists the newest one. On
 * cancel or failure, Output returns the exporter's result unchanged, leaving the path and the log
 * untouched.
 */
using System;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイス出力コントローラー
    /// </summary>
    internal class EIOutputController
    {
        #region Method

        /// <summary>
        /// 出力処理
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="target">受信デジタルインボイス情報</param>
        /// <param name="clientInfo">クライアント情報</param>
        public BusinessResult Output(System.Windows.Forms.IWin32Window owner, BEElectronicInvoice target, ClientProcessInfo clientInfo)
        {
            // All three arguments are used later, so nulls are rejected before any export starts.
            if (owner == null || target == null || clientInfo == null) { throw new TormetoArgumentException("想定外の値が指定されています。"); }

            //PDF出力
            TORMETO.EITool.Output.EIPdfOutputController outCont = new TORMETO.EITool.Output.EIPdfOutputController();
            outCont.SetValue(target);
            // Seeds the exporter with the last remembered path, which is string.Empty until Load
            // or an earlier successful Output sets it.
            outCont.FilePath = m_OutputPath;

            BusinessResult outputResult = outCont.ExecuteOutput(owner);
            // A non-success status and a cancelled dialog are checked separately, and either one
            // ends the call here with the exporter's own result.
            if (outputResult.Status != BusinessStatus.SUCCESS || outCont.IsDialogCancel)
            {
                //キャンセル・出力エラー時
                return outputResult;
            }
            // Takes the path as the exporter holds it after running, so the log records it and
            // Close later persists it.
            m_OutputPath = outCont.FilePath;

            //操作ログの書き込み
            WriteOparationLog(CreateLogSummary(target, m_OutputPath), clientInfo);

            // A fresh BusinessResult is returned instead of outputResult, and the result of
            // WriteOparationLog is not examined.
            return new BusinessResult();
        }

        /// <summary>
        /// 操作ログを出力します
        /// </summary>
        /// <param name="summary">ログ説明</param>
        /// <param name="clientInfo">クライアント情報</param>
        /// <returns>処理結果</returns>
        private BusinessEntityResult<BEOperationLog> WriteOparationLog(string summary, ClientProcessInfo clientInfo)
        {
            // The entry is filed under the caller id from clientInfo, with type OUTPUT and the
            // prepared summary.
            return CPOperationLogFactory.Create().Entry(clientInfo.CallerId, new BEOperationLog() { Type = OperationLogType.OUTPUT, Summary = summary });
        }

        /// <summary>
        /// 操作ログ説明文字列を作成します
        /// </summary>
        /// <param name="target">受信デジタルインボイス情報</param>
        /// <param name="path">出力先パス</param>
        /// <returns>操作ログ説明文字列</returns>
        private string CreateLogSummary(BEElectronicInvoice target, string path)
        {
            // For a path of C:\out\a.pdf the text reads 受信デジタルインボイス[<CreateLogText
            // result>]を[C:\out\a.pdf]に出力.
            return "受信デジタルインボイス[" + target.CreateLogText() + "]を[" + path + "]に出力";
        }

        /// <summary>
        /// プロファイルの入力処理を行います
        /// </summary>
        /// <param name="clientInfo">クライアント情報</param>
        public void Load(ClientProcessInfo clientInfo)
        {
            LoadProfile(clientInfo);
        }

        /// <summary>
        /// プロファイルの出力処理を行います
        /// </summary>
        /// <param name="clientInfo">クライアント情報</param>
        public void Close(ClientProcessInfo clientInfo)
        {
            SaveProfile(clientInfo);
        }

        /// <summary>
        /// プロファイルを入力します
        /// </summary>
        /// <param name="clientInfo">クライアント情報</param>
        private void LoadProfile(ClientProcessInfo clientInfo)
        {
            using (ProfileSettings profileSetting = ProfileSettings.CreateRoamingUserProfile(clientInfo, ProfileStorageUnit.Company))
            {
                ProfileSection profileSection = profileSetting.Sections[ProfileInfo.Section];

                // The current value is passed to GetString, so on a fresh controller the argument
                // is string.Empty.
                m_OutputPath = profileSection.Entries[ProfileInfo.OutputPath].GetString(m_OutputPath);
            }
        }

        /// <summary>
        /// プロファイルを出力します
        /// </summary>
        /// <param name="clientInfo">クライアント情報</param>
        private void SaveProfile(ClientProcessInfo clientInfo)
        {
            // Opens the same roaming company-level profile as LoadProfile, so the next Load reads
            // back the saved value.
            using (ProfileSettings profileSetting = ProfileSettings.CreateRoamingUserProfile(clientInfo, ProfileStorageUnit.Company))
            {
                ProfileSection profileSection = profileSetting.Sections[ProfileInfo.Section];

                // Writes to the same section and entry that LoadProfile reads.
                profileSection.Entries[ProfileInfo.OutputPath].SetString(m_OutputPath);
            }
        }

        #endregion

        #region Field

        /// <summary>
        /// Shared by Output, LoadProfile and SaveProfile, and stays empty until Load or a
        /// successful Output changes it.
        /// </summary>
        private string m_OutputPath = string.Empty;

        #endregion

        #region Define

        /// <summary>
        /// プロファイル情報
        /// </summary>
        static class ProfileInfo
        {
            /// <summary>
            /// セクション名
            /// </summary>
            public const string Section = "EInvoice_Viewer";

            /// <summary>
            /// PDFの出力先パス
            /// </summary>
            public const string OutputPath = "OutputPath";
        }

        #endregion
    }
}
