/*
 * Prints the SA600 product-lot report, choosing row layouts per record and formatting the lot
 * number. SetRowType picks each record's RowType from its data kind, the first condition in the
 * header and the tabular setting. For non-tabular print it also queues extra row types in
 * AnyRowTypes. OnAfterRecordOutput then inserts copies of the record for those queued rows, plus
 * blank separator rows, so SetRowType must run for a record before its output completes. The item
 * hooks put the lot number in parentheses for print, followed optionally by its expiry date, and
 * write a plain value or date integer for Excel.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA600
{
    /// <summary>
    /// ロット番号付きで印刷を行うドキュメントクラス
    /// </summary>
    public class ReportOutputDocumentLot : ReportOutputDocument
    {
        /// <summary>
        /// 行種類名定数クラス
        /// </summary>
        protected static class SA600LotRowType
        {
            /// <summary>
            /// These strings must match the row type names defined in the report layout.
            /// </summary>
            public const string RowSyohin = "RowSyohin";
            public const string RowSyohinMei2 = "RowSyohinMei2";
            public const string RowKikaku = "RowKikaku";
            public const string RowDefault = "RowDefault";
            public const string RowSyohinKeiLine = "RowSyohinKeiLine";
            public const string RowSyohinKei = "RowSyohinKei";
            public const string RowSyohin_Kikaku = "RowSyohin_Kikaku";
            public const string RowSyohin_SyohinMei2 = "RowSyohin_SyohinMei2";
            public const string RowSyohin_3Line = "RowSyohin_3Line";
            public const string RowDefault_3Line = "RowDefault_3Line";
            public const string RowSyohinKei_3Line = "RowSyohinKei_3Line";
        }

        public ReportOutputDocumentLot(OutputConditionEx outputCondition)
            : base(outputCondition)
        {
        }

        #region オーバーライドメソッド

        protected override void SetRowType(DocumentContext context)
        {
            var conditions = context.Header as List<BESA600Condition>;
            // Only the first condition in the header list is used for row decisions.
            var condition = conditions[0];
            var record = context.Record as SA600OutputEntity;
            if (condition == null || record == null)
                return;

            if (context.OutputType == OutputType.Excel)
            {
                // In Excel only detail records get a row type. Other kinds keep whatever RowType
                // they already had.
                if (record.DataKubun == BESA600.DataKubunType.Detail)
                {
                    //*******************************************
                    //明細の場合
                    //*******************************************
                    record.RowType = SA600LotRowType.RowDefault;
                }

                //合計のときは何もしない
                return;
            }
            else
            {
                //有り得る行情報をクリアする
                record.AnyRowTypes.Clear();

                bool isSyohinMei2 = condition.IsSyohinMei2;
                // Any one of spec, color or size counts as a spec line.
                bool isKikaku = (condition.IsKikaku
                                || condition.IsColor
                                || condition.IsSize);

                switch (record.DataKubun)
                {
                    // Non-tabular print puts the product on its own row and queues optional extra
                    // rows. Tabular print merges them into one row type chosen by the two flags.
                    case BESA600.DataKubunType.Syohin:
                        //*******************************************
                        //商品の場合
                        //*******************************************
                        if (!OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            //表形式でない場合は商品は商品のみの行で印刷する
                            //それ以外はない行も印刷情報として生成する
                            record.RowType = SA600LotRowType.RowSyohin;

                            //商品名２がなし→空の行をOutputControlLibraryが挿入してくれる
                            //商品名２があり→印刷する行
                            if (HasSyohinMei2Row(condition, record.SyohinMei2))
                                record.AnyRowTypes.Add(SA600LotRowType.RowSyohinMei2);

                            //規格・カラー・サイズがなし→空の行をOutputControlLibraryが挿入してくれる
                            //規格・カラー・サイズがあり→印刷する行
                            if (HasKikakuRow(condition, record))
                                record.AnyRowTypes.Add(SA600LotRowType.RowKikaku);
                        }
                        else
                        {
                            //表形式で印刷ありの場合は、3行で印刷されている
                            if (isSyohinMei2 && isKikaku)
                                record.RowType = SA600LotRowType.RowSyohin_3Line;
                            else if (isSyohinMei2)
                                record.RowType = SA600LotRowType.RowSyohin_SyohinMei2;
                            else if (isKikaku)
                                record.RowType = SA600LotRowType.RowSyohin_Kikaku;
                            else
                                record.RowType = SA600LotRowType.RowSyohin;
                        }

                        break;

                    // The three-line detail row is chosen only for tabular print with both flags
                    // set. The break skips the RowDefault assignment below.
                    case BESA600.DataKubunType.Detail:
                        //*******************************************
                        //明細の場合
                        //*******************************************
                        if (OutputCondition.OtherOutputCondition.IsTabular)
                        {
                            //表形式で印刷ありの場合は、3行で印刷されている
                            if (isSyohinMei2 && isKikaku)
                            {
                                record.RowType = SA600LotRowType.RowDefault_3Line;
                                break;
                            }
                        }
                        // Record kinds other than product and detail match no case and keep their
                        // previous RowType.
                        record.RowType = SA600LotRowType.RowDefault;

                        break;
                }
            }
        }

        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base formatting runs first, so the values set below replace whatever it
            // produced.
            base.OnBeginItemPrint(context);

            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Title)
                {
                    var condition = (context.Header as List<BESA600Condition>)[0];
                    if (context.Item.Name == "LotNoCaption")
                    {
                        // The caption switches between two fixed texts depending on whether the
                        // lot expiry date is printed.
                        context.Item.Value = (!condition.IsLotYukoKigen) ? "ロ\u3000 ッ \u3000ト\u3000No" : "ロットNo／ロット有効期限";
                        return;
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Detail)
                {
                    //ロット番号は印刷時は括弧付きで印刷される
                    if (context.Item.Name == "LotNo")
                    {
                        var condition = (context.Header as List<BESA600Condition>)[0];
                        var record = context.Record as SA600OutputEntity;
                        if (record.DataKubun == BESA600.DataKubunType.Detail)
                        {
                            if (!String.IsNullOrEmpty(record.LotNo))
                            {
                                // A non-empty lot number is padded with PadRightSpace to LotNoKeta
                                // and then wrapped in parentheses.
                                context.Item.Value = String.Format("({0})", record.LotNo.PadRightSpace(condition.SysInfo.LotNoKeta));
                                if (condition.IsLotYukoKigen)
                                {
                                    // If there is no expiry date, nine spaces are appended so
                                    // later columns stay aligned. Otherwise a space and the date
                                    // formatted by KomokuEdit.EditDate are appended.
                                    var lotYukoKigen = (record.LotYukoKigen != IntDate.Empty) ? " " + KomokuEdit.EditDate(condition.SysInfo.Nengo, (short)1, (int)record.LotYukoKigen) : String.Empty.PadLeft(9);
                                    context.Item.Value += lotYukoKigen;
                                }
                            }
                            else
                            {
                                // A detail record without a lot number prints a fixed text instead
                                // of parentheses.
                                context.Item.Value = "管理外";
                            }
                        }
                    }
                }
            }
        }

        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            // Title items are left entirely to the base Excel handling.
            if (!string.IsNullOrEmpty(context.Item.Name) && (context.Item.OutputClass != OutputClass.Title))
            {
                //Excel出力はExcelマクロでセットするため、値で"(12)↵2015/01/01"のようなデータはセットできないため、
                //ロット番号を別で記述している
                if (context.Item.OutputClass == OutputClass.Detail)
                {
                    var record = context.Record as SA600OutputEntity;
                    if (context.Item.Name == "LotNo")
                    {
                        //Excelではロット番号は括弧付きではなく括弧無しでセットする
                        if (record.DataKubun == BESA600.DataKubunType.Detail)
                        {
                            // A non-empty lot number is left as the base set it, so Excel gets no
                            // parentheses. Only an empty one is replaced by the fixed text.
                            if (String.IsNullOrEmpty(record.LotNo))
                            {
                                context.Item.Value = "管理外";
                            }
                        }
                    }
                    else if (context.Item.Name == "LotYukoKigen")
                    {
                        //Excelで出力する場合はマクロ数式として値は年月のIntDate型でそのままセットする
                        if (record.LotYukoKigen != IntDate.Empty)
                        {
                            // The expiry date is written as the raw IntDate integer for the Excel
                            // macro to format.
                            context.Item.Value = (int)record.LotYukoKigen;
                        }
                        else
                        {
                            // With no expiry date, the item is cancelled instead of being given a
                            // value.
                            context.Item.Cancel = true;
                        }
                    }
                }
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            var conditions = context.Header as List<BESA600Condition>;

            if (context.OutputType == OutputType.Excel)
            {
                // Excel output never gets inserted or blank rows.
                return;
            }
            
            // Tabular print inserts nothing, because its extra lines are already part of the
            // chosen row type.
            if (!OutputCondition.OtherOutputCondition.IsTabular)
            {
                var record = context.Record as SA600OutputEntity;

                //有り得る行を印刷データとしてここで挿入する
                record.AnyRowTypes.ForEach(
                    (type) => InsertRow(new SA600OutputEntity(record) { RowType = type })
                );

                //商品グループ区切りも挿入する.
                if (record.DataKubun == BESA600.DataKubunType.Detail)
                {
                    //現在のレコードが明細のときは、次の明細データから
                    //商品計データになるまでの間に空白行を挿入する
                    var nextData = context.PeekNextRecord() as SA600OutputEntity;
                    // When the current detail is the last record, no blank row follows it.
                    if (nextData != null)
                    {
                        // With GyoKankaku 1 a blank row follows every detail. Otherwise it follows
                        // only the last detail before a non-detail record.
                        if (conditions[0].GyoKankaku == 1 || nextData.DataKubun != BESA600.DataKubunType.Detail)
                        {
                            //但し、さらに次の明細データがない場合は挿入しない
                            // または、明細間の設定が空白行挿入の場合は挿入しない
                            InsertRow(new SA600OutputEntity(record) { RowType = "RowBlank" });
                        }
                    }
                }
                else if (record.DataKubun == BESA600.DataKubunType.Syohin)
                {
                    //現在のレコードが商品のときは、商品データの次に空白行を挿入する
                    InsertRow(new SA600OutputEntity(record) { RowType = "RowBlank" });
                }
            }
        }

        #endregion
    }
}
