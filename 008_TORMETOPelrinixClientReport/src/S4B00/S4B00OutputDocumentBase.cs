/*
 * Lays out a purchase summary report for print and Excel output from a header holding a list of
 * BES4B00Condition, whose first element drives every decision, and a stream of S4B00OutputEntity
 * records. SetRowType picks each record's layout row from its data kind, and the item hooks fill
 * captions and values, formatting codes, names, lot parts and decimal digits. For print,
 * OnBeginPage adds bookmarks on up to three levels and counts pages. NeedToNextPage breaks pages
 * after key-1 and period totals. The page counter and the last bookmarked values are shared state:
 * OnBeginDocument clears them, OnBeginPage advances them, and NeedToNextPage partly resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    /// <summary>
    /// Report-wide behaviour for this report; derived classes can override SetMeisaiRowType and use
    /// Has3LineRow and the row type names below.
    /// </summary>
    internal class S4B00OutputDocumentBase : PelrinixReportOutputDocumentBase<BES4B00Condition>
    {
        /// <summary>
        /// Row type names that are stored in a record's RowType or added to its AnyRowTypes; in
        /// this class SetRowType and SetMeisaiRowType assign RowKey2, RowDefault, RowDefault_1Line,
        /// RowSyohinMei2, RowKikakuKataban and the three plain total types.
        /// </summary>
        protected static class S4B00RowType
        {
            public const string RowKey2 = "RowKey2";
            //前のデータ行が10,15だった場合で③の集計単位が発生した場合に、
            //3行の明細行を出力できるように3行の明細行を出力できるタイプ
            public const string RowKey2_3Line = "RowKey2_3Line";
            public const string RowDefault = "RowDefault";
            public const string RowDefault2 = "RowDefault2";
            /// <summary>
            /// Base detail row for non-Excel product rows; any extra lines for name 2 or spec are
            /// appended through AnyRowTypes.
            /// </summary>
            public const string RowDefault_1Line = "RowDefault_1Line";
            /// <summary>
            /// Extra line holding the second product name, added only when that option is on and
            /// the name is not empty.
            /// </summary>
            public const string RowSyohinMei2 = "RowSyohinMei2";
            /// <summary>
            /// A single extra line shared by spec, color and size, added when any enabled one of
            /// them has text.
            /// </summary>
            public const string RowKikakuKataban = "RowKikakuKataban";
            public const string RowDefault_3Line = "RowDefault_3Line";
            /// <summary>
            /// Total types map one to one from the TotalKey2, TotalKey1 and TotalKikan data kinds
            /// in SetRowType.
            /// </summary>
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowKey2Total_3Line = "RowKey2Total_3Line";
            public const string RowKey1Total_3Line = "RowKey1Total_3Line";
            public const string RowKikanTotal_3Line = "RowKikanTotal_3Line";
            public const string RowLine = "RowLine";
        }
        /// <summary>
        /// -1 means no bookmark has been set yet, so the first record's value counts as a change in
        /// OnBeginPage unless that record itself carries -1.
        /// </summary>
        private const Int16 BookMarkShireKamoku_DefaultValue = -1;
        private const Int16 BookMarkDenku_DefaultValue = -1;

        /// <summary>前しおりのデータ</summary>
        private Int16 m_BookMarkShireKamoku = BookMarkShireKamoku_DefaultValue;
        /// <summary>前しおりのデータ</summary>
        private String m_BookMarkCode = null;
        /// <summary>前しおりのデータ</summary>
        private Int32 m_BookMarkDenku = BookMarkDenku_DefaultValue;

        /// <summary>手動改頁</summary>
        protected Int32 m_PageManually = 0;        

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public S4B00OutputDocumentBase():base()
        {
            
        }

        /// <summary>
        /// 印刷開始前
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginDocument(DocumentContext context)
        {
            // The base setup runs before this class resets its own state.
            base.OnBeginDocument(context);

            // All four values are reset so that a second run of the same document object starts at
            // page 0 and repeats every bookmark.
            this.m_PageManually = 0;
            this.m_BookMarkShireKamoku = BookMarkShireKamoku_DefaultValue;
            this.m_BookMarkCode = null;
            this.m_BookMarkDenku = BookMarkDenku_DefaultValue;
        }        

        /// <summary>
        /// ページ開始前
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginPage(DocumentContext context)
        {
            List<BES4B00Condition> conditions = context.Header as List<BES4B00Condition>;
            // Only the first condition in the header list is read; a missing or empty list yields
            // null.
            BES4B00Condition condition = (conditions == null) ? null : conditions.FirstOrDefault();
            S4B00OutputEntity dataRow = context.Record as S4B00OutputEntity;

            if (condition == null || dataRow == null)
            {
                // With no condition or no record, the page gets no sheet name, no counter
                // increment and no bookmarks.
                return;
            }

            //帳票名の設定
            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "仕入集計表";
            }

            //手動改頁
            this.m_PageManually++;
            
            //しおり作成
            if (context.OutputType == OutputType.Print)
            {
                //仕入科目編集
                if (this.m_BookMarkShireKamoku != (Int16)dataRow.ShireKamoku)
                {
                    // The level-1 bookmark is added only when the subject differs from the one
                    // last bookmarked; the call also forgets the lower levels.
                    SetBookMarkShireKamoku(context, dataRow);
                }

                //伝区編集
                if (condition.IsDenkuGoto == true)
                {
                    // The method itself checks whether the division changed, so it is called on
                    // every printed page when division grouping is on.
                    SetBookMarkDenku(context, dataRow);
                }

                if (condition.Key1 != KomokuID.None)
                {
                    // Key-1 bookmarks sit at level 3 under a division, or at level 2 directly
                    // under the subject.
                    SetBookMarkKey1(context, dataRow, condition);
                }
            }
        }

        /// <summary>
        /// Adds the level-1 subject bookmark and clears the remembered division and key-1 code so
        /// both are bookmarked again under the new subject. Example: subject A with division Card,
        /// then subject B with Card; the division memory is -1 again, so Card is added under B as
        /// well.
        /// </summary>
        private void SetBookMarkShireKamoku(DocumentContext context, S4B00OutputEntity dataRow)
        {
            //しおりレベル１：仕入科目
            const short WeightLevel = 1;
            context.SetBookMark(WeightLevel, KomokuEdit.EditKamoku(dataRow.ShireKamoku));

            this.m_BookMarkShireKamoku = (Int16)dataRow.ShireKamoku;
            this.m_BookMarkDenku = BookMarkDenku_DefaultValue;
            this.m_BookMarkCode = null;
        }

        /// <summary>
        /// Adds a level-2 division bookmark only on a change, and clears the key-1 memory so the
        /// same key-1 code is bookmarked again under the new division.
        /// </summary>
        private void SetBookMarkDenku(DocumentContext context, S4B00OutputEntity dataRow)
        {
            const short WeightLevel = 2;
            if (this.m_BookMarkDenku != (Int32)dataRow.Key0Denku)
            {
                context.SetBookMark(WeightLevel, EditDenku(dataRow.Key0Denku));
                this.m_BookMarkDenku = (Int32)dataRow.Key0Denku;
                this.m_BookMarkCode = null;
            }
        }

        private void SetBookMarkKey1(DocumentContext context, S4B00OutputEntity dataRow, BES4B00Condition condition)
        {
            // Level 3 when a division level exists above, otherwise level 2, so there is no gap in
            // the bookmark tree.
            short weightLevel = (condition.IsDenkuGoto == true) ? (short)3 : (short)2;
            // Period-total records never create or update a key-1 bookmark, even when their key-1
            // code differs.
            if (this.m_BookMarkCode != dataRow.Key1Code && dataRow.DataKubun != BES4B00.DataKubunType.TotalKikan)
            {
                // The trimmed text of EditKey1 is used, so trailing padding from the formatters
                // does not appear in the bookmark.
                context.SetBookMark(weightLevel, EditKey1(condition, dataRow).Trim());
                this.m_BookMarkCode = dataRow.Key1Code;
            }
        }

        /// <summary>
        /// 伝区編集
        /// </summary>
        /// <param name="denku"></param>
        /// <returns></returns>
        private string EditDenku(Denku denku)
        {
            // Maps each division to its printed label; any value not listed gives an empty string.
            switch (denku)
            {
                case Denku.Card:
                    return "カード";

                case Denku.Genkin:
                    return "現金";

                case Denku.Keiyaku:
                    return "契約";

                case Denku.Kakeuri:
                    return "掛買";

                case Denku.Sonota:
                    return "その他";

                case Denku.NaiZouhin:
                    return "内製";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 集計単位①を編集
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        private string EditKey1(BES4B00Condition condition, S4B00OutputEntity dataRow)
        {
            // Department keys use the department group formatter, the two lot keys use the lot
            // caption, and every other key uses the general code formatter with both names.
            if (condition.Key1 == KomokuID.Bumon)
            {
                return KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
            }
            else if (condition.Key1 == KomokuID.ShohinLot || condition.Key1 == KomokuID.ShohinLotLimit)
            {
                return KomokuEdit.EditLotCaption(condition.Key1, condition.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1);
            }
            else
            {
                return KomokuEdit.EditCode(condition.Key1, condition.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);
            }
        }      

        /// <summary>
        /// 明細行の出力行タイプを変更する。
        /// </summary>
        /// <param name="context"></param>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
            // conditions[0] requires the header to hold at least one condition; unlike OnBeginPage
            // there is no null check here.
            List<BES4B00Condition> conditions = context.Header as List<BES4B00Condition>;
            S4B00OutputEntity dataRow = context.Record as S4B00OutputEntity;
            
            BES4B00Condition condition = conditions[0];

            // The multi-line layout is chosen only when the third key is the product and at least
            // one extra attribute is requested; Excel output, or any other case, falls through to
            // RowDefault.
            if (condition.Key3 == KomokuID.Shohin &&
               (condition.IsSyohinMei2 || condition.IsKikaku || condition.IsColor || condition.IsSize))
            {
                if (context.OutputType != OutputType.Excel)
                {
                    // The base row becomes one line, and extra lines follow in the order name 2,
                    // then spec.
                    dataRow.RowType = S4B00RowType.RowDefault_1Line;

                    if (condition.IsSyohinMei2 == true && String.IsNullOrEmpty(dataRow.SyohinMei2) == false)
                    {
                        dataRow.AnyRowTypes.Add(S4B00RowType.RowSyohinMei2);
                    }

                    // Spec, color and size share one extra line, so it is added once if any
                    // enabled attribute has text. Example: spec enabled but empty, color enabled
                    // with text, so the line is added.
                    if ((condition.IsKikaku == true && String.IsNullOrEmpty(dataRow.KikakuKataban) == false) ||
                        (condition.IsColor == true && String.IsNullOrEmpty(dataRow.Color) == false) ||
                        (condition.IsSize == true && String.IsNullOrEmpty(dataRow.Size) == false))
                    {
                        dataRow.AnyRowTypes.Add(S4B00RowType.RowKikakuKataban);
                    }

                    //条件に一致した行がない場合は、１行の空白行を出力する
                    if (dataRow.AnyRowTypes.Count == 0)
                    {
                        // Example: only spec is enabled and the record's spec is empty, so no
                        // extra type is added and a blank row type is used instead.
                        dataRow.AnyRowTypes.Add("RowBlank");
                    }
                    // Return so the RowDefault assignment below does not replace the one-line
                    // type.
                    return;
                }
            }

            dataRow.RowType = S4B00RowType.RowDefault;
        }


        /// <summary>
        /// 行タイプを変更する
        /// </summary>
        /// <param name="context"></param>
        protected override void SetRowType(DocumentContext context)
        {
            S4B00OutputEntity dataRow = context.Record as S4B00OutputEntity;
            
            // The extra row types are cleared first because SetMeisaiRowType only appends; without
            // this a repeated call would add duplicate lines.
            dataRow.AnyRowTypes.Clear();
            // Data kinds not listed here leave RowType as it was.
            switch (dataRow.DataKubun)
            {
                case BES4B00.DataKubunType.MeisaiKey2:
                    //①の行
                    dataRow.RowType = S4B00RowType.RowKey2;
                    break;

                case BES4B00.DataKubunType.MeisaiRecord:
                // Normal and special detail records share the same layout logic, which derived
                // classes can replace.
                case BES4B00.DataKubunType.MeisaiTokushuKiri:
                    //明細行
                    SetMeisaiRowType(context);
                    break;

                case BES4B00.DataKubunType.TotalKey2:
                    //②の仕入額しかないので調整不要
                    dataRow.RowType = S4B00RowType.RowKey2Total;
                    break;

                case BES4B00.DataKubunType.TotalKey1:
                    //①の仕入額しかないので調整不要
                    dataRow.RowType = S4B00RowType.RowKey1Total;
                    break;

                case BES4B00.DataKubunType.TotalKikan:
                    //総計
                    dataRow.RowType = S4B00RowType.RowKikanTotal;
                    break;
            }
        }

        /// <summary>
        /// アイテム開始前(共用)
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base runs first; this method then handles only named value items.
            base.OnBeginItemCommon(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name) == false)
            {
                //値の共通処理
                if (context.Item.OutputClass == OutputClass.Value)
                {
                    // Every branch below reads condition[0], so the header must hold at least one
                    // condition.
                    List<BES4B00Condition> condition = context.Header as List<BES4B00Condition>;

                    //①のタイトル
                    if (context.Item.Name == "Key2Title" && condition[0].Key2 != KomokuID.None)
                    {
                        // Builds the key-2 group heading: dates are formatted with the era
                        // setting, departments as group codes, and lot keys depend on key 1.
                        S4B00OutputEntity dataRow = context.Record as S4B00OutputEntity;
                        String title = String.Empty;
                        if (condition[0].Key2 == KomokuID.ShiireYMD)
                        {
                            title = KomokuEdit.EditDate(condition[0].SysInfo.Nengo, (short)0, dataRow.Key2Code);
                        }
                        else if (condition[0].Key2 == KomokuID.Bumon)
                        {
                            title = KomokuEdit.EditFormBumonGroupCode(condition[0].SysInfo.BumonKeta, dataRow.Key2Code, dataRow.Key2Mei1);
                        }
                        else if (condition[0].Key2 == KomokuID.ShohinLot || condition[0].Key2 == KomokuID.ShohinLotLimit)
                        {
                            // A lot key in key 2 gets the lot caption only when key 1 is neither
                            // the product nor a lot key; otherwise key 1 already names the
                            // product, and the plain code formatter is used.
                            if (condition[0].Key1 != KomokuID.Shohin &&
                                condition[0].Key1ContainsLotKey == false)
                            {
                                title = KomokuEdit.EditLotCaption(condition[0].Key2, condition[0].SysInfo,
                                                              dataRow.Key2Code, dataRow.Key2Mei1);
                            }
                            else
                            {
                                title = KomokuEdit.EditCode(condition[0].Key2, condition[0].SysInfo,
                                                              dataRow.Key2Code, dataRow.Key2Mei1, dataRow.Key2Mei2);
                            }
                        }
                        else
                        {
                            title = KomokuEdit.EditCode(condition[0].Key2, condition[0].SysInfo,
                                                        dataRow.Key2Code, dataRow.Key2Mei1, dataRow.Key2Mei2);
                        }

                        // The heading text is always prefixed with ■, even when the formatter
                        // returns an empty string.
                        context.Item.Value = "■" + title;
                    }

                    // The quantity and unit price rules below apply only when InjiTypeSyohin is
                    // set; otherwise these items keep the base formatting.
                    if (condition[0].InjiTypeSyohin == true)
                    {
                        if (context.Item.Name == "Nyukasu" || context.Item.Name == "Henpinsu" || context.Item.Name == "JunShiresu")
                        {
                            S4B00OutputEntity dataRow = (S4B00OutputEntity)context.Record;
                            // For records with KanrigaiFlag 1, and for product-master records,
                            // decimal places come from the precomputed MaxSuryoKeta.
                            if (dataRow.KanrigaiFlag == 1)
                            {
                                //管理外商品の場合、小数点以下の表示行数は予め算出した数量項目の小数桁数とする。
                                SetDigitFormat(context, dataRow.MaxSuryoKeta);
                            }
                            else
                            {
                                // A MasterKubun of -1 is treated like the product master; any
                                // other master type hides the quantity through Cancel.
                                if ((int)dataRow.MasterKubun == -1 || dataRow.MasterKubun == MasterType.Syohin)
                                {
                                    //商品マスタの場合、小数点以下の表示行数は予め算出した数量項目の小数桁数とする。
                                    SetDigitFormat(context, dataRow.MaxSuryoKeta);
                                }
                                else
                                {
                                    //商品コードが存在しないものは非表示にする
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                        else if (context.Item.Name == "HeikinTanka")
                        {
                            S4B00OutputEntity dataRow = (S4B00OutputEntity)context.Record;
                            // The unit price is hidden when the three counts add up to zero.
                            // Example: Nyukasu 5, Henpinsu -5 and TorihikisakiKaisu 0 add up to 0,
                            // so the price is hidden even though goods moved.
                            if ((dataRow.Nyukasu +
                                dataRow.Henpinsu +
                                dataRow.TorihikisakiKaisu) == 0)
                            {
                                //入荷数、返品数、取引先回数の合計がゼロの場合は単価を非表示にする
                                context.Item.Cancel = true;
                            }
                            else
                            {
                                // Otherwise the price uses the precomputed MaxTankaKeta decimal
                                // places.
                                SetDigitFormat(context, dataRow.MaxTankaKeta);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// アイテム開始前(印刷)
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Caption items get header texts, and value items get the indented extra detail lines.
            base.OnBeginItemPrint(context);

            if (context.Item.OutputClass == OutputClass.Caption)
            {
                //見出し項目の出力
                if (context.Item.Name == "PageManually")
                {
                    // Shows the page counter that OnBeginPage increments and NeedToNextPage resets
                    // when the subject changes.
                    context.Item.Value = this.m_PageManually;
                }
                else if (context.Item.Name == "FlidTitle")
                {
                    //仕入科目の見出し
                    S4B00OutputEntity dataRow = context.Record as S4B00OutputEntity;
                    // Any subject other than FlId.Shire prints as the non-purchase heading.
                    context.Item.Value = (dataRow.ShireKamoku == FlId.Shire ? "仕入" : "仕入以外");
                }
                else if (context.Item.Name == "Denku")
                {
                    List<BES4B00Condition> condition = context.Header as List<BES4B00Condition>;
                    // When division grouping is off, the division caption is not set here.
                    if (condition[0].IsDenkuGoto == true)
                    {
                        S4B00OutputEntity dataRow = context.Record as S4B00OutputEntity;
                        context.Item.Value = EditDenku(dataRow.Key0Denku);
                    }
                }
                else if (context.Item.Name == "Key1Title")
                {
                    List<BES4B00Condition> condition = context.Header as List<BES4B00Condition>;
                    if (condition[0].Key1 != KomokuID.None)
                    {
                        S4B00OutputEntity dataRow = context.Record as S4B00OutputEntity;
                        // The key-1 name is trimmed at the end before its display width is
                        // measured for padding.
                        String title = condition[0].SysInfo.GetName(condition[0].Key1, true).TrimEnd();
                        // Pads the key-name caption to a width of 10 as measured by the
                        // string-length tool, so the colon lines up. For example, a title of
                        // length 4 gets 6 spaces, and a title wider than 10 gets none.
                        String space = new String(' ', Math.Max(0, 10 - StringTool.GetStringLength(title)));

                        String code = String.Empty;
                        // Same formatting branches as EditKey1, but the result is not trimmed
                        // here.
                        if (condition[0].Key1 == KomokuID.Bumon)
                        {
                            code = KomokuEdit.EditFormBumonGroupCode(condition[0].SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
                        }
                        else if (condition[0].Key1 == KomokuID.ShohinLot || condition[0].Key1 == KomokuID.ShohinLotLimit)
                        {
                            code = KomokuEdit.EditLotCaption(condition[0].Key1, condition[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei1);
                        }
                        else
                        {
                            code = KomokuEdit.EditCode(condition[0].Key1, condition[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);
                        }

                        // The padded key name, a full-width colon, then the formatted code and
                        // name.
                        context.Item.Value = title + space + "：" + code;
                    }
                }
                else if (context.Item.Name == "TitleOther")
                {
                    List<BES4B00Condition> condition = context.Header as List<BES4B00Condition>;
                    // Tax mode text (税込 or 税抜) followed by the formatted calculation date range.
                    context.Item.Value = "【金額：" + (condition[0].InKomiFlg == InKomiFlg.Komi ? "税込" : "税抜") + "】 " + KomokuEdit.EditDateFromTo(condition[0].SysInfo.Nengo, condition[0].CalcDateFrom, condition[0].CalcDateTo);
                }
                else if (context.Item.Name == "Key3Title")
                {
                    List<BES4B00Condition> condition = context.Header as List<BES4B00Condition>;
                    // Key-3 column heading from the system name table, trimmed at the end.
                    context.Item.Value = condition[0].SysInfo.GetName(condition[0].Key3, true).TrimEnd();
                }
            }
            else if (context.Item.OutputClass == OutputClass.Value)
            {
                List<BES4B00Condition> conditions = context.Header as List<BES4B00Condition>;
                S4B00OutputEntity dataRow = context.Record as S4B00OutputEntity;

                if (context.Item.Name == "SyohinMei2")
                {
                    //先頭の空白調整
                    String spaceLength = (conditions[0].IsScd == true) ? String.Empty.PadLeft(conditions[0].SysInfo.SyohinKeta + 2) : String.Empty;
                    // The second name passes through GetDisplayDigitText with the configured
                    // display digits.
                    context.Item.Value = spaceLength + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, conditions[0].SyohinMei2DisplayDigits);
                }
                else if (context.Item.Name == "Kikaku_Color_Size")
                {
                    //先頭の空白調整
                    String spaceLength = (conditions[0].IsScd == true) ? String.Empty.PadLeft(conditions[0].SysInfo.SyohinKeta + 2) : String.Empty;

                    //規格表示桁数の指定されている場合、規格表示桁数で指定した文字数で表示する
                    context.Item.Value = spaceLength + KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(dataRow.KikakuKataban, conditions[0].KikakuKatabanDisplayDigits), 
                                                              dataRow.Color, dataRow.Size, conditions[0]);
                }
            }
        }

        /// <summary>
        /// Sets Excel cell values: enums become their integer codes, lot keys are split into
        /// product code and lot part, and tax-rate codes are adjusted.
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name) == false)
            {
                if (context.Item.OutputClass == OutputClass.Value)
                {
                    // Assumes the header is a non-empty condition list; there is no null check
                    // here.
                    BES4B00Condition condition = (context.Header as List<BES4B00Condition>)[0];
                    S4B00OutputEntity dataRow = context.Record as S4B00OutputEntity;
                    // The first matching branch wins, so a name handled by an earlier branch never
                    // reaches the tax-rate branches at the end.
                    if (context.Item.Name == "ShireKamoku")
                    {
                        // Excel receives the numeric enum value rather than the printed label.
                        context.Item.Value = (Int32)dataRow.ShireKamoku;
                    }
                    else if (context.Item.Name == "Key0Denku")
                    {
                        if (condition.IsDenkuGoto)
                        {
                            // When division grouping is off, the cell keeps the base value.
                            context.Item.Value = (Int32)dataRow.Key0Denku;
                        }
                    }
                    else if (context.Item.Name == "DataKubun")
                    {
                        context.Item.Value = (Int32)dataRow.DataKubun;
                    }
                    else if (context.Item.Name == "Key1Code" && condition.Key1ContainsLotKey)
                    {
                        // With a lot key in key 1, the code column holds the product code alone
                        // rather than the combined key code.
                        context.Item.Value = dataRow.SyohinCode;
                    }
                    else if (context.Item.Name == "Key1Mei1" && condition.Key1ContainsLotKey)
                    {
                        context.Item.Value = dataRow.Key1Mei1;
                    }
                    else if (context.Item.Name == "Key1Mei2" && condition.Key1 == KomokuID.ShohinLot)
                    {
                        // The lot part is what follows the first SyohinKeta + 1 characters.
                        // Example: SyohinKeta 6 and a 10-character code give the last 3
                        // characters; a code of exactly 7 characters gives an empty string.
                        if (dataRow.Key1Code.Length > condition.SysInfo.SyohinKeta)
                        {
                            context.Item.Value = dataRow.Key1Code.Substring(condition.SysInfo.SyohinKeta + 1);
                        }
                        else
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Key1Mei2" && condition.Key1 == KomokuID.ShohinLotLimit)
                    {
                        // An empty lot limit date becomes an empty cell; otherwise the date is
                        // written as an integer.
                        if (dataRow.LotLimit == IntDate.Empty)
                        {
                            context.Item.Value = string.Empty;
                        }
                        else
                        {
                            context.Item.Value = (Int32)dataRow.LotLimit;
                        }
                    }
                    else if (context.Item.Name == "Key2Code" && condition.Key2ContainsLotKey)
                    {
                        context.Item.Value = dataRow.SyohinCode;
                    }
                    else if (context.Item.Name == "Key2Mei1" && condition.Key2ContainsLotKey)
                    {
                        //集計単位０で商品が選択されている場合は商品名を出力
                        //それ以外は、②の名称を出力する。
                        if (condition.Key1 == KomokuID.Shohin || condition.Key1ContainsLotKey)
                        {
                            context.Item.Value = dataRow.Key1Mei1;
                        }
                        else
                        {
                            context.Item.Value = dataRow.Key2Mei1;
                        }
                    }
                    else if (context.Item.Name == "Key2Mei2" && condition.Key2 == KomokuID.ShohinLot)
                    {
                        //集計単位０で商品が選択されている場合は商品名を出力
                        //それ以外は、②の名称を出力する。
                        if (condition.Key1 == KomokuID.Shohin || condition.Key1ContainsLotKey)
                        {
                            // Here the whole key-2 code goes into the second name column;
                            // otherwise only the lot part after the product code width plus one is
                            // used.
                            context.Item.Value = dataRow.Key2Code;
                        }
                        else
                        {
                            if (dataRow.Key2Code.Length > condition.SysInfo.SyohinKeta)
                            {
                                context.Item.Value = dataRow.Key2Code.Substring(condition.SysInfo.SyohinKeta + 1);
                            }
                            else
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    else if (context.Item.Name == "Key2Mei2" && condition.Key2 == KomokuID.ShohinLotLimit)
                    {
                        // Same empty-date rule as for key 1.
                        if (dataRow.LotLimit == IntDate.Empty)
                        {
                            context.Item.Value = string.Empty;
                        }
                        else
                        {
                            context.Item.Value = (Int32)dataRow.LotLimit;
                        }
                    }
                    else if (context.Item.Name == "Key3Code" && condition.Key3ContainsLotKey)
                    {
                        context.Item.Value = dataRow.SyohinCode;
                    }
                    else if (context.Item.Name == "Key3Mei1" && condition.Key3ContainsLotKey)
                    {
                        //集計単位０又は集計単位③で商品が選択されている場合は商品名を出力
                        //それ以外で、集計単位②に商品があれば商品名、なければ集計単位③の名称を出力する。
                        if (condition.Key1 == KomokuID.Shohin ||
                            condition.Key1ContainsLotKey)
                        {
                            context.Item.Value = dataRow.Key1Mei1;
                        }
                        else if (condition.Key2 == KomokuID.Shohin || condition.Key2ContainsLotKey)
                        {
                            context.Item.Value = dataRow.Key2Mei1;
                        }
                        else
                        {
                            context.Item.Value = dataRow.Key3Mei1;
                        }
                    }
                    else if (context.Item.Name == "Key3Mei2" && condition.Key3 == KomokuID.ShohinLot)
                    {
                        //集計単位０又は集計単位②が商品が選択されている場合は商品名を出力。
                        if (condition.Key1 == KomokuID.Shohin ||
                            condition.Key2 == KomokuID.Shohin ||
                            condition.Key1ContainsLotKey ||
                            condition.Key2ContainsLotKey)
                        {
                            context.Item.Value = dataRow.Key3Code;
                        }
                        else
                        {
                            if (dataRow.Key3Code.Length > condition.SysInfo.SyohinKeta)
                            {
                                context.Item.Value = dataRow.Key3Code.Substring(condition.SysInfo.SyohinKeta + 1);
                            }
                            else
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                    }
                    else if (context.Item.Name == "Key3Mei2" && condition.Key3 == KomokuID.ShohinLotLimit)
                    {
                        // Same empty-date rule as for key 1.
                        if (dataRow.LotLimit == IntDate.Empty)
                        {
                            context.Item.Value = string.Empty;
                        }
                        else
                        {
                            context.Item.Value = (Int32)dataRow.LotLimit;
                        }
                    }
                    else if (context.Item.Name == "Key1Code" && condition.Key1 == KomokuID.Zeiritsu)
                    {
                        //集計区分①で軽減税率が選ばれていた場合は
                        //軽減対象かどうかに関わらず文字列を調整する(印刷には影響なし)
                        context.Item.Value = KomokuEdit.AdjustZeiritsuText(dataRow.Key1Code, condition.SysInfo, true);
                    }
                    else if (context.Item.Name == "Key2Code" && condition.Key2 == KomokuID.Zeiritsu)
                    {
                        //集計区分②で軽減税率が選ばれていた場合は
                        //軽減対象かどうかに関わらず文字列を調整する(印刷には影響なし)
                        context.Item.Value = KomokuEdit.AdjustZeiritsuText(dataRow.Key2Code, condition.SysInfo, true);
                    }
                    else if (context.Item.Name == "Key3Code" && condition.Key3 == KomokuID.Zeiritsu)
                    {
                        //集計区分③で軽減税率が選ばれていた場合は
                        //軽減対象かどうかに関わらず文字列を調整する(印刷には影響なし)
                        context.Item.Value = KomokuEdit.AdjustZeiritsuText(dataRow.Key3Code, condition.SysInfo, true);
                    }
                }
            }
        }

        /// <summary>
        /// 改頁必要チェック
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            //エクセルが指定された場合は改頁を不要とする。
            if (context.OutputType == OutputType.Excel)
            {
                // Excel output is one continuous sheet, so it never breaks pages.
                return false;
            }
            S4B00OutputEntity currentRow = context.Record as S4B00OutputEntity;
            // On the last record there is no next record, so no break is requested.
            S4B00OutputEntity nextRow = context.PeekNextRecord() as S4B00OutputEntity;

            if (currentRow != null && nextRow != null)
            {
                //明細改頁
                if (currentRow.DataKubun == BES4B00.DataKubunType.TotalKey1 &&
                   (nextRow.DataKubun != BES4B00.DataKubunType.TotalKikan))
                {
                    return true;
                }
                //期間合計の行の後は改頁
                else if (currentRow.DataKubun == BES4B00.DataKubunType.TotalKikan)
                {
                    //仕入科目が切り替わっていたら手動改頁を初期化する
                    if (currentRow.ShireKamoku != nextRow.ShireKamoku)
                    {
                        this.m_PageManually = 0;
                        this.m_BookMarkCode = null;
                    }
                    // Every period total ends its page when another record follows.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the Excel header for a key's code column: the date key gets a fixed name, the
        /// listed keys use the bare caption, lot keys use the product code label, and all others
        /// append コード.
        /// </summary>
        protected override String SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            String caption = String.Empty;
            String editKey = String.Empty;
            if (key == KomokuID.Bumon)
            {
                // Departments use a fixed group label instead of the classification name.
                caption = "部門グループ";
            }
            else
            {
                //基本分類集計を取得する
                caption = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
            }

            switch (key)
            {
                case KomokuID.ShiireYMD:
                    editKey = "仕入日";
                    break;

                case KomokuID.Kamoku:
                case KomokuID.Tekiyo:
                case KomokuID.HosoKamoku:
                case KomokuID.HosoKamoku2:
                case KomokuID.HosoKamoku3:
                case KomokuID.Zeiritsu:
                case KomokuID.Bmncode:
                case KomokuID.Gumi:
                case KomokuID.Tantou:
                case KomokuID.Hachu:
                    // These keys use the caption with no suffix.
                    editKey = caption;
                    break;

                case KomokuID.ShohinLot:
                case KomokuID.ShohinLotLimit:
                    editKey = "商品コード";
                    break;

                default:
                    // Example: a caption X becomes Xコード.
                    editKey = caption + "コード";
                    break;
            }

            return editKey;
        }

        /// <summary>
        /// Builds the Excel header for a key's first name column from a fixed label or the system
        /// name table.
        /// </summary>
        protected override String SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            String caption; ;
            String editKey = String.Empty;

            if (key == KomokuID.Tekiyo)
            {
                caption = "摘要";
            }
            else if (key == KomokuID.Bumon)
            {
                caption = "部門グループ";
            }
            else
            {
                caption = sysInfo.GetName(key, false);
            }

            switch (key)
            {
                case KomokuID.Kamoku:
                case KomokuID.HosoKamoku:
                case KomokuID.HosoKamoku2:
                case KomokuID.HosoKamoku3:
                case KomokuID.ShiireYMD:
                case KomokuID.Bmncode:
                case KomokuID.Gumi:
                case KomokuID.Tantou:
                case KomokuID.Hachu:
                    // These keys get an empty header text.
                    editKey = "";
                    break;

                case KomokuID.Shiresaki:
                    // The supplier key gets 名１ because it also has a second name column.
                    editKey = caption + "名１";
                    break;

                case KomokuID.ShohinLot:
                case KomokuID.ShohinLotLimit:
                    editKey = "商品名";
                    break;

                case KomokuID.Zeiritsu:
                    editKey = "軽減税率マーク";
                    break;

                default:
                    editKey = caption + "名";
                    break;
            }

            return editKey;
        }

        /// <summary>
        /// Lot keys use the caption alone, since their second column holds the lot part; every
        /// other key appends 名２.
        /// </summary>
        protected override String SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            String caption = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
            switch (key)
            {
                case KomokuID.ShohinLot:
                case KomokuID.ShohinLotLimit:
                    return caption;

                default:
                    return caption + "名２";
            }
        }

        /// <summary>
        /// ３行の明細行を出力する可能性のある出力帳票かどうかを判定する
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected bool Has3LineRow(BES4B00Condition condition)
        {
            if (condition.IsSyohinMei2 == true)
            {
                if (condition.IsKikaku || condition.IsColor || condition.IsSize)
                {
                    return condition.Key3 == KomokuID.Shohin;
                }
            }
            return false;
        }
    }
}
