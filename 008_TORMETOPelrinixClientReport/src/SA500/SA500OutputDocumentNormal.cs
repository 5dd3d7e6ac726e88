/*
 * Controls per-record layout for the non-tabular printed stock ranking report; for Excel output
 * both record hooks return at once. SetMeisaiRowType fills each item row's AnyRowTypes with the
 * extra rows it needs. OnBeforeRecordOutput uses that list to start a new page when the row and
 * its extras will not fit. OnAfterRecordOutput uses it to insert those extra rows and adds blank
 * lines, depending on the next record and GyoKankaku.
 */
using System;
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
    /// <summary>
    /// 在庫順位表の出力物を表します。
    /// </summary>
    internal class SA500OutputDocumentNormal : SA500OutputDocumentBase
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="outputCondition">出力条件</param>
        public SA500OutputDocumentNormal(OutputConditionEx outputCondition) : base(outputCondition) { }

        /// <summary>
        /// 1レコード出力前の処理です。
        /// </summary>
        /// <param name="context">この接続上での出力情報</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }
            //印刷時、現在のページで印字可能な行が無かったら次ページへ改ページできるように
            SA500OutputEntity dataRow = context.Record as SA500OutputEntity;
            // Only item rows carry extra rows, so only these are checked to keep a row and its
            // extras together.
            if (dataRow.DataKubun == BESA500.DataKubunType.DetailOfSokoAndKey1Code || dataRow.DataKubun == BESA500.DataKubunType.ItemCD)
            {
                // The extras and the row's own type are tested as one block. Example:
                // RowSyohinMei2 and RowKikakuKataban plus the item row need three printable rows,
                // or the page breaks first.
                List<string> outputType = new List<string>(dataRow.AnyRowTypes);
                outputType.Add(dataRow.RowType);
                if (!context.IsPrintAbleRow(outputType))
                {
                    context.NextPage = true;
                }
            }
        }

        /// <summary>
        /// 1レコード出力後の処理です。
        /// </summary>
        /// <param name="context">この接続上での出力情報</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            List<BESA500Condition> headerDatas = context.Header as List<BESA500Condition>;
            SA500OutputEntity dataRow = context.Record as SA500OutputEntity;
            //倉庫計・品目計の場合は次が倉庫名・毎名、品目、品名のどれかであれば空行を差し込む
            if (dataRow.DataKubun == BESA500.DataKubunType.KomokuGokei2)
            {
                // A blank line after a key 2 total is inserted only when the next record is a key
                // 2 header or a detail row; the last record gets none.
                SA500OutputEntity nextDataRow = context.PeekNextRecord() as SA500OutputEntity;
                if (nextDataRow != null)
                {
                    if (nextDataRow.DataKubun == BESA500.DataKubunType.WhileRecordForKey2Code2 || nextDataRow.DataKubun == BESA500.DataKubunType.DetailOfSokoAndKey1Code)
                    {
                        SA500OutputEntity dataEmptyRow = new SA500OutputEntity(dataRow);
                        dataEmptyRow.RowType = "RowBlank";
                        InsertRow(dataEmptyRow);
                    }
                }
            }
            //別名のある装飾行を出力
            dataRow.AnyRowTypes.ForEach(type =>
                {
                    // Each extra row is a copy of the current record with only its RowType
                    // changed, inserted in list order.
                    SA500OutputEntity dataRow2 = new SA500OutputEntity(dataRow);
                    dataRow2.RowType = type;
                    InsertRow(dataRow2);
                });

            // With GyoKankaku 1, a blank follows each spec row. A detail row gets a blank unless
            // its own spec row follows, so the spacing lands after the spec row.
            if (headerDatas[0].GyoKankaku == 1)
            {
                if (dataRow.DataKubun == BESA500.DataKubunType.WhileRecordForKey1Code)
                {
                    SA500OutputEntity dataEmptyRow = new SA500OutputEntity(dataRow);
                    dataEmptyRow.RowType = "RowBlank";
                    InsertRow(dataEmptyRow);
                }
                else if (dataRow.DataKubun == BESA500.DataKubunType.DetailOfSokoAndKey1Code)
                {
                    //次に項目の開始行タイトルが来なければ空行を入れる
                    SA500OutputEntity dataNextRow = context.PeekNextRecord() as SA500OutputEntity;
                    if (dataNextRow == null || dataNextRow.DataKubun != BESA500.DataKubunType.WhileRecordForKey1Code)
                    {
                        SA500OutputEntity dataEmptyRow = new SA500OutputEntity(dataRow);
                        dataEmptyRow.RowType = "RowBlank";
                        InsertRow(dataEmptyRow);
                    }
                }
            }
        }

        /// <summary>
        /// 品目行の制御情報を設定
        /// </summary>
        /// <param name="context">この接続上での出力情報</param>
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            List<BESA500Condition> headerDatas = context.Header as List<BESA500Condition>;
            SA500OutputEntity dataRow = context.Record as SA500OutputEntity;

            // The list is cleared first so that it holds only the rows allowed by the current
            // condition and this record's values.
            dataRow.AnyRowTypes.Clear();
            
            // 品名２行
            if (HasSyohinMei2Row(headerDatas[0], dataRow.SyohinMei2))
            {
                dataRow.AnyRowTypes.Add("RowSyohinMei2");
            }
            // 規格行
            if (HasKikakuRow(headerDatas[0], dataRow))
            {
                dataRow.AnyRowTypes.Add("RowKikakuKataban");
            }
        }

        protected bool HasSyohinMei2Row(BESA500Condition condition,string syohinMei2)
        {
            // A second-name row is added only when the option is on and the value is non-empty.
            return condition.IsSyohinMei2 && !String.IsNullOrEmpty(syohinMei2);
        }

        /// <summary>
        /// 規格行情報を返します。
        /// </summary>
        /// <returns>規格行情報</returns>
        protected bool HasKikakuRow(BESA500Condition condition, SA500OutputEntity dataRow)
        {
            // One spec row covers spec, colour and size. It is added when any enabled option has a
            // non-empty value, so an item with only a colour still gets the row.
            return (condition.IsKikaku && !String.IsNullOrEmpty(dataRow.KikakuKataban)) ||
                   (condition.IsColor && !String.IsNullOrEmpty(dataRow.Color)) ||
                   (condition.IsSize && !String.IsNullOrEmpty(dataRow.Size));
        }
    }
}
