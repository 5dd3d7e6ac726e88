using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.Common;
#if DEBUG
#endif
namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    /// <summary>
    /// (s4c00)仕入順位表帳票の帳票出力用ドキュメント(行タイプを増やさないで実装する方)
    /// </summary>
    internal class ReportOutputDocumentTable : S4C00OutputDocumentBase
    {
        protected override void OnBeforeRecordOutput( DocumentContext context )
        {
        }
        protected override void OnAfterRecordOutput( DocumentContext context )
        {
        }

        /// <summary>
        /// 行タイプの設定
        /// </summary>
        protected override void SetRowType( DocumentContext context )
        {
            // EXCEL出力の時は、AnyRowTypesは使用できないので、基底クラスを呼出す
            if( context.OutputType == OutputType.Excel )
            {
                base.SetRowType( context );
                return;
            }

            S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;
            BES4C00Condition condition = ( context.Header as List<BES4C00Condition> )[0];

            // 3行構成かどうかの判定
            bool is3LineStructure = ( condition.Key3 == BES4C00.Key3Type.SYOHIN )
                         && ( condition.IsSyohinMei2 && ( condition.IsKikaku || condition.IsColor || condition.IsSize ) );

            switch( dataRow.DataKubun )
            {
                case BES4C00.DataKubunType.FLID:
                    if( is3LineStructure )
                    {
                        dataRow.RowType = "RowKey2_3Line";
                    }
                    else
                    {
                        dataRow.RowType = "RowKey2";
                    }
                    break;
                case BES4C00.DataKubunType.MEISAI:
                    if( is3LineStructure )
                    {
                        dataRow.RowType = "RowDefault_3Line";
                    }
                    else
                    if( condition.Key3 == BES4C00.Key3Type.SYOHIN
                        && ( condition.IsKikaku || condition.IsColor || condition.IsSize ) )
                    {
                        dataRow.RowType = "RowKikakuKataban";
                    }
                    else
                    if( condition.Key3 == BES4C00.Key3Type.SYOHIN && condition.IsSyohinMei2 )
                    {
                        dataRow.RowType = "RowSyohinMei2";
                    }
                    else
                    {
                        dataRow.RowType = "RowDefault";
                    }
                    break;
                case BES4C00.DataKubunType.JUNIGAI:
                    if( is3LineStructure )
                    {
                        dataRow.RowType = "RowJunigai_3Line";
                    }
                    else
                    {
                        dataRow.RowType = "RowJunigai";
                    }
                    break;
                case BES4C00.DataKubunType.FLID_TOTAL:
                    if( is3LineStructure )
                    {
                        dataRow.RowType = "RowKey2Total_3Line";
                    }
                    else
                    {
                        dataRow.RowType = "RowKey2Total";
                    }
                    break;
                case BES4C00.DataKubunType.KEY1_TOTAL:
                    if( is3LineStructure )
                    {
                        dataRow.RowType = "RowKey1Total_3Line";
                    }
                    else
                    {
                        dataRow.RowType = "RowKey1Total";
                    }
                    break;
                case BES4C00.DataKubunType.KIKAN_TOTAL:
                    if( is3LineStructure )
                    {
                        dataRow.RowType = "RowKikanTotal_3Line";
                    }
                    else
                    {
                        dataRow.RowType = "RowKikanTotal";
                    }
                    break;
            }
        }
    }
}
