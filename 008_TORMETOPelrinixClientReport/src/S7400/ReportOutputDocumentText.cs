/*
 * Fills the per-tax-rate cells of a text-output document, using the same index-matching scheme as
 * the Excel path of the report document. Here the condition comes from context.ClientState rather
 * than the header list, and negative amounts get no minus color. UsingZeiritsuList must be set
 * before output, and each record's ZeiritsuUchiwake list must be non-null.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    class ReportOutputDocumentText : OutputDocument
    {
        /// <summary>
        /// 標準親テンプレートを使う税率リスト（固有の親テンプレートを使う税率はリストに含まない）
        /// </summary>
        public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; }

        /// <summary>
        /// Does nothing unless ClientState is a BES7400Condition with the breakdown flag on.
        /// </summary>
        protected override void OnBeginItem(DocumentContext context)
        {
            var cond = context.ClientState as BES7400Condition;
            if (cond == null)
            {
                return;
            }

            // 税率内訳設定が単票出力の場合
            if (!cond.IsZeiritsuUchiwake)
            {
                return;
            }

            var record = context.Record as S7400OutputEntity;
            var zeiritsuWakuIndex = 1;

            // UsingZeiritsuListが税率の昇順、税金区分の昇順にすでに並んでいるため
            // 並べ替えは行わず順番に処理する
            foreach (var zeiritsu in UsingZeiritsuList)
            {
                // A missing rate and kind pair falls back to the list entry's rate and mark, with
                // amounts of 0.
                var ur = record.ZeiritsuUchiwake.Find(item => item.ShireZeiRitsu == zeiritsu.ShireZeiRitsu
                && item.ShireZeiSyubetsu == zeiritsu.ShireZeiSyubetsu);
                // 税率
                if (context.Item.Name == string.Format("Zeiritsu{0}", zeiritsuWakuIndex))
                {
                    if (ur == null)
                    {
                        context.Item.Value = zeiritsu.ShireZeiRitsu;
                    }
                    else
                    {
                        context.Item.Value = ur.ShireZeiRitsu;
                    }
                    return;
                }
                // 軽減
                else if (context.Item.Name == string.Format("KeigenZeiritsuMark{0}", zeiritsuWakuIndex))
                {
                    if (ur == null)
                    {
                        context.Item.Value = zeiritsu.ShireZeiSyubetsu == TaxKind.Keigen ? "※" : string.Empty;
                    }
                    else
                    {
                        context.Item.Value = ur.ShireZeiSyubetsu == TaxKind.Keigen ? "※" : string.Empty;
                    }
                    return;
                }
                // 仕入高
                else if (context.Item.Name == string.Format("Shiredaka{0}", zeiritsuWakuIndex))
                {
                    if (ur == null)
                    {
                        context.Item.Value = 0M;
                    }
                    else
                    {
                        context.Item.Value = ur.Shiredaka;
                    }
                    return;
                }
                // 消費税等
                else if (context.Item.Name == string.Format("SyohizeiTo{0}", zeiritsuWakuIndex))
                {
                    if (ur == null)
                    {
                        context.Item.Value = 0M;
                    }
                    else
                    {
                        context.Item.Value = ur.SyohizeiTo;
                    }
                    return;
                }
                // 税込仕入等
                else if (context.Item.Name == string.Format("ZeikomiShire{0}", zeiritsuWakuIndex))
                {
                    if (ur == null)
                    {
                        context.Item.Value = 0M;
                    }
                    else
                    {
                        context.Item.Value = ur.ZeikomiShire;
                    }
                    return;
                }
                // 内消費税等
                else if (context.Item.Name == string.Format("UchiSyohizeiTo{0}", zeiritsuWakuIndex))
                {
                    if (ur == null)
                    {
                        context.Item.Value = 0M;
                    }
                    else
                    {
                        context.Item.Value = ur.UchiSyohizeiTo;
                    }
                    return;
                }

                // The index increases only when the item name matched none of the six forms.
                // Example: "ZeikomiShire3" is found on the third pass.
                zeiritsuWakuIndex++;
            }
        }
    }
}
