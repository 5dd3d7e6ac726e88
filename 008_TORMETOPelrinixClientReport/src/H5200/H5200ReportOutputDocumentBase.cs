/*
 * Adjusts the layout of a billing-list report for both printed and Excel output, using the first
 * BEH5200Condition in the header list to decide what to do. SetRowType maps each record's data
 * kind to a row-layout name, and the item hooks then fill, reformat or blank individual fields.
 * Instance fields remember the last customer code and billing period that were printed, so a
 * repeated customer is not printed again. When the tax-rate breakdown option is on, printed output
 * inserts a second-line row after lines that have no breakdown, and NeedToNextPage keeps a line
 * together with the rows that follow it. Excel output instead spreads the breakdown values across
 * numbered columns built from UsingZeiritsuList.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.H5200;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    class H5200ReportOutputDocumentBase : PelrinixReportOutputDocumentBase<BEH5200Condition>
    {
        #region define private instance

        /// <summary>前回取得した得意先コード</summary>
        string m_PrevTokuisakiCode = string.Empty;
        /// <summary>前回取得した請求期間（開始）</summary>
        IntDate m_PrevSeikyuKikankaishi = IntDate.Empty;
        /// <summary>前回取得した請求期間（終了）</summary>
        IntDate m_PrevSeikyuKikanSyuryo = IntDate.Empty;
        #endregion

        /// <summary>
        /// ドキュメント出力前の処理です。
        /// </summary>
        /// <param name="context">ドキュメント出力時の状態</param>
        protected override void OnBeginDocument(DocumentContext context)
        {
            base.OnBeginDocument(context);
            // Clearing the remembered customer code means the first customer row of a new document
            // prints its code and name. Only the code is cleared; the stored period is compared
            // only after a code match, and by then a printed customer row has overwritten it.
            this.m_PrevTokuisakiCode = string.Empty;
        }

        /// <summary>
        /// ページ出力前の処理です。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginPage(DocumentContext context)
        {
            base.OnBeginPage(context);
            // The as-cast yields null if the header is not a List<BEH5200Condition>, and head[0]
            // then throws. Every hook here relies on the header holding at least one condition.
            List<BEH5200Condition> head = context.Header as List<BEH5200Condition>;
            if (context.OutputType == OutputType.Excel)
            {
                // Only the Excel sheet name depends on the output target: Period gets the
                // customer-list-per-period title, and any other target gets the
                // billing-dates-per-customer title.
                if (head[0].OutputTarget == OutputTargetTMSJ.Period)
                {
                    context.SheetName = "請求一覧表(請求期間の得意先一覧)";
                }
                else
                {
                    context.SheetName = "請求一覧表(得意先の請求日一覧)";
                }
            }
        }

        /// <summary>
        /// 出力行の変更を行うために、レコードを出力する前に処理
        /// </summary>
        /// <param name="context">ドキュメントの出力状態</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // Breakdown rows and the second customer name are print-only, so Excel records pass
            // through unchanged.
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }
            List<BEH5200Condition> head = context.Header as List<BEH5200Condition>;
            if (!head[0].IsZeiRitsuBetsuUchiwake)
            {
                return;
            }

            H5200OutputEntity record = context.Record as H5200OutputEntity;
            if (record == null)
            {
                return;
            }
            H5200OutputEntity prevRecord = context.PeekPreviousRecord() as H5200OutputEntity;

            // When two breakdown rows follow each other, the later one loses its second customer
            // name, so that name appears only on the first breakdown row of a run.
            if (record.RowType == H5200RowType.RowDefaultZeiUchiwake && prevRecord.RowType == H5200RowType.RowDefaultZeiUchiwake)
            {
                record.TokuisakiMei2 = string.Empty;
            }
        }

        /// <summary>
        /// 所定の行種別を設定
        /// </summary>
        /// <param name="context">ドキュメントの出力状態</param>
        protected override void SetRowType(DocumentContext context)
        {
            BEH5200Condition condition = (context.Header as List<BEH5200Condition>)[0];
            H5200OutputEntity response = context.Record as H5200OutputEntity;
            // A DataKubun value not listed here leaves RowType as it was.
            switch (response.DataKubun)
            {
                // キー２行
                case BEH5200.DataKubunType.Key2:
                    response.RowType = H5200RowType.RowKey2;
                    break;
                // 明細行
                case BEH5200.DataKubunType.Data:
                    // Detail rows become the two-line layout RowDefaultLine1 only for printed
                    // output with the breakdown option on. For example, with the option on, Excel
                    // still gets RowDefault, and OnEndRecordOutput then inserts no second line for
                    // those rows.
                    response.RowType = condition.IsZeiRitsuBetsuUchiwake && context.OutputType != OutputType.Excel
                        ? H5200RowType.RowDefaultLine1
                        : H5200RowType.RowDefault;
                    break;
                // 明細行（税率別内訳明細行：帳票のみ）
                case BEH5200.DataKubunType.DataZeiritsuUchiwake:
                    response.RowType = H5200RowType.RowDefaultZeiUchiwake;
                    break;
                // 合計行（キー２合計）
                case BEH5200.DataKubunType.TotalKey2:
                    response.RowType = H5200RowType.RowTotalKey2;
                    break;
                // 合計行（キー２合計行、税率別内訳合計行：帳票のみ)
                case BEH5200.DataKubunType.TotalKey2ZeiritsuUchiwake:
                    response.RowType = H5200RowType.RowKey2TotalZeiUchiwake;
                    break;
                // 合計行（キー１合計）
                case BEH5200.DataKubunType.TotalKey1:
                    response.RowType = H5200RowType.RowTotalKey1;
                    break;
                // 合計行（キー１合計行、税率別内訳合計行：帳票のみ)
                case BEH5200.DataKubunType.TotalKey1ZeiritsuUchiwake:
                    response.RowType = H5200RowType.RowKey1TotalZeiUchiwake;
                    break;
                // 合計行（請求期間計）
                case BEH5200.DataKubunType.TotalKikan:
                    response.RowType = H5200RowType.RowTotalKikan;
                    break;
                // 合計行（請求期間計行、税率別内訳合計行：帳票のみ)
                case BEH5200.DataKubunType.TotalKikanZeiritsuUchiwake:
                    response.RowType = H5200RowType.RowKikanTotalZeiUchiwake;
                    break;
            }
        }

        /// <summary>
        /// ページ項目出力前の処理です。
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);
            // Only data items are adjusted here; header items are handled in OnBeginItemPrint.
            if (context.Item.OutputClass == OutputClass.Data)
            {
                List<BEH5200Condition> head = context.Header as List<BEH5200Condition>;
                H5200OutputEntity record = context.Record as H5200OutputEntity;
                // 当月入金額
                if (context.Item.Name == "Nyukingaku")
                {
                    // 税率別内訳明細行、税率別内訳合計行は出力しない
                    if (head[0].IsZeiRitsuBetsuUchiwake && record.IsZeiUchiwake())
                    {
                        context.Item.Value = null;
                    }
                    // 入金調整額をオンの場合は、入金調整額を表示する
                    else if (head[0].IsNyukinChoseigaku)
                    {
                        context.Item.Value = record.Nyukingaku2;
                    }
                    else
                    {
                        context.Item.Value = record.Nyukingaku;
                    }
                }
                else if (context.Item.Name == "KaisyuYoteibi")
                {
                    // The expected collection date is shown only for a positive remaining balance;
                    // a zero or negative balance leaves it blank.
                    if (record.SeikyuZandaka > 0)
                    {
                        context.Item.Value = record.KaisyuYoteibi;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "KaisyuHoho")
                {
                    // The collection-method text needs a positive balance and a payment kind other
                    // than the three excluded combined types. For example, a balance of 0 blanks
                    // it whatever the kind.
                    if (record.SeikyuZandaka > 0
                        && record.KaisyuSyubetsu != PaymentType.HurikomiAndSousai
                        && record.KaisyuSyubetsu != PaymentType.KawaseFuriate
                        && record.KaisyuSyubetsu != PaymentType.FurikomiAndShouhi)
                    {
                        context.Item.Value = record.KaisyuHohoText;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "ZeiRitsu")
                {
                    // 税率別内訳の行以外は値を消しとく
                    if (head[0].IsZeiRitsuBetsuUchiwake && record.IsZeiUchiwake())
                    {
                        // On breakdown rows the rate column shows ZeiRitsuTo; every other row
                        // clears it.
                        context.Item.Value = record.ZeiRitsuTo;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "TotalKikanCaption"
                    || context.Item.Name == "ZenkaiSeikyugaku"
                    || context.Item.Name == "NyukinChoseigaku"
                    || context.Item.Name == "KurikoshiKingaku"
                    || context.Item.Name == "ZandakaChosei"
                    || context.Item.Name == "DenpyoMaisu"
                    || context.Item.Name == "Hosei"
                    )
                {
                    // 税率別内訳の行の場合、値を消しとく
                    if (head[0].IsZeiRitsuBetsuUchiwake && record.IsZeiUchiwake())
                    {
                        // These items keep the value the base class set and are cleared only on
                        // breakdown rows while the option is on.
                        context.Item.Value = null;
                    }
                }
            }
        }

        /// <summary>
        /// 印刷の処理です。
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            // 見出し
            if (context.Item.OutputClass == OutputClass.Header)
            {
                List<BEH5200Condition> head = context.Header as List<BEH5200Condition>;
                // 親部門コード/名
                if (context.Item.Name == "Key1Title")
                {
                    H5200OutputEntity record = context.Record as H5200OutputEntity;
                    // The title comes from the Key1 item ID. A department-group key is formatted
                    // with the department digit count, and any other key goes through the generic
                    // code formatter.
                    string title = TORMETO.Pelrinix.ClTools.KomokuEdit.EditBunruiId(head[0].Key1, head[0].SysInfo, true);
                    if (head[0].Key1 == KomokuID.PelrinixSakiBumonGroupId)
                    {
                        context.Item.Value = title + "：" + TORMETO.Pelrinix.ClTools.KomokuEdit.EditFormBumonGroupCode(head[0].SysInfo.BumonKeta, record.Key1Code, record.Key1Mei1);
                    }
                    else
                    {
                        context.Item.Value = title + "：" + TORMETO.Pelrinix.ClTools.KomokuEdit.EditCode(head[0].Key1, head[0].SysInfo, record.Key1Code, record.Key1Mei1);
                    }
                }
                else if (context.Item.Name == "TitleOther")
                {
                    if (head[0].OutputTarget == OutputTargetTMSJ.Period)
                    {
                        // The format "{0:00}" pads the closing day to two digits, so 5 prints as
                        // "05", followed by the billing period range. Other targets show only the
                        // billing-date range.
                        context.Item.Value = string.Format("締日：{0:00}  ", head[0].SeikyuShimebi)
                            + TORMETO.Pelrinix.ClTools.KomokuEdit.EditDateFromTo(head[0].SysInfo.Nengo, head[0].SeikyuKikanFrom, head[0].SeikyuKikanTo);
                    }
                    else
                    {
                        context.Item.Value =
                            TORMETO.Pelrinix.ClTools.KomokuEdit.EditDateFromTo(head[0].SysInfo.Nengo, head[0].SeikyubiFrom, head[0].SeikyubiTo);
                    }
                }
            }
            else if (context.Item.OutputClass == OutputClass.Data)
            {
                List<BEH5200Condition> head = context.Header as List<BEH5200Condition>;
                H5200OutputEntity record = context.Record as H5200OutputEntity;
                // This column width is used to right-pad both customer-name columns. For example,
                // 20 display digits plus a 6-digit customer code plus 2 gives 28 characters.
                int rumLen = head[0].TorihikisakiDisplayDigits + head[0].SysInfo.TokuisakiKeta + 2;

                // 得意先コード（＋得意先名）
                if (context.Item.Name == "TokuisakiCodeMei")
                {
                    // 得意先コードが同一であれば出力しない
                    if (this.m_PrevTokuisakiCode == record.TokuisakiCode
                        && !context.PageFirstRecord)
                    {
                        // The customer is the same as the last printed one and this is not the
                        // first record on the page, so the code is blanked. The record's second
                        // name is cleared too, so a TokuisakiMei2 item handled later for this
                        // record prints nothing.
                        context.Item.Value = string.Empty;
                        record.TokuisakiMei2 = string.Empty;
                    }
                    else
                    {
                        // 得意先名が最終桁で切れないように調整
                        string tokuisakiMeiForView = StringTool.GetStartSubString(record.TokuisakiMei1, head[0].TorihikisakiDisplayDigits);
                        // The name is cut to the display width before being joined to the code, so
                        // the combined text never ends mid-name. Trailing spaces are then trimmed
                        // and the result is padded back to rumLen.
                        context.Item.Value = StringTool.PadRightSpace(
                            TORMETO.Pelrinix.ClTools.KomokuEdit.EditCode(KomokuID.TokuisakiId, head[0].SysInfo, record.TokuisakiCode, tokuisakiMeiForView).TrimEnd(), rumLen);
                        // These remembered values drive both the repeat check above and the period
                        // check in the TokuisakiMei2 branch.
                        this.m_PrevTokuisakiCode = record.TokuisakiCode;
                        this.m_PrevSeikyuKikankaishi = record.SeikyuKikanKaishi;
                        this.m_PrevSeikyuKikanSyuryo = record.SeikyuKikanSyuryo;
                    }
                }
                else if (context.Item.Name == "TokuisakiMei2")
                {
                    // For the same customer with a different billing period, a breakdown row
                    // prints no second name. Any other row falls through to the normal formatting.
                    if (this.m_PrevTokuisakiCode == record.TokuisakiCode)
                    {
                        // 得意先コードが同一で請求期間が異なる税率別内訳明細行は出力しない
                        if (this.m_PrevSeikyuKikankaishi != record.SeikyuKikanKaishi || this.m_PrevSeikyuKikanSyuryo != record.SeikyuKikanSyuryo)
                        {
                            if (context.RowType == "RowDefaultZeiUchiwake"
                            )
                            {
                                context.Item.Value = string.Empty;
                                return;
                            }
                        }
                    }
                    // 得意先名２が最終桁で切れないように調整
                    string tempMei = StringTool.GetStartSubString(record.TokuisakiMei2, head[0].TorihikisakiDisplayDigits - 4);
                    context.Item.Value = StringTool.PadRightSpace(record.TokuisakiMei2Blank + tempMei, rumLen);
                }
                else if (context.Item.Name == "SeikyuZandaka")
                {
                    // The amount is formatted up front, but it is discarded on breakdown rows.
                    // With the print flag on, the record's print mark is appended after the
                    // amount.
                    string printValue = PelrinixStringTool.UsingData(record.SeikyuZandaka, Digit.Kingaku, NumericEditType.Seikyugaku, false, false);

                    // 税率別内訳明細行、税率別内訳合計行は出力しない
                    if (head[0].IsZeiRitsuBetsuUchiwake && record.IsZeiUchiwake())
                    {
                        context.Item.Value = null;
                    }
                    else if (head[0].IsInsatsuFlg)
                    {
                        // 印刷フラグが有効な場合、印刷マークを出力する
                        context.Item.Value = printValue + record.InsatuMark;
                    }
                    else
                    {
                        context.Item.Value = printValue;
                    }
                    // The minus colour follows the sign of the raw balance in every branch,
                    // including a blanked breakdown row.
                    context.Item.UseMinusColor = record.SeikyuZandaka < 0;
                }
            }
        }

        /// <summary>
        /// 税率別内訳一時保存用リスト
        /// </summary>
        public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; }

        /// <summary>
        /// EXCEL出力向け処理内容
        /// </summary>
        /// <param name="context">ドキュメントの出力状態</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);
            // データ
            if (context.Item.OutputClass == OutputClass.Data)
            {
                H5200OutputEntity response = context.Record as H5200OutputEntity;
                // 出力データ区分
                if (context.Item.Name == "DataKubun")
                {
                    // Enum and IntDate values are cast to int, so the Excel cells receive plain
                    // numbers.
                    context.Item.Value = (int)response.DataKubun;
                }
                // 請求期間（開始）
                else if (context.Item.Name == "SeikyuKikanKaishi")
                {
                    context.Item.Value = (int)response.SeikyuKikanKaishi;
                }
                // 請求期間（終了）
                else if (context.Item.Name == "SeikyuKikanSyuryo")
                {
                    context.Item.Value = (int)response.SeikyuKikanSyuryo;
                }
                // 回収予定日
                else if (context.Item.Name == "KaisyuYoteibi")
                {
                    // As in the print path, a zero or negative balance leaves the collection date
                    // empty.
                    if (response.SeikyuZandaka > 0)
                    {
                        context.Item.Value = (int)response.KaisyuYoteibi;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
            }
            // 税率別内訳列出力変更呼出し
            this.OnBeginItemExcelZeiritsuUchiwake(context);
        }

        /// <summary>
        /// EXCELでの税率別内訳出力処理
        /// </summary>
        /// <param name="context"></param>
        private void OnBeginItemExcelZeiritsuUchiwake(DocumentContext context)
        {
            var condition = (context.Header as List<BEH5200Condition>)[0];
            // All breakdown columns stay untouched unless the option is on.
            if (condition == null) { return; }
            // 税率別内訳
            if (!condition.IsZeiRitsuBetsuUchiwake)
            {
                return;
            }

            // Column suffixes start at 1 and advance once per list entry, so an item named with
            // suffix N is filled only if the list has at least N entries. For example, with three
            // entries "ZeiritsuCaption3" gets "税率3", while "ZeiritsuCaption4" keeps its base
            // value.
            int idx = 1;
            switch (context.Item.OutputClass)
            {
                case OutputClass.Header:
                    foreach (ZeiritsuUchiwakeSet zei in this.UsingZeiritsuList)
                    {
                        if (context.Item.Name == string.Format("ZeiritsuCaption{0}", idx))
                        {
                            context.Item.Value = string.Format("税率{0}", idx);
                            break;
                        }
                        else if (context.Item.Name == string.Format("KeigenZeiritsuMarkCaption{0}", idx))
                        {
                            context.Item.Value = string.Format("軽減税率マーク{0}", idx);
                            break;
                        }
                        else if (context.Item.Name == string.Format("UriagedakaCaption{0}", idx))
                        {
                            context.Item.Value = string.Format("税抜売上高{0}", idx);
                            break;
                        }
                        else if (context.Item.Name == string.Format("SyohizeiToCaption{0}", idx))
                        {
                            context.Item.Value = string.Format("消費税等{0}", idx);
                            break;
                        }
                        else if (context.Item.Name == string.Format("ZeikomiUriagedakaCaption{0}", idx))
                        {
                            context.Item.Value = string.Format("税込売上高{0}", idx);
                            break;
                        }
                        else if (context.Item.Name == string.Format("UchiSyohizeiToCaption{0}", idx))
                        {
                            context.Item.Value = string.Format("内消費税等{0}", idx);
                            break;
                        }
                        idx++;
                    }
                    break;
                // データ行の税率別内訳
                case OutputClass.Data:
                    var response = context.Record as H5200OutputEntity;
                    // Entries repeating a rate and tax-kind pair are dropped, keeping the first.
                    // Data columns are therefore numbered over the distinct pairs in list order.
                    var listZei = new List<ZeiritsuUchiwakeSet>();
                    foreach (ZeiritsuUchiwakeSet zeiritsu in this.UsingZeiritsuList)
                    {
                        if (!listZei.Exists(zei => zei.ZeiRitsu == zeiritsu.ZeiRitsu && zei.UriageZeiSyubetsu == zeiritsu.UriageZeiSyubetsu))
                        {
                            listZei.Add(zeiritsu);
                        }
                    }
                    foreach (ZeiritsuUchiwakeSet zeiritsu in listZei)
                    {
                        // This looks up the record's own breakdown for the column's pair. If the
                        // record has none, the rate and mark come from the list entry and the
                        // amounts are zero. For example, a record with only the first pair still
                        // fills column 2 with the second pair's rate, mark and zero amounts.
                        BEH5200 criteria = response.ZeiritsuUchiwakeList.Find(item => item.ZeiRitsu == zeiritsu.ZeiRitsu && item.UriageZeiSyubetsu == zeiritsu.UriageZeiSyubetsu);
                        if (context.Item.Name == string.Format("Zeiritsu{0}", idx))
                        {
                            if (criteria == null) context.Item.Value = zeiritsu.ZeiRitsu;
                            else context.Item.Value = criteria.ZeiRitsu;
                            break;
                        }
                        else if (context.Item.Name == string.Format("KeigenZeiritsuMark{0}", idx))
                        {
                            // The mark "※" is written only for the reduced-rate tax kind; any
                            // other kind gets an empty string.
                            if (criteria == null) context.Item.Value = zeiritsu.UriageZeiSyubetsu == TaxKind.KeigenZeiritsu ? "※" : string.Empty;
                            else context.Item.Value = criteria.UriageZeiSyubetsu == TaxKind.KeigenZeiritsu ? "※" : string.Empty;
                            break;
                        }
                        else if (context.Item.Name == string.Format("Uriagedaka{0}", idx))
                        {
                            if (criteria == null) context.Item.Value = decimal.Zero;
                            else
                            {
                                context.Item.Value = criteria.UriagedakaUchiwake;
                                context.Item.UseMinusColor = criteria.UriagedakaUchiwake < 0;
                            }
                            break;
                        }
                        else if (context.Item.Name == string.Format("SyohizeiTo{0}", idx) ||
                                    context.Item.Name == string.Format("UchiSyohizeiTo{0}", idx))
                        {
                            if (criteria == null) context.Item.Value = decimal.Zero;
                            else
                            {
                                context.Item.Value = criteria.SyohizeiToUchiwake;
                                context.Item.UseMinusColor = criteria.SyohizeiToUchiwake < 0;
                            }
                            break;
                        }
                        else if (context.Item.Name == string.Format("ZeikomiUriagedaka{0}", idx))
                        {
                            if (criteria == null) context.Item.Value = decimal.Zero;
                            else
                            {
                                context.Item.Value = criteria.ZeikomiUriagedakaUchiwake;
                                context.Item.UseMinusColor = criteria.ZeikomiUriagedakaUchiwake < 0;
                            }
                            break;
                        }
                        idx++;
                    }
                    break;
            }
        }

        /// <summary>レコードの先に挿入したかどうか</summary>
        protected bool IsInserted { get; private set; }

        /// <summary>
        /// 帳票のみ改行させるための処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnEndRecordOutput(DocumentContext context)
        {
            // The flag is reset for every record and set only when a second-line row is actually
            // inserted below.
            IsInserted = false;
            var condition = (context.Header as List<BEH5200Condition>)[0];
            // 税率別内訳を使用
            if (!condition.IsZeiRitsuBetsuUchiwake
                || context.OutputType == OutputType.Excel) { return; }

            H5200OutputEntity record = context.Record as H5200OutputEntity;
            if (record == null) { return; }
            // Blank, Key2行、改ページ行は無視
            if (record.RowType == H5200RowType.RowBlank ||
                record.RowType == H5200RowType.RowKey2 ||
                record.RowType == H5200RowType.RowEndLine) { return; }

            context.PeekNextRecord();

            // 明細行&内訳なし
            if (context.RowType == H5200RowType.RowDefaultLine1)
            {
                // A printed detail line with no breakdown gets a RowMei2 row carrying the second
                // customer name and its leading blank. That row gives the line the two-row height
                // that NeedToNextPage reserves.
                if (record.ZeiritsuUchiwakeList == null || !record.ZeiritsuUchiwakeList.Any())
                {
                    IsInserted = true;
                    // The inserted entity wraps an empty BEH5200 and copies only the fields the
                    // second line needs, including DataKubun.
                    InsertRow(new H5200OutputEntity(new BEH5200())
                    {
                        DataKubun = record.DataKubun,
                        TokuisakiMei2 = record.TokuisakiMei2,
                        TokuisakiMei2Blank = record.TokuisakiMei2Blank,
                        RowType = H5200RowType.RowMei2//その行での二列目
                    });
                }
            }
            // 合計行&内訳なし
            else if (context.RowType == H5200RowType.RowKey2TotalLine1 ||
                     context.RowType == H5200RowType.RowKey1TotalLine1 ||
                     context.RowType == H5200RowType.RowKikanTotalLine1)
            {
                // Total lines with no breakdown get an empty RowMei2 row that copies only
                // DataKubun, so they occupy two rows as well.
                if (record.ZeiritsuUchiwakeList == null || !record.ZeiritsuUchiwakeList.Any())
                {
                    IsInserted = true;
                    InsertRow(new H5200OutputEntity(new BEH5200())
                    {
                        DataKubun = record.DataKubun,
                        RowType = H5200RowType.RowMei2//その行での二列目
                    });
                }
            }
        }

        /// <summary>
        /// 改ページする状態か
        /// </summary>
        /// <param name="context">ドキュメントの出力状態</param>
        /// <returns>改ページするならTrue</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel has no pages, so no break is ever forced there.
            if (context.OutputType == OutputType.Excel) { return false; }      // EXCEL時は処理を行わない。

            H5200OutputEntity record = context.Record as H5200OutputEntity;
            H5200OutputEntity nextRecord = context.PeekNextRecord() as H5200OutputEntity;
            var condition = (context.Header as List<BEH5200Condition>)[0];

            // A break is considered only when both the current and the next record exist, so the
            // last record never forces one.
            if (record != null && nextRecord != null)
            {
                // 改ページ行か、段落変わる時（最終合計除く）
                if (record.RowType == H5200RowType.RowEndLine ||
                    ((record.DataKubun == BEH5200.DataKubunType.TotalKey1 ||
                     record.DataKubun == BEH5200.DataKubunType.TotalKey1ZeiritsuUchiwake) &&
                    (nextRecord.DataKubun != BEH5200.DataKubunType.TotalKey1ZeiritsuUchiwake &&
                     nextRecord.DataKubun != BEH5200.DataKubunType.TotalKikan)))
                {
                    // A break follows an end-line row, or a key-1 total or its breakdown whose
                    // next row is neither another key-1 breakdown nor the period total. For
                    // example, a key-1 total followed by a period total stays on the same page.
                    return true;
                }

                // 帳票のみ
                // “税率別内訳を行う”が有効 
                // AND
                // 次行が税率別内訳なしで、残りの行数が2行未満
                if (condition.IsZeiRitsuBetsuUchiwake &&
                    (nextRecord.ZeiritsuUchiwakeList == null || !nextRecord.ZeiritsuUchiwakeList.Any()) &&
                    (nextRecord.DataKubun == BEH5200.DataKubunType.Data ||
                     nextRecord.DataKubun == BEH5200.DataKubunType.TotalKey2 ||
                     nextRecord.DataKubun == BEH5200.DataKubunType.TotalKey1 ||
                     nextRecord.DataKubun == BEH5200.DataKubunType.TotalKikan) &&
                     context.IsPrintAbleRowCount("RowDefaultLine1") < 2)
                {
                    // A next row without breakdown prints as two rows, its line plus the inserted
                    // RowMei2, so a break is forced when fewer than 2 rows remain.
                    return true;
                }
                // “税率別内訳を行う”が有効 
                // AND 
                // 次行が税率別内訳あり
                // AND
                // (税率別内訳の件数＋1(明細行分)) > 残りの行数
                else if (condition.IsZeiRitsuBetsuUchiwake &&
                    nextRecord.ZeiritsuUchiwakeList != null &&
                    (nextRecord.ZeiritsuUchiwakeList.Count + 1) > context.IsPrintAbleRowCount("RowDefaultLine1"))
                {
                    // A next row with N breakdown entries needs N+1 rows. For example, 2 entries
                    // need 3 rows, so a break is forced when only 2 rows remain.
                    return true;
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // Department-group keys use a fixed caption; other keys take their display name from
            // sysInfo plus "コード".
            if (key == KomokuID.PelrinixSakiBumonGroupId)
            {
                return "部門グループコード";
            }
            return sysInfo.GetName(key, false) + "コード";
        }

        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // This mirrors SetExcelKeyCodeCaption, with "名" as the suffix for the name column.
            if (key == KomokuID.PelrinixSakiBumonGroupId)
            {
                return "部門グループ名";
            }
            return sysInfo.GetName(key, false) + "名";
        }

        /// <summary>
        /// 行種別の文字列を持つクラス
        /// </summary>
        protected static class H5200RowType
        {
            /// <summary>
            /// These strings are compared with context.RowType. The TokuisakiMei2 branch also tests
            /// the literal "RowDefaultZeiUchiwake", so these values must match the layout's row
            /// names exactly.
            /// </summary>
            public const string RowKey2 = "RowKey2";
            public const string RowDefault = "RowDefault";
            public const string RowDefaultLine1 = "RowDefaultLine1";
            public const string RowDefaultZeiUchiwake = "RowDefaultZeiUchiwake";
            public const string RowTotalKey2 = "RowTotalKey2";
            public const string RowKey2TotalLine1 = "RowKey2TotalLine1";
            public const string RowKey2TotalZeiUchiwake = "RowKey2TotalZeiUchiwake";
            public const string RowTotalKey1 = "RowTotalKey1";
            public const string RowKey1TotalLine1 = "RowKey1TotalLine1";
            public const string RowKey1TotalZeiUchiwake = "RowKey1TotalZeiUchiwake";
            public const string RowTotalKikan = "RowTotalKikan";
            public const string RowKikanTotalLine1 = "RowKikanTotalLine1";
            public const string RowKikanTotalZeiUchiwake = "RowKikanTotalZeiUchiwake";
            public const string RowMei2 = "RowMei2";
            public const string RowEndLine = "RowEndLine";
            public const string RowBlank = "RowBlank";
        }
    }
}
