/*
 * Supplies the H5500 billing balance list's own behaviour to the shared report output base, which
 * calls these overrides for each page, record and item. For each record, SetRowType picks a row
 * layout from the record's data kind. For slip rows it hands off to SetMeisaiRowType, which also
 * weighs SJFlg, the detail branch number and the output type. The item hooks then fill computed
 * captions, codes, names and negative-value coloring by item name, with one path for print-only
 * items and one for Excel items. NeedToNextPage decides page breaks for printed output. Every hook
 * reads the header as List<BEH5500Condition> and uses only its first element, so that list must
 * hold at least one condition.
 */
using System;
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H5500
{
    /// <summary>
    /// H5500:請求残高一覧表のフォーマット生成に使用するプロパティを持つ、
    /// PelrinixReportOutputDocumentBaseを継承したクラスです。
    /// また、プロパティによって自動的に設定する項目の実処理、追加の項目設定を記述します。　
    /// </summary>
    /// <since>22.01</since>
    internal class H5500OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH5500Condition>
    {
        #region 固有定数追加

        /// <summary>
        /// 明細行種類定数
        /// </summary>
        /// <since>22.01</since>
        protected static class H5500RowType
        {            
            #region ■ 請求書3行単位用 ■

            /// <since>22.01</since>
            public const string RowKey2 = "RowKey2";            
            #endregion

            #region ■ 請求書2行単位用 ■

            // 2行単位
            public const string RowDefault = "RowDefault";            // 2行目が空の場合
            /// <summary>
            /// The variants ending in 2 are chosen in SetMeisaiRowType only for printed output when
            /// the record's Edaban is nonzero; the plain variants cover Edaban 0 and every Excel
            /// row.
            /// </summary>
            public const string RowDefault2 = "RowDefault2";          // 2行目がある場合
            public const string RowMiseikyu = "RowMiseikyu";          // 2行目が空の場合
            public const string RowMiseikyu2 = "RowMiseikyu2";        // 2行目がある場合
            #endregion

            #region ■ 請求書集計単位用 ■

            /// <summary>
            /// Used for slip rows whose SJFlg is ShiharaiBalance, whatever the output type.
            /// </summary>
            public const string RowGokei = "RowGokei";
            #endregion
            #region ■ 請求書共通集計用 ■

            /// <summary>
            /// SetRowType assigns these three directly from DataKubun: trading-partner total,
            /// aggregation-unit total and period total, in that order.
            /// </summary>
            public const string RowKey2Total = "RowKey2Total"; 
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowBlank2 = "RowBlank2";
            #endregion
        }
        #endregion

        #region 各帳表固有処理

        /// <summary>
        /// H5500:請求残高一覧表を作成するための、H5500固有の設定を行うコンストラクターです。
        /// </summary>
        /// <since>22.01</since>
        public H5500OutputDocumentBase() { }

        /// <summary>
        /// ページ開始時の処理を行います。(シート名変更対応)
        /// </summary>
        /// <param name="context">実行情報・記録領域など</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // The base page setup runs first, so the sheet name set below overrides whatever the
            // base assigned.
            base.OnBeginPage(context);
            List<BEH5500Condition> headerVal = context.Header as List<BEH5500Condition>;
            if (context.OutputType == OutputType.Excel)
            {
                // Only Excel output gets this fixed sheet name; other output types keep the base
                // behaviour.
                context.SheetName = "請求残高一覧表";
            }
        }

        /// <summary>
        /// RowTypeを設定します
        /// </summary>
        /// <param name="context">実行情報・記録領域など</param>
        protected override void SetRowType(DocumentContext context)
        {
            // The record is cast without a null check, so every record passed here must be an
            // H5500OutputEntity.
            H5500OutputEntity output = context.Record as H5500OutputEntity;
            // The extra row types are emptied on every call before a new RowType is chosen, so
            // each record starts with an empty list.
            output.AnyRowTypes.Clear();    // 追加行タイプはクリア(サポート対応により追加)

            // The data kind decides the layout; only slip rows need the finer choice made in
            // SetMeisaiRowType.
            switch (output.DataKubun)
            {
                // 取引先内訳
                case BEH5500.DataKubunType.Torihikisaki:
                    output.RowType = H5500RowType.RowKey2;
                    break;

                // 伝票データ
                case BEH5500.DataKubunType.Denpyo:
                    SetMeisaiRowType(context);
                    break;

                // 取引先内訳計
                case BEH5500.DataKubunType.TorihikisakiTotal:
                    output.RowType = H5500RowType.RowKey2Total;
                    break;

                // 集計単位計
                case BEH5500.DataKubunType.KeyTotal:
                    output.RowType = H5500RowType.RowKey1Total;
                    break;

                // 期間計
                case BEH5500.DataKubunType.TotalKikan:
                    output.RowType = H5500RowType.RowKikanTotal;
                    break;

                // Any other data kind leaves the record's existing RowType unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// 請求残高表のRowTypeを設定します
        /// </summary>
        /// <param name="context">実行情報・記録領域など</param>
        protected void SetMeisaiRowType(DocumentContext context)
        {
            List<BEH5500Condition> headerVal = context.Header as List<BEH5500Condition>;
            H5500OutputEntity output = context.Record as H5500OutputEntity;

            // 請求書の場合
            if (output.SJFlg == BESeikyuZandaka.SJFlgType.Seikyu)
            {
                // Excel always uses the single-line layout, while print uses the two-line variant
                // once Edaban is nonzero. For example, Edaban 0 gives RowDefault and Edaban 2
                // gives RowDefault2.
                if (context.OutputType == OutputType.Excel)
                {
                    // Excelの場合
                    output.RowType = H5500RowType.RowDefault;
                }
                else if (output.Edaban == 0)
                {
                    // 明細枝番が0である場合
                    output.RowType = H5500RowType.RowDefault;
                }
                else
                {
                    // 明細枝番が0でない場合
                    output.RowType = H5500RowType.RowDefault2;
                }
            }

            // 支払の場合
            else if (output.SJFlg == BESeikyuZandaka.SJFlgType.Shiharai)
            {
                // Same rule as the billing branch, but with the Miseikyu layouts: Edaban 0 or
                // Excel gives RowMiseikyu, and any other Edaban in print gives RowMiseikyu2.
                if (context.OutputType == OutputType.Excel)
                {
                    // Excelの場合
                    output.RowType = H5500RowType.RowMiseikyu;
                }
                else if (output.Edaban == 0)
                {
                    // 明細枝番が0である場合
                    output.RowType = H5500RowType.RowMiseikyu;
                }
                else
                {
                    // 明細枝番が0でない場合
                    output.RowType = H5500RowType.RowMiseikyu2;
                }
            }

            // 請求害差引の場合
            else if (output.SJFlg == BESeikyuZandaka.SJFlgType.ShiharaiBalance)
            {
                // Any SJFlg other than these three leaves RowType as it was.
                output.RowType = H5500RowType.RowGokei;
            }
        }

        /// <summary>
        /// 帳表オブジェクト作成後の項目定義を行います。
        /// </summary>
        /// <param name="context">実行情報・記録領域など</param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            // Only Excel-class items with a non-empty name are handled here; every other item
            // keeps what the base assigned.
            if (!context.Item.Name.IsNullOrEmpty() && context.Item.OutputClass != OutputClass.Undefined
            && context.Item.OutputClass == OutputClass.Excel)               // 演算項目は、Excel、印刷条件付きの場合はここで設定
            {
                List<BEH5500Condition> headerVal = context.Header as List<BEH5500Condition>;   // ヘッダ情報
                H5500OutputEntity output = context.Record as H5500OutputEntity;              // レコード情報

                // The total-row caption is the attribute name of the header's Key2 setting, and
                // for Key1TotalCaption below it is the name of Key1.
                if (context.Item.Name == "Key2TotalCaption")                                // 取引先内訳計の取引先名の項目
                {
                    // 取引先
                    context.Item.Value = KomokuEdit.EditBunruiId(headerVal[0].Key2,
                                                                headerVal[0].SysInfo, true);
                }

                else if (context.Item.Name == "Key1TotalCaption")                          // 集計単位計の単位名の項目設定
                {
                    // 集計単位
                    context.Item.Value = KomokuEdit.EditBunruiId(headerVal[0].Key1, headerVal[0].SysInfo, true);
                }

                else if (context.Item.Name == "KurikoshiKingaku")
                {
                    // 繰越金額(桁：署名)
                    context.Item.UseMinusColor = output.KurikoshiKingaku < 0;
                }

                else if (context.Item.Name == "ZeikomiUriage")
                {
                    // 税込売上(桁：署名)
                    context.Item.UseMinusColor = output.ZeikomiUriage < 0;
                }

                else if (context.Item.Name == "Kaisyugaku")
                {
                    // 回収額(桁：署名)
                    context.Item.UseMinusColor = output.Kaisyugaku < 0;
                }
                else if (context.Item.Name == "MisyuZandaka")
                {
                    // 未収残高(桁：署名)
                    context.Item.UseMinusColor = output.MisyuZandaka < 0;
                }
            }
        }

        /// <summary>
        /// 印刷を行う項目に対する、個別の処理を記述します。(共通項目のみ発生する処理)
        /// </summary>
        /// <param name="context">実行情報・記録領域などを含んだDocumentContextクラスです。</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            // Undefined-class items are the print-side title items; Excel-class items are handled
            // in the else branch.
            if (context.Item.OutputClass == OutputClass.Undefined)
            {
                List<BEH5500Condition> headerVal = context.Header as List<BEH5500Condition>;  // ヘッダ情報

                if (context.Item.Name == "Key1Title")
                {
                    #region 集計単位の編集

                    H5500OutputEntity output = context.Record as H5500OutputEntity; // レコード情報

                    // Holds the attribute name of Key1, which becomes the prefix "<attribute>：" of
                    // the title.
                    string zokusei = KomokuEdit.EditBunruiId(headerVal[0].Key1, headerVal[0].SysInfo, true);                // 集計単位属性名

                        // A department group is formatted with the system's department digit
                        // count, while any other key is formatted through EditCode using the Key1
                        // setting itself.
                        if (headerVal[0].Key1 == KomokuID.BumonGroup)
                        {
                            // 部門コードで編集する
                            context.Item.Value =
                                zokusei + "：" + KomokuEdit.EditFormBumonGroupCode(
                                    headerVal[0].SysInfo.BumonKeta, output.Key1Code, output.Key1Mei1);
                        }
                        else
                        {
                            context.Item.Value =
                                zokusei + "：" + KomokuEdit.EditCode(
                                    headerVal[0].Key1, headerVal[0].SysInfo, output.Key1Code, output.Key1Mei1);
                        }    
                        #endregion
                }
                else if (context.Item.Name == "TitleOther")
                {
                    // The arrears text is turned into full-width characters before being prefixed
                    // with the label.
                    context.Item.Value = "滞留：" + ZandakaTool.EditArrears(headerVal[0].Arrears).ToZenkakuKana();
                }
            }
            else if (context.Item.OutputClass == OutputClass.Excel)
            {
                List<BEH5500Condition> headerVal = context.Header as List<BEH5500Condition>;  // ヘッダ情報

                if (context.Item.Name == "Key2Title")                               // 取引先
                {
                    H5500OutputEntity output = context.Record as H5500OutputEntity; // レコード情報

                    // Same split as Key1Title, except the line is marked with "■" and has no
                    // attribute prefix.
                    if (headerVal[0].Key2 == KomokuID.BumonGroup)
                    {
                        // 部門コードで編集する
                        context.Item.Value = "■" + KomokuEdit.EditFormBumonGroupCode(
                                    headerVal[0].SysInfo.BumonKeta, output.Key2Code, output.Key2Mei1);
                    }
                    else
                    {
                        context.Item.Value = "■" + KomokuEdit.EditCode(headerVal[0].Key2, headerVal[0].SysInfo,
                            output.Key2Code, output.Key2Mei1);
                    }
                }
                else if (context.Item.Name == "TokuisakiCodeMei1")                  // 得意先コード・名1
                {
                    H5500OutputEntity output = context.Record as H5500OutputEntity; // レコード情報
                    // The column width is the name display digits plus the customer code digits
                    // plus 2. For example, 20 display digits and a 6-digit code give a width of
                    // 28.
                    int hyojiKetaSummary = headerVal[0].TorihikisakiDisplayDigits + 
                        headerVal[0].SysInfo.TokuisakiKeta + 2;

                    // 取引先名を切る
                    string mei = output.TokuisakiMei1.GetStartSubString(headerVal[0].TorihikisakiDisplayDigits);

                    // The name is cut to the display digits before formatting, and the combined
                    // code-and-name text is trimmed and padded to the column width so every row
                    // lines up.
                    context.Item.Value = KomokuEdit.EditCode(
                        KomokuID.TokuisakiKubun, headerVal[0].SysInfo, output.TokuisakiCode, mei).TrimEnd().PadRightSpace(hyojiKetaSummary);
                }
                else if (context.Item.Name == "TokuisakiMei2")
                {
                    H5500OutputEntity output = context.Record as H5500OutputEntity; // レコード情報
                    // The same column width as TokuisakiCodeMei1 is used, so the two lines align.
                    int hyojiKetaSummary = headerVal[0].TorihikisakiDisplayDigits +
                        headerVal[0].SysInfo.TokuisakiKeta + 2;

                    // 明細枝番ごとの設定
                    if (output.Edaban == 1)                                                          // 1行目
                    {
                        // 取引先名を切る
                        string mei = output.TokuisakiMei2.GetStartSubString(
                            headerVal[0].TorihikisakiDisplayDigits - 4);

                        context.Item.Value = (new string(' ', headerVal[0].SysInfo.TokuisakiKeta +
                                            2 +
                                            4) + mei).PadRightSpace(hyojiKetaSummary);
                    }
                    else                                                                            // 2行目以降は表示不要
                    {
                        // Any branch number other than 1, including 0, gets an empty value.
                        context.Item.Value = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Excel出力を行う時に、値・フォーマットなどを設定する。
        /// </summary>
        /// <param name="context">実行情報・記録領域など</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            // Uses the same filter as OnBeginItemCommon: only named Excel-class items.
            if (!string.IsNullOrEmpty(context.Item.Name)
            && context.Item.OutputClass != OutputClass.Undefined
            && context.Item.OutputClass == OutputClass.Excel)               // 演算項目は、Excel、印刷条件付きの場合はここで設定
            {
                List<BEH5500Condition> headerVal = context.Header as List<BEH5500Condition>;   // ヘッダ情報
                H5500OutputEntity output = context.Record as H5500OutputEntity;              // レコード情報

                string koumokuName = context.Item.Name;

                if(koumokuName == "SeikyuKikanSyuryo")                          // 請求締日
                {
                    // Both date values are cast to int before being placed in the cell, and the
                    // data kind below is written as its integer value.
                    context.Item.Value = (int)output.SeikyuKikanSyuryo;
                }
                else if(koumokuName == "KaisyuYoteibi")                         // 回収予定日
                {
                    context.Item.Value = (int)output.KaisyuYoteibi;
                }
                else if (koumokuName == "DataKubun")                 // データ区分
                {
                    context.Item.Value = (int)output.DataKubun;
                }
                else if (koumokuName == "TokuisakiMei1")
                {
                    // 合計行が設定されていたらヘッダの集計単位を設定する                  
                    if (output.DataKubun == BEH5500.DataKubunType.TorihikisakiTotal)
                    {
                        string key2 = KomokuEdit.EditBunruiId(headerVal[0].Key2, headerVal[0].SysInfo, true);
                        context.Item.Value = "【" + key2 + "計】";
                    }
                    else if (output.DataKubun == BEH5500.DataKubunType.KeyTotal)
                    {
                        string key1 = KomokuEdit.EditBunruiId(headerVal[0].Key1, headerVal[0].SysInfo, true);
                        context.Item.Value = "【" + key1 + "計】";
                    }
                    else if (output.DataKubun == BEH5500.DataKubunType.TotalKikan)
                    {
                        context.Item.Value = "【期 間  合 計】";  
                    }
                }
                else if (koumokuName == "KurikoshiKingaku")
                {
                    // 伝票の2行目以降（差引行を除く）は繰越金額を表示しない
                    if (output.DataKubun == BEH5500.DataKubunType.Denpyo &&
                        output.Edaban != 0 && output.SJFlg != BESeikyuZandaka.SJFlgType.ShiharaiBalance)
                    {
                        context.Item.Value = null;
                    }
                }
            }
        }

        /// <summary>
        /// 改ページが必要な場合はtrueを返す。
        /// </summary>
        /// <param name="context">実行情報・記録領域など</param>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output never triggers a page break, so all rows go to one sheet.
            if (context.OutputType == OutputType.Excel)
            {
                // Excel出力は改頁条件なし
                return false;
            }

            H5500OutputEntity output = context.Record as H5500OutputEntity;         
            // The next record is read by peeking, so the lookahead does not move the output
            // forward.
            H5500OutputEntity nextRec = context.PeekNextRecord() as H5500OutputEntity;

            List<string> rowtypes = new List<string>();

            // ■■■ 改ページ判定 ■■■

            if (output == null && nextRec == null)
            {
                // 現レコード・次レコードともにない場合はページ送りしない。
                return false;
            }

            // After a partner row or a ShiharaiBalance slip row, a following slip row with Edaban
            // 0 starts a new group. Kensu RowDefault entries are collected, and if the context
            // says they cannot all be printed, a new page starts. For example, Kensu 3 checks room
            // for three rows.
            if (output.DataKubun == BEH5500.DataKubunType.Torihikisaki ||
                (output.DataKubun == BEH5500.DataKubunType.Denpyo &&
                    output.SJFlg == BESeikyuZandaka.SJFlgType.ShiharaiBalance))
            {
                if (nextRec.Edaban == 0 &&                                                                           // 請求枝番
                    nextRec.DataKubun == BEH5500.DataKubunType.Denpyo)                                     // 伝票行フラグ
                {
                    for (short i = 0; i < nextRec.Kensu; i++)
                    {
                        rowtypes.Add(H5500RowType.RowDefault);
                    }

                    if (!context.IsPrintAbleRow(rowtypes))                     // 請求件数分の判定
                    {
                        return true;
                    }
                }
            }

            // 得意先集計
            rowtypes = new List<string>();
            // An aggregation-unit total ends its page unless the next record is the period total,
            // which then prints on the same page.
            if (output.DataKubun == BEH5500.DataKubunType.KeyTotal &&
                nextRec.DataKubun != BEH5500.DataKubunType.TotalKikan)
            {
                return true;
            }

            // Everything else continues on the current page.
            return false;
        }


        /// <summary>
        /// Excel出力時のキーコードの見出しを返す
        /// </summary>
        /// <param name="key">キー項目</param>
        /// <param name="sysInfo">システム情報</param>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // A department group gets a fixed caption. Any other key takes its name from the
            // system information, and "コード" is appended to it.
            string keyVal = key == KomokuID.BumonGroup ? "部門グループ" : sysInfo.GetName(key, false);

            return keyVal + "コード";
        }

        /// <summary>
        /// Excel出力時のキー名称の見出しを返す
        /// </summary>
        /// <param name="key">キー項目</param>
        /// <param name="sysInfo">システム情報</param>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Same caption rule as the code heading, but "名" is appended instead.
            string keyVal = key == KomokuID.BumonGroup ? "部門グループ" : sysInfo.GetName(key, false);

            return keyVal + "名";
        }
        #endregion
    }
}
