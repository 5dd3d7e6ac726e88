/*
 * Chooses row layouts for the table-style SAB00 report, where each record prints with a single row
 * type that already includes any extra lines. SetRowType works out from the condition, the
 * stock-control setting and the output type whether the second-name line and the spec/colour/size
 * line may appear. It then picks the matching row type for each DataKubun and empties the record's
 * queue of extra rows. OnBeginItemPrint sets the Key3Title caption using the same stock-control
 * and warehouse-order test.
 */
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    internal class ReportOutputDocumentTable : SAB00OutputDocumentBase
    {
        /// <summary>
        /// 行タイプを確定する。
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            var dataRow = (SAB00OutputEntity)context.Record;
            var condition = (context.Header as List<BESAB00Condition>)[0];
            // 品名規格行活性可能
            bool hinamiKikakuLine = condition.IsSyohinMei2
                                    && (condition.IsKikaku || condition.IsColor || condition.IsSize);
            // 品名・規格行を出力可能な集計
            bool isSyohinRow = condition.SysInfo.ZaikoKanri == RevOnOffType.On
                               || condition.Order == CalcOrderType.Soko;

            // 在庫管理ありの場合か集計順設定が2(倉庫集計)の場合以外は、lot単および規格別集計も行わない。
            if (condition.SysInfo.ZaikoKanri == RevOnOffType.On
                || condition.Order == CalcOrderType.Soko)
            {
                // 明細行がロット集計ならば品名規格行非活性
                if (condition.Key3 == KomokuID.Lot)
                {
                    // With lot as the third key, neither extra line applies, so every record falls
                    // back to its plain type; for example, DrtInf gets RowDefault.
                    hinamiKikakuLine = false;
                    isSyohinRow = false;
                }
            }

            // 品名規格行活性可能かつ校正印刷以外の場合のみ３行目出力対象
            bool isLine3 = hinamiKikakuLine && isSyohinRow && context.OutputType != OutputType.ProofPrint;

            // The extra lines are built into the chosen row type here, so the record starts with
            // no queued extra rows.
            dataRow.AnyRowTypes.Clear();

            // 明細データの種類で分岐
            switch (dataRow.DataKubun)
            {
                // Totals and key-2 headings switch to a _3Line variant only when both extra lines
                // apply; a single extra line leaves them on the plain type.
                case BESAB00.DataKubunType.Key1Kei:
                    dataRow.RowType = isLine3 ? "RowKey1Kei_3Line" : "RowKey1Kei";
                    break;
                case BESAB00.DataKubunType.Key2:
                    dataRow.RowType = isLine3 ? "RowKey2_3Line" : "RowKey2";
                    break;
                case BESAB00.DataKubunType.Key2Kei:
                    dataRow.RowType = isLine3 ? "RowKey2Kei_3Line" : "RowKey2Kei";
                    break;
                case BESAB00.DataKubunType.DrtInf:
                    // 校正印刷時は品名行のみ出力する
                    if (context.OutputType == OutputType.ProofPrint)
                    {
                        // Proof printing always uses the plain detail row, whatever the condition
                        // says.
                        dataRow.RowType = "RowDefault";
                    }
                    else if (isLine3)
                    {
                        dataRow.RowType = "RowDefault_3Line";
                    }
                    else if (condition.IsSyohinMei2 && isSyohinRow)
                    {
                        // Example: IsSyohinMei2 on, no spec, colour or size flag, stock control on
                        // and Key3 not lot gives RowDefault_SyohinMei2.
                        dataRow.RowType = "RowDefault_SyohinMei2";
                    }
                    else if ((condition.IsKikaku || condition.IsColor || condition.IsSize) && isSyohinRow)
                    {
                        dataRow.RowType = "RowDefault_Kikaku";
                    }
                    else
                    {
                        // This branch is also reached whenever stock control is off and the order
                        // is not by warehouse, because isSyohinRow is then false.
                        dataRow.RowType = "RowDefault";
                    }
                    break;
            }
        }

        /// <summary>
        /// Itemオブジェクトが印字される前に行われる処理。
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name)
                || context.Item.OutputClass != OutputClass.FixedItem)
            {
                return;
            }

            // 明細部の品目２の名称
            if (context.Item.Name == "Key3Title")
            {
                var title = string.Empty;

                var hd = (context.Header as List<BESAB00Condition>)[0];
                var datarow = (SAB00OutputEntity)context.Record;

                // 在庫管理ある場合、倉庫単集計はlot単集計・商品単集計は商品・規格別集計→在庫管理あり扱い
                if (hd.SysInfo.ZaikoKanri == RevOnOffType.On || hd.Order == CalcOrderType.Soko)
                {
                    // The table captions have no leading indent; instead, spaces inside the text
                    // pad them, for example 商 followed by six spaces and then 品.
                    title = hd.Key3 == KomokuID.Lot
                        ? "ロットNo  "
                        : "商      品";
                }
                else
                {
                    title = "倉      庫";
                }

                context.Item.Value = title;
            }
        }
    }
}
