/*
 * Lays out S2300 report records as printed pages or as an Excel sheet. SetRowType first gives each
 * record a pseudo row type based on its DataKubun. Then, for each output item, OnBeginItemCommon
 * sets the values and digit formats shared by both outputs, and OnBeginItemPrint or
 * OnBeginItemExcel adds the values specific to that output. All header-dependent logic reads
 * element 0 of the header's BES2300Condition list, so the list must hold at least one condition.
 * NeedToNextPage decides printed page breaks by comparing the current record with the next one,
 * and the caption helpers supply Excel column titles for the key columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.S2300
{
    /// <summary>帳票の出力物定義</summary>
    internal class S2300OutputDocumentBase : PelrinixReportOutputDocumentBase<BES2300Condition>
    {
        #region "定数定義"

        /// <summary>擬似的な行のタイプ定数定義</summary>
        protected static class S2300RowType
        {
            /// <summary>
            /// Row type names stored in S2300OutputEntity.RowType. SetRowType assigns RowKey2,
            /// RowDefault_GeneralCommodity, the two slip totals, the two key totals and the period
            /// total. The remaining names are left for derived classes, which can reach this
            /// protected nested class.
            /// </summary>
            public const string RowKey2 = "RowKey2";
            public const string RowDefault_GeneralCommodity = "RowDefault_GeneralCommodity";
            public const string RowDefault_Mei2 = "RowDefault_Mei2";
            public const string RowDefault_Kikaku = "RowDefault_Kikaku";
            public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
            public const string RowDenpyoTotal1 = "RowDenpyoTotal1";
            public const string RowDenpyoTotal2 = "RowDenpyoTotal2";
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowDenpyoTotalLine = "RowDenpyoTotalLine";
            public const string RowTotalLine = "RowTotalLine";
            public const string RowKey1Key2Line = "RowKey1Key2Line";
            public const string RowKikanLine = "RowKikanLine";
        }

        #endregion

        #region "コンストラクタ"

        public S2300OutputDocumentBase()
            : base()
        {
        }

        #endregion

        #region "ページの開始時イベントのオーバーライド"

        /// <summary>新しいページを書き出す際に呼び出されます</summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            base.OnBeginPage(context);

            // Excel output gets a fixed sheet name; printed output keeps whatever base.OnBeginPage
            // set up.
            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "出荷明細表";
            }
        }

        #endregion

        #region "データ行の処理"

        /// <summary>明細行の印刷の場合の行のタイプを行の出力データに応じて設定します</summary>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
        }

        /// <summary>行の出力データに応じて行のタイプを設定します</summary>
        protected override void SetRowType(DocumentContext context)
        {
            // The record must be an S2300OutputEntity; any other type gives null here, and the
            // next line would then throw.
            S2300OutputEntity outputEntity = context.Record as S2300OutputEntity;

            // Extra row types are cleared for every record, so none carry over before the type is
            // chosen below or by SetMeisaiRowType.
            outputEntity.AnyRowTypes.Clear();

            // Each DataKubun maps to one row type: DenpyoKensu becomes RowDenpyoTotal1 and
            // CalcGoukei becomes RowKikanTotal, for example. A value not listed leaves RowType as
            // it was.
            switch (outputEntity.DataKubun)
            {
                case BES2300.DataKubunType.Denpyo:
                    outputEntity.RowType = S2300RowType.RowKey2;
                    break;
                case BES2300.DataKubunType.TotalDenpyoHoka:
                    outputEntity.RowType = S2300RowType.RowDefault_GeneralCommodity;

                    // For printed output only, derived classes can refine the detail row type
                    // through the SetMeisaiRowType hook, which does nothing here. Excel rows keep
                    // RowDefault_GeneralCommodity.
                    if (context.OutputType != OutputType.Excel)
                    {
                        SetMeisaiRowType(context);
                    }

                    break;
                case BES2300.DataKubunType.DenpyoKensu:
                    outputEntity.RowType = S2300RowType.RowDenpyoTotal1;
                    break;
                case BES2300.DataKubunType.DenpyoSuryo:
                    outputEntity.RowType = S2300RowType.RowDenpyoTotal2;
                    break;
                case BES2300.DataKubunType.Shukeisha:
                    outputEntity.RowType = S2300RowType.RowKey2Total;
                    break;
                case BES2300.DataKubunType.Shisho:
                    outputEntity.RowType = S2300RowType.RowKey1Total;
                    break;
                case BES2300.DataKubunType.CalcGoukei:
                    outputEntity.RowType = S2300RowType.RowKikanTotal;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region "アイテム開始時イベントのオーバーライド"

        /// <summary>
        /// アイテム開始時に出力値と書式を設定するイベント
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // Base handling runs first; this method then changes the value or format of named
            // items only, and items without a name are skipped.
            base.OnBeginItemCommon(context);

            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                // ◆見出し
                if (context.Item.OutputClass == OutputClass.Header)
                {
                    // ◇条件項目
                    if (context.Item.Name == "TitleOther")
                    {
                        List<BES2300Condition> headerEntity = context.Header as List<BES2300Condition>;
                        // The title line shows the calculation range from CalcDateFrom to
                        // CalcDateTo, edited with SysInfo.Nengo.
                        context.Item.Value = KomokuEdit.EditDateFromTo(headerEntity[0].SysInfo.Nengo, headerEntity[0].CalcDateFrom, headerEntity[0].CalcDateTo);
                    }
                }

                // ◆明細

                else if (context.Item.OutputClass == OutputClass.Record)
                {
                    // Key2Title is built for each record, so it follows that record's key-2 code
                    // and names.
                    List<BES2300Condition> headerEntity = context.Header as List<BES2300Condition>;
                    S2300OutputEntity recordEntity = context.Record as S2300OutputEntity;

                    // ◇キー２タイトル

                    if (context.Item.Name == "Key2Title")
                    {
                        // No key-2 title is written when Key2 is KomokuID.Empty.
                        if (headerEntity[0].Key2 != KomokuID.Empty)
                        {
                            BES2300Condition condition = headerEntity[0];
                            // The lot caption is used only when Key2 is a lot key and Key1 is not.
                            // For example, Key1 = Lot with Key2 = LotNo falls through to EditCode,
                            // which is given both names.
                            if ((new KomokuID[] { KomokuID.Lot, KomokuID.LotNo }).Contains(condition.Key2)
                                && !(new KomokuID[] { KomokuID.Lot, KomokuID.LotNo }).Contains(condition.Key1))
                            {
                                context.Item.Value = "■" + KomokuEdit.EditLotCaption(condition.Key2, condition.SysInfo, recordEntity.Key2Code, recordEntity.Key2Mei1);
                            }
                            else
                            {
                                context.Item.Value = "■" + KomokuEdit.EditCode(headerEntity[0].Key2, headerEntity[0].SysInfo, recordEntity.Key2Code, recordEntity.Key2Mei1, recordEntity.Key2Mei2);
                            }
                        }
                    }
                    // ◇数量書式
                    else if (context.Item.Name == "Suryo")
                    {
                        // Digit counts come from each record, so the number format of these
                        // columns can differ from row to row.
                        SetDigitFormat(context, recordEntity.SuryoKeta);
                    }
                    // ◇単価書式
                    else if (context.Item.Name == "Tanka")
                    {
                        SetDigitFormat(context, recordEntity.TankaKeta);
                    }
                    // ◇入数書式
                    else if (context.Item.Name == "Irisu")
                    {
                        SetDigitFormat(context, recordEntity.IrisuKeta);
                    }
                    // ◇箱数書式
                    else if (context.Item.Name == "Hakosu")
                    {
                        SetDigitFormat(context, recordEntity.HakosuKeta);
                    }
                }
            }
        }

        /// <summary>
        /// 印刷時にアイテムの出力値を設定するイベント
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                // ◆見出し
                if (context.Item.OutputClass == OutputClass.Header)
                {
                    // ◇集計項目
                    if (context.Item.Name == "Key1Title")
                    {
                        List<BES2300Condition> headerEntities = context.Header as List<BES2300Condition>;
                        BES2300Condition condition = headerEntities[0];

                        if (headerEntities[0].Key1 != KomokuID.Empty)
                        {
                            S2300OutputEntity recordEntity = context.Record as S2300OutputEntity;
                            // For example, a title four display columns wide gets six spaces,
                            // which puts the colon in column eleven.
                            string sumGroupTitle = KomokuEdit.EditBunruiId(headerEntities[0].Key1, headerEntities[0].SysInfo, true);
                            // The title is padded to ten display columns so the colon lines up
                            // across groups; a title wider than ten columns gets no padding.
                            string spaces = new string(' ', Math.Max(0, 10 - StringTool.GetStringLength(sumGroupTitle)));

                            // Lot keys show the lot caption built from the record's key-1 code and
                            // first name; other keys use EditCode with an empty second name.
                            if (condition.Key1 == KomokuID.Lot || condition.Key1 == KomokuID.LotNo)
                            {
                                context.Item.Value = sumGroupTitle + spaces + "：" + KomokuEdit.EditLotCaption(condition.Key1, condition.SysInfo, recordEntity.Key1Code, recordEntity.Key1Mei1);
                            }
                            else
                            {
                                context.Item.Value = sumGroupTitle + spaces + "：" + KomokuEdit.EditCode(headerEntities[0].Key1, headerEntities[0].SysInfo, recordEntity.Key1Code, recordEntity.Key1Mei1, "");
                            }
                        }
                    }
                    // ◇キー３キャプション
                    else if (context.Item.Name == "Key3Caption")
                    {
                        List<BES2300Condition> headerEntities = context.Header as List<BES2300Condition>;
                        string addPaddingText = "";

                        // 明細固定で未付出力の帳票なので、キー３は得意先・商品固定

                        if (headerEntities[0].Key2 == KomokuID.TokuisakiKubun || headerEntities[0].Key2 == KomokuID.Lot || headerEntities[0].Key2 == KomokuID.LotNo)
                        {
                            // PadLeft on an empty string yields that many spaces. For example,
                            // SyukasakiKeta 8 gives 10 spaces, which moves the caption past the
                            // code column and its separator.
                            addPaddingText = addPaddingText.PadLeft(headerEntities[0].SysInfo.SyukasakiKeta + 2); // コード名称区切り位置分の２桁
                            context.Item.Value = addPaddingText + "出\u3000荷\u3000先\u3000名"; // ２文字目から合わせる為のスペースを挿入
                        }
                        else
                        {
                            if (headerEntities[0].IsScd) // 商品コードフラグが付いている場合は商品コードの桁数を追加
                            {
                                addPaddingText = addPaddingText.PadLeft(headerEntities[0].SysInfo.SyohinKeta + 2); // コード名称区切り位置分の２桁
                            }
                            context.Item.Value = addPaddingText + "商\u3000\u3000\u3000品"; // ２文字目から合わせる為のスペースを挿入
                        }
                    }
                    // ◇<条件指定拡張項目 その他>規格・色・サイズ
                    else if (context.Item.Name == "Kikaku_Color_SizeCaption")
                    {
                        List<BES2300Condition> condition = context.Header as List<BES2300Condition>;
                        string strKikaku = condition[0].SysInfo.KikakuMei;
                        string strColor = condition[0].SysInfo.ColorMei;
                        string strSize = condition[0].SysInfo.SizeMei;
                        // GetSyohinItemBlank supplies the same leading blank that the
                        // Kikaku_Color_Size and SyohinMei2 detail values get, so the captions and
                        // the values line up.
                        context.Item.Value = GetSyohinItemBlank(condition[0]) + KomokuEdit.EditKikakuColorSizeCaption(strKikaku, strColor, strSize, condition[0]); // 空白を追加して位置を合わせる
                    }
                }

                // ◆明細グループ データブロック

                else if (context.Item.OutputClass == OutputClass.Record)
                {
                    // Every Record item in printed output reads the first header condition and the
                    // current record, including items that are not handled below.
                    BES2300Condition condition = (context.Header as List<BES2300Condition>)[0];
                    S2300OutputEntity recordEntity = (context.Record as S2300OutputEntity);

                    // ◇出荷日
                    if (context.Item.Name == "Syukabi")
                    {
                        // 子明細行の日付はブランク
                        if (!recordEntity.IsFirstMeisai)
                        {
                            context.Item.Value = null;
                        }
                    }
                    // ◇伝票No
                    else if (context.Item.Name == "DenpyoNo")
                    {
                        // 子明細行はブランク
                        if (!recordEntity.IsFirstMeisai)
                        {
                            context.Item.Value = null;
                        }
                    }
                    // ◇部門
                    else if (context.Item.Name == "BumonCode")
                    {
                        // 子明細行はブランク
                        if (!recordEntity.IsFirstMeisai)
                        {
                            context.Item.Value = null;
                        }
                    }
                    // ◇担当者
                    else if (context.Item.Name == "TantosyaCode")
                    {
                        // 子明細行はブランク
                        if (!recordEntity.IsFirstMeisai)
                        {
                            context.Item.Value = null;
                        }
                    }
                    // ◇キー３名称１
                    else if (context.Item.Name == "Key3Mei1")
                    {
                        // 出力対象が商品のときは桁数を足す
                        if (condition.Key2 == KomokuID.Tokuisakicode)
                        {
                            int keta = condition.IsScd ? condition.SysInfo.SyohinKeta + 2 : 0; // コード名称区切り位置分の２桁
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(recordEntity.Key3Mei1, condition.SyohinMeiDisplayDigits + keta);
                        }
                        else
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(recordEntity.Key3Mei1, condition.TorihikisakiDisplayDigits + condition.SysInfo.SyukasakiKeta + 2); //コード名称区切り位置分の２桁）
                    }
                    // ◇キー３名称２
                    else if (context.Item.Name == "Key3Mei2")
                    {
                        // Name 2 always uses the destination-name width, whatever Key2 is.
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(recordEntity.Key3Mei2, condition.TorihikisakiDisplayDigits + condition.SysInfo.SyukasakiKeta + 2); //コード名称区切り位置分の２桁）
                    }
                    // ◇商品名２
                    else if (context.Item.Name == "SyohinMei2")
                    {
                        // Prefixed with the same blank as its caption and limited to
                        // SyohinMei2DisplayDigits.
                        context.Item.Value = GetSyohinItemBlank(condition) + KomokuEdit.GetDisplayDigitText(recordEntity.SyohinMei2, condition.SyohinMei2DisplayDigits);
                    }
                    // ◇規格・色・サイズ
                    else if (context.Item.Name == "Kikaku_Color_Size")
                    {
                        context.Item.Value = GetSyohinItemBlank(condition) + KomokuEdit.EditKikakuColorSize(recordEntity.KikakuKataban, recordEntity.Color, recordEntity.Size, condition);
                    }
                    // ◇ロット期限
                    else if (context.Item.Name == "LotLimit")
                    {
                        // An empty lot limit leaves whatever value the base set; only a real date
                        // is re-edited through EditDate with SysInfo.Nengo.
                        if (recordEntity.LotLimit != IntDate.Empty)
                        {
                            context.Item.Value = KomokuEdit.EditDate(condition.SysInfo.Nengo, (short)1, (int)recordEntity.LotLimit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Excel出力時にアイテムの出力値を設定するイベント
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            // The header list is read for every item, before the name check, so it must be present
            // even for items without a name.
            List<BES2300Condition> conditionList = context.Header as List<BES2300Condition>;
            BES2300Condition condition = conditionList[0];

            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                // ◆見出し
                if (context.Item.OutputClass == OutputClass.Header)
                {
                    // ◇キー３コードキャプション
                    if (context.Item.Name == "Key3CodeCaption")
                    {
                        // Key3 captions are replaced only when InjiTypeSyohin is set. For Key2 of
                        // TokuisakiKubun, Lot or LotNo they get the destination captions;
                        // otherwise they get the product captions.
                        if (conditionList[0].InjiTypeSyohin)
                        {
                            if (conditionList[0].Key2 == KomokuID.TokuisakiKubun || condition.Key2 == KomokuID.Lot || condition.Key2 == KomokuID.LotNo)
                            {
                                context.Item.Value = "出荷先コード";
                            }
                            else
                            {
                                context.Item.Value = "商品コード";
                            }
                        }
                        // ◇キー３名称１キャプション
                    }
                    else if (context.Item.Name == "Key3Mei1Caption")
                    {
                        if (conditionList[0].InjiTypeSyohin)
                        {
                            if (conditionList[0].Key2 == KomokuID.TokuisakiKubun || condition.Key2 == KomokuID.Lot || condition.Key2 == KomokuID.LotNo)
                            {
                                context.Item.Value = "出荷先名１";
                            }
                            else
                            {
                                context.Item.Value = "商品名";
                            }
                        }
                        // ◇キー３名称２キャプション
                    }
                    else if (context.Item.Name == "Key3Mei2Caption")
                    {
                        // Key3Mei2Caption is set only for those three Key2 values; for other keys
                        // the caption keeps its base value.
                        if (conditionList[0].InjiTypeSyohin)
                        {
                            if (conditionList[0].Key2 == KomokuID.TokuisakiKubun || condition.Key2 == KomokuID.Lot || condition.Key2 == KomokuID.LotNo)
                            {
                                context.Item.Value = "出荷先名２";
                            }
                        }
                    }
                }

                // ◆明細

                else if (context.Item.OutputClass == OutputClass.Record)
                {
                    S2300OutputEntity recordEntity = context.Record as S2300OutputEntity;

                    // ◇データ区分
                    if (context.Item.Name == "DataKubun")
                    {
                        // Excel gets a numeric data kind: both slip totals share 11, Shukeisha
                        // gives 20, Shisho 30 and CalcGoukei 40. Any other kind keeps the int
                        // value of its enum.
                        switch (recordEntity.DataKubun)
                        {
                            // 伝票計は11にする
                            case BES2300.DataKubunType.DenpyoKensu:
                            case BES2300.DataKubunType.DenpyoSuryo:
                                context.Item.Value = 11;
                                break;
                            case BES2300.DataKubunType.Shukeisha:
                                context.Item.Value = 20;
                                break;
                            case BES2300.DataKubunType.Shisho:
                                context.Item.Value = 30;
                                break;
                            case BES2300.DataKubunType.CalcGoukei:
                                context.Item.Value = 40;
                                break;
                            default:
                                context.Item.Value = (int)recordEntity.DataKubun;
                                break;
                        }
                        // ◇出荷日
                    }
                    else if (context.Item.Name == "Syukabi")
                    {
                        // Written as the raw int value of Syukabi rather than as an edited date
                        // string.
                        context.Item.Value = (int)recordEntity.Syukabi;
                        // ◇キー１コード
                    }
                    else if (context.Item.Name == "Key1Code")
                    {
                        // With a lot key in Key1, the key-1 code and name columns carry the
                        // product code and name, and Key1Mei2 carries the lot detail. For other
                        // keys these items keep their base values.
                        if (condition.Key1 == KomokuID.Lot || condition.Key1 == KomokuID.LotNo)
                        {
                            context.Item.Value = recordEntity.SyohinCode;
                        }
                        // ◇キー１名称
                    }
                    else if (context.Item.Name == "Key1Mei1")
                    {
                        if (condition.Key1 == KomokuID.Lot || condition.Key1 == KomokuID.LotNo)
                        {
                            context.Item.Value = recordEntity.SyohinMei;
                        }
                        // ◇キー１名称２
                    }
                    else if (context.Item.Name == "Key1Mei2")
                    {
                        // Lot puts LotNo in the second-name column and LotNo puts the lot limit
                        // there, which matches the captions from SetExcelKeyMei2Caption. An empty
                        // limit is written as an empty string instead of a number.
                        if (condition.Key1 == KomokuID.Lot)
                        {
                            context.Item.Value = recordEntity.LotNo;
                        }
                        else if (condition.Key1 == KomokuID.LotNo)
                        {
                            if (recordEntity.LotLimit == IntDate.Empty)
                            {
                                context.Item.Value = string.Empty;
                            }
                            else
                            {
                                context.Item.Value = (int)recordEntity.LotLimit;
                            }
                        }
                        // ◇キー２コード
                    }
                    else if (context.Item.Name == "Key2Code")
                    {
                        // Same substitution as for Key1, driven by Key2.
                        if (condition.Key2 == KomokuID.Lot || condition.Key2 == KomokuID.LotNo)
                        {
                            context.Item.Value = recordEntity.SyohinCode;
                        }
                        // ◇キー２名称
                    }
                    else if (context.Item.Name == "Key2Mei1")
                    {
                        if (condition.Key2 == KomokuID.Lot || condition.Key2 == KomokuID.LotNo)
                        {
                            context.Item.Value = recordEntity.SyohinMei;
                        }
                        // ◇キー２名称２
                    }
                    else if (context.Item.Name == "Key2Mei2")
                    {
                        if (condition.Key2 == KomokuID.Lot)
                        {
                            context.Item.Value = recordEntity.LotNo;
                        }
                        else if (condition.Key2 == KomokuID.LotNo)
                        {
                            if (recordEntity.LotLimit == IntDate.Empty)
                            {
                                context.Item.Value = string.Empty;
                            }
                            else
                            {
                                context.Item.Value = (int)recordEntity.LotLimit;
                            }
                        }
                    }
                    // ◇ロット期限
                    else if (context.Item.Name == "LotLimit")
                    {
                        // The lot limit goes to Excel as a raw int on every row.
                        context.Item.Value = (int)recordEntity.LotLimit;
                    }
                }
            }
        }

        #endregion

        #region "改ページ処理のオーバーライド"

        /// <summary> 明細行の印刷を終了してから新しいページを作成する必要があるかどうかを判断します</summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            List<BES2300Condition> headerEntities = context.Header as List<BES2300Condition>;

            // Excel output never breaks pages here, and the NextPage flag always forces a break
            // for printed output.
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }

            if (context.NextPage)
            {
                return true;
            }

            S2300OutputEntity nowRecordEntity = context.Record as S2300OutputEntity;
            // Breaks depend on the record fetched with PeekNextRecord. When either record is
            // missing, as on the last record, no break is made.
            S2300OutputEntity nextRecordEntity = context.PeekNextRecord() as S2300OutputEntity;

            if (nowRecordEntity != null && nextRecordEntity != null)
            {
                // After a Shisho total the page breaks unless the next record is CalcGoukei. In
                // that case, as for every other record, the break depends only on the Key1Code
                // check below.
                if ((nowRecordEntity.DataKubun == BES2300.DataKubunType.Shisho) && nextRecordEntity.DataKubun != BES2300.DataKubunType.CalcGoukei)
                {
                    return true;
                }
                else if (headerEntities[0].Key1 != KomokuID.Empty)
                {
                    // With a key-1 grouping, each change of Key1Code starts a new page; Key1 of
                    // KomokuID.Empty never causes a break on a key change.
                    if (nowRecordEntity.Key1Code != nextRecordEntity.Key1Code)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region "ヘルパーメソッド"

        /// <summary>キーのコードキャプションを設定します</summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // CodeType_Tokusai uses the bare name. Lot keys use the product-code caption because
            // their code column holds SyohinCode in OnBeginItemExcel. Any other key gets the name
            // followed by the code suffix.
            string name = sysInfo.GetName(key, false);
            string caption = string.Empty;

            switch (key)
            {
                case KomokuID.CodeType_Tokusai:
                    caption = name;
                    break;
                case KomokuID.Lot:
                case KomokuID.LotNo:
                    caption = "商品コード";
                    break;
                default:
                    caption = name + "コード";
                    break;
            }

            return caption;
        }

        /// <summary>キーの名称１キャプションを設定します</summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string name = sysInfo.GetName(key, false);
            string caption = string.Empty;

            // CodeType_Tokusai gets no name-1 caption and Tokuisakicode gets the numbered name-1
            // suffix. Lot keys get the product-name caption, and all other keys get the plain name
            // suffix.
            switch (key)
            {
                case KomokuID.CodeType_Tokusai:
                    caption = "";
                    break;
                case KomokuID.Tokuisakicode:
                    caption = name + "名１";
                    break;
                case KomokuID.Lot:
                case KomokuID.LotNo:
                    caption = "商品名";
                    break;
                default:
                    caption = name + "名";
                    break;
            }

            return caption;
        }

        /// <summary>キーの名称２キャプションを設定します</summary>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            string caption = string.Empty;

            // Lot and LotNo name the lot-number and lot-limit columns, matching what
            // OnBeginItemExcel writes into Key1Mei2 and Key2Mei2 for those keys.
            switch (key)
            {
                case KomokuID.Lot:
                    caption = "ロットNo";
                    break;
                case KomokuID.LotNo:
                    caption = "ロット期限";
                    break;
                default:
                    caption = sysInfo.GetName(key, false) + "名２";
                    break;
            }

            return caption;
        }

        /// <summary>商品名２行の表示部分を作成する場合はTrueを返す</summary>
        protected bool HasSyohinMei2Row(BES2300Condition condition, string syohinMei2)
        {
            // True only when the condition asks for the second product name and this record has a
            // non-empty one.
            return condition.IsSyohinMei2 && !string.IsNullOrEmpty(syohinMei2);
        }

        /// <summary>規格行の表示部分を作成する場合はTrueを返す</summary>
        protected bool HasKikakuRow(BES2300Condition condition, S2300OutputEntity dataRow)
        {
            // && binds tighter than ||, so each flag is paired with its own field. The row is
            // needed when at least one enabled field among Kikaku, Color and Size has text.
            return condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban) ||
                   condition.IsColor && !string.IsNullOrEmpty(dataRow.Color) ||
                   condition.IsSize && !string.IsNullOrEmpty(dataRow.Size);
        }

        /// <summary>商品関連項目の前に空白を入れる</summary>
        private string GetSyohinItemBlank(BES2300Condition condition)
        {
            // This check comes first and wins over IsScd. For example, with another Key2,
            // SyohinKeta 13 and IsScd give 15 spaces, while without IsScd there is no blank.
            if (condition.Key2 == KomokuID.TokuisakiKubun || condition.Key2 == KomokuID.Lot || condition.Key2 == KomokuID.LotNo)
            {
                return string.Empty.PadLeft(condition.SysInfo.SyukasakiKeta + 2);
            }
            else if (condition.IsScd)
            {
                return string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2);
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
