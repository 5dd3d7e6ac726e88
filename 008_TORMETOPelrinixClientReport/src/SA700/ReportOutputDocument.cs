/*
 * Formats the SA700OutputEntity records that the controller adds to the output engine. It gives
 * each record a row type and fills caption and detail items separately for print, rich-edit and
 * Excel output. It breaks pages when the warehouse changes or when a product's rows would not fit,
 * and inserts follow-on and blank rows after a record. Every callback reads its condition and
 * SysInfo from the first element of the header's BESA700Condition list. AnyRowTypes, filled in
 * SetRowType, is read both by OnBeforeRecordOutput for the fit check and by OnAfterRecordOutput to
 * insert the extra rows.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SA700
{
    /// <summary>
    /// 出力ドキュメントクラス
    /// </summary>
    public class ReportOutputDocument : PelrinixReportOutputDocumentBase<BESA700Condition>
    {
        #region private member
        /// <summary>
        /// Output settings passed in at construction; the document reads only
        /// OtherOutputCondition.IsTabular from them.
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;
        /// <summary>
        /// The warehouse code of the last rich-edit bookmark. It starts as null, so the first
        /// record with a code sets a bookmark, and it suppresses repeat bookmarks while the
        /// warehouse stays the same.
        /// </summary>
        private string m_BookMarkCode;
        #endregion

        #region Constructors

        /// <summary>
        /// 規定値を指定してインスタンスを初期化します。
        /// </summary>
        /// <param name="outputCondition">出力条件（印刷プレビュー設定等）</param>
        public ReportOutputDocument(OutputConditionEx outputCondition)
        {
            m_OutputCondition = outputCondition;
        }

        #endregion

        #region protected method
        protected override void OnBeginPage(DocumentContext context)
        {
            List<BESA700Condition> hdrRecord = context.Header as List<BESA700Condition>;
            var record = context.Record as SA700OutputEntity;
            // The Excel sheet name is set before the early returns, so it applies in
            // single-warehouse mode as well.
            if (context.OutputType == OutputType.Excel) 
            {
                context.SheetName = "棚卸表";
            }
            if (hdrRecord[0].SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                return;
            }

            if (hdrRecord == null || record == null)
            {
                return;
            }

            // ブック名の設定（リッチエディット）
            if ((context.OutputType == OutputType.RichEdit) && (m_BookMarkCode != record.BookMarkCode))
            {
                string bookmark = KomokuEdit.EditCode(KomokuID.Soko, hdrRecord[0].SysInfo,
                    record.BookMarkCode, record.BookMarkMei1, record.BookMarkMei2);

                context.BookMark1 = bookmark.Trim();
                m_BookMarkCode = record.BookMarkCode;
            }
        }
        protected override void SetRowType(DocumentContext context)
        {
            var condition = (context.Header  as List<BESA700Condition>)[0];
            var dataRow = context.Record as SA700OutputEntity;
            // Tabular formatting never applies to Excel, even when the tabular option is set.
            var isTable = m_OutputCondition.OtherOutputCondition.IsTabular && context.OutputType != OutputType.Excel;
            // True only when the non-Excel output is tabular, product name 2 is shown, the order
            // is not by lot number, and at least one of spec, color or size is shown. Heading and
            // total rows then use their 3-line variants. For example, tabular with IsSyohinMei2
            // and IsColor gives "RowKey2_3Line".
            var syohinMisho2ExtraRow = isTable && condition.IsSyohinMei2 && condition.OrderKomoku != KomokuID.Lot_No_Jun &&
                (condition.IsKikaku || condition.IsColor || condition.IsSize);

            switch (dataRow.DataKubun)
            {
                //部別
                case BESA700.DataKubunType.Key2:
                    dataRow.RowType = syohinMisho2ExtraRow ? "RowKey2_3Line" : "RowKey2";
                    break;
                case BESA700.DataKubunType.Syohin:
                    if (context.OutputType == OutputType.Excel)
                    {
                        dataRow.RowType = "RowDefault";
                        break;
                    }

                    // Tabular product rows keep the row type they already have and get no extra
                    // rows, because the tabular layout has fixed lines.
                    if (isTable)
                    {
                        break;
                    }

                    // The extras list is cleared first, so it holds only the row types decided in
                    // this pass.
                    dataRow.AnyRowTypes.Clear();
                    dataRow.RowType = "RowDefault";
                    // Extra lines are added only when a shown field has a value. For example,
                    // IsKikaku with an empty KikakuKataban but IsColor with a non-empty Color
                    // still adds RowKikakuKataban.
                    if (condition.OrderKomoku != KomokuID.Lot_No_Jun && HasSyohinMei2Row(condition, dataRow.SyohinMei2))
                    {
                        dataRow.AnyRowTypes.Add("RowSyohinMei2");
                    }
                    if (condition.OrderKomoku != KomokuID.Lot_No_Jun && HasKikakuRow(condition, dataRow))
                    {
                        dataRow.AnyRowTypes.Add("RowKikakuKataban");
                    }
                    break;
                //部別計
                case BESA700.DataKubunType.Key2Total:
                    dataRow.RowType = syohinMisho2ExtraRow?"RowKey2Total_3Line": "RowKey2Total";
                    break;

                // 倉庫計（合計用のキャプション）
                case BESA700.DataKubunType.TotalCaption:
                    dataRow.RowType = syohinMisho2ExtraRow ? "RowSokoTotal_3Line" : "RowSokoTotal";
                    break;
            }            
        }

        private bool HasSyohinMei2Row(BESA700Condition condition, string syohinMei2)
        {
            return condition.IsSyohinMei2 && !string.IsNullOrEmpty(syohinMei2);
        }

        private bool HasKikakuRow(BESA700Condition condition, SA700OutputEntity dataRow)
        {
            // && binds tighter than ||, so any one shown and non-empty attribute among spec, color
            // and size is enough.
            return condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban) 
                || condition.IsColor && !string.IsNullOrEmpty(dataRow.Color) 
                || condition.IsSize && !string.IsNullOrEmpty(dataRow.Size);
        }

        /// <summary>
        /// ItemOutputイベントで定義したユーザー定義の編集用処理（共通部分）
        /// ※このメソッドが呼ばれた後で、印刷用ならOnBeginItemPrint,プレビュー用ならOnBeginItemPreview、
        ///   Excel用ならOnBeginItemExcelが呼ばれる。
        ///   共通部分で初期化したい処理があれば定義する。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            // Items without a name are left as the base class set them.
            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            // 出力クラスデータはレイアウトの項目値で判別する
            if (context.Item.OutputClass == OutputClass.String)
            {
                var hdrRecord = context.Header as List<BESA700Condition>;
                var dataRow = context.Record as SA700OutputEntity;

                switch (context.Item.Name)
                {
                    case "SokoTitle":
                        // In single-warehouse mode SokoTitle keeps its layout value.
                        if(hdrRecord[0].SysInfo.ZaikoKanri == RevOnOffType.On)
                        {
                            // 倉庫管理しない場合は倉庫名タイトル出力しない
                            return;
                        }
                    
                        var caption = KomokuEdit.EditBunruiId(KomokuID.Soko, hdrRecord[0].SysInfo, true);
                        // 「倉庫　：　倉庫コード」
                        context.Item.Value = caption + "：" + KomokuEdit.EditCode(KomokuID.Soko, hdrRecord[0].SysInfo, dataRow.SokoCode, dataRow.SokoMei, null);

                        break;
                    case "TaniCaption":
                        // 単位
                        context.Item.Value = hdrRecord[0].SysInfo.TaniMei;
                        break;
                    case "TitleOther":
                        // 取引年月日がはいる
                        context.Item.Value = hdrRecord[0].SysInfo.ZaiYMDTo;
                        break;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Item)
            {
                var dataRow = context.Record as SA700OutputEntity;

                switch (context.Item.Name)
                {
                    case "Suryo":
                        // The number of digits comes from each row, so quantity and unit-price
                        // formatting can differ from row to row.
                        SetDigitFormat(context, dataRow.SuryoKeta);
                        break;

                    case "HyokaTanka":
                        SetDigitFormat(context, dataRow.TankaKeta);
                        break;
                }
            }
        }

        /// <summary>
        /// ItemOutputイベントで定義したユーザー定義の編集用処理（印刷用の編集処理）
        /// <remarks>印刷用の項目の出力クラスと項目名でswitchする</remarks>
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            // Header and record are read before the item class is checked. Every branch below uses
            // hdrRecord[0].
            var hdrRecord = context.Header as List<BESA700Condition>;
            var dataRow = context.Record as SA700OutputEntity;
            var condition = hdrRecord[0];

            if (context.Item.OutputClass == OutputClass.String)
            {
                if (context.Item.Name == "LotCaption")
                {
                    // With expiry shown, the caption is the combined lot/expiry caption. Without
                    // it, the tabular layout gets the compact caption and the line layout gets a
                    // spaced-out one.
                    context.Item.Value = !condition.IsLotYukoKigen ?
                        (m_OutputCondition.OtherOutputCondition.IsTabular ? "ロットNo" : "ロ　ッ　ト　No") :
                        "ロットNo／ロット有効期限";
                }
            }
            else if (context.Item.OutputClass == OutputClass.Item)
            {
                // With IsScd, the name area grows by SyohinKeta + 2 digits for the code part. For
                // example, SyohinKeta 8 gives 10 extra digits for SyohinCodeMei and a 10-space
                // prefix on the name-2 and spec lines, so these lines are shifted by the same
                // width.
                var captionWidth = condition.SysInfo.SyohinKeta + 2;
                var captionOffset = condition.IsScd ? captionWidth : 0;
                var captionSpacer = condition.IsScd ? string.Empty.PadLeft(captionWidth) : string.Empty;
                // 規格表示
                switch (context.Item.Name)
                {
                    // 商品品名
                    case "SyohinCodeMei":
                        context.Item.Value =
                            KomokuEdit.GetDisplayDigitText(dataRow.SyohinCodeMei, condition.SyohinMeiDisplayDigits + captionOffset);
                        break;
                    // 商品品名2
                    case "SyohinMei2":
                        context.Item.Value = captionSpacer +
                            KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, condition.SyohinMei2DisplayDigits);
                        break;
                    //規格・色・サイズ
                    case "KikakuKataban_Color_Size":
                        context.Item.Value = captionSpacer + 
                            KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(dataRow.KikakuKataban, condition.KikakuKatabanDisplayDigits), dataRow.Color, dataRow.Size, condition);
                        break;
                    case "LotNo":
                        // Only product rows fill LotNo. A lot number is wrapped in parentheses
                        // after padding to LotNoKeta, and a row without a lot shows "管理外".
                        if (dataRow.DataKubun == BESA700.DataKubunType.Syohin)
                        {
                            if (!string.IsNullOrEmpty(dataRow.LotNo))
                            {
                                context.Item.Value = string.Format("({0})", StringTool.PadRightSpace(dataRow.LotNo, condition.SysInfo.LotNoKeta));
                                if (condition.IsLotYukoKigen)
                                {
                                    // When a lot has no expiry date, 9 spaces stand in for the
                                    // date so the item keeps a steady width.
                                    var key = (dataRow.LotYukoKigen != IntDate.Empty)
                                        ? " " + KomokuEdit.EditDate(condition.SysInfo.Nengo, 1, (int)dataRow.LotYukoKigen)
                                        : string.Empty.PadLeft(9);
                                    context.Item.Value += key;
                                }
                            }
                            else
                            {
                                context.Item.Value = "管理外";
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// ItemOutputイベントで定義したユーザー定義の編集用処理（Excel用の編集処理）
        /// <remarks>Excel用の項目の出力クラスと項目名でswitchする</remarks>
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            // Excel captions take the spec, color, size and unit names from SysInfo instead of
            // fixed layout text.
            var hdrRecord = context.Header as List<BESA700Condition>;
            var dataRow = context.Record as SA700OutputEntity;

            switch (context.Item.OutputClass)
            {
                // 見出し文字列
                case OutputClass.String:
                    switch (context.Item.Name)
                    {
                        case "KikakuKatabanCaption":
                            context.Item.Value = hdrRecord[0].SysInfo.KikakuMei;
                            break;
                        case "ColorCaption":
                            context.Item.Value = hdrRecord[0].SysInfo.ColorMei;
                            break;
                        case "SizeCaption":
                            context.Item.Value = hdrRecord[0].SysInfo.SizeMei;
                            break;
                        case "TaniCaption":
                            context.Item.Value = hdrRecord[0].SysInfo.TaniMei;
                            break;
                    }
                    break;
                // 明細データ
                case OutputClass.Item:
                    if (context.Item.Name == "DataKubun")
                    {
                        // The row kind is written as its integer value, so each Excel row carries
                        // its DataKubun.
                        context.Item.Value = (int)dataRow.DataKubun;
                    }
                    else if (context.Item.Name == "LotNo")
                    {
                        if (dataRow.DataKubun == BESA700.DataKubunType.Syohin
                            && string.IsNullOrEmpty(dataRow.LotNo))
                        {
                            // Only product rows without a lot number are marked; other LotNo
                            // values keep whatever value the base processing gave them.
                            context.Item.Value = "管理外";
                        }
                    }
                    else if (context.Item.Name == "LotYukoKigen")
                    {
                        if (dataRow.LotYukoKigen != IntDate.Empty)
                        {
                            context.Item.Value = (int)dataRow.LotYukoKigen;
                        }
                        else
                        {
                            // An empty expiry date cancels the item, so no value is written in
                            // place of IntDate.Empty.
                            context.Item.Cancel = true;
                        }
                    }
                    break;
            }
        }

        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // The Excel code column caption is the key's name plus "コード".
            return sysInfo.GetName(key, false) + "コード";
        }

        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            var caption = sysInfo.GetName(key, false);
            // Product name 2 is the only key with two name columns, so it gets a numbered first
            // caption.
            if (key != KomokuID.SyohinMei2)
            {
                caption += "名";
            }
            else
            {
                caption += "名１";
            }
            return caption;
        }

        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            if (key != KomokuID.SyohinMei2)
            {
                // Every key except SyohinMei2 returns null here, as it has no second name column.
                return null;
            }

            return sysInfo.GetName(key, false) + "名２";
        }

        /// <summary>
        /// 改ページ判定
        /// </summary>
        /// <param name="context">印刷コンテキスト</param>
        /// <returns>改ページが必要か</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            //倉庫管理する場合
            var hdrRecord = context.Header as List<BESA700Condition>;
            // Excel output and single-warehouse mode never break pages here.
            if (context.OutputType == OutputType.Excel || hdrRecord[0].SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                return false;
            }
            var dataRow = context.Record as SA700OutputEntity;

            // 次の行が取得できない＝最終行なので改ページなし
            var nextRow = context.PeekNextRecord() as SA700OutputEntity;
            // There is no break on the last record, where PeekNextRecord gives no entity, or when
            // either record is not an SA700OutputEntity. Otherwise a page break happens whenever
            // the next record's SokoCode differs.
            if (dataRow != null && nextRow != null)
            {
                // 「倉庫が異なる」場合改ページする
                if (nextRow.SokoCode != dataRow.SokoCode)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// レコード出力前の編集処理
        /// </summary>
        /// <param name="context">印刷コンテキスト</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            base.OnBeforeRecordOutput(context);
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            var dataRow = context.Record as SA700OutputEntity;

            if (dataRow.DataKubun == BESA700.DataKubunType.Syohin)
            {
                // The fit check covers the main row type plus all its extra row types. For
                // example, RowDefault with RowSyohinMei2 and RowKikakuKataban must fit as three
                // rows, or the product moves to the next page so its lines stay together.
                var printRowTypeList = new List<string>(dataRow.AnyRowTypes);
                printRowTypeList.Add(dataRow.RowType);
                // 次の行を出力する場合は改ページ
                if (!context.IsPrintAbleRow(printRowTypeList))
                {
                    context.NextPage = true;
                }
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            base.OnAfterRecordOutput(context);
            List<BESA700Condition> hdrRecord = context.Header as List<BESA700Condition>;

            // タブレイアウトの場合、行が固定なので、Excel出力以外かつ改ページもなしなので処理を行わない
            if (m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                return;
            }

            var dataRow = context.Record as SA700OutputEntity;

            // 「商品名２」「規格」「色」「サイズ」が出力できる場合、１～３行目は決められた行を追加出力する
            // （１行目は、商品名～（品番別のみ）規格・色・サイズ
            // （２行目は、商品名～商品名２
            // （３行目は、商品名名２～規格・色・サイズ
            // ※規格・色・サイズは項目が排他なので、項目が存在する場合のみ出力する）
            dataRow.AnyRowTypes.ForEach((type) =>
            {
                // Each extra row is a copy of the current record with only the row type changed,
                // inserted in the order the row types were added in SetRowType.
                this.InsertRow(new SA700OutputEntity(dataRow) {RowType = type});
            });

            // 品目部別計後の空白行
            // 区切間隔欄が１行の場合、最後の行の商品部別計の次に空白行を追加する
            if (hdrRecord[0].GyoKankaku == 1)
            {
                // Excel以外は部別計の表示時
                if (context.OutputType <= OutputType.RichEdit && dataRow.RowType != "RowKey2")
                {
                    this.InsertRow(new SA700OutputEntity(dataRow) {RowType = "RowBlank"});
                }
            }
            // 空白欄が存在しない場合は出力時点で合計ラベル直前に空白行を挿入する
            else if (hdrRecord[0].GyoKankaku == 0)
            {
                // Excel以外は部別計の表示時
                if (context.OutputType <= OutputType.RichEdit && dataRow.RowType == "RowKey2Total")
                {
                    this.InsertRow(new SA700OutputEntity(dataRow) {RowType = "RowBlank"});
                }
            }
        }

        #endregion
    }
}
