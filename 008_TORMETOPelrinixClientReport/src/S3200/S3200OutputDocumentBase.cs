/*
 * Lays out each page, row and item of a report over `S3200OutputEntity` records with a
 * `BES3200Condition` header. It does this by overriding hooks of
 * `PelrinixReportOutputDocumentBase`. `SetRowType` picks a layout row name for each record from
 * its `DataKubun`, often by looking at the previous record. `OnBeginItemCommon`,
 * `OnBeginItemPrint` and `OnBeginItemExcel` then rewrite, blank or format single named items for
 * all outputs, for print only, or for Excel only. The row-type and item hooks all read the same
 * condition: element 0 of `context.Header`, cast to `List<BES3200Condition>`. Page breaks come
 * only in print output, whenever `Key1Code` changes between neighbouring records, and several
 * Excel key captions are built from `KomokuID` values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.UIParts;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// Holds no fields of its own, so every decision is made again for each page, record or item
    /// from the state of the `DocumentContext`. Derived types can change the non-Excel detail
    /// layout through `SetMeisaiRowType` and can reuse the protected row-type constants and helpers
    /// below.
    /// </summary>
    class S3200OutputDocumentBase : PelrinixReportOutputDocumentBase<BES3200Condition>
    {
        #region Constructors + Destructors

        /// <summary>
        /// 発注明細表の帳票出力定義クラスのコンストラクタです。
        /// </summary>
        public S3200OutputDocumentBase() { }
        #endregion

        // ******************
        // 説明          ：印刷するセルを決定する
        // 引数          ：context  DocumentContext　DocumentOutputContext
        // 戻り値        ：なし
        // *******************
        protected override void OnBeginPage(DocumentContext context)
        {
            // The base page setup runs first. After it, the sheet name is set only for Excel
            // output, and other output types keep whatever the base left.
            base.OnBeginPage(context);

            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "発注明細表";
            }
        }

        // ******************
        // 説明          ：データ区分毎に印刷する明細のフォーマットを変更する処理
        // 引数          ：context  DocumentContext　DocumentOutputContext
        // 戻り値        ：なし
        // *******************
        protected virtual void SetMeisaiRowType(DocumentContext context)
        { }

        // ******************
        // 説明          ：行タイプを設定する
        // 引数          ：context  DocumentContext　DocumentOutputContext
        // 戻り値        ：なし
        // *******************
        protected override void SetRowType(DocumentContext context)
        {
            // 出力レコード
            S3200OutputEntity record = context.Record as S3200OutputEntity;
            // 前レコード
            S3200OutputEntity prevRecord = context.PeekPreviousRecord() as S3200OutputEntity;
            // ヘッダ
            BES3200Condition header = (context.Header as List<BES3200Condition>)[0];

            // Empties the record's extra row-type list each time the record passes through here,
            // so no entries carry over. `SetRowType` itself adds nothing back; it only sets the
            // single `RowType` below.
            record.AnyRowTypes.Clear();
            // Kinds not listed fall to `default`, which leaves `RowType` as it was before this
            // call. The `_NoTitle` and `2` variants depend on `prevRecord`, so the records must
            // reach here in output order.
            switch (record.DataKubun)
            {
                case BES3200.DataKubunType.Denpyo:
                    // A `Denpyo` record gets the `RowKey2` layout in both print and Excel output.
                    record.RowType = S3200RowType.RowKey2;
                    break;

                case BES3200.DataKubunType.Meisai:
                    // Every detail record starts as the general-commodity row. Only Excel output
                    // refines it by `MasterKubun`; a `MasterKubun` of `None`, or any kind not
                    // tested below, keeps this default.
                    record.RowType = S3200RowType.RowDefault_GeneralCommodity;
                    if (context.OutputType == OutputType.Excel)
                    {
                        if (record.MasterKubun == MasterType.Coarse)
                        {
                            record.RowType = S3200RowType.RowDefault_CoarseCommerce;
                        }
                        else if (record.MasterKubun == MasterType.Petty)
                        {
                            record.RowType = S3200RowType.RowDefault_PettyCharge;
                        }
                        else if (record.MasterKubun == MasterType.Discount)
                        {
                            record.RowType = S3200RowType.RowDefault_Discount;
                        }
                        else if (record.MasterKubun == MasterType.Article)
                        {
                            record.RowType = S3200RowType.RowDefault_Article;
                            // An `Article` detail with any non-zero `Hachusu`, negative included,
                            // becomes the set row. For example, `Hachusu` 3 gives
                            // `RowDefault_Set`, while 0 stays `RowDefault_Article`.
                            if (record.Hachusu != 0)
                            {
                                record.RowType = S3200RowType.RowDefault_Set;
                            }
                        }
                    }
                    else
                    {
                        // For print output the refinement is handed to the virtual hook. That hook
                        // is empty here, so `RowType` stays `RowDefault_GeneralCommodity` unless a
                        // derived type overrides it.
                        SetMeisaiRowType(context);
                    }

                    break;

                // In Excel, a `DenpyoTotal` right after another `Denpyo` total or continuation
                // total drops its title row; the first such total still gets `RowDenpyoTotal1`.
                // Print output always uses `RowDenpyoTotal1`. The first record of all has a null
                // `prevRecord` and takes the titled row.
                case BES3200.DataKubunType.DenpyoTotal:
                    // 伝票計と合計のレイアウトの調整
                    if (context.OutputType == OutputType.Excel && prevRecord != null
                        && (prevRecord.DataKubun == BES3200.DataKubunType.DenpyoTotal || prevRecord.DataKubun == BES3200.DataKubunType.DenpyoContinuationTotal))
                    {
                        record.RowType = S3200RowType.RowDenpyoTotal_NoTitle;
                    }
                    else
                    {
                        record.RowType = S3200RowType.RowDenpyoTotal1;
                    }
                    break;

                // The special layout needs both `header.IsGokei` and a preceding `Denpyo` total or
                // continuation total. Excel then uses the untitled row and print uses the row with
                // a line. In every other case, including no previous record, the titled
                // `RowDenpyoTotal1` is used.
                case BES3200.DataKubunType.KomokuTotal:
                    // 伝票計と合計のレイアウトの調整
                    if (header.IsGokei &&
                        prevRecord != null &&
                        (prevRecord.DataKubun == BES3200.DataKubunType.DenpyoTotal || prevRecord.DataKubun == BES3200.DataKubunType.DenpyoContinuationTotal))
                    {
                        if (context.OutputType == OutputType.Excel)
                        {
                            record.RowType = S3200RowType.RowDenpyoTotal_NoTitle;
                        }
                        else
                        {
                            record.RowType = S3200RowType.RowDenpyoTotalAndLine;
                        }
                    }
                    else
                    {
                        record.RowType = S3200RowType.RowDenpyoTotal1;
                    }
                    break;
                // These three continuation-style kinds share one layout in both output types,
                // whatever the previous record was.
                case BES3200.DataKubunType.DenpyoContinuationTotal:
                case BES3200.DataKubunType.KomokuContinuationTotal:
                case BES3200.DataKubunType.NextKeyChumonSakiTotal:
                    record.RowType = S3200RowType.RowDenpyoTotal2;
                    break;

                case BES3200.DataKubunType.Key2Total:
                case BES3200.DataKubunType.MasterKey2Total:
                    // Only the `Master` variants count as "previous" here. A `MasterKey2Total`
                    // followed by a `Key2Total` gives the second one `RowKey2Total_NoTitle`, but
                    // two plain `Key2Total` records in a row both get the titled `RowKey2Total`.
                    record.RowType = (prevRecord != null && (
                                        prevRecord.DataKubun == BES3200.DataKubunType.MasterKey2Total ||
                                        prevRecord.DataKubun == BES3200.DataKubunType.MasterKey2ContinuationTotal)) ?
                                        S3200RowType.RowKey2Total_NoTitle :
                                        S3200RowType.RowKey2Total;
                    break;
                // Both continuation kinds map to the second `Key2` total layout, with no look-back
                // at the previous record.
                case BES3200.DataKubunType.Key2ContinuationTotal:
                case BES3200.DataKubunType.MasterKey2ContinuationTotal:
                    record.RowType = S3200RowType.RowKey2Total2;
                    break;

                case BES3200.DataKubunType.Key1Key2Total:
                case BES3200.DataKubunType.MasterKey1Key2Total:
                    // Uses the same look-back rule as the `Key2` totals, but for the `Key1Key2`
                    // family. The title is dropped only after a `MasterKey1Key2Total` or
                    // `MasterKey1Key2ContinuationTotal`.
                    record.RowType = (prevRecord != null && (
                                        prevRecord.DataKubun == BES3200.DataKubunType.MasterKey1Key2Total ||
                                        prevRecord.DataKubun == BES3200.DataKubunType.MasterKey1Key2ContinuationTotal)) ?
                                        S3200RowType.RowKey1Total_NoTitle :
                                        S3200RowType.RowKey1Total;
                    break;
                // Continuation totals of the `Key1Key2` family always take `RowKey1Total2`.
                case BES3200.DataKubunType.Key1Key2ContinuationTotal:
                case BES3200.DataKubunType.MasterKey1Key2ContinuationTotal:
                    record.RowType = S3200RowType.RowKey1Total2;
                    break;

                case BES3200.DataKubunType.KikanTotal:
                case BES3200.DataKubunType.MasterKikanTotal:
                    // Uses the same look-back rule for the `Kikan` family. The title is dropped
                    // only when the previous record is one of its `Master` kinds.
                    record.RowType = (prevRecord != null && (
                                        prevRecord.DataKubun == BES3200.DataKubunType.MasterKikanTotal ||
                                        prevRecord.DataKubun == BES3200.DataKubunType.MasterKikanContinuationTotal)) ?
                                        S3200RowType.RowKikanTotal_NoTitle :
                                        S3200RowType.RowKikanTotal;
                    break;
                // Continuation totals of the `Kikan` family always take `RowKikanTotal2`.
                case BES3200.DataKubunType.KikanContinuationTotal:
                case BES3200.DataKubunType.MasterKikanContinuationTotal:
                    record.RowType = S3200RowType.RowKikanTotal2;
                    break;
                // This includes `NextKeyChumonSakiTotal`'s siblings not named above. `RowType` is
                // left as it was.
                default:
                    break;
            }
        }

        // ******************
        // 説明          ：要素に対して書式を設定する
        // 引数          ：context  DocumentContext　DocumentOutputContext
        // 戻り値        ：なし
        // *******************
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base common handling runs before the report-specific overrides below, so values
            // set here replace anything the base assigned to the same item.
            base.OnBeginItemCommon(context);

            // Reads the single condition object that drives the date titles, captions and
            // column-suppression switches used below.
            BES3200Condition header = (context.Header as List<BES3200Condition>)[0];
            // Items without a name are skipped entirely, because every rule below is selected by
            // `Item.Name`.
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                // `Parameter` items are page-level captions and titles. They depend only on the
                // header, not on the current record.
                if (context.Item.OutputClass == OutputClass.Parameter)
                {
                    // 発注日
                    if (context.Item.Name == "TitleOther")
                    {
                        // Picks the date range for the title. If `Noki` dates are set, they win.
                        // Otherwise `Hachubi`-style wording is used with the `Calc` dates when
                        // those are set. If both are empty, the `None` type is used, still with
                        // the `Calc` date values.
                        if (header.IsNokiDateEmpty)
                        {
                            if (header.IsCalcDateEmpty)
                            {
                                // Both date sets are empty, so the `None` range type is used. It
                                // is still passed `CalcDateFrom` and `CalcDateTo`.
                                context.Item.Value = TitleFormats.RangeDateString(
                                    TitleFormats.RangeDateType.None,
                                    header.SysInfo.Nengo,
                                    header.CalcDateFrom,
                                    header.CalcDateTo);
                            }
                            else
                            {
                                // No `Noki` dates but `Calc` dates are present, so the title uses
                                // the `Hachubi` range type over the `Calc` dates.
                                context.Item.Value = TitleFormats.RangeDateString(
                                    TitleFormats.RangeDateType.Hachubi,
                                    header.SysInfo.Nengo,
                                    header.CalcDateFrom,
                                    header.CalcDateTo);
                            }

                        }
                        else
                        {
                            // `Noki` dates are present, so they are used for the title regardless
                            // of the `Calc` dates.
                            context.Item.Value = TitleFormats.RangeDateString(
                                TitleFormats.RangeDateType.Noki,
                                header.SysInfo.Nengo,
                                header.NokiDateFrom,
                                header.NokiDateTo);
                        }
                    }
                    else
                    {
                        // The caption's text comes straight from `SysInfo.ChumonNo2Mei`, so it
                        // follows system settings rather than a fixed literal.
                        if (context.Item.Name == "DenpyoNo2Caption")
                        {
                            context.Item.Value = header.SysInfo.ChumonNo2Mei;
                        }
                        else if (context.Item.Name == "TitleAnother")
                        {
                            // Unlike `TitleOther`, this title always uses the `Hachubi` range type
                            // over the `Calc` dates, even when they are empty.
                            context.Item.Value = TitleFormats.RangeDateString(
                                TitleFormats.RangeDateType.Hachubi,
                                header.SysInfo.Nengo,
                                header.CalcDateFrom,
                                header.CalcDateTo);
                        }
                    }

                }
                else if (context.Item.OutputClass == OutputClass.Field)
                {
                    // Field items are per-record. The cast record supplies the kinds, digit counts
                    // and flags checked below.
                    S3200OutputEntity record = context.Record as S3200OutputEntity;
                    // The `SokoCode` is blanked on any record whose `MasterKubun` is not `None`.
                    // Records with `None` keep the bound value.
                    if (context.Item.Name == "SokoCode")
                    {
                        // 倉庫コード
                        if (record.MasterKubun != MasterType.None)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Hoho")
                    {
                        // 発注方法（区分）
                        switch (record.HachusakiHoho)
                        {
                            case OrderType.Kobetsu:
                                context.Item.Value = "個別";
                                break;

                            case OrderType.Ikkatsu:
                                context.Item.Value = "一括";
                                break;

                            case OrderType.Hikiate:
                                context.Item.Value = "引当";
                                break;

                            case OrderType.Zaiko:
                                context.Item.Value = "在庫";
                                break;

                            default:
                                break;
                        }
                    }
                    else if (context.Item.Name == "Hachusu")
                    {
                        // 発注数
                        if (record.DataKubun == BES3200.DataKubunType.Key2Total ||
                            record.DataKubun == BES3200.DataKubunType.MasterKey2Total)
                        {
                            if (record.MasterKubunSyohin == MasterType.Petty ||
                                record.MasterKubunSyohin == MasterType.Coarse ||
                                record.MasterKubunSyohin == MasterType.Discount)
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                SetDigitFormat(context, record.SuryoKeta);
                            }
                        }
                        else
                        {
                            SetDigitFormat(context, record.SuryoKeta);
                        }

                        // This runs after the formatting above, so it has the last word. On any of
                        // these six total kinds, a record with `MasterKubun` other than `None`
                        // shows an empty string. For example, a `KikanTotal` record with
                        // `MasterKubun` `Petty` ends up blank even though it was formatted first.
                        if (record.DataKubun == BES3200.DataKubunType.Key1Key2Total ||
                            record.DataKubun == BES3200.DataKubunType.Key2Total ||
                            record.DataKubun == BES3200.DataKubunType.KikanTotal ||
                            record.DataKubun == BES3200.DataKubunType.MasterKey1Key2Total ||
                            record.DataKubun == BES3200.DataKubunType.MasterKey2Total ||
                            record.DataKubun == BES3200.DataKubunType.MasterKikanTotal)
                        {
                            if (record.MasterKubun != MasterType.None)
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    else if (context.Item.Name == "TaniKubun1Hachusu")
                    {
                        //発注単位区分１発注数
                        if (record.DataKubun == BES3200.DataKubunType.Key2Total ||
                            record.DataKubun == BES3200.DataKubunType.MasterKey2Total)
                        {
                            if (record.MasterKubunSyohin == MasterType.Petty ||
                                record.MasterKubunSyohin == MasterType.Coarse ||
                                record.MasterKubunSyohin == MasterType.Discount)
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                SetDigitFormat(context, record.TaniKubun1SuryoKeta);
                            }
                        }
                        else
                        {
                            SetDigitFormat(context, record.TaniKubun1SuryoKeta);
                        }

                        // Blanks the value on the same six total kinds when `MasterKubun` is not
                        // `None`, overriding the formatting done just before.
                        if (record.DataKubun == BES3200.DataKubunType.Key1Key2Total ||
                            record.DataKubun == BES3200.DataKubunType.Key2Total ||
                            record.DataKubun == BES3200.DataKubunType.KikanTotal ||
                            record.DataKubun == BES3200.DataKubunType.MasterKey1Key2Total ||
                            record.DataKubun == BES3200.DataKubunType.MasterKey2Total ||
                            record.DataKubun == BES3200.DataKubunType.MasterKikanTotal)
                        {
                            if (record.MasterKubun != MasterType.None)
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    else if (context.Item.Name == "Tanka")
                    {
                        // `Tanka` is formatted with its own digit count, `TankaKeta`, on every row
                        // kind.
                        SetDigitFormat(context, record.TankaKeta);
                    }
                    else if (context.Item.Name == "ZeiRitsu")
                    {
                        // A zero rate shows as blank instead of 0. Any other rate keeps its bound
                        // value.
                        if (record.ZeiRitsu == 0)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "SyohizeiTo")
                    {
                        // On `NextKeyChumonSakiTotal` rows the item is cancelled and the method
                        // returns at once, so no minus-colour decision is made for it.
                        if (record.DataKubun == BES3200.DataKubunType.NextKeyChumonSakiTotal)
                        {
                            context.Item.Cancel = true;
                            return;
                        }

                        //-----------------------追加-----------------------------------------
                        var isMinusColored = false;
                        // Minus colouring needs three things: the row is not an `Article` master
                        // row, `Syohizei` has a value, and that value is below zero. For example,
                        // -500 on a `Petty` row turns red, while -500 on an `Article` row or a
                        // null `Syohizei` does not.
                        if (record.MasterKubun != MasterType.Article && record.Syohizei.HasValue)
                        {
                            isMinusColored = (record.Syohizei < 0)
                                             && record.Syohizei.HasValue;
                        }
                        context.Item.UseMinusColor = isMinusColored;
                        //-----------------------追加-----------------------------------------
                    }

                    else if (context.Item.Name == "ZeiRitsuMark")
                    {
                        // The mark from `SysInfo.KeigenZeiritsuMark` is shown only when the rate
                        // is non-zero and `ShireZeiSyubetsu` is `TaxKind.Syohyo`. Otherwise the
                        // item is emptied.
                        context.Item.Value = (record.ZeiRitsu != 0 && record.ShireZeiSyubetsu == TaxKind.Syohyo) ?
                            header.SysInfo.KeigenZeiritsuMark : string.Empty;
                    }
                    else if (context.Item.Name == "NyukaMark")
                    {
                        // A fully arrived record (`ArrivedType.Zenbu`) gets one label. A
                        // non-master record with a non-zero running `NyukaRuikei` gets the other.
                        // Anything else keeps its bound value.
                        if (record.NyukazumiFlag == ArrivedType.Zenbu)
                        {
                            context.Item.Value = "全数";
                        }
                        else if (record.MasterKubun == MasterType.None && record.NyukaRuikei != 0)
                        {
                            context.Item.Value = "一部";
                        }
                    }
                    else if (context.Item.Name == "HachuZansu")
                    {
                        // 発注残数
                        if (record.DataKubun == BES3200.DataKubunType.Key2Total ||
                            record.DataKubun == BES3200.DataKubunType.MasterKey2Total)
                        {
                            if (record.MasterKubunSyohin == MasterType.Petty ||
                                record.MasterKubunSyohin == MasterType.Coarse ||
                                record.MasterKubunSyohin == MasterType.Discount)
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                SetDigitFormat(context, record.SuryoKeta);
                            }
                        }
                        else
                        {
                            if (record.MasterKubun == MasterType.None)
                            {
                                SetDigitFormat(context, record.SuryoKeta);
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                    else if (context.Item.Name == "TaniKubun1HachuZansu")
                    {
                        //発注単位区分１発注残数
                        if (record.DataKubun == BES3200.DataKubunType.Key2Total ||
                            record.DataKubun == BES3200.DataKubunType.MasterKey2Total)
                        {
                            if (record.MasterKubunSyohin == MasterType.Petty ||
                                record.MasterKubunSyohin == MasterType.Coarse ||
                                record.MasterKubunSyohin == MasterType.Discount)
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                SetDigitFormat(context, record.TaniKubun1SuryoKeta);
                            }
                        }
                        else
                        {
                            if (record.MasterKubun == MasterType.None)
                            {
                                SetDigitFormat(context, record.TaniKubun1SuryoKeta);
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                        }
                    }
                    else if (context.Item.Name == "SyohinKomoku1")
                    {
                        // 商品項目１
                        if (this.IsTotalRow(record) && header.SysInfo.SyohinKomoku1Gokei == OnOffType.Off)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "SyohinKomoku2")
                    {
                        // 商品項目２
                        if (this.IsTotalRow(record) && header.SysInfo.SyohinKomoku2Gokei == OnOffType.Off)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "SyohinKomoku3")
                    {
                        // 商品項目３
                        if (this.IsTotalRow(record) && header.SysInfo.SyohinKomoku3Gokei == OnOffType.Off)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "ShireKomoku1")
                    {
                        // 仕入項目１
                        if (this.IsTotalRow(record) && header.SysInfo.ShireKomoku1Gokei == OnOffType.Off)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "ShireKomoku2")
                    {
                        // 仕入項目２
                        if (this.IsTotalRow(record) && header.SysInfo.ShireKomoku2Gokei == OnOffType.Off)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "ShireKomoku3")
                    {
                        // 仕入項目３
                        if (this.IsTotalRow(record) && header.SysInfo.ShireKomoku3Gokei == OnOffType.Off)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Irisu")
                    {
                        // 入数
                        SetDigitFormat(context, record.IrisuKeta);
                    }
                    else if (context.Item.Name == "Hakosu")
                    {
                        // ケース数
                        SetDigitFormat(context, record.HakosuKeta);
                    }
                }
            }
        }

        #region SetKomokuValueCommon

        /// <summary>
        /// True for exactly eight total kinds. Continuation totals, `NextKeyChumonSakiTotal`,
        /// detail and `Denpyo` rows return false. The same eight kinds select the total branch of
        /// the Excel tax columns, so if this list changes those switches should be checked too.
        /// </summary>
        private bool IsTotalRow(S3200OutputEntity target)
        {
            return (target.DataKubun == BES3200.DataKubunType.KomokuTotal ||
                target.DataKubun == BES3200.DataKubunType.DenpyoTotal ||
                target.DataKubun == BES3200.DataKubunType.Key2Total ||
                target.DataKubun == BES3200.DataKubunType.MasterKey2Total ||
                target.DataKubun == BES3200.DataKubunType.Key1Key2Total ||
                target.DataKubun == BES3200.DataKubunType.MasterKey1Key2Total ||
                target.DataKubun == BES3200.DataKubunType.KikanTotal ||
                target.DataKubun == BES3200.DataKubunType.MasterKikanTotal);
        }

        // ******************
        // 説明          ：印刷に対して書式を設定する
        // 引数          ：context  DocumentContext　DocumentOutputContext
        // 戻り値        ：なし
        // *******************
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base print handling runs first; the print-only overrides below then replace
            // values for the named items.
            base.OnBeginItemPrint(context);

            BES3200Condition header = (context.Header as List<BES3200Condition>)[0];
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Parameter)
                {
                    // Builds the `Key1` heading as the key's label, a full-width colon, then the
                    // formatted code and names taken from the current record. The record at the
                    // time this parameter item is drawn therefore decides the heading text.
                    if (context.Item.Name == "Key1Title")
                    {
                        S3200OutputEntity record = context.Record as S3200OutputEntity;
                        string key1Kubun = KomokuEdit.EditBunruiId(header.Key1, header.SysInfo, true);
                        string key1Code;
                        if (header.Key1 == KomokuID.Buman)
                        {
                            // The `Buman` key has its own group-code formatter, driven by
                            // `BumonKeta`. It uses only `Key1Code` and `Key1Mei1`, not `Mei2`.
                            key1Code = KomokuEdit.EditFormBumonGroupCode(header.SysInfo.BumonKeta, record.Key1Code, record.Key1Mei1);
                        }
                        else
                        {
                            key1Code = KomokuEdit.EditCode(
                            header.Key1,
                            header.SysInfo,
                            record.Key1Code,
                            record.Key1Mei1,
                            record.Key1Mei2);
                        }

                        context.Item.Value = key1Kubun + "：" + key1Code;
                    }
                    else if (context.Item.Name == "Key3Caption")
                    {
                        // Calling `PadLeft` on an empty string gives that many spaces, used here
                        // as an indent. For example, `ShireKeta` 6 gives 8 spaces before the
                        // caption. The same widths are used for the `Key3Mei1`, `SyohinMei2` and
                        // `Kikaku_Color_Size` values, so captions and data line up.
                        string offset = "";
                        if (header.Key2 == KomokuID.Shiiresakibumon)
                        {
                            offset = offset.PadLeft(header.SysInfo.ShireKeta + 2);
                            context.Item.Value = offset + "発　注　先　名";
                        }
                        else
                        {
                            if (header.IsScd)
                            {
                                // The product indent applies only when `IsScd` is set. Otherwise
                                // the product caption starts at column zero.
                                offset = offset.PadLeft(header.SysInfo.SyohinKeta + 2);
                            }

                            context.Item.Value = offset + "商　　　品";
                        }
                    }
                    else if (context.Item.Name == "Kikaku_Color_SizeCaption")
                    {
                        // Indents the same way as `Key3Caption`: the supplier width for
                        // `Shiiresakibumon`, otherwise the product width when `IsScd` is set,
                        // otherwise none. This matches the offset used for the `Kikaku_Color_Size`
                        // values.
                        string offset = "";
                        if (header.Key2 == KomokuID.Shiiresakibumon)
                        {
                            offset = offset.PadLeft(header.SysInfo.ShireKeta + 2);
                        }
                        else if (header.IsScd)
                        {
                            offset = offset.PadLeft(header.SysInfo.SyohinKeta + 2);
                        }

                        context.Item.Value = offset + KomokuEdit.EditKikakuColorSizeCaption(
                            header.SysInfo.KikakuMei,
                            header.SysInfo.ColorMei,
                            header.SysInfo.SizeMei,
                            header);
                    }
                    else if (context.Item.Name == "TaniKubun1Caption")
                    {
                        // 発注単位区分１帳票キャプション
                        var spaces = string.Empty;

                        // A fixed 3-space indent comes before the unit-category name taken from
                        // `SysInfo`.
                        spaces = spaces.PadLeft(3);
                        context.Item.Value = spaces + header.SysInfo.TaniKubun1Mei;
                    }
                    else if (context.Item.Name == "TaniKubun1ZansuCaption")
                    {
                        // 発注単位区分１発注残数帳票キャプション
                        var length = StringTool.GetStringLength(header.SysInfo.TaniKubun1Mei);
                        // Pads the name with spaces to a width of 10, as measured by
                        // `StringTool.GetStringLength`. For example, a measured length of 4 adds 6
                        // spaces.
                        var space = new string(' ', 10 - length);
                        context.Item.Value = (header.SysInfo.TaniKubun1Mei + space);
                    }
                    else if (context.Item.Name == "TaniKubun1TaniCaption")
                    {
                        // 発注単位区分１帳票キャプション(発注単位区分１単位)
                        context.Item.Value = (header.SysInfo.TaniMei);
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Field)
                {
                    // Print-only field rules. Several document-level columns are shown only on the
                    // record flagged `IsFirstMeisai`, so the rows after it print blank there.
                    S3200OutputEntity record = context.Record as S3200OutputEntity;
                    if (context.Item.Name == "Hoho")
                    {
                        // 発注方法（区分）
                        if (!record.IsFirstMeisai)
                        {
                            // Nulled on every record not flagged `IsFirstMeisai`, so the value
                            // appears once per run of details.
                            context.Item.Value = null;
                        }
                    }
                    else if (context.Item.Name == "Hachubi")
                    {
                        // 発注日
                        if (!record.IsFirstMeisai)
                        {
                            // Follows the same first-detail rule as `Hoho`.
                            context.Item.Value = null;
                        }
                    }
                    else if (context.Item.Name == "ChumonNo")
                    {
                        // 発注№
                        if (!record.IsFirstMeisai)
                        {
                            // Follows the same first-detail rule.
                            context.Item.Value = null;
                        }
                    }
                    else if (context.Item.Name == "BumonCode")
                    {
                        // 部門コード
                        if (!record.IsFirstMeisai)
                        {
                            // Follows the same first-detail rule.
                            context.Item.Value = null;
                        }
                    }
                    else if (context.Item.Name == "TantosyaCode")
                    {
                        // 担当者コード
                        if (!record.IsFirstMeisai)
                        {
                            // Follows the same first-detail rule.
                            context.Item.Value = null;
                        }
                    }
                    else if (context.Item.Name == "Key3Mei1")
                    {
                        if (header.Key2 != KomokuID.Shiiresakibumon)
                        {
                            // For product keys the width passed to `GetDisplayDigitText` is
                            // `SyohinMeiDisplayDigits`, plus `SyohinKeta`+2 when `IsScd` is set.
                            // For example, 40 and 13 give 55. This extra width matches the indent
                            // used by the product captions.
                            int length = header.IsScd ? header.SysInfo.SyohinKeta + 2 : 0;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(record.Key3Mei1, header.SyohinMeiDisplayDigits + length);
                        }
                        else
                        {
                            // For `Shiiresakibumon` the width is `TorihikisakiDisplayDigits` plus
                            // `ShireKeta`+2, which matches the supplier indent of the captions.
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(record.Key3Mei1, header.TorihikisakiDisplayDigits + header.SysInfo.ShireKeta + 2);
                        }
                    }
                    else if (context.Item.Name == "Key3Mei2")
                    {
                        // `Key3Mei2` always uses the supplier width, whatever the key setting.
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(record.Key3Mei2, header.TorihikisakiDisplayDigits + header.SysInfo.ShireKeta + 2);
                    }
                    else if (context.Item.Name == "SyohinMei2")
                    {

                        string offset = "";
                        // This indent has to stay in step with `Key3Caption` so the second product
                        // line sits under the same column. Only the name part is cut to
                        // `SyohinMei2DisplayDigits`; the indent is added outside that width.
                        if (header.Key2 != KomokuID.Shiiresakibumon && header.IsScd)
                        {
                            offset = offset.PadLeft(header.SysInfo.SyohinKeta + 2);
                        }
                        else if (header.Key2 == KomokuID.Shiiresakibumon)
                        {
                            offset = offset.PadLeft(header.SysInfo.ShireKeta + 2);
                        }

                        context.Item.Value = offset + KomokuEdit.GetDisplayDigitText(record.SyohinMei2, header.SyohinMei2DisplayDigits);
                    }
                    else if (context.Item.Name == "Kikaku_Color_Size")
                    {
                        string offset = "";
                        // Uses the same indent rule as `SyohinMei2`, matching the
                        // `Kikaku_Color_SizeCaption` offset.
                        if (header.Key2 != KomokuID.Shiiresakibumon && header.IsScd)
                        {
                            offset = offset.PadLeft(header.SysInfo.SyohinKeta + 2);
                        }
                        else if (header.Key2 == KomokuID.Shiiresakibumon)
                        {
                            offset = offset.PadLeft(header.SysInfo.ShireKeta + 2);
                        }

                        context.Item.Value = offset + KomokuEdit.EditKikakuColorSize(
                            record.KikakuKataban,
                            record.Color,
                            record.Size,
                            header);
                    }
                    else if (context.Item.Name == "TaniKubun")
                    {
                        // In print, only non-master records get a unit name. Master records keep
                        // their bound value. The Excel rule further down applies it to all rows.
                        if (record.MasterKubun == MasterType.None)
                        {
                            context.Item.Value = KomokuEdit.GetTaniKubunMei(record.TaniKubun, header.SysInfo);
                        }
                    }
                    else if (context.Item.Name == "HachuKingakuZeikomiMark")
                    {
                        // An inclusive-tax (`TaxType.Uchi`) record is marked with an asterisk in
                        // print. The Excel version writes a word instead and also flags zero-rate
                        // rows.
                        context.Item.Value = record.ZeikomiKubun == TaxType.Uchi ? "*" : string.Empty;
                    }
                }
            }
        }
        #endregion

        #region SetKomokuValue

        // ******************
        // 説明          ：Excelに対して書式を設定する
        // 引数          ：context  DocumentContext　DocumentOutputContext
        // 戻り値        ：なし
        // *******************
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // The base Excel handling runs first. The conditions list is kept as well, because the
            // code below reads `conditions[0]` and `condition` interchangeably.
            base.OnBeginItemExcel(context);
            List<BES3200Condition> conditions = context.Header as List<BES3200Condition>;
            var condition = conditions[0];

            // The record is cast before the item-class check. Only field items actually use it.
            S3200OutputEntity record = context.Record as S3200OutputEntity;
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Parameter)
                {
                    // Each caption branch returns once it has matched, so later name checks are
                    // skipped. If `InjiTypeSyohin` is false, the caption keeps its bound value.
                    if (context.Item.Name == "Key3CodeCaption")
                    {
                        if (condition.InjiTypeSyohin)
                        {
                            if (condition.Key2 == KomokuID.Shiiresakibumon)
                            {
                                context.Item.Value = "発注先コード";
                            }
                            else
                            {
                                context.Item.Value = "商品コード";
                            }
                        }

                        return;
                    }

                    // Follows the same rule: the caption is set from the key type only when
                    // `InjiTypeSyohin` is on, and the method returns either way.
                    if (context.Item.Name == "Key3Mei1Caption")
                    {
                        if (condition.InjiTypeSyohin)
                        {
                            if (condition.Key2 == KomokuID.Shiiresakibumon)
                            {
                                context.Item.Value = "発注先名１";
                            }
                            else
                            {
                                context.Item.Value = "商品名";
                            }
                        }

                        return;
                    }

                    // Only the supplier key defines a second-name caption. For product keys the
                    // bound value is left as it is.
                    if (context.Item.Name == "Key3Mei2Caption")
                    {
                        if (condition.InjiTypeSyohin)
                        {
                            if (condition.Key2 == KomokuID.Shiiresakibumon)
                            {
                                context.Item.Value = "発注先名２";
                            }
                        }
                        return;
                    }

                    // The caption is the system's first unit-category name followed by a fixed
                    // suffix.
                    if (context.Item.Name == "TaniKubun1HachusuCaption")
                    {
                        // 発注単位区分１発注数帳票キャプション
                        context.Item.Value = condition.SysInfo.TaniKubun1Mei + "発注数";
                        return;
                    }

                    // Built the same way, with a different fixed suffix.
                    if (context.Item.Name == "TaniKubun1HachuZansuCaption")
                    {
                        // 発注単位区分１発注残数帳票キャプション
                        context.Item.Value = condition.SysInfo.TaniKubun1Mei + "発注残数";
                        return;
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Field)
                {
                    // Starts from `CanUseDenkei`, but is forced off when either `Noki` bound is
                    // non-zero. For example, `NokiDateFrom` 0 and `NokiDateTo` non-zero give
                    // false. It only decides which tax total the `SotoZeigaku` and `UchiZeigaku`
                    // total rows show.
                    var canDenkei = condition.CanUseDenkei;
                    if (condition.NokiDateFrom != 0 || condition.NokiDateTo != 0)
                    {
                        canDenkei = false;
                    }

                    if (context.Item.Name == "Key1Code")
                    {
                        // Only when `Key1` is the tax-rate key is the code rewritten into a
                        // formatted rate. Other keys keep their bound code.
                        if (conditions[0].Key1 == KomokuID.ZeiRitsu)
                        {
                            context.Item.Value = this.GetKey1CodeForZeiRitsu(record.Key1Code, conditions[0].SysInfo);
                        }
                    }
                    else if (context.Item.Name == "Key1Mei1")
                    {
                        // With the tax-rate key, the name column shows the reduced-rate mark or a
                        // single space, as worked out by `GetKey1Mei1ForZeiRitsu`.
                        if (conditions[0].Key1 == KomokuID.ZeiRitsu)
                        {
                            context.Item.Value = this.GetKey1Mei1ForZeiRitsu(record.Key1Code, conditions[0].SysInfo);
                        }
                    }
                    else if (context.Item.Name == "DataKubun")
                    {
                        // Each continuation total is written as the integer of its base total
                        // kind, so the Excel `DataKubun` column holds one value per total family.
                        // For example, `KikanContinuationTotal` is written as `(int)KikanTotal`.
                        // Any kind not listed, such as `NextKeyChumonSakiTotal`, is written as its
                        // own integer.
                        switch (record.DataKubun)
                        {
                            case BES3200.DataKubunType.KomokuTotal:
                            case BES3200.DataKubunType.KomokuContinuationTotal:
                                context.Item.Value = (int)BES3200.DataKubunType.KomokuTotal;
                                break;

                            case BES3200.DataKubunType.Key1Key2Total:
                            case BES3200.DataKubunType.Key1Key2ContinuationTotal:
                                context.Item.Value = (int)BES3200.DataKubunType.Key1Key2Total;
                                break;

                            case BES3200.DataKubunType.Key2Total:
                            case BES3200.DataKubunType.Key2ContinuationTotal:
                                context.Item.Value = (int)BES3200.DataKubunType.Key2Total;
                                break;

                            case BES3200.DataKubunType.KikanTotal:
                            case BES3200.DataKubunType.KikanContinuationTotal:
                                context.Item.Value = (int)BES3200.DataKubunType.KikanTotal;
                                break;

                            case BES3200.DataKubunType.DenpyoTotal:
                            case BES3200.DataKubunType.DenpyoContinuationTotal:
                                context.Item.Value = (int)BES3200.DataKubunType.DenpyoTotal;
                                break;

                            case BES3200.DataKubunType.MasterKey1Key2Total:
                            case BES3200.DataKubunType.MasterKey1Key2ContinuationTotal:
                                context.Item.Value = (int)BES3200.DataKubunType.MasterKey1Key2Total;
                                break;

                            case BES3200.DataKubunType.MasterKey2Total:
                            case BES3200.DataKubunType.MasterKey2ContinuationTotal:
                                context.Item.Value = (int)BES3200.DataKubunType.MasterKey2Total;
                                break;

                            case BES3200.DataKubunType.MasterKikanTotal:
                            case BES3200.DataKubunType.MasterKikanContinuationTotal:
                                context.Item.Value = (int)BES3200.DataKubunType.MasterKikanTotal;
                                break;

                            default:
                                context.Item.Value = (int)record.DataKubun;
                                break;
                        }
                    }
                    else if (context.Item.Name == "Hachubi")
                    {
                        // 発注日
                        context.Item.Value = (int)record.Hachubi;
                    }
                    else if (context.Item.Name == "Noki")
                    {
                        // 納期
                        context.Item.Value = (int)record.Noki;
                    }
                    else if (context.Item.Name == "SpotMei1")
                    {
                        // スポット先名称１
                        if (record.AitesakiId != 0)
                        {
                            context.Item.Value = record.SpotMei1;
                        }
                    }
                    else if (context.Item.Name == "SpotMei2")
                    {
                        // スポット先名称２
                        if (record.AitesakiId != 0)
                        {
                            context.Item.Value = record.SpotMei2;
                        }
                    }
                    else if (context.Item.Name == "HachuKingakuZeikomiMark")
                    {
                        // `TaxType.Uchi` rows get one label and zero-rate rows get another.
                        // Anything else is emptied; for example, a `Soto` row at rate 10 shows
                        // nothing.
                        context.Item.Value = record.ZeikomiKubun == TaxType.Uchi ? "税込" :
                            record.ZeiRitsu == 0 ? "非課税" : string.Empty;
                    }
                    else if (context.Item.Name == "SotoZeigaku")
                    {
                        // On a detail row, the value and minus colour are set only for a taxed
                        // `TaxType.Soto` row, and every other detail row is nulled. Total rows
                        // show a value only when `ZeiCalcOutput` asks for `Soto` output;
                        // `canDenkei` then chooses `SotoZeiGokei` over `SotoZeigaku`. Row kinds
                        // outside both case groups keep their bound value and colour.
                        var red = false;
                        switch (record.DataKubun)
                        {
                            case BES3200.DataKubunType.Meisai:
                                if (record.ZeiRitsu != 0 && record.ZeikomiKubun == TaxType.Soto)
                                {
                                    context.Item.Value = record.SotoZeigaku;
                                    red = record.SotoZeigaku < 0;
                                    context.Item.UseMinusColor = red;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                                break;
                            case BES3200.DataKubunType.KomokuTotal:
                            case BES3200.DataKubunType.DenpyoTotal:
                            case BES3200.DataKubunType.Key2Total:
                            case BES3200.DataKubunType.MasterKey2Total:
                            case BES3200.DataKubunType.Key1Key2Total:
                            case BES3200.DataKubunType.MasterKey1Key2Total:
                            case BES3200.DataKubunType.KikanTotal:
                            case BES3200.DataKubunType.MasterKikanTotal:
                                if (record.ZeiCalcOutput == ZeiCalcOutputType.GokeiSotoOnly ||
                                    record.ZeiCalcOutput == ZeiCalcOutputType.Both)
                                {
                                    // The total itself is shown only when `canDenkei` holds.
                                    // Otherwise the row falls back to the per-row `SotoZeigaku`.
                                    // In both cases a negative amount turns the minus colour on.
                                    if (canDenkei)
                                    {
                                        context.Item.Value = record.SotoZeiGokei;
                                        red = record.SotoZeiGokei < 0;
                                        context.Item.UseMinusColor = red;
                                    }
                                    else
                                    {
                                        context.Item.Value = record.SotoZeigaku;
                                        red = record.SotoZeigaku < 0;
                                        context.Item.UseMinusColor = red;
                                    }
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                                break;
                        }
                    }
                    else if (context.Item.Name == "UchiZeigaku")
                    {
                        // Mirrors `SotoZeigaku` for inclusive tax. It requires `TaxType.Uchi` on
                        // details and `UchiZeiOnly` or `Both` on totals, and lets `canDenkei`
                        // choose `UchiZeiGokei`.
                        var red = false;
                        switch (record.DataKubun)
                        {
                            case BES3200.DataKubunType.Meisai:
                                if (record.ZeiRitsu != 0 && record.ZeikomiKubun == TaxType.Uchi)
                                {
                                    context.Item.Value = record.UchiZeigaku;
                                    red = record.UchiZeigaku < 0;
                                    context.Item.UseMinusColor = red;
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                                break;
                            case BES3200.DataKubunType.KomokuTotal:
                            case BES3200.DataKubunType.DenpyoTotal:
                            case BES3200.DataKubunType.Key2Total:
                            case BES3200.DataKubunType.MasterKey2Total:
                            case BES3200.DataKubunType.Key1Key2Total:
                            case BES3200.DataKubunType.MasterKey1Key2Total:
                            case BES3200.DataKubunType.KikanTotal:
                            case BES3200.DataKubunType.MasterKikanTotal:
                                if (record.ZeiCalcOutput == ZeiCalcOutputType.UchiZeiOnly ||
                                    record.ZeiCalcOutput == ZeiCalcOutputType.Both)
                                {
                                    // With `canDenkei`, the total row shows `UchiZeiGokei`.
                                    // Otherwise it shows `UchiZeigaku`, in red when negative.
                                    if (canDenkei)
                                    {
                                        context.Item.Value = record.UchiZeiGokei;
                                        red = record.UchiZeiGokei < 0;
                                        context.Item.UseMinusColor = red;
                                    }
                                    else
                                    {
                                        context.Item.Value = record.UchiZeigaku;
                                        red = record.UchiZeigaku < 0;
                                        context.Item.UseMinusColor = red;
                                    }
                                }
                                else
                                {
                                    context.Item.Value = null;
                                }
                                break;
                        }
                    }
                    else if (context.Item.Name == "TaniKubun")
                    {
                        // The unit name is applied to every row in Excel, master rows included,
                        // unlike the print rule.
                        context.Item.Value = KomokuEdit.GetTaniKubunMei(record.TaniKubun, condition.SysInfo);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 【Excel用】軽減税率を示すカラム (key1Code) に対する code を取得する
        /// </summary>
        /// <param name="key1Code"></param>
        /// <param name="sysInfo"></param>
        /// <returns></returns>
        private string GetKey1CodeForZeiRitsu(string key1Code, BESysInfo sysInfo)
        {
            // A code that does not parse as a rate gives an empty cell.
            var zeiRitsu = this.GetZeiRitsuAndIsReduced(key1Code, sysInfo.KeigenZeiritsuMark);
            if (zeiRitsu == null)
            {
                return string.Empty;
            }

            if (zeiRitsu.Item1 != 0)
            {
                // A non-zero rate is written with one decimal place in a field at least three
                // characters wide. For example, a `key1Code` of "8" followed by the mark parses to
                // 8 and gives "8.0", and "10" gives "10.0". A zero rate gives an empty string.
                return $"{zeiRitsu.Item1,3:F1}";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 【Excel用】軽減税率を示すカラム (key1Mei1) に対する meishou を取得する
        /// </summary>
        /// <param name="key1Code"></param>
        /// <param name="sysInfo"></param>
        /// <returns></returns>
        private string GetKey1Mei1ForZeiRitsu(string key1Code, BESysInfo sysInfo)
        {
            // An unparsable code gives an empty name, so the column is left blank.
            var zeiRitsu = this.GetZeiRitsuAndIsReduced(key1Code, sysInfo.KeigenZeiritsuMark);
            if (zeiRitsu == null)
            {
                return string.Empty;
            }

            if (!zeiRitsu.Item2)
            {
                // A parsable code without the mark returns a single space rather than an empty
                // string.
                return " ";
            }

            // A code that contains the mark returns the mark itself as the name.
            return sysInfo.KeigenZeiritsuMark;
        }

        /// <summary>
        /// 軽減税率値と軽減税率かどうかを取得する
        /// </summary>
        /// <param name="key1Code"></param>
        /// <param name="keigenZeiRitsuMark"></param>
        /// <returns></returns>
        private Tuple<decimal, bool> GetZeiRitsuAndIsReduced(string key1Code, string keigenZeiRitsuMark)
        {
            decimal zeiRitsu;
            // Removes every occurrence of the mark before parsing with `decimal.TryParse`'s
            // default number style and the current culture. A code that is not numeric after the
            // mark is removed returns null, which both callers turn into an empty string.
            if (!decimal.TryParse(key1Code.Replace(keigenZeiRitsuMark, string.Empty), out zeiRitsu))
            {
                return null;
            }
            // The flag records whether the original code contained the mark. The rate is the
            // parsed number; for example, "8" with the mark gives (8, true), and plain "10" gives
            // (10, false).
            return new Tuple<decimal, bool>(zeiRitsu, key1Code.Contains(keigenZeiRitsuMark));
        }

        #region OriginalProcess

        /// <summary>
        /// 改ページをするか
        /// </summary>
        /// <param name="context">ページコンテキスト</param>
        /// <returns>改ページをするか</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output gets no page breaks from this override; the whole output is left to the
            // sheet.
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }
            else
            {
                //印刷の場合はグループ毎の改ページ
                S3200OutputEntity currentRecord = context.Record as S3200OutputEntity;
                // Looks ahead one record. A break happens when both records exist and their
                // `Key1Code` strings differ; the comparison is ordinal and case-sensitive. For
                // example, "001" then "002" breaks. The last record has no next record and returns
                // false.
                S3200OutputEntity nextRecord = context.PeekNextRecord() as S3200OutputEntity;
                if (currentRecord != null && nextRecord != null)
                {
                    if (currentRecord.Key1Code != nextRecord.Key1Code)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            string result = string.Empty;
            string keyName;

            // `Buman` has a fixed group label. Every other key takes its display name from
            // `sysInfo.GetName` with `false`.
            if (key == KomokuID.Buman)
            {
                keyName = "部門グループ";
            }
            else
            {
                keyName = sysInfo.GetName(key, false);
            }

            // These ten keys use the bare key name as the code caption. Every other key gets a
            // fixed suffix appended; for example, `ZeiRitsu` gives just its name.
            switch (key)
            {
                case KomokuID.Bunrui2:
                case KomokuID.TekiyoNrCode:
                case KomokuID.Nouki1:
                case KomokuID.Nouki2:
                case KomokuID.Nouki3:
                case KomokuID.SpotAitesaki:
                case KomokuID.BangoFree1:
                case KomokuID.BangoFree2:
                case KomokuID.ShiresakiFree1:
                case KomokuID.ZeiRitsu:
                    result = keyName;
                    break;
                default:
                    result = keyName + "コード";
                    break;
            }
            return result;
        }

        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string result = string.Empty;
            string keyName;
            // `Buman` and `TekiyoNrCode` use fixed labels, and every other key takes its name from
            // `sysInfo.GetName`. `TekiyoNrCode` is not in the switch below, so its fixed label
            // still gets the default suffix.
            if (key == KomokuID.Buman)
            {
                keyName = "部門グループ";
            }
            else if (key == KomokuID.TekiyoNrCode)
            {
                keyName = "摘要";
            }
            else
            {
                keyName = sysInfo.GetName(key, false);
            }

            // Eight keys get an empty name caption. The two `KanriKomoku` keys use a numbered
            // suffix, `ZeiRitsu` gets a fixed mark caption matching the mark written by
            // `GetKey1Mei1ForZeiRitsu`, and the rest add the plain name suffix.
            switch (key)
            {
                case KomokuID.Bunrui2:
                case KomokuID.Nouki1:
                case KomokuID.Nouki2:
                case KomokuID.Nouki3:
                case KomokuID.SpotAitesaki:
                case KomokuID.BangoFree1:
                case KomokuID.BangoFree2:
                case KomokuID.ShiresakiFree1:
                    result = string.Empty;
                    break;
                case KomokuID.KanriKomoku1:
                case KomokuID.KanriKomoku2:
                    result = keyName + "名１";
                    break;
                case KomokuID.ZeiRitsu:
                    result = "軽減税率マーク";
                    break;
                default:
                    result = keyName + "名";
                    break;
            }

            return result;
        }

        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            string result = string.Empty;

            // Every key, `Buman` included, takes its name from `sysInfo.GetName` plus a fixed
            // second-name suffix. There is no special case here.
            result = sysInfo.GetName(key, false) + "名２";

            return result;
        }

        /// <summary>
        /// 商品明細2行目を表示する決定
        /// </summary>
        /// <param name="condition">条件クラスインスタンス</param>
        /// <param name="syohinMei2">商品名2</param>
        /// <returns>商品明細2行目</returns>
        protected bool HasSyohinMei2Row(BES3200Condition condition, string syohinMei2)
        {
            // 印字する、かつ、商品名2に値がはいっている場合表示する
            return condition.IsSyohinMei2 && !string.IsNullOrEmpty(syohinMei2);
        }

        /// <summary>
        /// 規格カラーサイズ2行目を表示する決定
        /// </summary>
        /// <param name="condition">条件クラスインスタンス</param>
        /// <param name="outputEntity">出力情報</param>
        /// <returns>規格カラーサイズ2行目</returns>
        protected bool HasKikakuRow(BES3200Condition condition, S3200OutputEntity outputEntity)
        {
            // 印字する、かつ規格、カラー、サイズの１つ以上に値がはいっている場合表示する
            return (condition.IsKikaku && !string.IsNullOrEmpty(outputEntity.KikakuKataban))
                || (condition.IsColor && !string.IsNullOrEmpty(outputEntity.Color))
                || (condition.IsSize && !string.IsNullOrEmpty(outputEntity.Size));
        }
        #endregion
        #region Nested Classes
        /// <summary>
        /// 具象クラスの行タイプの定数定義
        /// </summary>
        protected static class S3200RowType
        {
            /// <summary>
            /// Each constant's text equals its own name and is assigned to `RowType` as a layout
            /// row name. `RowKey2` is the `Denpyo` row.
            /// </summary>
            public const string RowKey2 = "RowKey2";

            /// <summary>
            /// These are the detail layouts. The general-commodity row is the default, and the
            /// other five are chosen only in Excel, by `MasterKubun` and, for `Article`, by
            /// `Hachusu`.
            /// </summary>
            public const string RowDefault_GeneralCommodity = "RowDefault_GeneralCommodity";
            public const string RowDefault_CoarseCommerce = "RowDefault_CoarseCommerce";
            public const string RowDefault_PettyCharge = "RowDefault_PettyCharge";
            public const string RowDefault_Discount = "RowDefault_Discount";
            public const string RowDefault_Article = "RowDefault_Article";
            public const string RowDefault_Set = "RowDefault_Set";

            /// <summary>
            /// `SetRowType` assigns none of these second-line layouts. They are protected, so
            /// derived types can use them, for example from `SetMeisaiRowType`.
            /// </summary>
            public const string RowDefault_Mei2 = "RowDefault_Mei2";
            public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
            public const string RowDefault_SyohinMei2_2 = "RowDefault_SyohinMei2_2";
            public const string RowDefault_Kikaku = "RowDefault_Kikaku";
            public const string RowDefault_Kikaku2 = "RowDefault_Kikaku2";

            /// <summary>
            /// `RowDenpyoTotal1` is the titled total row. `RowDenpyoTotal2` serves the `Denpyo` and
            /// `Komoku` continuation totals and `NextKeyChumonSakiTotal`.
            /// </summary>
            public const string RowDenpyoTotal1 = "RowDenpyoTotal1";
            public const string RowDenpyoTotal2 = "RowDenpyoTotal2";

            /// <summary>
            /// The `AndLine` variant is used only for print `KomokuTotal` rows that follow a
            /// `Denpyo` total. `_NoTitle` is the Excel counterpart.
            /// </summary>
            public const string RowDenpyoTotalAndLine = "RowDenpyoTotalAndLine";
            public const string RowDenpyoTotal_NoTitle = "RowDenpyoTotal_NoTitle";

            /// <summary>
            /// The plain name is the titled total, `2` the continuation total, and `_NoTitle` the
            /// total that follows a `Master` total of the same family.
            /// </summary>
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey2Total2 = "RowKey2Total2";
            public const string RowKey2Total_NoTitle = "RowKey2Total_NoTitle";

            /// <summary>
            /// Same three-way pattern for the `Key1Key2` totals.
            /// </summary>
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKey1Total2 = "RowKey1Total2";
            public const string RowKey1Total_NoTitle = "RowKey1Total_NoTitle";

            /// <summary>
            /// Same three-way pattern for the `Kikan` totals.
            /// </summary>
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowKikanTotal2 = "RowKikanTotal2";
            public const string RowKikanTotal_NoTitle = "RowKikanTotal_NoTitle";

            /// <summary>
            /// `SetRowType` assigns none of these line rows. They stay available to derived types
            /// through the protected class.
            /// </summary>
            public const string RowDenpyoTotalLine = "RowDenpyoTotalLine";
            public const string RowTotalLine = "RowTotalLine";
            public const string RowKey1Key2Line = "RowKey1Key2Line";
            public const string RowKikanLine = "RowKikanLine";

        }
        #endregion
    }

}
