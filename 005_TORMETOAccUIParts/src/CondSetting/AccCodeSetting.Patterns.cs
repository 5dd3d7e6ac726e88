/*
 * Stores the account-side and Mgr-side pattern choices, which ExpandMgrFlags reads later. Picking
 * Kamoku or Off also clears the matching bit from CodeSetFlag right away. Setting a pattern back
 * does not add the bit again.
 */
using System.ComponentModel;

namespace TORMETO.Acc.UIParts.CondSetting
{
    public partial class AccCodeSetting
    {
        private KmkCodeSetPattern m_KmkCodeSetPattern = KmkCodeSetPattern.All;
        private MgrCodeSetPattern m_MgrCodeSetPattern = MgrCodeSetPattern.All;

        /// <summary>
        /// 科目側のコードセットの組み合わせ。Kamoku のときは補助科目のコードセットを外します（CodeSetFlag から Hojo を除きます）。
        /// </summary>
        [DefaultValue(KmkCodeSetPattern.All), Category("ACC")]
        public KmkCodeSetPattern KmkCodeSetPattern
        {
            get { return this.m_KmkCodeSetPattern; }
            set
            {
                this.m_KmkCodeSetPattern = value;
                if (value == KmkCodeSetPattern.Kamoku)
                {
                    // Example: CodeSetFlag Mgr|Kmk|Hojo becomes Mgr|Kmk once the pattern is set to
                    // Kamoku.
                    this.CodeSetFlag &= ~CodeSetFlags.Hojo;
                }
            }
        }

        /// <summary>
        /// 会計区分・事業側のコードセットの組み合わせ。Off のときは部門のコードセットを外します（CodeSetFlag から Bu を除きます）。
        /// </summary>
        [DefaultValue(MgrCodeSetPattern.All), Category("ACC")]
        public MgrCodeSetPattern MgrCodeSetPattern
        {
            get { return this.m_MgrCodeSetPattern; }
            set
            {
                this.m_MgrCodeSetPattern = value;
                if (value == MgrCodeSetPattern.Off)
                {
                    // Likewise, Off removes Bu from CodeSetFlag; any other value leaves the flags
                    // unchanged.
                    this.CodeSetFlag &= ~CodeSetFlags.Bu;
                }
            }
        }
    }
}
