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
    /// 仕入明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS4A00 : ContextBoundObject
    {
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>集計項目１に使える項目</summary>
        private static readonly KomokuID[] s_Key1 =
        {
            KomokuID.None, KomokuID.Key1_Shiresaki, KomokuID.Key1_Syohin, KomokuID.Key1_Bumon, KomokuID.Key1_Tantosya,
            KomokuID.Key1_Shirebi, KomokuID.Key1_Pro, KomokuID.Key1_Soko, KomokuID.Key1_Denku, KomokuID.Key1_Ku,
        };

        /// <summary>
        /// 仕入日が範囲内の同時入力伝票の仕入の明細（売上だけの行は除きます）を、対象の伝区・科目のものだけ、集計項目１・集計項目２
        /// （仕入先または商品）ごとに、キー２の見出し・明細（伝票の順）・（仕入先別なら伝票ごとの伝票計：金額と消費税）・キー２の計と消費税の順に並べ、
        /// 集計項目１があればその計と消費税を、最後に期間の合計と消費税を付けます。税率別内訳を出すなら、伝票計と計の前に税率ごとの内訳を付けます。範囲指定は仕入先・商品・部門・担当者だけです。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES4A00>> CalculateOutput(BES4A00Condition condition)
        {
            BusinessEntityResult<List<BES4A00>> result = new BusinessEntityResult<List<BES4A00>>();
            if (!s_Key1.Contains(condition.Key1))
            {
                return Error(result, "BCS4A001", "仕入明細表はこの分類項目で集計できません。");
            }
            if (condition.Key2 != KomokuID.Key2_Shire && condition.Key2 != KomokuID.Key2_Syohin)
            {
                return Error(result, "BCS4A002", "仕入明細表の分類項目（別明細）は仕入先か商品です。");
            }
            KomokuID[] ids = { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 };
            string[] froms = { condition.Hani1From, condition.Hani2From, condition.Hani3From, condition.Hani4From, condition.Hani5From };
            string[] tos = { condition.Hani1To, condition.Hani2To, condition.Hani3To, condition.Hani4To, condition.Hani5To };
            List<Func<BES4A00, bool>> ranges = new List<Func<BES4A00, bool>>();
            for (int i = 0; i < ids.Length; i++)
            {
                if (ids[i] == KomokuID.None)
                {
                    continue;
                }
                Func<BES4A00, string> value = RangeValue(ids[i]);
                if (value == null)
                {
                    return Error(result, "BCS4A003", "仕入明細表はこの項目で範囲を指定できません。");
                }
                string from = froms[i], to = tos[i];
                ranges.Add(row => (string.IsNullOrEmpty(from) || string.CompareOrdinal(value(row) ?? string.Empty, from) >= 0)
                    && (string.IsNullOrEmpty(to) || string.CompareOrdinal(value(row) ?? string.Empty, to) <= 0));
            }
            Dictionary<Denku, bool> denkuTarget = new Dictionary<Denku, bool>()
            {
                { Denku.KakeKau, condition.IsKakeGai }, { Denku.Genkin, condition.IsGenkin }, { Denku.Card, condition.IsCard },
                { Denku.Sonota, condition.IsOther }, { Denku.Naisei, condition.IsNaisei }, { Denku.Keiyaku, condition.IsKeiyaku },
            };

            List<BES4A00> lines = new List<BES4A00>();
            using (IDataReader reader = new PelrinixDojiGateway().SelectForList(
                0, 0, (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 0 : (int)condition.CalcDateTo, 0, 0, 0, 0, 0, 0, true, true))
            {
                while (reader.Read())
                {
                    if ((DojiDetailSyoriType)TableGateway.FromDBShort(reader, M + 0) == DojiDetailSyoriType.Uriage)
                    {
                        continue;
                    }
                    int denkuValue;
                    Denku denku = int.TryParse(TableGateway.FromDBString(reader, 14), out denkuValue) ? (Denku)denkuValue : Denku.KakeKau;
                    bool target;
                    if (!denkuTarget.TryGetValue(denku, out target) || !target)
                    {
                        continue;
                    }
                    FlId kamoku = reader.IsDBNull(N + 6) ? FlId.Shire : (FlId)TableGateway.FromDBShort(reader, N + 6);
                    if ((condition.KmkFlg == KmkFlg.仕入 && kamoku != FlId.Shire) || (condition.KmkFlg == KmkFlg.仕入以外 && kamoku != FlId.ShireIgai))
                    {
                        continue;
                    }
                    BES4A00 line = new BES4A00()
                    {
                        DataKubun = BES4A00.DataKubunType.スポット,
                        HeaderId = TableGateway.FromDBInt(reader, 0),
                        Shirebi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        Seisanbi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        DenpyoNo = TableGateway.FromDBInt(reader, 6),
                        DenpyoNo2 = TableGateway.FromDBString(reader, 8),
                        ShiresakiCode = TableGateway.FromDBString(reader, 11),
                        Denku = denku,
                        TantosyaCode = TableGateway.FromDBString(reader, 19),
                        BumonCode = TableGateway.FromDBString(reader, 20),
                        Tekiyo = TableGateway.FromDBString(reader, 21),
                        ProCode = TableGateway.FromDBString(reader, 22),
                        MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 2),
                        Ku = (Ku)TableGateway.FromDBShort(reader, M + 3),
                        SyohinCode = TableGateway.FromDBString(reader, M + 4),
                        SyohinMei = TableGateway.FromDBString(reader, M + 5),
                        SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                        KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                        Color = TableGateway.FromDBString(reader, M + 8),
                        Size = TableGateway.FromDBString(reader, M + 9),
                        SokoCode = TableGateway.FromDBString(reader, M + 10),
                        SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                        TankaKeta = TableGateway.FromDBShort(reader, M + 12),
                        TaniKubun = (PkbnType)TableGateway.FromDBShort(reader, M + 27),
                        LotNo = TableGateway.FromDBString(reader, M + 28),
                        LotLimit = new IntDate(TableGateway.FromDBInt(reader, M + 29)),
                        Irisu = reader.GetDecimal(M + 30),
                        Hakosu = reader.GetDecimal(M + 31),
                        Suryo = reader.GetDecimal(M + 32),
                        Tani = TableGateway.FromDBString(reader, M + 33),
                        TaniKubun1Suryo = reader.GetDecimal(M + 34),
                        TaniKubun1Tani = TableGateway.FromDBString(reader, M + 35),
                        Tanka = reader.GetDecimal(M + 36),
                        Kingaku = reader.GetDecimal(M + 37),
                        SotoZeigaku = reader.GetDecimal(M + 38),
                        SyohinKomoku1 = reader.GetDecimal(M + 39),
                        SyohinKomoku2 = reader.GetDecimal(M + 40),
                        SyohinKomoku3 = reader.GetDecimal(M + 41),
                        ShireKomoku1 = reader.GetDecimal(M + 45),
                        ShireKomoku2 = reader.GetDecimal(M + 46),
                        ShireKomoku3 = reader.GetDecimal(M + 47),
                        Biko = TableGateway.FromDBString(reader, M + 49),
                        ShiresakiMei1 = TableGateway.FromDBString(reader, N + 4),
                        ShiresakiMei2 = TableGateway.FromDBString(reader, N + 5),
                        ShireKamoku = kamoku,
                    };
                    line.IrisuKeta = line.SuryoKeta;
                    line.HakosuKeta = line.SuryoKeta;
                    line.TaniKubun1SuryoKeta = line.SuryoKeta;
                    line.MasterKubunSyohin = line.MasterKubun;
                    line.SotoZeiGokei = line.SotoZeigaku;
                    line.Gokei = line.Kingaku + line.SotoZeigaku;
                    // 明細は税率を持たないので、金額と外税の比から百分率の税率（整数）を求めます（税のない明細は 0：非課税）
                    line.ZeiRitsu = line.Kingaku != 0 ? Math.Round(line.SotoZeigaku * 100 / line.Kingaku, 0, MidpointRounding.AwayFromZero) : 0;
                    if (!ranges.All(range => range(line)))
                    {
                        continue;
                    }
                    SetKey(line, condition.Key1, out string key1Code, out string key1Mei1);
                    line.Key1Code = key1Code;
                    line.Key1Mei1 = key1Mei1;
                    bool bySyohin = condition.Key2 == KomokuID.Key2_Syohin;
                    line.Key2Code = bySyohin ? line.SyohinCode : line.ShiresakiCode;
                    line.Key2Mei1 = bySyohin ? line.SyohinMei : line.ShiresakiMei1;
                    line.Key2Mei2 = bySyohin ? line.SyohinMei2 : line.ShiresakiMei2;
                    lines.Add(line);
                }
            }

            // 税率別の内訳は、税率別内訳を出す条件のときだけ作ります
            bool byRate = condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake;
            List<BES4A00> rows = new List<BES4A00>();
            foreach (IGrouping<string, BES4A00> key1 in lines.GroupBy(l => l.Key1Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                BES4A00 k1 = key1.First();
                foreach (IGrouping<string, BES4A00> key2 in key1.GroupBy(l => l.Key2Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    BES4A00 k2 = key2.First();
                    rows.Add(new BES4A00()
                    {
                        DataKubun = BES4A00.DataKubunType.通常,
                        Key1Code = k1.Key1Code, Key1Mei1 = k1.Key1Mei1,
                        Key2Code = k2.Key2Code, Key2Mei1 = k2.Key2Mei1, Key2Mei2 = k2.Key2Mei2,
                        ShiresakiCode = k2.ShiresakiCode, ShiresakiMei1 = k2.ShiresakiMei1, ShiresakiMei2 = k2.ShiresakiMei2,
                        Denku = Denku.Null,
                    });
                    foreach (IGrouping<int, BES4A00> denpyo in key2.OrderBy(l => (int)l.Shirebi).ThenBy(l => l.DenpyoNo).GroupBy(l => l.HeaderId))
                    {
                        bool first = true;
                        foreach (BES4A00 line in denpyo)
                        {
                            line.IsFirstMeisai = first || !condition.CanUseDenkei;
                            first = false;
                            rows.Add(line);
                        }
                        if (condition.CanUseDenkei)
                        {
                            BES4A00 head = denpyo.First();
                            foreach (BES4A00 row in Totals(denpyo, head, byRate, BES4A00.DataKubunType.伝票１行目税率, BES4A00.DataKubunType.伝票２行目税率,
                                BES4A00.DataKubunType.伝票１行目, BES4A00.DataKubunType.伝票２行目))
                            {
                                row.HeaderId = head.HeaderId;
                                row.DenpyoNo = head.DenpyoNo;
                                row.Shirebi = head.Shirebi;
                                row.ShireKamoku = head.ShireKamoku;
                                rows.Add(row);
                            }
                        }
                    }
                    rows.AddRange(Totals(key2, k2, byRate, BES4A00.DataKubunType.ブレイク１計, BES4A00.DataKubunType.ブレイク１税率小,
                        BES4A00.DataKubunType.計１, BES4A00.DataKubunType.ブレイク１小));
                }
                if (condition.Key1 != KomokuID.None)
                {
                    foreach (BES4A00 row in Totals(key1, k1, byRate, BES4A00.DataKubunType.ブレイク２計, BES4A00.DataKubunType.ブレイク２税率小,
                        BES4A00.DataKubunType.計２, BES4A00.DataKubunType.ブレイク２小))
                    {
                        row.Key2Code = null;
                        row.Key2Mei1 = null;
                        rows.Add(row);
                    }
                }
            }
            if (lines.Count > 0)
            {
                rows.AddRange(Totals(lines, null, byRate, BES4A00.DataKubunType.ブレイク３計, BES4A00.DataKubunType.ブレイク３税率小,
                    BES4A00.DataKubunType.計３, BES4A00.DataKubunType.ブレイク３小));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// 計の行を作ります：税率別内訳（byRate のとき、税率ごとに金額の行と消費税の行）、続けて計（金額）と消費税の行です。
        /// 最初の行（内訳があれば最初の内訳、なければ計）が見出し（【…計】）を持つ行です。
        /// </summary>
        private static List<BES4A00> Totals(IEnumerable<BES4A00> lines, BES4A00 keys, bool byRate,
            BES4A00.DataKubunType rateKubun, BES4A00.DataKubunType rateTaxKubun, BES4A00.DataKubunType kubun, BES4A00.DataKubunType taxKubun)
        {
            List<BES4A00> totals = new List<BES4A00>();
            if (byRate)
            {
                foreach (IGrouping<decimal, BES4A00> rate in lines.GroupBy(l => l.ZeiRitsu).OrderByDescending(g => g.Key))
                {
                    BES4A00 amount = Sum(rate, rateKubun, keys);
                    amount.ZeiRitsu = rate.Key;
                    totals.Add(amount);
                    BES4A00 tax = Sum(rate, rateTaxKubun, keys);
                    tax.ZeiRitsu = rate.Key;
                    totals.Add(tax);
                }
            }
            totals.Add(Sum(lines, kubun, keys));
            totals.Add(Sum(lines, taxKubun, keys));
            totals[0].IsTopTotal = true;
            return totals;
        }

        /// <summary>範囲を指定できる項目の、明細の値を返します（指定できない項目は null）。</summary>
        private static Func<BES4A00, string> RangeValue(KomokuID id)
        {
            switch (id)
            {
                case KomokuID.Key2_Shire: return l => l.ShiresakiCode;
                case KomokuID.Key2_Syohin: return l => l.SyohinCode;
                case KomokuID.Key1_Bumon: return l => l.BumonCode;
                case KomokuID.Key1_Tantosya: return l => l.TantosyaCode;
                default: return null;
            }
        }

        /// <summary>集計項目１の値（コード、名称）を明細から取ります（集計項目１がなければコードは空文字）。</summary>
        private static void SetKey(BES4A00 line, KomokuID key, out string code, out string mei1)
        {
            mei1 = null;
            switch (key)
            {
                case KomokuID.Key1_Shiresaki: code = line.ShiresakiCode; mei1 = line.ShiresakiMei1; break;
                case KomokuID.Key1_Syohin: code = line.SyohinCode; mei1 = line.SyohinMei; break;
                case KomokuID.Key1_Bumon: code = line.BumonCode; break;
                case KomokuID.Key1_Tantosya: code = line.TantosyaCode; break;
                case KomokuID.Key1_Shirebi: code = ((int)line.Shirebi).ToString(); break;
                case KomokuID.Key1_Pro: code = line.ProCode; break;
                case KomokuID.Key1_Soko: code = line.SokoCode; break;
                case KomokuID.Key1_Denku: code = ((int)line.Denku).ToString(); break;
                case KomokuID.Key1_Ku: code = ((int)line.Ku).ToString(); break;
                default: code = string.Empty; break;
            }
        }

        /// <summary>
        /// 数量・金額・消費税・合計を合計した行を作ります（キーの値は keys から取ります）。消費税の行（伝票２行目・ブレイク小とその税率別）は金額に消費税を入れます。
        /// 金額の行は外税を出す行（ZeiCalcOutput が外税）です。
        /// </summary>
        private static BES4A00 Sum(IEnumerable<BES4A00> lines, BES4A00.DataKubunType kubun, BES4A00 keys)
        {
            decimal kingaku = lines.Sum(l => l.Kingaku);
            decimal zei = lines.Sum(l => l.SotoZeigaku);
            bool taxRow = kubun == BES4A00.DataKubunType.伝票２行目 || kubun == BES4A00.DataKubunType.伝票２行目税率
                || kubun == BES4A00.DataKubunType.ブレイク１小 || kubun == BES4A00.DataKubunType.ブレイク２小 || kubun == BES4A00.DataKubunType.ブレイク３小
                || kubun == BES4A00.DataKubunType.ブレイク１税率小 || kubun == BES4A00.DataKubunType.ブレイク２税率小 || kubun == BES4A00.DataKubunType.ブレイク３税率小;
            return new BES4A00()
            {
                DataKubun = kubun,
                Key1Code = keys != null ? keys.Key1Code : null,
                Key1Mei1 = keys != null ? keys.Key1Mei1 : null,
                Key2Code = keys != null ? keys.Key2Code : null,
                Key2Mei1 = keys != null ? keys.Key2Mei1 : null,
                Key2Mei2 = keys != null ? keys.Key2Mei2 : null,
                Denku = Denku.Null,
                Suryo = taxRow ? 0 : lines.Sum(l => l.Suryo),
                SuryoKeta = lines.Select(l => l.SuryoKeta).DefaultIfEmpty(0).Max(),
                Kingaku = taxRow ? zei : kingaku,
                SotoZeigaku = zei,
                SotoZeiGokei = zei,
                Gokei = kingaku + zei,
                ZeiCalcOutput = taxRow ? ZeiCalcOutputType.None : ZeiCalcOutputType.Sotozei,
            };
        }

        private static BusinessEntityResult<List<BES4A00>> Error(BusinessEntityResult<List<BES4A00>> result, string code, string message)
        {
            // 誤りでも行の一覧は空で返します（印刷は状態を見る前に件数を読みます）
            result.Target = new List<BES4A00>();
            result.Status = BusinessStatus.Error;
            result.SetErrorInfo(code, message);
            return result;
        }
    }
}
