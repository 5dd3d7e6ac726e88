/*
 * Decides, for each record of the SAB00 report, which extra rows it gets and where pages break.
 * For detail records, SetMeisaiRowType queues extra row types on the record's AnyRowTypes list:
 * the second product name and the spec/colour/size line. OnBeforeRecordOutput checks that the main
 * row and those queued rows fit on the page, and forces a page break if they don't.
 * OnAfterRecordOutput then inserts one copy of the record for each queued type, followed by blank
 * spacer rows. Proof printing skips both record hooks, and OnBeginItemPrint fills the Key3Title
 * caption from the stock-control and ordering settings.
 */
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    internal class ReportOutputDocument : SAB00OutputDocumentBase
    {
        /// <summary>
        /// 明細行毎に出力したい行タイプをセットする。
        /// </summary>
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            // Only the first condition in the header list is read, so the list needs at least one
            // entry.
            var condition = (context.Header as List<BESAB00Condition>)[0];
            var dataRow = (SAB00OutputEntity)context.Record;

            // 商品集計
            if (!(condition.SysInfo.ZaikoKanri == RevOnOffType.On || condition.Order == CalcOrderType.Soko))
            {
                // Without stock control and with a non-warehouse order, no extra rows are queued
                // for the record.
                return;
            }

            // 品名２出力設定ON?
            if (condition.Key3 != KomokuID.Lot && condition.IsSyohinMei2
                && !PelrinixStringTool.IsNullOrEmpty(dataRow.SyohinMei2Item))
            {
                // 品名②があれば出力
                dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
            }

            // 規格・色・サイズ出力設定ON?
            if (condition.Key3 != KomokuID.Lot && (condition.IsKikaku || condition.IsColor || condition.IsSize)
                && !PelrinixStringTool.IsNullOrEmpty(dataRow.KikakuColorSizeItem))
            {
                //規格、色、サイズがあれば出力
                dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
            }
        }

        /// <summary>
        /// 一行書き込み前の処理
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.ProofPrint)
            {
                return;
            }
            var dataRow = (SAB00OutputEntity)context.Record;

            if (dataRow.DataKubun == BESAB00.DataKubunType.DrtInf)
            {
                // A copy is taken so that adding the record's own row type leaves untouched the
                // queued list that OnAfterRecordOutput later expands.
                var anyRowType = new List<string>(dataRow.AnyRowTypes);
                // The fit check covers the main row plus every queued row. For example, one main
                // row with two queued rows is tested as a three-row block.
                anyRowType.Add(dataRow.RowType);

                // 印刷可能領域ならば終了する。
                if (context.IsPrintAbleRow(anyRowType))
                {
                    return;
                }
                //印刷不可能領域ならば改ページフラグをON
                context.NextPage = true;
            }
            else if (dataRow.DataKubun == BESAB00.DataKubunType.Key2Kei)
            {
                // After each key-2 total (InsertRow adds the row after this one), a rule line is
                // inserted from a copy of the row. The key-1 total gets none: the page breaks after
                // it, and a line there would open the next page under the previous key-1 heading.
                var addRecord = new SAB00OutputEntity(dataRow) { RowType = "RowKeiLine" };
                InsertRow(addRecord);
            }
        }

        /// <summary>
        /// Itemオブジェクトが印字される前に行われる処理。
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Base handling runs first; after that, only the fixed item named Key3Title is
            // rewritten, and other or unnamed items keep what the base set.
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
                // Six spaces precede the caption, so the lot case yields six spaces followed by
                // ロットNo.
                var tate = string.Empty.PadLeft(6);

                var hd = (context.Header as List<BESAB00Condition>)[0];
                var datarow = (SAB00OutputEntity)context.Record;

                // 在庫管理ある場合、倉庫単集計はlot単集計・商品単集計は商品・規格別集計→在庫管理あり扱い
                if (hd.SysInfo.ZaikoKanri == RevOnOffType.On || hd.Order == CalcOrderType.Soko)
                {
                    // The caption uses the same stock-control/warehouse-order test as
                    // SetMeisaiRowType. Lot as Key3 gives ロットNo; otherwise 商  品 is used.
                    title = hd.Key3 == KomokuID.Lot
                        ? tate + "ロットNo"
                        : tate + "商  品";
                }
                else
                {
                    title = tate + "倉  庫";
                }

                context.Item.Value = title;
            }
        }

        /// <summary>
        /// 一行書き込み後の処理
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.ProofPrint)
            {
                return;
            }

            var conddition = (context.Header as List<BESAB00Condition>)[0];
            var dataRow = (SAB00OutputEntity)context.Record;
            // When there is no next record the value is null, and no blank row is added for that
            // case.
            var nextDataRow = (SAB00OutputEntity)context.PeekNextRecord();
            if (dataRow.DataKubun == BESAB00.DataKubunType.DrtInf)
            {
                dataRow.AnyRowTypes.ForEach((type) =>
                {
                    // Each queued row type becomes its own inserted copy of the record. The copies
                    // are built with the one-argument constructor, so their own AnyRowTypes lists
                    // start empty.
                    var addRecord = new SAB00OutputEntity(dataRow) { RowType = type };
                    InsertRow(addRecord);
                });
                //明細行目毎の区切り線を入れない場合、空白行を開ける
                if (conddition.RowMargin == 1
                   && nextDataRow != null && nextDataRow.DataKubun == BESAB00.DataKubunType.DrtInf)
                {
                    // RowMargin 1 adds a blank row only between consecutive detail records, so the
                    // last detail before a total gets none.
                    InsertRow(new SAB00OutputEntity(dataRow) { RowType = "RowBlank" });
                }
            }
            else if (dataRow.DataKubun == BESAB00.DataKubunType.Key2
                || dataRow.DataKubun == BESAB00.DataKubunType.Key2Kei)
            {
                if (nextDataRow != null
                    && (nextDataRow.DataKubun == BESAB00.DataKubunType.DrtInf
                        || nextDataRow.DataKubun == BESAB00.DataKubunType.Key2))
                {
                    // A blank row follows a key-2 heading or key-2 total only when a detail record
                    // or another key-2 heading comes next.
                    InsertRow(new SAB00OutputEntity(dataRow) { RowType = "RowBlank" });
                }
            }
        }
    }
}
