/*
 * Assigns row layouts and fills item values for the C4300 report, for both printed and Excel
 * output. SetRowType runs for each record. It clears the record's AnyRowTypes list and picks
 * RowType from DataKubun. For a Detail record whose first header condition has Key3 equal to
 * Syohin, SetMeisaiRowType adds extra SyohinMei2 and KikakuKataban rows to AnyRowTypes. For
 * printed output, OnBeforeRecordOutput checks whether the main row and its extra rows fit on the
 * page, and sets context.NextPage if they do not. NeedToNextPage reads that flag and also forces a
 * break when Key1Code changes. OnAfterRecordOutput inserts one copy of the record for each queued
 * extra row type. The OnBeginItem hooks and the SetExcelKey*Caption overrides then fill item
 * values and Excel captions from the first header condition.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.Controls;


namespace TORMETO.Pelrinix.Client.Report.C4300
{
    /// <summary>
    /// ＹＶＦＲ－７３Ｂ（ＹＶＦＲ－７３Ａ／ＹＶＦＲ－１２３（実績））
    /// </summary>
    class C4300OutputDocumentBase : PelrinixReportOutputDocumentBase<BEC4300Condition>
    {
        #region - Enum -

        /// <summary>
        /// 出力行分類
        /// </summary>
        protected static class C4300RowType
        {
            /// <summary>
            /// 合計 見出し単独行
            /// </summary>
            public const string RowKey2 = "RowKey2";

            /// <summary>
            /// 合計 見出し単独行 見出し3行
            /// </summary>
            public const string RowKey2_3Line = "RowKey2_3Line";

            /// <summary>
            /// 商品明細行
            /// </summary>
            public const string RowDefault = "RowDefault";

            /// <summary>
            /// 商品明細行 見出し3行
            /// </summary>
            public const string RowDefault_3Line = "RowDefault_3Line";

            /// <summary>
            /// 商品2名称行
            /// </summary>
            public const string RowSyohinMei2 = "RowSyohinMei2";

            /// <summary>
            /// 規格、色、サイズ行
            /// </summary>
            public const string RowKikakuKataban = "RowKikakuKataban";
        }

        #endregion - Enum -

        /// <summary>
        /// 部門グループの項目ID
        /// </summary>
        private const int BumonGroupKomokuId = 148;

        /// <summary>
        /// 明細レコードの付加行を設定する
        /// </summary>
        /// <param name="context"></param>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
            List<BEC4300Condition> conditionList = context.Header as List<BEC4300Condition>;
            C4300OutputEntity dataRow = context.Record as C4300OutputEntity;
            // Every decision in this class reads only the first element of the header list, so
            // conditions after index 0 have no effect here.
            BEC4300Condition condition = (context.Header as List<BEC4300Condition>)[0];
            // The main row always takes the plain detail layout. Any further lines for the same
            // record are queued separately in AnyRowTypes rather than encoded in RowType.
            dataRow.RowType = C4300RowType.RowDefault;
            // Only Key3 equal to Syohin can add extra rows. For any other Key3, AnyRowTypes stays
            // empty, as SetRowType left it.
            if (condition.Key3 == KomokuID.Syohin)
            {
                // HasSyohinMei2Row returns true only when IsSyohinMei2 is set and SyohinMei2 is
                // non-empty. This check comes before the KikakuKataban check, so the name row is
                // inserted directly under the detail row and ahead of the KikakuKataban row.
                if (HasSyohinMei2Row(condition, dataRow.SyohinMei2))
                {
                    dataRow.AnyRowTypes.Add(C4300RowType.RowSyohinMei2);
                }

                // The KikakuKataban row is queued last, so it prints after the SyohinMei2 row
                // whenever both are present.
                if (HasKikakuRow(condition, dataRow))
                {
                    dataRow.AnyRowTypes.Add(C4300RowType.RowKikakuKataban);
                }

            }
        }

        /// <summary>
        /// Before出力イベント
        /// </summary>
        /// <remarks>
        /// レコード行出力前に出力する
        /// </remarks>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // 共通項目出力
            if (context.OutputType == OutputType.Excel)
            {
                // Excel output has no fixed page height, so the fitting check is skipped entirely.
                return;
            }
            // Only Detail records can carry extra rows. Total rows and other kinds are left to
            // NeedToNextPage's normal check.
            C4300OutputEntity dataRow = context.Record as C4300OutputEntity;
            if (dataRow.DataKubun == BEC4300.DataKubunType.Detail)
            {
                // 商品の場合（最初、行の当て込み）

                List<string> lastTypes = new List<string>(dataRow.AnyRowTypes);
                // The list to test holds the extra types followed by the main RowType. It is built
                // on a new list so that AnyRowTypes itself is not changed before
                // OnAfterRecordOutput reads it. For example, a record with a SyohinMei2 row tests
                // three types: RowSyohinMei2, then RowKikakuKataban if present, then RowDefault.
                lastTypes.Add(dataRow.RowType);
                // The main row and its extra rows are tested as one group, so a detail record is
                // never split across a page boundary.
                if (!context.IsPrintAbleRow(lastTypes))
                {
                    // This flag is read by NeedToNextPage, which then reports a page break before
                    // the record is written.
                    context.NextPage = true;
                }
            }
        }

        /// <summary>
        /// After出力イベント
        /// </summary>
        /// <remarks>
        /// レコード行出力後に出力する
        /// </remarks>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // 共通項目出力
            if (context.OutputType == OutputType.Excel)
            {
                // In Excel, extra rows are never inserted. Each record stays a single row there.
                return;
            }
            C4300OutputEntity dataRow = context.Record as C4300OutputEntity;
            // Each queued type becomes a new C4300OutputEntity copied from this record with only
            // RowType replaced. The copy constructor clears AnyRowTypes, so an inserted row never
            // queues further rows of its own.
            if (dataRow.DataKubun == BEC4300.DataKubunType.Detail)
            {
                // 商品の場合（２行以上の場合、追加出力）
                dataRow.AnyRowTypes.ForEach((type) => this.InsertRow(new C4300OutputEntity(dataRow) { RowType = type }));
            }
        }

        /// <summary>
        /// 開始イベント
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // 親メソッド呼び出し
            base.OnBeginPage(context);
            // The sheet name is set after the base call on every page begin, so the base's own
            // page setup cannot overwrite it.
            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "取引価格表";
            }
        }

        /// <summary>
        /// 行分類を設定する
        /// </summary>
        /// <param name="context"></param>
        protected override void SetRowType(DocumentContext context)
        {
            C4300OutputEntity dataRow = context.Record as C4300OutputEntity;
            // Clearing here means each call starts from an empty list, so extra types from an
            // earlier pass over the same record are not queued twice.
            dataRow.AnyRowTypes.Clear();
            // DataKubun values other than Goukei and Detail leave RowType unchanged.
            switch (dataRow.DataKubun)
            {
                case BEC4300.DataKubunType.Goukei: // 見出し合計
                    dataRow.RowType = C4300RowType.RowKey2;
                    break;
                case BEC4300.DataKubunType.Detail: // 商品明細
                    this.SetMeisaiRowType(context);
                    break;
            }
            return;
        }

        /// <summary>
        /// Itemデータ設定後のイベント(共通処理)
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // 基底メソッドを呼び出す
            base.OnBeginItemCommon(context);

            C4300OutputEntity dataRow = context.Record as C4300OutputEntity;

            var header = context.Header as List<BEC4300Condition>;
            // Caption items and Detail items are handled in separate branches. Items of any other
            // OutputClass keep the values the base method gave them.
            if (context.Item.OutputClass == OutputClass.Caption)
            {
                // キャプション
                if (context.Item.Name == LayoutItemNames.UriagebiCaption) // 売上日・仕入日見出し
                {
                    // The first of the two captions is chosen when DenpyoTarget is Sales. Any
                    // other DenpyoTarget gives the second.
                    context.Item.Value = (header[0].DenpyoTarget == DenpyoTarget.Sales) ?
                        "売上日" : "仕入日";
                }
            }
            else if (context.Item.OutputClass == OutputClass.Detail)
            {
                // 明細
                if (context.Item.Name == "TaniKubun")  // 種別コードに対応する内容
                {
                    // The unit name is looked up only for MasterType.Shohin rows. Every other
                    // master kind gets a null value, which leaves the cell empty.
                    if (dataRow.MasterKubun == MasterType.Shohin)
                    {
                        context.Item.Value = KomokuEdit.GetTaniKubunMei(dataRow.TaniKubun, header[0].SysInfo);
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == LayoutItemNames.Suryo)
                {
                    // The number of digits shown comes from each row's own SuryoKeta, so the
                    // digits can differ from row to row.
                    this.SetDigitFormat(context, dataRow.SuryoKeta);
                }
                else if (context.Item.Name == LayoutItemNames.Tanka)
                {

                    // 金額の桁数変更
                    this.SetDigitFormat(context, dataRow.TankaKeta);

                    // For Zatsu and SET rows, the Tanka cell shows Kingaku instead of the unit
                    // price, still using the TankaKeta format.
                    if (dataRow.MasterKubun == MasterType.Zatsu
                        || dataRow.MasterKubun == MasterType.SET)
                    {
                        // Only a negative Kingaku switches on the minus colour. Zero and positive
                        // amounts keep the default colour.
                        if (dataRow.Kingaku < 0) context.Item.UseMinusColor = true;

                        context.Item.Value = dataRow.Kingaku;
                    }
                }
                else if (context.Item.Name == LayoutItemNames.ZeikomiKubun) // 消費税区分
                {
                    string strZeikomi;
                    // A zero ZeiRitsu is checked first and overrides ZeikomiKubun. For example, a
                    // row with ZeiRitsu 0 and ZeikomiKubun Zeinuki still shows the first text.
                    // Otherwise Zeinuki gives the second text, and any other ZeikomiKubun gives
                    // the third.
                    if (dataRow.ZeiRitsu == 0)
                    {
                        strZeikomi = "非課税";
                    }
                    else if (dataRow.ZeikomiKubun == TaxType.Zeinuki)
                    {
                        strZeikomi = "税抜";
                    }
                    else
                    {
                        strZeikomi = "税込";
                    }
                    context.Item.Value = strZeikomi;
                }
            }
        }

        /// <summary>
        /// Itemデータ設定後のイベント(印刷時)
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // 基底メソッドを呼び出す
            base.OnBeginItemPrint(context);

            C4300OutputEntity dataRow = context.Record as C4300OutputEntity;
            BEC4300Condition condition = (context.Header as List<BEC4300Condition>)[0];

            // Items with a null or empty Name are skipped and keep the value the base gave them.
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Caption)
                {
                    List<BEC4300Condition> conditionList = context.Header as List<BEC4300Condition>;
                    // キャプション
                    if (context.Item.Name == LayoutItemNames.Key1Title)
                    {
                        // When Key1 is None, the Key1Title caption keeps whatever value the base
                        // method set.
                        if (conditionList[0].Key1 != KomokuID.None)
                        {
                            string bunruiName = KomokuEdit.EditBunruiId(conditionList[0].Key1, conditionList[0].SysInfo, true);
                            string kensakuName = string.Empty;
                            // The department-group item is formatted with BumonKeta from the code
                            // and Mei1 only. Every other Key1 goes through EditCode, which also
                            // receives Key1Mei2.
                            if ((int)conditionList[0].Key1 == BumonGroupKomokuId)
                            {
                                kensakuName = KomokuEdit.EditFormBumonGroupCode(conditionList[0].SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
                            }
                            else
                            {
                                kensakuName = KomokuEdit.EditCode(conditionList[0].Key1, conditionList[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);
                            }
                            // The caption is the item's category name followed by a full-width
                            // colon and the formatted heading code and name.
                            context.Item.Value = bunruiName + "：" + kensakuName;
                        }
                    }
                    else if (context.Item.Name == LayoutItemNames.Key3Title)
                    {
                        // 検索名称＋名称区分
                        context.Item.Value = KomokuEdit.EditBunruiId(conditionList[0].Key3, conditionList[0].SysInfo, true).Trim();
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Detail)
                {
                    // 明細
                    if (context.Item.Name == "Key3CodeMei1")
                    {

                        // The display width is TorihikisakiDisplayDigits plus TokuisakiKeta plus
                        // 2. For example, with TokuisakiKeta 6 and TorihikisakiDisplayDigits 20,
                        // the text is fitted to 28 positions. Shiresaki follows the same rule
                        // using ShireKeta.
                        if (condition.Key3 == KomokuID.Tokuisaki)
                        {
                            int tokuisakiLength = condition.SysInfo.TokuisakiKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3CodeMei1, condition.TorihikisakiDisplayDigits + tokuisakiLength);
                        }
                        else if (condition.Key3 == KomokuID.Shiresaki)
                        {
                            int shiireLength = condition.SysInfo.ShireKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3CodeMei1, condition.TorihikisakiDisplayDigits + shiireLength);
                        }
                        else if (condition.Key3 == KomokuID.Syohin)
                        {
                            int syohinLength;
                            // The code width is added only when IsScd is set. For example, with
                            // SyohinKeta 8 and SyohinMeiDisplayDigits 30, the width is 40 when
                            // IsScd is set and 30 when it is not.
                            syohinLength = condition.IsScd ? condition.SysInfo.SyohinKeta + 2 : 0;
                            // 商品コード＋商品名１、サービス区分＋サービス名称
                            context.Item.Value = (dataRow.Key3CodeMei1 == null)
                                                            ? string.Empty
                                                            : KomokuEdit.GetDisplayDigitText(dataRow.Key3CodeMei1, condition.SyohinMeiDisplayDigits + syohinLength);
                        }
                    }
                    else if (context.Item.Name == "Key3Mei2")
                    {
                        if (condition.Key3 == KomokuID.Tokuisaki)
                        {
                            int tokuisakiLength = condition.SysInfo.TokuisakiKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei2, condition.TorihikisakiDisplayDigits + tokuisakiLength);
                        }
                        else if (condition.Key3 == KomokuID.Shiresaki)
                        {
                            int shiireLength = condition.SysInfo.ShireKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei2, condition.TorihikisakiDisplayDigits + shiireLength);
                        }
                        else if (condition.Key3 == KomokuID.Syohin)
                        {
                            // Unlike Key3CodeMei1, this width always adds SyohinKeta plus 2,
                            // whether or not IsScd is set.
                            int syohinMei2Length = condition.SysInfo.SyohinKeta + 2;
                            // 商品コード＋商品名１、サービス区分＋サービス名称
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei2, condition.SyohinMeiDisplayDigits + syohinMei2Length);
                        }
                    }
                    else if (context.Item.Name == "SyohinMei2")
                    {
                        if (condition.Key3 == KomokuID.Syohin)
                        {
                            // The left padding is SyohinKeta plus 2 spaces when IsScd is set (10
                            // spaces for SyohinKeta 8). This is the same amount added to the
                            // Key3CodeMei1 width, so the text lines up under the name.
                            string space = condition.IsScd ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2) : string.Empty;
                            // 商品名２
                            context.Item.Value = space + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, condition.SyohinMei2DisplayDigits);
                        }
                    }
                    else if (context.Item.Name == "Kikaku_Color_Size")
                    {
                        if (condition.Key3 == KomokuID.Syohin)
                        {
                            // The same IsScd padding is applied here, so this row lines up with
                            // the SyohinMei2 row.
                            string space = condition.IsScd ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2) : string.Empty;
                            // 規格、色、サイズ
                            context.Item.Value = space + KomokuEdit.EditKikakuColorSize(dataRow.KikakuKataban, dataRow.Color, dataRow.Size, condition);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Itemデータ設定後のイベント(EXCEL時)
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // 基底メソッドを呼び出す
            base.OnBeginItemExcel(context);
            List<BEC4300Condition> conditionList = context.Header as List<BEC4300Condition>;
            C4300OutputEntity dataRow = context.Record as C4300OutputEntity;

            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Caption)
                {
                    // キャプション
                }
                else if (context.Item.OutputClass == OutputClass.Detail)
                {
                    // 明細
                    if (context.Item.Name == LayoutItemNames.Uriagebi)
                    {
                        // In Excel output, Uriagebi is written as an int value.
                        context.Item.Value = (int)dataRow.Uriagebi;
                    }
                }
            }
        }

        /// <summary>
        /// EXCEL 見出しコードキャプション作成
        /// </summary>
        /// <param name="key">項目</param>
        /// <param name="sysInfo">BESysInfo</param>
        /// <returns>見出しコードキャプション</returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            string excelKeyCodeCaption;
            // Trailing spaces returned by EditBunruiId are trimmed before the suffix is appended.
            string strBunrui = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
            // The department-group item gets a fixed caption and ignores the category name built
            // above.
            if ((int)key == BumonGroupKomokuId) // 部門グループ
            {
                excelKeyCodeCaption = "部門グループコード";
            }
            else
            {
                excelKeyCodeCaption = strBunrui + "コード";
            }
            return excelKeyCodeCaption;
        }

        /// <summary>
        /// EXCEL 見出し名称１キャプション作成
        /// </summary>
        /// <param name="key">項目</param>
        /// <param name="sysInfo">BESysInfo</param>
        /// <returns>見出し名称１キャプション</returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string excelKeyMei1Caption;
            // GetName is called before the switch, so the department-group branch computes a name
            // it then discards.
            string kikakuName = sysInfo.GetName(key, false); // 規格型名称
            switch (key)
            {
                // Tokuisaki and Shiresaki take the numbered Mei1 suffix. Every other key takes the
                // plain name suffix, except the department-group item, which gets a fixed caption.
                case KomokuID.Tokuisaki:
                case KomokuID.Shiresaki:
                    excelKeyMei1Caption = kikakuName + "名１";
                    break;
                default:
                    if ((int)key == BumonGroupKomokuId) // 部門グループ
                    {
                        excelKeyMei1Caption = "部門グループ名";
                    }
                    else
                    {
                        excelKeyMei1Caption = kikakuName + "名";
                    }
                    break;
            }
            return excelKeyMei1Caption;
        }

        /// <summary>
        /// EXCEL 見出し名称２キャプション作成
        /// </summary>
        /// <param name="key">項目</param>
        /// <param name="sysInfo">BESysInfo</param>
        /// <returns>見出し名称２キャプション</returns>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // This caption has no department-group special case, unlike the code and Mei1
            // captions.
            string strBunrui = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
            return strBunrui + "名２";
        }

        /// <summary>
        /// 改頁出力を行うかどうか
        /// </summary>
        /// <remarks>
        /// 引数のDataRowの正味行を出力すると
        /// 規定の行数を超えて改ページを行うならtrueを返します。
        /// </remarks>
        /// <param name="context"></param>
        /// <returns>改頁を行うならtrue/出力できるならfalse</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output never breaks pages, regardless of NextPage or Key1Code.
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }
            // This flag is set by OnBeforeRecordOutput when the row group does not fit on the
            // page.
            if (context.NextPage) return true;

            // 見出しが変わった時は改ページ
            C4300OutputEntity currentRecord = context.Record as C4300OutputEntity;
            // PeekNextRecord gives null at the last record, and then no heading break is forced.
            C4300OutputEntity nextRecord = context.PeekNextRecord() as C4300OutputEntity;

            if (nextRecord != null)
            {
                // A change of Key1Code between this record and the next starts a new page, so each
                // Key1 heading begins on its own page.
                if (currentRecord.Key1Code != nextRecord.Key1Code)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 行を出力するかどうか
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="syohinMei2"></param>
        /// <returns>true:出力, false:無し</returns>
        protected bool HasSyohinMei2Row(BEC4300Condition condition, string syohinMei2)
        {
            // 出力しない
            if (!condition.IsSyohinMei2) return false;

            // 正味の値が無かったら印刷しない
            return !string.IsNullOrEmpty(syohinMei2);
        }

        /// <summary>
        /// 行を出力するかどうか
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="dataRow"></param>
        /// <returns>true:出力, false:無し</returns>
        protected bool HasKikakuRow(BEC4300Condition condition, C4300OutputEntity dataRow)
        {
            // 出力対象で正味の値があれば印刷する
            if (condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban)) return true;
            // Any one of the three flags together with a non-empty value is enough. For example,
            // with IsKikaku off, IsColor on and Color set, the result is true. All three flags
            // with empty values give false.
            if (condition.IsColor && !string.IsNullOrEmpty(dataRow.Color)) return true;
            if (condition.IsSize && !string.IsNullOrEmpty(dataRow.Size)) return true;
            return false;

        }
    }
}
