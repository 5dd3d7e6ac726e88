/*
 * Fills the numbered tax-rate columns of the text output with the same name-suffix scheme as the
 * Excel mapping in ReportOutputDocument, but reads the condition from ClientState. Each item name
 * is compared, for every position in UsingZeiritsuList, with the Zeiritsu, KeigenZeiritsuMark,
 * Uriagedaka, SyohizeiTo, ZeikomiUriage and UchiSyohizeiTo names, and the first match sets the
 * value.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    class ReportOutputDocumentText
        : OutputDocument
    {
        /// <summary>消費税拡張</summary>
        public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; }

        /// <summary>
        /// 項目の評価開始時に呼ばれます。
        /// </summary>
        /// <param name="context">OutputDocument の処理コンテキスト</param>
        protected override void OnBeginItem(DocumentContext context)
        {
            var header = context.ClientState as BEH7400Condition;
            // Nothing is filled unless the condition is present with the breakdown on;
            // UsingZeiritsuList must be assigned before items are evaluated.
            if (header is null || !header.IsZeiritsuUchiwake) { return; }

            var row = context.Record as H7400OutputEntity;

            // setNo counts 1-based positions in UsingZeiritsuList; for example, Zeiritsu2 takes
            // the second set's rate.
            var setNo = 1;
            foreach (var zeiritsu in UsingZeiritsuList)
            {
                // Each record reaching this line needs a ZeiritsuUchiwake list, possibly empty. A
                // set missing from it yields the set's own rate and mark and zero amounts.
                var record = row.ZeiritsuUchiwake.Find(item => item.UriageZeiRitsu == zeiritsu.UriageZeiRitsu && item.UriageZeiSyubetsu == zeiritsu.UriageZeiSyubetsu);
                if (context.Item.Name == $"Zeiritsu{setNo}")
                {
                    if (record is null)
                    {
                        context.Item.Value = zeiritsu.UriageZeiRitsu;
                        return;
                    }
                    context.Item.Value = record.UriageZeiRitsu;
                    return;
                }

                if (context.Item.Name == $"KeigenZeiritsuMark{setNo}")
                {
                    if (record is null)
                    {
                        context.Item.Value = (zeiritsu.UriageZeiSyubetsu == TaxKind.KeigenZeiritsu) ? "※" : string.Empty;
                        return;
                    }
                    context.Item.Value = (record.UriageZeiSyubetsu == TaxKind.KeigenZeiritsu) ? "※" : string.Empty;
                    return;
                }

                if (context.Item.Name == $"Uriagedaka{setNo}")
                {
                    if (record is null)
                    {
                        context.Item.Value = 0m;
                        return;
                    }
                    // Unlike the Excel mapping, no minus colour is set for negative amounts.
                    context.Item.Value = record.Uriagedaka;
                    return;
                }
                if (context.Item.Name == $"SyohizeiTo{setNo}")
                {
                    if (record is null)
                    {
                        context.Item.Value = 0m;
                        return;
                    }
                    context.Item.Value = record.SyohizeiTo;
                    return;
                }
                if (context.Item.Name == $"ZeikomiUriage{setNo}")
                {
                    if (record is null)
                    {
                        context.Item.Value = 0m;
                        return;
                    }
                    context.Item.Value = record.ZeikomiUriage;
                    return;
                }
                if (context.Item.Name == $"UchiSyohizeiTo{setNo}")
                {
                    if (record is null)
                    {
                        context.Item.Value = 0m;
                        return;
                    }
                    context.Item.Value = record.UchiSyohizeiTo;
                    return;
                }

                setNo++;
            }
        }
    }
}
