/*
 * Supplies an error-list dialog with the columns, message and cell values for files that failed
 * during split PDF output, on top of a generic base controller that holds the error list. The
 * constructor fixes three values from its arguments: the delivery flag, a combined upload flag and
 * the report name. The properties and GetCellData read only those values afterwards. The delivery
 * flag decides whether a format column is shown, the upload flag decides whether the message adds
 * a line about skipped uploads, and GetCellData maps each column's body cell name back to a field
 * of one SplitPdfErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.ClientTemplates.Common;
using TORMETO.Pelrinix.UIParts.Dialogs.PelrinixErrorListDialog;
using TORMETO.ClientTemplates.Report;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Format;

namespace TORMETO.Pelrinix.Client.Report.Common
{
    /// <summary>
    /// エラー詳細帳票のコントローラ
    /// </summary>
    public class SplitPdfErrorListDialogController : PelrinixErrorListDialogController<SplitPdfErrorInfo>
    {
        /// <summary>
        /// PDF出力アップロードができるかどうかのフラグ
        /// </summary>
        private readonly bool m_IsPdfUpload;

        /// <summary>
        /// e納品フラグ
        /// </summary>
        private readonly bool m_IsDelivery;

        /// <summary>
        /// 対象帳票名
        /// </summary>
        private readonly string m_TargetName;

        /// <summary>
        /// 配信形式のビューアイテム
        /// </summary>
        private readonly ViewItem m_FileFormatViewItem = new ViewItem(
            "FileFormat",
            20.0f,
            "配信形式",
            StringAlignment.Near,
            false,
            true,
            false,
            false);

        /// <summary>
        /// ファイル名のビューアイテム
        /// </summary>
        private readonly ViewItem m_FileNameViewItem = new ViewItem(
            "FileName",
            24.0f,
            "ファイル名",
            StringAlignment.Near,
            false,
            true,
            true,
            false);

        /// <summary>
        /// エラー詳細のビューアイテム
        /// </summary>
        private readonly ViewItem m_ErrorDetailViewItem = new ViewItem(
            "ErrorDetail",
            60.0f,
            "エラー詳細",
            StringAlignment.Near,
            true,
            true,
            false,
            true);

        /// <summary>
        /// ビューアイテム
        /// </summary>
        public override IEnumerable<ViewItem> ViewItems
        {
            get
            {
                // In delivery mode three columns are returned with the format column first;
                // otherwise only file name and error detail are listed.
                if (m_IsDelivery)
                {
                    return new ViewItem[]
                    {
                        m_FileFormatViewItem,
                        m_FileNameViewItem,
                        m_ErrorDetailViewItem, 
                    };
                }
                else
                {
                    return new ViewItem[]
                    {
                        m_FileNameViewItem,
                        m_ErrorDetailViewItem, 
                    };
                } 
            }
        }

        /// <summary>
        /// 帳票名
        /// </summary>
        public override string ProgramName
        {
            get
            {
                // Same value as TargetDataName; both come from the processing type given to the
                // constructor.
                return m_TargetName;
            }
        }

        /// <summary>
        /// 対象ファイル名
        /// </summary>
        public override string TargetDataName
        {
            get { return m_TargetName; }
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        public override string Message
        {
            get
            {
                // With the upload flag set, a third line says the upload will not run; otherwise
                // the message ends after the second line.
                return "処理が終了しました。" + System.Environment.NewLine + "一部のファイル出力で問題が発生しました。" + (m_IsPdfUpload ? System.Environment.NewLine + "ファイル出力に失敗したためファイルのアップロードは実行されません。" : string.Empty);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="errorList">エラーリスト</param>
        /// <param name="type">PDF出力種別</param>
        /// <param name="isPdfUpload">PDFアップロードができるかどうか</param>
        /// <param name="isDelivery">e納品</param>
        /// <param name="writeErrorLog">エラーログ出力メソッド</param>
        public SplitPdfErrorListDialogController(IEnumerable<SplitPdfErrorInfo> errorList, OptionalPdfProcessingType type, bool isPdfUpload, bool isDelivery, EventHandler<WriteErrorLogEventArgs<SplitPdfErrorInfo>> writeErrorLog)
            : base(errorList)
        {
            // Delivery implies upload here: isPdfUpload false with isDelivery true still gives
            // true, so the message gains the upload line.
            m_IsPdfUpload = (isPdfUpload || isDelivery);
            this.m_IsDelivery = isDelivery;
            // Subscribes the caller's handler to WriteErrorLog so error logging goes through the
            // method the caller supplies.
            WriteErrorLog += writeErrorLog;
            // Only SeikyuOutput and ShiharaOutput set a name; any other type leaves m_TargetName
            // null, so ProgramName and TargetDataName then return null.
            switch (type)
            {
                case OptionalPdfProcessingType.SeikyuOutput:
                    m_TargetName = "請求書";
                    break;
                case OptionalPdfProcessingType.ShiharaOutput:
                    m_TargetName = "支払明細書"; 
                    break;
            }
        }

        /// <summary>
        /// セルの値を返す
        /// </summary>
        /// <param name="rowIndex">行インデックス</param>
        /// <param name="cellName">セル名</param>
        /// <returns>セルの値</returns>
        public override object GetCellData(int rowIndex, string cellName)
        {
            // The row is looked up before the cell name is checked, so this runs even when the
            // name ends in the exception below.
            SplitPdfErrorInfo error = Errors[rowIndex];

            // The names are compared in the order format, file name, error detail. The format cell
            // is answered whatever the delivery flag is, since only ViewItems hides that column.
            // Only the error detail is passed through CommonStringFormatter.RemoveNewLine; the
            // other two fields are returned as stored.
            if (cellName == m_FileFormatViewItem.BodyCellName)
                return error.Format;
            // ファイル名
            else if (cellName == m_FileNameViewItem.BodyCellName)
                return error.FileName;
            // エラー詳細
            else if (cellName == m_ErrorDetailViewItem.BodyCellName)
                return CommonStringFormatter.RemoveNewLine(error.ErrorDetail);

            // A cell name matching none of the three body cell names throws
            // TormetoArgumentException instead of returning a value.
            throw new TormetoArgumentException("引数cellNameにサポートされていない値が指定されました。");
        }
    }
}
