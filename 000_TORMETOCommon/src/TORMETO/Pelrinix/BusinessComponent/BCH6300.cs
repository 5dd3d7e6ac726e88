/*
 * Builds the rows of a payment list from two readers: payment slips read line by line through
 * PelrinixNyukinGateway, merged into one BEH6300 per slip number, and payment journal rows from
 * PelrinixUriageNyukinShiwakeGateway, each becoming its own BEH6300. Both sources feed the shared
 * slips dictionary and the komokuRows lookup. PelrinixKomokuResolver then uses those rows to apply
 * output ranges and the bumon group filter, and to fill the Key1 and Key2 codes. The kept rows are
 * sorted, grouped by Key1 and Key2, and interleaved with per-kamoku and overall totals that
 * NewTotals creates, Sum fills and AddTotals emits. In the Doretsu display a kind-by-kind summary
 * is appended after the period totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 入金明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH6300 : ContextBoundObject
    {
        /// <summary>種別毎合計に出す種別と、その金額・入金の有無</summary>
        private static readonly Tuple<BEH6300.SyubetsuType, Func<BEH6300, decimal>, Func<BEH6300, bool>>[] s_Kinds =
        {
            Tuple.Create(BEH6300.SyubetsuType.Genkin, (Func<BEH6300, decimal>)(r => r.Genkin), (Func<BEH6300, bool>)(r => r.ExistDataGenkin)),
            Tuple.Create(BEH6300.SyubetsuType.Kogite, (Func<BEH6300, decimal>)(r => r.Kogite), (Func<BEH6300, bool>)(r => r.ExistDataKogite)),
            Tuple.Create(BEH6300.SyubetsuType.Furikomi, (Func<BEH6300, decimal>)(r => r.Furikomi), (Func<BEH6300, bool>)(r => r.ExistDataFurikomi)),
            Tuple.Create(BEH6300.SyubetsuType.Tegata, (Func<BEH6300, decimal>)(r => r.Tegata), (Func<BEH6300, bool>)(r => r.ExistDataTegata)),
            Tuple.Create(BEH6300.SyubetsuType.Sosai, (Func<BEH6300, decimal>)(r => r.Sosai), (Func<BEH6300, bool>)(r => r.ExistDataSosai)),
            Tuple.Create(BEH6300.SyubetsuType.Nebiki, (Func<BEH6300, decimal>)(r => r.Nebiki), (Func<BEH6300, bool>)(r => r.ExistDataNebiki)),
            Tuple.Create(BEH6300.SyubetsuType.Sonota, (Func<BEH6300, decimal>)(r => r.Sonota + r.Tesuryo), (Func<BEH6300, bool>)(r => r.ExistDataSonota || r.Tesuryo != 0)),
            Tuple.Create(BEH6300.SyubetsuType.Densai, (Func<BEH6300, decimal>)(r => r.Densai), (Func<BEH6300, bool>)(r => r.ExistDataDensai)),
        };

        /// <summary>入金の仕訳の科目（0 売掛金・1 仮受金・2 前受金）</summary>
        private static readonly NSKamokuType[] s_Kamokus = { NSKamokuType.UriagekinKanjo, NSKamokuType.KariukekinKanjo, NSKamokuType.MaeukekinKanjo };

        /// <summary>入金の仕訳の種別（1 現金～8 電子記録債権、9 仮受金からの振替・10 前受金からの充当はその他）</summary>
        private static readonly PaymentType[] s_ShiwakeSyubetsu = { PaymentType.Genkin, PaymentType.Kogite, PaymentType.Furikomi, PaymentType.Tegata,
            PaymentType.Sosai, PaymentType.Nebiki, PaymentType.Sonota, PaymentType.Densai, PaymentType.Sonota, PaymentType.Sonota };

        /// <summary>
        /// 入金日・伝票番号・対象請求日の範囲で入金伝票を読み、伝票を１行にして種別ごとの金額に分け、
        /// キー１（なし・得意先）の組ごとに科目（売掛・仮受・前受）の計と合計を、最後に期間の科目の計と合計を付けて返します（同列表示ではその後に種別毎合計）。
        /// 売掛の入金は PelrinixNyukin（対象請求日は得意先の請求のうち入金日以後で最初の請求日）、仮受・前受の入金と、仮受金・前受金から振り替えた
        /// 伝票（振替を集計するときだけ。金額はその他）は入金の仕訳 PelrinixNyukinShiwake の行で、得意先・請求を持たないので伝票Noは仕訳のIDです。
        /// 明細の種別は伝票の最初の行の種別、計の種別は合計です。手数料控除は手数料の欄（その他を出力するとき）に入ります。
        /// 出力しない種別の金額は選択外に入り、出力する種別の入金がない伝票と、複種別を出力しないときの出力しない種別を含む伝票は出しません。
        /// キー１・キー２の項目（得意先、担当者番号：得意先の主担当者、入金日の月・日）があれば、その組ごとに（キー２は見出しと）科目の計と合計を付け、
        /// 出力範囲はその項目で、部門グループは得意先の主部門（仕訳の行は仕訳の主部門）で絞ります。並び順は得意先・入金日・対象請求日です。
        /// 入金の表が持たない項目（年度・集計・顧客カナ・摘要・プロジェクト）とプロジェクトの出力は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH6300>> CalculateOutput(BEH6300Condition condition)
        {
            BusinessEntityResult<List<BEH6300>> result = new BusinessEntityResult<List<BEH6300>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Bumon
                | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Hizuke);
            // The resolver is given the partner, bumon, tantosya and date columns, and Key1 and
            // Key2 are checked against it before anything is read. When Refuses returns true, the
            // result is returned as Refuses left it.
            if (komoku.Refuses(result, condition, "入金明細表", "BCH6300", condition.Key1, condition.Key2))
            {
                return result;
            }
            // hasKey1 and hasKey2 are false for both None and All, so in either case no Key1 or
            // Key2 total rows are emitted, although those totals are still summed.
            bool hasKey1 = condition.Key1 != KomokuID.None && condition.Key1 != KomokuID.All;
            bool hasKey2 = condition.Key2 != KomokuID.None && condition.Key2 != KomokuID.All;
            // 行のキー・出力範囲・部門グループの項目（入金は得意先、仕訳は仕訳の主部門）
            Dictionary<BEH6300, PelrinixKomokuRow> komokuRows = new Dictionary<BEH6300, PelrinixKomokuRow>();
            // This check runs before either reader is opened, so a project request returns the
            // BCH63002 error with no rows.
            if (condition.IsProject)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCH63002", "入金明細表はプロジェクトを出力できません（入金伝票はプロジェクトを持ちません）。出力項目のプロジェクトを外してください。");
                return result;
            }
            // Payment slips are keyed by their slip number and journal rows by their negated id,
            // so both numberings share one dictionary. HeaderId carries the same key on each
            // detail.
            Dictionary<int, BEH6300> slips = new Dictionary<int, BEH6300>();
            // An empty end date is passed as 99991231, so the date range is open above. The slip
            // number bounds go to this query, while the journal loop below checks them in code.
            using (IDataReader reader = new PelrinixNyukinGateway().SelectMeisai(
                (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo, condition.CalcNoFrom, condition.CalcNoTo))
            {
                // IsOutputUrikake is tested before Read, so when the urikake kamoku is not output
                // no row of this reader is consumed and no payment slip is created.
                while (condition.IsOutputUrikake && reader.Read())
                {
                    // Column 0 is the slip number and column 8 the target billing date, with 0
                    // meaning no billing.
                    int denpyoNo = TableGateway.FromDBInt(reader, 0);
                    int seikyubi = TableGateway.FromDBInt(reader, 8);
                    // Lines outside the billing date range are skipped before any slip exists, so
                    // a slip appears only once one of its lines passes.
                    if (!InSeikyuRange(condition, seikyubi))
                    {
                        continue;
                    }
                    BEH6300 slip;
                    // The reader yields one row per slip line. The first passing line creates the
                    // slip and supplies its dates and partner fields; later lines only add
                    // amounts.
                    if (!slips.TryGetValue(denpyoNo, out slip))
                    {
                        slip = new BEH6300()
                        {
                            DataKubun = BEH6300.DataKubunType.Default,
                            IsFirstRow = true,
                            HeaderId = denpyoNo,
                            DenpyoNo = denpyoNo,
                            Kamoku = NSKamokuType.UriagekinKanjo,
                            Nyukinbi = new IntDate(TableGateway.FromDBInt(reader, 2)),
                            TaishoSeikyubi = seikyubi == 0 ? IntDate.Empty : new IntDate(seikyubi),
                            TokuisakiCode = TableGateway.FromDBString(reader, 3),
                            TokuisakiMei1 = TableGateway.FromDBString(reader, 6),
                            TokuisakiMei2 = TableGateway.FromDBString(reader, 7),
                        };
                        slips.Add(denpyoNo, slip);
                    }
                    PaymentType type = (PaymentType)TableGateway.FromDBShort(reader, 5);
                    // Syubetsu is taken from the first line only; once it is no longer Default,
                    // later lines leave it alone. A slip with a cash line followed by a transfer
                    // line therefore shows as Genkin while both amounts are added.
                    if (slip.Syubetsu == BEH6300.SyubetsuType.Default)
                    {
                        slip.Syubetsu = ToSyubetsu(type);
                    }
                    // Column 4 is the line amount, which Add spreads into the kind columns and
                    // Nyukingaku.
                    Add(slip, type, reader.GetDecimal(4), condition);
                }
            }
            // Journal rows are read by date only; the slip number range and the kamoku output
            // flags are applied inside the loop.
            using (IDataReader reader = PelrinixUriageNyukinShiwakeGateway.Nyukin().SelectByHizuke(
                (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo))
            {
                // InSeikyuRange with 0 is true only when neither billing date bound is set. Any
                // billing date condition therefore skips every journal row, since journal rows
                // carry no billing date.
                while (InSeikyuRange(condition, 0) && reader.Read())
                {
                    int id = TableGateway.FromDBInt(reader, 0);
                    short kamoku = TableGateway.FromDBShort(reader, 4);
                    short syubetsu = TableGateway.FromDBShort(reader, 5);
                    // A row is skipped when its kamoku (column 4) is outside 0 to 2 or is not
                    // output. Rows with syubetsu 9 or above need IsCalculateFurikaeDenpyo whatever
                    // their kamoku; other rows are dropped under kamoku 0, so urikake payments
                    // come only from the first reader. A CalcNo bound of 0 leaves that side open.
                    if (kamoku < 0 || kamoku >= s_Kamokus.Length || !IsOutput(condition, s_Kamokus[kamoku])
                        || (syubetsu >= 9 ? !condition.IsCalculateFurikaeDenpyo : kamoku == 0)
                        || (condition.CalcNoFrom != 0 && id < condition.CalcNoFrom) || (condition.CalcNoTo != 0 && id > condition.CalcNoTo))
                    {
                        continue;
                    }
                    // Syubetsu values 1 to 10 index s_ShiwakeSyubetsu at syubetsu - 1: 3 gives
                    // Furikomi, and 9 or 10 give Sonota. Any other value also gives Sonota.
                    PaymentType type = syubetsu >= 1 && syubetsu <= s_ShiwakeSyubetsu.Length ? s_ShiwakeSyubetsu[syubetsu - 1] : PaymentType.Sonota;
                    // Each journal row becomes a single-line slip with no partner or billing date,
                    // and its DenpyoNo shows the journal id.
                    BEH6300 slip = new BEH6300()
                    {
                        DataKubun = BEH6300.DataKubunType.Default,
                        IsFirstRow = true,
                        HeaderId = -id,
                        DenpyoNo = id,
                        Kamoku = s_Kamokus[kamoku],
                        Nyukinbi = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        Syubetsu = ToSyubetsu(type),
                    };
                    Add(slip, type, reader.GetDecimal(6), condition);
                    // Journal rows get their own komoku row built from the bumon code in column 3,
                    // so the partner lookup below passes over them. An id seen twice makes
                    // Dictionary.Add throw.
                    komokuRows.Add(slip, new PelrinixKomokuRow() { BumonCode = TableGateway.FromDBString(reader, 3), Hizuke = (int)slip.Nyukinbi });
                    slips.Add(-id, slip);
                }
            }

            // Each slip still lacking a komoku row came from the payment reader. Its row is the
            // partner's row from the resolver, with Hizuke set to the payment date so date keys
            // and ranges work.
            foreach (BEH6300 slip in slips.Values.Where(s => !komokuRows.ContainsKey(s)).ToList())
            {
                PelrinixKomokuRow row = komoku.PartnerRow(slip.TokuisakiCode);
                row.Hizuke = (int)slip.Nyukinbi;
                komokuRows.Add(slip, row);
            }
            // Output ranges are applied first, then the bumon group filter on what remains; both
            // read each slip's row from komokuRows.
            List<BEH6300> kept = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, slips.Values, s => komokuRows[s]), s => komokuRows[s],
                condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            foreach (BEH6300 slip in kept)
            {
                // Resolve returns the code at index 0 and the name at index 1. These keys drive
                // the sorting and grouping below.
                string[] key1 = komoku.Resolve(condition.Key1, komokuRows[slip]);
                string[] key2 = komoku.Resolve(condition.Key2, komokuRows[slip]);
                slip.Key1Code = key1[0];
                slip.Key1Mei1 = key1[1];
                slip.Key2Code = key2[0];
                slip.Key2Mei1 = key2[1];
            }

            List<BEH6300> rows = new List<BEH6300>();
            // The period totals hold urikake, kariuke and maeuke at indexes 0 to 2 and the overall
            // total at index 3, with no key codes.
            BEH6300[] kikan = NewTotals(BEH6300.DataKubunType.KikanTotalKamokuUriage, BEH6300.DataKubunType.KikanTotalKamokuKariuke, BEH6300.DataKubunType.KikanTotalKamokuMaeuke,
                BEH6300.DataKubunType.KikanTotal, null, null);
            // A slip is listed only when some kind in s_Kinds reports data, so slips whose amounts
            // all fell outside the output kinds disappear. A slip with ExistDataSentakugai is
            // listed only when IsFukusyubetsu is set. Ordinal ordering on the key codes, with null
            // treated as empty, keeps rows of the same Key1 and Key2 together.
            IOrderedEnumerable<BEH6300> details = kept.Where(s => s_Kinds.Any(k => k.Item3(s)) && (!s.ExistDataSentakugai || condition.IsFukusyubetsu))
                .OrderBy(s => s.Key1Code ?? string.Empty, StringComparer.Ordinal).ThenBy(s => s.Key2Code ?? string.Empty, StringComparer.Ordinal);
            // Key3 picks the next sort keys: partner code then payment date, target billing date
            // then payment date, or payment date alone.
            details = condition.Key3 == KomokuID.Tokuisaki ? details.ThenBy(s => s.TokuisakiCode, StringComparer.Ordinal).ThenBy(s => (int)s.Nyukinbi)
                : condition.Key3 == KomokuID.TaishoSeikyubi ? details.ThenBy(s => (int)s.TaishoSeikyubi).ThenBy(s => (int)s.Nyukinbi)
                : details.ThenBy(s => (int)s.Nyukinbi);
            // The slip number is the last tie-break. GroupBy keeps the sorted order both of the
            // groups and within them, so each total follows its details.
            foreach (var group in details.ThenBy(s => s.DenpyoNo).GroupBy(s => s.Key1Code ?? string.Empty))
            {
                // Key1 totals take the code and name of the group's first detail.
                BEH6300[] key1 = NewTotals(BEH6300.DataKubunType.Key1TotalKamokuUriage, BEH6300.DataKubunType.Key1TotalKamokuKariuke, BEH6300.DataKubunType.Key1TotalKamokuMaeuke,
                    BEH6300.DataKubunType.Key1Total, group.First().Key1Code, group.First().Key1Mei1);
                foreach (var group2 in group.GroupBy(s => s.Key2Code ?? string.Empty))
                {
                    BEH6300 first = group2.First();
                    // NewTotals fills only Key1, so Key2 is copied from the first detail in the
                    // loop below.
                    BEH6300[] key2 = NewTotals(BEH6300.DataKubunType.Key2TotalKamokuUriage, BEH6300.DataKubunType.Key2TotalKamokuKariuke, BEH6300.DataKubunType.Key2TotalKamokuMaeuke,
                        BEH6300.DataKubunType.Key2Total, first.Key1Code, first.Key1Mei1);
                    foreach (BEH6300 total in key2)
                    {
                        total.Key2Code = first.Key2Code;
                        total.Key2Mei1 = first.Key2Mei1;
                    }
                    // When Key2 is set, a Header2 row opens each Key2 group.
                    if (hasKey2)
                    {
                        rows.Add(new BEH6300()
                        {
                            DataKubun = BEH6300.DataKubunType.Header2, IsFirstRow = true,
                            Key1Code = first.Key1Code, Key1Mei1 = first.Key1Mei1, Key2Code = first.Key2Code, Key2Mei1 = first.Key2Mei1,
                        });
                    }
                    foreach (BEH6300 detail in group2)
                    {
                        rows.Add(detail);
                        // Each detail is added to the Key2, Key1 and period totals, once to the
                        // slot of its kamoku and once to the overall slot 3. The kamoku slot is
                        // the detail's index in s_Kamokus, so KariukekinKanjo gives slot 1.
                        foreach (BEH6300[] totals in new[] { key2, key1, kikan })
                        {
                            Sum(totals[Array.IndexOf(s_Kamokus, detail.Kamoku)], detail);
                            Sum(totals[3], detail);
                        }
                    }
                    // Key2 and Key1 totals are always summed, but they are emitted only when the
                    // matching key is set.
                    if (hasKey2)
                    {
                        AddTotals(rows, key2);
                    }
                }
                if (hasKey1)
                {
                    AddTotals(rows, key1);
                }
            }
            // The period totals are always emitted; with no details, only the zero overall row is
            // added.
            AddTotals(rows, kikan);
            // In the Doretsu display, one SyubetsuTotal row follows for each kind whose data test
            // holds on the overall period total, in s_Kinds order, with the Sonota row including
            // Tesuryo. A Gokei row with the overall total comes last.
            if (condition.KingakuDisplayType == PaymentsDisplayType.Doretsu)
            {
                foreach (var kind in s_Kinds.Where(k => k.Item3(kikan[3])))
                {
                    rows.Add(new BEH6300() { DataKubun = BEH6300.DataKubunType.SyubetsuTotal, Syubetsu = kind.Item1, Kamoku = NSKamokuType.UriagekinKanjo, Gokei = kind.Item2(kikan[3]), Nyukingaku = kind.Item2(kikan[3]) });
                }
                rows.Add(new BEH6300() { DataKubun = BEH6300.DataKubunType.SyubetsuTotal, Syubetsu = BEH6300.SyubetsuType.Gokei, Kamoku = NSKamokuType.UriagekinKanjo, Gokei = kikan[3].Gokei, Nyukingaku = kikan[3].Gokei });
                // The Gokei row is always added just above, so First always finds a row, and the
                // flag marks the start of the summary.
                rows.Where(r => r.DataKubun == BEH6300.DataKubunType.SyubetsuTotal).First().IsFirstRow = true;
            }
            result.Target = rows;
            return result;
        }

        /// <summary>対象請求日（0 は請求なし）が条件の範囲に入るなら true（範囲の指定がなければ請求のない入金も入ります）</summary>
        private static bool InSeikyuRange(BEH6300Condition condition, int seikyubi)
        {
            // With no bound set, every date passes, 0 included. With any bound set, 0 fails, and
            // the date must be at least the start and, when an end is set, at most the end.
            return (condition.CalcSeikyuDateFrom.IsEmpty() && condition.CalcSeikyuDateTo.IsEmpty())
                || (seikyubi != 0 && seikyubi >= (int)condition.CalcSeikyuDateFrom && (condition.CalcSeikyuDateTo.IsEmpty() || seikyubi <= (int)condition.CalcSeikyuDateTo));
        }

        /// <summary>
        /// Maps a kamoku to its output flag; any kamoku other than UriagekinKanjo and
        /// KariukekinKanjo falls to IsOutputMaeuke.
        /// </summary>
        private static bool IsOutput(BEH6300Condition condition, NSKamokuType kamoku)
        {
            return kamoku == NSKamokuType.UriagekinKanjo ? condition.IsOutputUrikake : kamoku == NSKamokuType.KariukekinKanjo ? condition.IsOutputKariuke : condition.IsOutputMaeuke;
        }

        /// <summary>入金の種別（伝票の最初の行の種別が明細の種別です。手数料控除はその他）</summary>
        private static BEH6300.SyubetsuType ToSyubetsu(PaymentType type)
        {
            // FeeKoujo, and any type not listed, maps to Sonota.
            switch (type)
            {
                case PaymentType.Genkin: return BEH6300.SyubetsuType.Genkin;
                case PaymentType.Kogite: return BEH6300.SyubetsuType.Kogite;
                case PaymentType.Furikomi: return BEH6300.SyubetsuType.Furikomi;
                case PaymentType.Tegata: return BEH6300.SyubetsuType.Tegata;
                case PaymentType.Sosai: return BEH6300.SyubetsuType.Sosai;
                case PaymentType.Nebiki: return BEH6300.SyubetsuType.Nebiki;
                case PaymentType.Densai: return BEH6300.SyubetsuType.Densai;
                default: return BEH6300.SyubetsuType.Sonota;
            }
        }

        /// <summary>金額を種別の欄（出力しない種別は選択外、手数料控除はその他を出力するとき手数料）に足し、合計と入金額を足します。</summary>
        private static void Add(BEH6300 row, PaymentType type, decimal kingaku, BEH6300Condition condition)
        {
            // A fee deduction goes to Tesuryo and Gokei only when Sonota is output; otherwise it
            // goes through AddKingaku like any other type.
            if (type == PaymentType.FeeKoujo && condition.IsSonota)
            {
                row.Tesuryo += kingaku;
                row.Gokei += kingaku;
            }
            else
            {
                row.AddKingaku(type, kingaku, condition);
            }
            // Nyukingaku takes every amount, whichever column received it.
            row.Nyukingaku += kingaku;
        }

        /// <summary>科目（売掛・仮受・前受）の計と合計の行を作ります。</summary>
        private static BEH6300[] NewTotals(BEH6300.DataKubunType urikake, BEH6300.DataKubunType kariuke, BEH6300.DataKubunType maeuke, BEH6300.DataKubunType gokei, string code, string mei)
        {
            // The order urikake, kariuke, maeuke matches s_Kamokus, so a detail's kamoku index
            // finds its total. Slot 3 is the overall total, given Kamoku UriagekinKanjo, and Key2
            // is left unset.
            return new[] { urikake, kariuke, maeuke, gokei }.Select((kubun, i) => new BEH6300()
            {
                DataKubun = kubun,
                Syubetsu = BEH6300.SyubetsuType.Gokei,
                Kamoku = i < 3 ? s_Kamokus[i] : NSKamokuType.UriagekinKanjo,
                Key1Code = code,
                Key1Mei1 = mei,
            }).ToArray();
        }

        /// <summary>明細のある科目の計（最初の行に見出し）と、合計を付けます。</summary>
        private static void AddTotals(List<BEH6300> rows, BEH6300[] totals)
        {
            // During summing, HeaderId counts the details added, so a kamoku total is emitted only
            // if it received at least one detail, while the overall total always is. For example,
            // details only in urikake and maeuke give urikake, maeuke and overall rows, with
            // urikake marked as the first row.
            List<BEH6300> added = totals.Take(3).Where(total => total.HeaderId > 0).Concat(new[] { totals[3] }).ToList();
            // The count is cleared, so total rows leave with HeaderId 0.
            added.ForEach(total => total.HeaderId = 0);
            added[0].IsFirstRow = true;
            rows.AddRange(added);
        }

        /// <summary>
        /// Adds one detail into a total and increments HeaderId as the detail count that AddTotals
        /// tests.
        /// </summary>
        private static void Sum(BEH6300 total, BEH6300 detail)
        {
            total.AddKinds(detail);
            total.Tesuryo += detail.Tesuryo;
            total.Nyukingaku += detail.Nyukingaku;
            total.HeaderId++;
        }
    }
}
