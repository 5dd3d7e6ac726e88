/*
 * Replaces the multi-row scheme with a single row per record. Instead of queuing extra row types,
 * it picks one RowType whose layout already holds the SyohinMei2 and KikakuKataban lines. The two
 * empty overrides turn off page fitting and row insertion. In Excel, every record uses RowDefault.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;


namespace TORMETO.Pelrinix.Client.Report.C4300
{
    /// <summary>
    /// ＹＶＦＲ－１２３（実績）（対応CSVのみ）
    /// </summary>
    class ReportOutputDocumentTable : C4300OutputDocumentBase
    {
        protected override void SetRowType(DocumentContext context)
        {
            var entity = context.Record as C4300OutputEntity;
            List<BEC4300Condition> conditionList = context.Header as List<BEC4300Condition>;

            BEC4300Condition condition = conditionList[0];
            // The result is true only when Key3 is Syohin, IsSyohinMei2 is set, and at least one
            // of IsKikaku, IsColor or IsSize is set. Unlike the base class, it depends only on the
            // flags and does not check whether the row's values are empty.
            bool isExistsSyohinMei2 = (condition.IsKikaku || condition.IsColor || condition.IsSize)
                && condition.IsSyohinMei2
                && condition.Key3 == KomokuID.Syohin;

            // 複数行印刷用フラグクリア
            entity.AnyRowTypes.Clear();
            // In Excel, the flags are ignored and every record uses RowDefault.
            if (context.OutputType == OutputType.Excel)
            {
                entity.RowType = C4300OutputDocumentBase.C4300RowType.RowDefault;
                return;
            }
            switch (entity.DataKubun)
            {
                // A total row takes the three-line heading layout when the three-line detail
                // layout is in use, and the single heading layout otherwise.
                case BEC4300.DataKubunType.Goukei: // 見出し合計
                    if (isExistsSyohinMei2)
                        entity.RowType = C4300OutputDocumentBase.C4300RowType.RowKey2_3Line;
                    else
                        entity.RowType = C4300OutputDocumentBase.C4300RowType.RowKey2;
                    break;
                case BEC4300.DataKubunType.Detail: // 商品明細
                    {
                        // The checks run in priority order. For example, IsKikaku with
                        // IsSyohinMei2 gives RowDefault_3Line, IsColor alone gives
                        // RowKikakuKataban, and IsSyohinMei2 alone gives RowSyohinMei2. When Key3
                        // is not Syohin, the result is RowDefault.
                        if (isExistsSyohinMei2)
                            entity.RowType = C4300OutputDocumentBase.C4300RowType.RowDefault_3Line;
                        else if ((condition.IsKikaku || condition.IsColor || condition.IsSize)
                            && condition.Key3 == KomokuID.Syohin)
                        { // 規格、色、サイズ行
                            entity.RowType = C4300OutputDocumentBase.C4300RowType.RowKikakuKataban;
                        }
                        else if (condition.IsSyohinMei2 && condition.Key3 == KomokuID.Syohin)
                        { // 商品名２行
                            entity.RowType = C4300OutputDocumentBase.C4300RowType.RowSyohinMei2;
                        }
                        else
                            entity.RowType = C4300OutputDocumentBase.C4300RowType.RowDefault;
                    }
                    break;
                // Other DataKubun values keep whatever RowType they already held.
                default:
                    break;
            }
            return;
        }

        /// <summary>
        /// This is left empty, so NextPage is never set here. NeedToNextPage then breaks pages only
        /// when Key1Code changes.
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // 行の当て込みによる改ページを行わない
        }

        /// <summary>
        /// This is left empty, so AnyRowTypes, which is always empty here, never causes inserted
        /// rows.
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // 商品明細で追加行を出力しない
        }
    }
}
