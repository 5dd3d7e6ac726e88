using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
#if DEBUG
#endif
namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    /// <summary>
    /// (s4c00)仕入順位表帳票の帳票出力用ドキュメント(明細行・バナー・総計の分かれる方)
    /// </summary>
    internal class ReportOutputDocument : S4C00OutputDocumentBase
    {
        protected override void OnBeforeRecordOutput( DocumentContext context )
        {
            // EXCEL出力の時は何もしない。
            if( context.OutputType == OutputType.Excel )
            {
                return;
            }

            S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;

            // 明細行なら、改ページの判定をする。
            if( dataRow.DataKubun == BES4C00.DataKubunType.MEISAI )
            {
                List<string> rowTypes = new List<string>( dataRow.AnyRowTypes );
                rowTypes.Add( dataRow.RowType );

                if( !context.IsPrintAbleRow( rowTypes ) )
                {
                    // 明細行を印字できない場合は改ページする。
                    context.NextPage = true;
                }
            }
        }

        protected override void OnAfterRecordOutput( DocumentContext context )
        {
            // EXCEL出力なら何もしない
            if( context.OutputType == OutputType.Excel )
            {
                return;
            }

            S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;
            BES4C00Condition condition = ( context.Header as List<BES4C00Condition> )[0];

            // データ区分：仕入先科目計 で、かつ次の行がデータ区分：仕入先科目・明細・順位外 なら、後ろに空行を挿入する。
            if( dataRow.DataKubun == BES4C00.DataKubunType.FLID_TOTAL )
            {
                S4C00OutputEntity nextRow = context.PeekNextRecord() as S4C00OutputEntity;
                if( nextRow != null &&
                    ( nextRow.DataKubun == BES4C00.DataKubunType.FLID ||
                      nextRow.DataKubun == BES4C00.DataKubunType.MEISAI ||
                      nextRow.DataKubun == BES4C00.DataKubunType.JUNIGAI
                    ) )
                {
                    // 空行
                    base.InsertRow( new S4C00OutputEntity( dataRow ) { RowType = "RowBlank" } );
                }
            }
            // データ区分：明細 なら、後ろに挿入する行を挿入する。
            else if( dataRow.DataKubun == BES4C00.DataKubunType.MEISAI )
            {
                if( condition.Key3 == BES4C00.Key3Type.SYOHIN && dataRow.RowType == "RowDefault_Syohin" 
                    && dataRow.AnyRowTypes.Count == 0 )
                {
                    base.InsertRow( new S4C00OutputEntity( dataRow ) { RowType = "RowBlank" } );
                }
                dataRow.AnyRowTypes.ForEach( type => base.InsertRow( new S4C00OutputEntity( dataRow ) { RowType = type } ) );
            }
        }

        /// <summary>
        /// 明細行に設定する行タイプを設定する
        /// </summary>
        protected override void SetMeisaiRowType( DocumentContext context )
        {
            List<BES4C00Condition> conditions = context.Header as List<BES4C00Condition>;
            S4C00OutputEntity dataRow = context.Record as S4C00OutputEntity;

            BES4C00Condition condition = conditions[0];
            // EXCEL出力の場合は「品名　企画　型番　色　大きさ」用を選ばない
            if( context.OutputType == OutputType.Excel ||
                condition.Key3 != BES4C00.Key3Type.SYOHIN )
            {
                dataRow.RowType = "RowDefault";
                return;
            }

            // 品名　企画　型番　色　大きさ用
            dataRow.AnyRowTypes.Clear();
            dataRow.RowType = "RowDefault_Syohin";   // 明細行（基本行）

            // 品名名２があるかどうかの判定
            if( HasSyohinMei2Row( condition, dataRow.SyohinMei2 ) )
            {
                // （品名名２行）
                dataRow.AnyRowTypes.Add( "RowSyohinMei2" );
            }

            // 企画型番,色,大きさいずれかに情報があるかどうかの判定
            if( HasKikakuRow( condition, dataRow ) )
            {
                // 企画型番色大きさ行
                dataRow.AnyRowTypes.Add( "RowKikakuKataban" );
            }
        }
    }
}
