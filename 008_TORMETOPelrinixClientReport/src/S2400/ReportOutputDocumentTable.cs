/*
 * Outside preview, this picks the layout row for each record from its DataKubun and the first
 * header condition, while preview keeps the base class's choice. When key 3 is the product, the
 * second product name is shown and spec, color or size is enabled, three-line layouts are used for
 * group starts, details and every total. Its before and after record hooks are empty, so no
 * page-fit check or extra rows happen in this output.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// 商品別月別販報分析表のテーブル・ヘッダ再表示実装クラス
    /// </summary>
    internal class ReportOutputDocumentTable : S2400OutputDocumentBase
    {
        public ReportOutputDocumentTable()
            : base()
        {
        }

        protected override void SetRowType(DocumentContext context)
        {
            if (context.OutputType == TORMETO.BaseFramework.OutputType.Preview)
            {
                base.SetRowType(context);
                return;
            }

            S2400OutputEntity row = context.Record as S2400OutputEntity;
            BES2400Condition cond = (context.Header as List<BES2400Condition>)[0];

            // For example, Key3 Syohin with IsSyohinMei2 and IsColor true gives "RowDefault_3Line"
            // for details and "RowKey2Total_3Line" for key-2 totals.
            bool kikakuKatabanRow = (cond.Key3 == KomokuID.Syohin)
                    && cond.IsSyohinMei2 && (cond.IsKikaku || cond.IsColor || cond.IsSize);

            // DataKubun values not listed here leave RowType unchanged.
            switch (row.DataKubun)
            {
                case BES2400.DataKubunType.Key2Start:
                    row.RowType = kikakuKatabanRow ? "RowKey2_3Line" : "RowKey2";
                    break;
                case BES2400.DataKubunType.DefaultLine:
                case BES2400.DataKubunType.CondHit:
                    // The checks run in priority order: Key3 Syohin with IsSyohinMei2 false and
                    // IsKikaku true gives "RowKikakuKataban", while a Key3 other than Syohin
                    // always gives "RowDefault".
                    if (kikakuKatabanRow)
                    {
                        row.RowType = "RowDefault_3Line";
                    }
                    else if ((cond.Key3 == KomokuID.Syohin) && (cond.IsKikaku || cond.IsColor || cond.IsSize))
                    {
                        row.RowType = "RowKikakuKataban";
                    }
                    else if ((cond.Key3 == KomokuID.Syohin) && cond.IsSyohinMei2)
                    {
                        row.RowType = "RowSyohinMei2";
                    }
                    else
                    {
                        row.RowType = "RowDefault";
                    }
                    break;
                case BES2400.DataKubunType.Key2Total:
                    row.RowType = kikakuKatabanRow ? "RowKey2Total_3Line" : "RowKey2Total";
                    break;
                case BES2400.DataKubunType.Key1Total:
                    row.RowType = kikakuKatabanRow ? "RowKey1Total_3Line" : "RowKey1Total";
                    break;
                case BES2400.DataKubunType.KikanTotal:
                    row.RowType = kikakuKatabanRow ? "RowKikanTotal_3Line" : "RowKikanTotal";
                    break;
            }
        }

        /// <summary>
        /// These empty overrides do not call the base hooks, so no page breaks or rows are added
        /// here.
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
        }
    }
}
