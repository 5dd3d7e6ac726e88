/*
 * Turns H3200OutputEntity records into report rows for printed and Excel output by overriding
 * hooks of PelrinixReportOutputDocumentBase. For each record, SetRowType picks a layout name from
 * H3200RowType using DataKubun, MasterKubun and the previous record. For each item,
 * OnBeginItemCommon applies value rules shared by both outputs, and OnBeginItemPrint and
 * OnBeginItemExcel add output-specific captions, blanking and raw Excel values. The row-type and
 * item hooks read only the first BEH3200Condition in context.Header. The page and item hooks call
 * their base first, so values set here replace the base's. NeedToNextPage and the SetExcelKey*
 * overrides control paging and Excel key-column captions.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H3200
{
    /// <summary>
    /// 受注明細表の出力用クラスを定義
    /// </summary>
    class H3200OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH3200Condition>
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public H3200OutputDocumentBase()
        {
        }

        #endregion
        #region 規定イベント

        /// <summary>
        /// Runs the base page setup first. Then, for Excel output only, it assigns the fixed sheet
        /// name; because this comes after the base call, it replaces any sheet name the base set.
        /// Printed output keeps whatever the base left.
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            base.OnBeginPage(context);
            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "受注明細表";
            }
        }

        /// <summary>
        /// 明細の行種別を設定
        /// </summary>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
        }

        /// <summary>
        /// 行種別の設定
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            // Picks the row layout for the current record. The record must be an H3200OutputEntity
            // and context.Header a non-empty List<BEH3200Condition>, otherwise the member accesses
            // below throw. The previous record is peeked so that consecutive total rows can drop
            // their title. When there is no previous record, every prevRecord test below is false
            // and the titled variant is chosen.
            H3200OutputEntity record = context.Record as H3200OutputEntity;
            H3200OutputEntity prevRecord = context.PeekPreviousRecord() as H3200OutputEntity;
            BEH3200Condition condition = (context.Header as System.Collections.Generic.List<BEH3200Condition>)[0];

            // AnyRowTypes of this record is emptied before any row type is chosen, so the list
            // ends up holding only what this call and SetMeisaiRowType add to it.
            record.AnyRowTypes.Clear();
            // A DataKubun value not listed in this switch leaves RowType as it was, since no case
            // assigns it; AnyRowTypes has still been cleared.
            switch (record.DataKubun)
            {
                case BEH3200.DataKubunType.HeaderRow_Key2:
                    record.RowType = H3200RowType.RowKey2;
                    break;
                case BEH3200.DataKubunType.Detail:
                    // Detail rows start as RowDefault_GeneralCommodity; only Excel output refines
                    // this by MasterKubun, and a MasterKubun matching none of the four tests keeps
                    // this default.
                    record.RowType = H3200RowType.RowDefault_GeneralCommodity;
                    // For Excel, the break inside this block ends the case, so SetMeisaiRowType is
                    // never called for Excel detail rows.
                    if (context.OutputType == OutputType.Excel)
                    {
                        if (record.MasterKubun == MasterType.CoarseCommerce)
                        {
                            record.RowType = H3200RowType.RowDefault_CoarseCommerce;
                        }
                        else if (record.MasterKubun == MasterType.PettyCharge)
                        {
                            record.RowType = H3200RowType.RowDefault_PettyCharge;
                        }
                        else if (record.MasterKubun == MasterType.Nebiki)
                        {
                            record.RowType = H3200RowType.RowDefault_Discount;
                        }
                        else if (record.MasterKubun == MasterType.Syohin)
                        {
                            record.RowType = H3200RowType.RowDefault_Article;
                            // A Syohin master row with a nonzero Juchusu becomes RowDefault_Set.
                            // For example, Juchusu 3 gives RowDefault_Set, while Juchusu 0 keeps
                            // RowDefault_Article.
                            if (record.Juchusu != 0)
                            {
                                record.RowType = H3200RowType.RowDefault_Set;
                            }
                        }
                        break;
                    }
                    // Only printed detail rows reach this virtual hook, which does nothing in this
                    // class. An override runs after the default RowType is set, so it can replace
                    // it or add entries to the freshly cleared AnyRowTypes.
                    SetMeisaiRowType(context);
                    break;
                case BEH3200.DataKubunType.TotalRow_Denpyo:
                    // Worked case: with IsGokei true and a previous record of kind
                    // TotalRow_DenpyoZeikomi or TotalRow_Denpyo2Zeikomi, Excel gets
                    // RowDenpyoTotal_NoTitle and print gets RowDenpyoTotalAndLine. If IsGokei is
                    // false, there is no previous record, or it has another DataKubun, the row is
                    // RowDenpyoTotal1.
                    record.RowType = (condition.IsGokei && prevRecord != null && (prevRecord.DataKubun == BEH3200.DataKubunType.TotalRow_DenpyoZeikomi || prevRecord.DataKubun == BEH3200.DataKubunType.TotalRow_Denpyo2Zeikomi)) ? (context.OutputType == OutputType.Excel ? H3200RowType.RowDenpyoTotal_NoTitle : H3200RowType.RowDenpyoTotalAndLine) : H3200RowType.RowDenpyoTotal1;
                    break;
                case BEH3200.DataKubunType.TotalRow_DenpyoZeikomi:
                    // Only Excel drops the title here. A TotalRow_DenpyoZeikomi row directly after
                    // a TotalRow_DenpyoZeikomi or TotalRow_Denpyo2Zeikomi row becomes
                    // RowDenpyoTotal_NoTitle; printed output always gets RowDenpyoTotal1.
                    record.RowType = (context.OutputType == OutputType.Excel && prevRecord != null && (prevRecord.DataKubun == BEH3200.DataKubunType.TotalRow_DenpyoZeikomi || prevRecord.DataKubun == BEH3200.DataKubunType.TotalRow_Denpyo2Zeikomi)) ? H3200RowType.RowDenpyoTotal_NoTitle : H3200RowType.RowDenpyoTotal1;
                    break;
                case BEH3200.DataKubunType.TotalRow_Denpyo2:
                // All three Denpyo2 kinds share one layout, whatever the previous record or output
                // type.
                case BEH3200.DataKubunType.TotalRow_Denpyo2Zeikomi:
                case BEH3200.DataKubunType.TotalRow_Denpyo2Kikan:
                    record.RowType = H3200RowType.RowDenpyoTotal2;
                    break;
                case BEH3200.DataKubunType.TotalRow_Key2:
                case BEH3200.DataKubunType.TotalRow_Key2Kikan:
                    // Key2 totals drop their title after a TotalRow_Key2Kikan or
                    // TotalRow_Key2Zeikomi2 row. For example, a TotalRow_Key2 row right after
                    // TotalRow_Key2Zeikomi2 gets RowKey2Total_NoTitle, while one right after a
                    // TotalRow_Key2 row keeps RowKey2Total.
                    record.RowType = (prevRecord != null && (prevRecord.DataKubun == BEH3200.DataKubunType.TotalRow_Key2Kikan || prevRecord.DataKubun == BEH3200.DataKubunType.TotalRow_Key2Zeikomi2)) ? H3200RowType.RowKey2Total_NoTitle : H3200RowType.RowKey2Total;
                    break;
                // The Zeikomi kinds of Key2, Key1 and Kikan totals each map to a fixed second
                // layout (the …Total2 names) without looking at the previous record.
                case BEH3200.DataKubunType.TotalRow_Key2Zeikomi:
                case BEH3200.DataKubunType.TotalRow_Key2Zeikomi2:
                    record.RowType = H3200RowType.RowKey2Total2;
                    break;
                case BEH3200.DataKubunType.TotalRow_Key1:
                case BEH3200.DataKubunType.TotalRow_Key1Kikan:
                    // Key1 totals follow the same rule with their own kinds: a previous
                    // TotalRow_Key1Kikan or TotalRow_Key1Zeikomi2 row gives RowKey1Total_NoTitle.
                    record.RowType = (prevRecord != null && (prevRecord.DataKubun == BEH3200.DataKubunType.TotalRow_Key1Kikan || prevRecord.DataKubun == BEH3200.DataKubunType.TotalRow_Key1Zeikomi2)) ? H3200RowType.RowKey1Total_NoTitle : H3200RowType.RowKey1Total;
                    break;
                case BEH3200.DataKubunType.TotalRow_Key1Zeikomi:
                case BEH3200.DataKubunType.TotalRow_Key1Zeikomi2:
                    record.RowType = H3200RowType.RowKey1Total2;
                    break;
                case BEH3200.DataKubunType.TotalRow_Kikan:
                case BEH3200.DataKubunType.TotalRow_KikanZeikomi:
                    // Kikan totals drop their title after a TotalRow_KikanZeikomi or
                    // TotalRow_KikanZeikomi3 row. Unlike the Denpyo totals, the Key1, Key2 and
                    // Kikan checks do not depend on the output type.
                    record.RowType = (prevRecord != null && (prevRecord.DataKubun == BEH3200.DataKubunType.TotalRow_KikanZeikomi || prevRecord.DataKubun == BEH3200.DataKubunType.TotalRow_KikanZeikomi3)) ? H3200RowType.RowKikanTotal_NoTitle : H3200RowType.RowKikanTotal;
                    break;
                case BEH3200.DataKubunType.TotalRow_KikanZeikomi2:
                case BEH3200.DataKubunType.TotalRow_KikanZeikomi3:
                    record.RowType = H3200RowType.RowKikanTotal2;
                    break;
            }
        }

        /// <summary>
        /// Applies the item rules shared by printed and Excel output. The base runs first, so each
        /// assignment below overrides the value the base produced; items whose name matches no
        /// branch keep that value, and items with a null or empty name are skipped entirely.
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            BEH3200Condition condition = (context.Header as System.Collections.Generic.List<BEH3200Condition>)[0];
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                //表示項目は共通部分を取得
                if (context.Item.OutputClass == OutputClass.Parameter)
                {
                    //抬頭出力項目のとき
                    switch (context.Item.Name)
                    {
                        // TitleOther picks its date range as follows. A non-empty Noki range wins.
                        // Otherwise the CalcDate range is shown with type Juchubi, or with type
                        // None when that range is empty too. For example, empty Noki dates and a
                        // set CalcDate range give the Juchubi-typed CalcDateFrom to CalcDateTo
                        // range.
                        case "TitleOther":
                            //抬頭その他条件（日付）
                            if (condition.IsNokiDateEmpty)
                            {
                                if (condition.IsCalcDateEmpty)
                                {
                                    // Even when the calc range is flagged empty, CalcDateFrom and
                                    // CalcDateTo are still passed; only the range type differs
                                    // from the Juchubi case.
                                    context.Item.Value = TitleFormats.RangeDateString(TitleFormats.RangeDateType.None, condition.SysInfo.Nengo, condition.CalcDateFrom, condition.CalcDateTo);
                                }
                                else
                                {
                                    context.Item.Value = TitleFormats.RangeDateString(TitleFormats.RangeDateType.Juchubi, condition.SysInfo.Nengo, condition.CalcDateFrom, condition.CalcDateTo);
                                }
                            }
                            else
                            {
                                context.Item.Value = TitleFormats.RangeDateString(TitleFormats.RangeDateType.Noki, condition.SysInfo.Nengo, condition.NokiDateFrom, condition.NokiDateTo);
                            }
                            break;
                        case "DenpyoNo2Caption":
                            //伝票No.２項目名
                            context.Item.Value = condition.SysInfo.JuchuNo2Mei;
                            break;
                        // Unlike TitleOther, TitleAnother always shows the CalcDate range typed
                        // Juchubi and ignores the Noki dates and both empty flags.
                        case "TitleAnother":
                            //抬頭その他条件（受注日）
                            context.Item.Value = TitleFormats.RangeDateString(TitleFormats.RangeDateType.Juchubi, condition.SysInfo.Nengo, condition.CalcDateFrom, condition.CalcDateTo);
                            break;
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Column)
                {
                    // Column rules cast the record to H3200OutputEntity and dereference it in
                    // every branch, so the record must be of that type.
                    H3200OutputEntity entity = context.Record as H3200OutputEntity;
                    //帳票固有以外の項目
                    #region 倉庫

                    if (context.Item.Name == "SokoCode")
                    {
                        //倉庫は特定データ以外は非表示
                        if (entity.MasterKubun != MasterType.Default)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    #endregion

                    #region 数量

                    else if (context.Item.Name == "Juchusu")
                    {
                        // Juchusu on Key2 totals is cleared to null when MasterKubunSyohin is
                        // CoarseCommerce, PettyCharge or Nebiki. In every other case, on Key2
                        // totals and on all other rows, SetDigitFormat formats it using SuryoKeta.
                        if (entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2 || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2Kikan)
                        {
                            if (entity.MasterKubunSyohin == MasterType.CoarseCommerce || entity.MasterKubunSyohin == MasterType.PettyCharge || entity.MasterKubunSyohin == MasterType.Nebiki)
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                SetDigitFormat(context, entity.SuryoKeta);
                            }
                        }
                        else
                        {
                            SetDigitFormat(context, entity.SuryoKeta);
                        }
                        // This check runs after the formatting above and wins over it. On the six
                        // aggregate kinds listed, a row whose MasterKubun is not Default ends with
                        // an empty string. For example, a TotalRow_Key1 row with MasterKubun
                        // Syohin shows no Juchusu, while Denpyo totals are not affected.
                        if ((entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key1 || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2 || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Kikan || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key1Kikan || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2Kikan || entity.DataKubun == BEH3200.DataKubunType.TotalRow_KikanZeikomi) && entity.MasterKubun != MasterType.Default)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "TaniKubun1Juchusu")
                    {
                        // Same pattern as Juchusu, but formatted with TaniKubun1SuryoKeta, and
                        // Syohin is added to the MasterKubunSyohin values that null the item on
                        // Key2 totals.
                        if (entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2 || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2Kikan)
                        {
                            if (entity.MasterKubunSyohin == MasterType.CoarseCommerce || entity.MasterKubunSyohin == MasterType.PettyCharge || entity.MasterKubunSyohin == MasterType.Nebiki || entity.MasterKubunSyohin == MasterType.Syohin)
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                SetDigitFormat(context, entity.TaniKubun1SuryoKeta);
                            }
                        }
                        else
                        {
                            SetDigitFormat(context, entity.TaniKubun1SuryoKeta);
                        }
                        // As with Juchusu, non-Default aggregate total rows end with an empty
                        // string regardless of the formatting just applied.
                        if ((entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key1 || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2 || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Kikan || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key1Kikan || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2Kikan || entity.DataKubun == BEH3200.DataKubunType.TotalRow_KikanZeikomi) && entity.MasterKubun != MasterType.Default)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    #endregion

                    #region 単価

                    else if (context.Item.Name == "Tanka")
                    {
                        //小数を表示設定で自動生成
                        SetDigitFormat(context, entity.TankaKeta);
                    }
                    #endregion

                    #region 税率

                    else if (context.Item.Name == "ZeiRitsu")
                    {
                        // A zero tax rate is blanked; any nonzero rate keeps the value the base
                        // produced.
                        if (entity.ZeiRitsu == decimal.Zero)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    #endregion

                    #region 消費税

                    else if (context.Item.Name == "SyohizeiTo")
                    {
                        // On TotalRow_Denpyo2Kikan rows the SyohizeiTo item is cancelled rather
                        // than given a value, and UseMinusColor is not touched.
                        if (entity.DataKubun == BEH3200.DataKubunType.TotalRow_Denpyo2Kikan)
                        {
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            // A negative tax is coloured only on rows whose MasterKubun is not
                            // Syohin. For example, Syohizei -50 on a Nebiki row sets
                            // UseMinusColor, while the same amount on a Syohin row does not. The
                            // flag is always assigned, so a true left by the base is reset to
                            // false.
                            var useMinusColor = false;
                            if (entity.MasterKubun != MasterType.Syohin)
                            {
                                if (entity.Syohizei < 0m)
                                {
                                    useMinusColor = true;
                                }
                            }
                            context.Item.UseMinusColor = useMinusColor;
                        }
                    }
                    else if (context.Item.Name == "ZeiRitsuMark")
                    {
                        // The KeigenZeiritsuMark from SysInfo appears only when the rate is
                        // nonzero and UriageZeiSyubetsu is TaxKind.Keigen. Every other row gets an
                        // empty string, so a zero-rate Keigen row shows no mark.
                        context.Item.Value = (entity.ZeiRitsu != decimal.Zero && entity.UriageZeiSyubetsu == TaxKind.Keigen) ? condition.SysInfo.KeigenZeiritsuMark : string.Empty;
                    }

                    #endregion

                    #region 原価

                    else if (context.Item.Name == "GenkaZeiRitsu")
                    {
                        // Same zero-blanking rule as ZeiRitsu, applied to GenkaZeiRitsu.
                        if (entity.GenkaZeiRitsu == decimal.Zero)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }

                    #endregion

                    #region 原価消費税

                    else if (context.Item.Name == "GenkaZeiRitsuMark")
                    {
                        // Mirrors ZeiRitsuMark, using GenkaZeiRitsu and GenkaZeiSyubetsu.
                        context.Item.Value = (entity.GenkaZeiRitsu != decimal.Zero) && entity.GenkaZeiSyubetsu == TaxKind.Keigen ? condition.SysInfo.KeigenZeiritsuMark : string.Empty;
                    }
                    #endregion

                    #region 標準価格

                    else if (context.Item.Name == "HyojunKakaku")
                    {
                        // HyojunKakaku is formatted with TankaKeta, the same digit setting used
                        // for Tanka and BaiTanka.
                        SetDigitFormat(context, entity.TankaKeta);
                    }
                    #endregion

                    #region 利益率

                    else if (context.Item.Name == "RiekiRitsu")
                    {
                        // First blanking pass by row kind. On detail and Denpyo total rows, a
                        // PettyCharge or Nebiki MasterKubun blanks the item. On Key2 totals it is
                        // blanked only when Key2 is one of the three SyohinKBU keys and
                        // MasterKubunSyohin is PettyCharge or Nebiki. Other DataKubun values skip
                        // this switch.
                        switch (entity.DataKubun)
                        {
                            case BEH3200.DataKubunType.Detail:
                            case BEH3200.DataKubunType.TotalRow_Denpyo:
                            case BEH3200.DataKubunType.TotalRow_DenpyoZeikomi:
                                if (entity.MasterKubun == MasterType.PettyCharge || entity.MasterKubun == MasterType.Nebiki)
                                {
                                    context.Item.Value = string.Empty;
                                }
                                break;
                            case BEH3200.DataKubunType.TotalRow_Key2:
                            case BEH3200.DataKubunType.TotalRow_Key2Kikan:
                                if (condition.Key2 == KomokuID.SyohinKBU_hj || condition.Key2 == KomokuID.SyohinKBU || condition.Key2 == KomokuID.SyohinKBU_lt)
                                {
                                    if (entity.MasterKubunSyohin == MasterType.PettyCharge || entity.MasterKubunSyohin == MasterType.Nebiki)
                                    {
                                        context.Item.Value = string.Empty;
                                    }
                                }
                                break;
                        }
                        // 実受注金額が0 or 粗利が0より大きく、実受注金額が0未満(マイナス)の場合は、出力しない
                        if (entity.JunJuchuKingaku == decimal.Zero || (entity.Ararieki > decimal.Zero && entity.JunJuchuKingaku < decimal.Zero))
                        {
                            // This final check applies to every row kind after the switch. For
                            // example, JunJuchuKingaku 0 blanks the item, and Ararieki 500 with
                            // JunJuchuKingaku -1000 blanks it, while Ararieki -500 with
                            // JunJuchuKingaku -1000 keeps the base value.
                            context.Item.Value = string.Empty;
                        }
                    }

                    #endregion

                    #region 出荷済

                    else if (context.Item.Name == "SyukaMark")
                    {
                        // AllDelivered takes precedence for any MasterKubun. The partial label
                        // needs a Default master and a nonzero SyukaRuikei; for example,
                        // SyukaRuikei 5 on a Default row whose flag is not AllDelivered shows 一部.
                        // If neither holds, the base value stays.
                        if (entity.SyukazumiFlag == ArrivedType.AllDelivered)
                        {
                            context.Item.Value = "全数";
                        }
                        else if (entity.MasterKubun == MasterType.Default && entity.SyukaRuikei != decimal.Zero)
                        {
                            context.Item.Value = "一部";
                        }
                    }

                    #endregion

                    #region 受注残数

                    else if (context.Item.Name == "JuchuZansu")
                    {
                        // JuchuZansu on Key2 totals is formatted unless MasterKubunSyohin is
                        // CoarseCommerce, PettyCharge or Nebiki. On other rows it is formatted
                        // only when MasterKubun is Default. Every remaining row gets null.
                        if (entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2 || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2Kikan)
                        {
                            if (entity.MasterKubunSyohin == MasterType.CoarseCommerce || entity.MasterKubunSyohin == MasterType.PettyCharge || entity.MasterKubunSyohin == MasterType.Nebiki)
                            {
                                context.Item.Value = null;
                                // This return leaves OnBeginItemCommon at once. Nothing follows
                                // the if-chain now, but any step added after it would be skipped
                                // for these items.
                                return;
                            }
                            SetDigitFormat(context, entity.SuryoKeta);
                        }
                        else if (entity.MasterKubun == MasterType.Default)
                        {
                            SetDigitFormat(context, entity.SuryoKeta);
                        }
                        else
                        {
                            context.Item.Value = null;
                        }
                    }
                    else if (context.Item.Name == "TaniKubun1JuchuZansu")
                    {
                        // Same as JuchuZansu, formatted with TaniKubun1SuryoKeta, and Syohin is
                        // added to the MasterKubunSyohin values that null the item on Key2 totals.
                        if (entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2 || entity.DataKubun == BEH3200.DataKubunType.TotalRow_Key2Kikan)
                        {
                            if (entity.MasterKubunSyohin == MasterType.CoarseCommerce || entity.MasterKubunSyohin == MasterType.PettyCharge || entity.MasterKubunSyohin == MasterType.Nebiki || entity.MasterKubunSyohin == MasterType.Syohin)
                            {
                                context.Item.Value = null;
                                return;
                            }
                            SetDigitFormat(context, entity.TaniKubun1SuryoKeta);
                        }
                        else if (entity.MasterKubun == MasterType.Default)
                        {
                            SetDigitFormat(context, entity.TaniKubun1SuryoKeta);
                        }
                        else
                        {
                            context.Item.Value = null;
                        }
                    }

                    #endregion

                    #region その他項目

                    else if (context.Item.Name == "BaiTanka")
                    {
                        SetDigitFormat(context, entity.TankaKeta);
                    }
                    else if (context.Item.Name == "SyohinKomoku1")
                    {
                        // SyohinKomoku1 to 3 and UriageKomoku1 to 3 each follow one rule. On a row
                        // that IsTotalRow accepts, the value is blanked when the matching *Gokei
                        // switch in SysInfo is Off. Detail rows and the total kinds IsTotalRow
                        // excludes keep the base value.
                        if (IsTotalRow(entity))
                        {
                            if (condition.SysInfo.SyohinKomoku1Gokei == OnOffType.Off)
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    else if (context.Item.Name == "SyohinKomoku2")
                    {
                        if (IsTotalRow(entity))
                        {
                            if (condition.SysInfo.SyohinKomoku2Gokei == OnOffType.Off)
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    else if (context.Item.Name == "SyohinKomoku3")
                    {
                        if (IsTotalRow(entity))
                        {
                            if (condition.SysInfo.SyohinKomoku3Gokei == OnOffType.Off)
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    else if (context.Item.Name == "UriageKomoku1")
                    {
                        if (IsTotalRow(entity))
                        {
                            if (condition.SysInfo.UriageKomoku1Gokei == OnOffType.Off)
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    else if (context.Item.Name == "UriageKomoku2")
                    {
                        if (IsTotalRow(entity))
                        {
                            if (condition.SysInfo.UriageKomoku2Gokei == OnOffType.Off)
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    else if (context.Item.Name == "UriageKomoku3")
                    {
                        if (IsTotalRow(entity))
                        {
                            if (condition.SysInfo.UriageKomoku3Gokei == OnOffType.Off)
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    else if (context.Item.Name == "Irisu")
                    {
                        //小数を表示設定で自動生成
                        SetDigitFormat(context, entity.IrisuKeta);
                    }
                    else if (context.Item.Name == "Hakosu")
                    {
                        //小数を表示設定で自動生成
                        SetDigitFormat(context, entity.HakosuKeta);
                    }
                    else if (context.Item.Name == "HachuMark")
                    {
                        // HachuMark Off shows nothing. Otherwise HachuzumiFlag picks between the
                        // two labels; for example, HachuMark On with HachuzumiFlag Off shows 発.
                        if (entity.HachuMark == OnOffType.Off)
                        {
                            context.Item.Value = string.Empty;
                        }
                        else if (entity.HachuzumiFlag == OnOffType.On)
                        {
                            context.Item.Value = "済";
                        }
                        else
                        {
                            context.Item.Value = "発";
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// True for the eight total kinds listed. TotalRow_Denpyo2 and its Zeikomi and Kikan forms,
        /// the Key1 and Key2 Zeikomi kinds, KikanZeikomi2, KikanZeikomi3, Detail and HeaderRow_Key2
        /// all return false, so the SyohinKomoku and UriageKomoku blanking skips those rows.
        /// </summary>
        private bool IsTotalRow(H3200OutputEntity target)
        {
            return target.DataKubun == BEH3200.DataKubunType.TotalRow_Denpyo ||
                target.DataKubun == BEH3200.DataKubunType.TotalRow_DenpyoZeikomi ||
                target.DataKubun == BEH3200.DataKubunType.TotalRow_Key2 ||
                target.DataKubun == BEH3200.DataKubunType.TotalRow_Key2Kikan ||
                target.DataKubun == BEH3200.DataKubunType.TotalRow_Key1 ||
                target.DataKubun == BEH3200.DataKubunType.TotalRow_Key1Kikan ||
                target.DataKubun == BEH3200.DataKubunType.TotalRow_Kikan ||
                target.DataKubun == BEH3200.DataKubunType.TotalRow_KikanZeikomi;
        }

        /// <summary>
        /// Applies the print-hook rules: heading captions padded with spaces to fixed widths, and
        /// repeated header columns suppressed on detail rows. It runs after the base hook, so its
        /// assignments replace base values, and items with no name are ignored.
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            BEH3200Condition condition = (context.Header as System.Collections.Generic.List<BEH3200Condition>)[0];
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                //帳票固有の出力項目のとき
                #region 見出し項目設定

                if (context.Item.OutputClass == OutputClass.Parameter)
                {
                    switch (context.Item.Name)
                    {
                        case "Key1Title":
                            // Key1Title is set only when Key1 is not KomokuID.Non. It is the
                            // edited bunrui ID, a full-width colon, and a code string built one of
                            // three ways: BMNGRP via EditFormBumonGroupCode with BumonKeta, the
                            // two SyohinKBU keys via EditLotCaption, and any other key via
                            // EditCode with both names.
                            if (condition.Key1 != KomokuID.Non)
                            {
                                //No.１が未設定以外の場合
                                H3200OutputEntity entity = context.Record as H3200OutputEntity;
                                string bunruiID = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true);
                                string code = string.Empty;
                                if (condition.Key1 == KomokuID.BMNGRP)
                                {
                                    code = KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, entity.Key1Code, entity.Key1Mei1);
                                }
                                else if (condition.Key1 == KomokuID.SyohinKBU || condition.Key1 == KomokuID.SyohinKBU_lt)
                                {
                                    code = KomokuEdit.EditLotCaption(condition.Key1, condition.SysInfo, entity.Key1Code, entity.Key1Mei1);
                                }
                                else
                                {
                                    code = KomokuEdit.EditCode(condition.Key1, condition.SysInfo, entity.Key1Code, entity.Key1Mei1, entity.Key1Mei2);
                                }
                                context.Item.Value = bunruiID + "：" + code;
                            }
                            break;
                        case "Key3Caption":
                            //No.３項目名
                            string key3CaptionSpace = "";
                            // With Key2 one of the SyohinKBU keys, the caption is the spaced
                            // tokuisaki caption indented by TokuisakiKeta + 2 spaces; for example,
                            // TokuisakiKeta 6 gives 8 leading spaces. The break skips the product
                            // caption below.
                            if (condition.Key2 == KomokuID.SyohinKBU_hj || condition.Key2 == KomokuID.SyohinKBU || condition.Key2 == KomokuID.SyohinKBU_lt)
                            {
                                key3CaptionSpace = key3CaptionSpace.PadLeft(condition.SysInfo.TokuisakiKeta + 2);
                                context.Item.Value = key3CaptionSpace + "得\u3000意\u3000先\u3000名";
                                break;
                            }

                            // Otherwise the product caption is indented by SyohinKeta + 2 spaces
                            // only when IsScd is set, and starts with no indent when it is not.
                            if (condition.IsScd)
                            {
                                key3CaptionSpace = key3CaptionSpace.PadLeft(condition.SysInfo.SyohinKeta + 2);
                            }
                            context.Item.Value = key3CaptionSpace + "商      品";
                            break;
                        // The caption is prefixed by GetSyohinItemBlank, so it starts at the same
                        // offset as the SyohinMei2 and Kikaku_Color_Size column values built
                        // below.
                        case "Kikaku_Color_SizeCaption":
                            //規格・色・サイズ項目名
                            context.Item.Value = this.GetSyohinItemBlank(condition) + KomokuEdit.EditKikakuColorSizeCaption(condition.SysInfo.KikakuMei, condition.SysInfo.ColorMei, condition.SysInfo.SizeMei, condition);
                            break;
                        case "TaniKubun1Caption":
                            //単位区分１名称
                            string TaniCap = string.Empty.PadLeft(3);
                            // Three leading spaces precede the TaniKubun1Mei name.
                            context.Item.Value = TaniCap + condition.SysInfo.TaniKubun1Mei;
                            break;
                        case "TaniKubun1ZansuCaption":
                            //単位区分１残数キャプション
                            int tani1StrLen = StringTool.GetStringLength(condition.SysInfo.TaniKubun1Mei);
                            // Pads the name on the right to ten units as measured by
                            // StringTool.GetStringLength; for example, a measured length of 4 gets
                            // 6 spaces. The measured length must not exceed 10, because PadLeft
                            // throws ArgumentOutOfRangeException for a negative width.
                            string zansuCaption = condition.SysInfo.TaniKubun1Mei + string.Empty.PadLeft(10 - tani1StrLen);
                            context.Item.Value = zansuCaption;
                            break;
                        case "TaniKubun1TaniCaption":
                            //単位区分１残数の単位名称
                            context.Item.Value = condition.SysInfo.TaniMei;
                            break;
                    }
                }
                #endregion

                #region 明細項目設定

                else if (context.Item.OutputClass == OutputClass.Column)
                {
                    // Column rules need the record as an H3200OutputEntity.
                    H3200OutputEntity entity = context.Record as H3200OutputEntity;
                    switch (context.Item.Name)
                    {
                        // Juchubi, JuchuNo, MitsumoriNo, BumonCode and TantosyaCode print only on
                        // a record flagged IsFirstMeisai; every other record gets null for these
                        // items.
                        case "Juchubi":
                            if (!entity.IsFirstMeisai) context.Item.Value = null;
                            break;
                        case "JuchuNo":
                            if (!entity.IsFirstMeisai) context.Item.Value = null;
                            break;
                        case "MitsumoriNo":
                            if (!entity.IsFirstMeisai) context.Item.Value = null;
                            break;
                        case "BumonCode":
                            if (!entity.IsFirstMeisai) context.Item.Value = null;
                            break;
                        case "TantosyaCode":
                            if (!entity.IsFirstMeisai) context.Item.Value = null;
                            break;
                        case "Key3Mei1":
                            //No.３名称１
                            if (condition.Key2 == KomokuID.SyohinKBU_hj || condition.Key2 == KomokuID.SyohinKBU || condition.Key2 == KomokuID.SyohinKBU_lt)
                            {
                                // For the SyohinKBU Key2 keys, the width passed to
                                // GetDisplayDigitText is TorihikisakiDisplayDigits + TokuisakiKeta
                                // + 2, which includes the caption indent. For example, 20 + 6 + 2
                                // gives 28.
                                context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3Mei1, condition.TorihikisakiDisplayDigits + condition.SysInfo.TokuisakiKeta + 2);
                            }
                            else
                            {
                                // Otherwise the width is SyohinMeiDisplayDigits plus the same
                                // SyohinKeta + 2 indent the caption uses when IsScd is set. For
                                // example, 30 + 8 + 2 gives 40, or just 30 without IsScd.
                                int spaceLength = (condition.IsScd) ? condition.SysInfo.SyohinKeta + 2 : 0;
                                context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3Mei1, condition.SyohinMeiDisplayDigits + spaceLength);
                            }
                            break;
                        // Key3Mei2 always uses the tokuisaki-based width, whatever Key2 is.
                        case "Key3Mei2":
                            //No.３名称２
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3Mei2, condition.TorihikisakiDisplayDigits + condition.SysInfo.TokuisakiKeta + 2);
                            break;
                        // The prefix from GetSyohinItemBlank matches the Key3 caption indent; the
                        // name itself is passed with SyohinMei2DisplayDigits as its width.
                        case "SyohinMei2":
                            //商品名略称
                            context.Item.Value = this.GetSyohinItemBlank(condition) + KomokuEdit.GetDisplayDigitText(entity.SyohinMei2, condition.SyohinMei2DisplayDigits);
                            break;
                        // KikakuKataban is first passed through GetDisplayDigitText with its own
                        // width, then joined with Color and Size by EditKikakuColorSize, and the
                        // result gets the same GetSyohinItemBlank prefix.
                        case "Kikaku_Color_Size":
                            //規格・色・サイズ
                            context.Item.Value = this.GetSyohinItemBlank(condition) + KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(entity.KikakuKataban, condition.KikakuKatabanDisplayDigits), entity.Color, entity.Size, condition);
                            break;
                        // The TaniKubun name is written only on MasterType.Default rows; other
                        // rows keep the base value.
                        case "TaniKubun":
                            //単位区分
                            if (entity.MasterKubun == MasterType.Default)
                            {
                                context.Item.Value = KomokuEdit.GetTaniKubunMei(entity.TaniKubun, condition.SysInfo);
                            }
                            break;
                        case "LotLimit":
                            //ロット期限
                            if (entity.LotLimit != IntDate.Empty)
                            {
                                context.Item.Value = KomokuEdit.EditDate(condition.SysInfo.Nengo, 1, (int)entity.LotLimit);
                            }
                            break;
                        // In this hook, a tax-included amount is marked with an asterisk. The
                        // Excel hook has its own text-label rule for the same item names.
                        case "JuchuKingakuZeikomiMark":
                            //受注金額税込マーク
                            context.Item.Value = entity.ZeikomiKubun == TaxType.Zeikomi ? "*" : string.Empty;
                            break;
                        case "GenkaZeikomiMark":
                            //原価税込マーク
                            context.Item.Value = entity.GenkaZeikomiKubun == TaxType.Zeikomi ? "*" : string.Empty;
                            break;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Applies the Excel-hook rules: column captions chosen from Key2 and InjiTypeSyohin, key
        /// columns rewritten for tax-rate and product keys, DataKubun folded into fewer codes,
        /// dates and lot limits written as integers, and tax amounts chosen by ZeiCalcOutput. The
        /// base runs first, and unmatched items keep its value.
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            var conditions = (context.Header as System.Collections.Generic.List<BEH3200Condition>);
            var condition = conditions[0];
            var record = context.Record as H3200OutputEntity;
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Parameter)
                {
                    //帳票固有の出力項目のとき
                    switch (context.Item.Name)
                    {
                        // When InjiTypeSyohin is set, the caption depends on whether Key2 is a
                        // SyohinKBU key. Otherwise only ChoksoSak and SpoTok set it, and any other
                        // Key2 leaves the base caption.
                        case "Key3CodeCaption":
                            //No.３コードキャプション
                            if (condition.InjiTypeSyohin)
                            {
                                if (condition.Key2 == KomokuID.SyohinKBU_hj || condition.Key2 == KomokuID.SyohinKBU || condition.Key2 == KomokuID.SyohinKBU_lt)
                                {
                                    context.Item.Value = "得意先コード";
                                }
                                else
                                {
                                    context.Item.Value = "商品コード";
                                }
                            }
                            else
                            {
                                if (condition.Key2 == KomokuID.ChoksoSak)
                                {
                                    context.Item.Value = "直送先コード";
                                }
                                else if (condition.Key2 == KomokuID.SpoTok)
                                {
                                    context.Item.Value = "得意先コード";
                                }
                            }
                            break;
                        // Same choice as Key3CodeCaption, giving the name-one captions.
                        case "Key3Mei1Caption":
                            //No.３名称１キャプション
                            if (condition.InjiTypeSyohin)
                            {
                                if (condition.Key2 == KomokuID.SyohinKBU_hj || condition.Key2 == KomokuID.SyohinKBU || condition.Key2 == KomokuID.SyohinKBU_lt)
                                {
                                    context.Item.Value = "得意先名１";
                                }
                                else
                                {
                                    context.Item.Value = "商品名";
                                }
                            }
                            else
                            {
                                if (condition.Key2 == KomokuID.ChoksoSak)
                                {
                                    context.Item.Value = "直送先名１";
                                }
                                else if (condition.Key2 == KomokuID.SpoTok)
                                {
                                    context.Item.Value = "得意先名１";
                                }
                            }
                            break;
                        // Unlike the two captions above, with InjiTypeSyohin set a caption is
                        // written only for the SyohinKBU keys; a product Key2 keeps the base
                        // caption.
                        case "Key3Mei2Caption":
                            //No.３名称２キャプション
                            if (condition.InjiTypeSyohin)
                            {
                                if (condition.Key2 == KomokuID.SyohinKBU_hj || condition.Key2 == KomokuID.SyohinKBU || condition.Key2 == KomokuID.SyohinKBU_lt)
                                {
                                    context.Item.Value = "得意先名２";
                                }
                            }
                            else
                            {
                                if (condition.Key2 == KomokuID.ChoksoSak)
                                {
                                    context.Item.Value = "直送先名２";
                                }
                                else if (condition.Key2 == KomokuID.SpoTok)
                                {
                                    context.Item.Value = "得意先名２";
                                }
                            }
                            break;
                        case "SpotMei1Caption":
                            // The spot captions depend only on Key2. They pair with the SpotMei1
                            // and SpotMei2 column rules below, where ChoksoSak reads SpotMei1 and
                            // SpotMei2 and SpoTok reads SpotChokusoMei1 and SpotChokusoMei2.
                            if (condition.Key2 == KomokuID.ChoksoSak)
                            {
                                context.Item.Value = "スポット得意先名１";
                            }
                            else if (condition.Key2 == KomokuID.SpoTok)
                            {
                                context.Item.Value = "スポット直送先名１";
                            }
                            break;
                        case "SpotMei2Caption":
                            if (condition.Key2 == KomokuID.ChoksoSak)
                            {
                                context.Item.Value = "スポット得意先名２";
                            }
                            else if (condition.Key2 == KomokuID.SpoTok)
                            {
                                context.Item.Value = "スポット直送先名２";
                            }
                            break;
                        case "TaniKubun1JuchusuCaption":
                            // Both quantity captions are the TaniKubun1Mei name with a fixed
                            // suffix appended.
                            context.Item.Value = condition.SysInfo.TaniKubun1Mei + "受注数";
                            break;
                        case "TaniKubun1JuchuZansuCaption":
                            context.Item.Value = condition.SysInfo.TaniKubun1Mei + "受注残数";
                            break;
                        default:
                            break;
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Column)
                {
                    // springCondition decides whether the SotoZeigaku and UchiZeigaku total rows
                    // below take the *Gokei fields. It starts as CanUseDenkei and is forced false
                    // when either Noki bound is nonzero. For example, CanUseDenkei true with both
                    // bounds 0 keeps it true.
                    var springCondition = condition.CanUseDenkei;
                    if (condition.NokiDateFrom != (IntDate)0 || condition.NokiDateTo != (IntDate)0)
                    {
                        springCondition = false;
                    }
                    // Excelの列出力調整はここで行う
                    if (context.Item.Name == "Key1Code" && conditions[0].Key1 == KomokuID.Zeirts)
                    {
                        // 税率をコードとして出力
                        context.Item.Value = GetKey1CodeForZeiRitsu(record.Key1Code, conditions[0].SysInfo);
                    }
                    else if (context.Item.Name == "Key1Mei1" && conditions[0].Key1 == KomokuID.Zeirts)
                    {
                        // 軽減税率マークを名称として出力
                        context.Item.Value = GetKey1Mei1ForZeiRitsu(record.Key1Code, conditions[0].SysInfo);
                    }
                    else if (context.Item.Name == "DataKubun")
                    {
                        // DataKubun is written as an integer with related kinds folded together;
                        // each case writes the kind named in its assignment. For example,
                        // TotalRow_Denpyo2Zeikomi is written as TotalRow_DenpyoZeikomi and
                        // TotalRow_KikanZeikomi2 as TotalRow_Kikan. Detail, TotalRow_Denpyo2Kikan
                        // and other unlisted kinds pass through as their own value.
                        switch (record.DataKubun)
                        {
                            case BEH3200.DataKubunType.TotalRow_DenpyoZeikomi:
                            case BEH3200.DataKubunType.TotalRow_Denpyo2Zeikomi:
                                context.Item.Value = (int)BEH3200.DataKubunType.TotalRow_DenpyoZeikomi;
                                break;
                            case BEH3200.DataKubunType.TotalRow_Denpyo:
                            case BEH3200.DataKubunType.TotalRow_Denpyo2:
                                context.Item.Value = (int)BEH3200.DataKubunType.TotalRow_Denpyo;
                                break;
                            case BEH3200.DataKubunType.TotalRow_Key1Kikan:
                            case BEH3200.DataKubunType.TotalRow_Key1Zeikomi2:
                                context.Item.Value = (int)BEH3200.DataKubunType.TotalRow_Key1Kikan;
                                break;
                            case BEH3200.DataKubunType.TotalRow_Key1:
                            case BEH3200.DataKubunType.TotalRow_Key1Zeikomi:
                                context.Item.Value = (int)BEH3200.DataKubunType.TotalRow_Key1;
                                break;
                            case BEH3200.DataKubunType.TotalRow_Key2Kikan:
                            case BEH3200.DataKubunType.TotalRow_Key2Zeikomi2:
                                context.Item.Value = (int)BEH3200.DataKubunType.TotalRow_Key2Kikan;
                                break;
                            case BEH3200.DataKubunType.TotalRow_Key2:
                            case BEH3200.DataKubunType.TotalRow_Key2Zeikomi:
                                context.Item.Value = (int)BEH3200.DataKubunType.TotalRow_Key2;
                                break;
                            case BEH3200.DataKubunType.TotalRow_KikanZeikomi:
                            case BEH3200.DataKubunType.TotalRow_KikanZeikomi3:
                                context.Item.Value = (int)BEH3200.DataKubunType.TotalRow_KikanZeikomi;
                                break;
                            case BEH3200.DataKubunType.TotalRow_Kikan:
                            case BEH3200.DataKubunType.TotalRow_KikanZeikomi2:
                                context.Item.Value = (int)BEH3200.DataKubunType.TotalRow_Kikan;
                                break;
                            default:
                                context.Item.Value = (int)record.DataKubun;
                                break;
                        }
                    }
                    else if (context.Item.Name == "Key1Code" && (condition.Key1 == KomokuID.SyohinKBU || condition.Key1 == KomokuID.SyohinKBU_lt))
                    {
                        // For a SyohinKBU or SyohinKBU_lt Key1, the key columns carry product
                        // data: SyohinCode, SyohinMei, and in Mei2 either LotNo (SyohinKBU) or the
                        // lot limit (SyohinKBU_lt). The Key2 branches below apply the same rule;
                        // the Zeirts branches earlier in the chain are tested first.
                        context.Item.Value = record.SyohinCode;
                    }
                    else if (context.Item.Name == "Key1Mei1" && (condition.Key1 == KomokuID.SyohinKBU || condition.Key1 == KomokuID.SyohinKBU_lt))
                    {
                        context.Item.Value = record.SyohinMei;
                    }
                    else if (context.Item.Name == "Key1Mei2" && condition.Key1 == KomokuID.SyohinKBU)
                    {
                        context.Item.Value = record.LotNo;
                    }
                    else if (context.Item.Name == "Key1Mei2" && condition.Key1 == KomokuID.SyohinKBU_lt)
                    {
                        // The cast to object lets the conditional yield either an empty string or
                        // a boxed int. An empty LotLimit becomes an empty string; any other lot
                        // limit is written as its integer form.
                        context.Item.Value = (record.LotLimit == IntDate.Empty) ? (object)string.Empty : (int)record.LotLimit;
                    }
                    else if (context.Item.Name == "Key2Code" && (condition.Key2 == KomokuID.SyohinKBU || condition.Key2 == KomokuID.SyohinKBU_lt))
                    {
                        context.Item.Value = record.SyohinCode;
                    }
                    else if (context.Item.Name == "Key2Mei1" && (condition.Key2 == KomokuID.SyohinKBU || condition.Key2 == KomokuID.SyohinKBU_lt))
                    {
                        context.Item.Value = record.SyohinMei;
                    }
                    else if (context.Item.Name == "Key2Mei2" && condition.Key2 == KomokuID.SyohinKBU)
                    {
                        context.Item.Value = record.LotNo;
                    }
                    else if (context.Item.Name == "Key2Mei2" && condition.Key2 == KomokuID.SyohinKBU_lt)
                    {
                        context.Item.Value = (record.LotLimit == IntDate.Empty) ? (object)string.Empty : (int)record.LotLimit;
                    }
                    else if (context.Item.Name == "LotLimit")
                    {
                        context.Item.Value = (record.LotLimit == IntDate.Empty) ? (object)string.Empty : (int)record.LotLimit;
                    }
                    else if (context.Item.Name == "Juchubi")
                    {
                        // Juchubi and Noki are written as int values cast from their date type,
                        // not as edited date text.
                        context.Item.Value = (int)record.Juchubi;
                    }
                    else if (context.Item.Name == "Noki")
                    {
                        context.Item.Value = (int)record.Noki;
                    }
                    else if (context.Item.Name == "ChokusoTokuisakiCode")
                    {
                        // The combined columns read Chokusosaki fields when Key2 is ChoksoSak and
                        // Tokuisaki fields when it is SpoTok; for any other Key2 the base value
                        // stays.
                        if (condition.Key2 == KomokuID.ChoksoSak)
                            context.Item.Value = record.ChokusosakiCode;
                        else if (condition.Key2 == KomokuID.SpoTok)
                            context.Item.Value = record.TokuisakiCode;
                    }
                    else if (context.Item.Name == "ChokusoTokuisakiMei1")
                    {
                        if (condition.Key2 == KomokuID.ChoksoSak)
                            context.Item.Value = record.ChokusosakiMei1;
                        else if (condition.Key2 == KomokuID.SpoTok)
                            context.Item.Value = record.TokuisakiMei1;
                    }
                    else if (context.Item.Name == "ChokusoTokuisakiMei2")
                    {
                        if (condition.Key2 == KomokuID.ChoksoSak)
                            context.Item.Value = record.ChokusosakiMei2;
                        else if (condition.Key2 == KomokuID.SpoTok)
                            context.Item.Value = record.TokuisakiMei2;
                    }
                    else if (context.Item.Name == "SpotMei1")
                    {
                        // A spot name is written only when the matching ID is nonzero: AitesakiId
                        // for ChoksoSak, ChokusoAitesakiId for SpoTok. Every other case is set to
                        // null; for example, Key2 ChoksoSak with AitesakiId 0 yields null.
                        if (record.AitesakiId != 0 && condition.Key2 == KomokuID.ChoksoSak)
                            context.Item.Value = record.SpotMei1;
                        else if (record.ChokusoAitesakiId != 0 && condition.Key2 == KomokuID.SpoTok)
                            context.Item.Value = record.SpotChokusoMei1;
                        else context.Item.Value = null;
                    }
                    else if (context.Item.Name == "SpotMei2")
                    {
                        if (record.AitesakiId != 0 && condition.Key2 == KomokuID.ChoksoSak)
                            context.Item.Value = record.SpotMei2;
                        else if (record.ChokusoAitesakiId != 0 && condition.Key2 == KomokuID.SpoTok)
                            context.Item.Value = record.SpotChokusoMei2;
                        else context.Item.Value = null;
                    }
                    else if (context.Item.Name == "JuchuKingakuZeikomiMark")
                    {
                        // The Excel value is text. 税込 is written when ZeikomiKubun is Zeikomi,
                        // otherwise 非課税 for a zero rate, otherwise an empty string. A zero-rate
                        // row that is Zeikomi still shows 税込, because that test comes first.
                        context.Item.Value = (record.ZeikomiKubun == TaxType.Zeikomi) ? "税込" : (record.ZeiRitsu == decimal.Zero ? "非課税" : string.Empty);
                    }
                    else if (context.Item.Name == "GenkaZeikomiMark")
                    {
                        // Same rule, using GenkaZeikomiKubun and GenkaZeiRitsu.
                        context.Item.Value = (record.GenkaZeikomiKubun == TaxType.Zeikomi) ? "税込" : (record.GenkaZeiRitsu == decimal.Zero ? "非課税" : string.Empty);
                    }
                    else if (context.Item.Name == "SotoZeigaku")
                    {
                        // On detail rows, SotoZeigaku appears only for a nonzero rate with
                        // Zeinuki. On the eight total kinds it appears when ZeiCalcOutput is
                        // SotozeiPrint or AllPrint, taking SotoZeiGokei when springCondition holds
                        // and SotoZeigaku otherwise. UseMinusColor is set only where a value is
                        // written, and other DataKubun values leave the item untouched.
                        bool useMinusColor = false;
                        switch (record.DataKubun)
                        {
                            case BEH3200.DataKubunType.Detail:
                                if (record.ZeiRitsu != decimal.Zero && record.ZeikomiKubun == TaxType.Zeinuki)
                                {
                                    context.Item.Value = record.SotoZeigaku;
                                    useMinusColor = (record.SotoZeigaku < decimal.Zero);
                                    context.Item.UseMinusColor = useMinusColor;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                                break;
                            case BEH3200.DataKubunType.TotalRow_Denpyo:
                            case BEH3200.DataKubunType.TotalRow_DenpyoZeikomi:
                            case BEH3200.DataKubunType.TotalRow_Key2:
                            case BEH3200.DataKubunType.TotalRow_Key2Kikan:
                            case BEH3200.DataKubunType.TotalRow_Key1:
                            case BEH3200.DataKubunType.TotalRow_Key1Kikan:
                            case BEH3200.DataKubunType.TotalRow_Kikan:
                            case BEH3200.DataKubunType.TotalRow_KikanZeikomi:
                                if (record.ZeiCalcOutput == ZeiCalcOutputType.SotozeiPrint || record.ZeiCalcOutput == ZeiCalcOutputType.AllPrint)
                                {
                                    if (springCondition)
                                    {
                                        context.Item.Value = record.SotoZeiGokei;
                                        useMinusColor = (record.SotoZeiGokei < decimal.Zero);
                                        context.Item.UseMinusColor = useMinusColor;
                                    }
                                    else
                                    {
                                        context.Item.Value = record.SotoZeigaku;
                                        useMinusColor = (record.SotoZeigaku < decimal.Zero);
                                        context.Item.UseMinusColor = useMinusColor;
                                    }
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else if (context.Item.Name == "UchiZeigaku")
                    {
                        // Mirror of SotoZeigaku for the included tax: detail rows need a nonzero
                        // rate with Zeikomi, and total rows need UchizeiPrint or AllPrint, taking
                        // UchiZeiGokei or UchiZeigaku by springCondition.
                        bool useMinusColor = false;
                        switch (record.DataKubun)
                        {
                            case BEH3200.DataKubunType.Detail:
                                if (record.ZeiRitsu != decimal.Zero && record.ZeikomiKubun == TaxType.Zeikomi)
                                {
                                    context.Item.Value = record.UchiZeigaku;
                                    useMinusColor = (record.UchiZeigaku < decimal.Zero);
                                    context.Item.UseMinusColor = useMinusColor;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                                break;
                            case BEH3200.DataKubunType.TotalRow_Denpyo:
                            case BEH3200.DataKubunType.TotalRow_DenpyoZeikomi:
                            case BEH3200.DataKubunType.TotalRow_Key2:
                            case BEH3200.DataKubunType.TotalRow_Key2Kikan:
                            case BEH3200.DataKubunType.TotalRow_Key1:
                            case BEH3200.DataKubunType.TotalRow_Key1Kikan:
                            case BEH3200.DataKubunType.TotalRow_Kikan:
                            case BEH3200.DataKubunType.TotalRow_KikanZeikomi:
                                if (record.ZeiCalcOutput == ZeiCalcOutputType.UchizeiPrint || record.ZeiCalcOutput == ZeiCalcOutputType.AllPrint)
                                {

                                    if (springCondition)
                                    {
                                        context.Item.Value = record.UchiZeiGokei;
                                        useMinusColor = (record.UchiZeiGokei < decimal.Zero);
                                        context.Item.UseMinusColor = useMinusColor;
                                    }
                                    else
                                    {
                                        context.Item.Value = record.UchiZeigaku;
                                        useMinusColor = (record.UchiZeigaku < decimal.Zero);
                                        context.Item.UseMinusColor = useMinusColor;
                                    }
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else if (context.Item.Name == "TaniKubun")
                    {
                        // Unlike the print hook, the Excel hook writes the TaniKubun name for
                        // every MasterKubun.
                        context.Item.Value = KomokuEdit.GetTaniKubunMei(record.TaniKubun, condition.SysInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the Key1Code cell for a tax-rate key. An unparsable code or a zero rate gives an
        /// empty string. Otherwise the rate is formatted with one decimal, right-aligned in at
        /// least three characters and using the current culture's separator; for example, 8 gives
        /// "8.0" and 10 gives "10.0".
        /// </summary>
        private string GetKey1CodeForZeiRitsu(string key1Code, BESysInfo sysInfo)
        {
            var target = GetZeiRitsuAndIsReduced(key1Code, sysInfo.KeigenZeiritsuMark);
            if (target == null)
            {
                return string.Empty;
            }
            if (target.Item1 == decimal.Zero)
            {
                return string.Empty;
            }
            else
            {
                return String.Format("{0,3:F1}", target.Item1);
            }
        }

        /// <summary>
        /// Builds the Key1Mei1 cell for a tax-rate key: an empty string for an unparsable code, a
        /// single space for a code without the mark, and the KeigenZeiritsuMark when the code
        /// contains it.
        /// </summary>
        private string GetKey1Mei1ForZeiRitsu(string key1Code, BESysInfo sysInfo)
        {
            var target = GetZeiRitsuAndIsReduced(key1Code, sysInfo.KeigenZeiritsuMark);
            if (target == null)
            {
                return string.Empty;
            }
            if (!target.Item2)
            {
                // A single space, rather than an empty string, is returned here, so a parsed rate
                // without the mark yields different text from an unparsable code.
                return " ";
            }
            else
            {
                return sysInfo.KeigenZeiritsuMark;
            }
        }

        /// <summary>
        /// Removes every occurrence of the mark, parses the remainder with decimal.TryParse under
        /// the current culture, and pairs the rate with whether the original code contained the
        /// mark. For example, "10" gives (10, false), "8" followed by the mark gives (8, true), and
        /// text that does not parse gives null, which both callers turn into an empty string.
        /// </summary>
        private Tuple<decimal, bool> GetZeiRitsuAndIsReduced(string key1Code, string keigenZeiRitsuMark)
        {
            decimal result;
            if (!decimal.TryParse(key1Code.Replace(keigenZeiRitsuMark, string.Empty), out result))
            {
                return null;
            }
            return new Tuple<decimal, bool>(result, key1Code.Contains(keigenZeiRitsuMark));
        }


        /// <summary>
        /// Excel output never starts a new page here. For printed output, a break is requested when
        /// the next record's Key1Code differs from the current one, for example "A" followed by
        /// "B". The last record, whose next record is null, never forces a break. The comparison is
        /// string equality, so codes differing only in case or padding count as different.
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                // Excelの場合は次ページ処理をしない
                return false;
            }
            else
            {
                H3200OutputEntity record = context.Record as H3200OutputEntity;
                H3200OutputEntity nextRecord = context.PeekNextRecord() as H3200OutputEntity;
                if ((record != null) && (nextRecord != null))
                {
                    if (record.Key1Code != nextRecord.Key1Code) return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The first switch chooses the caption: fixed text for BMNGRP and the SyohinKBU keys,
        /// SysInfo.GetName otherwise. The second appends コード except for the listed keys. For
        /// example, BMNGRP yields 部門グループコード, SyohinKBU yields 商品コード unchanged, and Zeirts yields
        /// its GetName text alone.
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            string keyCaption;
            switch (key)
            {
                case KomokuID.BMNGRP:
                    keyCaption = "部門グループ";
                    break;
                case KomokuID.SyohinKBU:
                case KomokuID.SyohinKBU_lt:
                    keyCaption = "商品コード";
                    break;
                default:
                    keyCaption = sysInfo.GetName(key, false);
                    break;
            }
            switch (key)
            {
                case KomokuID.Hizuke:
                case KomokuID.Tekiyo:
                case KomokuID.Komoku1:
                case KomokuID.Komoku2:
                case KomokuID.Komoku3:
                case KomokuID.SpoChok:
                case KomokuID.Kikaku:
                case KomokuID.Color:
                case KomokuID.Size:
                case KomokuID.SyohinKBU:
                case KomokuID.SyohinKBU_lt:
                case KomokuID.Zeirts:
                    return keyCaption;

                default:
                    return keyCaption + "コード";
            }
        }
        /// <summary>
        /// The base name is fixed for BMNGRP, Tekiyo and the SyohinKBU keys, and otherwise is
        /// GetName with trailing blanks trimmed. The suffix step adds 名１ for ChoksoSak and SpoTok
        /// and 名 for other keys, while Zeirts discards the base name for a fixed caption. For
        /// example, Tekiyo yields 摘要名.
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string keyMei1Caption;
            switch (key)
            {
                case KomokuID.BMNGRP:
                    keyMei1Caption = "部門グループ";
                    break;
                case KomokuID.Tekiyo:
                    keyMei1Caption = "摘要";
                    break;
                case KomokuID.SyohinKBU:
                case KomokuID.SyohinKBU_lt:
                    keyMei1Caption = "商品";
                    break;
                default:
                    keyMei1Caption = sysInfo.GetName(key, false).TrimEnd();
                    break;
            }
            string keyMei1Res;
            switch (key)
            {
                case KomokuID.ChoksoSak:
                case KomokuID.SpoTok:
                    keyMei1Res = keyMei1Caption + "名１";
                    break;
                case KomokuID.Zeirts:
                    keyMei1Res = "軽減税率マーク";
                    break;
                default:
                    keyMei1Res = keyMei1Caption + "名";
                    break;
            }

            return keyMei1Res;
        }
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // SyohinKBU and SyohinKBU_lt get fixed lot captions. Every other key gets GetName plus
            // 名２, without the TrimEnd applied to the Mei1 caption.
            switch (key)
            {
                case KomokuID.SyohinKBU:
                    return "ロットNo";
                case KomokuID.SyohinKBU_lt:
                    return "ロット期限";
                default:
                    return sysInfo.GetName(key, false) + "名２";
            }
        }
        /// <summary>
        /// No.3商品名略称の出力行が必要か
        /// </summary>
        /// <param name="condition">受注明細表の条件クラス</param>
        /// <param name="syohinMei2">商品名略称</param>
        /// <returns></returns>
        protected bool HasSyohinMei2Row(BEH3200Condition condition, string syohinMei2)
        {
            // True only when IsSyohinMei2 is set and the name is neither null nor empty, so an
            // empty name means no row even with the option on.
            return condition.IsSyohinMei2 && !string.IsNullOrEmpty(syohinMei2);
        }
        /// <summary>
        /// 規格・色・サイズの出力行が必要か
        /// </summary>
        /// <param name="condition">受注明細表の条件クラス</param>
        /// <param name="outputEntity">帳票出力クラス</param>
        /// <returns></returns>
        protected bool HasKikakuRow(BEH3200Condition condition, H3200OutputEntity outputEntity)
        {
            // True when at least one of the three options is on with a non-empty value. For
            // example, IsColor on with Color set is enough even if Kikaku and Size are off or
            // empty.
            return
                (condition.IsKikaku && !string.IsNullOrEmpty(outputEntity.KikakuKataban))
                || (condition.IsColor && !string.IsNullOrEmpty(outputEntity.Color))
                || (condition.IsSize && !string.IsNullOrEmpty(outputEntity.Size));
        }
        /// <summary>
        /// 商品名略称 / 規格・色・サイズ の文字列前の空白を取得する
        /// </summary>
        /// <param name="condition">受注明細表の条件クラス</param>
        /// <returns></returns>
        private string GetSyohinItemBlank(BEH3200Condition condition)
        {
            // Uses the same widths as the Key3Caption indent: TokuisakiKeta + 2 spaces for the
            // SyohinKBU Key2 keys, SyohinKeta + 2 when IsScd is set, and none otherwise. For
            // example, SyohinKeta 8 with IsScd gives 10 spaces.
            if (condition.Key2 == KomokuID.SyohinKBU_hj || condition.Key2 == KomokuID.SyohinKBU || condition.Key2 == KomokuID.SyohinKBU_lt)
            {
                return string.Empty.PadLeft(condition.SysInfo.TokuisakiKeta + 2);
            }
            else if (condition.IsScd)
            {
                return string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2);
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Row type names that SetRowType stores in RowType; each constant's value is the same text
        /// as its name. The plain, Total2 and _NoTitle names of each total level correspond to the
        /// titled, Zeikomi and title-suppressed cases chosen in SetRowType.
        /// </summary>
        protected static class H3200RowType
        {
            public const string RowKey2 = "RowKey2";
            public const string RowDefault_GeneralCommodity = "RowDefault_GeneralCommodity";//一般商品
            public const string RowDefault_CoarseCommerce = "RowDefault_CoarseCommerce";//粗利商品
            public const string RowDefault_PettyCharge = "RowDefault_PettyCharge";//雑収商品
            public const string RowDefault_Discount = "RowDefault_Discount";//値引き
            public const string RowDefault_Article = "RowDefault_Article";//商品
            public const string RowDefault_Set = "RowDefault_Set";//セット
            public const string RowDefault_Mei2 = "RowDefault_Mei2";//通常明細行・名称２
            public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";//通常明細行・商品名略称
            public const string RowDefault_SyohinMei2_2 = "RowDefault_SyohinMei2_2";//ロット毎の段組みマスタ用・商品名略称
            public const string RowDefault_Kikaku = "RowDefault_Kikaku";//通常明細行・規格色サイズ
            public const string RowDefault_Kikaku2 = "RowDefault_Kikaku2";//ロット毎の段組みマスタ用・規格色サイズ
            public const string RowDenpyoTotal1 = "RowDenpyoTotal1";
            public const string RowDenpyoTotal2 = "RowDenpyoTotal2";
            public const string RowDenpyoTotalAndLine = "RowDenpyoTotalAndLine";
            public const string RowDenpyoTotal_NoTitle = "RowDenpyoTotal_NoTitle";
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey2Total2 = "RowKey2Total2";
            public const string RowKey2Total_NoTitle = "RowKey2Total_NoTitle";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKey1Total2 = "RowKey1Total2";
            public const string RowKey1Total_NoTitle = "RowKey1Total_NoTitle";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowKikanTotal2 = "RowKikanTotal2";
            public const string RowKikanTotal_NoTitle = "RowKikanTotal_NoTitle";

            public const string RowDenpyoTotalLine = "RowDenpyoTotalLine";
            public const string RowTotalLine = "RowTotalLine";
            public const string RowKey1Key2Line = "RowKey1Key2Line";
            public const string RowKikanLine = "RowKikanLine";
        }
    }

}
