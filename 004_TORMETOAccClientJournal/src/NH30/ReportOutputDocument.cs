/*
 * Lays out BEInTranAdjustedDataReportPrintBody rows under a single header through output-framework
 * callbacks. OnBeginDocument resets state, then each page, record and item passes through
 * OnBeginPage, OnBeginRecord, OnBeginItem and OnEndRecord, and OnEndPage closes each page.
 * ConvertForPrint builds the body rows beforehand from report data. When IsOneRecordTwoPage is
 * set, odd pages read records from the context and cache them in m_DataSet. Even pages replay the
 * same cached rows with money columns shifted by PrintMoneyColumnMaxCount, so one row's monthly
 * columns span two pages. Page start tracks manager and unit changes for file names, bookmarks and
 * sheet names, and item handling fills captions, amounts, overflow and lock lengths.
 */
using TORMETO.Acc.BusinessEntity;
using DataType = TORMETO.Acc.BusinessEntity.DataType;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;

namespace TORMETO.Acc.Client.Journal.NH30
{
    /// <summary>決算報告書出力クラス</summary>
    internal class ReportOutputDocument : ReportOutputDocumentBase
    {
        #region Field

        /// <summary>見出しリスト配列</summary>
        private readonly List<string> m_CaptionItemNameList = new List<string>
        { "Caption1", "Caption2", "Caption3", "Caption4", "Caption5", "Caption6", "Caption7", "Caption8", "Caption9", "Caption10", "Caption11", "Caption12", "Caption13" };

        /// <summary>金額リスト配列</summary>
        private readonly List<string> m_MoneyItemNameList = new List<string>
        { "Money1", "Money2", "Money3", "Money4", "Money5", "Money6", "Money7", "Money8", "Money9", "Money10", "Money11", "Money12", "Money13" };

        /// <summary>残高金額リスト配列</summary>
        private readonly List<string> m_BalanceMoneyItemNameList = new List<string>
        { "BalanceMoney1", "BalanceMoney2", "BalanceMoney3", "BalanceMoney4", "BalanceMoney5", "BalanceMoney6", "BalanceMoney7", "BalanceMoney8", "BalanceMoney9", "BalanceMoney10", "BalanceMoney11", "BalanceMoney12", "BalanceMoney13" };

        /// <summary>次のレコード取得用リスト</summary>
        private List<object> m_DataSet = new List<object>();

        #endregion

        #region Property

        /// <summary>ページ数(１レコード２ページ対応)</summary>
        private int m_PageCount = 0;

        /// <summary>キャッシュページフラグ（１レコード２ページ対応)</summary>
        private bool m_CashedPageFlg = false;

        /// <summary>現在行</summary>
        private int m_CurrentRow = 0;

        /// <summary>見出し項目名リスト</summary>
        public List<string> CaptionList
        {
            get { return this.m_CaptionList; }
        }
        /// <summary>
        /// Caption texts by column. Its count also decides whether monthly indexes shift and which
        /// columns may be locked.
        /// </summary>
        private List<string> m_CaptionList = new List<string>();

        /// <summary>印刷する欄数</summary>
        public int PrintMoneyColumnMaxCount { get; set; }

        /// <summary>月次項目名リスト</summary>
        internal List<string> MoneyItemNameList
        {
            get { return this.m_MoneyItemNameList; }
        }

        /// <summary>１レコードを２ページの場合</summary>
        public bool IsOneRecordTwoPage { get; set; }

        #endregion

        #region 初期処理

        /// <summary>コンストラクタ</summary>
        public ReportOutputDocument(DatabaseCollationType collationType, BEComp beComp)
        {
            this.CollationType = collationType;
            this.Comp = beComp;
        }

        #endregion

        #region OnBeginDocument

        /// <summary>ドキュメント開始時処理</summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginDocument(DocumentContext context)
        {
            // Reset per document so every run starts on an odd, collecting page with an empty
            // cache.
            this.m_PageCount = 0;
            this.m_CashedPageFlg = false;

            this.m_DataSet.Clear();

            CurrentOutputPage = 0;
        }

        #endregion

        #region OnBeginPage

        /// <summary>ページ開始時処理</summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // Counts every page, including pages that return early below.
            ++CurrentOutputPage;

            var headerList = context.Header as List<BEInTranAdjustedDataReportPrintHeader>;
            var record = context.Record as BEInTranAdjustedDataReportPrintBody;
            // Without a header list and body record, the rest of page setup is skipped, including
            // the confirmation check.
            if (headerList == null || headerList.Count == 0 || record == null)
            {
                return;
            }

            if (this.IsOneRecordTwoPage)
            {
                // Page parity selects the pass. Page 1 clears the cache and collects, page 2
                // replays it, and page 3 collects afresh.
                this.m_PageCount++;

                if (this.m_PageCount % 2 != 0)
                {
                    this.m_CashedPageFlg = false;
                    this.m_DataSet.Clear();
                }
                else
                {
                    this.m_CashedPageFlg = true;
                }
                // Restarts the row index each page. On replay pages it is the index into
                // m_DataSet.
                this.m_CurrentRow = 0;

                if (this.m_CashedPageFlg)
                {
                    // On replay pages the header is compared with the first cached row, not the
                    // context's current record.
                    record = this.m_DataSet[this.m_CurrentRow] as BEInTranAdjustedDataReportPrintBody;
                    if (record == null)
                    {
                        return;
                    }
                }
            }

            var header = headerList[0];

            // Codes are compared using the configured collation type before the header is
            // overwritten. The header then holds the last seen values for the next page's
            // comparison.
            bool isMgrChanged = !StringTool.Equals(header.MgrCode, record.MgrCode, this.CollationType);
            bool isBuChanged = !StringTool.Equals(header.BuCode, record.BuCode, this.CollationType);
            header.MgrCode = record.MgrCode;
            header.MgrName = record.MgrName;
            header.BuCode = record.BuCode;
            header.BuName = record.BuName;
            // With no unit code, grouping is by manager only and only a manager change sets the
            // bookmark and calls ResetPage. Otherwise a change in either code does.
            if (string.IsNullOrEmpty(record.BuCode))
            {
                this.FileName = ClTool.ReplaceFileName(string.Format("{0}({1}-{2})", this.JobName, header.MgrCode, header.MgrName));
                if (isMgrChanged)
                {
                    context.BookMark1 = string.Format("({0}){1}", record.MgrCode, record.MgrName);
                    ResetPage(context);
                }
            }
            else
            {
                this.FileName = ClTool.ReplaceFileName(string.Format("{0}({1}-{2})({3}-{4})", this.JobName, header.MgrCode, header.MgrName, header.BuCode, header.BuName));
                if (isMgrChanged || isBuChanged)
                {
                    context.BookMark1 = string.Format("({0}-{1}){2}", record.MgrCode, record.BuCode, record.BuName);
                    ResetPage(context);
                }
            }

            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = this.GetPrintSheetText(context);
            }

            context.OutputPage = (this.CurrentOutputPage).ToString();

            // When the confirmation helper returns false, the whole output is cancelled.
            if (!ShowComfirmMeaage(context.OutputType))
            {
                context.Cancel = true;
                return;
            }
        }

        /// <summary>シート名を取得します。</summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override string GetPrintSheetText(DocumentContext context)
        {
            var headerList = context.Header as List<BEInTranAdjustedDataReportPrintHeader>;
            if (headerList == null)
            {
                return string.Empty;
            }

            string text;
            if (string.IsNullOrEmpty(headerList[0].BuCode))
            {
                text = string.Format("{0} {1}", headerList[0].MgrCode, headerList[0].MgrName);
            }
            else
            {
                text = string.Format("{0}-{1} {2}", headerList[0].MgrCode, headerList[0].BuCode, headerList[0].BuName);
            }

            text = ClTool.ReplaceSheetName(text);
            // Sheet text is cut to at most 30 characters, so a 45-character name keeps its first
            // 30.
            var length = text.Length < 30 ? text.Length : 30;

            return text.Substring(0, length);
        }

        #endregion

        #region OnBeginRecord
        /// <summary>データ件数分実行される処理</summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginRecord(DocumentContext context)
        {
            // On the collecting pass each record is cached and MoveNext advances the source. On
            // replay, MoveNext is false while cached rows remain, so the source holds position
            // while rows come from m_DataSet. Once the cache is used up, the source advances
            // again.
            if (this.IsOneRecordTwoPage)
            {
                if (!this.m_CashedPageFlg)
                {
                    this.m_DataSet.Add(context.Record);
                    context.MoveNext = true;
                }
                else
                {
                    if (this.m_CurrentRow < this.m_DataSet.Count)
                    {
                        context.MoveNext = false;
                    }
                    else
                    {
                        context.MoveNext = true;
                    }
                }
            }

            var record = context.Record as BEInTranAdjustedDataReportPrintBody;
            if (this.IsOneRecordTwoPage && this.m_CashedPageFlg)
            {
                record = this.m_DataSet[this.m_CurrentRow] as BEInTranAdjustedDataReportPrintBody;
            }
            if (record == null)
            {
                return;
            }

            // Caption rows keep their row type.
            if (context.RowType == "Caption")
            {
                return;
            }

            // Total and Difference map directly to row types. Balance, Payment, HojoLine and
            // ShoLine map by indent depth, and any other data type leaves RowType unchanged.
            switch (record.DataType)
            {
                case DataType.Total:
                    context.RowType = "Total";
                    break;
                case DataType.Difference:
                    context.RowType = "Difference";
                    break;
                case DataType.Balance:
                case DataType.Payment:
                case DataType.HojoLine:
                case DataType.ShoLine:
                    switch (record.IndentCount)
                    {
                        case IndentCount.None:
                            context.RowType = "Default";
                            break;
                        case IndentCount.Indent1:
                            context.RowType = "Indent1";
                            break;
                        case IndentCount.Indent2:
                            context.RowType = "Indent2";
                            break;
                        case IndentCount.Indent3:
                            context.RowType = "Indent3";
                            break;
                        case IndentCount.Indent4:
                            context.RowType = "Indent4";
                            break;
                        default:
                            context.RowType = "Default";
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>固定長を取得します。</summary>
        /// <param name="context">項目コンテキスト</param>
        /// <param name="body">明細ボディ</param>
        protected virtual short GetLockLength(ItemContext context, BEInTranAdjustedDataReportPrintBody body)
        {
            // Unindented rows use the code/name widths for KmkCode and KmkName. All indented rows
            // use the body-aware variant for Code, Name and HojoName.
            short lockLength = 0;

            switch (body.IndentCount)
            {
                case IndentCount.None:
                    lockLength = this.GetCodeNameLockLength(context);
                    break;
                case IndentCount.Indent1:
                case IndentCount.Indent2:
                case IndentCount.Indent3:
                case IndentCount.Indent4:
                default:
                    lockLength = this.GetCodeNameLockLength(context, body);
                    break;
            }

            // Money and balance columns get a fixed 12 when no code/name width applies. For
            // example, "Money3" matches no name case and gets 12.
            if (lockLength == 0)
            {
                if (this.m_MoneyItemNameList.Contains(context.Name) || this.m_BalanceMoneyItemNameList.Contains(context.Name))
                {
                    lockLength = 12;
                }
            }

            return lockLength;
        }

        /// <summary>固定長を取得します。</summary>
        /// <param name="context">項目コンテキスト</param>
        private short GetCodeNameLockLength(ItemContext context)
        {
            short lockLength = 0;

            switch (context.Name)
            {
                case "ItemName":
                    lockLength = 14;
                    break;
                case "KmkCode":
                    // The company's account code length plus 2, so a length of 6 gives 8.
                    lockLength = this.Comp.KmkCodeLength;
                    lockLength += 2;
                    break;
                case "KmkName":
                    lockLength = 14;
                    break;
                default:
                    break;
            }

            return lockLength;
        }

        /// <summary>固定長を取得します。</summary>
        /// <param name="context">項目コンテキスト</param>
        /// <param name="body">明細ボディ</param>
        private short GetCodeNameLockLength(ItemContext context, BEInTranAdjustedDataReportPrintBody body)
        {
            short lockLength = 0;

            switch (context.Name)
            {
                case "ItemName":
                    lockLength = 14;
                    break;
                case "Code":
                    if (body.DataType == DataType.HojoLine)
                    {
                        // HojoLine rows with HojoType.Cyu use CyuCodeLength and other HojoLine
                        // rows use HojoCodeLength. ShoLine rows use ShoCodeLength and all
                        // remaining rows use KmkCodeLength. Each gets 2 added.
                        lockLength = (body.HojoType == HojoType.Cyu) ? this.Comp.CyuCodeLength : this.Comp.HojoCodeLength;
                    }
                    else
                    {
                        lockLength = (body.DataType == DataType.ShoLine) ? this.Comp.ShoCodeLength : this.Comp.KmkCodeLength;
                    }
                    lockLength += 2;
                    break;
                case "Name":
                    // HojoLine rows with HojoType.Hojo get 0 here because ConvertForPrint puts
                    // their name in HojoName. Every other row gets 14.
                    if (body.DataType == DataType.HojoLine && body.HojoType == HojoType.Hojo)
                    {
                        // 補助がない行、補助行の「科目名」を埋めない。
                        break;
                    }
                    if (body.DataType == DataType.HojoLine || body.DataType == DataType.ShoLine)
                    {
                        // ここまででレイアウト上消えるのは、補助行の「科目名」のみ
                        lockLength = 14;
                        break;
                    }
                    // ここで残るのは、科目行の「補助科目」と補助行の「補助科目」
                    lockLength = 14;
                    break;
                // Only HojoLine rows with HojoType.Hojo lock HojoName at 14. Other rows get 0, and
                // since HojoName is not a money name, GetLockLength keeps 0.
                case "HojoName":
                    if (body.DataType == DataType.HojoLine && body.HojoType == HojoType.Hojo)
                    {
                        // ここでレイアウト上消えるのは、補助行を除いた科目行の「補助科目名」のみ
                        lockLength = 14;
                    }
                    break;
                default:
                    break;
            }

            return lockLength;
        }

        #endregion

        #region OnBeginItem

        /// <summary>項目出力開始時処理</summary>
        /// <param name="context">項目コンテキスト</param>
        protected override void OnBeginItem(DocumentContext context)
        {
            // Fixed items keep their layout values.
            if (context.Item.OutputClass == OutputClass.Fix)
            {
                return;
            }

            var headerList = context.Header as List<BEInTranAdjustedDataReportPrintHeader>;
            var record = context.Record as BEInTranAdjustedDataReportPrintBody;
            BEInTranAdjustedDataReportPrintHeader header = null;
            // Only non-PDF output requires a header. In PDF the header is taken when present, and the
            // DateTerm branch leaves the item unset without it.
            if (context.OutputType != OutputType.Pdf)
            {
                if (headerList == null || headerList.Count == 0 || record == null)
                {
                    return;
                }

                header = headerList[0];

                if (header == null)
                {
                    return;
                }
            }
            else
            {
                if (record == null)
                {
                    return;
                }

                if (headerList != null && headerList.Count > 0)
                {
                    header = headerList[0];
                }
            }

            if (context.Item.Name == "DateTerm")
            {
                if (header == null)
                {
                    return;
                }
                // The term text is built from the header's start and end dates using the item's
                // format and calendar mode, and the item's format is emptied afterwards.
                context.Item.Value = Converter.ToDateTermString(
                    context.Item.Format,
                    context.KoyomiMode,
                    header.StartDate,
                    header.EndDate);
                context.Item.Format = string.Empty;
                return;
            }

            BEInTranAdjustedDataReportPrintBody target = null;
            int columnOffset = 0;
            // Normal mode and collecting pages read the current record. Replay pages read the
            // cached row at m_CurrentRow, fill the code and name items from it directly, and shift
            // every column by PrintMoneyColumnMaxCount.
            if (!this.IsOneRecordTwoPage || (this.IsOneRecordTwoPage && !this.m_CashedPageFlg))
            {
                target = record;
            }
            else
            {
                target = this.m_DataSet[this.m_CurrentRow] as BEInTranAdjustedDataReportPrintBody;
                columnOffset = this.PrintMoneyColumnMaxCount;
                switch (context.Item.Name)
                {
                    case "KmkCode":
                        context.Item.Value = target.KmkCode;
                        break;
                    case "KmkName":
                        context.Item.Value = target.KmkName;
                        break;
                    case "HojoCode":
                        context.Item.Value = target.HojoCode;
                        break;
                    case "HojoName":
                        context.Item.Value = target.HojoName;
                        break;
                    case "Code":
                        context.Item.Value = target.Code;
                        break;
                    case "Name":
                        context.Item.Value = target.Name;
                        break;
                    case "ItemName":
                        context.Item.Value = target.ItemName;
                        break;
                }
            }

            if (target == null)
            {
                return;
            }

            int index = -1;
            // タイトル行の処理
            index = this.m_CaptionItemNameList.IndexOf(context.Item.Name);
            // A caption item maps to CaptionList at index plus offset. With an offset of 6,
            // "Caption2" shows CaptionList[7]. Past the end of the list, index stays non-negative,
            // so the money lookups are skipped.
            if (index >= 0 && index + columnOffset < this.CaptionList.Count)
            {
                context.Item.Value = this.CaptionList[index + columnOffset];
                return;
            }

            int startMonth = 0;
            // If caption and monthly counts differ and the first monthly item has a non-zero
            // Month, amounts shift one column right. Money1 then resolves to index -1 and stays
            // empty, and Money2 shows MonthlyItem[0].
            if (this.CaptionList.Count != target.MonthlyItem.Count && target.MonthlyItem[0].Month != 0)
            {
                startMonth = 1;
            }

            // 金額の場合の処理
            if (index < 0)
            {
                // Only reached for items that are not captions. The same shifted index is
                // range-checked on both ends before use.
                index = this.m_MoneyItemNameList.IndexOf(context.Item.Name);
                if (index >= 0 && index + columnOffset - startMonth >= 0 && index + columnOffset - startMonth < target.MonthlyItem.Count)
                {
                    var money = target.MonthlyItem[index + columnOffset - startMonth].Money;
                    context.Item.Value = money;
                }
            }

            // 残高金額の場合の処理
            if (index < 0)
            {
                index = this.m_BalanceMoneyItemNameList.IndexOf(context.Item.Name);
                if (index >= 0 && index + columnOffset - startMonth >= 0 && index + columnOffset - startMonth < target.MonthlyItem.Count)
                {
                    var monthlyItem = target.MonthlyItem[index + columnOffset - startMonth];
                    context.Item.Value = monthlyItem.Money;
                }
            }

            // Any matched caption, money or balance item gets an overflow length from its value.
            if (index >= 0)
            {
                context.Item.OverflowLength = this.GetOverflowLength(context.Item);
            }

            // レイアウト上ロックできない領域はロックしない。
            if (index >= 0 && index + columnOffset >= this.CaptionList.Count)
            {
                // ここでレイアウト上消えるのは、見出し以降で金額などが出力される出力エリアの欄外
                return;
            }

            // Lock comes from ConvertForPrint and is true when any of the account, unit or manager
            // lock types is NoNofity.
            if (target.Lock)
            {
                if (target.DataType != DataType.Total)
                {
                    // （ロックされていても）合計行は、コード以外共通
                    context.Item.LockLength = GetLockLength(context.Item, target);
                }
                else
                {
                    if (context.Item.Name != "KmkCode")
                    {
                        // コード以外共通
                        context.Item.LockLength = GetLockLength(context.Item, target);
                    }
                }
            }
        }

        /// <summary>桁オーバー有無を取得します。</summary>
        /// <param name="item">項目コンテキスト</param>
        private short GetOverflowLength(ItemContext item)
        {
            short overflowLength = 0;

            decimal result = 0M;

            // A null value never overflows. Otherwise Value must hold a boxed decimal for the cast
            // below.
            if (item.Value == null)
            {
                return overflowLength;
            }

            result = (decimal)item.Value;

            // Values below -99,999,999,999 or above 999,999,999,999 get 12, so 1,000,000,000,000
            // gives 12 and 500 gives 0.
            if (result < -99999999999 || 999999999999 < result)
            {
                overflowLength = 12;
            }

            return overflowLength;
        }
        #endregion

        #region OnEndPage

        /// <summary>ページ終了時処理</summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnEndPage(DocumentContext context)
        {
            if (this.IsOneRecordTwoPage)
            {
                // If the data ends on a collecting page, one more page is forced so the cached
                // rows are replayed. For example, data ending on page 3 still prints page 4. After
                // a replay page, the end stands.
                if (!context.HasMorePages)
                {
                    if (!this.m_CashedPageFlg)
                    {
                        context.HasMorePages = true;
                    }
                }
            }
        }
        #endregion

        #region OnEndRecord

        /// <summary>データ終了時に実行される処理</summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnEndRecord(DocumentContext context)
        {
            base.OnEndRecord(context);

            var record = context.Record as BEInTranAdjustedDataReportPrintBody;
            if (this.IsOneRecordTwoPage && this.m_CashedPageFlg && this.m_CurrentRow < this.m_DataSet.Count)
            {
                // On replay pages, Difference checks use the cached row, not the held source
                // record.
                record = this.m_DataSet[this.m_CurrentRow] as BEInTranAdjustedDataReportPrintBody;
            }
            if (record == null)
            {
                return;
            }

            // While collecting, each record is cached before its row index increments, so
            // m_CurrentRow equals Count-1 for every record. On replay, only the last cached row
            // passes. A Difference row then forces a new page.
            if (!this.IsOneRecordTwoPage || (this.m_CurrentRow == this.m_DataSet.Count - 1))
            {
                if (record.DataType == DataType.Difference)
                {
                    context.NextPage = true;
                }
            }

            if (this.IsOneRecordTwoPage)
            {
                // While collecting, this counts the rows cached so far. On replay, it moves to the
                // next cached row.
                this.m_CurrentRow++;
            }
        }

        #endregion

        #region 帳票印刷用データ変換処理

        /// <summary>帳票印刷用データ変換処理</summary>
        internal List<BEInTranAdjustedDataReportPrintBody> ConvertForPrint(List<BEInTranAdjustedDataReport> reportList, BEMgr beMgr, BEBu beBu, OutputConditionEx outputCondition)
        {
            var resultReportList = new List<BEInTranAdjustedDataReportPrintBody>();

            // Sets the company-name flag on the caller's output condition as a side effect. beMgr
            // and beBu are dereferenced for every row.
            outputCondition.OtherOutputCondition.IsCompanyName = true;
            // Produces one body per report entry, in the same order.
            reportList.ForEach(report =>
            {
                var body = new BEInTranAdjustedDataReportPrintBody()
                {
                    Lock = report.KmkLockType == MasterLockType.NoNofity || report.BuLockType == MasterLockType.NoNofity || report.MgrLockType == MasterLockType.NoNofity,
                    MgrCode = beMgr.Code,
                    MgrName = beMgr.Name,
                    BuCode = beBu.Code,
                    BuName = beBu.Name,
                    DataType = report.DataType,
                    IndentCount = report.IndentCount,
                    ItemName = report.ItemName,
                };

                body.MonthlyItem.AddRange(report.MonthlyItem);

                if (report.DataType == DataType.Difference)
                {
                    // Difference rows get a fixed label in place of the report's item name.
                    body.ItemName = "差額 (借方-貸方)";
                }

                // Only rows with an account get codes. Unindented rows fill KmkCode and KmkName,
                // while indented rows fill Code and Name. HojoLine rows with HojoType.Hojo fill
                // HojoName instead of Name, which matches the lock-width rules above.
                if (report.Kmk != null)
                {
                    if (report.IndentCount == IndentCount.None)
                    {
                        body.KmkCode = report.Kmk.Code;
                        body.KmkName = report.Kmk.Name;
                    }
                    else if (report.DataType == DataType.HojoLine)
                    {
                        body.HojoType = report.Hojo.HojoType;
                        body.Code = report.Hojo.Code;

                        // 合計行から補助行以降は、コードと枝科目名を入れる
                        if (report.Hojo.HojoType == HojoType.Hojo)
                        {
                            body.HojoName = report.Hojo.Name;
                        }
                        else
                        {
                            body.Name = report.Hojo.Name;
                        }
                    }
                    else if (report.DataType == DataType.ShoLine)
                    {
                        body.HojoType = report.Sho.HojoType;
                        body.Code = report.Sho.Code;
                        // 合計行から枝科目行で、コードと枝科目名を入れる
                        body.Name = report.Sho.Name;
                    }
                    else
                    {
                        body.Code = report.Kmk.Code;
                        body.Name = report.Kmk.Name;
                    }
                    body.KmkAttributeLinkNumber = report.Kmk.KmkAttributeLinkNumber;
                }

                resultReportList.Add(body);
            });

            return resultReportList;
        }

        #endregion
    }
}
