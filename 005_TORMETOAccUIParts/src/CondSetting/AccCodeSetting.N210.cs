/*
 * Maps a code set type to the matching code set property of this partial class, and uses it to set
 * a code set's label or move focus to it. Because the Mgr and Sho properties create their code
 * sets on first read, looking one up can create it.
 */
using TORMETO.Acc.UIParts.CodeSet;

namespace TORMETO.Acc.UIParts.CondSetting
{
    public partial class AccCodeSetting
    {
        /// <summary>
        /// コードセットの種類に当たるコードセットです（会計区分・小科目・中科目も含む）。当たるものがなければ null です。
        /// </summary>
        private AccCodeSet GetCodeSet(CodeSetTypeEnum type)
        {
            switch (type)
            {
                case CodeSetTypeEnum.Kmk: return this.CodeSetKmk;
                case CodeSetTypeEnum.Hojo:
                // Hojo and Cyu share one code set; the type only switches how that one field is
                // used.
                case CodeSetTypeEnum.Cyu: return this.CodeSetHojo;
                case CodeSetTypeEnum.Sho: return this.CodeSetSho;
                case CodeSetTypeEnum.Bu: return this.CodeSetBu;
                case CodeSetTypeEnum.Mgr: return this.CodeSetMgr;
                case CodeSetTypeEnum.Tax: return this.CodeSetTax;
                case CodeSetTypeEnum.BankAccount: return this.CodeSetBankAccount;
                case CodeSetTypeEnum.ForeignCurrency: return this.CodeSetForeignCurrency;
                case CodeSetTypeEnum.CashFlowItem: return this.CodeSetCashFlowItem;
                case CodeSetTypeEnum.FinancingItem: return this.CodeSetFinancingItem;
                // Any type not listed gives null, which both public methods below treat as
                // "nothing to do".
                default: return null;
            }
        }

        /// <summary>
        /// コードセットの見出しを設定します。事業（部門）の見出しは、会計区分と事業を 1 つで選ぶときの会計区分の見出しにもなります。
        /// </summary>
        public void SetLabelText(CodeSetTypeEnum type, string text)
        {
            AccCodeSet codeSet = this.GetCodeSet(type);
            if (codeSet != null)
            {
                // AutoLabelText is switched off in the same step that sets the given text.
                codeSet.AutoLabelText = false;
                codeSet.LabelText = text;
            }
            // For Bu, the Mgr code set gets the same text and has its automatic label switched off
            // as well; reading CodeSetMgr creates that code set if needed.
            if (type == CodeSetTypeEnum.Bu && this.CodeSetMgr != null)
            {
                this.CodeSetMgr.AutoLabelText = false;
                this.CodeSetMgr.LabelText = text;
            }
        }

        /// <summary>
        /// コードセットの種類に当たるコードセットにフォーカスを移します。移せたら true です。
        /// </summary>
        public bool SetFocusToCodeSet(CodeSetTypeEnum type)
        {
            AccCodeSet codeSet = this.GetCodeSet(type);
            // Returns false for an unmapped type or a hidden code set, without trying to focus it.
            // Otherwise the result is whatever Focus returns.
            return codeSet != null && codeSet.Visible && codeSet.Focus();
        }
    }
}
