/*
 * Fills or cancels each item of the H7300 report on preprinted forms just before it prints, and
 * decides page breaks on continuous paper. OnBeginItemPrint lets the base class run first, then
 * picks a branch by item name, reading header[0] from context.Header and the current
 * H7300OutputEntity from context.Record. Amounts, and unit prices on continuous paper, come in
 * pairs of a plain item and an "OverLength" item. EditKingaku and EditTanka give text to only one
 * item of each pair, depending on whether the value fits the plain width as judged by
 * CheckOverLengthKingaku or CheckOverLengthTankaSenyoRenzoku. Column widths and decimal scaling
 * depend on the paper type and on each record's digit counts.
 */
namespace TORMETO.Pelrinix.Client.Report.H7300
{
    using TORMETO.BaseFramework;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Tools;
    using TORMETO.OutputTools;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 専用用紙用のテンプレートクラス
    /// </summary>
    internal class ReportOutputDocumentSenyo : H7300OutputDocumentBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportOutputDocumentSenyo()
            : base()
        {
        }

        /// <summary>
        /// 項目の印刷直前の処理
        /// </summary>
        /// <param name="context">ドキュメントテンプレートの印刷情報</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base handling runs first, so the branches below decide the final Value and
            // Cancel for the items they name.
            base.OnBeginItemPrint(context);

            // Unnamed items match no branch, so they keep whatever the base gave them.
            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            // ================================
            // 帳票タイプ別に処理を切り替える
            // ================================
            // ボディ帳票の場合
            if (context.Item.OutputClass == OutputClass.BodyDocument)
            {
                // Every branch reads only header[0]. Context.Header must be a non-empty
                // List<BEH7300Condition> and context.Record an H7300OutputEntity, or the lookups
                // below throw.
                List<BEH7300Condition> header
                    = context.Header as List<BEH7300Condition>; ;
                H7300OutputEntity record
                    = context.Record as H7300OutputEntity;

                // Code and both names go on one print position; the extra space keeps Mei2 apart
                // from Mei1.
                if (context.Item.Name == "SeikyusakiCodeMei1Mei2")
                {
                    // 請求先コード＋請求先名１＋請求先名２
                    context.Item.Value = KomokuEdit.EditCode(
                        KomokuID.Tokuisakicode
                        , header[0].SysInfo
                        , record.SeikyusakiCode
                        , record.SeikyusakiMei1
                        , " " + record.SeikyusakiMei2);
                    return;
                }
                else if (context.Item.Name == "SeikyusakiCodeMei1")
                {
                    // SeikyusakiCodeMei1 and SeikyusakiCodeMei2 work as a pair. With no Mei2, this
                    // slot is cancelled and the Mei2 slot carries code plus Mei1. With a Mei2,
                    // this slot carries code plus Mei1 and the Mei2 slot carries Mei2 alone.
                    if (PelrinixStringTool.IsNullOrEmpty(record.SeikyusakiMei2))
                    {
                        // 30桁にあてはまると請求先名２を印字しないため
                        // 請求先名１だけ印字するものはここでキャンセルする。
                        context.Item.Cancel = true;
                        return;
                    }
                    else
                    {
                        // 請求先コード＋請求先名１
                        context.Item.Value = KomokuEdit.EditCode(
                            KomokuID.Tokuisakicode
                            , header[0].SysInfo
                            , record.SeikyusakiCode
                            , record.SeikyusakiMei1);
                    }
                    return;
                }
                else if (context.Item.Name == "SeikyusakiCodeMei2")
                {
                    // With Mei2 empty, this slot takes the code plus Mei1 that the
                    // SeikyusakiCodeMei1 slot cancelled.
                    if (PelrinixStringTool.IsNullOrEmpty(record.SeikyusakiMei2))
                    {
                        // 請求先コード＋請求先名１
                        context.Item.Value = KomokuEdit.EditCode(
                            KomokuID.Tokuisakicode
                            , header[0].SysInfo
                            , record.SeikyusakiCode
                            , record.SeikyusakiMei1);
                    }
                    else
                    {
                        // 請求先名２だけ印字する
                        string kuchiteNameShift = new string(
                            ' '
                            , header[0].SysInfo.TokuisakiKeta + 2);

                        // The indent is TokuisakiKeta plus two blanks. A 6-digit code gives 8
                        // blanks, so Mei2 starts past the code column.
                        context.Item.Value = kuchiteNameShift + record.SeikyusakiMei2;
                    }

                    return;
                }
                else if (context.Item.Name == "PageManually")
                {
                    // ページ数
                    string tempPage = m_Page.ToString("#####0").PadLeft(6);
                    // m_Page is right-aligned in six columns, e.g. page 12 gives "    12". This
                    // branch has no return, but no later check applies to a body item.
                    if (header[0].Paper == YoshiType.Renzoku)
                    {
                        // ページ数は連続伝票は「ページ」を印字しない
                        context.Item.Value = tempPage;
                    }
                    else
                    {
                        context.Item.Value = tempPage + " ページ";
                    }
                }
                else if (context.Item.Name == "PrintDate")
                {
                    // 印刷日の編集
                    context.Item.Value = m_PrintDate;
                    return;
                }
                else if (context.Item.Name == "HeadYear")
                {

                    // ヘッダー部の日付の年
                    context.Item.Value
                        = StringConverter.ToDateString("yy|2y", header[0].SysInfo.Nengo, record.HeadHizuke);
                    return;
                }

            }

            // ラインドキュメントの場合
            if (context.Item.OutputClass == OutputClass.LineDocument)
            {
                // Same casts as the body section; header[0] supplies the paper type, the detail
                // layout and the print switches used below.
                List<BEH7300Condition> header
                    = context.Header as List<BEH7300Condition>;
                H7300OutputEntity record = context.Record as H7300OutputEntity;

                // The Hizuke, Irisu, Hakosu, Tani and Denku branches do not return when they
                // print. They fall through to the closing switch, which has no case for these
                // names, so their value stays as set here or by the base.
                if (context.Item.Name == "Hizuke")
                {
                    if (record.IsOutputHizuke == false)
                    {
                        // 日付の印字をしない
                        context.Item.Cancel = true;
                        return;
                    }
                }
                else if (context.Item.Name == "Irisu")
                {
                    // 入数 
                    if (context.Item.Value != null)
                    {
                        // The digit count comes from the record itself, so the layout can differ
                        // row by row; a null value is left untouched.
                        this.SetDigitFormat(context, record.IrisuKeta);
                    }
                }
                else if (context.Item.Name == "Hakosu")
                {
                    // 箱数 
                    if (context.Item.Value != null)
                    {
                        this.SetDigitFormat(context,  record.HakosuKeta);
                    }
                }
                else if (context.Item.Name == "Tani")
                {
                    // 単位 
                    if (header[0].IsTani == false || record.MasterKubun == 3)
                    {
                        //単位表示しない
                        context.Item.Cancel = true;
                        // Units are hidden when the header turns them off, and on every
                        // MasterKubun 3 row whatever the header says.
                        return;
                    }
                }
                else if (context.Item.Name == "Denku")
                {
                    // 伝区 
                    context.Item.Value = this.EditDenku(record.Denku);

                    // [1メインフレーム：0連続伝票]
                    if (header[0].MeisaiSyoshiki == MeisaiSyoshikiType.Renzoku)
                    {
                        // On a continuous detail layout, sales and tax detail rows show the slip
                        // division only when SaisyuMeisaiFlag is non-zero and slip totals are off.
                        // Every other row type shows it only when slip totals are on. E.g. with
                        // IsDenpyoGokei false, a sales row with flag 1 prints it and one with flag
                        // 0 is cancelled.
                        if (record.RowType == "RowMeisaiUriage" 
                            || record.RowType == "RowMeisaiZei")
                        {
                            if (record.SaisyuMeisaiFlag == 0
                                || header[0].IsDenpyoGokei)
                            {
                                context.Item.Cancel = true;
                                return;
                            }
                        }
                        else
                        {
                            if (!header[0].IsDenpyoGokei)
                            {
                                context.Item.Cancel = true;
                                return;
                            }
                        }
                    }
                }
                else if (context.Item.Name == "ZeiDenku")
                {
                    // 税伝区 
                    string zeiRitu = string.Empty;
                    string zeiShubetu = string.Empty;

                    // Records with MasterKubun 4 or a zero rate get no rate text, only the
                    // optional tax mark.
                    if (record.MasterKubun != 4 && record.ZeiRitsu != decimal.Zero)
                    {
                        // Both header switches on: EditZeiSyubetsu combines rate and reduced-rate
                        // mark. Rate only: EditZeiRitsu. Mark only: the mark, on reduced-rate rows
                        // alone.
                        if (header[0].IsZeiritsu && header[0].IsKeigenZeiritsuMark)
                        {
                            zeiRitu = KomokuEdit.EditZeiSyubetsu(
                                record.ZeiRitsu
                                , record.ZeiSyubetsu
                                , header[0].SysInfo.KeigenZeiritsuMark);
                        }
                        else if (header[0].IsZeiritsu)
                        {
                            zeiRitu = KomokuEdit.EditZeiRitsu(record.ZeiRitsu);
                        }
                        else if (header[0].IsKeigenZeiritsuMark)
                        {
                            if (record.ZeiSyubetsu == 
                                TaxKind.Keigenzeiritsu)
                            {
                                zeiRitu = header[0].SysInfo.KeigenZeiritsuMark;
                            }
                            else
                            {
                                // Other rows get blanks as wide as the mark, measured with
                                // StringTool.GetStringWidth, so later columns line up whether or
                                // not the mark prints.
                                zeiRitu = new string(' '
                                    , StringTool.GetStringWidth(
                                        header[0].SysInfo.KeigenZeiritsuMark));
                            }
                        }
                    }

                    // The tax identification mark follows the rate text, and only when
                    // IsZeiShikibetsu is on.
                    if (header[0].IsZeiShikibetsu)
                    {
                        zeiShubetu = EditZeiMark(record.ZeiMark);
                    }
                    else
                    {
                        zeiShubetu = string.Empty;
                    }
                    // The leading space is always added, so with both parts empty the item still
                    // prints one blank.
                    context.Item.Value = " " + zeiRitu + zeiShubetu;
                    return;
                }
                else if (context.Item.Name == "HoseiDenku")
                {
                    // 補正伝区 
                    context.Item.Value = record.HoseiMark == 1 ? "*" : " "; 
                    return;
                }
                else if (context.Item.Name == "TankaOverLength")
                {
                    // 単価 
                    context.Item.Value = this.EditTanka(
                        record.Tanka
                        , record.TankaKeta
                        , record.MasterKubun
                        , header[0].Paper
                        , true);
                    // The OverLength items pass true and their plain twins in the closing switch
                    // pass false to the same editor. A value therefore fills the plain slot when
                    // it fits the normal width and the OverLength slot when it does not.
                    return;
                }
                else if (context.Item.Name == "SyohiZei1OverLength")
                {
                    // 消費税 
                    context.Item.Value = this.EditKingaku(
                        record.SyohiZei1
                        , header[0].Paper
                        , context.Item.Name
                        , header[0].MeisaiSyoshiki
                        , true);
                    // The item name is passed so EditKingaku treats SyohiZei1OverLength as a tax
                    // item, like SyohiZei1.
                    return;
                }
                else if (context.Item.Name == "UriageOverLength")
                {
                    // 売上金額
                    context.Item.Value = this.EditKingaku(
                        record.Uriage
                        , header[0].Paper
                        , context.Item.Name
                        , header[0].MeisaiSyoshiki
                        , true);
                    return;
                }
                else if (context.Item.Name == "NyukingakuOverLength")
                {
                    // 入金額
                    context.Item.Value = this.EditKingaku(
                        record.Nyukingaku
                        , header[0].Paper
                        , context.Item.Name
                        , header[0].MeisaiSyoshiki
                        , true);
                    return;
                }
                else if (context.Item.Name == "ZandakaOverLength")
                {
                    // 差引残高
                    context.Item.Value = this.EditKingaku(
                        record.Zandaka
                        , header[0].Paper
                        , context.Item.Name
                        , header[0].MeisaiSyoshiki
                        , true);
                    return;
                }
                else if (context.Item.Name == "KessaiFeeCaption")
                {

                    //決済手数料の印字文字
                    context.Item.Value = record.KessaiFeeCaption;
                    return;
                }
                else if (context.Item.Name == "KessaikaisyaMei")
                {
                    //決済会社名
                    context.Item.Value = record.KessaikaisyaMei;
                    return;
                }
                else if (context.Item.Name == "KessaiZeikomiFeeOverLength")
                {
                    // 決済手数料
                    context.Item.Value = this.EditKingaku(
                        record.KessaiZeikomiFee
                        , header[0].Paper
                        , context.Item.Name
                        , header[0].MeisaiSyoshiki
                        , true);
                    return;
                }
                else if (context.Item.Name == "KessaiTekiyo")
                {
                    //決済摘要
                    context.Item.Cancel 
                        = IsKessaiTekiyoOutputCancel(
                            header[0].IsNyukinTekiyo
                            , header[0].IsKessaiInfo);

                    // The value is set even when the item is cancelled. IsKessaiTekiyoOutputCancel
                    // lets it print only when both the receipt-description and settlement-info
                    // switches are on.
                    context.Item.Value
                        = record.KessaiTekiyo;

                    return;
                }
                else if (context.Item.Name == "Kessaibi")
                {
                    //決済日
                    if (record.Kessaibi
                        != IntDate.Empty)
                    {
                        // An empty settlement date leaves the value as the base set it. Otherwise
                        // the date is edited with the era from SysInfo and mode 1 of
                        // KomokuEdit.EditDate.
                        context.Item.Value
                            = KomokuEdit.EditDate(
                                header[0].SysInfo.Nengo
                                , 1
                                , record.Kessaibi);
                    }
                      return;
                }
                else if (context.Item.Name == "SashihikiNyukingakuOverLength")
                {
                        // 差引入金額
                        context.Item.Value = this.EditKingaku(
                            record.SashihikiNyukingaku
                            , header[0].Paper
                            , context.Item.Name
                            , header[0].MeisaiSyoshiki
                            , true);
                        return;
                }

                // 通常印字文字数に収まる場合の編集
                if (context.Item.Value != null)
                {
                    // Reached only by names not handled above, and only when the item already
                    // holds a value. For example, a continuous-paper sales amount of 12345678901
                    // fails the 10-character check, so Uriage is empty and UriageOverLength prints
                    // the digits.
                    switch (context.Item.Name)
                    {
                        // Quantity has no OverLength twin; EditSuryo formats it without a fit
                        // check.
                        case "Suryo":
                            // 数量
                            context.Item.Value = this.EditSuryo(
                                record.Suryo
                                , record.SuryoKeta
                                , record.MasterKubun
                                , header[0].Paper);
                            return;

                        case "Tanka":
                            // 単価
                            context.Item.Value = this.EditTanka(
                                record.Tanka
                                , record.TankaKeta
                                , record.MasterKubun
                                , header[0].Paper
                                , false);
                            return;

                        // The item name lets EditKingaku choose the narrower tax width when the
                        // detail layout is not continuous.
                        case "SyohiZei1":
                            // 消費税
                            context.Item.Value = this.EditKingaku(
                                record.SyohiZei1
                                , header[0].Paper
                                , context.Item.Name
                                , header[0].MeisaiSyoshiki
                                , false);
                            return;

                        case "Uriage":
                            // 売上金額
                            context.Item.Value = this.EditKingaku(
                                record.Uriage
                                , header[0].Paper
                                , context.Item.Name
                                , header[0].MeisaiSyoshiki
                                , false);
                            return;

                        case "Nyukingaku":
                            // 入金額
                            context.Item.Value = this.EditKingaku(
                                record.Nyukingaku
                                , header[0].Paper
                                , context.Item.Name
                                , header[0].MeisaiSyoshiki
                                , false);
                            return;

                        case "Zandaka":
                            // 差引残高
                            context.Item.Value = this.EditKingaku(
                                record.Zandaka
                                , header[0].Paper
                                , context.Item.Name
                                , header[0].MeisaiSyoshiki
                                , false);
                            return;

                        case "KessaiZeikomiFee":
                            // 決済手数料
                            context.Item.Value = this.EditKingaku(
                                record.KessaiZeikomiFee
                                , header[0].Paper
                                , context.Item.Name
                                , header[0].MeisaiSyoshiki
                                , false);
                            return;

                        case "SashihikiNyukingaku":
                            // 差引入金額
                            context.Item.Value = this.EditKingaku(
                                record.SashihikiNyukingaku
                                , header[0].Paper
                                , context.Item.Name
                                , header[0].MeisaiSyoshiki
                                , false);
                            return;
                    }
                }
            }
        }


        /// <summary>
        /// 決済摘要項目を印字するかどうか判定する
        /// </summary>
        /// <param name="isNyukinTekiyo">入金摘要を印字するか</param>
        /// <param name="isKessaiTekiyo">決済情報を印字するか</param>
        /// <returns>true:印字しない false:印字する</returns>
        private bool IsKessaiTekiyoOutputCancel(
            bool isNyukinTekiyo
            , bool isKessaiTekiyo)
        {
            // True and true gives false, so the item prints. Any other mix gives true and the item
            // is cancelled.
            if (isNyukinTekiyo 
                && isKessaiTekiyo)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 改ページ判定処理
        /// </summary>
        /// <param name="context">ドキュメントテンプレートの印刷情報</param>
        /// <returns>true:改ページする false:改ページしない</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            List<BEH7300Condition> headers = context.Header as List<BEH7300Condition>;
            bool result = false;

            // 連続伝票の場合、売上明細行が印字できなければ改ページする
            if (headers[0].Paper == YoshiType.Renzoku)
            {
                // On continuous paper a break is forced when IsPrintAbleRow reports that the page
                // cannot take another row of type RowMeisaiUriage.
                List<string> RowTypeList = new List<string>();
                RowTypeList.Add("RowMeisaiUriage");
                if (!context.IsPrintAbleRow(RowTypeList))
                {
                    result = true;
                }
            }
            // Because || short-circuits, the base check runs only when no break was already forced
            // here.
            return result || base.NeedToNextPage(context);
        }

        #region 数値編集用のメソッド

        /// <summary>
        /// 数量の編集
        /// </summary>
        private string EditSuryo(
            decimal suryo, int sketa, short mkbn, YoshiType yoshi)
        {
            // The result stays empty for MasterKubun 1 and 2, for 3 or 4 with a zero quantity, and
            // for any sketa outside the handled digit cases.
            string wkSuryo = string.Empty;
            // マスタ区分によって終了する
            // 0  通常
            // 1  増減明細
            // 2  0-明細
            // 3  消費税計明細
            // 4  訂正明細
            if ((mkbn == 1) || (mkbn == 2))
            {
                return wkSuryo;
            }
            if (mkbn == 3)
            {
                if (suryo != 0)
                {
                    // For MasterKubun 3 the quantity goes through UsingData with sketa and is
                    // trimmed before the fixed suffix is added. On non-continuous paper the number
                    // is first right-aligned in 8 columns.
                    string wkSuryos = PelrinixStringTool.UsingData(
                        suryo, 
                        sketa,
                        NumericEditType.SeisuuNagasaSenyo,
                        false,
                        false).Trim();
                    if (yoshi == YoshiType.Renzoku)
                    {
                        wkSuryo = wkSuryos + "%ﾚｽ";
                    }
                    else
                    {
                        wkSuryo = wkSuryos.PadLeft(8) + "%ﾚｽ";
                    }
                }
                return wkSuryo;
            }
            if ((mkbn == 4) && (suryo == 0))
            {
                return wkSuryo;
            }

            // On continuous paper the scaled digits carry no decimal point. Trailing blanks keep
            // the units digit in one column: two blanks for sketa Zero, one for One, none for Two
            // to Four. E.g. 5 gives "5  ", "50 " and "500".
            if (yoshi == YoshiType.Renzoku)
            {
                switch (sketa)
                {
                    case Digit.Zero:
                        wkSuryo = suryo.ToString("######0") + new String(' ', 2);
                        break;

                    case Digit.One:
                        // Below 1 in magnitude, the extra 0 in the pattern keeps a leading zero,
                        // e.g. 0.3 gives "03 " rather than "3 ".
                        if ((suryo > -1) && (suryo < 1))
                        {
                            wkSuryo = (suryo * 10).ToString("######00") + new string(' ', 1);
                        }
                        else
                        {
                            wkSuryo = (suryo * 10).ToString("#######0") + new string(' ', 1);
                        }
                        break;

                    case Digit.Two:    
                    case Digit.Three:
                    case Digit.Four:   
                        // Three and Four decimals are cut to two, truncating toward zero. 1.239
                        // gives 123, -1.239 gives -123, and 0.05 gives "005".
                        decimal wkNumber = Math.Sign(suryo) * Math.Floor(Math.Abs((suryo * 100)));
                        if ((suryo > -1) && (suryo < 1))
                        {
                            wkSuryo = wkNumber.ToString("######000");
                        }
                        else
                        {
                            wkSuryo = wkNumber.ToString("########0");
                        }
                        break;
                }
            }
            else
            {
                // Widths grow by one per decimal place (8, 9, 10, 11), so the integer part stays
                // right-aligned in the same columns.
                switch (sketa)
                {
                    case Digit.Zero:
                        wkSuryo = suryo.ToString("#######0").PadLeft(8);
                        break;

                    case Digit.One:
                        if ((suryo > -1) && (suryo < 1))
                        {
                            wkSuryo = (suryo * 10).ToString("#######00").PadLeft(9);
                        }
                        else
                        {
                            wkSuryo = (suryo * 10).ToString("########0").PadLeft(9);
                        }
                        break;

                    // Unlike the Three/Four case, this scaled value is not floored, so any further
                    // decimals are rounded by the format string.
                    case Digit.Two:
                        if ((suryo > -1) && (suryo < 1))
                        {
                            wkSuryo = (suryo * 100).ToString("######000").PadLeft(10);
                        }
                        else
                        {
                            wkSuryo = (suryo * 100).ToString("########0").PadLeft(10);
                        }
                        break;

                    case Digit.Three:
                    case Digit.Four: 
                        // Three and Four decimals are truncated toward zero to three, e.g. 1.2345
                        // gives 1234.
                        decimal wkNumber = Math.Sign(suryo) * Math.Floor(Math.Abs((suryo * 1000)));
                        if ((suryo > -1) && (suryo < 1))
                        {
                            wkSuryo = wkNumber.ToString("#######0000").PadLeft(11);
                        }
                        else
                        {
                            wkSuryo = wkNumber.ToString("##########0").PadLeft(11);
                        }
                        break;
                }
            }
            return wkSuryo;
        }

        /// <summary>
        /// 単価の編集
        /// </summary>
        /// <param name="overLength">True:単価が通常印字文字数を超えた場合</param>
        private string EditTanka(decimal tanka, int sketa, short mkbn, YoshiType yoshi, bool overLength)
        {
            // A unit price prints only for MasterKubun 0 with a non-zero price. Every other record
            // returns empty for both the plain and the OverLength item.
            string wkTanka = string.Empty;

            // マスタ区分によって終了する
            // 0  通常
            // 1  増減明細
            // 2  0-明細
            // 3  消費税計明細
            // 4  訂正明細
            if (mkbn != 0 || tanka == decimal.Zero)
            {
                return wkTanka;
            }

            if (yoshi == YoshiType.Renzoku)
            {
                // On continuous paper overLength picks a side of the fit check. False formats only
                // prices that fit the widths below, true only prices that do not.
                if (overLength == false)
                {
                    // オーバーフロー時のみ編集するパターン
                    if (this.CheckOverLengthTankaSenyoRenzoku(tanka, sketa, yoshi) == false)
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    // オーバーフロー時以外のみ編集するパターンなので
                    // オーバーフロー時のチェックをしていまう
                    if (this.CheckOverLengthTankaSenyoRenzoku(tanka, sketa, yoshi))
                    {
                        return string.Empty;
                    }
                }

                // Widths 8, 9 and 10 match the ranges CheckOverLengthTankaSenyoRenzoku accepts.
                // E.g. 12.345 with sketa Three is truncated to 1234 and padded to "      1234".
                switch (sketa)
                {
                    case Digit.Zero:
                        wkTanka = tanka.ToString("#######0").PadLeft(8);
                        break;

                    case Digit.One:
                        if ((tanka > -1) && (tanka < 1))
                        {
                            wkTanka = (tanka * 10).ToString("#######00").PadLeft(9);
                        }
                        else
                        {
                            wkTanka = (tanka * 10).ToString("########0").PadLeft(9);
                        }
                        break;

                    case Digit.Two:    
                    case Digit.Three:
                    case Digit.Four:   
                        decimal wkNumber = Math.Sign(tanka) * Math.Floor(Math.Abs((tanka * 100)));
                        if ((tanka > -1) && (tanka < 1))
                        {
                            wkTanka = wkNumber.ToString("#######000").PadLeft(10);
                        }
                        else
                        {
                            wkTanka = wkNumber.ToString("#########0").PadLeft(10);
                        }
                        break;
                }
            }
            else
            {
                // No fit check is made for this paper type, so overLength has no effect here.
                // Widths are 10, 11 and 12 by decimal count.
                switch (sketa)
                {
                    case Digit.Zero:
                        wkTanka = tanka.ToString("#########0").PadLeft(10);
                        break;
                    case Digit.One:
                        if ((tanka > -1) && (tanka < 1))
                        {
                            wkTanka = (tanka * 10).ToString("#########00").PadLeft(11);
                        }
                        else
                        {
                            wkTanka = (tanka * 10).ToString("##########0").PadLeft(11);
                        }
                        break;

                    case Digit.Two:   
                    case Digit.Three:
                    case Digit.Four:
                        decimal wkNumber = Math.Sign(tanka) * Math.Floor(Math.Abs((tanka * 100)));
                        if ((tanka > -1) && (tanka < 1))
                        {
                            wkTanka = wkNumber.ToString("#########000").PadLeft(12);
                        }
                        else
                        {
                            wkTanka = wkNumber.ToString("###########0").PadLeft(12);
                        }
                        break;
                }
            }
            return wkTanka;
        }

        /// <summary>
        /// 数値編集 連続伝票用単価オーバーフローチェック
        /// True:チェック成功
        /// </summary>
        private bool CheckOverLengthTankaSenyoRenzoku(
            decimal tanka, int sketa, YoshiType yoshi)
        {
            // Each range is what fits the matching EditTanka width once scaled, with one digit
            // fewer on the negative side for the minus sign. Eight columns allow -9999999 to
            // 99999999, so 123456789 with sketa Zero returns false.
            switch (sketa)
            {
                case Digit.Zero:
                    // 単価(少数0桁)
                    if (tanka < -9999999 || 99999999 < tanka)
                    {
                        return false;
                    }
                    break;

                case Digit.One:
                    // 単価(少数1桁)
                    if (tanka * 10 < -99999999 || 999999999 < tanka * 10)
                    {
                        return false;
                    }
                    break;

                case Digit.Two:
                case Digit.Three:
                case Digit.Four:
                    // 単価(少数2~3桁)
                    if (tanka * 100 < -999999999 || 9999999999 < tanka * 100)
                    {
                        return false;
                    }
                    break;

                // Any digit count not listed counts as fitting.
                default:
                    return true;
            }

            return true;
        }

        /// <summary>
        /// 数値編集 金額
        /// </summary>
        /// <param name="overLength">True:金額が通常印字文字数を超えた場合</param>
        private string EditKingaku(
            decimal kingaku,
            YoshiType yoshi,
            string itemName,
            MeisaiSyoshikiType meisaiSyosiki,
            bool overLength)
        {
            string result = string.Empty;
            bool zeiFlg = false;

            // The narrower tax width applies only to the consumption tax items, and only when the
            // detail layout is not continuous. Otherwise tax uses the width of other amounts.
            if ((itemName == "SyohiZei1"
                || itemName == "SyohiZei1OverLength")
                && meisaiSyosiki != MeisaiSyoshikiType.Renzoku)
            {
                zeiFlg = true;
            }

            // False formats only amounts that pass CheckOverLengthKingaku and true only those that
            // fail, so the plain and OverLength items of one amount never both get text.
            if (overLength == false)
            {
                // オーバーフロー時のみ編集するパターン
                if (this.CheckOverLengthKingaku(kingaku, zeiFlg, yoshi) == false)
                {
                    return string.Empty;
                }
            }
            else
            {
                // オーバーフロー時以外のみ編集するパターンなので
                // オーバーフロー時のチェックをしていまう
                if (this.CheckOverLengthKingaku(kingaku, zeiFlg, yoshi))
                {
                    return string.Empty;
                }
            }

            // Continuous paper uses 8 columns for tax and 10 for other amounts; other paper uses
            // 10 and 11. PadLeft never truncates, so an overflowing tax of 123456789 on continuous
            // paper comes out nine characters long.
            if (yoshi == YoshiType.Renzoku)
            {
                if (zeiFlg)
                {
                    result = kingaku.ToString("#######0").PadLeft(8);
                }
                else
                {
                    result = kingaku.ToString("#########0").PadLeft(10);
                }
            }
            else
            {
                if (zeiFlg)
                {
                    result = kingaku.ToString("#########0").PadLeft(10);
                }
                else
                {
                    result = kingaku.ToString("##########0").PadLeft(11);
                }
            }
            return result;
        }

        /// <summary>
        /// 数値編集のオーバーフローチェック 金額項目用
        /// True:チェック成功
        /// </summary>
        private bool CheckOverLengthKingaku(
            decimal kingaku,
            bool zeiFlg,
            YoshiType yoshi)
        {
            // The bounds match the EditKingaku pad widths, with one digit fewer on the negative
            // side for the minus sign. Eight columns allow -9999999..99999999, 10 allow
            // -999999999..9999999999 and 11 allow -9999999999..99999999999.
            if (yoshi == YoshiType.Renzoku)
            {
                if (zeiFlg == true)
                {
                    // 金額、消費税
                    if (kingaku > 99999999
                        || kingaku < -9999999)
                    {
                        return false;
                    }

                }
                else
                {
                    // 差引残高、メインフレーム、売上金額、入金額（その他の金額）
                    if (kingaku > 9999999999
                        || kingaku < -999999999)
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (zeiFlg == true)
                {
                    // 金額、消費税
                    if (kingaku > 9999999999
                        || kingaku < -999999999)
                    {
                        return false;
                    }

                }
                else
                {
                    // 差引残高、メインフレーム、売上金額、入金額（その他の金額）
                    if (kingaku > 99999999999
                        || kingaku < -9999999999)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
