/*
 * Table layout for H3300 that replaces the base row-type rules with one row per record. It picks a
 * _3Line variant when Key3 is KomokuID.Syohin, at least one attribute flag is set, IsSyohinMei2 is
 * set, and the output is not a database. AnyRowTypes is cleared and left empty, and the before and
 * after output hooks are overridden to do nothing. As a result, these record hooks neither insert
 * rows nor force page breaks.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H3300 {
    /// <summary>
    /// レポート：受注残高一覧表【一覧表】の出力物定義クラス
    /// </summary>
    internal class ReportOutputDocumentTable : H3300OutputDocumentBase {
        /// <summary>
        /// 行タイプ設定
        /// </summary>
        protected override void SetRowType (DocumentContext context) {
            // 出力データ
            H3300OutputEntity data = context.Record as H3300OutputEntity;

            // ヘッダデータ
            List<BEH3300Condition> header = context.Header as List<BEH3300Condition>;

            BEH3300Condition condition = header[0];
            // Example: Key3 Syohin with IsColor and IsSyohinMei2 on printed output gives true; the
            // same settings for database output give false.
            bool threeLines = (condition.Key3 == KomokuID.Syohin &&
                (condition.IsKikaku || condition.IsColor || condition.IsSize) &&
                condition.IsSyohinMei2 &&
                context.OutputType != OutputType.DataBase);

            // Cleared so that no extra rows remain; this override never adds any.
            data.AnyRowTypes.Clear ();

            // There is no default case, so a DataKubun not listed keeps its previous RowType.
            switch (data.DataKubun) {
                case BEH3300.DataKubunType.KikanTotal:
                    if (threeLines) {
                        data.RowType = H3300RowType.RowKikanTotal_3Line;
                    } else {
                        data.RowType = H3300RowType.RowKikanTotal;
                    }
                    break;

                case BEH3300.DataKubunType.Key1Total:
                    if (threeLines) {
                        data.RowType = H3300RowType.RowKey1Total_3Line;
                    } else {
                        data.RowType = H3300RowType.RowKey1Total;
                    }
                    break;

                case BEH3300.DataKubunType.Key2Total:
                    if (threeLines) {
                        data.RowType = H3300RowType.RowKey2Total_3Line;
                    } else {
                        data.RowType = H3300RowType.RowKey2Total;
                    }
                    break;

                case BEH3300.DataKubunType.MeisaiWait:
                case BEH3300.DataKubunType.MeisaiReserve:
                    // Detail rows by priority: database output gets RowDefault, then the
                    // three-line layout, then RowKikakuKataban when any attribute flag is set with
                    // Key3 Syohin, then RowSyohinMei2, else RowDefault. For example, Key3 Syohin
                    // with IsSize but no IsSyohinMei2 gives RowKikakuKataban.
                    if (context.OutputType == OutputType.DataBase) {
                        data.RowType = H3300RowType.RowDefault;
                    } else if (threeLines) {
                        data.RowType = H3300RowType.RowDefault_3Line;
                    } else if ((condition.IsKikaku || condition.IsColor || condition.IsSize) && condition.Key3 == KomokuID.Syohin) {
                        data.RowType = H3300RowType.RowKikakuKataban;
                    } else if (condition.IsSyohinMei2 && condition.Key3 == KomokuID.Syohin) {
                        data.RowType = H3300RowType.RowSyohinMei2;
                    } else {
                        data.RowType = H3300RowType.RowDefault;
                    }
                    break;

                case BEH3300.DataKubunType.Calced:
                    if (threeLines) {
                        data.RowType = H3300RowType.RowKey2_3Line;
                    } else {
                        data.RowType = H3300RowType.RowKey2;
                    }
                    break;
            }
        }

        /// <summary>
        /// レコードを出力する直前
        /// </summary>
        protected override void OnBeforeRecordOutput (DocumentContext context) {
        }

        /// <summary>
        /// レコードを出力した直後
        /// </summary>
        protected override void OnAfterRecordOutput (DocumentContext context) {
        }
    }
}
