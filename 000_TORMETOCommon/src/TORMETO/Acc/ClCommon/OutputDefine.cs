/*
 * Builds the asterisk strings that output shows in place of locked account, sub-account, middle
 * and small account codes, sized from the company's code lengths. It also holds a fixed string for
 * locked account names.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 帳票の出力で共通の定義です。
    /// </summary>
    public static class OutputDefine
    {
        /// <summary>ロックした科目コードの表示（会社の科目コードの桁数の *）</summary>
        public static string LockString_KmkCode(BEComp comp)
        {
            // The mask has exactly as many characters as the code length. A length of 0 gives an
            // empty string, and a negative length makes the string constructor throw.
            return new string('*', comp.KmkCodeLength);
        }

        /// <summary>ロックした科目コードの表示（科目コードの桁数の *）</summary>
        public static string LockString_KmkCode(short kmkCodeLength)
        {
            return new string('*', kmkCodeLength);
        }

        /// <summary>ロックした科目名の表示</summary>
        public const string KmkNameLockString = "********";

        /// <summary>ロックした補助科目コードの表示</summary>
        public static string LockString_HojoCode(BEComp comp)
        {
            return new string('*', comp.HojoCodeLength);
        }

        /// <summary>ロックした中科目コードの表示</summary>
        public static string LockString_CyuCode(BEComp comp)
        {
            return new string('*', comp.CyuCodeLength);
        }

        /// <summary>ロックした小科目コードの表示</summary>
        public static string LockString_ShoCode(BEComp comp)
        {
            return new string('*', comp.ShoCodeLength);
        }
    }
}
