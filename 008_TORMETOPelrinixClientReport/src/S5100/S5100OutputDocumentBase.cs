/*
 * Lays out a paginated payment statement for a list of payees, fed one S5100OutputEntity record at
 * a time, with all conditions read from the first BES5100Condition in the header list.
 * OnBeginDocument and OnBeginPage reset and derive per-page state: the row limit for the layout,
 * main and sub page numbers, the m_IsKagami flag that decides whether the summary block is filled,
 * and the PDF bookmark. SetRowType picks the template row for each record. The item hooks then
 * fill header, detail and Excel cells, mostly from the ShiharaisakiList entry the record points
 * to. NeedToNextPage decides where pages break and advances the page numbers. When the output goes
 * to a file, is not a preview and is not provisional (KariSansho), it also sends buffered payee
 * print-info updates in blocks through CPS5100Factory and writes an operation log. The buffer
 * m_UpdateShiharaisakiList is shared between the page-start hook and the update helpers, so the
 * order of these calls affects which payees go into each batch.
 */
using System;
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S5100
{
    // 支払明細書出力ドキュメントの基本クラス
    class S5100OutputDocumentBase : PelrinixReportOutputDocumentBase<BES5100Condition>
    {
        // 行タイプ
        protected static class S5100RowType
        {
            // 鏡
            public const string RowKagami = "RowKagami";

            // 残高のみ
            public const string RowKagamiBlank = "RowKagamiBlank";

            // 入力先
            public const string RowNyukasaki = "RowNyukasaki";

            // 仕入先
            public const string RowShireDefault = "RowShireDefault";

            // 支払先
            public const string RowShiharaiDefault = "RowShiharaiDefault";

            // 税抜
            public const string RowZei = "RowZei";

            // 伝票計
            public const string RowDenpyoTotal = "RowDenpyoTotal";

            // 仕入摘要
            public const string RowShireTekiyo = "RowShireTekiyo";

            // 支払摘要
            public const string RowShiharaiTekiyo = "RowShiharaiTekiyo";

            // 入力先計
            public const string RowNyukasakiTotal = "RowNyukasakiTotal";

            // 期間計
            public const string RowKikanTotal = "RowKikanTotal";

            // 期間税込計
            public const string RowKikanZeiTotal = "RowKikanZeiTotal";

            // 消費税内訳キャプション
            public const string RowZeiUchiwakeCaption = "RowZeiUchiwakeCaption";

            // 消費税内訳
            public const string RowZeiUchiwake = "RowZeiUchiwake";

            // 線
            public const string RowLine = "RowLine";
        }

        // ページ番号
        public int MainPage { get; set; }
        // ページ番号開始フラグ
        private bool IsInitialMainPage { get; set; }
        // ページブロック明細行数
        private int MaxRowCount { get; set; }
        // 詳細行数
        private int RowCount { get; set; }
        // サブページ番号
        private int m_SubPage;
        // 囲みを表示するか
        private bool m_IsKagami;
        // ページ番号をセットしたかどうか（印刷・プレビュー共用）
        public bool IsSetPageNo { get; set; }
        // マスクの最大金額
        private static readonly decimal m_MaxKingaku = 9999999999m;
        // マスクの最小金額
        private static readonly decimal m_MinKingaku = -999999999m;
        // 出力設定
        public BES5100PrintProp BeS5100PrintProp { get; set; }
        // 明細書様式データ名
        public string MeisaisyoYoshiMei { get; set; }
        // 呼出し元ID
        public string CallerId { get; set; }
        // 出力方法（印刷/PDF）
        public OutputMethodType OutputMethod { get; set; }
        // 仕入先情報のリスト
        public List<BES5100Header> ShiharaisakiList { get; set; }
        // 今回出力以外の仕入先情報のリスト
        public List<BES5100Header> NonOutputShiharaisakiList { get; set; }
        // テスト印刷かどうか
        public bool IsTestPrint { get; set; }
        // 書式設定後のブックマークコード
        private string m_BookMarkCode = "";
        // 印刷情報の更新リスト
        private List<BES5100Header> m_UpdateShiharaisakiList = new List<BES5100Header>();
        // 印刷情報の更新済みリスト
        private List<BES5100Header> m_Updateds = new List<BES5100Header>();
        // 印刷設定情報
        public PrintCondition PrintSettings { get; set; }
        // 今回出力以外の印刷情報更新済みフラグ
        private bool m_IsNonOutputUpdate;

        #region コンストラクタ
        // コンストラクタ
        public S5100OutputDocumentBase()
        {
        }
        #endregion

        #region OnBeginXxx
        // 印刷開始時に呼び出されます。
        protected override void OnBeginDocument(DocumentContext context)
        {
            // The base class's document-start work runs first, so the fields reset below cannot be
            // overwritten by it afterwards.
            base.OnBeginDocument(context);

            // Setting this flag makes the first OnBeginPage load the starting page number from
            // header[0].PageStartNo. Later pages only advance MainPage through SetPageNo or
            // NeedToNextPage.
            this.IsInitialMainPage = true;
            // OnBeginPage increments m_SubPage before use, so starting at 0 makes the first page
            // sub number 1.
            this.m_SubPage = 0;
            // A fresh buffer drops payees left over from an earlier run. Otherwise they would be
            // sent again in the next block update.
            this.m_UpdateShiharaisakiList = new List<BES5100Header>();
            // Cleared here so that the one-time update of payees outside this output runs again
            // for the new document.
            this.m_IsNonOutputUpdate = false;
        }

        // ページ印刷開始時に呼び出されます。
        protected override void OnBeginPage(DocumentContext context)
        {
            // RowCount counts the detail rows placed on the current page. NeedToNextPage compares
            // it with MaxRowCount to decide whether the page block is full.
            this.RowCount = 0;
            // The sub page number grows by one per page. SetPageNo and the copy/original switch in
            // NeedToNextPage set it back to 0, so the first page of each payee or copy set shows
            // 1.
            this.m_SubPage++;
            // The record can be null here, and the kagami block below only acts when it is not.
            S5100OutputEntity entity = context.Record as S5100OutputEntity;

            // The preceding record is compared with the current one to tell a continuation page
            // from the start of a new payee, receiving point or copy set. It is null on the first
            // page.
            S5100OutputEntity preEntity = context.PeekPreviousRecord() as S5100OutputEntity;

            // Only header[0] is read anywhere in this class, so this list must hold at least one
            // condition.
            List<BES5100Condition> header = context.Header as List<BES5100Condition>;

            if (this.OutputMethod == OutputMethodType.File
                && !context.IsPreview
                && header[0].SeisanKeitai != SeikyuSeisanKeitaiType.KariSansho
                && !this.m_IsNonOutputUpdate)
            {
                // 今回出力以外の仕入先情報の更新
                this.UpdateNonOutputShiharaiInfo(header[0]);
                // Marks the queueing as done. The flag is reset only in OnBeginDocument.
                this.m_IsNonOutputUpdate = true;
            }

            #region ページブロック明細行数取得

            // This range test is true only when MeisaisyoYoshiki is exactly 1. The same pattern
            // appears throughout the class for layouts 1 and 2.
            if (1 <= header[0].MeisaisyoYoshiki
                && 1 >= header[0].MeisaisyoYoshiki)
            {
                // Layout 1 fits 31 detail rows per page block. Any layout value other than 1 or 2
                // leaves MaxRowCount as it was.
                this.MaxRowCount = 31;
            }
            else if (2 <= header[0].MeisaisyoYoshiki
                && 2 >= header[0].MeisaisyoYoshiki)
            {
                // Layout 2 fits 47 detail rows per page block.
                this.MaxRowCount = 47;
            }

            #endregion

            #region ページ番号取得・設定

            // Only the first page of the document takes its number from the condition. After that,
            // MainPage keeps its running value.
            if (this.IsInitialMainPage)
            {
                this.MainPage = header[0].PageStartNo;
                this.IsInitialMainPage = false;
            }

            #endregion

            #region 囲みフラグ制御

            // m_IsKagami decides whether the header summary amounts are filled on this page. When
            // the current record is null, the flag keeps its value from the previous page.
            if (entity != null && preEntity != null)
            {
                // In receiving-point mode, where the output is split by receiving point and page
                // breaks are enabled, summary pages depend on the receiving-point code.
                if (entity.IsNyukasaki
                    && header[0].MeisaiBunrui == MeisaiBunruiType.Nyukasaki
                    && header[0].IsKaiPage)
                {
                    // This condition is true whenever the receiving-point code or the payee code
                    // differs from the previous record. In either case a new section starts on
                    // this page.
                    if ((entity.NyukasakiCode != preEntity.NyukasakiCode
                        && entity.ShiharaisakiCode == preEntity.ShiharaisakiCode) ||
                        entity.ShiharaisakiCode != preEntity.ShiharaisakiCode)
                    {
                        // A new section shows the summary only when the receiving-point code
                        // equals the payee code. For example, payee 100 with receiving point 100
                        // gets the summary, while receiving point 200 under the same payee does
                        // not.
                        if (entity.NyukasakiCode == entity.ShiharaisakiCode)
                        {
                            this.m_IsKagami = true;
                        }
                        else
                        {
                            this.m_IsKagami = false;
                        }
                    }
                    else if (entity.IsHikaeData == preEntity.IsHikaeData)
                    {
                        // The same section continues with the same copy/original status, so this
                        // is a follow-on page without the summary.
                        this.m_IsKagami = false;
                    }
                    else
                    {
                        // Only the copy/original status changed, so the same section starts again
                        // as a copy or an original and shows its summary again.
                        this.m_IsKagami = true;
                    }
                }
                else if (entity.ShiharaisakiCode != preEntity.ShiharaisakiCode)
                {
                    // Outside receiving-point mode, a change of payee starts a new statement,
                    // which opens with the summary.
                    this.m_IsKagami = true;
                }
                else if (entity.IsHikaeData == preEntity.IsHikaeData)
                {
                    // Same payee and same copy/original status: a continuation page, so the
                    // summary amounts are left blank.
                    this.m_IsKagami = false;
                }
                else
                {
                    // Same payee but the copy/original status flipped, so the statement starts
                    // over and its summary is shown again.
                    this.m_IsKagami = true;
                }
            }
            else if (entity != null && preEntity == null)
            {
                // With no previous record this is the document's first page. The same
                // receiving-point rule applies, and otherwise the first page shows the summary.
                if (entity.IsNyukasaki
                    && header[0].MeisaiBunrui == MeisaiBunruiType.Nyukasaki
                    && header[0].IsKaiPage)
                {
                    if (entity.NyukasakiCode == entity.ShiharaisakiCode)
                    {
                        this.m_IsKagami = true;
                    }
                    else
                    {
                        this.m_IsKagami = false;
                    }
                }
                else
                {
                    this.m_IsKagami = true;
                }
            }
            #endregion

            #region ブックマーク設定
            // A PDF bookmark is added only when the record's bookmark code is non-empty and
            // differs from the last one added. Consecutive pages with the same code therefore
            // share a single bookmark.
            if (context.OutputType == OutputType.PDF)   // PDF出力時のみ
            {
                if (!string.IsNullOrEmpty(entity.BookMarkCode)
                    && this.m_BookMarkCode != entity.BookMarkCode)
                {
                    // The bookmark text is built from the code and its two names, formatted
                    // according to the system settings in header[0].SysInfo.
                    string BookMarkValue1 = KomokuEdit.EditCode(
                            KomokuID.BookMarkOutputCode,
                            header[0].SysInfo,
                            entity.BookMarkCode,
                            entity.BookMarkMei1,
                            entity.BookMarkMei2);
                    context.BookMark1 = BookMarkValue1.Trim();
                    // Stores the code just used, so later pages with the same code are skipped by
                    // the check above.
                    this.m_BookMarkCode = entity.BookMarkCode;
                }
            }
            else if(context.OutputType == OutputType.Excel)
            {
                // Excel output gets a fixed sheet name instead of bookmarks.
                context.SheetName = "支払明細書";
            }
            #endregion

            #region ページ番号存在チェック（PDF or Excel）
            // Once a non-preview page sets this flag to true it stays true. A preview leaves it
            // false.
            if (!this.IsSetPageNo)
            {
                if (!context.IsPreview)
                {
                    this.IsSetPageNo = true;
                }
                else
                {
                    this.IsSetPageNo = false;
                }
            }
            #endregion
        }

        #endregion

        #region その他のイベントハンドラ
        // 行タイプを設定する
        protected override void SetRowType(DocumentContext context)
        {
            // SetRowType maps the record's DataKubun to one of the S5100RowType names, which
            // selects the template row used to draw the record. DataKubun values not listed below
            // leave RowType unchanged.
            S5100OutputEntity target = context.Record as S5100OutputEntity;
            List<BES5100Condition> header = context.Header as List<BES5100Condition>;

            // RowKagamiBlank is not assigned by this switch.
            switch (target.DataKubun)
            {
                // 鏡データの場合
                case BES5100.DataKubunType.Kagami:
                    target.RowType = S5100RowType.RowKagami;
                    break;
                case BES5100.DataKubunType.Nyukasaki:
                    target.RowType = S5100RowType.RowNyukasaki;
                    break;
                // Detail rows are split by slip type: purchase slips and payment slips use
                // different default rows. A slip type that is neither leaves RowType unchanged.
                case BES5100.DataKubunType.Tekiyo:
                    // 伝票種別が仕入伝票の場合
                    if (target.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Shire)
                    {
                        target.RowType = S5100RowType.RowShireDefault;
                    }
                    // 伝票種別が支払伝票の場合
                    else if (target.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Shiharai)
                    {
                        target.RowType = S5100RowType.RowShiharaiDefault;
                    }
                    break;
                case BES5100.DataKubunType.ZeiDetail:
                    target.RowType = S5100RowType.RowZei;
                    break;
                // A slip total row has two forms. Excel uses one common total row, while print and
                // PDF use a purchase or payment summary row chosen by slip type.
                case BES5100.DataKubunType.DenpyoGokei:
                    if (context.OutputType == OutputType.Excel)
                    {
                        target.RowType = S5100RowType.RowDenpyoTotal;
                    }
                    else
                    {
                        // 伝票種別が仕入伝票の場合
                        if (target.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Shire)
                        {
                            target.RowType = S5100RowType.RowShireTekiyo;
                        }
                        // 伝票種別が支払伝票の場合
                        else if (target.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Shiharai)
                        {
                            target.RowType = S5100RowType.RowShiharaiTekiyo;
                        }
                    }
                    break;
                case BES5100.DataKubunType.NyukasakiGokei:
                    target.RowType = S5100RowType.RowNyukasakiTotal;
                    break;
                case BES5100.DataKubunType.KikanGokei:
                    target.RowType = S5100RowType.RowKikanTotal;
                    break;
                case BES5100.DataKubunType.KikanZeiGokei:
                    target.RowType = S5100RowType.RowKikanZeiTotal;
                    break;
                case BES5100.DataKubunType.ZeiUchiwakeLine:
                    target.RowType = S5100RowType.RowLine;
                    break;
                case BES5100.DataKubunType.ZeiUchiwakeCaption:
                    target.RowType = S5100RowType.RowZeiUchiwakeCaption;
                    break;
                case BES5100.DataKubunType.ZeiUchiwakeDetail1:
                    target.RowType = S5100RowType.RowZeiUchiwake;
                    break;
            }
        }

        // 項目毎に最初に呼び出されます。
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base class's item handling runs first. This hook then adjusts only detail Param
            // items that print and PDF share: quantity, tax rate, unit price and purchase amount.
            base.OnBeginItemCommon(context);
            List<BES5100Condition> header = context.Header as List<BES5100Condition>;

            // Items without a name are not template fields this code knows about, so they pass
            // through unchanged.
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                #region 印刷とPDF共通
                if (context.Item.OutputClass == OutputClass.Param)
                {
                    if (context.Item.Name == "Suryo")
                    {
                        #region テスト印刷
                        // In test print, maximum-width sample values are shown so the layout can
                        // be checked. Layout 1 also gets an explicit 7-digit format. Layout 2
                        // keeps the template format.
                        if (this.IsTestPrint)
                        {
                            if (header[0].MeisaisyoYoshiki == 1)
                            {
                                context.Item.Format = Format.FORMAT_SURYO_DATI_7;
                                context.Item.Value = Digit.MaxValue7;
                            }
                            else if (header[0].MeisaisyoYoshiki == 2)
                            {
                                context.Item.Value = Digit.MaxValue7;
                            }
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // The quantity arrives as the item's current value and is parsed as a
                            // decimal. decimal.Parse throws if the value's text is not a number.
                            decimal suryo = decimal.Parse(context.Item.Value.ToString());

                            // A quantity is printed for normal master rows. For rows whose master
                            // is NothingValue, it is printed only when it is non-zero. Every other
                            // case cancels the item so the cell stays empty.
                            if (dataRow.MasterKubun == MasterType.Normal ||
                                (dataRow.MasterKubun == MasterType.NothingValue &&
                                suryo != Decimal.Zero))
                            {
                                // Decimal places follow the record's SuryoKeta only when TaniKubun
                                // is Seido. Otherwise Digit.None is passed.
                                this.SetDigitFormat(context,
(dataRow.TaniKubun == PkbnType.Seido) ? dataRow.SuryoKeta : Digit.None);
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }
                        }
                    }
                    else if (context.Item.Name == "ZeiRitsu")
                    {
                        // The reduced-tax mark defaults to the system setting. It is replaced by a
                        // full-width space for other tax kinds, so the column width stays the same
                        // whether or not the mark is printed.
                        string keigenZeiritsuMark = header[0].SysInfo.KeigenZeiritsuMark;

                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = M5100Const.SHOHIZEI_RITSU_MAX_KETA;
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                            // A zero tax rate or a NothingValue master row cancels the tax-rate
                            // cell entirely.
                            if (dataRow.ZeiRitsu == Decimal.Zero
                                || dataRow.MasterKubun == MasterType.NothingValue)
                            {
                                context.Item.Cancel = true;
                            }
                            else if (dataRow.ZeiSyubetsu != TaxKind.KeigenZeiritsu)
                            {
                                keigenZeiritsuMark = "　";
                            }
                        }

                        // Excel is skipped here because OnBeginItemExcel writes the mark into its
                        // own KeigenZeiritsuMark cell. A cancelled item is not reformatted.
                        if (!context.Item.Cancel && context.OutputType != OutputType.Excel)
                        {
                            if (header[0].IsZeiRitsu)
                            {
                                // With the rate shown, the mark is appended to the format text, so
                                // an 8 percent reduced-rate row prints the rate followed by the
                                // mark. A standard-rate row gets the rate followed by a full-width
                                // space.
                                context.Item.Format = "Z.9%";
                                if (header[0].IsKeigenZeiritsuMark)
                                {
                                    context.Item.Format += keigenZeiritsuMark;
                                }
                            }
                            else if (header[0].IsKeigenZeiritsuMark)
                            {
                                // With the rate hidden but the mark enabled, the cell prints the
                                // mark (or the blank) as plain text in place of the rate.
                                context.Item.Format= string.Empty;
                                context.Item.Value = keigenZeiritsuMark;
                            }
                        }
                    }
                    else if (context.Item.Name == "Tanka")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            if (header[0].MeisaisyoYoshiki == 1)
                            {
                                context.Item.Format = Format.FORMAT_TANKA_DATI_7;
                                context.Item.Value = M5100Const.TANKA_MAX_KETA;
                            }
                            else if (header[0].MeisaisyoYoshiki == 2)
                            {
                                context.Item.Value = M5100Const.TANKA_MAX_KETA_HANKAKU;
                            }
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                            // Unit price appears only on normal master rows, with decimal places
                            // from the record's TankaKeta. Other rows have the cell cancelled.
                            if (dataRow.MasterKubun == MasterType.Normal)
                            {
                                this.SetDigitFormat(context, dataRow.TankaKeta);
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }
                        }
                    }
                    else if (context.Item.Name == "ShireKingaku")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            if (header[0].MeisaisyoYoshiki == 1)
                            {
                                context.Item.Format = Format.FORMAT_KINGAKU_DATI_13;
                                // Layout 1 tests the 13-digit amount format with the 10-digit mask
                                // maximum. Layout 2 uses its own half-width maximum constant.
                                context.Item.Value = m_MaxKingaku;
                            }
                            else if (header[0].MeisaisyoYoshiki == 2)
                            {
                                context.Item.Value = M5100Const.KINGAKUMAX_HANKAKU;
                            }
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                            // Rows whose master is NothingValue carry no purchase amount, so the
                            // cell is cancelled.
                            if (dataRow.MasterKubun == MasterType.NothingValue)
                            {
                                context.Item.Cancel = true;
                            }
                        }
                    }
                }

                #endregion   //End of 印刷とPDF共通
            }
        }

        // 帳票に印字する直前に呼び出されます。
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Print and PDF only: header items fill the addressee and summary block, and Param
            // items adjust detail cells. In both cases the template's value is replaced or
            // cleared.
            base.OnBeginItemPrint(context);
            List<BES5100Condition> header = context.Header as List<BES5100Condition>;

            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                #region 印刷のみ
                // 鏡（宛名・残高）はページの見出しの項目です（OutputClass.Data は明細の別名なので見出しで判定します）。
                if (context.Item.OutputClass == OutputClass.Header)
                {
                    // 仕入先コード
                    if (context.Item.Name == "Code")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            // The test print fills the code with 'X' repeated the configured
                            // supplier-code length, showing the widest code the field must hold.
                            context.Item.Value = new string(
                                'X', 
                                header[0].SysInfo.ShireKeta);
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow =
                                context.Record as S5100OutputEntity;

                            context.Item.Value = dataRow.ShiresakiCode;
                        }
                    }
                    // ページ
                    else if (context.Item.Name == "Page")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            // The two test samples match the two page-number styles: with a page
                            // total, and main number with sub number.
                            context.Item.Value = (header[0].IsOutputPageTotal) 
                                ? "99999(9/9)"
                                : "999999-999";
                        }
                        #endregion
                        else
                        {
                            // Main page numbers are right-aligned to six characters, matching the
                            // 999999 ceiling used by SetPageNo.
                            string pageMainCurrent = this.MainPage.ToString();
                            pageMainCurrent = pageMainCurrent.PadLeft(6, ' ');

                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // The page total comes from the ShiharaisakiList entry whose
                            // ShiresakiCode equals this record's payee code. This relies on such
                            // an entry being present in the list.
                            int pageTotal = ShiharaisakiList
                                                .Find(item => item.S5100ShiharaisakiInfo.ShiresakiCode == dataRow.ShiharaisakiCode)
                                                    .PageTotal;

                            // The sub-numbered form is used when page totals are counted per payee
                            // or the payee spans at least two pages. A single-page statement in
                            // another mode shows only the main number.
                            if (header[0].OutputPageTotalType == OutputSequenceType.Shiharaisaki || pageTotal >= 2)
                            {
                                // ページ数合計付の場合
                                if (header[0].IsOutputPageTotal)
                                {
                                    // Example: main 12, sub 2, total 3 formats as "12(2/3)",
                                    // padded left to nine characters as "  12(2/3)".
                                    context.Item.Value = string.Format("{0}({1}/{2})",
                                        this.MainPage,
                                        this.m_SubPage,
                                        pageTotal
                                        ).PadLeft(9, ' ');
                                }
                                else
                                {
                                    // Sub numbers are padded to two characters, and three-digit
                                    // sub numbers are kept as they are. Example: main 12, sub 2
                                    // gives "    12- 2", and sub 100 gives "    12-100".
                                    string subPage = this.m_SubPage.ToString();
                                    if (subPage.Length < 3)
                                    {
                                        subPage = subPage.PadLeft(2, ' ');
                                    }
                                    else
                                    {
                                        subPage = subPage.PadLeft(3, ' ');
                                    }

                                    context.Item.Value = string.Format("{0}-{1}", pageMainCurrent, subPage);
                                }
                            }
                            else
                            {
                                // Single-page case: only the six-character main number, for
                                // example "    12".
                                context.Item.Value = pageMainCurrent;
                            }
                        }
                    }
                    // 精算形態
                    else if (context.Item.Name == "SeisanKeitai")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = "【ＸＸＸ】";
                        }
                        #endregion
                        else
                        {
                            SeikyuSeisanKeitaiType seisanKeitai = header[0].SeisanKeitai;

                            // Only the reissue and provisional states get a label in brackets.
                            // Every other state prints an empty string.
                            if (seisanKeitai == SeikyuSeisanKeitaiType.SatteiShinchoku_Saisyutsu_Sumi)
                            {
                                context.Item.Value = "【再通知】";
                            }
                            else if (seisanKeitai == SeikyuSeisanKeitaiType.KariSansho)
                            {
                                context.Item.Value = "【仮】";
                            }
                            else
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    // 締め日YY
                    else if (context.Item.Name == "ShimebiYY")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            // A four-digit Western year uses a four-digit sample. Any other
                            // calendar or year setting uses a two-digit sample.
                            if (header[0].SysInfo.Nengo == KoyomiMode.SEIREKI
                                && header[0].SysInfo.YearKeta == YearKetaType.Keta4)
                            {
                                context.Item.Format = "9999";
                                context.Item.DataType = DataType.Digit;
                                context.Item.Value = "9999";
                            }
                            else
                            {
                                context.Item.Format = "99";
                                context.Item.DataType = DataType.Digit;
                                context.Item.Value = "99";
                            }
                        }
                        #endregion
                        else
                        {
                            if (header[0].SysInfo.Nengo == KoyomiMode.SEIREKI
                                && header[0].SysInfo.YearKeta == YearKetaType.Keta4)
                            {
                                // 西暦4桁の場合
                                context.Item.Format = "yyyy|yyyy";
                                // For a four-digit Western year, the period end date is given raw
                                // with a year-only format. Other settings convert it through
                                // KomokuEdit.EditDate using the configured era mode, and the
                                // format is cleared because the value is already text.
                                context.Item.Value = header[0].SeisanKikanTo;
                            }
                            else
                            {
                                context.Item.Format = string.Empty;
                                context.Item.Value = KomokuEdit.EditDate(
                                    header[0].SysInfo.Nengo,                // 第１引数：元号モード
                                    1,                                      // 第２引数：和暦対象日
                                    header[0].SeisanKikanTo,                // 第３引数：日付文字列
                                    DateDisplayStyle.None,                  // 第４引数：日付スタイル
                                    false,                                  // 第５引数：3/6開表示
                                    false                                   // 第６引数：元年表示
                                    );
                            }
                        }
                    }
                    // 締日MM,締日DD
                    else if (context.Item.Name == "ShimebiMM" || context.Item.Name == "ShimebiDD")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Format = "99";
                            context.Item.DataType = DataType.Digit;
                            context.Item.Value = "99";
                        }
                        #endregion
                        else
                        {
                            // Month and day both receive the raw period end date, so the part
                            // shown depends on the template item's own format.
                            context.Item.Value = header[0].SeisanKikanTo;
                        }
                    }
                    // 締日コード
                    else if (context.Item.Name == "ShimebiCode")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = "99";
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // The closing-day code is the payee's ShiharaiShimebi, padded to two
                            // characters, so a single-digit day such as 5 prints as " 5".
                            context.Item.Value =
                                this.ShiharaisakiList[dataRow.ShiharaisakiIndex].
                                    S5100ShiharaisakiInfo.ShiharaiShimebi.ToString().PadLeft(2, ' ');
                        }
                    }
                    // 自社情報１
                    else if (context.Item.Name == "JisyaMei1")
                    {
                        // The nine company-info lines have no test-print branch, so test output
                        // shows whatever the record carries.
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.JisyaMeiRow1;
                    }
                    // 自社情報２
                    else if (context.Item.Name == "JisyaMei2")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.JisyaMeiRow2;
                    }
                    // 自社情報３
                    else if (context.Item.Name == "JisyaMei3")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.JisyaMeiRow3;
                    }
                    // 自社情報４
                    else if (context.Item.Name == "JisyaMei4")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.JisyaMeiRow4;
                    }
                    // 自社情報５
                    else if (context.Item.Name == "JisyaMei5")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.JisyaMeiRow5;
                    }
                    // 自社情報６
                    else if (context.Item.Name == "JisyaMei6")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.JisyaMeiRow6;
                    }
                    // 自社情報７
                    else if (context.Item.Name == "JisyaMei7")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.JisyaMeiRow7;
                    }
                    // 自社情報８
                    else if (context.Item.Name == "JisyaMei8")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.JisyaMeiRow8;
                    }
                    // 自社情報９
                    else if (context.Item.Name == "JisyaMei9")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.JisyaMeiRow9;
                    }
                    // コメント品名
                    else if (context.Item.Name == "CommentHinmei")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                        }
                        #endregion
                        else
                        {
                            context.Item.Value = header[0].Comment;
                        }
                    }
                    // 郵便番号
                    else if (context.Item.Name == "YubinBango")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            // Post codes in both test and normal output go through
                            // ConvertPostCode, so both are shown in the same form.
                            context.Item.Value = PelrinixStringTool.ConvertPostCode("999-9999");
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            context.Item.Value = PelrinixStringTool.ConvertPostCode(dataRow.ShiresakiYubinBango);
                        }
                    }
                    // 住所１
                    else if (context.Item.Name == "Jyusyo1")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = "ＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸ";
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                            context.Item.Value = dataRow.JyusyoRow1;
                        }
                    }
                    // 住所２
                    else if (context.Item.Name == "Jyusyo2")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = "    ＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸ";
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                            context.Item.Value = dataRow.JyusyoRow2;
                        }
                    }
                    // 名１
                    else if (context.Item.Name == "Mei1")
                    {
                        // The three name lines also have no test-print branch.
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.MeiRow1;
                    }
                    // 名２
                    else if (context.Item.Name == "Mei2")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.MeiRow2;
                    }
                    // 名３
                    else if (context.Item.Name == "Mei3")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = dataRow.MeiRow3;
                    }
                    // 事業社番号
                    else if (context.Item.Name == "JigyosyaBango")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            // The test value is the registration label plus 14 'X' characters,
                            // padded to 40 characters by PadLeftSpace.
                            context.Item.Value = StringTool.PadLeftSpace("登録番号：" + new string('X', 14), 40);
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                            context.Item.Value = dataRow.JigyosyaBangoRow;
                        }
                    }
                    // TEL/FAX
                    else if (context.Item.Name == "TelFaxRow")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = "TEL:XXXXXXXXXXXXX   FAX:XXXXXXXXXXXXX";
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                            context.Item.Value = dataRow.TelFaxRow;
                        }
                    }
                    // 前月繰越
                    else if (context.Item.Name == "ZengetsuZandaka")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            // Each summary amount has a normal cell and an OverLength cell. In
                            // test print the normal cell shows ten nines and the overflow cell is
                            // cancelled.
                            context.Item.Value = 9999999999L;
                        }
                        #endregion
                        else if (this.m_IsKagami)
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // Previous-period balance of the payee this record points to, through
                            // ShiharaisakiIndex.
                            decimal item = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].ZengetsuZandaka;
                            if (1 <= header[0].MeisaisyoYoshiki
                                 && 1 >= header[0].MeisaisyoYoshiki)
                            {
                                // Layout 1 prints the amount only when it lies between
                                // -999,999,999 and 9,999,999,999. For example, 12,000,000,000 is
                                // cleared here and shown in the OverLength cell instead.
                                if (m_MaxKingaku >= item && m_MinKingaku <= item)
                                {
                                    context.Item.Value = item;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (2 <= header[0].MeisaisyoYoshiki
                                 && 2 >= header[0].MeisaisyoYoshiki)
                            {
                                // Layout 2 prints the full amount without the range check.
                                context.Item.Value = item;
                            }

                        }
                    }
                    // 前月繰越桁あふれ
                    else if (context.Item.Name == "ZengetsuZandakaOverLength")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Cancel = true;
                        }
                        #endregion
                        else if (this.m_IsKagami)
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            decimal item = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].ZengetsuZandaka;
                            // The overflow cell takes the amount only when it is outside the mask
                            // range. This check does not look at the layout number.
                            if (m_MaxKingaku < item || m_MinKingaku > item)
                            {
                                context.Item.Value = item;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                    // 支払額
                    else if (context.Item.Name == "Shiharaigaku")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = 9999999999L;
                        }
                        #endregion
                        else if (this.m_IsKagami)
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                            // Payment amount is the period's total payments minus the adjustment.
                            // Example: 500,000 paid with 20,000 adjustment gives 480,000.
                            decimal item = 
                                this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiAll
                                - this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiChoseigaku;

                            if (1 <= header[0].MeisaisyoYoshiki
                                 && 1 >= header[0].MeisaisyoYoshiki)
                            {
                                if (m_MaxKingaku >= item && m_MinKingaku <= item)
                                {
                                    context.Item.Value = item;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (2 <= header[0].MeisaisyoYoshiki
                                 && 2 >= header[0].MeisaisyoYoshiki)
                            {
                                context.Item.Value = item;
                            }
                        }
                    }
                    // 支払額桁あふれ
                    else if (context.Item.Name == "ShiharaiOverLength")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Cancel = true;
                        }
                        #endregion
                        else if (this.m_IsKagami)
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // Same difference as the normal payment cell, so the two cells always
                            // agree on which one holds the value.
                            decimal item =
                                this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiAll
                                - this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiChoseigaku;

                            if (m_MaxKingaku < item || m_MinKingaku > item)
                            {
                                context.Item.Value = item;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                    //調整額
                    else if (context.Item.Name == "Choseigaku")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            // The test adjustment uses ten nines for layout 1 and nine nines for
                            // layout 2.
                            if (1 <= header[0].MeisaisyoYoshiki
                                 && 1 >= header[0].MeisaisyoYoshiki)
                            {
                                context.Item.Value = 9999999999L;
                            }
                            else if (2 <= header[0].MeisaisyoYoshiki
                                 && 2 >= header[0].MeisaisyoYoshiki)
                            {
                                context.Item.Value = 999999999;
                            }
                        }
                        #endregion
                        else
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            decimal item = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiChoseigaku;
                            // The adjustment is shown only on summary pages and only when it is
                            // non-zero. A zero adjustment leaves the cell as the template has it.
                            if (this.m_IsKagami && item != Decimal.Zero)
                            {
                                if (1 <= header[0].MeisaisyoYoshiki
                                     && 1 >= header[0].MeisaisyoYoshiki)
                                {
                                    if (m_MaxKingaku >= item && m_MinKingaku <= item)
                                    {
                                        context.Item.Value = item;
                                    }
                                    else
                                    {
                                        context.Item.Value = null;
                                    }
                                }
                                else if (2 <= header[0].MeisaisyoYoshiki
                                     && 2 >= header[0].MeisaisyoYoshiki)
                                {
                                    context.Item.Value = item;
                                }
                            }
                        }
                    }
                    // 調整額桁あふれ
                    else if (context.Item.Name == "ChoseigakuOverLength")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Cancel = true;
                        }
                        #endregion
                        else 
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            decimal item = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiChoseigaku;
                            // The overflow adjustment follows the same summary and non-zero
                            // conditions, then applies the range test.
                            if (this.m_IsKagami && item != Decimal.Zero)
                            {
                                if (m_MaxKingaku < item || m_MinKingaku > item)
                                {
                                    context.Item.Value = item;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                        }
                    }
                    //繰越残高
                    else if (context.Item.Name == "KurikoshiKingaku")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = 9999999999L;
                        }
                        #endregion
                        else if (this.m_IsKagami)
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // Carried-forward balance is the previous balance minus the period's
                            // total payments, before the adjustment. Example: 1,000,000 minus
                            // 500,000 gives 500,000.
                            decimal item =
                                this.ShiharaisakiList[dataRow.ShiharaisakiIndex].ZengetsuZandaka
                                - this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiAll;

                            if (1 <= header[0].MeisaisyoYoshiki
                                 && 1 >= header[0].MeisaisyoYoshiki)
                            {
                                if (m_MaxKingaku >= item && m_MinKingaku <= item)
                                {
                                    context.Item.Value = item;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (2 <= header[0].MeisaisyoYoshiki
                                 && 2 >= header[0].MeisaisyoYoshiki)
                            {
                                context.Item.Value = item;
                            }
                        }
                    }
                    // 　繰越残高桁あふれ
                    else if (context.Item.Name == "KurikoshiKingakuOverLength")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Cancel = true;
                        }
                        #endregion
                        else if (this.m_IsKagami)
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // Same difference as the carried-forward cell, with the overflow test
                            // applied to it.
                            decimal item =
                                this.ShiharaisakiList[dataRow.ShiharaisakiIndex].ZengetsuZandaka
                                - this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiAll;

                            if (m_MaxKingaku < item || m_MinKingaku > item)
                            {
                                context.Item.Value = item;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                    // 　仕入額
                    else if (context.Item.Name == "ShireGokeigaku")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = 9999999999L;
                        }
                        #endregion
                        else if (this.m_IsKagami)
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // Purchase total is the receiving-side purchase amount for the period,
                            // including tax.
                            decimal item = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100NYKInfo.KikanShireZeikomi;

                            if (1 <= header[0].MeisaisyoYoshiki
                                 && 1 >= header[0].MeisaisyoYoshiki)
                            {
                                if (m_MaxKingaku >= item && m_MinKingaku <= item)
                                {
                                    context.Item.Value = item;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (2 <= header[0].MeisaisyoYoshiki
                                 && 2 >= header[0].MeisaisyoYoshiki)
                            {
                                context.Item.Value = item;
                            }
                        }
                    }
                    // 　仕入額桁あふれ
                    else if (context.Item.Name == "ShireGokeigakuOverLength")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Cancel = true;
                        }
                        #endregion
                        else if (this.m_IsKagami)
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // Same tax-included purchase amount, shown here only when it falls
                            // outside the mask range.
                            decimal item = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100NYKInfo.KikanShireZeikomi;

                            if (m_MaxKingaku < item || m_MinKingaku > item)
                            {
                                context.Item.Value = item;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                    // 今月残高
                    if (context.Item.Name == "TogetsuZandaka")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            // Test print for layout 2 uses a comma-grouped format, and other
                            // layouts an ungrouped one, before showing ten nines.
                            if (2 <= header[0].MeisaisyoYoshiki
                                 && 2 >= header[0].MeisaisyoYoshiki)
                            {
                                context.Item.Format = "ZZ,ZZZ,ZZ9";
                            }
                            else
                            {
                                context.Item.Format = "ZZZZZZZ9";
                            }
                            context.Item.Value = 9999999999L;
                        }
                        #endregion
                        else if (this.m_IsKagami)
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // 今月残高
                            decimal item;
                            // The closing-balance column shows the net balance (SashihikiZandaka)
                            // when TogetsuZandakaran is Shiwake. Otherwise it repeats the
                            // tax-included purchase total.
                            if (header[0].TogetsuZandakaran == KingakuranType.Shiwake)
                            {
                                item = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].SashihikiZandaka;
                            }
                            else
                            {
                                item = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100NYKInfo.KikanShireZeikomi;
                            }

                            if (1 <= header[0].MeisaisyoYoshiki
                                 && 1 >= header[0].MeisaisyoYoshiki)
                            {
                                if (m_MaxKingaku >= item && m_MinKingaku <= item)
                                {
                                    context.Item.Value = item;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (2 <= header[0].MeisaisyoYoshiki
                                 && 2 >= header[0].MeisaisyoYoshiki)
                            {
                                context.Item.Value = item;
                            }
                        }
                    }
                    // 今月残高桁オーバー
                    if (context.Item.Name == "TogetsuZandakaOverLength")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Cancel = true;
                        }
                        #endregion
                        else if (this.m_IsKagami)
                        {
                            S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                            // 今月残高
                            decimal item;
                            // Uses the same source choice as the closing-balance cell, so the
                            // overflow cell and the normal cell read the same figure.
                            if (header[0].TogetsuZandakaran == KingakuranType.Shiwake)
                            {
                                item = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].SashihikiZandaka;
                            }
                            else
                            {
                                item = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100NYKInfo.KikanShireZeikomi;
                            }

                            if (m_MaxKingaku < item || m_MinKingaku > item)
                            {
                                context.Item.Value = item;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                    // 伝票数
                    else if (context.Item.Name == "Denpyosu")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                        // The slip count is filled only on summary pages and has no test-print
                        // branch.
                        if (this.m_IsKagami)
                        {
                            context.Item.Value =
                                this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100NYKInfo.KikanShireDenpyosu;
                        }
                    }
                    // 調整額キャプション
                    else if (context.Item.Name == "ChoseigakuCaption")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Cancel = true;
                        }
                        #endregion
                        else if (this.m_IsKagami
                            && this.ShiharaisakiList[(context.Record as S5100OutputEntity).ShiharaisakiIndex]
                                .S5100SKNInfo.KikanShiharaiChoseigaku != Decimal.Zero)
                        {
                            // The adjustment caption is shown only where the adjustment amount
                            // itself is shown: on summary pages with a non-zero adjustment.
                            context.Item.Value = header[0].TitleMeiShiharaiChoseigaku.Trim();
                        }
                    }
                    // 控マーク
                    else if (context.Item.Name == "HikaeMark")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Cancel = true;
                        }
                        #endregion
                        else if ((context.Record as S5100OutputEntity).IsHikaeData)
                        {
                            // Copy pages get the copy mark. Original pages leave the template
                            // value.
                            context.Item.Value = "【控】";
                        }
                    }
                }
                #endregion   //End of 印刷のみ

                #region 明細行
                else if (context.Item.OutputClass == OutputClass.Param)
                {
                    // Detail rows read the current record directly rather than the payee list.
                    S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                    // 日付
                    if (context.Item.Name == "Hizuke")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Format = string.Empty;
                            context.Item.DataType = DataType.String;
                            context.Item.Value = "99/99/99";
                        }
                        #endregion
                        else if (!dataRow.IsHizukeInji)
                        {
                            // The date is cleared when the record's IsHizukeInji flag is off.
                            context.Item.Value = null;
                        }
                    }
                    // 伝票番号
                    else if (context.Item.Name == "DenpyoNo")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            if (1 <= header[0].MeisaisyoYoshiki
                                 && 1 >= header[0].MeisaisyoYoshiki)
                            {
                                // Layout 1 always tests with the six-digit format. Layout 2
                                // chooses its sample by the configured slip-number length.
                                context.Item.Format = "ZZZZZ9&nbsp";
                                context.Item.Value = 999999;
                            }
                            else if (header[0].SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Keta6)
                            {
                                context.Item.Value = 999999;
                            }
                            else
                            {
                                context.Item.Value = 99999999;
                            }
                        }
                        #endregion
                        else if (!dataRow.IsDenpyoNoInji)
                        {
                            // The slip number is cleared when IsDenpyoNoInji is off. For layout 1,
                            // a six-digit setting gets the six-digit format, and any other setting
                            // clears the format.
                            context.Item.Value = null;
                        }
                        else if (1 <= header[0].MeisaisyoYoshiki
                                 && 1 >= header[0].MeisaisyoYoshiki)
                        {
                            if (header[0].SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Keta6)
                            {
                                context.Item.Format = "ZZZZZ9&nbsp";
                            }
                            else
                            {
                                context.Item.Format = string.Empty;
                            }
                        }
                    }
                    // 単位
                    else if (context.Item.Name == "Tani")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = "ＸＸ";
                        }
                        #endregion
                    }
                    // 商品名
                    else if (context.Item.Name == "SyohinMei")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = "ＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸ";
                        }
                        #endregion
                    }
                    // 消費税合計
                    else if (context.Item.Name == "SyohizeiGokei")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            // Both tax-total cells are cancelled in test print.
                            context.Item.Cancel = true;
                        }
                        #endregion
                        else if (dataRow.KikankeiHensyuType == 2 || dataRow.KikankeiHensyuType == 5)
                        {
                            context.Item.Value = null;
                        }
                    }
                    // 内消費税合計
                    else if (context.Item.Name == "UchiSyohizeiGokei")
                    {
                        #region テスト印刷
                        if (this.IsTestPrint)
                        {
                            context.Item.Cancel = true;
                        }
                        #endregion
                        else if (dataRow.KikankeiHensyuType == 2 || dataRow.KikankeiHensyuType == 5)
                        {
                            context.Item.Value = dataRow.SyohizeiGokei;
                        }
                        else
                        {
                            // For all other types the included-tax cell is cleared, so only the
                            // plain tax cell shows a value.
                            context.Item.Value = null;
                        }
                    }
                }
                #endregion
            }
        }

        // Excel用
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // Excel export fills cells with plain values and a red-for-negative flag. Unlike
            // print, it applies no range masking and does not check m_IsKagami.
            base.OnBeginItemExcel(context);
            List<BES5100Condition> header = context.Header as List<BES5100Condition>;
            bool sign = false;
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                // 鏡（宛名・残高）はページの見出しの項目です（OutputClass.Data は明細の別名なので見出しで判定します）。
                if (context.Item.OutputClass == OutputClass.Header)
                {
                    // 調整額キャプション
                    if (context.Item.Name == "ChoseigakuCaption")
                    {
                        // The adjustment caption is written in Excel whether or not the adjustment
                        // is zero.
                        context.Item.Value = header[0].TitleMeiShiharaiChoseigaku.Trim();
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Param)
                {
                    if (context.Item.Name == "DataKubun")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                        // 鏡以外は10に一律で設定する
                        if (dataRow.DataKubun != BES5100.DataKubunType.Kagami)
                        {
                            // Every non-summary row is exported with DataKubun 10, so Excel sees
                            // only two kinds of row: the summary and everything else.
                            context.Item.Value = 10;
                        }
                        else
                        {
                            context.Item.Value = (int)dataRow.DataKubun;
                        }
                    }
                    else if (context.Item.Name == "ZengetsuZandaka")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        // 前月繰越
                        context.Item.Value = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].ZengetsuZandaka;
                        sign = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].ZengetsuZandaka < Decimal.Zero ? true : false;
                        context.Item.UseMinusColor = sign;
                    }
                    else if (context.Item.Name == "Shiharaigaku")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                        context.Item.Value =
                            this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiAll
                            - this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiChoseigaku;
                        // Negative sign is tested on the same difference that was written as the
                        // value. For example, 100 paid with 300 adjustment gives -200, shown in
                        // the minus color.
                        sign = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiAll - this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiChoseigaku < Decimal.Zero ? true : false;
                        context.Item.UseMinusColor = sign;
                    }
                    else if (context.Item.Name == "Choseigaku")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                        context.Item.Value = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiChoseigaku;
                        sign = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiChoseigaku < Decimal.Zero ? true : false;
                        context.Item.UseMinusColor = sign;
                    }
                    else if (context.Item.Name == "KurikoshiKingaku")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value =
                                this.ShiharaisakiList[dataRow.ShiharaisakiIndex].ZengetsuZandaka
                                - this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiAll;
                        sign = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].ZengetsuZandaka - this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100SKNInfo.KikanShiharaiAll < Decimal.Zero ? true : false;
                        context.Item.UseMinusColor = sign;
                    }
                    else if (context.Item.Name == "ShireGokeigaku")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;

                        context.Item.Value = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100NYKInfo.KikanShireZeikomi;
                        sign = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100NYKInfo.KikanShireZeikomi < Decimal.Zero ? true : false;
                        context.Item.UseMinusColor = sign;
                    }
                    else if (context.Item.Name == "TogetsuZandaka")
                    {
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        // The closing balance follows the same TogetsuZandakaran choice as in
                        // print.
                        if (header[0].TogetsuZandakaran == KingakuranType.Shiwake)
                        {
                            context.Item.Value = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].SashihikiZandaka;
                            sign = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].SashihikiZandaka < Decimal.Zero ? true : false;
                            context.Item.UseMinusColor = sign;
                        }
                        else
                        {
                            context.Item.Value = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100NYKInfo.KikanShireZeikomi;
                            sign = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100NYKInfo.KikanShireZeikomi < Decimal.Zero ? true : false;
                            context.Item.UseMinusColor = sign;
                        }
                    }
                    else if (context.Item.Name == "Denpyosu"){
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        context.Item.Value = this.ShiharaisakiList[dataRow.ShiharaisakiIndex].S5100NYKInfo.KikanShireDenpyosu;
                    }
                    else if(context.Item.Name == "NyukasakiCode"||
                            context.Item.Name == "NyukasakiMei"){
                            //入力先コード・入力先名
                            //入力先印刷しかしないとき、および入力先が存在しないときnullセットしておく
                        if ((!(context.Record as S5100OutputEntity).IsNyukasaki)
                            || header[0].MeisaiBunrui == MeisaiBunruiType.Shiharaisaki) {

                            context.Item.Value = null;
                        }
                    }
                    else if(context.Item.Name == "Hizuke"){
                        //日付
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        // The date is written as an integer. This cast assumes Hizuke holds a
                        // numeric value.
                        context.Item.Value = (int)dataRow.Hizuke;
                    }
                    else if (context.Item.Name == "Kijitsu")
                    {
                        //期日
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        // The due date is the bill's due date for bill records and the payment due
                        // date for the mixed type. Other payment types leave the cell unchanged.
                        if (dataRow.ShiharaiSyubetu == PaymentType.KaitegataRecord)
                        {
                            context.Item.Value = dataRow.TegataKijitsu;
                        }
                        else if (dataRow.ShiharaiSyubetu == PaymentType.KaitegataOrNormal)
                        {
                            context.Item.Value = dataRow.ShiharaiKijitsu;
                        }
                    }
                    else if (context.Item.Name == "GokeiKingaku")
                    {
                        //合計金額
                        if ((context.Record as S5100OutputEntity).DenpyoSyubetsu ==
                            BES5100.DenpyoSyubetsuType.Shiharai)
                        {
                            // Payment slips carry no total amount in Excel, so the cell is
                            // cleared.
                            context.Item.Value = null;
                        }
                    }
                    else if (context.Item.Name == "KeigenZeiritsuMark")
                    {
                        //軽減税率マーク
                        S5100OutputEntity dataRow = context.Record as S5100OutputEntity;
                        // The reduced-rate mark gets its own cell under the same conditions that
                        // keep it beside the rate in print: a non-zero rate, the reduced tax kind
                        // and a master that is not NothingValue.
                        if (dataRow.ZeiRitsu != Decimal.Zero
                            && dataRow.ZeiSyubetsu == TaxKind.KeigenZeiritsu
                            && dataRow.MasterKubun != MasterType.NothingValue) {
                            context.Item.Value = header[0].SysInfo.KeigenZeiritsuMark;
                        }
                    }
                }
            }
        }
        #endregion

        #region NeedToNextPage
        // 次のページに送るかどうか
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output never breaks pages here. Every record goes to the same sheet.
            if (OutputType.Excel != context.OutputType)
            {
                // The current record is compared with the next one, because this decision is taken
                // after placing the current record and before the next.
                S5100OutputEntity target = context.Record as S5100OutputEntity;
                S5100OutputEntity nextTarget = context.PeekNextRecord() as S5100OutputEntity;
                List<BES5100Condition> header = context.Header as List<BES5100Condition>;

                // newPage collects the break decision. isBeforeUpdated stops the same target from
                // being sent twice when the copy/original switch falls on the last page of the
                // print range.
                bool newPage = false;
                bool isBeforeUpdated = false;

                #region 改ページ処理

                if (target != null && nextTarget != null)
                {
                    // 控え出力が等しくない場合は、ページ類・ページ種類が必ず変わるため
                    // 後続のページ番号制御等の処理は共通で行う
                    if (target.IsHikaeData != nextTarget.IsHikaeData)
                    {
                        // 現在が控のデータで次が本紙の場合、ページ番号を進める
                        if (target.IsHikaeData && !nextTarget.IsHikaeData)
                        {
                            // The main number advances when a copy is followed by an original, so
                            // each copy shares its original's page number. It wraps from 999999
                            // back to 1 to stay within six digits.
                            if (this.MainPage == 999999)
                            {
                                this.MainPage = 1;
                            }
                            else
                            {
                                this.MainPage++;
                            }
                        }
                        else
                        {
                            // When an original is followed by its copy, the original's payee is
                            // queued for a print-info update. Its batch is sent at once when this
                            // is the range's last page.
                            if (this.OutputMethod == OutputMethodType.File
                                && !context.IsPreview
                                && header[0].SeisanKeitai != SeikyuSeisanKeitaiType.KariSansho)
                            {
                                // 印刷情報の更新
                                this.UpdateShiharaiInfo(header[0], target, (context.CurrentPage == this.PrintSettings.ToPage));
                                isBeforeUpdated = true;
                            }
                        }
                        // 本紙の最終ページの場合、印刷情報を更新
                        if (this.OutputMethod == OutputMethodType.File
                            && !context.IsPreview
                            && context.CurrentPage == this.PrintSettings.ToPage)
                        {
                            // On the last page of the print range, the payee is sent only if the
                            // branch above has not already done so. The out-of-output summary
                            // update and operation log then follow.
                            if (!isBeforeUpdated
                                && header[0].SeisanKeitai != SeikyuSeisanKeitaiType.KariSansho)
                            {
                                // 印刷情報の更新
                                this.UpdateShiharaiInfo(header[0], target, true);
                            }
                            // 今回以外の印刷情報更新
                            this.UpdateSmbrFromPreview(header[0]);
                        }
                        // The sub number restarts, so the first page after the switch shows sub
                        // number 1.
                        this.m_SubPage = 0;

                        return true;
                    }
                    // 現在の出力が仕入先の場合
                    else if (target.IsNyukasaki
                        && header[0].MeisaiBunrui == MeisaiBunruiType.Nyukasaki
                        && header[0].IsKaiPage)
                    {
                        // 直前のデータと流通コードが違い、かつ現在出力中のデータの
                        // 仕入先と直前データの仕入先が同じ場合は改ページしない
                        if (target.NyukasakiCode != nextTarget.NyukasakiCode
                            && target.ShiharaisakiCode == nextTarget.ShiharaisakiCode)
                        {
                            newPage = true;
                        }
                        // 仕入先が変わるタイミングでページ番号のセットを行う
                        else if (target.ShiharaisakiCode != nextTarget.ShiharaisakiCode)
                        {
                            // ページ番号のセット
                            this.SetPageNo();
                            if (this.OutputMethod == OutputMethodType.File
                                && !context.IsPreview
                                && header[0].SeisanKeitai != SeikyuSeisanKeitaiType.KariSansho)
                            {
                                // 印刷情報の更新
                                this.UpdateShiharaiInfo(header[0], target, (context.CurrentPage == this.PrintSettings.ToPage));
                            }
                            newPage = true;
                        }
                    }
                    // 改ページ対象の出力で仕入先無しパターン
                    else if (target.ShiharaisakiCode != nextTarget.ShiharaisakiCode)
                    {
                        // ページ番号のセット
                        this.SetPageNo();
                        if (this.OutputMethod == OutputMethodType.File
                            && !context.IsPreview
                            && header[0].SeisanKeitai != SeikyuSeisanKeitaiType.KariSansho)
                        {
                            // 印刷情報の更新
                            this.UpdateShiharaiInfo(header[0], target, (context.CurrentPage == this.PrintSettings.ToPage));
                        }
                        newPage = true;
                    }
                }

                #region PDFの場合（今回以外印刷情報取得）

                if (this.OutputMethod == OutputMethodType.File
                    && !context.IsPreview && target != null)
                {
                    // 今までのエンティティが次のエンティティがnullもしくは本紙の最終ページかつ
                    // 改ページ（終了ページでのページ番号セットされているかの判断）
                    // 鏡 or 明細行数がページブロック分の出力が完了
                    if (nextTarget == null ||
                        (context.CurrentPage == this.PrintSettings.ToPage
                         && (newPage || (RowCount + 1 >= this.MaxRowCount
                             && target.DataKubun != BES5100.DataKubunType.Kagami))))
                    {
                        // The && binds tighter than ||, so layout 2 or higher always flushes the
                        // buffer. Layout 1 or lower flushes only when copies are not printed at
                        // the same time.
                        if (header[0].MeisaisyoYoshiki >= 2
                            || header[0].MeisaisyoYoshiki <= 2
                                && !header[0].IsDojiInsatsuHikae)
                        {
                            // 印刷情報の更新
                            if (header[0].SeisanKeitai != SeikyuSeisanKeitaiType.KariSansho)
                            {
                                this.UpdateShiharaiInfo(header[0], target, true);
                            }
                        }

                        // 精算形態が空の場合・仮精算はスルー
                        if (header[0].SeisanKeitai != SeikyuSeisanKeitaiType.OutputOnly
                            && header[0].SeisanKeitai != SeikyuSeisanKeitaiType.KariSansho)
                        {
                            // 今回以外の印刷情報更新
                            CPS5100Factory.Create().UpdateSmbr(this.CallerId,
                                                               header[0],
                                                               this.BeS5100PrintProp,
                                                               this.MeisaisyoYoshiMei);
                        }

                        // 操作ログ
                        this.WriteOperationLog(this.CallerId, header[0], this.BeS5100PrintProp);
                    }
                }
                #endregion

                // 次に出力するのが鏡の場合、ページ分割すると検索結果と1:1にならない
                if (target.DataKubun == BES5100.DataKubunType.Kagami && !newPage)
                {
                    return false;
                }

                #endregion

                // Only detail records reach this counter. When it reaches the layout's limit and
                // more records follow, the page breaks. Example: with MaxRowCount 47, the 47th
                // detail row ends the page.
                this.RowCount++;

                if (nextTarget != null && this.RowCount >= this.MaxRowCount)
                {
                    newPage = true;  //明細行数がページブロックを超える場合は改ページ
                }
                return newPage;
            }
            return false;
        }

        #region 操作ログ出力
        /// <summary>
        /// Writes one operation-log entry built from the condition and print properties under the
        /// caller's ID.
        /// </summary>
        private void WriteOperationLog(
                            string callerId,
                            BES5100Condition condition,
                            BES5100PrintProp printProp)
        {
            PelrinixOperationLog.Write(callerId, S5100OperationLog.Create(condition, printProp));
        }
        #endregion

        #region SetPageNo
        // ページ番号をセット
        private void SetPageNo()
        {
            // Main page numbers wrap from 999999 to 1, so the number always fits the six-character
            // page field.
            if (this.MainPage == 999999)
            {
                this.MainPage = 1;
            }
            else
            {
                this.MainPage++;
            }

            // Each new payee starts its sub pages from 1, because OnBeginPage increments this
            // before the page is drawn.
            this.m_SubPage = 0;
        }
        #endregion
        #region 印刷設定情報の更新（PDF用）
        // 印刷情報の更新（PDFのみ）
        private void UpdateShiharaiInfo(
                    BES5100Condition condition,
                    S5100OutputEntity entity,
                    bool force )
        {
            // ブロックサイズ
            int blockCount;

            // BlockCount is the number of payees sent per update call.
            blockCount = condition.BlockCount;

            // 仕入先最終チェック
            if (!m_UpdateShiharaisakiList.Exists(target => (target.S5100ShiharaisakiInfo.ShiresakiCode
                                  == ShiharaisakiList[entity.ShiharaisakiIndex].S5100ShiharaisakiInfo.ShiresakiCode)))
            {
                m_UpdateShiharaisakiList.Add(
                    ShiharaisakiList[entity.ShiharaisakiIndex]);
            }

            // A full buffer is sent as one batch, copied into m_Updateds and emptied. With
            // BlockCount 3, the third distinct payee triggers the call.
            if (blockCount <= m_UpdateShiharaisakiList.Count)
            {
                // 印刷情報の更新
                CPS5100Factory.Create().UpdateShiharaiInfo(
                    CallerId,
                    condition,
                    m_UpdateShiharaisakiList,
                    BeS5100PrintProp,
                    true);

                m_Updateds.AddRange(m_UpdateShiharaisakiList);

                m_UpdateShiharaisakiList.Clear();
            }
            // At the last payee in the list, or when forced, everything left is flushed. The
            // BlockCount > 0 test is needed because the loop below steps by BlockCount and would
            // never advance at 0.
            if (blockCount > 0 && (entity.ShiharaisakiIndex == ShiharaisakiList.Count - 1 || force))
            {
                //未更新の仕入先をリストに追加する
                if (entity.ShiharaisakiIndex < ShiharaisakiList.Count - 1)
                {
                    // Payees after the current one in ShiharaisakiList are added too, skipping any
                    // already pending, so none after the last output page is left without an
                    // update.
                    foreach (var shiharaisaki in ShiharaisakiList.Skip(entity.ShiharaisakiIndex + 1))
                    {
                        //重複チェック
                        if (!m_UpdateShiharaisakiList.Exists(target => (target.S5100ShiharaisakiInfo.ShiresakiCode
                                  == shiharaisaki.S5100ShiharaisakiInfo.ShiresakiCode)))
                        {
                            m_UpdateShiharaisakiList.Add(
                                shiharaisaki);
                        }
                    }
                }
                List<BES5100Header> tempSmbrList = new List<BES5100Header>();
                // The remaining buffer is sent in chunks of BlockCount. Example: 7 pending with
                // BlockCount 3 gives calls of 3, 3 and 1.
                for (int i = 0; i < m_UpdateShiharaisakiList.Count; i += blockCount)
                {
                    tempSmbrList.Clear();
                    tempSmbrList.AddRange(m_UpdateShiharaisakiList.Skip(i).Take(blockCount));

                    CPS5100Factory.Create().UpdateShiharaiInfo(
                        CallerId,
                        condition,
                        tempSmbrList,
                        BeS5100PrintProp,
                        true);

                    m_Updateds.AddRange(tempSmbrList);
                }
               
                // The buffer is emptied after the final flush so a later call starts from nothing.
                m_UpdateShiharaisakiList.Clear();
            }
        }
        #endregion
        #region 今回締区分フラグセット時の印刷設定情報の更新（PDF用）
        // 今回締区分フラグセット時の印刷設定情報の更新（PDFのみ）
        private void UpdateNonOutputShiharaiInfo(BES5100Condition condition)
        {
            // ブロックサイズ
            int blockCount;
            // BlockCount here has the same meaning as in UpdateShiharaiInfo. Both methods share
            // m_UpdateShiharaisakiList.
            blockCount = condition.BlockCount;

            // When there are at least BlockCount such payees, full batches are sent as the list is
            // walked. Any remainder stays in the buffer. Example: 7 payees with BlockCount 3 sends
            // two batches of 3 and leaves 1 pending.
            if (blockCount <= this.NonOutputShiharaisakiList.Count)
            {
                for (int i = 0; i < this.NonOutputShiharaisakiList.Count; i++)
                {
                    // 仕入先最終チェック
                    m_UpdateShiharaisakiList.Add(
                        NonOutputShiharaisakiList[i]);

                    if (blockCount <= this.m_UpdateShiharaisakiList.Count)
                    {
                        // 印刷情報の更新
                        CPS5100Factory.Create().UpdateShiharaiInfo(
                            this.CallerId,
                            condition,
                            this.m_UpdateShiharaisakiList,
                            this.BeS5100PrintProp,
                            true);

                        // Payees sent here are not added to m_Updateds, unlike batches sent by
                        // UpdateShiharaiInfo.
                        m_UpdateShiharaisakiList.Clear();
                    }
                }
            }
            else
            {
                // Fewer than BlockCount payees are all left pending, to be sent with the payees of
                // this output by UpdateShiharaiInfo.
                m_UpdateShiharaisakiList.AddRange(this.NonOutputShiharaisakiList);
            }
        }
        #endregion

        #region プレビューから今回以外印刷設定情報の更新
        // プレビューから今回以外印刷設定情報の更新
        private void UpdateSmbrFromPreview(BES5100Condition condition)
        {
            // Skips the summary update for output-only and provisional runs, the same rule as the
            // final block in NeedToNextPage. The operation log below is written in every case.
            if (condition.SeisanKeitai != SeikyuSeisanKeitaiType.OutputOnly
                && condition.SeisanKeitai != SeikyuSeisanKeitaiType.KariSansho)
            {
                // 今回以外の印刷情報更新
                CPS5100Factory.Create().UpdateSmbr(this.CallerId,
                                                   condition,
                                                   this.BeS5100PrintProp,
                                                   this.MeisaisyoYoshiMei);
            }

            // 操作ログ
            this.WriteOperationLog(this.CallerId, condition, this.BeS5100PrintProp);
        }
        #endregion


        #endregion

    }
}
