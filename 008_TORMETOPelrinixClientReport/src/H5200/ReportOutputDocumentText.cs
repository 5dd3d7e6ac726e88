/*
 * Edits item values for plain-text output row by row, while the template writes each item.
 * OnBeginItem blanks or replaces key, label, date and amount items according to the record's
 * DataKubun. It then always hands the same item to the tax-rate breakdown handler. That handler
 * reads the condition from ClientState and numbers the distinct rates in UsingZeiritsuList as
 * slots 1, 2 and so on. It fills each slot's items from the record's own breakdown, so that every
 * row lists the same rates in the same columns.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// テキスト出力用のドキュメント
    /// </summary>
    internal class ReportOutputDocumentText : OutputDocument
    {
        /// <summary>
        /// 出力対象の全体の税率一覧
        /// </summary>
        public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; }

        /// <summary>
        /// 出力項目前のイベント
        /// </summary>
        /// <param name="context">ドキュメント情報</param>
        protected override void OnBeginItem(DocumentContext context)
        {
            // Each branch below matches one template item name, and any item not matched keeps the
            // value the template already holds.
            H5200OutputEntity record = context.Record as H5200OutputEntity;
            // Key-1 identity is cleared only on the period total, which spans all keys.
            if (context.Item.Name == "Key1Code" ||
               context.Item.Name == "Key1Mei1"
               || context.Item.Name == "Key1Mei2")   // ﾃﾝﾌﾟﾚｰﾄの項目名称
            {
                if (record.DataKubun == BEH5200.DataKubunType.PeriodTotal)
                {
                    context.Item.Value = string.Empty;
                }
            }
            else if (context.Item.Name == "Key2Code" ||
                context.Item.Name == "Key2Mei1"
                   || context.Item.Name == "Key2Mei2")
            {
                // Key-2 identity is cleared on both the period total and key-1 totals, because
                // neither belongs to a single key-2 value.
                if (record.DataKubun == BEH5200.DataKubunType.PeriodTotal || record.DataKubun == BEH5200.DataKubunType.Key1Total)
                {
                    context.Item.Value = string.Empty;
                }
            }
            else if (context.Item.Name == "TokuisakiMei1")
            {
                if (record.DataKubun == BEH5200.DataKubunType.Key2Total)
                {
                    // The customer-name item becomes a bracketed total label, built from the
                    // record's Key2Kei or Key1Kei text plus "計".
                    context.Item.Value = "【" + record.Key2Kei + "計】";
                }
                else if (record.DataKubun == BEH5200.DataKubunType.Key1Total)
                {
                    context.Item.Value = "【" + record.Key1Kei + "計】";
                }
                else if (record.DataKubun == BEH5200.DataKubunType.PeriodTotal)
                {
                    context.Item.Value = "【期 間  合 計】";
                }
            }
            else if (context.Item.Name == "SeikyuShimebi")
            {
                // The closing-day, balance adjustment, slip count and Hosei items are emptied on
                // every row kind except Detail.
                if (record.DataKubun != BEH5200.DataKubunType.Detail)
                {
                    context.Item.Value = null;
                }
            }
            else if (context.Item.Name == "SeikyuKikanKaishi")
            {
                // IntDate.Empty dates are left as the template value, and set dates are written as
                // their int form.
                if (record.SeikyuKikanKaishi != IntDate.Empty)
                {
                    context.Item.Value = (int)record.SeikyuKikanKaishi;
                }
            }
            else if (context.Item.Name == "SeikyuKikanSyuryo")
            {
                if (record.SeikyuKikanSyuryo != IntDate.Empty)
                {
                    context.Item.Value = (int)record.SeikyuKikanSyuryo;
                }
            }
            else if (context.Item.Name == "DataKubun")
            {
                // The data kind is written as its enum number, so the text file identifies each
                // row's kind.
                context.Item.Value = (int)record.DataKubun;
            }
            else if (context.Item.Name == "ZandakaChosei")
            {
                if (record.DataKubun != BEH5200.DataKubunType.Detail)
                {
                    context.Item.Value = null;
                }
            }
            else if (context.Item.Name == "KaisyuYoteibi")
            {
                // The expected collection date appears only on detail rows that still have a
                // positive billing balance.
                if (record.DataKubun == BEH5200.DataKubunType.Detail && record.SeikyuZandaka > 0)
                {
                    context.Item.Value = (int)record.KaisyuYoteibi;
                }
                else
                {
                    context.Item.Value = null;
                }
            }
            else if (context.Item.Name == "KaisyuHohoText")
            {
                // The payment-method text needs a positive balance and a payment type other than
                // None, NoKaishu or Kouza.
                if (record.SeikyuZandaka > 0 &&
                    record.KaisyuSyubetsu != PaymentType.None &&
                    record.KaisyuSyubetsu != PaymentType.NoKaishu &&
                    record.KaisyuSyubetsu != PaymentType.Kouza)
                {
                    context.Item.Value = record.KaisyuHohoText;
                }
                else
                {
                    context.Item.Value = null;
                }
            }
            else if (context.Item.Name == "DenpyoMaisu")
            {
                if (record.DataKubun != BEH5200.DataKubunType.Detail)
                {
                    context.Item.Value = null;
                }
            }
            else if (context.Item.Name == "Hosei")
            {
                if (record.DataKubun != BEH5200.DataKubunType.Detail)
                {
                    context.Item.Value = null;
                }
            }
            // Runs after the branch above for every item; it only changes items whose names end in
            // a slot number.
            this.OnBeginItemTextZeiritsuUchiwake(context);
        }

        /// <summary>
        /// 出力項目前のイベント(税率別内訳出力時)
        /// </summary>
        /// <param name="context">ドキュメント情報</param>
        private void OnBeginItemTextZeiritsuUchiwake(DocumentContext context)
        {
            // Unlike the table documents, the condition here comes from ClientState rather than
            // Header, and a missing condition means no breakdown.
            BEH5200Condition condition = context.ClientState as BEH5200Condition;
            if (condition == null || !condition.IsZeiRitsuBetsuUchiwake)
            {
                return;
            }

            //テキスト出力は、税率が8%、10%・軽減を連続出力する形にしなければならない。本来は、表形式のように画一的にフォーマットを出力できるのだが
            //項目が二行出力するように(縦4辺×横2セットで8出力しているため)されているため、内訳の設定は下記の設定で対応する

            int i = 1;
            H5200OutputEntity record = context.Record as H5200OutputEntity;
            // The slot list is rebuilt on each item call from UsingZeiritsuList, so the slot
            // numbering is the same for every record.
            List<ZeiritsuUchiwakeSet> sortZeiritsu = new List<ZeiritsuUchiwakeSet>();

            // 重複除去
            foreach (ZeiritsuUchiwakeSet zeiritsu in UsingZeiritsuList)
            {
                // Two entries are the same rate when both ZeiRitsu and UriageZeiSyubetsu match,
                // and the first occurrence is kept. For example, [8% reduced, 10% standard, 8%
                // reduced] gives two slots: slot 1 is 8% reduced and slot 2 is 10% standard.
                if (!sortZeiritsu.Exists(zei => zei.ZeiRitsu == zeiritsu.ZeiRitsu && zei.UriageZeiSyubetsu == zeiritsu.UriageZeiSyubetsu))
                {
                    sortZeiritsu.Add(zeiritsu);
                }
            }

            foreach (ZeiritsuUchiwakeSet zeiritsu in sortZeiritsu)
            {
                // cUchiwake is null when this record has no amounts at the slot's rate.
                BEH5200 cUchiwake = record.ZeiritsuUchiwakeList.Find(item => item.ZeiRitsu== zeiritsu.ZeiRitsu && item.UriageZeiSyubetsu==zeiritsu.UriageZeiSyubetsu);

                // The slot number i is matched against the item name suffix. For example,
                // "Uriagedaka2" takes the 10% standard sales amount in the example above.
                if (context.Item.Name == string.Format("Zeiritsu{0}", i))
                {
                    if (cUchiwake == null)
                    {
                        // The rate label still comes from the overall list, so an empty slot keeps
                        // its heading.
                        context.Item.Value = zeiritsu.ZeiRitsu;
                    }
                    else
                    {
                        context.Item.Value = cUchiwake.ZeiRitsu;
                    }
                }
                else if (context.Item.Name == string.Format("KeigenZeiritsuMark{0}", i))
                {
                    if (cUchiwake == null)
                    {
                        // "※" marks a reduced-rate slot; other tax kinds get an empty string.
                        context.Item.Value = zeiritsu.UriageZeiSyubetsu==TaxKind.Reduce ? "※":string.Empty;
                    }
                    else
                    {
                        context.Item.Value = cUchiwake.UriageZeiSyubetsu == TaxKind.Reduce ? "※" : string.Empty;
                    }
                }
                else if (context.Item.Name == string.Format("Uriagedaka{0}", i))
                {
                    if (cUchiwake == null)
                    {
                        // Amounts for a rate the record lacks print as zero rather than being left
                        // blank.
                        context.Item.Value = 0m;
                    }
                    else
                    {
                        context.Item.Value = cUchiwake.UriagedakaUchiwake;
                    }
                }
                else if (context.Item.Name == string.Format("SyohizeiTo{0}", i) || context.Item.Name == string.Format("UchiSyohizeiTo{0}", i))
                {
                    // Both the SyohizeiTo and UchiSyohizeiTo items take the same breakdown tax
                    // figure.
                    if (cUchiwake == null)
                    {
                        context.Item.Value = 0m;
                    }
                    else
                    {
                        context.Item.Value = cUchiwake.SyohizeiToUchiwake;
                    }
                }
                else if (context.Item.Name == string.Format("ZeikomiUriagedaka{0}", i))
                {
                    if (cUchiwake == null)
                    {
                        context.Item.Value = 0m;
                    }
                    else
                    {
                        context.Item.Value = cUchiwake.ZeikomiUriagedakaUchiwake;
                    }
                }
                // i advances once per distinct rate, whether or not the item matched this slot.
                i++;
            }
        }
    }
}
