/*
 * Imports payroll journal data from a pair of tab-separated Shift-JIS files in a folder: a header
 * file (PTH) and a detail file (PTD). It then posts the data as input vouchers. ExecuteReceive
 * drives the whole run: it picks the pair (the one named by the company code if usable, otherwise
 * one the user chooses in a dialog), checks the header and every detail line against the master
 * data loaded in the constructor, then builds vouchers and passes them to Controller. The checks
 * fill m_TempSlipDataList and m_ValidateErrorMessage, which the transfer and the message boxes
 * read later, so the private steps must run in the order ExecuteReceive calls them. After a
 * successful transfer the user may delete the imported pair.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using TORMETO.Services;
using TORMETO.Controls;
using TORMETO.ClientTemplates;
using TORMETO.Acc.ClTools;
using TORMETO.EBTool;
using TORMETO.EDocIntegration;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.TextFileTools;
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClientProxy;

namespace TORMETO.Acc.Client.Journal.AF80
{
    /// <summary>
    /// 給与データ受入を行います。
    /// </summary>
    class PayDataReceive
    {
        /// <summary>エンティティの種類</summary>
        private enum EntityType
        {
            /// <summary>事業</summary>
            Bu = 0,
            /// <summary>主科目</summary>
            Kmk = 1,
            /// <summary>補助・中科目</summary>
            Hojo = 2,
            /// <summary>税区分</summary>
            TaxClass = 3,
            /// <summary>中科目</summary>
            Cyu = 4,
            /// <summary>小科目</summary>
            Sho = 5,
            /// <summary>会計区分</summary>
            Mgr = 6,
        }

        /// <summary>対象データ判定結果</summary>
        private enum DecideDataResult
        {
            /// <summary>給与データを確定</summary>
            Decided,
            /// <summary>対象データなし</summary>
            NonApplicableData,
            /// <summary>キャンセル</summary>
            Cancel,
        }

        /// <summary>法人情報差異種類</summary>
        private enum DifferenceCompInfoType
        {
            /// <summary>法人コード相違</summary>
            CompCode,
            /// <summary>法人名相違</summary>
            CompName,
            /// <summary>なし</summary>
            None,
        }

        /// <summary>最大伝票明細数</summary>
        private const int MaxSlipCount = 999;
        /// <summary>クライアントプロセス</summary>
        private readonly IClientProcess m_ClientInfo;
        /// <summary>呼出元フォーム</summary>
        private readonly Form m_OwnerForm;
        /// <summary>法人情報</summary>
        private readonly BEComp m_Comp;
        /// <summary>主科目データ辞書</summary>
        private readonly Dictionary<string, BEKmk> m_BEKmkDictionary = new Dictionary<string, BEKmk>();
        /// <summary>補助科目リスト</summary>
        private readonly List<BEHojoSimple> m_BEHojoList = new List<BEHojoSimple>();
        /// <summary>事業データリスト</summary>
        private readonly List<BEBu> m_BEBuList = new List<BEBu>();
        /// <summary>税区分データ辞書</summary>
        private readonly Dictionary<string, BETaxClass> m_BETaxClassDictionary;
        /// <summary>会計区分データ辞書</summary>
        private readonly Dictionary<string, BEMgr> m_BEMgrDictionary = new Dictionary<string, BEMgr>();
        /// <summary>給与データ格納先フォルダパス</summary>
        private readonly string m_FolderPath;
        /// <summary>会計区分別振替伝票作成フラグ</summary>
        private readonly bool m_IsSplitByGroup;
        /// <summary>法人確定ファイル名</summary>
        private readonly string m_EstablishedFileName;
        /// <summary>DB囲み文字の種類</summary>
        private readonly DatabaseCollationType m_CollationType;
        /// <summary>ヘッダー仕様リスト</summary>
        private List<TextItemSchema> m_PTHTextItemSchemaList = new List<TextItemSchema>();
        /// <summary>一時伝票データリスト</summary>
        private List<TempSlipDataEntity> m_TempSlipDataList = new List<TempSlipDataEntity>();
        /// <summary>給与データの対象となるファイル名</summary>
        private string m_ReceiveFileName = string.Empty;
        /// <summary>受入対象のPTHファイルパス</summary>
        private string m_ReceivePTHFilePath = string.Empty;
        /// <summary>差異法人情報</summary>
        private DifferenceCompInfoType m_DifferenceCompInfo = DifferenceCompInfoType.None;
        /// <summary>仕様不正を含むエラーが存在するか</summary>
        private bool m_ExistSpecError;
        /// <summary>エラーメッセージ内容</summary>
        private StringBuilder m_ValidateErrorMessage;
        /// <summary>PTHファイルリーダー</summary>
        private TextFileReader m_PTHReader;

        /// <summary>メッセージキャプション</summary>
        private string MessageCaption
        {
            get
            {
                // The caption for every message box in this class is fetched from the caller on
                // each read, using the client GUID.
                return m_ClientInfo.CallReceiver.GetCaption(m_ClientInfo.ClientGuid);
            }
        }

        /// <summary>事業導で起動しているか</summary>
        private bool IsAppAliasJiman
        {
            get
            {
                // True when the caller's AppAlias ends with "Jiman" under the database collation.
                // This turns off business-code checks in ValidatePTDSpec and ValidatePTDEntity and
                // makes GetBuCode always use the division's default business code.
                return StringTool.EndsWith(m_ClientInfo.CallReceiver.AppAlias, "Jiman", m_CollationType);
            }
        }

        /// <summary>
        /// 給与データ受入を行います。
        /// </summary>
        /// <param name="ownerForm">呼出元フォーム。</param>
        /// <param name="folderPath">給与データ格納先フォルダパス。</param>
        /// <param name="isSlipByGroup">会計区分別振替伝票作成フラグ。</param>
        /// <param name="beComp">法人情報。</param>
        /// <param name="beTaxClassList">税区分リスト。</param>
        public PayDataReceive(object ownerForm, string folderPath, bool isSlipByGroup, BEComp beComp, List<BETaxClass> beTaxClassList)
        {
            // ownerForm must be both an IClientProcess and a Form. m_ClientInfo is dereferenced a
            // few lines below, so an owner that is not an IClientProcess fails during
            // construction.
            this.m_ClientInfo = ownerForm as IClientProcess;
            this.m_OwnerForm = ownerForm as Form;
            this.m_FolderPath = folderPath;
            // When true, every detail row numbered 1 starts a new voucher in
            // CreateBEInputSlipList, whatever the row count.
            this.m_IsSplitByGroup = isSlipByGroup;

            this.m_Comp = beComp;
            // Tax classes are keyed by code for CheckExist and GetId. ToDictionary throws if two
            // entries share a code.
            this.m_BETaxClassDictionary = beTaxClassList.ToDictionary(taxClass => taxClass.Code);
            // The company code names the fixed pair that DecidePayData tries first; e.g. code 100
            // gives 100.PTH and 100.PTD.
            this.m_EstablishedFileName = this.m_Comp.Code;
            // This collation governs every code comparison in the class except the company-name
            // check, which is always case-sensitive.
            this.m_CollationType = this.m_ClientInfo.CallReceiver.Collation;

            // マスタデータを取得
            this.m_BEKmkDictionary = Controller.LoadBEKmkList(this.m_ClientInfo.CallerId).ToDictionary(kmk => kmk.Code);
            // Hojo, cyu and small-account entries share this one list. HojoType tells them apart
            // in CheckExist and GetId.
            this.m_BEHojoList = Controller.LoadBEHojoSimpleList(this.m_ClientInfo.CallerId);
            this.m_BEBuList = Controller.LoadBEBuList(this.m_ClientInfo.CallerId);
            // Accounting divisions keyed by code. Voucher building indexes this dictionary by each
            // row's division code, and ValidatePTDEntity checks those codes against it first.
            this.m_BEMgrDictionary = Controller.LoadBEMgrList(this.m_ClientInfo.CallerId).ToDictionary(mgr => mgr.Code);
        }

        /// <summary>
        /// 給与データ受入を実行します。
        /// </summary>
        public void ExecuteReceive()
        {
            // Runs first so that the PTD item specs carry this company's code lengths before
            // ValidatePTDFile builds its schema list from them.
            this.AdjustItemSpec();
            // The header schema must exist before DecidePayData, because ValidatePTHSpec copies it
            // into every reader it opens.
            this.m_PTHTextItemSchemaList = ItemSpecDefine.CreateTextItemSchemaList(FileType.PTH);

            // Reset for the run. ValidatePTDSpec and ValidatePTDFile set it as soon as any detail
            // line breaks the file spec.
            this.m_ExistSpecError = false;
            DecideDataResult decideResult = this.DecidePayData();
            // Anything other than Decided ends the run here. Failure text collected during the
            // search or header checks is shown as an error. No data without such text gives an
            // information message. Cancel returns silently.
            if (decideResult != DecideDataResult.Decided)
            {
                if (decideResult != DecideDataResult.Cancel && this.m_ValidateErrorMessage != null)
                {
                    TormetoMessageBox.ShowExclamation(this.m_OwnerForm, string.Format("給与データの受入に失敗しました。\n\n{0}", this.m_ValidateErrorMessage.ToString()), this.MessageCaption);
                    return;
                }
                else if (decideResult == DecideDataResult.NonApplicableData)
                {
                    TormetoMessageBox.ShowInformation(this.m_OwnerForm, "対象データがありません。", this.MessageCaption);
                }

                return;
            }

            // The wait cursor covers validation and transfer. The finally block puts back the
            // caller's cursor on every exit path, including the early returns.
            Cursor currentCursor = this.m_OwnerForm.Cursor;
            this.m_OwnerForm.Cursor = Cursors.WaitCursor;
            try
            {
                // Validation appends its errors to m_ValidateErrorMessage line by line, so the
                // whole list appears in one message box.
                if (!this.ValidatePayData())
                {
                    TormetoMessageBox.ShowExclamation(this.m_OwnerForm, string.Format("給与データの受入に失敗しました。\n\n{0}", this.m_ValidateErrorMessage.ToString()), this.MessageCaption);
                    return;
                }

                // A different company code or name does not fail validation; the user decides. A
                // code difference takes precedence, because ValidatePTHEntity compares names only
                // when the codes match.
                if (this.m_DifferenceCompInfo != DifferenceCompInfoType.None)
                {
                    string diffText = this.m_DifferenceCompInfo == DifferenceCompInfoType.CompCode ? "法人コード" : "法人名";
                    if (!TormetoMessageBox.ShowQuestion(this.m_OwnerForm, string.Format("給与データの{0}が現在の領域と異なります。\n受入を実行してもよろしいでしょうか？", diffText), this.MessageCaption, true))
                    {
                        return;
                    }
                    // The question dialog has closed at this point, so the wait cursor is set
                    // again for the transfer that follows.
                    this.m_OwnerForm.Cursor = Cursors.WaitCursor;
                }

                // TransferPayData returns the controller's error text. An empty string means the
                // vouchers were stored.
                StringBuilder errorMessage = new StringBuilder(this.TransferPayData());
                if (!string.IsNullOrEmpty(errorMessage.ToString()))
                {
                    // Prefixes the error with the base file name in brackets, e.g. [100] for
                    // 100.PTH.
                    errorMessage.Insert(0, string.Format("[{0}]\n", this.m_ReceiveFileName));
                    TormetoMessageBox.ShowExclamation(this.m_OwnerForm, string.Format("給与データの受入に失敗しました。\n\n{0}", errorMessage), this.MessageCaption);
                    return;
                }

                // Deletion is offered only after a successful transfer. It targets the base name
                // with .PTH and .PTD appended in the chosen folder.
                if (TormetoMessageBox.ShowQuestion(this.m_OwnerForm, "給与データの受入に成功しました。\n受入済ファイルを削除してもよろしいでしょうか？", this.MessageCaption, true))
                {
                    Tool.DeleteDirectoryFiles(this.m_FolderPath, this.GetPTHFileName(this.m_ReceiveFileName), false);
                    Tool.DeleteDirectoryFiles(this.m_FolderPath, this.GetPTDFileName(this.m_ReceiveFileName), false);
                }
            }
            finally
            {
                this.m_OwnerForm.Cursor = currentCursor;
            }
        }

        /// <summary>
        /// 仕様値の調整
        /// </summary>
        private void AdjustItemSpec()
        {
            // The company's business-code length becomes the maximum length of the PTD
            // business-code column.
            ItemSpecDefine.GetItemSpec(FileType.PTD, "事業コード").MaxLength1 = (int)this.m_Comp.BuCodeLength;
            ItemSpecDefine.GetItemSpec(FileType.PTD, "借方主科目コード").MaxLength1 = (int)this.m_Comp.KmkCodeLength;
            // The shared hojo/cyu column may hold either kind, so its cap is the longer configured
            // length; e.g. hojo length 3 and cyu length 5 allow 5 characters.
            ItemSpecDefine.GetItemSpec(FileType.PTD, "借方補助・中科目コード").MaxLength1 = (int)Math.Max(this.m_Comp.HojoCodeLength, this.m_Comp.CyuCodeLength);
            ItemSpecDefine.GetItemSpec(FileType.PTD, "借方小科目コード").MaxLength1 = (int)this.m_Comp.ShoCodeLength;
            // The credit columns get the same caps as the debit columns above.
            ItemSpecDefine.GetItemSpec(FileType.PTD, "貸方主科目コード").MaxLength1 = (int)this.m_Comp.KmkCodeLength;
            ItemSpecDefine.GetItemSpec(FileType.PTD, "貸方補助・中科目コード").MaxLength1 = (int)Math.Max(this.m_Comp.HojoCodeLength, this.m_Comp.CyuCodeLength);
            ItemSpecDefine.GetItemSpec(FileType.PTD, "貸方小科目コード").MaxLength1 = (int)this.m_Comp.ShoCodeLength;
        }

        /// <summary>
        /// 給与データ判定を行います。
        /// </summary>
        /// <returns>判定結果</returns>
        private DecideDataResult DecidePayData()
        {
            // 給与データの要件を満たしているか判定
            if (this.ExistEstablishedFile())
            {
                // When the company-code pair exists, its header is spec-checked. A failing header
                // falls through to the folder search instead of ending the run.
                string filePath = Path.Combine(this.m_FolderPath, this.GetPTHFileName(this.m_EstablishedFileName));
                TextFileReader pthFileReader = this.ValidatePTHSpec(filePath);
                if (pthFileReader != null)
                {
                    // The reader, the header path and the base name are the state later steps
                    // share. ValidatePTDFile derives the detail path from the header path.
                    this.m_PTHReader = pthFileReader;
                    this.m_ReceivePTHFilePath = filePath;
                    // The base name without extension is used in message headers and for deleting
                    // both files.
                    this.m_ReceiveFileName = this.GetFileName(this.m_ReceivePTHFilePath, true);
                    return DecideDataResult.Decided;
                }
            }

            // カレントに給与データがあれば、ダイアログで選択させて対象データを確定
            List<string> pthFilePathList = this.SearchPayDataFile();
            // An empty list also results from a folder read error. In that case SearchPayDataFile
            // has left its text in m_ValidateErrorMessage for ExecuteReceive to show.
            if (pthFilePathList.Count <= 0)
            {
                return DecideDataResult.NonApplicableData;
            }

            // Several candidates, or a single one, always go through the selection dialog.
            return this.SelectPayData(pthFilePathList);
        }

        /// <summary>
        /// 確定ファイルの存在確認をします。
        /// </summary>
        /// <returns>存在する場合はTrue</returns>
        private bool ExistEstablishedFile()
        {
            string pthFilePath = Path.Combine(this.m_FolderPath, this.GetPTHFileName(this.m_EstablishedFileName));
            string ptdFilePath = Path.Combine(this.m_FolderPath, this.GetPTDFileName(this.m_EstablishedFileName));
            // Both files must exist; e.g. 100.PTH without 100.PTD does not count as the fixed
            // pair.
            if (File.Exists(pthFilePath) && File.Exists(ptdFilePath))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 給与データのファイルを探索します。
        /// </summary>
        /// <returns>給与データのファイルリスト</returns>
        private List<string> SearchPayDataFile()
        {
            List<string> payDataFilePaths = new List<string>();

            string[] filePaths = null;
            try
            {
                Tool.ActionWithAggregatedException(() =>
                {
                    // Directory.GetFiles with only a path lists the top level of the folder;
                    // subfolders are not searched.
                    filePaths = Directory.GetFiles(Tool.EscapeDirectoryPath(this.m_FolderPath));
                });
            }
            catch (TormetoFileIOException ex)
            {
                // A folder error becomes the failure text, inner message first, and the search
                // returns an empty list, which DecidePayData treats as no data.
                StringBuilder fileIOErrorMessage = new StringBuilder();
                fileIOErrorMessage.AppendLine(ex.InnerException.Message);
                fileIOErrorMessage.AppendLine(ex.Message);

                this.m_ValidateErrorMessage = fileIOErrorMessage;

                return payDataFilePaths;
            }

            // An empty folder yields no candidates.
            if (filePaths.Length == 0)
            {
                return payDataFilePaths;
            }

            List<string> pthFilePaths = new List<string>();
            List<string> ptdFilePaths = new List<string>();
            foreach (string filePath in filePaths)
            {
                // These regexes are case-sensitive by default. Only upper-case .PTH or lower-case
                // .pyh count as headers, and only .PTD or .pyd as details; e.g. a.pth is ignored.
                Regex pthFileRegex = new Regex(@"^.*\.(PTH|pyh)$");
                Regex ptdFileRegex = new Regex(@"^.*\.(PTD|pyd)$");
                if (pthFileRegex.IsMatch(filePath))
                {
                    pthFilePaths.Add(filePath);
                }
                else if (ptdFileRegex.IsMatch(filePath))
                {
                    ptdFilePaths.Add(filePath);
                }
            }

            // A pair needs at least one file of each kind.
            if (pthFilePaths.Count <= 0 || ptdFilePaths.Count <= 0)
            {
                return payDataFilePaths;
            }

            // 仕様に合った受入可能な給与データのみペアにしてリストに格納
            pthFilePaths.ForEach(pyhFilePath =>
            {
                // A header pairs with a detail when the detail path, upper-cased, equals the
                // header path rewritten by ReplacePTDFilePath; e.g. C:\IN\A.pyh pairs with
                // C:\IN\A.pyd.
                string tempPTDFilePath = this.ReplacePTDFilePath(pyhFilePath);
                if (ptdFilePaths.Any(pydFilePath => StringTool.Equals(pydFilePath.ToUpper(), tempPTDFilePath, this.m_CollationType)))
                {
                    // Only the header path is kept. The detail path is derived again from it in
                    // ValidatePTDFile.
                    payDataFilePaths.Add(pyhFilePath);
                }
            });

            return payDataFilePaths;
        }

        /// <summary>
        /// 給与データの対象を選択させて確定させます。
        /// </summary>
        /// <param name="pthFilePathList">PTHファイルパスリスト</param>
        /// <returns>選択結果</returns>
        private DecideDataResult SelectPayData(List<string> pthFilePathList)
        {
            // リストに格納できる給与データファイルを探索
            List<SelectReceiveDataItem> selectDialogSetDataList = new List<SelectReceiveDataItem>();
            // Both maps use the displayed file name, extension included, so the row chosen in the
            // dialog maps back to its open reader and full path.
            Dictionary<string, TextFileReader> readers = new Dictionary<string, TextFileReader>();
            Dictionary<string, string> filePaths = new Dictionary<string, string>();
            pthFilePathList.ForEach(filePath =>
            {
                // Each candidate header is spec-checked. Those that fail are left out of the
                // dialog rather than reported one by one.
                TextFileReader reader = this.ValidatePTHSpec(filePath);
                if (reader != null)
                {
                    // Dialog rows show the company code, company name and voucher date read from
                    // the header's first line.
                    SelectReceiveDataItem selectDialogSetData = this.CreateSelectReceiveDataItem(reader, this.GetFileName(filePath, false));

                    readers.Add(selectDialogSetData.FileName, reader);
                    filePaths.Add(selectDialogSetData.FileName, filePath);
                    selectDialogSetDataList.Add(selectDialogSetData);
                }
            });

            // Every candidate header failed the spec check.
            if (selectDialogSetDataList.Count <= 0)
            {
                return DecideDataResult.NonApplicableData;
            }

            // 受入対象を選択させる
            SelectReceiveDataItem selectedItem;
            // The dialog is disposed when the using block ends, so the selected item is copied out
            // before then.
            using (SelectReceiveDataDialog selectReceiveDataDialog = new SelectReceiveDataDialog())
            {
                selectReceiveDataDialog.DisplayDataItemList = selectDialogSetDataList;
                // Cancel means the user declined. Any other result takes the selected item.
                if (selectReceiveDataDialog.ShowDialog(this.m_OwnerForm) == DialogResult.Cancel)
                {
                    return DecideDataResult.Cancel;
                }

                // 選ばれた情報で対象を確定させる
                selectedItem = selectReceiveDataDialog.SelectedData;
            }
            this.m_PTHReader = readers[selectedItem.FileName];
            this.m_ReceivePTHFilePath = filePaths[selectedItem.FileName];
            // The extension is stripped so the base name can serve message headers and deletion of
            // both files.
            this.m_ReceiveFileName = this.GetFileName(selectedItem.FileName, true);

            return DecideDataResult.Decided;
        }

        /// <summary>
        /// 給与データ判定結果から作成した、給与データ選択ダイアログ用のデータアイテムを作成します。
        /// </summary>
        /// <param name="reader">判定結果</param>
        /// <param name="fileName">ファイル名（拡張子含む）</param>
        /// <returns>給与データ選択ダイアログ用のデータアイテム</returns>
        private SelectReceiveDataItem CreateSelectReceiveDataItem(TextFileReader reader, string fileName)
        {
            SelectReceiveDataItem dataItem = new SelectReceiveDataItem();
            reader.Items.ForEach(item =>
            {
                // Only these three header fields feed the dialog. Other columns are ignored, and a
                // missing column leaves the item's default.
                switch (item.Schema.ItemName)
                {
                    case "法人コード":
                        dataItem.CompCode = item.ConvertToString();
                        break;
                    case "法人名":
                        dataItem.CompName = item.ConvertToString();
                        break;
                    case "伝票日付":
                        // The stored date integer is converted to display text by the dialog's own
                        // helper.
                        dataItem.JournalDate = SelectReceiveDataDialog.ConvertToViewDate(item.ConvertToInt32());
                        break;
                }
            });

            dataItem.FileName = fileName;

            return dataItem;
        }

        /// <summary>
        /// PTHファイルの仕様が正しいかを判定します。
        /// </summary>
        /// <param name="filePath">入力ファイルパス</param>
        /// <returns>判定結果</returns>
        private TextFileReader ValidatePTHSpec(string filePath)
        {
            // Returns null when the file has no readable first line or that line breaks the spec.
            // Otherwise returns the reader, whose Items hold that line.
            TextFileReader reader = null;
            List<TextItem> allItemList = new List<TextItem>();

            // ファイルを開いて判定
            using (TextFileReader tempReader = new TextFileReader(filePath, TextEncodingType.ShiftJIS))
            {
                tempReader.Separator = TextFileSeparator.Tab;
                // Columns come from m_PTHTextItemSchemaList, so ExecuteReceive must have built
                // that list before any header is read.
                this.m_PTHTextItemSchemaList.ForEach(itemSchema => tempReader.Schemas.Add(itemSchema));
                if (!tempReader.Open())
                {
                    // An open failure also records a message. ExecuteReceive shows it if no pair
                    // ends up chosen.
                    this.m_ValidateErrorMessage = new StringBuilder("ファイルを開けませんでした。");
                    return reader;
                }

                int lineNum = 1;
                while (tempReader.ReadLine())
                {
                    // 1行目のみ繰り返し
                    if (lineNum > 1)
                    {
                        break;
                    }

                    // A header whose first line breaks the spec is rejected outright. No
                    // per-column errors are collected for header files.
                    if (!tempReader.ValidateLine())
                    {
                        tempReader.Close();
                        return null;
                    }

                    // The items are copied out here because the reader is closed before this
                    // method returns. The copy is put back below.
                    allItemList.AddRange(tempReader.Items.ToList<TextItem>());
                    reader = tempReader;
                }

                // A read error records the format message but does not change the return value. If
                // the first line was read, the reader is still returned.
                if (tempReader.LastError != null)
                {
                    this.m_ValidateErrorMessage = new StringBuilder("テキストファイルの読み込みに失敗しました。\r\n区切り文字またはファイルフォーマットが異なる可能性があります。");
                }

                tempReader.Close();
            }

            // No line was read, e.g. an empty file.
            if (reader == null)
            {
                return null;
            }

            // Items are refilled from the copy, so callers such as ValidatePTHEntity and
            // CreateSlipHeader read the first line's values from this list.
            reader.Items.Clear();
            reader.Items.AddRange(allItemList);

            return reader;
        }

        /// <summary>
        /// 給与データを検証をします。
        /// </summary>
        /// <returns>検証結果</returns>
        private bool ValidatePayData()
        {
            // Header checks come first. A failing header stops the run before any detail line is
            // read, so detail errors are not added to the message.
            if (!this.ValidatePTHEntity(this.m_PTHReader))
            {
                return false;
            }

            if (!this.ValidatePTDFile())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// PTHのレコードを検証します。
        /// </summary>
        /// <param name="reader">リーダー</param>
        /// <returns>検証結果</returns>
        private bool ValidatePTHEntity(TextFileReader reader)
        {
            int journalDateColNum = -1;
            IntDate journalDate = new IntDate();
            string compCode = string.Empty;
            string compName = string.Empty;

            // 各情報を取得
            reader.Items.ForEach(item =>
            {
                // Missing columns keep the defaults set above: an empty company code and name, and
                // a default IntDate.
                switch (item.Schema.ItemName)
                {
                    case "伝票日付":
                        journalDateColNum = item.Schema.ColumnNumber;
                        journalDate = new IntDate(item.ConvertToInt32());
                        break;
                    case "法人コード":
                        compCode = item.ConvertToString();
                        break;
                    case "法人名":
                        compName = item.ConvertToString();
                        break;
                }
            });

            bool result = true;
            // 伝票日付が当法人の会計期間内にあるか
            if (this.m_Comp.StartDate > journalDate || this.m_Comp.EndDate < journalDate)
            {
                this.SetValidateErrorMessage(1, "(4)'伝票日付'が会計期間外です。");
                result = false;
            }

            // 法人情報差異確認
            if (!StringTool.Equals(compCode, this.m_Comp.Code, this.m_CollationType))
            {
                // A code that differs under the database collation is recorded, not treated as an
                // error. ExecuteReceive asks the user whether to continue.
                this.m_DifferenceCompInfo = DifferenceCompInfoType.CompCode;
            }
            else if (!StringTool.Equals(compName, this.m_Comp.Name, DatabaseCollationType.Sensitive) && !StringTool.Equals(compName, this.m_Comp.FormalName, DatabaseCollationType.Sensitive))
            {
                // The name is compared case-sensitively. It is accepted if it equals either the
                // short or the formal company name.
                this.m_DifferenceCompInfo = DifferenceCompInfoType.CompName;
            }

            // Only the date check decides the result; a company difference never makes it false.
            return result;
        }

        /// <summary>
        /// PTDファイルを検証します。
        /// </summary>
        /// <returns>検証結果</returns>
        private bool ValidatePTDFile()
        {
            // The detail file uses its own schema, with the same Shift-JIS encoding and tab
            // separator as the header.
            List<TextItemSchema> ptdTextItemSchemaList = ItemSpecDefine.CreateTextItemSchemaList(FileType.PTD);
            bool result = true;
            // The detail path comes from the chosen header path through ReplacePTDFilePath.
            using (TextFileReader reader = new TextFileReader(this.ReplacePTDFilePath(this.m_ReceivePTHFilePath), TextEncodingType.ShiftJIS))
            {
                reader.Separator = TextFileSeparator.Tab;
                ptdTextItemSchemaList.ForEach(itemSchema => reader.Schemas.Add(itemSchema));

                if (!reader.Open())
                {
                    // A detail file that cannot be opened fails validation with a fixed message.
                    this.m_ValidateErrorMessage = new StringBuilder("ファイルを開けませんでした。");
                    return false;
                }

                // ファイルの値一つずつに対してチェック実行
                while (reader.ReadLine())
                {
                    // Every line is read even after errors, so all spec errors in the file appear
                    // in one list.
                    if (!this.ValidatePTDSpec(reader))
                    {
                        this.m_ExistSpecError = true;
                        result = false;
                        // A line with spec errors gets no entity check and no temporary row.
                        continue;
                    }

                    // 仕様に誤りがない場合に限り仕様以外を検証
                    if (!this.m_ExistSpecError)
                    {
                        // After any spec error on an earlier line, later lines are only
                        // spec-checked. Entity checks and temporary rows happen only while the
                        // file is still spec-clean.
                        TempSlipDataEntity tempSlipData = this.CreateTempSlipData(reader);

                        // An entity failure makes the result false but reading continues, so
                        // entity errors on later lines are reported too.
                        if (!this.ValidatePTDEntity(tempSlipData, reader.LineNumber))
                        {
                            result = false;
                        }
                        else
                        {
                            // 値に基づいた値の調整を行う
                            tempSlipData.DrBuCode = this.GetBuCode(tempSlipData.DrBuCode, tempSlipData.DrKmkCode, tempSlipData.MgrCode);
                            tempSlipData.CrBuCode = this.GetBuCode(tempSlipData.CrBuCode, tempSlipData.CrKmkCode, tempSlipData.MgrCode);
                            // Hojo/cyu codes are padded only after validation; CheckExist padded
                            // its own copy. The stored code now has the padded form that GetId
                            // matches directly.
                            tempSlipData.DrHojoCode = this.FillZeroCodeHojoCyu(tempSlipData.DrHojoCode, tempSlipData.DrKmkCode);
                            tempSlipData.CrHojoCode = this.FillZeroCodeHojoCyu(tempSlipData.CrHojoCode, tempSlipData.CrKmkCode);

                            // Only lines that pass every check reach the list that
                            // CreateBEInputSlipList turns into vouchers.
                            this.m_TempSlipDataList.Add(tempSlipData);
                        }
                    }
                }

                // エラー
                if (reader.LastError != null)
                {
                    // A read error replaces any per-line messages collected so far with the format
                    // message alone.
                    this.m_ValidateErrorMessage = new StringBuilder("テキストファイルの読み込みに失敗しました。\r\n区切り文字またはファイルフォーマットが異なる可能性があります。");
                    result = false;
                }

                reader.Close();
            }

            return result;
        }

        /// <summary>
        /// PTDのレコードの仕様を検証します。
        /// </summary>
        /// <param name="reader">リーダー</param>
        /// <returns>検証結果</returns>
        private bool ValidatePTDSpec(TextFileReader reader)
        {
            // 行を検証し、エラーがなければ次の行へ移る
            if (reader.ValidateLine())
            {
                // A line that validates cleanly is accepted without looking at reader.Errors.
                return true;
            }

            // エラーで採用していない列に対してのエラーを記録
            List<string> specErrorList = new List<string>();
            // Errors are reported once per column name within a line; e.g. two errors on the same
            // debit main-account column give one message.
            foreach (TextFileError error in reader.Errors)
            {
                // 仕様エラーの行に対しては複数記録しない
                if (specErrorList.Contains(error.ItemName))
                {
                    continue;
                }

                // A business code error under the Jiman alias is skipped, so a line whose only
                // error is that column passes the spec check.
                if (this.IsAppAliasJiman && error.ItemName == "事業コード")
                {
                    // 事業導の場合、事業コードのエラーは考慮しないため continue
                    continue;
                }

                // The error's template takes the column number and item name.
                // SetValidateErrorMessage puts the line number in front.
                this.SetValidateErrorMessage(reader.LineNumber, string.Format(error.ErrorMessage, error.ColumnNumber, error.ItemName));

                specErrorList.Add(error.ItemName);
                this.m_ExistSpecError = true;
            }

            // True when every error was skipped, which happens only for business-code errors under
            // the Jiman alias.
            return specErrorList.Count == 0;
        }

        /// <summary>
        /// 一時伝票データを作成します。
        /// </summary>
        /// <param name="reader">リーダー</param>
        /// <returns>納品形式ファイルのLineの一時データ</returns>
        private TempSlipDataEntity CreateTempSlipData(TextFileReader reader)
        {
            // Each detail column is mapped by item name. Columns not listed here keep the entity's
            // defaults.
            TempSlipDataEntity slipData = new TempSlipDataEntity();
            reader.Items.ForEach(item =>
            {
                switch (item.Schema.ItemName)
                {
                    case "行番号":
                        // The file's own line number decides voucher breaks in
                        // CreateBEInputSlipList.
                        slipData.LineNumber = item.ConvertToInt16();
                        break;
                    case "会計区分コード":
                        slipData.MgrCode = item.ConvertToString();
                        break;
                    case "税計算モード":
                        // The integer in the file is cast straight to TaxCalcMode.
                        slipData.TaxCalcMode = (TaxCalcMode)item.ConvertToInt16();
                        break;
                    case "事業コード":
                        // One business-code column serves both sides and is always zero-padded to
                        // the company's length; e.g. 7 with length 3 becomes 007.
                        slipData.DrBuCode = this.FillZeroCode(EntityType.Bu, item.ConvertToString());
                        slipData.CrBuCode = slipData.DrBuCode;
                        break;
                    case "借方主科目コード":
                        slipData.DrKmkCode = this.FillZeroCode(EntityType.Kmk, item.ConvertToString());
                        break;
                    case "借方補助・中科目コード":
                        // Hojo/cyu codes stay unpadded here because their length depends on the
                        // main account's combine type. ValidatePTDFile pads them after validation.
                        slipData.DrHojoCode = item.ConvertToString();
                        break;
                    case "借方小科目コード":
                        // Small-account codes are padded only when the company enables zero fill
                        // for that level.
                        slipData.DrShoCode = this.FillZeroCode(EntityType.Sho, item.ConvertToString());
                        break;
                    case "借方税区分コード":
                        slipData.DrTaxClassCode = item.ConvertToString();
                        break;
                    case "借方税込金額":
                        // Blank amounts become zero, and CreateSlipData uses zero amounts to
                        // decide whether a side is empty.
                        slipData.DrMoney = item.ConvertToDecimal(decimal.Zero);
                        break;
                    case "借方消費税額":
                        slipData.DrTaxMoney = item.ConvertToDecimal(decimal.Zero);
                        break;
                    case "貸方主科目コード":
                        slipData.CrKmkCode = this.FillZeroCode(EntityType.Kmk, item.ConvertToString());
                        break;
                    case "貸方補助・中科目コード":
                        slipData.CrHojoCode = item.ConvertToString();
                        break;
                    case "貸方小科目コード":
                        slipData.CrShoCode = this.FillZeroCode(EntityType.Sho, item.ConvertToString());
                        break;
                    case "貸方税区分コード":
                        slipData.CrTaxClassCode = item.ConvertToString();
                        break;
                    case "貸方税込金額":
                        slipData.CrMoney = item.ConvertToDecimal(decimal.Zero);
                        break;
                    case "貸方消費税額":
                        slipData.CrTaxMoney = item.ConvertToDecimal(decimal.Zero);
                        break;
                    case "摘要文":
                        slipData.Summary = item.ConvertToString();
                        break;
                }
            });

            return slipData;
        }

        /// <summary>
        /// PTDのレコードのエンティティを検証します。
        /// </summary>
        /// <param name="slipData">一時伝票データ</param>
        /// <param name="lineNum">行番号</param>
        /// <returns>検証結果</returns>
        private bool ValidatePTDEntity(TempSlipDataEntity slipData, int lineNum)
        {
            // The placeholders take the column number, the item name and the master's display
            // name.
            string message = "({0})'{1}'に存在しない{2}が入力されています。";
            string errorMessage = string.Empty;

            ItemSpec itemSpec = null;

            // Checks run in column order and stop at the first failure, so a line gets at most one
            // entity error. Empty codes pass every check.
            if (!this.CheckExist(EntityType.Mgr, slipData.MgrCode, string.Empty, string.Empty))
            {
                itemSpec = ItemSpecDefine.GetItemSpec(FileType.PTD, "会計区分コード");
                errorMessage = string.Format(message, itemSpec.ColumnNumber, itemSpec.ItemName, BEMgr.MasterName);
            }
            else if (!this.IsAppAliasJiman && !this.CheckExist(EntityType.Bu, slipData.DrBuCode, slipData.MgrCode, string.Empty))
            {
                // 事業はコードが必須でない可能性もあるため、事業導を考慮し空だったらエラーもないものとする
                itemSpec = ItemSpecDefine.GetItemSpec(FileType.PTD, "事業コード");
                // Only the debit copy of the business code is checked, because the credit copy
                // comes from the same column.
                errorMessage = string.Format(message, itemSpec.ColumnNumber, itemSpec.ItemName, BEBu.MasterName);
            }
            else if (!this.CheckExist(EntityType.Kmk, slipData.DrKmkCode, string.Empty, string.Empty))
            {
                itemSpec = ItemSpecDefine.GetItemSpec(FileType.PTD, "借方主科目コード");
                errorMessage = string.Format(message, itemSpec.ColumnNumber, itemSpec.ItemName, "主科目");
            }
            else if (!this.CheckExist(EntityType.Hojo, slipData.DrHojoCode, slipData.DrKmkCode, string.Empty))
            {
                // This check follows the main-account check, so a non-empty parent has already
                // been confirmed. A hojo code with a blank main account fails, because CheckExist
                // needs the parent.
                itemSpec = ItemSpecDefine.GetItemSpec(FileType.PTD, "借方補助・中科目コード");
                errorMessage = string.Format(message, itemSpec.ColumnNumber, itemSpec.ItemName, "補助・中科目");
            }
            else if (!this.CheckExist(EntityType.Sho, slipData.DrShoCode, slipData.DrKmkCode, slipData.DrHojoCode))
            {
                // A small account needs both the main account and the hojo/cyu code of the same
                // side as parents.
                itemSpec = ItemSpecDefine.GetItemSpec(FileType.PTD, "借方小科目コード");
                errorMessage = string.Format(message, itemSpec.ColumnNumber, itemSpec.ItemName, "小科目");
            }
            else if (!this.CheckExist(EntityType.TaxClass, slipData.DrTaxClassCode, string.Empty, string.Empty))
            {
                itemSpec = ItemSpecDefine.GetItemSpec(FileType.PTD, "借方税区分コード");
                errorMessage = string.Format(message, itemSpec.ColumnNumber, itemSpec.ItemName, "税区分");
            }
            else if (!this.CheckExist(EntityType.Kmk, slipData.CrKmkCode, string.Empty, string.Empty))
            {
                itemSpec = ItemSpecDefine.GetItemSpec(FileType.PTD, "貸方主科目コード");
                errorMessage = string.Format(message, itemSpec.ColumnNumber, itemSpec.ItemName, "主科目");
            }
            else if (!this.CheckExist(EntityType.Hojo, slipData.CrHojoCode, slipData.CrKmkCode, string.Empty))
            {
                itemSpec = ItemSpecDefine.GetItemSpec(FileType.PTD, "貸方補助・中科目コード");
                errorMessage = string.Format(message, itemSpec.ColumnNumber, itemSpec.ItemName, "補助・中科目");
            }
            else if (!this.CheckExist(EntityType.Sho, slipData.CrShoCode, slipData.CrKmkCode, slipData.CrHojoCode))
            {
                itemSpec = ItemSpecDefine.GetItemSpec(FileType.PTD, "貸方小科目コード");
                errorMessage = string.Format(message, itemSpec.ColumnNumber, itemSpec.ItemName, "小科目");
            }
            else if (!this.CheckExist(EntityType.TaxClass, slipData.CrTaxClassCode, string.Empty, string.Empty))
            {
                itemSpec = ItemSpecDefine.GetItemSpec(FileType.PTD, "貸方税区分コード");
                errorMessage = string.Format(message, itemSpec.ColumnNumber, itemSpec.ItemName, "税区分");
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                // The message is filed under the reader's physical line number, not the file's
                // line-number column.
                this.SetValidateErrorMessage(lineNum, errorMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 給与データを確定します。
        /// </summary>
        /// <returns>確定仕訳データ取込時のエラー内容</returns>
        private string TransferPayData()
        {
            // 伝票リストを作成
            List<BEInputSlip> beInputSlipList = this.CreateBEInputSlipList();

            // All vouchers go to the controller in one call. ExecuteReceive treats any returned
            // text as a failed import.
            return Controller.CreateBEInputSlipList(this.m_ClientInfo.CallerId, beInputSlipList);
        }

        /// <summary>
        /// 給与データから入力伝票のリストを作成します。
        /// </summary>
        /// <returns>入力伝票リスト</returns>
        private List<BEInputSlip> CreateBEInputSlipList()
        {
            List<BEInputSlip> beInputSlipList = new List<BEInputSlip>();
            List<BEInputSlipData> beSlipDataList = new List<BEInputSlipData>();
            BEInputSlip beInputSlip = null;

            // With more than 999 rows (MaxSlipCount), every row numbered 1 starts a new voucher,
            // so a long file splits where its numbering restarts.
            bool isGreaterMaxSlipCount = this.m_TempSlipDataList.Count > MaxSlipCount;

            this.m_TempSlipDataList.ForEach(tempData =>
            {
                // A new voucher starts at the first row, at a row numbered 1 when splitting by
                // size or by group, and whenever the division changes; e.g. divisions A, A, B with
                // no splitting give vouchers of two rows and one row.
                if (beInputSlip == null ||
                    (isGreaterMaxSlipCount && tempData.LineNumber == 1) ||
                    (this.m_IsSplitByGroup && tempData.LineNumber == 1) ||
                    beInputSlip.Header.MgrId != this.m_BEMgrDictionary[tempData.MgrCode].Id)
                {
                    if (beInputSlip != null)
                    {
                        // The finished voucher receives its rows before a new one replaces it.
                        beInputSlip.DataList.AddRange(beSlipDataList);
                        beInputSlipList.Add(beInputSlip);
                    }

                    beInputSlip = new BEInputSlip();
                    beSlipDataList = new List<BEInputSlipData>();

                    // The header takes the division of the row that opens the voucher.
                    beInputSlip.Header = this.CreateSlipHeader(tempData);
                    beInputSlip.TaxOrgMoneyCalcedByAs = true;
                    beInputSlip.ReserveId = 0;
                    beInputSlip.ChangeJournalNumber = false;
                }

                beSlipDataList.Add(this.CreateSlipData(tempData));
            });

            // When no rows were collected beInputSlip is still null and no voucher is added.
            if (beInputSlip != null)
            {
                beInputSlip.DataList.AddRange(beSlipDataList);
                beInputSlipList.Add(beInputSlip);
            }

            return beInputSlipList;
        }

        /// <summary>
        /// 伝票データのヘッダー部分を作成します。
        /// </summary>
        /// <param name="tempData">一時給与データ</param>
        /// <returns>伝票ヘッダー</returns>
        private BEInputSlipHeader CreateSlipHeader(TempSlipDataEntity tempData)
        {
            // Every voucher gets the same date, read from the header file's first line.
            int journalDate = m_PTHReader.Items.Find(item => item.Schema.ItemName == "伝票日付").ConvertToInt32();
            int mgrId = this.m_BEMgrDictionary[tempData.MgrCode].Id;
            BEInputSlipHeader beSlipHeader = new BEInputSlipHeader
            {
                MgrId = mgrId,
                Date = new IntDate(journalDate),
                Number = 0,
                JournalClass = JournalClass.Normal,
                InputProgramClass = InputProgramClass.Kokuyo,
                InputMode = JournalInputMode.Manual,
                AuxiliaryInputMode = AuxiliaryInputMode.Normal,
                Reserve1 = 0,
                Reserve2 = 0,
                Reserve3 = 0,
            };

            return beSlipHeader;
        }

        /// <summary>
        /// 伝票データの明細部分を作成します。
        /// </summary>
        /// <param name="tempSlipData">一時給与データ</param>
        /// <returns>伝票明細</returns>
        private BEInputSlipData CreateSlipData(TempSlipDataEntity tempSlipData)
        {
            // Amounts are copied as read. Master IDs are resolved from codes with the same parent
            // rules CheckExist used.
            BEInputSlipData beSlipData = new BEInputSlipData
            {
                DrTaxCalcMode = tempSlipData.TaxCalcMode,
            };

            if (!string.IsNullOrEmpty(tempSlipData.DrBuCode))
            {
                // The business ID is looked up within the row's division, since business codes
                // repeat across divisions.
                beSlipData.DrBuId = this.GetId(EntityType.Bu, tempSlipData.DrBuCode, tempSlipData.MgrCode, string.Empty);
            }

            if (!string.IsNullOrEmpty(tempSlipData.DrKmkCode))
            {
                beSlipData.DrKmkId = this.GetId(EntityType.Kmk, tempSlipData.DrKmkCode, string.Empty, string.Empty);
            }

            if (!string.IsNullOrEmpty(tempSlipData.DrHojoCode))
            {
                beSlipData.DrHojoId = this.GetId(EntityType.Hojo, tempSlipData.DrHojoCode, tempSlipData.DrKmkCode, string.Empty);
            }

            if (!string.IsNullOrEmpty(tempSlipData.DrShoCode))
            {
                // The debit hojo/cyu code serves as the cyu parent of the small account.
                beSlipData.DrShoId = this.GetId(EntityType.Sho, tempSlipData.DrShoCode, tempSlipData.DrKmkCode, tempSlipData.DrHojoCode);
            }

            if (!string.IsNullOrEmpty(tempSlipData.DrTaxClassCode))
            {
                beSlipData.DrTaxClassId = this.GetId(EntityType.TaxClass, tempSlipData.DrTaxClassCode, string.Empty, string.Empty);
            }

            beSlipData.DrMoney = tempSlipData.DrMoney;
            beSlipData.DrTaxMoney = tempSlipData.DrTaxMoney;

            // Both sides share the row's single tax calculation mode.
            beSlipData.CrTaxCalcMode = tempSlipData.TaxCalcMode;
            if (!string.IsNullOrEmpty(tempSlipData.CrBuCode))
            {
                beSlipData.CrBuId = this.GetId(EntityType.Bu, tempSlipData.CrBuCode, tempSlipData.MgrCode, string.Empty);
            }

            if (!string.IsNullOrEmpty(tempSlipData.CrKmkCode))
            {
                beSlipData.CrKmkId = this.GetId(EntityType.Kmk, tempSlipData.CrKmkCode, string.Empty, string.Empty);
            }

            if (!string.IsNullOrEmpty(tempSlipData.CrHojoCode))
            {
                beSlipData.CrHojoId = this.GetId(EntityType.Hojo, tempSlipData.CrHojoCode, tempSlipData.CrKmkCode, string.Empty);
            }

            if (!string.IsNullOrEmpty(tempSlipData.CrShoCode))
            {
                beSlipData.CrShoId = this.GetId(EntityType.Sho, tempSlipData.CrShoCode, tempSlipData.CrKmkCode, tempSlipData.CrHojoCode);
            }

            if (!string.IsNullOrEmpty(tempSlipData.CrTaxClassCode))
            {
                beSlipData.CrTaxClassId = this.GetId(EntityType.TaxClass, tempSlipData.CrTaxClassCode, string.Empty, string.Empty);
            }

            beSlipData.CrMoney = tempSlipData.CrMoney;
            beSlipData.CrTaxMoney = tempSlipData.CrTaxMoney;

            beSlipData.Summary = tempSlipData.Summary;

            beSlipData.DrStamp = StampMode.None;
            beSlipData.DrReserve1 = 0;
            beSlipData.DrReserve2 = 0;
            beSlipData.DrReserve3 = 0;
            beSlipData.CrStamp = StampMode.None;
            beSlipData.CrReserve1 = 0;
            beSlipData.CrReserve2 = 0;
            beSlipData.CrReserve3 = 0;
            beSlipData.InTranType = InTranType.None;

            // 片方がnull行の時貸借行情報しかないと横行ぽくなっちゃう
            if (beSlipData.DrMoney == 0 && beSlipData.DrTaxMoney == 0)
            {
                // A side with zero amount and zero tax is blanked: IDs 0 and no tax mode. E.g.
                // debit 0/0 with credit 5000/0 keeps only the credit side. If both sides are zero,
                // only the debit side is cleared.
                beSlipData.DrBuId = 0;
                beSlipData.DrKmkId = 0;
                beSlipData.DrHojoId = 0;
                beSlipData.DrShoId = 0;
                beSlipData.DrTaxClassId = 0;
                beSlipData.DrTaxCalcMode = TaxCalcMode.None;
            }
            else if (beSlipData.CrMoney == 0 && beSlipData.CrTaxMoney == 0)
            {
                beSlipData.CrBuId = 0;
                beSlipData.CrKmkId = 0;
                beSlipData.CrHojoId = 0;
                beSlipData.CrShoId = 0;
                beSlipData.CrTaxClassId = 0;
                beSlipData.CrTaxCalcMode = TaxCalcMode.None;
            }

            return beSlipData;
        }

        /// <summary>
        /// 法人確定PTHファイル名を取得します。
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>法人確定PTHファイル名</returns>
        private string GetPTHFileName(string fileName)
        {
            // Always appends an upper-case .PTH; e.g. 100 gives 100.PTH.
            return string.Format("{0}.PTH", fileName);
        }
        
        /// <summary>
        /// 法人確定PTDファイル名を取得します。
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>法人確定PTDファイル名</returns>
        private string GetPTDFileName(string fileName)
        {
            // Always appends an upper-case .PTD; e.g. 100 gives 100.PTD.
            return string.Format("{0}.PTD", fileName);
        }

        /// <summary>
        /// ファイルに対応したPTDファイルパスに置き換えます。
        /// </summary>
        /// <param name="pyhFilePath">PTHファイルパス</param>
        /// <returns>PTDファイルパス</returns>
        private string ReplacePTDFilePath(string pyhFilePath)
        {
            // Upper-casing the whole path means the PTD path comes back upper-case, which is why
            // SearchPayDataFile upper-cases the candidate PTD paths before comparing. A ".pyh"
            // header upper-cases to ".PYH" and is paired with the ".PYD" detail path.
            return pyhFilePath.ToUpper().Replace(".PTH", ".PTD").Replace(".PYH", ".PYD");
        }

        /// <summary>
        /// ファイルパスから末尾のファイル名を抽出し返却します。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="extension">返却値から拡張子を除くか</param>
        /// <returns>ファイル名</returns>
        private string GetFileName(string filePath, bool extension)
        {
            // Takes the text after the last backslash; e.g. C:\IN\A.PTH gives A.PTH.
            string fileName = filePath.Split('\\').Last();
            
            if (!extension)
            {
                // With extension false the name keeps its extension.
                return fileName;
            }

            // Drops the last four characters, a dot plus a three-letter extension; e.g. A.PTH
            // becomes A.
            return fileName.Remove(fileName.Length - 4);
        }

        /// <summary>
        /// 指定した項目からコードの左側を0埋めしたコードを返却します。
        /// </summary>
        /// <param name="entityType">項目(EntityType)</param>
        /// <param name="code">対象コード</param>
        /// <returns>処理後のコード</returns>
        private string FillZeroCode(EntityType entityType, string code)
        {
            // Empty codes pass through unchanged.
            if (string.IsNullOrEmpty(code))
            {
                return code;
            }

            int temp = -1;
            // Only codes that parse as int are padded, so A12 stays as is. A numeric code too
            // large for int also stays unpadded.
            if (!int.TryParse(code, out temp))
            {
                // 文字コードが入っていた場合は変更しない
                return code;
            }

            string result = string.Empty;
            switch (entityType)
            {
                case EntityType.Kmk:
                    if (this.m_Comp.KmkCodeFillZero)
                    {
                        // PadLeft adds zeros up to the configured length and leaves longer codes
                        // alone; e.g. 12 with length 4 gives 0012.
                        result = code.PadLeft((int)this.m_Comp.KmkCodeLength, '0');
                    }

                    break;
                case EntityType.Hojo:
                    if (this.m_Comp.HojoCodeFillZero)
                    {
                        result = code.PadLeft((int)this.m_Comp.HojoCodeLength, '0');
                    }

                    break;
                case EntityType.Cyu:
                    if (this.m_Comp.CyuCodeFillZero)
                    {
                        result = code.PadLeft((int)this.m_Comp.CyuCodeLength, '0');
                    }

                    break;
                case EntityType.Sho:
                    if (this.m_Comp.ShoCodeFillZero)
                    {
                        result = code.PadLeft((int)this.m_Comp.ShoCodeLength, '0');
                    }

                    break;
                case EntityType.Bu:
                    // Business codes are always padded; no company flag applies to them.
                    result = code.PadLeft((int)this.m_Comp.BuCodeLength, '0');
                    break;
            }

            // A zero-fill flag that is off, or a type with no case here, leaves result empty, so
            // the original code is returned.
            if (string.IsNullOrEmpty(result))
            {
                return code;
            }

            return result;
        }

        /// <summary>
        /// 勘定科目の所属項目から、指定されたコードから補助・中科目の0埋めを行います。
        /// </summary>
        /// <param name="code">対象コード</param>
        /// <param name="kmkCode">勘定科目コード</param>
        /// <returns>処理後のコード</returns>
        private string FillZeroCodeHojoCyu(string code, string kmkCode)
        {
            if (string.IsNullOrEmpty(code))
            {
                return code;
            }

            int temp = -1;
            if (!int.TryParse(code, out temp))
            {
                // 文字コードが入っていた場合は変更しない
                return code;
            }

            // The main account must be in m_BEKmkDictionary, because the indexer throws otherwise.
            // Callers pass main-account codes that CheckExist has already accepted.
            BEKmk kmk = this.m_BEKmkDictionary[kmkCode];
            // The account's combine type decides which length applies to the shared hojo/cyu
            // column.
            if (kmk.CombineType == KmkCombineMode.Hojo)
            {
                return this.FillZeroCode(PayDataReceive.EntityType.Hojo, code);
            }
            else if (kmk.CombineType == KmkCombineMode.Cyu)
            {
                return this.FillZeroCode(PayDataReceive.EntityType.Cyu, code);
            }

            // An account that combines with neither kind yields an empty code, so the hojo/cyu
            // value is dropped.
            return string.Empty;
        }

        /// <summary>
        /// 指定したエンティティのコードがマスタに存在するか検証します。
        /// </summary>
        /// <param name="entityType">種類</param>
        /// <param name="code">コード</param>
        /// <param name="parentCode">親コード</param>
        /// <param name="cyuCode">中科目コード</param>
        /// <returns>検証結果</returns>
        private bool CheckExist(EntityType entityType, string code, string parentCode, string cyuCode)
        {
            // An empty code counts as present, so every optional column passes validation when
            // blank.
            if (string.IsNullOrEmpty(code))
            {
                return true;
            }

            bool isExist = false;

            switch (entityType)
            {
                case EntityType.Bu:
                    // 事業は親として会計区分をパラメータに取る
                    if (!string.IsNullOrEmpty(parentCode))
                    {
                        // Business codes may repeat across divisions, so all matches are collected
                        // and one must belong to the given division.
                        List<BEBu> buList = this.m_BEBuList.FindAll(bu => StringTool.Equals(bu.Code, code, this.m_CollationType));
                        if (buList != null)
                        {
                            isExist = buList.Any(bu => bu.MgrId == this.m_BEMgrDictionary[parentCode].Id);
                        }
                    }

                    break;
                case EntityType.Kmk:
                    if (this.m_BEKmkDictionary.ContainsKey(code))
                    {
                        // An account counts only if it is in use and also carries the 仕訳使用可
                        // expansion flag.
                        isExist = this.m_BEKmkDictionary[code].UseMode;
                        if (isExist)
                        {
                            // 使用ありの中でも仕訳取込相手科目でないデータは読み込まない
                            isExist = this.m_BEKmkDictionary[code].IsExpansionType(KmkExpansionFlags.仕訳使用可);
                        }
                    }

                    break;
                case EntityType.Hojo:
                    if (!string.IsNullOrEmpty(parentCode))
                    {
                        // The code is padded by the parent's combine type before matching; e.g. 5
                        // under a hojo-type account with zero fill and length 3 matches 005.
                        code = this.FillZeroCodeHojoCyu(code, parentCode);
                        // Hojo and cyu entries are both accepted because they share one file
                        // column.
                        List<BEHojoSimple> hojoList = this.m_BEHojoList.FindAll(hojo =>
                            StringTool.Equals(hojo.Code, code, this.m_CollationType) && (hojo.HojoType == HojoType.Hojo || hojo.HojoType == HojoType.Cyu));

                        if (hojoList != null)
                        {
                            isExist = hojoList.Any(hojo => hojo.KmkId == this.m_BEKmkDictionary[parentCode].Id);
                        }
                    }

                    break;
                case EntityType.Sho:
                    if (!string.IsNullOrEmpty(parentCode) && !string.IsNullOrEmpty(cyuCode))
                    {
                        List<BEHojoSimple> hojoList = this.m_BEHojoList.FindAll(hojo =>
                            StringTool.Equals(hojo.Code, code, this.m_CollationType) && hojo.HojoType == HojoType.Sho);
                        // The small account must sit under the same main account and under the cyu
                        // whose padded code resolves through GetId.
                        string fillZeroCyuCode = this.FillZeroCodeHojoCyu(cyuCode, parentCode);

                        if (hojoList != null)
                        {
                            isExist = hojoList.Any(hojo =>
                                hojo.KmkId == this.m_BEKmkDictionary[parentCode].Id &&
                                hojo.CyuId == this.GetId(EntityType.Hojo, fillZeroCyuCode, parentCode, string.Empty));
                        }
                    }

                    break;
                case EntityType.TaxClass:
                    // Tax classes and divisions need only a matching key, with no parent.
                    isExist = this.m_BETaxClassDictionary.ContainsKey(code);
                    break;
                case EntityType.Mgr:
                    isExist = this.m_BEMgrDictionary.ContainsKey(code);
                    break;
            }

            return isExist;
        }

        /// <summary>
        /// 採用する事業コードを返却します。
        /// </summary>
        /// <param name="buCode">給与データの事業コード</param>
        /// <param name="kmkCode">主科目コード</param>
        /// <param name="mgrCode">会計区分コード</param>
        /// <returns>事業コード</returns>
        private string GetBuCode(string buCode, string kmkCode, string mgrCode)
        {
            bool isBlankBuCode = false;

            // Under the Jiman alias the file's business code is always replaced by the division's
            // default.
            if (this.IsAppAliasJiman)
            {
                isBlankBuCode = true;
            }
            else if (string.IsNullOrEmpty(kmkCode))
            {
                // A row side with no main account gets no business code at all.
                isBlankBuCode = false;
                buCode = string.Empty;
            }
            else
            {
                // Management modes other than the two below keep the file's code.
                switch (this.m_Comp.BuManageMode)
                {
                    case BuManageMode.AllKmk:
                        // AllKmk: every account uses the division's default business code.
                        isBlankBuCode = true;
                        break;
                    case BuManageMode.PLKmk:
                        // BSのみ使用 → 判定により採用するコードが変わる
                        isBlankBuCode = this.m_BEKmkDictionary[kmkCode].IsBS(this.m_Comp.ProductType);
                        break;
                }
            }

            // The default is the first non-deletable business entry of the row's division. First
            // throws when the division has none.
            string emptyCode = this.m_BEBuList.First(bu => bu.MgrId == this.m_BEMgrDictionary[mgrCode].Id && !bu.Deletable).Code;

            return isBlankBuCode ? emptyCode : buCode;
        }

        /// <summary>
        /// 指定したエンティティのIDを取得します。
        /// </summary>
        /// <param name="entityType">種類</param>
        /// <param name="code">コード</param>
        /// <param name="parentCode">親コード</param>
        /// <param name="cyuCode">中科目コード</param>
        /// <returns>エンティティのID</returns>
        private int GetId(EntityType entityType, string code, string parentCode, string cyuCode)
        {
            int id = -1;

            // 引数が空コードだった場合はIDを-1でダミーセット
            if (string.IsNullOrEmpty(code))
            {
                // An empty code gives -1. CreateSlipData calls this only for non-empty codes.
                return id;
            }

            switch (entityType)
            {
                case EntityType.Bu:
                    if (!string.IsNullOrEmpty(parentCode))
                    {
                        // This is the same division-scoped match as CheckExist. Find's result is
                        // dereferenced, so the code must already have passed CheckExist.
                        id = this.m_BEBuList.FindAll(bu => StringTool.Equals(bu.Code, code, this.m_CollationType)).
                            Find(bu => bu.MgrId == this.m_BEMgrDictionary[parentCode].Id).Id;
                    }

                    break;
                case EntityType.Kmk:
                    id = this.m_BEKmkDictionary[code].Id;
                    break;
                case EntityType.Hojo:
                    if (!string.IsNullOrEmpty(parentCode))
                    {
                        // Hojo and cyu entries share the lookup and are matched under the parent
                        // main account.
                        id = this.m_BEHojoList.FindAll(hojo => StringTool.Equals(hojo.Code, code, this.m_CollationType) && (hojo.HojoType == HojoType.Hojo || hojo.HojoType == HojoType.Cyu)).
                            Find(hojo => hojo.KmkId == this.m_BEKmkDictionary[parentCode].Id).Id;
                    }

                    break;
                case EntityType.Sho:
                    if (!string.IsNullOrEmpty(parentCode) && !string.IsNullOrEmpty(cyuCode))
                    {
                        // Resolves the cyu by code under the main account first, then the small
                        // account under both. cyuCode must already be padded, as ValidatePTDFile
                        // stores it.
                        int kmkId = this.m_BEKmkDictionary[parentCode].Id;
                        List<BEHojoSimple> hojoList = this.m_BEHojoList.FindAll(hojo => StringTool.Equals(hojo.Code, cyuCode, this.m_CollationType) && hojo.HojoType == HojoType.Cyu);
                        int cyuId = hojoList.Find(hojo => hojo.KmkId == kmkId).Id;

                        id = this.m_BEHojoList.FindAll(hojo => StringTool.Equals(hojo.Code, code, this.m_CollationType) && hojo.HojoType == HojoType.Sho).
                            Find(hojo => hojo.KmkId == kmkId && hojo.CyuId == cyuId).Id;
                    }

                    break;
                case EntityType.TaxClass:
                    id = this.m_BETaxClassDictionary[code].Id;
                    break;
            }

            return id;
        }

        /// <summary>
        /// 検証結果にエラーメッセージを設定します。
        /// </summary>
        /// <param name="lineNum">行番号</param>
        /// <param name="errorDetail">エラーの詳細</param>
        private void SetValidateErrorMessage(int lineNum, string errorDetail)
        {
            // 初期化
            if (this.m_ValidateErrorMessage == null)
            {
                // The first message opens with the current base file name in brackets. Later calls
                // only append lines.
                string lineHeadMessage = "　[{0}]\n";
                this.m_ValidateErrorMessage = new StringBuilder(string.Format(lineHeadMessage, this.m_ReceiveFileName));
            }

            // Single-digit line numbers get an extra tab so their details line up with those of
            // longer numbers.
            string lineFormat = lineNum < 10 ? "　　{0}\t\t{1}" : "　　{0}\t{1}";
            // The line number is left-padded with spaces to width 5 before formatting.
            string lineText = StringTool.PadLeftSpace(lineNum.ToString(), 5);

            this.m_ValidateErrorMessage.AppendLine(string.Format(lineFormat, lineText, errorDetail));
        }
    }
}
