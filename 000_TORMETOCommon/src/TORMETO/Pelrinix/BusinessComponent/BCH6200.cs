/*
 * Reads the rows to print on receipts, supplies the company name, customer lookup and last slip
 * number for the receipt screen. CalculateOutput picks the source from the print type. ReadNyukin
 * merges slips from the receipt table and the suspense/advance movements, both through
 * ReadReceipts, and sorts them by slip number. ReadKaisyu reads bills, filters them with
 * IsKaisyuTarget and skips those with nothing to print. ReadTokuisaki fills the customer columns
 * for both paths from a shared column layout, and GetSyubetsuMei names payment kinds from the
 * system settings.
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
    /// 領収書発行（H6200）のビジネスコンポーネントです。入金伝票（PelrinixNyukin）または請求（PelrinixSeikyu）から領収書にする行を読みます。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH6200 : ContextBoundObject
    {
        /// <summary>
        /// 条件の発行の種類に合わせて、領収書にする行を読みます。手書き用は行を読みません。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH6200>> CalculateOutput(BEH6200Condition condition)
        {
            List<BEH6200> list = new List<BEH6200>();
            BusinessEntityResult<List<BEH6200>> result = new BusinessEntityResult<List<BEH6200>>() { Target = list };
            // Print types other than these two return the empty list that was set as the result's
            // target.
            if (condition.PrintType == BEReceipt.PrintType.TsuchiTokutei)
            {
                // An input date or user filter is refused for this print type. An error is set and
                // the result keeps its empty list.
                if (PelrinixNyuryokuFilter.IsGiven(condition.InputFrom, condition.InputTo, condition.InputUser))
                {
                    result.SetErrorInfo("BCH62001", PelrinixNyuryokuFilter.Message("入金伝票"));
                    return result;
                }
                result.Target = ReadNyukin(condition);
            }
            else if (condition.PrintType == BEReceipt.PrintType.Kaisyu)
            {
                result.Target = ReadKaisyu(condition);
            }
            return result;
        }

        /// <summary>
        /// 入金を一伝票一行で読みます：売掛金の入金伝票（PelrinixNyukin）と、仮受金・前受金の受け入れ（PelrinixKariMaeIdo の発生）、
        /// 振替伝票を出す指定なら仮受金・前受金から売掛金（売掛を選んだとき）・前受金（前受を選んだとき）への振替です。
        /// 仮受金・前受金の明細には入金の種別がないので、種別のない入金と同じく「その他」の種別とします。
        /// </summary>
        private static List<BEH6200> ReadNyukin(BEH6200Condition condition)
        {
            List<BEH6200> list = new List<BEH6200>();
            List<short> kinds = new List<short>();
            // Turns each selected checkbox into the short codes of its payment kinds. The other
            // checkbox adds two kinds, Sonota and FeeKoujo.
            Action<bool, PaymentType[]> add = (on, types) => { if (on) { kinds.AddRange(types.Select(t => (short)t)); } };
            add(condition.IsGenkinNyukin, new[] { PaymentType.Genkin });
            add(condition.IsKogiteNyukin, new[] { PaymentType.Kogite });
            add(condition.IsFurikomiNyukin, new[] { PaymentType.Furikomi });
            add(condition.IsTegataNyukin, new[] { PaymentType.Tegata });
            add(condition.IsSosaiNyukin, new[] { PaymentType.Sosai });
            add(condition.IsNebiki, new[] { PaymentType.Nebiki });
            add(condition.IsOtherNyukin, new[] { PaymentType.Sonota, PaymentType.FeeKoujo });
            add(condition.IsDensaiNyukin, new[] { PaymentType.Densai });
            List<int> kamoku = new List<int>();
            if (condition.IsOutputKariuke) kamoku.Add((int)NSKamokuType.Kariuke);
            if (condition.IsOutputMaeuke) kamoku.Add((int)NSKamokuType.Maeuke);
            List<short> furikae = new List<short>();
            // The values 1 and 2 are passed to the movement query as transfer codes. They are
            // added only when transfer slips are requested together with the receivable or the
            // advance-receipt flag.
            if (condition.IsOutputFurikaeDenpyo && condition.IsOutputUrikake) furikae.Add(1);
            if (condition.IsOutputFurikaeDenpyo && condition.IsOutputMaeuke) furikae.Add(2);
            List<string> codes = condition.GetTokuisakiKobetsu();
            int from = condition.NyukinbiFrom.ToInt(), to = condition.NyukinbiTo.ToInt();

            if (condition.IsOutputUrikake)
            {
                using (IDataReader reader = new PelrinixNyukinGateway().SelectReceipts(from, to, condition.DenpyoNoFrom, condition.DenpyoNoTo, codes, kinds))
                {
                    ReadReceipts(reader, list, k => GetSyubetsuMei(condition.SysInfo, (PaymentType)short.Parse(k)));
                }
            }
            // Suspense and advance movements are read only when the other kind is selected and at
            // least one account or transfer code is chosen.
            if (condition.IsOtherNyukin && kamoku.Count + furikae.Count > 0)
            {
                using (IDataReader reader = new PelrinixKariMaeIdoGateway().SelectReceipts(from, to, condition.DenpyoNoFrom, condition.DenpyoNoTo, codes, kamoku, furikae))
                {
                    // The kind value is named by its prefix: the suspense account code gives 仮受金
                    // and anything else gives 前受金. A value that does not end in 0 gets the
                    // transfer suffix.
                    ReadReceipts(reader, list, k => (k.StartsWith(((int)NSKamokuType.Kariuke).ToString()) ? "仮受金" : "前受金") + (k.EndsWith("0") ? string.Empty : "からの振替"));
                }
            }
            // Rows from both sources are merged by slip number. OrderBy is stable, so equal
            // numbers keep their read order.
            return list.OrderBy(r => r.DenpyoNo).ToList();
        }

        /// <summary>入金の行（PelrinixNyukinGateway.SelectReceipts の列）を読み、種別の列の各値を name で摘要にします。</summary>
        private static void ReadReceipts(IDataReader reader, List<BEH6200> list, Func<string, string> name)
        {
            while (reader.Read())
            {
                BEH6200 row = new BEH6200()
                {
                    DenpyoNo = TableGateway.FromDBInt(reader, 0),
                    Nyukinbi = new IntDate(TableGateway.FromDBInt(reader, 1)),
                    TokuisakiCode = TableGateway.FromDBString(reader, 2),
                    NyukinGokei = ToDecimal(reader, 3),
                };
                // A receipt is printed for the full slip amount.
                row.Kingaku = row.NyukinGokei;
                // The kind column holds comma-separated values. Each is named through name, and
                // repeated names are shown once, so a slip with kinds a, a and b shows two names
                // joined by ・.
                row.Tekiyo = string.Join("・", TableGateway.FromDBString(reader, 4).Split(',').Select(name).Distinct());
                ReadTokuisaki(reader, 5, row);
                list.Add(row);
            }
        }

        /// <summary>請求（集金の得意先）を一請求一行で読みます。</summary>
        private static List<BEH6200> ReadKaisyu(BEH6200Condition condition)
        {
            List<BEH6200> list = new List<BEH6200>();
            // When no closing-day code is given, 0 is passed for both period bounds instead of the
            // condition's billing period.
            int seikyuFrom = condition.ShimebiCode != 0 ? condition.SeikyuKikanFrom.ToInt() : 0;
            int seikyuTo = condition.ShimebiCode != 0 ? condition.SeikyuKikanTo.ToInt() : 0;
            using (IDataReader reader = new PelrinixSeikyuGateway().SelectReceipts(seikyuFrom, seikyuTo, condition.KaisyuYoteibi.ToInt(), condition.GetTokuisakiKobetsu(),
                condition.SyuTantosyaFrom, condition.SyuTantosyaTo))
            {
                while (reader.Read())
                {
                    // A NULL payment kind is treated as Genkin and a NULL method as 1, matching
                    // the defaults that IsKaisyuTarget treats as collection.
                    PaymentType syubetsu = reader.IsDBNull(15) ? PaymentType.Genkin : (PaymentType)TableGateway.FromDBShort(reader, 15);
                    short hoho = reader.IsDBNull(16) ? (short)1 : TableGateway.FromDBShort(reader, 16);
                    if (!IsKaisyuTarget(condition, syubetsu, hoho))
                    {
                        continue;
                    }
                    decimal seikyu = ToDecimal(reader, 2);
                    decimal nyukin = ToDecimal(reader, 4);
                    BEH6200 row = new BEH6200()
                    {
                        TokuisakiCode = TableGateway.FromDBString(reader, 0),
                        KaisyuYoteibi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        // 請求残高は請求額から請求日の後の入金を引いたもの、回収予定額は請求額
                        Kingaku = condition.OutputKingaku == BEReceipt.OutputKingakuType.Kingaku ? seikyu - nyukin : seikyu,
                        NyukinGokei = seikyu - nyukin,
                        Tekiyo = GetSyubetsuMei(condition.SysInfo, syubetsu),
                        SyuTantosya = TableGateway.FromDBString(reader, 17) ?? string.Empty,
                    };
                    // Rows with nothing to print are skipped, for example a bill that is fully
                    // paid in balance mode.
                    if (row.Kingaku <= 0)
                    {
                        continue;
                    }
                    ReadTokuisaki(reader, 5, row);
                    list.Add(row);
                }
            }
            return list;
        }

        /// <summary>得意先の回収種別と回収方法（1 集金、2 郵送、ほかはその他）が条件で選ばれているかどうか。</summary>
        private static bool IsKaisyuTarget(BEH6200Condition condition, PaymentType syubetsu, short hoho)
        {
            bool kind;
            switch (syubetsu)
            {
                case PaymentType.Genkin: kind = condition.IsGenkinKaisyu; break;
                case PaymentType.Kogite: kind = condition.IsKogiteKaisyu; break;
                case PaymentType.Furikomi: kind = condition.IsFurikomiKaisyu; break;
                case PaymentType.Tegata: kind = condition.IsTegataKaisyu; break;
                case PaymentType.Sosai: kind = condition.IsSosaiKaisyu; break;
                case PaymentType.Densai: kind = condition.IsDensaiKaisyu; break;
                // Kinds without a checkbox here, such as Nebiki or Sonota, are never printed from
                // bills.
                default: kind = false; break;
            }
            if (!kind)
            {
                return false;
            }
            // 振込・相殺・電子記録債権は回収方法によらない
            if (syubetsu == PaymentType.Furikomi || syubetsu == PaymentType.Sosai || syubetsu == PaymentType.Densai)
            {
                return true;
            }
            return hoho == 1 ? condition.IsSyukin : hoho == 2 ? condition.IsYuso : condition.IsOtherKaisyu;
        }

        /// <summary>
        /// 得意先の名前と連絡先（PelrinixNyukinGateway.ReceiptTokuisakiColumns：得意先名１、得意先名２、住所１、住所２、郵便番号、電話番号、FAX番号、
        /// 先方担当者、敬称、先方担当者の敬称の順）を行に入れます。敬称の入っていない得意先は「様」のままです。
        /// </summary>
        private static void ReadTokuisaki(IDataRecord reader, int first, BEH6200 row)
        {
            row.TokuisakiMei1 = TableGateway.FromDBString(reader, first) ?? string.Empty;
            row.TokuisakiMei2 = TableGateway.FromDBString(reader, first + 1) ?? string.Empty;
            row.Jyusyo1 = TableGateway.FromDBString(reader, first + 2) ?? string.Empty;
            row.Jyusyo2 = TableGateway.FromDBString(reader, first + 3) ?? string.Empty;
            row.YubinBango = TableGateway.FromDBString(reader, first + 4) ?? string.Empty;
            row.TelNo = TableGateway.FromDBString(reader, first + 5) ?? string.Empty;
            row.FaxNo = TableGateway.FromDBString(reader, first + 6) ?? string.Empty;
            row.SenpoTantosyaMei = TableGateway.FromDBString(reader, first + 7) ?? string.Empty;
            // The two honorific fields keep the row's existing values when the column is NULL. The
            // other columns become the empty string.
            row.Keisyo = TableGateway.FromDBString(reader, first + 8) ?? row.Keisyo;
            row.Keisyo2 = TableGateway.FromDBString(reader, first + 9) ?? row.Keisyo2;
        }

        /// <summary>金額の列を読みます（NULL は 0）。</summary>
        private static decimal ToDecimal(IDataRecord reader, int index)
        {
            return reader.IsDBNull(index) ? 0m : Convert.ToDecimal(reader.GetValue(index));
        }

        /// <summary>入金種別の名前（システム管理情報の呼び名）</summary>
        private static string GetSyubetsuMei(BESysInfo sysInfo, PaymentType type)
        {
            // A missing settings object falls back to the names of a new BESysInfo. Kinds not
            // listed fall back to the Sonota name.
            BESysInfo names = sysInfo ?? new BESysInfo();
            switch (type)
            {
                case PaymentType.Genkin: return names.NyukinSyubetsuGenkinMei;
                case PaymentType.Kogite: return names.NyukinSyubetsuKogiteMei;
                case PaymentType.Furikomi: return names.NyukinSyubetsuFurikomiMei;
                case PaymentType.Tegata: return names.NyukinSyubetsuTegataMei;
                case PaymentType.Sosai: return names.NyukinSyubetsuSosaiMei;
                case PaymentType.Nebiki: return names.NyukinSyubetsuNebikiMei;
                case PaymentType.Densai: return names.NyukinSyubetsuDensaiMei;
                default: return names.NyukinSyubetsuSonotaMei;
            }
        }

        /// <summary>
        /// 入金伝票の最終番号を読みます（伝票がなければ 0）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEDNO>> FindDenpyoNo(BEDNOCondition condition)
        {
            int last = 0;
            using (IDataReader reader = new PelrinixNyukinGateway().SelectMaxDenpyoNo())
            {
                // With no row the number stays 0. The slip kind in the condition is returned
                // unchanged beside the number.
                if (reader.Read())
                {
                    last = Convert.ToInt32(reader.GetValue(0));
                }
            }
            return new BusinessEntityResult<List<BEDNO>>() { Target = new List<BEDNO>() { new BEDNO() { dno_dkbn = condition.dno_dkbn, dno_no = last } } };
        }

        /// <summary>
        /// 領収書に印字する自社名（社名・１はシステム管理情報の会社名、社名・２はその電話番号）を読みます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BESyamei> FindSyamei(BESyameiCondition condition)
        {
            BusinessEntityResult<BESysInfo> sysInfo = new BCPelrinixSysInfo().Get();
            // The settings status is copied. On an error its code and message are passed on and no
            // company name is set.
            BusinessEntityResult<BESyamei> result = new BusinessEntityResult<BESyamei>() { Status = sysInfo.Status };
            if (sysInfo.Status == BusinessStatus.Error)
            {
                result.SetErrorInfo(sysInfo.ErrorCode, sysInfo.ErrorMessage);
                return result;
            }
            BESyameiDetail detail = new BESyameiDetail() { Syamei1 = sysInfo.Target.CompanyName ?? string.Empty };
            // Syamei2 is set only when a phone number exists, and it gets the TEL prefix.
            if (!string.IsNullOrEmpty(sysInfo.Target.CompanyTel))
            {
                detail.Syamei2 = "TEL " + sysInfo.Target.CompanyTel;
            }
            result.Target = new BESyamei() { Ryosyusyo = detail };
            return result;
        }

        /// <summary>
        /// 得意先を一件読みます（見つからなければ空の一覧）。部門はマスターにないため、どの得意先も参照できます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEMasterTms>> FindTms(BEMasterTmsCondition condition)
        {
            List<BEMasterTms> list = new List<BEMasterTms>();
            // Only customers registered for the Tokui application type are matched. The closing
            // day is converted to a short.
            using (IDataReader reader = new PelrinixTokuisakiGateway().SelectByCode(condition.TorihikisakiCode, (short)PelrinixKanApplicationType.Tokui))
            {
                while (reader.Read())
                {
                    list.Add(new BEMasterTms()
                    {
                        TorihikisakiCode = TableGateway.FromDBString(reader, 0),
                        SeikyusakiCode = TableGateway.FromDBString(reader, 1),
                        SeikyuShimebi = Convert.ToInt16(reader.GetValue(2)),
                    });
                }
            }
            return new BusinessEntityResult<List<BEMasterTms>>() { Target = list };
        }
    }
}
