/*
 * Maps each payment kind onto its column in the collection and payment schedule reports. One
 * method tests whether the print condition selects a kind, another adds an amount into that kind's
 * column of a row, and a third turns a payment account number into the report's key triple. The
 * selection test and the adding step are separate calls, so a kind with no column is always
 * printed and is summed into the Sosai column.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 回収予定表・支払予定表の、支払（入金）種別ごとの欄と、支払の科目の扱いです。
    /// </summary>
    internal static class PaymentKindColumns
    {
        /// <summary>種別が印刷条件で選ばれていれば true です（欄のない種別はいつも出します）。</summary>
        internal static bool IsSelected(IPaymentKindCondition condition, PaymentType type)
        {
            switch (type)
            {
                case PaymentType.Genkin: return condition.IsGenkin;
                case PaymentType.Kogite: return condition.IsKogite;
                case PaymentType.Furikomi: return condition.IsFurikomi;
                case PaymentType.Tegata: return condition.IsTegata;
                case PaymentType.Sosai: return condition.IsSosai;
                case PaymentType.Densai: return condition.IsDensai;
                default: return true;
            }
        }

        /// <summary>支払の科目（0 買掛金・1 未払金・2 前払金）を、帳票のキーのコード・名称１・名称２にします。</summary>
        internal static string[] Kamoku(short kamoku)
        {
            string[] names = { "買掛金", "未払金", "前払金" };
            // A number outside 0 to 2, negatives included, keeps its text as the code and gets a
            // null name; for example, 5 gives {"5", null, null}. The third slot is always null,
            // and 1 gives {"1", "未払金", null}.
            return new[] { kamoku.ToString(), kamoku >= 0 && kamoku < names.Length ? names[kamoku] : null, null };
        }

        /// <summary>金額を種別の欄に加えます（欄のない種別は相殺の欄です）。</summary>
        internal static void Add(IPaymentKindAmounts row, PaymentType type, decimal amount)
        {
            switch (type)
            {
                case PaymentType.Genkin: row.Genkin += amount; break;
                case PaymentType.Kogite: row.Kogite += amount; break;
                case PaymentType.Furikomi: row.Furikomi += amount; break;
                case PaymentType.Tegata: row.Tegata += amount; break;
                case PaymentType.Densai: row.Densai += amount; break;
                // Sosai has no case of its own and lands here, along with every kind not listed
                // above. IsSelected does test Sosai separately, so the two switches are not
                // symmetric.
                default: row.Sosai += amount; break;
            }
        }
    }
}
