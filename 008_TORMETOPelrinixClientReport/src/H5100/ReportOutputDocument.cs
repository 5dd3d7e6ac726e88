/*
 * Fills an invoice layout for print, preview, Word or Excel output, and during a real print also
 * writes back billing data for each billing target. The framework calls these overrides per
 * document, per page, per record and per layout item. OnBeginPage picks the row limit, sets the
 * page number and decides whether the page carries the kagami figures. SetRowType picks the layout
 * row, and the item handlers fill values and formats. NeedToNextPage decides page breaks and, when
 * printing for real, sends queued headers through CPH5100Factory in blocks of BlockCount. Callers
 * must set SeikyusakiList, NonOutputSeikyusakiList, PrintSettings and the other public properties
 * before output starts, because the callbacks read them without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.H5100
{
    /// <summary>
    /// 請求書のレポートクラスです。
    /// </summary>
    class ReportOutputDocument : PelrinixReportOutputDocumentBase<BEH5100Condition>
    {
        /// <summary>H5100行区分クラスです。</summary>
        protected static class H5100RowType
        {
            /// <summary>鏡行</summary>
            public const String RowKagami = "RowKagami";
            /// <summary>鏡行（空白）</summary>
            public const String RowKagamiBlank = "RowKagamiBlank";
            /// <summary>納入先行</summary>
            public const String RowNonyusaki = "RowNonyusaki";
            /// <summary>売上データのデフォルト行</summary>
            public const String RowUriageDefault = "RowUriageDefault";
            /// <summary>入金データのデフォルト行</summary>
            public const String RowNyukinDefault = "RowNyukinDefault";
            /// <summary>内税行</summary>
            public const String RowZei = "RowZei";
            /// <summary>売上伝票抜粋行</summary>
            public const String RowDenpyoTotal = "RowDenpyoTotal";
            /// <summary>売上データの摘要行</summary>
            public const String RowUriageTekiyo = "RowUriageTekiyo";
            /// <summary>入金データの摘要行</summary>
            public const String RowNyukinTekiyo = "RowNyukinTekiyo";
            /// <summary>直送先行</summary>
            public const String RowChokusosaki = "RowChokusosaki";
            /// <summary>納入先計行</summary>
            public const String RowNonyusakiTotal = "RowNonyusakiTotal";
            /// <summary>期間計行</summary>
            public const String RowKikanTotal = "RowKikanTotal";
            /// <summary>期間税計行</summary>
            public const String RowKikanZeiTotal = "RowKikanZeiTotal";
            /// <summary>税内訳キャプション行</summary>
            public const String RowZeiUchiwakeCaption = "RowZeiUchiwakeCaption";
            /// <summary>税内訳行</summary>
            public const String RowZeiUchiwake = "RowZeiUchiwake";
            /// <summary>期間計上段罫線行</summary>
            public const string RowLine = "RowLine";
        }
        /// <summary>最大金額</summary>
        private static readonly decimal m_MaxKingaku = 9999999999;

        /// <summary>
        /// Lower bound that pairs with m_MaxKingaku. For styles 1 to 3, an amount inside
        /// [-999999999, 9999999999] goes to the normal item and the matching "OverLength" item is
        /// cleared. An amount outside that range goes the other way. For example, 12345678901 gives
        /// a null ZenkaiSeikyugaku and a filled ZenkaiSeikyugakuOverLength.
        /// </summary>
        private static readonly decimal m_MinKingaku = -999999999;

        /// <summary>
        /// Page count within the current billing target, shown as the child number of the Page
        /// item. OnBeginPage adds one per page. SetPageNo, a hikae-flag page break and
        /// OnBeginDocument set it back to 0, so the first page of each target shows 1.
        /// </summary>
        private Int32 m_SubPage = 0;

        /// <summary>
        /// Set by OnBeginPage for each page. When false, the kagami amount and caption items in
        /// OnBeginItemPrint are not assigned and keep whatever the layout bound to them. When the
        /// page's record is null, the value from the previous page is kept.
        /// </summary>
        private Boolean m_IsKagami = false;

        /// <summary>
        /// Counter used by NeedToNextPage for styles 6 and 9. It cycles 0, 1, 2 and forces a break
        /// on the call that finds 2, so three records share a page. It is also tested against 2 to
        /// detect the last record of a page before final updates. OnBeginPage clears it for Utiwake
        /// formats.
        /// </summary>
        private Int16 m_TanpyouCnt = 0;

        /// <summary>
        /// Guards UpdateNonOutputSeikyuInfo so it runs at most once per run. OnBeginDocument clears
        /// it again.
        /// </summary>
        private Boolean m_IsNonOutputUpdate = false;

        /// <summary>
        /// Main page number printed in the Page item. The first page takes it from the header's
        /// PageStartNo. SetPageNo and NeedToNextPage then advance it, wrapping from 999999 back to
        /// 1.
        /// </summary>
        public Int32 MainPage { get; set; }

        /// <summary>
        /// Set to true on the first page begun outside preview. OnBeginDocument does not reset it.
        /// </summary>
        public Boolean IsSetPageNo { get; set; }

        /// <summary>初回印刷ページかどうか取得または設定します。</summary>
        private Boolean IsInitialMainPage { get; set; }

        /// <summary>
        /// Last bookmark code given to Word output. A new bookmark is set only when the page's
        /// record carries a different non-empty code, so consecutive pages of one target share one
        /// bookmark.
        /// </summary>
        private String m_BookMarkCode = "";

        /// <summary>最大行数を取得または設定します。</summary>
        private Int32 MaxRowCount { get; set; }

        /// <summary>出力行数を取得または設定します。</summary>
        private Int32 RowCount { get; set; }

        /// <summary>得意先更新情報ビジネスエンティティを取得または設定します。</summary>
        public BEH5100PrintProp BeH5100PrintProp { get; set; }

        /// <summary>請求書名を取得または設定します。</summary>
        public String SeikyuYoshiMei { get; set; }

        /// <summary>コールID。</summary>
        public String CallerId { get; set; }

        /// <summary>出力方法(プレビュー、印刷指示)を取得または設定します。</summary>
        public OutputMethodType OutputMethod { get; set; }

        /// <summary>請求締日範囲に該当する得意先情報のリストを取得または設定します。</summary>
        public List<BEH5100Header> SeikyusakiList { get; set; }

        /// <summary>印刷対象外の請求データリストを取得または設定します。</summary>
        public List<BEH5100Header> NonOutputSeikyusakiList { get; set; }

        /// <summary>更新待ちの請求先リスト</summary>
        private List<BEH5100Header> m_UpdateSeikyusakiList = new List<BEH5100Header>();

        /// <summary>更新済みの請求先リスト</summary>
        private List<BEH5100Header> m_Updateds = new List<BEH5100Header>();

        /// <summary>テスト印刷かどうか取得または設定します。</summary>
        public Boolean IsTestPrint { get; set; }

        /// <summary>印刷条件（出力用）を取得または設定します。</summary>
        public PrintCondition PrintSettings { get; set; }

        /// <summary>
        /// When true, UpdateSeikyuInfo and UpdateNonOutputSeikyuInfo also call
        /// UpdateSmbrForTanpyoGokei for each flushed block, except for Suisi. The UpdateSmbr calls
        /// and operation log writes in NeedToNextPage and UpdateSmbrFromPreview are then skipped.
        /// </summary>
        public bool IsGamenToTanpyoGokei;


        /// <summary>
        /// ドキュメント開始時の処理です。
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnBeginDocument(DocumentContext context)
        {
            // Run state is reset here so a second output on the same instance starts again from
            // the header's PageStartNo. m_Updateds, m_TanpyouCnt, RowCount and m_BookMarkCode are
            // not reset, so they carry over between runs on one instance.
            base.OnBeginDocument(context);

            // 請求書ヘッダ用を初期化
            IsInitialMainPage = true;

            // 内部管理初期化
            m_SubPage = 0;

            // A fresh list drops any headers still queued from an earlier run on this instance;
            // they are not sent.
            m_UpdateSeikyusakiList = new List<BEH5100Header>();

            // Lets the first page of this run queue or send the non-output headers again.
            m_IsNonOutputUpdate = false;
        }

        /// <summary>
        /// 各ページ開始時の処理を行います。
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // Row counter for the new page. NeedToNextPage adds to it and compares it with
            // MaxRowCount.
            RowCount = 0;
            // Incremented before any use, so after a reset to 0 the first page of a target shows
            // child number 1.
            m_SubPage++;

            // The record can be null, which skips the kagami decision and keeps m_IsKagami from
            // before. The Word bookmark step below dereferences it without a check.
            H5100OutputEntity row = context.Record as H5100OutputEntity;
            // Null on the first record of the run. That selects the first-record kagami rules
            // below.
            H5100OutputEntity prevRow = context.PeekPreviousRecord() as H5100OutputEntity;
            // The header list must hold at least one condition, because only header[0] is read
            // throughout the class.
            List<BEH5100Condition> header = context.Header as List<BEH5100Condition>;

            // The non-output headers are handled only for a real print (Print method, not preview)
            // of non-Kari billing, and only on the first page of the run. They therefore join the
            // pending list before any printed header does.
            if (OutputMethod == OutputMethodType.Print && !context.IsPreview && header[0].SeikyuKeitai != SeikyuSeisanKeitaiType.Kari && !m_IsNonOutputUpdate)
            {
                //印刷対象外の請求先情報を更新する
                UpdateNonOutputSeikyuInfo(header[0]);
                m_IsNonOutputUpdate = true;
            }
            
            // Sets the row limit by style: 1 to 3 gives 31 and 4 to 6 gives 47. The third branch
            // only sees 7 to 9, because 4 to 6 are caught first, and gives 42. Any other style
            // keeps the value from the previous page, which is 0 on a fresh instance.
            if (header[0].SeikyuYoshiki >= 1 && header[0].SeikyuYoshiki <= 3)
            {
                MaxRowCount = 31;
            }
            else if (header[0].SeikyuYoshiki >= 4 && header[0].SeikyuYoshiki <= 6)
            {
                MaxRowCount = 47;
            }
            else if (header[0].SeikyuYoshiki >= 4 && header[0].SeikyuYoshiki <= 9)
            {
                MaxRowCount = 42;
            }

            //内訳書フォーマットの場合
            if (header[0].SeikyuYoshikiType == YoshikiType.Utiwake || header[0].SeikyuYoshikiType == YoshikiType.Utiwake2)
            {
                // Utiwake formats start the styles 6/9 record counter from zero on every page.
                m_TanpyouCnt = 0;
            }

            // PageStartNo is taken only on the first page of the run. Later pages keep the
            // numbering that NeedToNextPage and SetPageNo maintain.
            if (IsInitialMainPage)
            {
                MainPage = header[0].PageStartNo;
                IsInitialMainPage = false;
            }

            //鏡を印刷するかを決める
            if (row != null && prevRow != null)
            {
                //納品書指示で、納品先単位に請求書を作成する場合
                if (row.IsNonyusaki && header[0].MeisaiBunrui == MeisaiBunruiType.Nonyusaki
                    && header[0].SeikyuYoshikiType != YoshikiType.Utiwake && header[0].SeikyuYoshikiType != YoshikiType.Utiwake2 && header[0].IsKaiPage)
                {
                    // This branch applies when invoices are made per nonyusaki. A page that starts
                    // a new nonyusaki of the same billing target, or a new billing target, gets
                    // the kagami only when the nonyusaki code equals the billing code. For
                    // example, nonyusaki A01 under target A01 gives true, and A02 under A01 gives
                    // false.
                    if ((row.NonyusakiCode != prevRow.NonyusakiCode && row.SeikyusakiCode == prevRow.SeikyusakiCode)
                        || row.SeikyusakiCode != prevRow.SeikyusakiCode)
                    {
                        //判定値が納品先と請求先が一致するか、違い請求先の場合は
                        //鏡データを出力する
                        if (row.NonyusakiCode == row.SeikyusakiCode)
                        {
                            m_IsKagami = true;
                        }
                        else
                        {
                            m_IsKagami = false;
                        }
                    }
                    else
                    {
                        //判定値が納品先と請求先が一致しないが、同一請求先内の場合は
                        //控データの切り替わりのみ鏡を出力する
                        if (row.IsHikaeData == prevRow.IsHikaeData)
                        {
                            // A page with the same nonyusaki and target as the previous record is
                            // a continuation page. It gets the kagami only when the hikae flag
                            // differs from the previous record, which means the hikae copy starts
                            // there.
                            m_IsKagami = false;
                        }
                        else
                        {
                            m_IsKagami = true;
                        }
                    }
                }
                else
                {
                    //通常の判定
                    if (row.SeikyusakiCode != prevRow.SeikyusakiCode)
                    {
                        // Normal rule: a new billing target always starts with the kagami. For the
                        // same target in a non-Utiwake format, the kagami appears only where the
                        // hikae flag changes.
                        m_IsKagami = true;
                    }
                    else if (header[0].SeikyuYoshikiType != YoshikiType.Utiwake &&
                        header[0].SeikyuYoshikiType != YoshikiType.Utiwake2 && row.IsHikaeData == prevRow.IsHikaeData)
                    {
                        m_IsKagami = false;
                    }
                    else
                    {
                        // Utiwake formats, and non-Utiwake pages where the hikae flag changed,
                        // show the kagami on every page of the same target.
                        m_IsKagami = true;
                    }
                }
            }
            else if (row != null && prevRow == null)
            {
                //納品書指示で、納品先単位に請求書を作成する場合
                if (row.IsNonyusaki && header[0].MeisaiBunrui == MeisaiBunruiType.Nonyusaki
                    && header[0].SeikyuYoshikiType != YoshikiType.Utiwake && header[0].SeikyuYoshikiType != YoshikiType.Utiwake2 && header[0].IsKaiPage)
                {
                    //判定値が納品先と請求先が一致する場合は
                    //鏡データを出力する
                    if (row.NonyusakiCode == row.SeikyusakiCode)
                    {
                        // First record of the run in per-nonyusaki mode: the same code-equality
                        // test decides the kagami.
                        m_IsKagami = true;
                    }
                    else
                    {
                        m_IsKagami = false;
                    }
                }
                else
                {
                    // First record of the run in normal mode always shows the kagami.
                    m_IsKagami = true;
                }
            }
            if (context.OutputType == OutputType.Word)
            {
                // Bookmarks are set only for styles other than 6 and 9, and only when the record's
                // bookmark code is non-empty and differs from the last one emitted.
                if (header[0].SeikyuYoshiki != 6 && header[0].SeikyuYoshiki != 9 && !String.IsNullOrEmpty(row.BookMarkCode) && m_BookMarkCode != row.BookMarkCode)
                {
                    // The bookmark text is built from the code and its two names by
                    // KomokuEdit.EditCode, using the header's SysInfo. It is trimmed before it is
                    // assigned.
                    string bookMarkCode = KomokuEdit.EditCode(KomokuID.BookMark, header[0].SysInfo, row.BookMarkCode, row.BookMarkMei1, row.BookMarkMei2);
                    context.BookMark1 = bookMarkCode.Trim();
                    m_BookMarkCode = row.BookMarkCode;
                }
            }
            else if (context.OutputType == OutputType.Excel)
            {
                // Excel output always uses the same fixed sheet name.
                context.SheetName = "請求書";
            }

            // Records that at least one page has been produced outside preview. Later pages leave
            // the flag set.
            if (!IsSetPageNo)
            {
                if (!context.IsPreview)
                {
                    IsSetPageNo = true;
                }
            }
        }

        /// <summary>
        /// 一行の定義行区分を設定します。
        /// </summary>
        /// <param name="context">DocumentContext</param>
        protected override void SetRowType(DocumentContext context)
        {
            // The record is dereferenced without a null check, so this is only valid when a record
            // is current.
            H5100OutputEntity row = context.Record as H5100OutputEntity;
            List<BEH5100Condition> conditions = context.Header as List<BEH5100Condition>;

            // Maps the record's DataKubun to a layout row name. Any DataKubun not listed leaves
            // RowType unchanged.
            switch (row.DataKubun)
            {
                case BEH5100.DataKubunType.Nonyusaki:             //1

                    row.RowType = H5100RowType.RowNonyusaki;

                    break;
                case BEH5100.DataKubunType.Denpyo:                //10

                    // A Denpyo record whose DenpyoSyubetsu is neither Nyukin nor Uriage gets no
                    // new RowType.
                    if (row.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Nyukin)  //１：入金
                    {
                        row.RowType = H5100RowType.RowNyukinDefault;
                    }
                    else if (row.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Uriage)//　【伝票種別】が「２」の場合
                    {
                        row.RowType = H5100RowType.RowUriageDefault;
                    }

                    break;
                case BEH5100.DataKubunType.Zei:                   //11

                    row.RowType = H5100RowType.RowZei;

                    break;
                case BEH5100.DataKubunType.DenpyoTotal:           //12

                    // Excel writes DenpyoTotal records with their own row layout. Other outputs
                    // print them as the tekiyo row of the matching nyukin or uriage slip.
                    if (context.OutputType == OutputType.Excel)
                    {
                        row.RowType = H5100RowType.RowDenpyoTotal;
                    }
                    else
                    {
                        if (row.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Nyukin)  //１：入金
                        {
                            row.RowType = H5100RowType.RowNyukinTekiyo;
                        }
                        else if (row.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Uriage)//　【伝票種別】が「２」の場合
                        {
                            row.RowType = H5100RowType.RowUriageTekiyo;
                        }
                    }

                    break;
                case BEH5100.DataKubunType.Chokushibo:            //16

                    row.RowType = H5100RowType.RowChokusosaki;

                    break;
                case BEH5100.DataKubunType.NonyusakiTotal:        //20

                    row.RowType = H5100RowType.RowNonyusakiTotal;

                    break;
                case BEH5100.DataKubunType.Kaisyu_Total:          //40

                    row.RowType = H5100RowType.RowKikanTotal;

                    break;
                case BEH5100.DataKubunType.KikanZei_Total:        //41

                    row.RowType = H5100RowType.RowKikanZeiTotal;

                    break;
                case BEH5100.DataKubunType.DenpyoUnder:            //42

                    row.RowType = H5100RowType.RowLine;

                    break;
                case BEH5100.DataKubunType.Kagami:                //50

                    row.RowType = H5100RowType.RowKagami;

                    break;
                case BEH5100.DataKubunType.ZeiUchiwake_Caption:   //60

                    row.RowType = H5100RowType.RowZeiUchiwakeCaption;

                    break;
                case BEH5100.DataKubunType.ZeiUchiwake:           //61

                    row.RowType = H5100RowType.RowZeiUchiwake;

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// レイアウトで定義した帳票項目用テキストボックスに値を設定します。
        /// アイテム毎に１回実行されます。帳票出力タイプにかかわらず
        /// 値が設定された印刷定義項目を出力します。フォーマットの上書きが可能です。
        /// 値だけでなくその他の項目を上書きする場合は、OnBeginItem(Excel,Print)を使用してください。
        /// </summary>
        /// <param name="context">実行コンテキスト</param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base handler runs first, so the value and format it set can be overridden below.
            base.OnBeginItemCommon(context);

            List<BEH5100Condition> hed = context.Header as List<BEH5100Condition>;
            // Used only in the Utiwake branch, where Excel keeps the SyohizeiTo and GokeiKingaku
            // cells even when the comment text is empty.
            Boolean isExcel = context.OutputType == OutputType.Excel;

            // Unnamed items have nothing to match and are left as the layout defines them.
            if (!String.IsNullOrEmpty(context.Item.Name))
            {
                // Only APPRow items are adjusted here. Simaiwake and Simaiwake2 handle quantity,
                // tax rate, unit price and sales amount. Simaiwake3 and Simaiwake4 only handle
                // test values for the sales amount. Utiwake formats decide whether the tax and
                // total items print.
                if (context.Item.OutputClass == OutputClass.APPRow)
                {
                    // フォーマット指定・上書き
                    if (hed[0].SeikyuYoshikiType == YoshikiType.Simaiwake || hed[0].SeikyuYoshikiType == YoshikiType.Simaiwake2)
                    {
                        #region 数量
                        if (context.Item.Name == "Suryo")
                        {
                            // A test print fills maximum-width sample values so the layout can be
                            // checked. Style 1 also forces a format, while styles 4 and 7 keep the
                            // layout format. Other styles leave the item unchanged.
                            if (this.IsTestPrint)
                            {
                                #region "試し刷り実行時の値設定"
                                if (hed[0].SeikyuYoshiki == 1)
                                {
                                    context.Item.Format = "ZZZZZZ9";
                                    context.Item.Value = 99999999999;
                                }
                                else if (hed[0].SeikyuYoshiki == 4 || hed[0].SeikyuYoshiki == 7)
                                {
                                    context.Item.Value = 9999999;
                                }
                                #endregion
                            }
                            else
                            {
                                H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                                // Value must already hold numeric text. decimal.Parse uses the
                                // current culture and throws on null or non-numeric text.
                                decimal suryo = decimal.Parse(context.Item.Value.ToString());
                                // The quantity prints for records without a master, and for
                                // Shohinmei_Table records whose quantity is not zero. All other
                                // records cancel the item, so a zero name-only line shows no
                                // quantity.
                                if (dataRow.MasterKubun == MasterType.Nashi ||
                                    (dataRow.MasterKubun == MasterType.Shohinmei_Table && suryo != 0))
                                {
                                    // Records whose TaniKubun is Nashi use their own SuryoKeta
                                    // digits. Other records pass Digit.Nashi.
                                    SetDigitFormat(context, dataRow.TaniKubun == PkbnType.Nashi ? dataRow.SuryoKeta : Digit.Nashi);
                                }
                                else
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                        #endregion
                        #region 税率
                        if (context.Item.Name == "ZeiRitsu")
                        {
                            // Starts from the system mark. In a test print it stays that way, so
                            // the sample line shows the mark.
                            string keigenZeiritsuMark = hed[0].SysInfo.KeigenZeiritsuMark;
                            if (this.IsTestPrint)
                            {
                                context.Item.Value = 99.9m;
                            }
                            else
                            {
                                H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                                // A zero rate or a Shohinmei_Table record hides the rate column
                                // for that line.
                                if (dataRow.ZeiRitsu == 0.0m || dataRow.MasterKubun == MasterType.Shohinmei_Table)
                                {
                                    context.Item.Cancel = true;
                                }
                                else if (dataRow.ZeiSyubetsu != TaxKind.Keigenzeiritsu)
                                {
                                    // Lines that are not Keigenzeiritsu get a full-width space in
                                    // place of the mark, so no mark appears after their rate.
                                    keigenZeiritsuMark = "　";
                                }
                            }

                            //Excel以外の場合だけフォーマットを設定する
                            if (!context.Item.Cancel && context.OutputType != OutputType.Excel)
                            {
                                if (hed[0].IsZeiRitsu)
                                {
                                    // If the rate is printed, the format is "Z.9%". The mark text
                                    // is appended when marks are on, so a reduced-rate line shows
                                    // the rate followed by the mark.
                                    context.Item.Format = "Z.9%";

                                    if (hed[0].IsKeigenZeiritsuMark)
                                    {
                                        context.Item.Format += keigenZeiritsuMark;
                                    }
                                }
                                else if (hed[0].IsKeigenZeiritsuMark)
                                {
                                    // If only the mark is wanted, the format is cleared and the
                                    // value is replaced by the mark text, so the numeric rate does
                                    // not print.
                                    context.Item.Format = String.Empty;
                                    context.Item.Value = keigenZeiritsuMark;
                                }
                                //税率も軽減税率マークも印刷しない場合は触らない
                            }
                        }
                        #endregion
                        #region 単価
                        if (context.Item.Name == "Tanka")
                        {
                            // Test prints use maximum-width sample prices. Style 1 also sets a
                            // format, while styles 4 and 7 keep the layout format.
                            if (this.IsTestPrint)
                            {
                                #region "試し刷り実行時の値設定"
                                if (hed[0].SeikyuYoshiki == 1)
                                {
                                    context.Item.Format = "ZZZZZZZ";
                                    context.Item.Value = 99999999999999;
                                }
                                else if (hed[0].SeikyuYoshiki == 4 || hed[0].SeikyuYoshiki == 7)
                                {
                                    context.Item.Value = 999999999;
                                }
                                #endregion
                            }
                            else
                            {
                                H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                                // Only records without a master print a unit price, formatted to
                                // their TankaKeta digits. Master-linked lines cancel the item.
                                if (dataRow.MasterKubun == MasterType.Nashi)
                                {
                                    SetDigitFormat(context, dataRow.TankaKeta);
                                }
                                else
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                        #endregion

                        #region 売上金額
                        //売上金額
                        if (context.Item.Name == "UriageKingaku")
                        {
                            // The test sample value depends on the style: styles 1 and 2 also
                            // override the format, and styles 4, 5 and 7 keep the layout format.
                            if (this.IsTestPrint)
                            {
                                #region "試し刷り実行時の値設定"

                                if (hed[0].SeikyuYoshiki == 1)
                                {
                                    context.Item.Format = "ZZZZZZZ";
                                    context.Item.Value = 99999999999999;
                                }
                                else if (hed[0].SeikyuYoshiki == 4 || hed[0].SeikyuYoshiki == 5 || hed[0].SeikyuYoshiki == 7)
                                {
                                    context.Item.Value = 999999999;
                                }
                                else if (hed[0].SeikyuYoshiki == 2)
                                {
                                    context.Item.Format = "ZZZZZZZ";
                                    context.Item.Value = 999999999999999;
                                }
                                #endregion
                            }
                            else
                            {
                                // Name-only (Shohinmei_Table) lines never show a sales amount.
                                if ((context.Record as H5100OutputEntity).MasterKubun == MasterType.Shohinmei_Table)
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                        #endregion
                    }
                    else if (hed[0].SeikyuYoshikiType == YoshikiType.Simaiwake3 || hed[0].SeikyuYoshikiType == YoshikiType.Simaiwake4)
                    {
                        #region 売上金額
                        //売上金額
                        if (context.Item.Name == "UriageKingaku")
                        {
                            // For Simaiwake3 and Simaiwake4 only test prints touch the amount.
                            // Real values come from the layout binding unchanged.
                            if (this.IsTestPrint)
                            {
                                #region "試し刷り実行時の値設定"

                                if (hed[0].SeikyuYoshiki == 5 || hed[0].SeikyuYoshiki == 8)
                                {
                                    context.Item.Value = 999999999;
                                }
                                else if (hed[0].SeikyuYoshiki == 2)
                                {
                                    context.Item.Format = "ZZZZZZZ";
                                    context.Item.Value = 999999999999999;
                                }
                                #endregion
                            }
                        }
                        #endregion
                    }
                    else if (hed[0].SeikyuYoshikiType == YoshikiType.Utiwake || hed[0].SeikyuYoshikiType == YoshikiType.Utiwake2)
                    {
                        // Read once for both Utiwake items below.
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                        #region "消費税等"
                        if (context.Item.Name == "SyohizeiTo")
                        {
                            if (this.IsTestPrint)
                            {
                                context.Item.Cancel = true;
                            }
                            else
                            {
                                // The consumption-tax item prints only when the record has
                                // CommentUchizeiText1. Excel keeps the cell regardless, and test
                                // prints always cancel it.
                                if (String.IsNullOrEmpty(dataRow.CommentUchizeiText1) && !isExcel)
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                        #endregion
                        #region "合計"
                        else if (context.Item.Name == "GokeiKingaku")
                        {
                            if (this.IsTestPrint)
                            {
                                context.Item.Cancel = true;
                            }
                            else
                            {

                                // The total item follows the same rule with
                                // CommentZeinukigakuText1.
                                if (String.IsNullOrEmpty(dataRow.CommentZeinukigakuText1) && !isExcel)
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// レイアウトで定義した帳票項目用テキストボックスに値を設定する直前のタイミングで実行されます。
        /// プレビュー、プリンタへの出力では、この実行後文字に置き換えられて配置されます。
        /// アイテム毎に１回実行されます。値のフォーマットや置き換えはこのメソッドで実施してください。
        /// </summary>
        /// <param name="context">実行コンテキスト</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base handler runs first so its value can be replaced here.
            base.OnBeginItemPrint(context);

            List<BEH5100Condition> hed = context.Header as List<BEH5100Condition>;

            // Unnamed items are left untouched.
            if (String.IsNullOrEmpty(context.Item.Name)) return;

            // && binds tighter than ||. This branch therefore takes every APP item, but APPRow
            // items only for Utiwake formats. Other APPRow items fall to the next branch, so for
            // Utiwake formats the row items below, such as Hizuke and DenpyoNo, are never reached.
            if (context.Item.OutputClass == OutputClass.APP ||
                context.Item.OutputClass == OutputClass.APPRow &&
                (hed[0].SeikyuYoshikiType == YoshikiType.Utiwake || hed[0].SeikyuYoshikiType == YoshikiType.Utiwake2))
            {
                //得意先コード
                if (context.Item.Name == "Code")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                    if (this.IsTestPrint)
                    {
                        // The test code is one 'X' per digit of the configured customer code
                        // length.
                        context.Item.Value = new String('X', (int)hed[0].SysInfo.TokuisakiKeta);
                    }
                    else
                    {
                        context.Item.Value = dataRow.TokuisakiCode;
                    }
                }
                //ページ
                else if (context.Item.Name == "Page")
                {
                    if (this.IsTestPrint)
                    {
                        // Test page samples show the widest forms the page item can take for each
                        // format.
                        if (hed[0].SeikyuYoshikiType == YoshikiType.Utiwake || hed[0].SeikyuYoshikiType == YoshikiType.Utiwake2)
                        {
                            context.Item.Value = "999999";
                        }
                        else
                        {
                            context.Item.Value = hed[0].IsOutputPageTotal ? "99999(9/9)" : "999999-999";
                        }
                    }
                    else
                    {
                        // The main number is right-aligned to 6 characters. For example, MainPage
                        // 12 gives "    12".
                        String tempPage = MainPage.ToString();

                        tempPage = tempPage.PadLeft(6, ' ');

                        if (hed[0].SeikyuYoshikiType == YoshikiType.Utiwake || hed[0].SeikyuYoshikiType == YoshikiType.Utiwake2)
                        {
                            context.Item.Value = String.Format("{0}", tempPage);
                        }
                        else
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                            // PageTotal comes from the header whose TokuisakiCode equals the
                            // record's SeikyusakiCode. If no header matches, Find returns null and
                            // reading PageTotal throws.
                            int pageTotal = SeikyusakiList.Find(delegate(BEH5100Header item) { return item.H5100SeikyusakiInfo.TokuisakiCode == dataRow.SeikyusakiCode; }).PageTotal;

                            //ページ数が2以上なら、子番号を使った出力方法
                            //ページ数が1なら、子番号を使わない
                            if (hed[0].OutputPageTotalType == OutputSequenceType.Csv || pageTotal >= 2)
                            {
                                if (hed[0].IsOutputPageTotal)
                                {
                                    // Prints main(sub/total), right-aligned to 9. For example,
                                    // MainPage 12, sub page 2 of 3 gives "  12(2/3)".
                                    context.Item.Value = String.Format("{0}({1}/{2})", MainPage, m_SubPage, pageTotal).PadLeft(9, ' ');
                                }
                                else
                                {
                                    String strSubPage = m_SubPage.ToString();
                                    if (strSubPage.Length < 3)
                                    {
                                        // The sub page is padded to 2 characters. Three or more
                                        // digits are left as they are, so the hyphen form
                                        // "main-sub" keeps its alignment up to sub page 99. For
                                        // example, 12 and 2 give "    12- 2".
                                        strSubPage = strSubPage.PadLeft(2, ' ');
                                    }
                                    else
                                    {
                                        strSubPage = strSubPage.PadLeft(3, ' ');
                                    }
                                    context.Item.Value = String.Format("{0}-{1}", tempPage, strSubPage);
                                }
                            }
                            else
                            {
                                // A single-page target shows only the padded main number.
                                context.Item.Value = tempPage;
                            }
                        }
                    }
                }
                //請求形態
                else if (context.Item.Name == "SeikyuKeitai")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "【ＸＸＸ】";
                    }
                    else
                    {
                        // Only Saisyo and Kari get a bracketed label. Every other SeikyuKeitai
                        // prints an empty string.
                        switch (hed[0].SeikyuKeitai)
                        {
                            case SeikyuSeisanKeitaiType.Saisyo:
                                context.Item.Value = "【再請求】";
                                break;
                            case SeikyuSeisanKeitaiType.Kari:
                                context.Item.Value = "【仮】";
                                break;
                            default:
                                context.Item.Value = "";
                                break;
                        }
                    }
                }
                //締日年
                else if (context.Item.Name == "ShimebiYY")
                {
                    if (this.IsTestPrint)
                    {
                        // Western years with the long digit setting print 4 digits, and all other
                        // settings print 2. The test sample and its format follow the same choice.
                        if (hed[0].SysInfo.Nengo == KoyomiMode.Seireki && hed[0].SysInfo.YearKeta == YearKetaType.LngKeta)
                        {
                            context.Item.Format = "9999";
                            context.Item.DataType = DataType.Value;
                            context.Item.Value = "9999";
                        }
                        else
                        {
                            context.Item.Format = "99";
                            context.Item.DataType = DataType.Value;
                            context.Item.Value = "99";
                        }
                    }
                    else
                    {
                        if (hed[0].SysInfo.Nengo == KoyomiMode.Seireki && hed[0].SysInfo.YearKeta == YearKetaType.LngKeta)
                        {
                            // The full end date is passed, and the layout format pulls out the
                            // year.
                            context.Item.Value = hed[0].SeikyuKikanTo;
                            context.Item.Format = "yyyy|yyyy";
                        }
                        else
                        {
                            // 和暦/西暦(2ケタ)
                            context.Item.Value = KomokuEdit.EditDate(
                                                                       hed[0].SysInfo.Nengo
                                                                     , 1
                                                                     , hed[0].SeikyuKikanTo
                                                                     , DateDisplayStyle.Back
                                                                     , false, false);

                            // 数値及び文字列フォーマット初期化
                            context.Item.Format = "";
                        }
                    }
                }
                //締日月
                else if (context.Item.Name == "ShimebiMM" || context.Item.Name == "ShimebiDD")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Format = "99";
                        context.Item.DataType = DataType.Value;
                        context.Item.Value = "99";
                    }
                    else
                    {
                        // Both the month and the day items receive the full end date, and no
                        // format is set here.
                        context.Item.Value = hed[0].SeikyuKikanTo;
                    }
                }
                //締日コード
                else if (context.Item.Name == "ShimebiCode")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "99";
                    }
                    else
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                        // The closing day of the record's billing target, padded to 2 characters.
                        // For example, 5 gives " 5". SeikyusakiIndex must be a valid index into
                        // SeikyusakiList.
                        context.Item.Value = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SeikyusakiInfo.SeikyuShimebi.ToString().PadLeft(2, ' ');
                    }
                }
                //納品先郵便番号
                else if (context.Item.Name == "YubinBango")
                {
                    if (this.IsTestPrint)
                    {
                        // The sample number goes through the same postcode conversion as real
                        // data, so the test layout matches.
                        context.Item.Value = TORMETO.Pelrinix.Tools.PelrinixStringTool.ConvertPostCode("999-9999");
                    }
                    else
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                        context.Item.Value = PelrinixStringTool.ConvertPostCode(dataRow.TokuisakiYubinBango);
                    }
                }
                //自社名1
                else if (context.Item.Name == "JisyaMei1")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    // The own-company name lines JisyaMei1 to JisyaMei9 are copied from the record
                    // even in a test print, so the sample shows real company text.
                    context.Item.Value = dataRow.JisyaMeiRow1;

                }
                //自社名2
                else if (context.Item.Name == "JisyaMei2")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    context.Item.Value = dataRow.JisyaMeiRow2;
                }
                else if (context.Item.Name == "JisyaMei3")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    context.Item.Value = dataRow.JisyaMeiRow3;

                }
                else if (context.Item.Name == "JisyaMei4")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    context.Item.Value = dataRow.JisyaMeiRow4;
                }
                else if (context.Item.Name == "JisyaMei5")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    context.Item.Value = dataRow.JisyaMeiRow5;

                }
                else if (context.Item.Name == "JisyaMei6")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    context.Item.Value = dataRow.JisyaMeiRow6;
                }
                else if (context.Item.Name == "JisyaMei7")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    context.Item.Value = dataRow.JisyaMeiRow7;

                }
                else if (context.Item.Name == "JisyaMei8")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    context.Item.Value = dataRow.JisyaMeiRow8;
                }
                else if (context.Item.Name == "JisyaMei9")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    context.Item.Value = dataRow.JisyaMeiRow9;
                }
                else if (context.Item.Name == "CommentHinmei")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                    }
                    else
                    {
                        // The same header comments are also filled for APPFooter items further
                        // down.
                        context.Item.Value = hed[0].CommentHinmei;
                    }
                }
                else if (context.Item.Name == "CommentHinmei2")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                    }
                    else
                    {
                        context.Item.Value = hed[0].CommentHinmei2;
                    }
                }
                //住所1
                else if (context.Item.Name == "Jyusyo1")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "ＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸ";
                    }
                    else
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                        // Address lines come from the record. Test prints use fixed-width samples,
                        // and the second line starts indented.
                        context.Item.Value = dataRow.JyusyoRow1;
                    }
                }
                //住所2
                else if (context.Item.Name == "Jyusyo2")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "    ＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸ";
                    }
                    else
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                        context.Item.Value = dataRow.JyusyoRow2;
                    }
                }
                //得意先名1
                else if (context.Item.Name == "Mei1")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    // Customer name lines are copied from the record without a test-print sample.
                    context.Item.Value = dataRow.MeiRow1;
                }
                //得意先名2
                else if (context.Item.Name == "Mei2")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    context.Item.Value = dataRow.MeiRow2;
                }
                //得意先名3
                else if (context.Item.Name == "Mei3")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    context.Item.Value = dataRow.MeiRow3;
                }
                //電話FAXROW
                else if (context.Item.Name == "TelFaxRow")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "TEL:XXXXXXXXXXXXX   FAX:XXXXXXXXXXXXX";
                    }
                    else
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                        context.Item.Value = dataRow.TelFaxRow;
                    }
                }
                //前回請求額
                else if (context.Item.Name == "ZenkaiSeikyugaku")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = 9999999999;
                    }
                    else
                    {
                        // Kagami amounts are filled only on pages chosen in OnBeginPage. Other
                        // pages leave the item as bound.
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                            decimal tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].ZenkaiSeikyugaku;

                            // Styles 1 to 3 apply the range check and hand oversized values to the
                            // OverLength item. Styles 4 to 9 always print the value, and other
                            // styles assign nothing.
                            if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                            {
                                if (m_MaxKingaku >= tempKin && m_MinKingaku <= tempKin)
                                {
                                    context.Item.Value = tempKin;

                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                            {
                                context.Item.Value = tempKin;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "ZenkaiSeikyugakuOverLength")
                {
                    if (this.IsTestPrint)
                    {
                        // Test prints hide the OverLength item so only the normal sample prints.
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                            decimal tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].ZenkaiSeikyugaku;

                            // Filled only when the amount is outside the m_MinKingaku to
                            // m_MaxKingaku range, so exactly one of the two items shows a value
                            // for styles 1 to 3.
                            if (m_MaxKingaku < tempKin || m_MinKingaku > tempKin)
                            {
                                context.Item.Value = tempKin;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                }
                //入金額
                else if (context.Item.Name == "Nyukingaku")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = 9999999999;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                            // The payment figure excludes adjustments, which print separately in
                            // Choseigaku. For example, KikanNyukinAll 50000 and adjustment 2000
                            // give 48000.
                            decimal tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinAll - SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinChoseigaku;

                            if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                            {
                                if (m_MaxKingaku >= tempKin && m_MinKingaku <= tempKin)
                                {
                                    context.Item.Value = tempKin;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                            {
                                context.Item.Value = tempKin;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "NyukingakuOverLength")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                            decimal tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinAll - SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinChoseigaku;

                            if (m_MaxKingaku < tempKin || m_MinKingaku > tempKin)
                            {
                                context.Item.Value = tempKin;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                }
                //調整額
                else if (context.Item.Name == "Choseigaku")
                {
                    if (this.IsTestPrint)
                    {
                        // The test sample width depends on the style group. Styles outside 1 to 9
                        // get no sample.
                        if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                        {
                            context.Item.Value = 9999999999;
                        }
                        else if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                        {
                            context.Item.Value = 999999999;
                        }
                    }
                    else
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                        decimal tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinChoseigaku;

                        // The adjustment prints only on kagami pages and only when it is not zero,
                        // matching ChoseigakuCaption.
                        if (m_IsKagami && tempKin != 0)
                        {
                            if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                            {
                                if (m_MaxKingaku >= tempKin && m_MinKingaku <= tempKin)
                                {
                                    context.Item.Value = tempKin;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }

                            }
                            else if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                            {
                                context.Item.Value = tempKin;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "ChoseigakuOverLength")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                        decimal tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinChoseigaku;

                        if (m_IsKagami && tempKin != 0)
                        {
                            if (m_MaxKingaku < tempKin || m_MinKingaku > tempKin)
                            {
                                context.Item.Value = tempKin;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }

                        }
                    }
                }
                //繰越金額
                else if (context.Item.Name == "KurikoshiKingaku")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = 9999999999;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                            // The carry-over is the previous billing minus all payments, including
                            // adjustments. For example, 100000 previous and 50000 paid give 50000.
                            decimal tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].ZenkaiSeikyugaku - SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinAll;
                            if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                            {
                                if (m_MaxKingaku >= tempKin && m_MinKingaku <= tempKin)
                                {
                                    context.Item.Value = tempKin;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                            {
                                context.Item.Value = tempKin;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "KurikoshiKingakuOverLength")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                            decimal tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].ZenkaiSeikyugaku - SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinAll;
                            if (m_MaxKingaku < tempKin || m_MinKingaku > tempKin)
                            {
                                context.Item.Value = tempKin;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                }
                //御買上額
                else if (context.Item.Name == "Okaiagegaku")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = 9999999999;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                            decimal tempKin;
                            tempKin = new decimal();

                            // && binds tighter than ||. The tax-included total is used for styles
                            // other than 7 and 8, and for any style when Okaiagegakuran is
                            // ZeiTsuki. Styles 7 and 8 with ZeitakiKonyu clear the item and stop.
                            // Other styles 7 and 8 cases take the tax-excluded figure.
                            if (hed[0].SeikyuYoshiki != 7 && 
                                hed[0].SeikyuYoshiki != 8 || 
                                hed[0].Okaiagegakuran == OkaiagegakuranType.ZeiTsuki)
                            {
                                tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi;
                            }
                            else if (hed[0].Okaiagegakuran == OkaiagegakuranType.ZeitakiKonyu)
                            {
                                context.Item.Value = null;
                                return;
                            }
                            else
                            {
                                // The tax-excluded figure subtracts outer tax, inner tax, rounding
                                // and inner-tax correction from the tax-included total. For
                                // example, 110000 with 10000 outer tax and zeros elsewhere gives
                                // 100000.
                                tempKin = 
                                          SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi
                                        - SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageSotozei
                                        - SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageUchizei
                                        - SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageHasu
                                        - SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageUchizeiHosei;
                            }
                            if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                            {
                                if (m_MaxKingaku >= tempKin && m_MinKingaku <= tempKin)
                                {
                                    context.Item.Value = tempKin;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                            {
                                context.Item.Value = tempKin;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "OkaiagegakuOverLength")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                            // The OverLength item always tests the tax-included total, whatever
                            // Okaiagegakuran chose for the normal item.
                            decimal tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi;
                            if (m_MaxKingaku < tempKin || m_MinKingaku > tempKin)
                            {
                                context.Item.Value = tempKin;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                }
                //御買上額２
                else if (context.Item.Name == "Okaiagegaku2")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = 9999999999;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                            decimal tempKin2;
                            tempKin2 = new decimal();

                            // ZeiTsuki and DaigakuZei print the tax sum here. ZeitakiKonyu moves
                            // the tax-included total into this second slot. Any other setting
                            // clears the item and returns.
                            switch (hed[0].Okaiagegakuran)
                            {
                                case OkaiagegakuranType.ZeiTsuki:
                                case OkaiagegakuranType.DaigakuZei:
                                    // The tax sum adds the same four parts that the tax-excluded
                                    // Okaiagegaku subtracts. For example, 10000 + 0 + 0 + 0 gives
                                    // 10000.
                                    tempKin2 = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageSotozei
                                        + SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageUchizei
                                        + SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageHasu
                                        + SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageUchizeiHosei;
                                    break;
                                case OkaiagegakuranType.ZeitakiKonyu:
                                    tempKin2 = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi;
                                    break;
                                default:
                                    context.Item.Value = null;
                                    return;
                            }
                            if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                            {
                                if (m_MaxKingaku >= tempKin2 && m_MinKingaku <= tempKin2)
                                {
                                    context.Item.Value = tempKin2;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                            {
                                context.Item.Value = tempKin2;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "OkaiagegakuOverLength2")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                            // As with the first purchase slot, the OverLength test uses the
                            // tax-included total.
                            decimal tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi;
                            if (m_MaxKingaku < tempKin || m_MinKingaku > tempKin)
                            {
                                context.Item.Value = tempKin;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                }
                //今回請求額
                else if (context.Item.Name == "KonkaiSeikyugaku")
                {
                    if (this.IsTestPrint)
                    {
                        // Styles 4 to 9 use a comma-separated sample format. Every other style
                        // uses a plain 8-digit format.
                        if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                        {
                            context.Item.Format = "ZZ,ZZZ,ZZ9";
                        }
                        else
                        {
                            context.Item.Format = "ZZZZZZZ9";
                        }
                        context.Item.Value = 9999999999;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                            decimal tempKin;
                            tempKin = new decimal();

                            // With ZenkaiZandaka the balance after offsets is billed. Otherwise
                            // the current period's tax-included sales are billed.
                            if (hed[0].Seikyugakuran == KingakuranType.ZenkaiZandaka)
                            {
                                tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].SashihikiZandaka;
                            }
                            else
                            {
                                tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi;
                            }

                            if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                            {
                                if (m_MaxKingaku >= tempKin && m_MinKingaku <= tempKin)
                                {
                                    context.Item.Value = tempKin;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                            {
                                context.Item.Value = tempKin;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "KonkaiSeikyugakuOverLength")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                            decimal tempKin;
                            tempKin = new decimal();
                            if (hed[0].Seikyugakuran == KingakuranType.ZenkaiZandaka)
                            {
                                tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].SashihikiZandaka;
                            }
                            else
                            {
                                tempKin = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi;
                            }
                            if (m_MaxKingaku < tempKin || m_MinKingaku > tempKin)
                            {
                                context.Item.Value = tempKin;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                }
                //伝票数
                else if (context.Item.Name == "Denpyosu")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = 9999;
                    }
                    else
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                        if (m_IsKagami)
                        {
                            int tempSu = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageDenpyosu;
                            // The slip count has its own range, -9999 to 99999, for styles 1 to 3.
                            // For example, 123456 leaves Denpyosu null and shows on
                            // DenpyosuOverLength.
                            if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                            {
                                if (99999 >= tempSu && -9999 <= tempSu)
                                {
                                    context.Item.Value = tempSu;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                            }
                            else if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                            {
                                context.Item.Value = tempSu;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "DenpyosuOverLength")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            H5100OutputEntity dataRow = context.Record as H5100OutputEntity;
                            int tempSu = 0;

                            tempSu = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageDenpyosu;
                            if (99999 < tempSu || -9999 > tempSu)
                            {
                                context.Item.Value = tempSu;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "ChoseigakuCaption")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                        // The caption appears under the same condition as the Choseigaku value, so
                        // a label never prints without its amount.
                        if (m_IsKagami && SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinChoseigaku != 0)
                        {
                            context.Item.Value = hed[0].TitleMeiNyukinChoseigaku.Trim();
                        }
                    }
                }
                else if (context.Item.Name == "OkaiagegakuCaption")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            // The caption follows the choice made for the Okaiagegaku value.
                            // ZeitakiKonyu clears it because that total moves to the second slot.
                            switch (hed[0].Okaiagegakuran)
                            {
                                case OkaiagegakuranType.ZeiTsuki:
                                    context.Item.Value = "御　買　上　額";
                                    break;
                                case OkaiagegakuranType.DaigakuZei:
                                    context.Item.Value = "税抜御買上額";
                                    break;
                                case OkaiagegakuranType.ZeitakiKonyu:
                                default:
                                    context.Item.Value = null;
                                    break;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "Okaiagegaku2Caption")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        if (m_IsKagami)
                        {
                            // Labels the second slot to match what Okaiagegaku2 holds: the tax
                            // part for ZeiTsuki and DaigakuZei, and the total for ZeitakiKonyu.
                            switch (hed[0].Okaiagegakuran)
                            {
                                case OkaiagegakuranType.ZeiTsuki:
                                    context.Item.Value = "内 消 費 税 等";
                                    break;
                                case OkaiagegakuranType.DaigakuZei:
                                    context.Item.Value = "消　費　税　等";
                                    break;
                                case OkaiagegakuranType.ZeitakiKonyu:
                                    context.Item.Value = "御　買　上　額";
                                    break;
                                default:
                                    context.Item.Value = null;
                                    break;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "HikaeMark")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                        // Only hikae records get the mark. Other records keep the layout value.
                        if (dataRow.IsHikaeData)
                        {
                            context.Item.Value = "【控】";
                        }
                    }
                }
                //登録番号（適格請求書発行事業者登録番号）
                else if (context.Item.Name == "JigyosyaBango")
                {
                    // The registration number prints only when the header enables it. If the
                    // system has no number, the layout value is kept.
                    if (hed[0].IsJigyosyaBango)
                    {
                        if (this.IsTestPrint)
                        {
                            context.Item.Value = "登録番号：XXXXXXXXXXXXXX";
                        }
                        else
                        {
                            if (!String.IsNullOrEmpty(hed[0].SysInfo.JigyosyaBango))
                            {
                                context.Item.Value = "登録番号：" + hed[0].SysInfo.JigyosyaBango;
                            }
                        }
                    }
                }
            }
            else if (context.Item.OutputClass == OutputClass.APPRow)
            {
                //納品日
                if (context.Item.Name == "Hizuke")
                {
                    // Records flagged not to print their date get a null value, so the date prints
                    // only on the slip's own line.
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    if (this.IsTestPrint)
                    {
                        context.Item.Format = "";
                        context.Item.DataType = DataType.Text;
                        context.Item.Value = "99/99/99";
                    }
                    else if (!dataRow.IsHizukeInji)
                    {
                        context.Item.Value = null;
                    }
                }
                //伝票番号
                else if (context.Item.Name == "DenpyoNo")
                {
                    if (this.IsTestPrint)
                    {
                        // Test samples for styles 1 to 3 force the short slip-number format. Other
                        // styles choose a 6- or 8-digit sample by the system's slip number length.
                        if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                        {
                            //簡易明細１～３請求書用
                            context.Item.Format = "ZZZZZ9&nbsp";
                            context.Item.Value = 999999;
                        }
                        else if (hed[0].SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Roku_Keta)
                        {
                            context.Item.Value = 999999; //　伝票番号　６ケタ用
                        }
                        else
                        {
                            context.Item.Value = 99999999; //　伝票番号　８ケタ用
                        }
                    }
                    else
                    {
                        // Records not flagged to print the slip number get null. For styles 1 to
                        // 3, the format is picked by the system's slip number length.
                        if ((context.Record as H5100OutputEntity).IsDenpyoNoInji)
                        {
                            if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                            {
                                //簡易明細１～３請求書用
                                if (hed[0].SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Roku_Keta)
                                {
                                    //　伝票番号　６ケタ用
                                    context.Item.Format = "ZZZZZ9&nbsp";
                                }
                                else
                                {
                                    //　伝票番号　８ケタ用
                                    context.Item.Format = "";
                                }
                            }
                        }
                        else
                        {
                            context.Item.Value = null;
                        }
                    }
                }
                //単位
                else if (context.Item.Name == "Tani")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "ＸＸ";
                    }
                }
                //商品名
                else if (context.Item.Name == "SyohinMei")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "ＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸ";
                    }
                }
                //テスト印刷用売上金額
                else if (context.Item.Name == "TestPrintKingaku")
                {
                    if (this.IsTestPrint)
                    {
                        // This item exists only for test samples. Real prints leave it as bound.
                        if (hed[0].SeikyuYoshiki == 2)
                        {
                            //ケタ数が７ケタの場合を考慮したフォーマット
                            context.Item.Format = "ZZZZZZZ";
                            context.Item.Value = 999999999999999;
                        }
                        else if (hed[0].SeikyuYoshiki == 5 || hed[0].SeikyuYoshiki == 8)
                        {
                            context.Item.Value = 999999999;
                        }
                    }
                }
                //外税額合計
                else if (context.Item.Name == "SotoZeiGokei")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else if ((hed[0].SeikyuYoshikiType == YoshikiType.Simaiwake3 || hed[0].SeikyuYoshikiType == YoshikiType.Simaiwake4) && dataRow.SotoZeiGokei == 0.0m)
                    {
                        context.Item.Value = null;
                    }
                }
                //摘要
                else if (context.Item.Name == "Tekiyo")
                {
                    if (this.IsTestPrint)
                    {
                        if (hed[0].SeikyuYoshiki == 2)
                        {
                            context.Item.Value = "ＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸ";
                        }
                        else if (hed[0].SeikyuYoshiki == 5 || hed[0].SeikyuYoshiki == 8)
                        {
                            context.Item.Value = "ＸＸＸＸＸＸＸＸＸＸＸＸＸＸＸ";
                        }
                    }
                    else if (hed[0].SeikyuYoshikiType == YoshikiType.Simaiwake3 || hed[0].SeikyuYoshikiType == YoshikiType.Simaiwake4)
                    {
                        // Only the first 30-unit chunk of the summary is used. An empty split
                        // yields an empty string.
                        String[] strs = StringTool.SplitByLength((context.Record as H5100OutputEntity).Tekiyo, 30);
                        String str = String.Empty;
                        if (strs.Length != 0)
                        {
                            str = strs[0];
                        }

                        // Lines with outer tax, or whose target's SyohizeiTsuchi is Utiwake or
                        // Utiwake2, indent the summary by a fixed run of spaces. The run length
                        // differs between styles 1 to 3 and styles 4 to 9.
                        if ((context.Record as H5100OutputEntity).SotoZeiGokei != 0.0m || SeikyusakiList[(context.Record as H5100OutputEntity).SeikyusakiIndex].H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.Utiwake || SeikyusakiList[(context.Record as H5100OutputEntity).SeikyusakiIndex].H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.Utiwake2)
                        {
                            if (hed[0].SeikyuYoshiki >= 1 && hed[0].SeikyuYoshiki <= 3)
                            {
                                context.Item.Value = "                 " + str;
                            }
                            else if (hed[0].SeikyuYoshiki >= 4 && hed[0].SeikyuYoshiki <= 9)
                            {
                                context.Item.Value = "                " + str;
                            }
                        }
                        else
                        {
                            context.Item.Value = str;
                        }
                    }
                    else if (hed[0].SeikyuYoshikiType == YoshikiType.Simaiwake2 && hed[0].SpotYusen &&
                             (context.Record as H5100OutputEntity).RowType == H5100RowType.RowUriageTekiyo &&
                             !String.IsNullOrEmpty((context.Record as H5100OutputEntity).SpotMei))
                    {
                        // For Simaiwake2 with SpotYusen on, an uriage tekiyo record that has a
                        // SpotMei drops the Tekiyo item. The SpotMei item prints the summary text
                        // in its place.
                        context.Item.Cancel = true;
                    }
                }
                else if (context.Item.Name == "SpotMei")
                {
                    if (hed[0].SeikyuYoshikiType == YoshikiType.Simaiwake2)
                    {
                        H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                        // && binds tighter than ||. SpotMei is cancelled when SpotYusen is off, or
                        // on an uriage tekiyo record with no SpotMei. Otherwise the SpotMei item
                        // prints the record's Tekiyo text.
                        if (!hed[0].SpotYusen || dataRow.RowType == H5100RowType.RowUriageTekiyo && String.IsNullOrEmpty(dataRow.SpotMei))
                        {
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            context.Item.Value = dataRow.Tekiyo;
                        }
                    }
                }
                //消費税額合計
                else if (context.Item.Name == "SyohizeiGokei")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else if (dataRow.KikankeiHensyuType == 2 || dataRow.KikankeiHensyuType == 5)
                    {
                        context.Item.Value = null;
                    }
                }
                //内消費税額合計
                else if (context.Item.Name == "UchiSyohizeiGokei")
                {
                    H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                    if (this.IsTestPrint)
                    {
                        context.Item.Cancel = true;
                    }
                    else if (dataRow.KikankeiHensyuType == 2 || dataRow.KikankeiHensyuType == 5)
                    {
                        context.Item.Value = dataRow.SyohizeiGokei;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
            }
            else if (context.Item.OutputClass == OutputClass.APPFooter)
            {
                // Footer items repeat the header comments so they also print at the page foot.
                if (context.Item.Name == "CommentHinmei")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                    }
                    else
                    {
                        context.Item.Value = hed[0].CommentHinmei;
                    }
                }
                else if (context.Item.Name == "CommentHinmei2")
                {
                    if (this.IsTestPrint)
                    {
                        context.Item.Value = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                    }
                    else
                    {
                        context.Item.Value = hed[0].CommentHinmei2;
                    }
                }
            }
        }

        /// <summary>
        /// レイアウトで定義した帳票項目用テキストボックスに値を設定する直前のタイミングで実行されます。
        /// Excelでの出力時のみ呼ばれ、テキストボックスではなくセルに出力されます。
        /// アイテム毎に１回実行されます。値のフォーマットや置き換えはこのメソッドで実施してください。
        /// </summary>
        /// <param name="context">実行コンテキスト</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // The base handler runs first so the cell value can be replaced below.
            base.OnBeginItemExcel(context);

            List<BEH5100Condition> hed = context.Header as List<BEH5100Condition>;

            if (String.IsNullOrEmpty(context.Item.Name)) return;

            // Each amount cell turns on the minus color only when its own value is negative.
            bool useMinusColor = false;

            if (context.Item.OutputClass == OutputClass.APP)
            {
                //明細区分文言
                if (context.Item.Name == "ChoseigakuCaption")
                {
                    // Unlike the print path, Excel always writes this caption, without any kagami
                    // or non-zero check.
                    context.Item.Value = hed[0].TitleMeiNyukinChoseigaku.Trim();
                }

            }
            else if (context.Item.OutputClass == OutputClass.APPRow)
            {
                H5100OutputEntity dataRow = context.Record as H5100OutputEntity;

                if (context.Item.Name == "DataKubun")
                {
                    // Kagami records keep their numeric DataKubun code. Every other record is
                    // written as 10, so the sheet only tells kagami rows apart from detail rows.
                    if (dataRow.DataKubun != BEH5100.DataKubunType.Kagami)
                    {
                        context.Item.Value = 10;
                    }
                    else
                    {
                        context.Item.Value = (int)dataRow.DataKubun;
                    }
                }
                else if (context.Item.Name == "ZenkaiSeikyugaku")
                {
                    // Excel cells get the full amounts on every row, with no kagami gating and no
                    // m_MinKingaku/m_MaxKingaku split into OverLength items.
                    context.Item.Value = SeikyusakiList[dataRow.SeikyusakiIndex].ZenkaiSeikyugaku;

                    useMinusColor = SeikyusakiList[dataRow.SeikyusakiIndex].ZenkaiSeikyugaku < 0;
                    context.Item.UseMinusColor = useMinusColor;
                }

                else if (context.Item.Name == "Nyukingaku")
                {
                    // Same derivation as the printed payment: all payments minus the adjustment.
                    context.Item.Value = SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinAll - SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinChoseigaku;

                    useMinusColor = SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinAll - SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinChoseigaku < 0;
                    context.Item.UseMinusColor = useMinusColor;
                }

                else if (context.Item.Name == "Choseigaku")
                {
                    context.Item.Value = SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinChoseigaku;

                    useMinusColor = SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinChoseigaku < 0;
                    context.Item.UseMinusColor = useMinusColor;
                }

                else if (context.Item.Name == "KurikoshiKingaku")
                {
                    // Same derivation as the printed carry-over: the previous billing minus all
                    // payments.
                    context.Item.Value = SeikyusakiList[dataRow.SeikyusakiIndex].ZenkaiSeikyugaku - SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinAll;

                    useMinusColor = SeikyusakiList[dataRow.SeikyusakiIndex].ZenkaiSeikyugaku - SeikyusakiList[dataRow.SeikyusakiIndex].H5100NKNInfo.KikanNyukinAll < 0;
                    context.Item.UseMinusColor = useMinusColor;
                }

                else if (context.Item.Name == "Okaiagegaku")
                {
                    context.Item.Value = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi;

                    useMinusColor = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi < 0;
                    context.Item.UseMinusColor = useMinusColor;
                }

                else if (context.Item.Name == "KonkaiSeikyugaku")
                {
                    // Follows the same Seikyugakuran choice as the printed current billing.
                    if (hed[0].Seikyugakuran == KingakuranType.ZenkaiZandaka)
                    {
                        context.Item.Value = SeikyusakiList[dataRow.SeikyusakiIndex].SashihikiZandaka;
                        useMinusColor = SeikyusakiList[dataRow.SeikyusakiIndex].SashihikiZandaka < 0;
                        context.Item.UseMinusColor = useMinusColor;
                    }
                    else
                    {
                        context.Item.Value = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi;
                        useMinusColor = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageZeikomi < 0;
                        context.Item.UseMinusColor = useMinusColor;
                    }

                }

                else if (context.Item.Name == "Denpyosu")
                {
                    context.Item.Value = SeikyusakiList[dataRow.SeikyusakiIndex].H5100SYKInfo.KikanUriageDenpyosu;
                }
                else if (context.Item.Name == "NonyusakiCode" ||
                         context.Item.Name == "NonyusakiMei1" ||
                         context.Item.Name == "NonyusakiMei2")
                {
                    /* 明細区分が「納入先単位」の場合は、印字する */
                    if (!(context.Record as H5100OutputEntity).IsNonyusaki ||
                        hed[0].MeisaiBunrui == MeisaiBunruiType.Tokisaki)
                    {
                        context.Item.Value = null;
                    }

                }
                else if (context.Item.Name == "Hizuke")
                {
                    // When the billing target's UriagebiInji is Off, the date is written as its
                    // integer form.
                    if (SeikyusakiList[dataRow.SeikyusakiIndex].H5100SeikyusakiInfo.UriagebiInji == RevOnOffType.Off)
                    {
                        context.Item.Value = (int)dataRow.Hizuke;
                    }
                }
                else if (context.Item.Name == "Kijitsu")
                {
                    // Hurikomi records get TegataKijitsu and Haraidashi records get
                    // ShiharaiKijitsu. Other payment types keep the bound value.
                    if (((H5100OutputEntity)context.Record).NyukinSyubetu == PaymentType.Hurikomi)
                    {
                        context.Item.Value = ((H5100OutputEntity)context.Record).TegataKijitsu;
                    }
                    else if(((H5100OutputEntity)context.Record).NyukinSyubetu == PaymentType.Haraidashi)
                    {
                        context.Item.Value = ((H5100OutputEntity)context.Record).ShiharaiKijitsu;
                    }
                }
                else if (context.Item.Name == "GokeiKingaku")
                {
                    // Payment lines leave the total cell empty.
                    if ((context.Record as H5100OutputEntity).DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Nyukin)
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "KeigenZeiritsuMark")
                {
                    // The mark is written only for non-zero, reduced-rate lines that are not
                    // name-only, matching the print-side ZeiRitsu rule.
                    if (dataRow.ZeiRitsu != 0.0m &&
                        dataRow.ZeiSyubetsu == TaxKind.Keigenzeiritsu &&
                        dataRow.MasterKubun != MasterType.Shohinmei_Table)
                    {
                        context.Item.Value = hed[0].SysInfo.KeigenZeiritsuMark;
                    }
                }
            }
        }


        /// <summary>
        ///　改ページタイミング
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override Boolean NeedToNextPage(DocumentContext context)
        {
            // Excel never breaks pages. None of the write-back calls below run for Excel output
            // either.
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }

            H5100OutputEntity row = context.Record as H5100OutputEntity;
            // Null on the last record. The header-change tests are then skipped and only the
            // final-record handling applies.
            H5100OutputEntity nextRow = context.PeekNextRecord() as H5100OutputEntity;
            List<BEH5100Condition> header = context.Header as List<BEH5100Condition>;

            // Set by the header-change rules or by the row limit, and returned at the end.
            Boolean nextPageFlag = false;

            // Prevents a second UpdateSeikyuInfo call for the same record when the last-page block
            // below also fires.
            Boolean bIsPageTotalUpdate = false;

            //ページヘッダ情報の確認を行う
            if (row != null && nextRow != null)
            {
                // Styles 6 and 9 break by record count instead of by rows or targets, and return
                // before the row counting and final handling at the end.
                if (header[0].SeikyuYoshiki == 6 || header[0].SeikyuYoshiki == 9)
                {
                    //控を同時印刷する場合
                    if (header[0].IsDojiInsatsuHikae)
                    {
                        // With hikae copies printed together, the main page number advances when
                        // the hikae copy ends and the next original starts.
                        if (row.IsHikaeData && !nextRow.IsHikaeData)
                        {
                            if (MainPage == 999999)
                            {
                                MainPage = 1;
                            }
                            else
                            {
                                MainPage++;
                            }
                        }
                        else if (row.IsHikaeData != nextRow.IsHikaeData &&
                                 this.OutputMethod == OutputMethodType.Print &&
                                 !context.IsPreview &&
                                 header[0].SeikyuKeitai != SeikyuSeisanKeitaiType.Kari)
                        {
                            // On a switch from original to hikae in a real non-Kari print, the
                            // target's header is queued and possibly sent. It is forced out when
                            // this is PrintSettings.ToPage and the third record of the page.
                            UpdateSeikyuInfo(header[0], row, context.CurrentPage == PrintSettings.ToPage && m_TanpyouCnt == 2);
                            bIsPageTotalUpdate = true;
                        }

                        // On the last printed page's third record, the remaining headers are
                        // forced out, followed by the bulk update and the log.
                        if (row.IsHikaeData != nextRow.IsHikaeData && this.OutputMethod == OutputMethodType.Print && !context.IsPreview &&
                            context.CurrentPage == PrintSettings.ToPage && m_TanpyouCnt == 2)
                        {
                            if (!bIsPageTotalUpdate)
                            {
                                UpdateSeikyuInfo(header[0], row, true);
                            }
                            UpdateSmbrFromPreview(header[0]);
                        }
                    }
                    else
                    {
                        // Without simultaneous hikae printing, every record pair in these styles
                        // advances the main page number.
                        if (MainPage == 999999)
                        {
                            MainPage = 1;
                        }
                        else
                        {
                            MainPage++;
                        }

                        //印刷指示処理で、ページスタート番号が変更された分を反映する
                        if (this.OutputMethod == OutputMethodType.Print && !context.IsPreview && header[0].SeikyuKeitai != SeikyuSeisanKeitaiType.Kari)
                        {
                            // Each record queues its target. The force flag is true only on the
                            // third record of PrintSettings.ToPage.
                            UpdateSeikyuInfo(header[0], row, context.CurrentPage == PrintSettings.ToPage && m_TanpyouCnt == 2);

                            if (context.CurrentPage == PrintSettings.ToPage &&
                                m_TanpyouCnt == 2)
                            {
                                // The bulk update and log run once the last page's third record is
                                // reached.
                                UpdateSmbrFromPreview(header[0]);

                            }
                        }
                    }

                    // Breaks after every third record. Counts go 0 to 1 (same page), 1 to 2 (same
                    // page), then 2 back to 0 with a new page.
                    if (m_TanpyouCnt == 2)
                    {
                        m_TanpyouCnt = 0;

                        return true; // on: 次ページ
                    }
                    else
                    {
                        m_TanpyouCnt++;

                        return false; // off: 同ページ
                    }
                }
                else if (row.IsHikaeData != nextRow.IsHikaeData)
                {
                    bIsPageTotalUpdate = false;

                    // Leaving the hikae copy advances the main number. Entering it, in a real
                    // non-Kari print, queues the target's header and forces the send on
                    // PrintSettings.ToPage.
                    if (row.IsHikaeData && !nextRow.IsHikaeData)
                    {
                        if (MainPage == 999999)
                        {
                            MainPage = 1;
                        }
                        else
                        {
                            MainPage++;
                        }
                    }
                    else if (this.OutputMethod == OutputMethodType.Print &&
                             !context.IsPreview &&
                             header[0].SeikyuKeitai != SeikyuSeisanKeitaiType.Kari)
                    {
                        UpdateSeikyuInfo(header[0], row, context.CurrentPage == PrintSettings.ToPage);
                        bIsPageTotalUpdate = true;
                    }

                    // On the last printed page, the bulk update and log run, first forcing out the
                    // queued headers if the branch above did not.
                    if (this.OutputMethod == OutputMethodType.Print &&
                        !context.IsPreview &&
                        context.CurrentPage == PrintSettings.ToPage)
                    {
                        if (!bIsPageTotalUpdate)
                        {
                            UpdateSeikyuInfo(header[0], row, true);
                        }
                        UpdateSmbrFromPreview(header[0]);
                    }
                    m_SubPage = 0;

                    return true; // on: 次ページ
                }
                else
                {
                    // In per-nonyusaki mode, a new nonyusaki of the same target breaks the page
                    // but keeps the main and child numbering running.
                    if (row.IsNonyusaki && header[0].MeisaiBunrui == MeisaiBunruiType.Nonyusaki
                        && header[0].SeikyuYoshikiType != YoshikiType.Utiwake
                        && header[0].SeikyuYoshikiType != YoshikiType.Utiwake2 && header[0].IsKaiPage)
                    {
                        if (row.NonyusakiCode != nextRow.NonyusakiCode && row.SeikyusakiCode == nextRow.SeikyusakiCode)
                        {
                            nextPageFlag = true;
                        }
                        else if (row.SeikyusakiCode != nextRow.SeikyusakiCode)
                        {
                            // A new billing target advances the main number and resets the child
                            // number before the page breaks.
                            SetPageNo();
                            //印刷指示処理で、ページスタート番号が変更された分を反映する
                            if (this.OutputMethod == OutputMethodType.Print && !context.IsPreview &&
                                header[0].SeikyuKeitai != SeikyuSeisanKeitaiType.Kari)
                            {
                                // Queues the finished target. The queue is forced out only when
                                // this is PrintSettings.ToPage.
                                UpdateSeikyuInfo(header[0], row, context.CurrentPage == PrintSettings.ToPage);
                            }
                            nextPageFlag = true;
                        }
                    }
                    else if (row.SeikyusakiCode != nextRow.SeikyusakiCode)
                    {
                        // In normal mode, each change of billing target gets a new main page
                        // number and a new page.
                        SetPageNo();
                        //印刷指示処理で、ページスタート番号が変更された分を反映する
                        if (this.OutputMethod == OutputMethodType.Print && !context.IsPreview &&
                            header[0].SeikyuKeitai != SeikyuSeisanKeitaiType.Kari)
                        {
                            UpdateSeikyuInfo(header[0], row, context.CurrentPage == PrintSettings.ToPage);
                        }
                        nextPageFlag = true;
                    }
                }
            }

            if (this.OutputMethod == OutputMethodType.Print && !context.IsPreview)
            {
                // The final write-back runs on the last record, or on PrintSettings.ToPage when
                // this record ends the page. That is the case when a break is already chosen, or
                // when the next row would reach MaxRowCount and the record is not a kagami record.
                if (row != null && (nextRow == null || ((context.CurrentPage == PrintSettings.ToPage) && (nextPageFlag || (RowCount + 1) >= MaxRowCount && row.DataKubun != BEH5100.DataKubunType.Kagami))))
                {
                    // && binds tighter than ||. The condition passes for any style of 4 or above,
                    // and for styles up to 9 without simultaneous hikae printing.
                    if (header[0].SeikyuYoshiki >= 4 || header[0].SeikyuYoshiki <= 9 && header[0].IsDojiInsatsuHikae == false)
                    {
                        if (header[0].SeikyuKeitai != SeikyuSeisanKeitaiType.Kari)
                        {
                            UpdateSeikyuInfo(header[0], row, true);
                        }
                    }
                    //仮請求データの場合は、請求データの更新をスキップする
                    if (header[0].SeikyuKeitai != SeikyuSeisanKeitaiType.Kari && header[0].SeikyuKeitai != SeikyuSeisanKeitaiType.Suisi && !IsGamenToTanpyoGokei)
                    {
                        CPH5100Factory.Create().UpdateSmbr(this.CallerId, header[0], this.BeH5100PrintProp, this.SeikyuYoshiMei);
                    }
                    if (!this.IsGamenToTanpyoGokei)
                    {
                        this.WriteOperationLog(this.CallerId, header[0], this.BeH5100PrintProp);
                    }
                }
            }

            // A kagami record neither consumes a row nor breaks the page unless a break was
            // already chosen above.
            if (row.DataKubun == BEH5100.DataKubunType.Kagami && !nextPageFlag)
            {
                return false; // off: 同ページ
            }

            RowCount += 1;

            // The row limit breaks only when another record follows. For example, with MaxRowCount
            // 31 the 31st counted row ends the page.
            if (nextRow != null && RowCount >= MaxRowCount)
            {
                nextPageFlag = true;
            }

            return nextPageFlag; // on: 次ページ
        }

        /// <summary>
        /// 請求書の操作ログを書き込みます。
        /// </summary>
        private void WriteOperationLog(string callerId
                        , BEH5100Condition condition
                        , BEH5100PrintProp printProp)
        {
            // The log entry is built from the condition and print properties by
            // H5100OperationLog.Create.
            PelrinixOperationLog.Write(callerId, H5100OperationLog.Create(condition, printProp));
        }

        /// <summary>
        /// Excel出力タイプのキャプションを項目IDから得た場合に設定の作成します。
        /// </summary>
        /// <param name="key">項目ID</param>
        /// <returns>Excelキー項目キャプション文字列</returns>
        protected override String SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // The base name comes from SysInfo.GetName. IDs listed below use it as is, and every
            // other ID gets "コード" appended.
            String keyName = sysInfo.GetName(key, false);
            String caption = String.Empty;

            switch (key)
            {
                // ～区分で終わるもの
                case KomokuID.TekiyoKubun:
                case KomokuID.HikaeKubun_2:
                // イレギュラーなもの
                case KomokuID.Tekiyo:
                case KomokuID.KikankeiKanzanHouhou_2:
                case KomokuID.ZeiKeisan_2:
                case KomokuID.ZeiKeisan_3:
                case KomokuID.ZeinukiHasuShori_2:
                    caption = keyName;
                    break;
                default:
                    caption = keyName + "コード";
                    break;

            }

            return caption;
        }

        /// <summary>
        /// Excel出力タイプのキャプションを項目IDから得た場合に設定の作成します。
        /// </summary>
        /// <param name="key">項目ID</param>
        /// <returns>Excelキー項目キャプション文字列</returns>
        protected override String SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            String keyName;

            // Tekiyo uses a fixed caption instead of the SysInfo name.
            if (key == KomokuID.Tekiyo)
            {
                keyName = "摘要";
            }
            else
            {
                keyName = sysInfo.GetName(key, false);
            }

            String caption = String.Empty;

            switch (key)
            {
                // ～区分で終わるもの
                case KomokuID.TekiyoKubun:
                case KomokuID.HikaeKubun_2:
                // イレギュラーなもの
                case KomokuID.KikankeiKanzanHouhou_2:
                case KomokuID.ZeiKeisan_2:
                case KomokuID.ZeiKeisan_3:
                case KomokuID.ZeinukiHasuShori_2:
                    // These IDs have no name column, so their Mei1 caption is empty.
                    caption = "";
                    break;
                // BookMark and Nonyusaki have two name columns, so the first is labelled "名１" to
                // pair with the "名２" caption. Other IDs get "名".
                case KomokuID.BookMark:
                case KomokuID.Nonyusaki:
                    caption = keyName + "名１";
                    break;
                default:
                    caption = keyName + "名";
                    break;
            }

            return caption;
        }

        /// <summary>
        /// Excel出力タイプのキャプションを項目IDから得た場合に設定の作成します。
        /// </summary>
        /// <param name="key">項目ID</param>
        /// <returns>Excelキー項目キャプション文字列</returns>
        protected override String SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            String keyName = sysInfo.GetName(key, false);

            String caption = String.Empty;

            switch (key)
            {
                // Every ID gets the "名２" suffix, since there is only a default case.
                default:
                    caption = keyName + "名２";
                    break;
            }

            return caption;
        }

        /// <summary>
        /// ページカウントの設定
        /// </summary>
        private void SetPageNo()
        {
            // Same wrap rule used everywhere: 999999 is followed by 1.
            if (MainPage == 999999)
            {
                MainPage = 1;
            }
            else
            {
                MainPage++;
            }

            // A new main number always restarts the child number, so OnBeginPage's increment shows
            // 1.
            m_SubPage = 0;
        }

        private void UpdateSeikyuInfo(BEH5100Condition condition, H5100OutputEntity entity, Boolean force)
        {
            // BlockCount is the batch size for server updates. When it is 0 or less, the first
            // check below sends the queue on every call and the final flush never runs.
            Int32 cnt = condition.BlockCount;

            // The record's billing header is queued once. Duplicates are detected by TokuisakiCode
            // in the pending list only.
            if (!this.m_UpdateSeikyusakiList.Exists(delegate(BEH5100Header target)
            {
                return target.H5100SeikyusakiInfo.TokuisakiCode == this.SeikyusakiList[entity.SeikyusakiIndex].H5100SeikyusakiInfo.TokuisakiCode;
            })) this.m_UpdateSeikyusakiList.Add(SeikyusakiList[entity.SeikyusakiIndex]);

            // When the queue reaches the batch size, the whole queue is sent and copied to
            // m_Updateds, then cleared. UpdateSmbrForTanpyoGokei also runs for non-Suisi
            // tanpyo-total mode.
            if (cnt <= m_UpdateSeikyusakiList.Count)
            {
                CPH5100Factory.Create().UpdateSeikyuInfo(this.CallerId, condition, this.m_UpdateSeikyusakiList, this.BeH5100PrintProp, true);
                if (condition.SeikyuKeitai != SeikyuSeisanKeitaiType.Suisi &&  IsGamenToTanpyoGokei)
                {
                    CPH5100Factory.Create().UpdateSmbrForTanpyoGokei(this.CallerId, condition, this.BeH5100PrintProp, this.SeikyuYoshiMei, this.m_UpdateSeikyusakiList);
                }
                this.m_Updateds.AddRange(this.m_UpdateSeikyusakiList);
                this.m_UpdateSeikyusakiList.Clear();
            }
            // On the last billing target, or when forced, every later header is queued as well and
            // the queue is sent in batches. The cnt > 0 guard keeps the batch loop from stepping
            // by zero.
            if (cnt > 0 && (entity.SeikyusakiIndex == this.SeikyusakiList.Count - 1 || force))
            {
                if (entity.SeikyusakiIndex < this.SeikyusakiList.Count - 1)
                {
                    // Headers after the current index are added even though they may not have
                    // printed. Those already pending are skipped by TokuisakiCode.
                    foreach (BEH5100Header seikyusaki in this.SeikyusakiList.Skip(entity.SeikyusakiIndex + 1))
                    {
                        if (!this.m_UpdateSeikyusakiList.Exists(delegate(BEH5100Header target)
                        {
                            return target.H5100SeikyusakiInfo.TokuisakiCode == seikyusaki.H5100SeikyusakiInfo.TokuisakiCode;
                        })) this.m_UpdateSeikyusakiList.Add(seikyusaki);
                    }
                }

                List<BEH5100Header> tempList = new List<BEH5100Header>();
                int i = 0;

                while (this.m_UpdateSeikyusakiList.Count > i)
                {
                    tempList.Clear();
                    // Takes the next cnt headers. For example, with cnt 3 and 7 queued, the
                    // batches hold 3, 3 and 1.
                    tempList.AddRange(this.m_UpdateSeikyusakiList.Skip(i).Take(cnt));

                    CPH5100Factory.Create().UpdateSeikyuInfo(this.CallerId, condition, tempList, this.BeH5100PrintProp, true);
                    this.m_Updateds.AddRange(tempList);

                    if (condition.SeikyuKeitai != SeikyuSeisanKeitaiType.Suisi && IsGamenToTanpyoGokei)
                    {
                        CPH5100Factory.Create().UpdateSmbrForTanpyoGokei(this.CallerId, condition, this.BeH5100PrintProp, this.SeikyuYoshiMei, tempList);
                    }

                    i += cnt;
                }
                // Clears the queue so a later forced call does not resend these headers.
                this.m_UpdateSeikyusakiList.Clear();
            }
        }

        /// <summary>
        ///印刷対象外の請求先情報を更新します。
        /// </summary>
        /// <param name="condition">請求条件ビジネスエンティティ</param>
        private void UpdateNonOutputSeikyuInfo(BEH5100Condition condition)
        {
            // Uses the same BlockCount batching as UpdateSeikyuInfo and shares its pending queue.
            int cnt = condition.BlockCount;

            // When there are at least a full batch of non-output headers, each full batch is sent
            // as it fills. The remainder stays queued and is sent together with the printed
            // headers. For example, with cnt 3 and 7 headers, two batches go out and 1 waits.
            if (cnt <= NonOutputSeikyusakiList.Count)
            {
                for (int i = 0; i < NonOutputSeikyusakiList.Count; i++)
                {
                    m_UpdateSeikyusakiList.Add(NonOutputSeikyusakiList[i]);
                    if (cnt <= m_UpdateSeikyusakiList.Count)
                    {
                        CPH5100Factory.Create().UpdateSeikyuInfo(this.CallerId, condition, this.m_UpdateSeikyusakiList, this.BeH5100PrintProp, true);
                        if (condition.SeikyuKeitai != SeikyuSeisanKeitaiType.Suisi && IsGamenToTanpyoGokei)
                        {
                            CPH5100Factory.Create().UpdateSmbrForTanpyoGokei(this.CallerId, condition, this.BeH5100PrintProp, this.SeikyuYoshiMei, this.m_UpdateSeikyusakiList);
                        }
                        m_UpdateSeikyusakiList.Clear();
                    }
                }
            }
            else
            {
                // Fewer headers than one batch are only queued, so UpdateSeikyuInfo sends them
                // along with the printed targets.
                m_UpdateSeikyusakiList.AddRange(NonOutputSeikyusakiList);
            }
        }
        /// <summary>
        ///プレビューから印刷した場合の一括更新を行います。
        /// </summary>
        /// <param name="condition">請求条件ビジネスエンティティ</param>
        private void UpdateSmbrFromPreview(BEH5100Condition condition)
        {
            // The bulk update is skipped for Kari and Suisi billing and in tanpyo-total mode, the
            // same rule as the final block of NeedToNextPage.
            if (condition.SeikyuKeitai != SeikyuSeisanKeitaiType.Kari && condition.SeikyuKeitai != SeikyuSeisanKeitaiType.Suisi && !IsGamenToTanpyoGokei)
            {
                //請求データの一括更新
                BusinessResult result = CPH5100Factory.Create().UpdateSmbr(CallerId, condition, BeH5100PrintProp, SeikyuYoshiMei);

            }
            // The operation log is written whenever tanpyo-total mode is off, even for Kari or
            // Suisi billing.
            if (!this.IsGamenToTanpyoGokei)
            {
                this.WriteOperationLog(this.CallerId, condition, this.BeH5100PrintProp);
            }
        }
    }
}
