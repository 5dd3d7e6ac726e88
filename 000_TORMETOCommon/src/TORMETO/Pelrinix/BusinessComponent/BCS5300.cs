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
    /// 宛名ラベル（仕入先）に出す仕入先を仕入先マスター（PelrinixShiresaki）から選ぶビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS5300 : ContextBoundObject
    {
        /// <summary>
        /// 条件に合う仕入先を仕入先コードの順に返します。１つ目の条件（SelectedIndex が 0）は支払締日・主担当部門・
        /// 仕入先区分・仕入先コードの範囲と、支払明細書を出した（精算期間に精算のある）仕入先だけかで、
        /// ２つ目は検索項目１～５の範囲・支払先だけか・仕入先コードの個別の指定で選びます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES5300>> CalculateOutput(BES5300Condition condition)
        {
            List<KeyValuePair<string, object>> equals = new List<KeyValuePair<string, object>>();
            List<string[]> ranges = new List<string[]>();
            List<string> codes = new List<string>();
            bool onlyShiharaisaki = false;
            int seisanFrom = 0;
            int seisanTo = 0;
            if (condition.SelectedIndex == 0)
            {
                equals.AddRange(AtenaLabelRows.ShimebiBumonEquals(condition));
                string kubunColumn = KubunColumn(condition.SelectedShiresakiKubun);
                // すべて 0 の区分コードは「全指定」です。
                if (kubunColumn != null && !string.IsNullOrEmpty(condition.ShiresakiKubun) && condition.ShiresakiKubun.Trim('0').Length > 0)
                {
                    equals.Add(new KeyValuePair<string, object>(kubunColumn, condition.ShiresakiKubun));
                }
                ranges.Add(new[] { "ShiresakiCode", condition.ShiresakiFrom, condition.ShiresakiTo });
                if (condition.IsPrintedShiharai)
                {
                    seisanFrom = (int)condition.SeisanKikanFrom;
                    seisanTo = (int)condition.SeisanKikanTo;
                    if (seisanFrom == 0 && seisanTo == 0)
                    {
                        // 期間のない指定は、精算のある仕入先すべてです。
                        seisanTo = 99991231;
                    }
                }
            }
            else
            {
                onlyShiharaisaki = condition.OutputOnlyShiharai;
                ranges.AddRange(AtenaLabelRows.SelectRanges(condition, item => item == KomokuID.Shiresaki ? "ShiresakiCode"
                    : item == KomokuID.Bumon ? "SyuBumon"
                    : item == KomokuID.Tanto ? "SyuTantosya"
                    : KubunColumn(item)));
                codes.AddRange(new[] { condition.ShiresakiKobetsu1, condition.ShiresakiKobetsu2, condition.ShiresakiKobetsu3,
                    condition.ShiresakiKobetsu4, condition.ShiresakiKobetsu5, condition.ShiresakiKobetsu6, condition.ShiresakiKobetsu7,
                    condition.ShiresakiKobetsu8, condition.ShiresakiKobetsu9, condition.ShiresakiKobetsu10, condition.ShiresakiKobetsu11,
                    condition.ShiresakiKobetsu12 }.Where(c => !string.IsNullOrEmpty(c)).Distinct());
            }

            List<BES5300> rows = new List<BES5300>();
            using (IDataReader reader = new PelrinixShiresakiGateway().SelectForLabel(equals, ranges, codes, onlyShiharaisaki, seisanFrom, seisanTo))
            {
                while (reader.Read())
                {
                    rows.Add(AtenaLabelRows.ReadAddress(reader, new BES5300()
                    {
                        ShiresakiCode = TableGateway.FromDBString(reader, 0),
                        ShiresakiMei1 = TableGateway.FromDBString(reader, 1),
                        ShiresakiMei2 = TableGateway.FromDBString(reader, 2),
                    }));
                }
            }
            return new BusinessEntityResult<List<BES5300>>() { Target = rows };
        }

        /// <summary>仕入先区分１～５の項目IDの列（ほかは null）</summary>
        private static string KubunColumn(KomokuID id)
        {
            switch (id)
            {
                case KomokuID.ShiresakiKubun1: return "ShiresakiKubun1";
                case KomokuID.ShiresakiKubun2: return "ShiresakiKubun2";
                case KomokuID.ShiresakiKubun3: return "ShiresakiKubun3";
                case KomokuID.ShiresakiKubun4: return "ShiresakiKubun4";
                case KomokuID.ShiresakiKubun5: return "ShiresakiKubun5";
                default: return null;
            }
        }
    }
}
