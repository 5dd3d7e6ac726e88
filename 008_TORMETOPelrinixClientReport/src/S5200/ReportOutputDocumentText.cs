/*
 * Rewrites item values as each S5200 text-output item is written. Key and date columns are blanked
 * on total rows, which also get a bracketed label. Dates and DataKubun are converted to ints.
 * Columns that only apply to Default rows are nulled on other rows. Then, if the ClientState
 * condition asks for breakdown by tax rate, the numbered tax-rate items are filled from
 * UsingZeiritsuList, which must therefore be set before output. Unlike the other S5200 documents,
 * this class derives directly from OutputDocument.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    class ReportOutputDocumentText : OutputDocument
    {
        #region Property

        /// <summary>
        /// 消費税率更新直後の伝票で使用する消費税率のリスト
        /// </summary>
        public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; }
        #endregion

        #region Base member override

        /// <summary>
        /// Runs once per item, and the item's name selects the rule. A value is changed only when
        /// its branch's condition holds, so unmatched items keep the value already set.
        /// </summary>
        protected override void OnBeginItem(DocumentContext context)
        {
            S5200OutputEntity outputEntity = context.Record as S5200OutputEntity;

            if (context.Item.Name == "Key1Code" ||
                context.Item.Name == "Key1Mei1" ||
                context.Item.Name == "Key1Mei2")
            {
                // Grand-total rows clear the Key1 columns. Key2 columns are cleared on both
                // grand-total and Key1-total rows.
                if (outputEntity.DataKubun == BES5200.DataKubunType.ALLTotalKeigen) context.Item.Value = string.Empty;
            }
            else if (context.Item.Name == "Key2Code" ||
                context.Item.Name == "Key2Mei1" ||
                context.Item.Name == "Key2Mei2")
            {
                if (outputEntity.DataKubun == BES5200.DataKubunType.ALLTotalKeigen ||
                    outputEntity.DataKubun == BES5200.DataKubunType.Key1TotalKeigen) context.Item.Value = string.Empty;
            }
            else if (context.Item.Name == "ShiharaisakiMei1")
            {
                if (outputEntity.DataKubun == BES5200.DataKubunType.Key2KeiKeigen)
                {
                    // The label wraps the key-2 total name in 【 】 with 計 appended. Key1TotalKeigen
                    // rows use Key1Kei, and grand totals use a fixed label.
                    context.Item.Value = "【" + outputEntity.Key2Kei + "計】";
                }
                else if (outputEntity.DataKubun == BES5200.DataKubunType.Key1TotalKeigen)
                {
                    context.Item.Value = "【" + outputEntity.Key1Kei + "計】";
                }
                else if (outputEntity.DataKubun == BES5200.DataKubunType.ALLTotalKeigen)
                {
                    context.Item.Value = "【期 間  合 計】";
                }
            }
            else if (context.Item.Name == "ShiharaiShimebi")
            {
                if (outputEntity.DataKubun != BES5200.DataKubunType.Default)
                {
                    context.Item.Value = null;
                }
            }
            else if (context.Item.Name == "SeisanKikanKaishi")
            {
                // An empty IntDate leaves the item's existing value, while any other date is
                // written as its int form.
                if (outputEntity.SeisanKikanKaishi != IntDate.Empty)
                    context.Item.Value = (int)outputEntity.SeisanKikanKaishi;
            }
            else if (context.Item.Name == "SeisanKikanSyuryo")
            {
                if (outputEntity.SeisanKikanSyuryo != IntDate.Empty)
                    context.Item.Value = (int)outputEntity.SeisanKikanSyuryo;
            }
            else if (context.Item.Name == "DataKubun")
            {
                // DataKubun is written as its numeric enum value rather than as its name.
                context.Item.Value = (int)outputEntity.DataKubun;
            }
            else if (context.Item.Name == "ZandakaChosei")
            {
                if (outputEntity.DataKubun != BES5200.DataKubunType.Default)
                {
                    context.Item.Value = null;
                }
            }
            else if (context.Item.Name == "ShiharaiYoteibi")
            {
                // The due date is printed only on Default rows with a positive SashihikiZandaka.
                // It is nulled on every other row, including Default rows with a zero or negative
                // balance.
                if (outputEntity.DataKubun == BES5200.DataKubunType.Default && outputEntity.SashihikiZandaka > 0)
                {
                    context.Item.Value = (int)outputEntity.ShiharaiYoteibi;
                }
                else
                {
                    context.Item.Value = null;
                }
            }
            else if (context.Item.Name == "ShiharaiHohoText")
            {
                // This check does not look at DataKubun. The payment method text appears whenever
                // the balance is positive and the payment type is not Joto, Qualified or Free.
                if (outputEntity.SashihikiZandaka > 0 &&
                    outputEntity.ShiharaiSyubetsu != PaymentType.Joto &&
                    outputEntity.ShiharaiSyubetsu != PaymentType.Qualified &&
                    outputEntity.ShiharaiSyubetsu != PaymentType.Free)
                {
                    context.Item.Value = outputEntity.ShiharaiHohoText;
                }
                else
                {
                    context.Item.Value = null;
                }
            }
            else if (context.Item.Name == "DenpyoMaisu")
            {
                if (outputEntity.DataKubun != BES5200.DataKubunType.Default)
                {
                    context.Item.Value = null;
                }
            }
            else if (context.Item.Name == "Hosei")
            {
                if (outputEntity.DataKubun != BES5200.DataKubunType.Default)
                {
                    context.Item.Value = null;
                }
            }

            // 表形式
            OnBeginItemTextZeiritsuUchiwake(context);
        }

        // 表、テキスト形式の際の処理
        private void OnBeginItemTextZeiritsuUchiwake(DocumentContext context)
        {
            // The condition here comes from ClientState rather than from Header. If it is missing
            // or breakdown is off, the numbered items are left as they are.
            BES5200Condition condition = context.ClientState as BES5200Condition;
            if (condition == null || !condition.IsZeiRitsuBetsuUchiwake) return;

            // Slot numbers start at 1 and match the numeric suffix of item names such as
            // Zeiritsu1.
            int itemCount = 1;
            S5200OutputEntity entity = context.Record as S5200OutputEntity;

            List<ZeiritsuUchiwakeSet> zeiritsuSetes = new List<ZeiritsuUchiwakeSet>();
            // Removes duplicate rate and tax-kind pairs while keeping first-seen order, so slot N
            // is the Nth distinct pair. For example, [10%/A, 8%/B, 10%/A] gives slot 1 = 10%/A and
            // slot 2 = 8%/B.
            foreach (ZeiritsuUchiwakeSet zeiritsu in this.UsingZeiritsuList)
            {
                if (zeiritsuSetes.Exists(zei => zei.ZeiRitsu == zeiritsu.ZeiRitsu && zei.ShireZeiSyubetsu == zeiritsu.ShireZeiSyubetsu) == false)
                {
                    zeiritsuSetes.Add(zeiritsu);
                }
            }

            foreach (ZeiritsuUchiwakeSet zeiritsu in zeiritsuSetes)
            {
                // Looks up this record's own entry for the pair. When the list is null or has no
                // entry, the rate and mark come from the shared pair and every amount is 0.
                BES5200 economicSecurities = entity.ZeiritsuUchiwakeList == null ? null : entity.ZeiritsuUchiwakeList.Find(item =>
                                                                             item.ZeiRitsu == zeiritsu.ZeiRitsu &&
                                                                             item.ShireZeiSyubetsu == zeiritsu.ShireZeiSyubetsu);
                // A match writes the value and stops the loop. Otherwise the slot number advances
                // to the next pair.
                if (context.Item.Name == string.Format("Zeiritsu{0}", itemCount))
                {
                    if (economicSecurities == null)
                    {
                        context.Item.Value = zeiritsu.ZeiRitsu;
                    }
                    else
                    {
                        context.Item.Value = economicSecurities.ZeiRitsu;
                    }
                    break;
                }
                else if (context.Item.Name == string.Format("KeigenZeiritsuMark{0}", itemCount))
                {
                    if (economicSecurities == null)
                    {
                        // "※" is shown only for the Kigyo tax kind, and every other kind gets an
                        // empty string.
                        context.Item.Value = zeiritsu.ShireZeiSyubetsu == TaxKind.Kigyo ? "※" : string.Empty;
                    }
                    else
                    {
                        context.Item.Value = economicSecurities.ShireZeiSyubetsu == TaxKind.Kigyo ? "※" : string.Empty;
                    }
                    break;
                }
                else if (context.Item.Name == string.Format("Shiredaka{0}", itemCount))
                {
                    if (economicSecurities == null)
                    {
                        context.Item.Value = 0m;
                    }
                    else
                    {
                        context.Item.Value = economicSecurities.ShiredakaUchiwake;
                    }
                    break;
                }
                else if (context.Item.Name == string.Format("SyohizeiTo{0}", itemCount) ||
                         context.Item.Name == string.Format("UchiSyohizeiTo{0}", itemCount))
                {
                    if (economicSecurities == null)
                    {
                        context.Item.Value = 0m;
                    }
                    else
                    {
                        context.Item.Value = economicSecurities.SyohizeiToUchiwake;
                    }
                    break;
                }
                else if (context.Item.Name == string.Format("ZeikomiShiredaka{0}", itemCount))
                {
                    if (economicSecurities == null)
                    {
                        context.Item.Value = 0m;
                    }
                    else
                    {
                        context.Item.Value = economicSecurities.ZeikomiShiredakaUchiwake;
                    }
                    break;
                }

                itemCount++;
            }
        }
        #endregion
    }
}
