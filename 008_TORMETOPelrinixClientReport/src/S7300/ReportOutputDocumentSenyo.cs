/*
 * Edits the value of each page header and detail item of the S7300 report just before it prints,
 * and decides page breaks for Senyo paper. OnBeginItemPrint runs the base editing first. It then
 * matches the item name and either writes Value, sets Cancel to suppress the item, or keeps the
 * bound value. Quantities, unit prices and amounts go through EditSuryo, EditTanka and
 * EditKingaku, which scale by the digit count and pad to a width that depends on the paper type.
 * For amounts, and for prices on Senyo paper, a value prints in the normal item when it fits the
 * field and in the matching OverLength item when it does not.
 */
using System;
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>
    /// 専用帳票を定義します
    /// </summary>
    class ReportOutputDocumentSenyo : S7300OutputDocumentBase
    {

        #region コンストラクタ

        /// <summary>
        /// 帳票出力クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ReportOutputDocumentSenyo()
            : base()
        {

        }

        #endregion

        #region プロテクトメソッド

        /// <summary>
        /// 項目が印字される前に行う処理です。
        /// </summary>
        /// <param name="context">ドキュメントの出力位置を保持するコンテキストオブジェクトです。</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base editing runs first, so every case below overrides or cancels what the base
            // has already prepared for the item.
            base.OnBeginItemPrint(context);

            // Items without a name are left exactly as the base produced them.
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                //見出し部項目
                if (context.Item.OutputClass == OutputClass.PageHeader)
                {
                    // Both casts use as, and the code below reads header[0] and record directly.
                    // The condition list must therefore hold at least one element, and the record
                    // must be an S7300OutputEntity, or a NullReferenceException or index error
                    // follows.
                    List<BES7300Condition> header = context.Header as List<BES7300Condition>;
                    S7300OutputEntity record = context.Record as S7300OutputEntity;

                    // Each handled header case returns at once, so later generic handling never
                    // touches these items. Names not listed keep their value.
                    switch (context.Item.Name)
                    {
                        case "ShiharaisakiCodeMei1Mei2":	//コード・仕入先名１・仕入先名２
                            // Builds one string from the code, name 1 and name 2, with a single
                            // space put in front of name 2. EditCode formats the code using the
                            // system settings.
                            context.Item.Value = KomokuEdit.EditCode(KomokuID.Shiharaisaki
                                                                , header[0].SysInfo
                                                                , record.ShiharaisakiCode
                                                                , record.ShiharaisakiMei1 , " " + record.ShiharaisakiMei2);
                            return;
                        case "ShiharaisakiCodeMei1":	//コード・仕入先名１を印字する。
                            // The code-plus-name-1 item is cancelled when name 2 is empty. In that
                            // case the ShiharaisakiCodeMei2 item prints the code and name 1
                            // itself, so they never appear twice.
                            if (PelrinixStringTool.IsNullOrEmpty(record.ShiharaisakiMei2))
                            {
                                context.Item.Cancel = true;
                                return;
                            }
                            context.Item.Value = KomokuEdit.EditCode(KomokuID.Shiharaisaki
                                                                , header[0].SysInfo
                                                                , record.ShiharaisakiCode
                                                                , record.ShiharaisakiMei1);
                            return;
                        case "ShiharaisakiCodeMei2":	//コード・仕入先名２を印字する。
                            // Pairs with the case above. With no name 2 this line carries the code
                            // and name 1. Otherwise it carries only name 2.
                            if (PelrinixStringTool.IsNullOrEmpty(record.ShiharaisakiMei2))
                            {
                                context.Item.Value = KomokuEdit.EditCode(KomokuID.Shiharaisaki
                                                                    , header[0].SysInfo
                                                                    , record.ShiharaisakiCode
                                                                    , record.ShiharaisakiMei1);
                            }
                            else
                            {
                                // Name 2 is indented by ShireKeta plus two spaces. For example,
                                // with ShireKeta 6 it starts after eight blanks.
                                context.Item.Value = new string(' ', header[0].SysInfo.ShireKeta + 2) + record.ShiharaisakiMei2;
                            }
                            return;
                        case "PageManually":     //系統出力時総合印字
                            // The page number is padded to six characters on both paper types.
                            // Only non-Senyo paper appends the page word, for example page 12
                            // becomes four blanks, then "12 ページ".
                            if (header[0].Paper == YoshiType.Senyo)
                            {
                                //専用様式出力の時
                                context.Item.Value = this.m_Page.ToString("#####0").PadLeft(6);
                            }
                            else
                            {
                                //系統出力の時
                                context.Item.Value = this.m_Page.ToString("#####0").PadLeft(6) + " ページ";
                            }
                            return;
                        case "PrintDate":     //出力日(日付編集)
                            {
                                context.Item.Value = this.m_PrintDate;
                            }
                            return;
                        case "HeadYear":      //元号指定の際の下に３桁の年度が印字される。
                            {
                                // Formats the record's HeadHizuke using the era setting held in
                                // the header's SysInfo.
                                context.Item.Value = StringConverter.ToDateString("yy|2y", header[0].SysInfo.Nengo, ((S7300OutputEntity)record).HeadHizuke);
                            }
                            return;
                    }
                }
                //明細部項目
                else if (context.Item.OutputClass == OutputClass.Detail)
                {
                    // The detail items rely on the same preconditions as the header items: a
                    // non-empty condition list and an S7300OutputEntity record.
                    List<BES7300Condition> header = context.Header as List<BES7300Condition>;
                    S7300OutputEntity record = context.Record as S7300OutputEntity;

                    switch (context.Item.Name)
                    {
                        case "Hizuke":       //日付
                            // The date is suppressed on rows whose IsOutputHizuke is false.
                            // Otherwise the bound value prints unchanged.
                            if (!record.IsOutputHizuke)
                            {
                                context.Item.Cancel = true;
                                return;
                            }
                            break;

                        // The digit format is set only when the item has a value. A null value
                        // skips SetDigitFormat and prints as bound.
                        case "Irisu":           //入数項目出力桁数操作
                            if (context.Item.Value != null)
                            {
                                SetDigitFormat(context, record.IrisuKeta);
                            }
                            break;

                        case "Hakosu":           //箱数項目出力桁数操作
                            if (context.Item.Value != null)
                            {
                                SetDigitFormat(context, record.HakosuKeta);
                            }
                            break;

                        case "Tani":
                            // The unit column is hidden when the header turns units off, and also
                            // on rows whose MasterKubun is 3.
                            if (!header[0].IsTani || record.MasterKubun == 3)
                            {
                                context.Item.Cancel = true;
                                return;
                            }
                            break;

                        case "Denku":
                            // The value is set before the cancel checks below, so a cancelled item
                            // still carries the edited text.
                            context.Item.Value = this.EditDenku(record.Denku);
                            //系統出力を行う場合で且つ消費税内訳毎印字を行う場合は”電区”を印字しない。
                            if ((header[0].MeisaiSyoshiki == MeisaiSyoshikiType.SyohizeiTattiAri))
                            {
                                // These checks apply only to the SyohizeiTattiAri layout. Rows of
                                // type RowMeisaiShire or RowMeisaiZei show the code only when
                                // SaisyuMeisaiFlag is nonzero and IsDenpyoGokei is false. All
                                // other row types show it only when IsDenpyoGokei is true.
                                if (record.RowType == "RowMeisaiShire" || record.RowType == "RowMeisaiZei")
                                {
                                    if (record.SaisyuMeisaiFlag == 0 || header[0].IsDenpyoGokei)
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
                            break;

                        case "ZeiDenku":
                            string strKeigenZeiRitsu = string.Empty;
                            // Rows with MasterKubun 4 or a zero tax rate get no rate text. They
                            // still receive the leading space and, if enabled, the tax mark.
                            if (record.MasterKubun != 4 && record.ZeiRitsu != 0)
                            {
                                // Three settings lead to three outputs. With both flags set,
                                // EditZeiSyubetsu combines rate and kind. With only the rate flag,
                                // EditZeiRitsu prints the rate. With only the mark flag, the
                                // branch below prints just the mark.
                                if (header[0].IsZeiritsu && header[0].IsKeigenZeiritsuMark)
                                {//課税率、軽減税率マークの場合
                                    strKeigenZeiRitsu = KomokuEdit.EditZeiSyubetsu(record.ZeiRitsu,
                                                            record.ZeiSyubetsu,
                                                            header[0].SysInfo.KeigenZeiritsuMark);
                                }
                                else if (header[0].IsZeiritsu)
                                {//課税率の場合
                                    strKeigenZeiRitsu = KomokuEdit.EditZeiRitsu(record.ZeiRitsu);
                                }
                                else if (header[0].IsKeigenZeiritsuMark)
                                {//軽減税率マークの場合
                                    // Rows that are not of the reduced-rate kind get blanks as
                                    // wide as the mark reports through GetStringWidth, so the
                                    // columns after it stay aligned.
                                    strKeigenZeiRitsu = record.ZeiSyubetsu == TaxKind.KeigenZeiRitsu ? header[0].SysInfo.KeigenZeiritsuMark
                                        : new string(' ', header[0].SysInfo.KeigenZeiritsuMark.GetStringWidth());
                                }
                            }
                            // The tax identification mark is added only when the header enables
                            // IsZeiShikibetsu.
                            string strZeiMark = header[0].IsZeiShikibetsu ? EditZeiMark(record.ZeiMark) : string.Empty;

                            // The result is always a leading space, then the rate text, then the
                            // mark. Either part may be empty.
                            context.Item.Value = " " + strKeigenZeiRitsu + strZeiMark;
                            return;

                        case "HoseiDenku"://補正がある時は＊値を印字する。
                            // Always one character wide: an asterisk when HoseiMark is 1 and a
                            // space otherwise.
                            context.Item.Value = (record.HoseiMark == 1) ? "*" : " ";
                            return;

                        case "TankaOverLength"://単価オーバーフロー文字印字
                            // Each OverLength item passes true. The edit functions then return
                            // text only when the value does not fit the normal field, the mirror
                            // image of the normal item.
                            context.Item.Value = this.EditTanka(record.Tanka, record.TankaKeta, record.MasterKubun, header[0].Paper, true);
                            return;

                        case "SyohiZei1OverLength"://消費税オーバーフロー文字印字
                            context.Item.Value = this.EditKingaku(record.SyohiZei1, header[0].Paper, context.Item.Name, header[0].MeisaiSyoshiki, true);
                            return;

                        case "ShireOverLength"://仕入オーバーフロー文字印字
                            context.Item.Value = this.EditKingaku(record.Shire, header[0].Paper, context.Item.Name, header[0].MeisaiSyoshiki, true);
                            return;

                        case "ShiharaigakuOverLength"://支払額オーバーフロー文字印字
                            context.Item.Value = this.EditKingaku(record.Shiharaigaku, header[0].Paper, context.Item.Name, header[0].MeisaiSyoshiki, true);
                            return;

                        case "ZandakaOverLength"://残高オーバーフロー文字印字
                            context.Item.Value = this.EditKingaku(record.Zandaka, header[0].Paper, context.Item.Name, header[0].MeisaiSyoshiki, true);
                            return;

                        default:
                            // The generic numeric items are rewritten only when the item has a
                            // bound value. Names not listed below keep that value.
                            if (context.Item.Value != null)
                            {
                                switch (context.Item.Name)
                                {
                                    case "Suryo":
                                        // Each case here passes false, so the value prints only
                                        // when it fits the normal field.
                                        context.Item.Value = this.EditSuryo(record.Suryo, record.SuryoKeta, record.MasterKubun, header[0].Paper);
                                        return;
                                    case "Tanka":
                                        context.Item.Value = this.EditTanka(record.Tanka, record.TankaKeta, record.MasterKubun, header[0].Paper, false);
                                        return;
                                    case "SyohiZei1":
                                        context.Item.Value = this.EditKingaku(record.SyohiZei1, header[0].Paper, context.Item.Name, header[0].MeisaiSyoshiki, false);
                                        return;
                                    case "Shire":
                                        context.Item.Value = this.EditKingaku(record.Shire, header[0].Paper, context.Item.Name, header[0].MeisaiSyoshiki, false);
                                        return;
                                    case "Shiharaigaku":
                                        context.Item.Value = this.EditKingaku(record.Shiharaigaku, header[0].Paper, context.Item.Name, header[0].MeisaiSyoshiki, false);
                                        return;
                                    case "Zandaka":
                                        context.Item.Value = this.EditKingaku(record.Zandaka, header[0].Paper, context.Item.Name, header[0].MeisaiSyoshiki, false);
                                        return;
                                }
                            }
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// 次のページに改ページを行うかどうか判定する。
        /// </summary>
        /// <param name="context">ドキュメントの出力位置を保持するコンテキストオブジェクトです。</param>
        /// <returns>改ページを行うか。</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // On non-Senyo paper this stays false and the base alone decides the page break.
            bool needSkip = false;
            List<BES7300Condition> header = context.Header as List<BES7300Condition>;
            if (header[0].Paper == YoshiType.Senyo)
            {
                //印字する行判断
                var anyRowTypes = new List<string>();
                anyRowTypes.Add("RowMeisaiShire");
                // Senyo paper breaks the page when the context reports that no RowMeisaiShire row
                // can be printed at the current position.
                if (!context.IsPrintAbleRow(anyRowTypes))
                {
                    needSkip = true;
                }
            }

            // Because of the short-circuit, the base check is not called at all when a Senyo break
            // has already been decided.
            return needSkip || base.NeedToNextPage(context);
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 数量印字処理です。<br />
        /// </summary>
        /// <param name="suryo"></param>
        /// <param name="sketa"></param>
        /// <param name="mkbn"></param>
        private string EditSuryo(decimal suryo, int sketa, short mkbn, YoshiType yoshi)
        {
            // Every early return below yields this empty string, which prints as a blank quantity.
            string retVal = string.Empty;

            // マスター区分＝数量行中行、税行の場合は非表示。
            if (mkbn == 1 || mkbn == 2)
            {
                // MasterKubun 1 and 2 never show a quantity.
                return retVal;
            }

            // マスター区分＝３（％）行の場合は印字する。
            if (mkbn == 3)
            {
                // For MasterKubun 3, a zero quantity prints blank. Otherwise the value is trimmed
                // and given the "%ﾚｽ" suffix. Only non-Senyo paper first pads the number to eight
                // characters.
                if (suryo != 0)
                {
                    // 専用様式の場合は全部半角。
                    if (yoshi == YoshiType.Senyo)
                    {
                        string tmpretVal = PelrinixStringTool.UsingData(suryo, sketa, NumericEditType.ZeroHenkan, false).Trim();
                        retVal = tmpretVal + "%ﾚｽ";
                    }
                    else
                    {
                        string tmpretVal = PelrinixStringTool.UsingData(suryo, sketa, NumericEditType.ZeroHenkan, false).Trim();
                        retVal = tmpretVal.PadLeft(8) + "%ﾚｽ";
                    }
                }
                return retVal;
            }

            // マスター区分＝相殺行で数量が０の場合は非表示
            if (mkbn == 4 && suryo == 0)
            {
                // MasterKubun 4 hides only a zero quantity. A nonzero one falls through to the
                // normal formatting.
                return retVal;
            }

            // 専用・半角
            if (yoshi == YoshiType.Senyo)
            {
                // Senyo widths by digit count are 9 characters for Digit.Zero (7 digits plus two
                // blanks), 9 for Digit.One (8 plus one blank) and 9 for the rest. An unknown count
                // returns an empty string.
                switch (sketa)
                {
                    case Digit.Zero:
                        retVal = suryo.ToString("######0") + new string(' ', 2);
                        break;

                    case Digit.One:
                        // Values between -1 and 1 get the two-zero format so the implied decimal
                        // keeps a leading zero. For example, 0.5 becomes 5 and prints as "05 ",
                        // while 12.3 becomes 123 and prints as "123 ".
                        if (suryo > -1 && suryo < 1)
                        {
                            retVal = (suryo * 10).ToString("######00") + new string(' ', 1);
                        }
                        else
                        {
                            retVal = (suryo * 10).ToString("#######0") + new string(' ', 1);
                        }
                        break;

                    case Digit.Two:
                    case Digit.Three:
                    case Digit.Four:
                        // Digit.Two to Digit.Four all keep two implied decimals and truncate
                        // toward zero instead of rounding. For example, 1.239 gives 123.9, floored
                        // to 123, and -1.239 gives -123.
                        decimal tmpSuryo = Math.Sign(suryo) * Math.Floor(Math.Abs((suryo * 100)));
                        if (suryo > -1 && suryo < 1)
                        {
                            // Three forced zeros keep small values readable. For example, 0.05
                            // becomes 5 and prints as "005".
                            retVal = tmpSuryo.ToString("######000");
                        }
                        else
                        {
                            retVal = tmpSuryo.ToString("########0");
                        }
                        break;

                    default:
                        return retVal;
                }
            }
            else
            {//系統・全角 
                // Non-Senyo paper right-aligns with PadLeft to 8, 9, 10 or 11 characters for zero
                // to three or more digits. An unlisted digit count leaves the result empty.
                switch (sketa)
                {
                    case Digit.Zero:
                        retVal = suryo.ToString("#######0").PadLeft(8);
                        break;

                    case Digit.One:
                        if (suryo > -1 && suryo < 1)
                        {
                            // Digit.Zero to Digit.Two scale by 1, 10 or 100 and let the format
                            // round any remaining fraction. Only Digit.Three and Digit.Four
                            // truncate.
                            retVal = (suryo * 10).ToString("#######00").PadLeft(9);
                        }
                        else
                        {
                            retVal = (suryo * 10).ToString("########0").PadLeft(9);
                        }
                        break;

                    case Digit.Two:
                        if (suryo > -1 && suryo < 1)
                        {
                            retVal = (suryo * 100).ToString("######000").PadLeft(10);
                        }
                        else
                        {
                            retVal = (suryo * 100).ToString("########0").PadLeft(10);
                        }
                        break;

                    case Digit.Three:
                    case Digit.Four:
                        // Three implied decimals, truncated toward zero. For example, 1.2345
                        // becomes 1234.5 and then 1234.
                        decimal tmpVal = Math.Sign(suryo) * Math.Floor(Math.Abs(suryo * 1000));
                        if (suryo > -1 && suryo < 1)
                        {
                            // Four forced zeros keep the leading zero for values under 1. For
                            // example, 0.005 becomes 5 and prints as "0005" padded to 11.
                            retVal = (tmpVal).ToString("#######0000").PadLeft(11);
                        }
                        else
                        {
                            retVal = (tmpVal).ToString("##########0").PadLeft(11);
                        }
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// 単価印字処理です。<br />
        /// </summary>
        /// <param name="tanka"></param>
        /// <param name="tketa"></param>
        /// <param name="mkbn"></param>
        private string EditTanka(decimal tanka, int tketa, short mkbn, YoshiType yoshi, bool overLength)
        {
            // The empty string returned by the early exits prints as a blank price.
            string retVal = string.Empty;

            // マスター区分＝数量行中行の場合は印字する
            if (mkbn != 0)
            {
                // Only rows with MasterKubun 0 show a unit price. A zero price is also left blank.
                return retVal;
            }

            // 単価が０の場合は単価を印字しない。
            if (tanka == 0)
            {
                return retVal;
            }

            // 半角
            if (yoshi == YoshiType.Senyo)
            {
                //単価オーバーフロー文字印字確認
                if (!overLength && !this.CheckOverLengthTankaSenyoRenzoku(tanka, tketa, yoshi))
                {
                    // The normal item prints only when the price fits the Senyo field.
                    return string.Empty;
                }

                //オーバーフロー文字印字確認
                if (overLength && this.CheckOverLengthTankaSenyoRenzoku(tanka, tketa, yoshi))
                {
                    // The OverLength item prints only when the price does not fit. These two
                    // checks apply on Senyo paper only.
                    return string.Empty;
                }

                // The Senyo widths are 8, 9 and 10 characters, matching the ranges in
                // CheckOverLengthTankaSenyoRenzoku. When the OverLength item formats a value that
                // does not fit, the string comes out longer than the pad width.
                switch (tketa)
                {
                    case Digit.Zero:
                        retVal = tanka.ToString("#######0").PadLeft(8);
                        break;

                    case Digit.One:
                        if (tanka > -1 && tanka < 1)
                        {
                            retVal = (tanka * 10).ToString("#######00").PadLeft(9);
                        }
                        else
                        {
                            retVal = (tanka * 10).ToString("########0").PadLeft(9);
                        }
                        break;

                    case Digit.Two:
                    case Digit.Three:
                    case Digit.Four:
                        // Two implied decimals, truncated toward zero as in EditSuryo. For
                        // example, 12.345 gives 1234.5, which becomes 1234 and prints as "
                        // 1234".
                        decimal tmpTanka = Math.Sign(tanka) * Math.Floor(Math.Abs(tanka * 100));
                        if (tanka > -1 && tanka < 1)
                        {
                            retVal = tmpTanka.ToString("#######000").PadLeft(10);
                        }
                        else
                        {
                            retVal = tmpTanka.ToString("#########0").PadLeft(10);
                        }
                        break;
                    default:
                        return retVal;
                }
            }
            else
            {//全角
                // Non-Senyo prices are two characters wider than Senyo ones (10, 11, 12), with the
                // same scaling and truncation. An unlisted digit count leaves the result empty.
                switch (tketa)
                {
                    case Digit.Zero:
                        retVal = tanka.ToString("#########0").PadLeft(10);
                        break;

                    case Digit.One:
                        if (tanka > -1 && tanka < 1)
                        {
                            retVal = (tanka * 10).ToString("#########00").PadLeft(11);
                        }
                        else
                        {
                            retVal = (tanka * 10).ToString("##########0").PadLeft(11);
                        }
                        break;

                    case Digit.Two:
                    case Digit.Three:
                    case Digit.Four:
                        decimal tmpTanka = Math.Sign(tanka) * Math.Floor(Math.Abs(tanka * 100)); 
                        if (tanka > -1 && tanka < 1)
                        {
                            retVal = tmpTanka.ToString("#########000").PadLeft(12);
                        }
                        else
                        {
                            retVal = tmpTanka.ToString("###########0").PadLeft(12);
                        }
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// 単価オーバーフロー文字印字確認処理です。<br />
        /// <param name="tanka">単価</param>
        /// <param name="tketa">単価桁数</param>
        /// <param name="yoshi">帳票様式</param>
        /// <returns>オーバーフロー文字を印字するかどうか</returns>
        /// </summary>
        private bool CheckOverLengthTankaSenyoRenzoku(decimal tanka, int tketa, YoshiType yoshi)
        {
            // Returns true when the price fits and false when it overflows. The yoshi argument is
            // not read.
            switch (tketa)
            {
                // The limits match the field widths of the printed digits (the price times 10 or
                // 100 with decimals). For example, with zero digits the price must lie between
                // -9999999 and 99999999 to fit 8 characters, one of which can be the minus sign.
                case Digit.Zero:
                    if (tanka < new decimal(-9999999) || tanka > new decimal(99999999))
                    {
                        return false;
                    }
                    break;

                case Digit.One:
                    // With one digit, the price times 10 must fit 9 characters. For example,
                    // 12345678.9 gives 123456789, which fits, while 100000000 gives 1000000000,
                    // which does not.
                    if (tanka * 10 < new decimal(-99999999) || tanka * 10 > new decimal(999999999))
                    {
                        return false;
                    }
                    break;

                case Digit.Two:
                case Digit.Three:
                case Digit.Four:
                    if (tanka * 100 < new decimal(-999999999) || tanka * 100 > new decimal(9999999999))
                    {
                        return false;
                    }
                    break;

                default:
                    // An unknown digit count is treated as fitting. The caller then reaches its
                    // own switch default and returns an empty string.
                    return true;
            }

            return true;
        }

        /// <summary>
        /// 金額編集
        /// </summary>
        /// <param name="kingaku">金額</param>
        /// <param name="yoshi">印字様式</param>
        /// <param name="itemName">印字項目名</param>
        /// <param name="meisaiSyosiki">明細書式</param>
        /// <param name="overLength"></param>
        /// <returns>編集後の金額</returns>
        private string EditKingaku(decimal kingaku, YoshiType yoshi, string itemName, MeisaiSyoshikiType meisaiSyosiki, bool overLength)
        {
            // As with the other edits, an empty return prints as a blank amount.
            string retVal = string.Empty;
            // Tax amounts get the narrower field, but only when the layout is not
            // SyohizeiTattiAri. Under that layout tax formats like any other amount.
            bool zeiFlg = false;

            // 項目名から消費税行か判断
            if (itemName == "SyohiZei1" || itemName == "SyohiZei1OverLength")
            {
                if (meisaiSyosiki != MeisaiSyoshikiType.SyohizeiTattiAri)
                {
                    zeiFlg = true;
                }
            }

            //オーバーフロー文字印字確認
            if (overLength && this.CheckOverLengthKingaku(kingaku, zeiFlg, yoshi))
            {
                // The OverLength item is blank whenever the amount fits, so only one of the pair
                // shows a given value.
                return string.Empty;
            }

            //金額印字確認
            if (!overLength && !(this.CheckOverLengthKingaku(kingaku, zeiFlg, yoshi)))
            {
                // The normal item is blank when the amount overflows, leaving the OverLength item
                // to print it unpadded beyond the field.
                return string.Empty;
            }

            // 半角
            if (yoshi == YoshiType.Senyo)
            {
                // On Senyo paper a tax amount takes 8 characters and any other amount 10. For
                // example, 12345 prints as five blanks followed by "12345".
                if (zeiFlg)
                {
                    // 消費税
                    retVal = kingaku.ToString("#######0").PadLeft(8);
                }
                else
                {
                    // その他
                    retVal = kingaku.ToString("#########0").PadLeft(10);
                }
            }
            else
            {//全角
                // Non-Senyo fields are wider: 10 characters for tax and 11 for other amounts.
                if (zeiFlg)
                {
                    retVal = kingaku.ToString("#########0").PadLeft(10);
                }
                else
                {
                    retVal = kingaku.ToString("##########0").PadLeft(11);
                }
            }

            return retVal;
        }

        /// <summary>
        /// 金額オーバーエンド値確認
        /// </summary>
        /// <param name="kingaku">金額</param>
        /// <param name="zeiFlg">消費税フラグ（true=消費税）</param>
        /// <param name="yoshi">印字様式</param>
        /// <returns>出力条件（true=出力、false=オーバーフロー）</returns>
        private bool CheckOverLengthKingaku(decimal kingaku, bool zeiFlg, YoshiType yoshi)
        {
            // Returns true when the amount fits and false when it overflows. Each range allows one
            // character for the minus sign, so the negative limit has one digit fewer than the
            // positive one.
            if (yoshi == YoshiType.Senyo)
            {
                if (zeiFlg)
                {
                    // 消費税
                    if (kingaku > 99999999 || kingaku < -9999999)
                    {
                        // The Senyo tax field has 8 characters, so it holds -9999999 to 99999999.
                        return false;
                    }
                }
                else
                {
                    // その他
                    if (kingaku > 9999999999 || kingaku < -999999999)
                    {
                        // The Senyo amount field has 10 characters. For example, 9999999999 fits,
                        // but 10000000000 overflows to the OverLength item.
                        return false;
                    }
                }
            }
            else
            {//全角
                if (zeiFlg)
                {
                    // A non-Senyo tax amount uses the same 10-character range as a Senyo amount.
                    if (kingaku > 9999999999 || kingaku < -999999999)
                    {
                        return false;
                    }
                }
                else
                {
                    // A non-Senyo amount has 11 characters, from -9999999999 to 99999999999.
                    if (kingaku > 99999999999 || kingaku < -9999999999)
                    {
                        return false;
                    }
                }
            }
            // Zero and every value inside its range fit.
            return true;
        }
        #endregion
    }
}
