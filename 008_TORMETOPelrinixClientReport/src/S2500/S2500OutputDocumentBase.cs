/*
 * Fills the per-page, per-record and per-item hooks of the report's output document. At page start
 * it names the Excel sheet, and each record gets a row type from its DataKubun. Title items and
 * number formats are set in the common item step, and repeated group values are blanked in the
 * print step. Raw values and total labels are written in the Excel step, and NeedToNextPage
 * decides page breaks for non-Excel output. Every hook reads the first element of context.Header
 * as a BES2500Condition list, so the header must hold at least one condition.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S2500 {
    /// <summary>
    /// 一括払出明細表のRDLCレポートに対して、出力を行うためのベースクラスです。
    /// </summary>
    class S2500OutputDocumentBase : PelrinixReportOutputDocumentBase<BES2500Condition> {
        /// <summary>
        /// EXCEL行タイプ定義
        /// </summary>
        protected static class S2500RowType
        {
            /// <summary>
            /// ブレーク行
            /// </summary>
            public const string RowKey2 = "RowKey2";
            /// <summary>
            /// 通常行
            /// </summary>
            public const string RowDefault = "RowDefault";
            /// <summary>
            /// 資材計行
            /// </summary>
            public const string RowKey2Total = "RowKey2Total";
            /// <summary>
            /// 資材総合計行
            /// </summary>
            public const string RowKey1Total = "RowKey1Total";
            /// <summary>
            /// 期間合計行
            /// </summary>
            public const string RowKikanTotal = "RowKikanTotal";
        }

        /// <summary>
        /// ドキュメントが出力を開始する時に発生するイベントです。
        /// </summary>
        /// <args name="e"></args>
        protected override void OnBeginPage(DocumentContext context) {
            //共通設定
            base.OnBeginPage(context);

            //出力情報
            List<BES2500Condition> conditions = context.Header as List<BES2500Condition>;
            S2500OutputEntity record = context.Record as S2500OutputEntity;
            //エクセルの場合、
            if (context.OutputType == OutputType.Excel) {
                //製品別詳細でないてあるを取得、区分を取得
                if (conditions[0].Key2 == KomokuID.製品コード
                    || conditions[0].Key2 == KomokuID.製品別明細) {
                    // Only Excel output gets a sheet name. A Key2 of 製品コード or 製品別明細 picks the
                    // 製品別明細 name.
                    context.SheetName = "一括払出明細表(製品別明細)";
                }
                else {
                    // Every other Key2 value, 資材コード included, falls through to the 資材別明細 name.
                    context.SheetName = "一括払出明細表(資材別明細)";
                }
            }
        }

        /// <summary>
        /// 行_表示タイプを設定します。
        /// </summary>
        /// <param name="context"></param>
        protected override void SetRowType(TORMETO.OutputTools.DocumentContext context) {
            //出力情報
            S2500OutputEntity record = context.Record as S2500OutputEntity;

            //行のタイプを設定する
            switch (record.DataKubun) {
                // Each of the five DataKubun values maps to one S2500RowType constant. A record
                // whose DataKubun matches none of these cases keeps the RowType it already had, as
                // do the "RowBlank" copies, since they are built with their RowType already set.
                case BES2500.DataKubunType.詳細行:
                    record.RowType = S2500RowType.RowKey2;
                    break;
                case BES2500.DataKubunType.品番計:
                    record.RowType = S2500RowType.RowDefault;
                    break;
                case BES2500.DataKubunType.資材計:
                    record.RowType = S2500RowType.RowKey2Total;
                    break;
                case BES2500.DataKubunType.資材総合計:
                    record.RowType = S2500RowType.RowKey1Total;
                    break;
                case BES2500.DataKubunType.期間合計:
                    record.RowType = S2500RowType.RowKikanTotal;
                    break;
            }
        }

        /// <summary>
        /// 共通の出力アイテムが開始する前に発生するイベント です。
        /// </summary>
        /// <args name="context"></args>
        protected override void OnBeginItemCommon(DocumentContext context) {
            //共通処理
            base.OnBeginItemCommon(context);
            // Items with an empty or null name get only the base handling.
            if (string.IsNullOrEmpty(context.Item.Name)) {
                return;
            }
            //タイトル項目の場合、
            if (context.Item.OutputClass == OutputClass.Title) {
 
                List<BES2500Condition> conditions = context.Header as List<BES2500Condition>;
                // Key1Title is built from Key1's classification name, then "：", then the code and
                // name text that EditCode builds from the record's Key1Code and Key1Mei1.
                if (context.Item.Name == "Key1Title") {
                    //資材（製品）別でない場合、Key1Titleを非表示にする
                    if (conditions[0].Key1 == KomokuID.None) {
                        // With Key1 equal to None the value is not set here, so the item keeps
                        // whatever the base step gave it.
                        return;
                    }
                    //出力情報
                    S2500OutputEntity record = context.Record as S2500OutputEntity;
                    string key1Name = KomokuEdit.EditBunruiId(conditions[0].Key1, conditions[0].SysInfo, true);
                    context.Item.Value = key1Name +"："
                                         + KomokuEdit.EditCode(conditions[0].Key1, conditions[0].SysInfo, record.Key1Code, record.Key1Mei1);
                }
                else if (context.Item.Name == "TitleOther") {
                    //期間
                    context.Item.Value = KomokuEdit.EditDateFromTo(conditions[0].SysInfo.Nengo, conditions[0].CalcDateFrom,
                                                                   conditions[0].CalcDateTo);
                }
                else if (context.Item.Name == "IrisuCaption") {
                    //入数
                    context.Item.Value = conditions[0].SysInfo.IrisuMei;
                }
                else if (context.Item.Name == "TaniCaption") {
                    //単位
                    context.Item.Value = conditions[0].SysInfo.TaniMei;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Gyou) {
                //行項目の場合、 
                List<BES2500Condition> conditions = context.Header as List<BES2500Condition>;
                S2500OutputEntity record = context.Record as S2500OutputEntity;
                // The digit format comes from the current record's own digit counts, so a column's
                // format can differ from row to row. Items not listed keep the base format.
                switch (context.Item.Name) {
                    case "Nyukasu":
                        this.SetDigitFormat(context, record.SuryoKetaSeihin);
                        break;
                    case "Haraidashisu":
                        this.SetDigitFormat(context, record.SuryoKetaShizai);
                        break;
                    case "GenTanka":
                        this.SetDigitFormat(context, record.TankaKeta);
                        break;
                    case "Irisu":
                        this.SetDigitFormat(context, record.IrisuKeta);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 出力アイテムが印刷先に移動する前に発生するイベントです。
        /// </summary>
        /// <args name="context"></args>
        protected override void OnBeginItemPrint(DocumentContext context) {
            //共通処理
            base.OnBeginItemPrint(context);
            // Items with an empty or null name get only the base print handling.
            if (string.IsNullOrEmpty(context.Item.Name)) {   
                return;    
            }

            if (context.Item.OutputClass == OutputClass.Title) {
                //タイトル項目の場合、
                List<BES2500Condition> conditions = context.Header as List<BES2500Condition>;                
                // Key3Title1 depends on two flags. With neither IsSeihinCode nor IsSeihinMei set,
                // it returns and leaves the value unchanged. With only IsSeihinCode set it becomes
                // "製品", and with IsSeihinMei set it becomes "製品名".
                switch (context.Item.Name) {
                    case "Key3Title1":
                        //製品行の場合
                        if (!conditions[0].IsSeihinCode && !conditions[0].IsSeihinMei) {
                            return;
                        }
                        else if (conditions[0].IsSeihinCode && !conditions[0].IsSeihinMei) {
                            context.Item.Value = "製品";
                        }
                        else {
                            context.Item.Value = "製品名";
                        }
                        break;
                    // Key3Title2 is set to "コード" only in the code-only case; otherwise it keeps
                    // its current value.
                    case "Key3Title2":
                        if (conditions[0].IsSeihinCode && !conditions[0].IsSeihinMei) {
                            context.Item.Value = "コード";
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Gyou) {
                //行項目の場合、
                List<BES2500Condition> conditions = context.Header as List<BES2500Condition>;
                S2500OutputEntity record = context.Record as S2500OutputEntity;
                // Repeated values are blanked only in the 製品-based layouts, where Key2 is 製品コード or
                // 製品別明細.
                bool isGroupBy = (conditions[0].Key2 == KomokuID.製品コード || conditions[0].Key2 == KomokuID.製品別明細);
                switch (context.Item.Name) {
                    case "Nyukabi":
                        // The first record on a page always prints its values, so a group that
                        // continues onto a new page shows them again.
                        if (isGroupBy && !context.PageFirstRecord) {
                            // Despite its name, this variable holds the record just before the
                            // current one, not the first record of the page.
                            S2500OutputEntity pageFirstRecord = context.PeekPreviousRecord() as S2500OutputEntity;
                            // The cell is emptied when the previous record is a 品番計 with the same
                            // Nyukabi. For example, a previous 品番計 with Nyukabi 20 and a current
                            // record with Nyukabi 20 gives an empty cell, but a previous 詳細行 never
                            // causes blanking.
                            if (pageFirstRecord != null && pageFirstRecord.DataKubun == BES2500.DataKubunType.品番計 //グループの先頭行は出力する。
                                    && pageFirstRecord.Nyukabi == record.Nyukabi) {
                                context.Item.Value = null;
                            }
                        }
                        break;
                    case "DenpyoNoSeihin":
                        if (isGroupBy && !context.PageFirstRecord) {
                            S2500OutputEntity pageFirstRecord = context.PeekPreviousRecord() as S2500OutputEntity;
                            // DenpyoNoSeihin is blanked only when both HeaderIDSeihin and
                            // DenpyoNoSeihin match the previous 品番計.
                            if (pageFirstRecord != null && pageFirstRecord.DataKubun == BES2500.DataKubunType.品番計 //グループの先頭行は出力する。
                                    && pageFirstRecord.HeaderIDSeihin == record.HeaderIDSeihin
                                    && pageFirstRecord.DenpyoNoSeihin == record.DenpyoNoSeihin) {
                                context.Item.Value = null;
                            }
                        }
                        break;                        
                    case "Nyukasu":
                        if (isGroupBy && !context.PageFirstRecord) {
                            S2500OutputEntity pageFirstRecord = context.PeekPreviousRecord() as S2500OutputEntity;
                            // Nyukasu needs HeaderIDSeihin, Nyukabi and Nyukasu all to match. The
                            // same quantity on a different Nyukabi still prints.
                            if (pageFirstRecord != null && pageFirstRecord.HeaderIDSeihin == record.HeaderIDSeihin  //グループの先頭行は出力する。
                                    && pageFirstRecord.DataKubun == BES2500.DataKubunType.品番計
                                    && pageFirstRecord.Nyukabi == record.Nyukabi
                                    && pageFirstRecord.Nyukasu == record.Nyukasu) {
                                context.Item.Value = null;
                            }
                        }
                        break;
                    case "SeihinLotNo":
                        if (isGroupBy && !context.PageFirstRecord) {
                            S2500OutputEntity pageFirstRecord = context.PeekPreviousRecord() as S2500OutputEntity;
                            // SeihinLotNo, SeihinLotLimit and SokoCodeSeihin follow the same rule:
                            // HeaderIDSeihin must match, the previous record must be a 品番計, and
                            // the item's own field must be equal.
                            if (pageFirstRecord != null && pageFirstRecord.HeaderIDSeihin == record.HeaderIDSeihin  //グループの先頭行は出力する。
                                    && pageFirstRecord.DataKubun == BES2500.DataKubunType.品番計
                                    && pageFirstRecord.SeihinLotNo == record.SeihinLotNo) {
                                context.Item.Value = null;
                            }
                        }
                        break;
                    case "SeihinLotLimit":
                        if (isGroupBy && !context.PageFirstRecord) {
                            S2500OutputEntity pageFirstRecord = context.PeekPreviousRecord() as S2500OutputEntity;
                            if (pageFirstRecord != null && pageFirstRecord.HeaderIDSeihin == record.HeaderIDSeihin  //グループの先頭行は出力する。
                                    && pageFirstRecord.DataKubun == BES2500.DataKubunType.品番計
                                    && pageFirstRecord.SeihinLotLimit == record.SeihinLotLimit) {
                                context.Item.Value = null;
                            }
                        }
                        break;
                    case "SokoCodeSeihin":
                        if (isGroupBy && !context.PageFirstRecord) {
                            S2500OutputEntity pageFirstRecord = context.PeekPreviousRecord() as S2500OutputEntity;
                            if (pageFirstRecord != null && pageFirstRecord.HeaderIDSeihin == record.HeaderIDSeihin  //グループの先頭行は出力する。
                                    && pageFirstRecord.DataKubun == BES2500.DataKubunType.品番計
                                    && pageFirstRecord.SokoCodeSeihin == record.SokoCodeSeihin) {
                                context.Item.Value = null;
                            }
                        }
                        break;
                    default : break;
                }
            }
        }

        /// <summary>
        /// 共通の出力アイテムが開始する前に発生するイベント です。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemExcel(DocumentContext context) {
            //共通処理
            base.OnBeginItemExcel(context);
            // Unnamed items get only the base Excel handling.
            if (string.IsNullOrEmpty(context.Item.Name)) {
                return;
            }
            //タイトル項目の場合、
            if (context.Item.OutputClass == OutputClass.Title) {
                // Excel title items are left exactly as the base step produced them.
                return;
            }
            else if (context.Item.OutputClass == OutputClass.Gyou) {
                //行項目の場合、区分ごとに、 レイアウト項目に出力する
                List<BES2500Condition> conditions = context.Header as List<BES2500Condition>;
                S2500OutputEntity record = context.Record as S2500OutputEntity;
                switch (context.Item.Name) {
                    case "DataKubun":
                        // The enum is written as its integer value, so the cell holds a number
                        // rather than the member name.
                        context.Item.Value = (int)record.DataKubun;
                        break;
                    case "Nyukabi":
                        // Nyukabi, Haraidashibi and both lot limits are cast to int before they
                        // are written to the cell.
                        context.Item.Value = (int)record.Nyukabi;
                        break;
                    case "Haraidashibi":
                        context.Item.Value = (int)record.Haraidashibi;
                        break;
                    case "Key2Code":
                        // Key2Code takes SeihinCode for 製品別明細 and ShizaiCode for 資材別明細. Any other
                        // Key2 leaves the value the base step set.
                        if(conditions[0].Key2 == TORMETO.Pelrinix.BusinessEntity.KomokuID.製品別明細){
                            context.Item.Value = record.SeihinCode;
                        }else if(conditions[0].Key2 == TORMETO.Pelrinix.BusinessEntity.KomokuID.資材別明細){
                            context.Item.Value = record.ShizaiCode;
                        }
                        break;
                    case "SeihinLotLimit":
                        context.Item.Value = (int)record.SeihinLotLimit;
                    break;
                    case "ShizaiLotLimit":
                        context.Item.Value = (int)record.ShizaiLotLimit;
                        break;
                    case "ShizaiMei":
                        //表示区分は「製品別にる場合」。
                        if (conditions[0].Key2 == KomokuID.製品コード) {
                            if (record.DataKubun == BES2500.DataKubunType.資材計) { //【資材計】再編集する
                                string Key2Name = KomokuEdit.EditBunruiId(conditions[0].Key2, conditions[0].SysInfo, true);
                                context.Item.Value = "【" + Key2Name + "計】";
                            }
                            else if (record.DataKubun == BES2500.DataKubunType.資材総合計) {
                                string Key1Name = KomokuEdit.EditBunruiId(conditions[0].Key1, conditions[0].SysInfo, true);
                                context.Item.Value = "【" + Key1Name + "計】";
                            }
                            else if (record.DataKubun == BES2500.DataKubunType.期間合計) {
                                context.Item.Value = "【期 間  合 計】";
                            }
                        }
                        break;
                    case "SeihinMeiSyohin":
                        //表示区分は「資材別にる場合」。
                        if (conditions[0].Key2 == KomokuID.資材コード) {
                            if (record.DataKubun == BES2500.DataKubunType.資材計) { //【資材計】再編集する
                                string Key2Name = KomokuEdit.EditBunruiId(conditions[0].Key2, conditions[0].SysInfo, true);
                                context.Item.Value = "【" + Key2Name + "計】";
                            }
                            else if (record.DataKubun == BES2500.DataKubunType.資材総合計) {
                                string Key1Name = KomokuEdit.EditBunruiId(conditions[0].Key1, conditions[0].SysInfo, true);
                                context.Item.Value = "【" + Key1Name + "計】";
                            }
                            else if (record.DataKubun == BES2500.DataKubunType.期間合計) {
                                context.Item.Value = "【期 間  合 計】";
                            }
                            else if (!conditions[0].IsSeihinMei) {
                                context.Item.Value = null;
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// ページを分ける必要性を判断します。
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override bool NeedToNextPage(DocumentContext context) {
            // Page breaks are never requested for Excel output.
            if (context.OutputType == OutputType.Excel) {
                return false; //Excelは改行しない
            }
            List<BES2500Condition> conditions = context.Header as List<BES2500Condition>;
            S2500OutputEntity record = context.Record as S2500OutputEntity;
            S2500OutputEntity nextRecord = context.PeekNextRecord() as S2500OutputEntity;
            // On the last record PeekNextRecord gives null, so the method falls through to false.
            if (record != null && nextRecord != null) {
                //Key1の場合ページ区切りあり
                if (record.DataKubun == BES2500.DataKubunType.資材総合計
                        && nextRecord.DataKubun != BES2500.DataKubunType.期間合計) {
                    return true;
                }
                //資材(製品)別で(単価を表示しない)かつKeyコードが違う場合ページ区切りあり
                else if (conditions[0].Key2 == KomokuID.製品コード
                        && !conditions[0].IsTankaKingakuSeihin
                        && record.Key1Code != nextRecord.Key1Code) {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// EXCEL_品番(資材)コードタイトルを取得する
        /// </summary>
        /// <returns></returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key,BESysInfo sysInfo) {
            // The code column caption is the non-abbreviated name from GetName with "コード"
            // appended.
            return sysInfo.GetName(key, false) + "コード";
        }

        /// <summary>
        /// EXCEL_品番(資材)名タイトルを取得する
        /// </summary>
        /// <returns></returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key,BESysInfo sysInfo) {
            // The name column caption uses the same GetName call with "名" appended.
            return sysInfo.GetName(key, false) + "名";
        }

    }
}
