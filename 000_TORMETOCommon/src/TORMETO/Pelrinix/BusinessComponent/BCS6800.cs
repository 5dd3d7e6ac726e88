using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 発生記録請求一覧表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS6800 : ContextBoundObject
    {
        /// <summary>登録内容に不備がある記録請求のチェック欄の印</summary>
        internal const string ErrorMark = "＊";

        /// <summary>
        /// 記録請求日が支払日の電子記録債務の支払を支払先・支払期日ごとの記録請求にして、会社口座ごとに返します。
        /// 画面用（isOutput が false）は会社口座の見出し（明細）、記録請求の２段（記録請求親・記録請求データ通番）、会社口座の計（記録請求総合計）の順、
        /// 印刷用は会社口座の見出し（Kikan）、記録請求１行（SiharaiPerKinyuKikan）、会社口座の計（SaikenGokeiPerKinyukikan）、最後に総合計（TotalKingaku）です。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES6800>> CalculateOutput(BES6800Condition condition, bool isOutput)
        {
            var result = new BusinessEntityResult<List<BES6800>>();
            var rows = new List<BES6800>();
            var total = new BES6800() { DataKubun = BES6800.DataKubunType.TotalKingaku };
            foreach (var koza in this.ReadKirokuSeikyu(condition, condition.KaisyaKozaCodeFrom, condition.KaisyaKozaCodeTo).GroupBy(row => row.KaisyaKozaCode))
            {
                BES6800 header = koza.First().Header;
                rows.Add(header);
                var kozaTotal = new BES6800()
                {
                    DataKubun = BES6800.DataKubunType.記録請求総合計,
                    KaisyaKozaId = header.KaisyaKozaId,
                    KaisyaKozaCode = header.KaisyaKozaCode,
                };
                foreach (var claim in koza)
                {
                    if (isOutput)
                    {
                        rows.Add(claim.Detail);
                    }
                    else
                    {
                        BES6800 parent = (BES6800)claim.Detail.Clone();
                        parent.DataKubun = BES6800.DataKubunType.記録請求親;
                        BES6800 child = (BES6800)claim.Detail.Clone();
                        child.DataKubun = BES6800.DataKubunType.記録請求データ通番;
                        rows.Add(parent);
                        rows.Add(child);
                    }
                    kozaTotal.Saiken += claim.Detail.Saiken;
                    kozaTotal.Kensu++;
                }
                rows.Add(kozaTotal);
                total.Saiken += kozaTotal.Saiken;
                total.Kensu += kozaTotal.Kensu;
            }
            if (isOutput && rows.Count > 0)
            {
                rows.Add(total);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// 発生記録請求データにする、会社口座（bankAccountInfo の法人口座）の記録請求（支払先・支払期日ごとに１行）を返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES6800>> ReadOutput(BES6800Condition condition, BEBankAccountInformation bankAccountInfo)
        {
            var result = new BusinessEntityResult<List<BES6800>>();
            string code = bankAccountInfo == null || bankAccountInfo.BankAccount == null ? null : bankAccountInfo.BankAccount.Code;
            if (string.IsNullOrEmpty(code))
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCS68001", "会社口座が指定されていません。");
                return result;
            }
            result.Target = this.ReadKirokuSeikyu(condition, code, code).Select(claim => claim.Detail).ToList();
            return result;
        }

        /// <summary>記録請求（会社口座の見出しと記録請求１行の組）を読みます。</summary>
        private List<Claim> ReadKirokuSeikyu(BES6800Condition condition, string kozaFrom, string kozaTo)
        {
            var claims = new List<Claim>();
            var headers = new Dictionary<string, BES6800>();
            string jisyaUserNo = condition.SysInfo == null ? string.Empty : condition.SysInfo.DensaiNetUserNo ?? string.Empty;
            using (IDataReader reader = new PelrinixShiresakiDensaiGateway().SelectKirokuSeikyu((int)condition.Seikyubi, (short)PaymentType.Densai,
                kozaFrom, kozaTo, condition.OutputSort == BES6800.OutputSortType.KinyukikanJun))
            {
                while (reader.Read())
                {
                    string kozaCode = TableGateway.FromDBString(reader, 4).TrimEnd();
                    BES6800 header;
                    if (!headers.TryGetValue(kozaCode, out header))
                    {
                        AccountKind kozaKind = (AccountKind)TableGateway.FromDBShort(reader, 23);
                        header = new BES6800()
                        {
                            DataKubun = BES6800.DataKubunType.明細,
                            KaisyaKozaId = TableGateway.FromDBInt(reader, 15),
                            KaisyaKozaCode = kozaCode,
                            KinyukikanCode = TableGateway.FromDBString(reader, 17).TrimEnd(),
                            KinyukikanMei = TableGateway.FromDBString(reader, 18),
                            KinyukikanKana = TableGateway.FromDBString(reader, 19),
                            MiseBango = TableGateway.FromDBString(reader, 20).TrimEnd(),
                            ShitenMei = TableGateway.FromDBString(reader, 21),
                            ShitenKana = TableGateway.FromDBString(reader, 22),
                            YokinSyumoku = kozaKind,
                            YokinSyumokuMei = kozaKind.GetEnumFieldText(),
                            KozaBango = TableGateway.FromDBString(reader, 24).TrimEnd(),
                            DensaiNetUserNo = jisyaUserNo,
                            ShiharaisakiMei1 = TableGateway.FromDBString(reader, 16),
                        };
                        headers.Add(kozaCode, header);
                    }
                    AccountKind kind = (AccountKind)TableGateway.FromDBShort(reader, 11);
                    var detail = new BES6800()
                    {
                        DataKubun = BES6800.DataKubunType.SiharaiPerKinyuKikan,
                        KaisyaKozaId = header.KaisyaKozaId,
                        KaisyaKozaCode = kozaCode,
                        ShiharaisakiCode = TableGateway.FromDBString(reader, 0),
                        ShiharaiKijitsu = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        Saiken = reader.IsDBNull(2) ? 0m : reader.GetDecimal(2),
                        ShiharaisakiMei1 = TableGateway.FromDBString(reader, 3),
                        KinyukikanCode = TableGateway.FromDBString(reader, 5).TrimEnd(),
                        KinyukikanMei = TableGateway.FromDBString(reader, 6),
                        KinyukikanKana = TableGateway.FromDBString(reader, 7),
                        MiseBango = TableGateway.FromDBString(reader, 8).TrimEnd(),
                        ShitenMei = TableGateway.FromDBString(reader, 9),
                        ShitenKana = TableGateway.FromDBString(reader, 10),
                        YokinSyumoku = kind,
                        YokinSyumokuMei = kind.GetEnumFieldText(),
                        KozaBango = TableGateway.FromDBString(reader, 12).TrimEnd(),
                        DensaiNetUserNo = TableGateway.FromDBString(reader, 13).TrimEnd(),
                        ShiharaisakiKana = TableGateway.FromDBString(reader, 14),
                    };
                    claims.Add(new Claim() { Header = header, Detail = detail });
                }
            }
            if (condition.IsMasterSansyo)
            {
                this.ReferBankMaster(claims.Select(claim => claim.Detail));
            }
            foreach (var claim in claims)
            {
                BES6800 detail = claim.Detail;
                if (string.IsNullOrEmpty(detail.DensaiNetUserNo) || string.IsNullOrEmpty(detail.KinyukikanCode)
                    || string.IsNullOrEmpty(detail.MiseBango) || string.IsNullOrEmpty(detail.KozaBango) || detail.ShiharaiKijitsu.IsEmpty())
                {
                    detail.CheckMark = ErrorMark;
                }
            }
            return claims;
        }

        /// <summary>
        /// 支払先の金融機関・支店の名前とカナを、銀行マスター（[銀行]・[銀行支店]）にあるものに置き換えます。
        /// </summary>
        private void ReferBankMaster(IEnumerable<BES6800> details)
        {
            PayeeBankMaster.Refer(details, detail => detail.KinyukikanCode, detail => detail.MiseBango, (detail, bank, branch) =>
            {
                detail.KinyukikanMei = bank.Name;
                detail.KinyukikanKana = bank.Kana;
                if (branch != null)
                {
                    detail.ShitenMei = branch.Name;
                    detail.ShitenKana = branch.Kana;
                }
            });
        }

        /// <summary>記録請求１件（会社口座の見出しと記録請求の行）</summary>
        private class Claim
        {
            public BES6800 Header { get; set; }

            public BES6800 Detail { get; set; }

            public string KaisyaKozaCode { get { return this.Header.KaisyaKozaCode; } }
        }
    }
}
