/*
 * Sets row types for the tabular stock ranking report and adds no per-record page or blank-line
 * handling. For Excel, SetRowType defers to the base class. Otherwise it picks a layout row name
 * from the DataKubun and the item options, with the _3Line variants when the second name is
 * combined with spec, colour or size.
 */
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
    /// <summary>
    /// 在庫順位表の出力物を表します。
    /// </summary>
    internal class SA500OutputDocumentTable : SA500OutputDocumentBase
    {

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="outputCondition">出力条件</param>
        public SA500OutputDocumentTable(OutputConditionEx outputCondition) : base(outputCondition) { }

        /// <summary>
        /// 1レコード出力前の処理です。
        /// </summary>
        /// <param name="context">この接続上での出力情報</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// 1レコード出力後の処理です。
        /// </summary>
        /// <param name="context">この接続上での出力情報</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// 1レコード出力中に必要な制御を行います。
        /// </summary>
        /// <param name="context">この接続上での出力情報</param>
        protected override void SetRowType(DocumentContext context)
        {
            // Excel uses the base class row types, because the tabular print layout has different
            // row names.
            if (context.OutputType == OutputType.Excel)
            {
                //表形式はBaseとOverrideで実装が異なるため、Excelの場合はBase側の出力を仕様する
                base.SetRowType(context);
            }
            else
            {
                SA500OutputEntity dataRow = context.Record as SA500OutputEntity;
                // threeLines is true only when the second name is combined with at least one of
                // spec, colour or size.
                BESA500Condition condition = (context.Header as List<BESA500Condition>)[0];

                // 規格・色・サイズのいずれかが指定されているかどうか
                bool threeLines = condition.IsSyohinMei2 && (condition.IsKikaku || condition.IsColor || condition.IsSize);

                // レコード行情報を行種類"RowDefault" 品目行とする。
                switch (dataRow.DataKubun)
                {
                    case BESA500.DataKubunType.WhileRecordForKey2Code2:
                        dataRow.RowType = threeLines ? "RowKey2_3Line" : "RowKey2";
                        break;
                    case BESA500.DataKubunType.DetailOfSokoAndKey1Code:
                    case BESA500.DataKubunType.ItemCD:
                        // Example: IsSyohinMei2 and IsColor give RowDefault_3Line. IsColor alone
                        // gives RowDefault_Kikaku, and IsSyohinMei2 alone gives
                        // RowDefault_SyohinMei2.
                        if (threeLines)
                        {
                            // 規格 品名行 色 長さのうち１つ以上選択されている場合
                            dataRow.RowType = "RowDefault_3Line";
                        }
                        else
                        {
                            if (condition.IsKikaku || condition.IsColor || condition.IsSize)
                            {
                                // 品名行 規格行 色行 長さ行のうち１つ以上選択されている場合
                                dataRow.RowType = "RowDefault_Kikaku";
                            }
                            else if (condition.IsSyohinMei2)
                            {
                                // 品名行 品名行2 規格行 色行 長さ行のいずれも選択されていない場合
                                dataRow.RowType = "RowDefault_SyohinMei2";
                            }
                            else
                            {
                                dataRow.RowType = "RowDefault";
                            }
                        }

                        break;
                    case BESA500.DataKubunType.KomokuGokei2:
                        // Every total row and the key 2 header follow the same threeLines switch,
                        // so their height matches the item rows.
                        dataRow.RowType = threeLines ? "RowKey2Total_3Line" : "RowKey2Total";
                        break;
                    case BESA500.DataKubunType.KomokuGokei1:
                        dataRow.RowType = threeLines ? "RowKey1Total_3Line" : "RowKey1Total";
                        break;
                    case BESA500.DataKubunType.KosetuRisritsuShokei:
                        dataRow.RowType = threeLines ? "RowSokoTotal_3Line" : "RowSokoTotal";
                        break;
                    // Any other kind keeps whatever RowType it already had.
                    default :
                        break;
                }
            }
        }

    }
}
