/*
 * Designer-visible pass-through properties for the "no specification" options and message item
 * names of the Mgr, Sho and Bu code sets. The Bu-group pair only reaches the Bu code set while
 * IsBuGroup is true.
 */
using System.ComponentModel;

namespace TORMETO.Acc.UIParts.CondSetting
{
    public partial class AccCodeSetting
    {
        [Category("ACC"), DefaultValue(false), Description("会計区分の「指定なし」を許可するかどうかを設定します。")]
        public bool AllowMgrNoSpecify
        {
            // Reading or writing creates the Mgr code set if it does not exist yet; the Sho
            // properties below do the same for Sho.
            get { return this.CodeSetMgr.AllowNoSpecify; }
            set { this.CodeSetMgr.AllowNoSpecify = value; }
        }

        [Category("ACC"), DefaultValue(false), Description("小科目の「指定なし」を許可するかどうかを設定します。")]
        public bool AllowShoNoSpecify
        {
            get { return this.CodeSetSho.AllowNoSpecify; }
            set { this.CodeSetSho.AllowNoSpecify = value; }
        }

        [Category("ACC"), DefaultValue(""), Description("小科目コードセットのメッセージを表示するときに使用する項目名を設定します。")]
        public string ShoCodeSetItemName
        {
            get { return this.CodeSetSho.CodeSetItemName; }
            set { this.CodeSetSho.CodeSetItemName = value; }
        }

        /// <summary>
        /// 事業グループの「指定なし」を許可するか。この版では事業グループは事業のコードセット（IsBuGroup）に並ぶため、
        /// IsBuGroup のときは事業のコードセットに渡します。
        /// </summary>
        [Category("ACC"), DefaultValue(false)]
        public bool AllowBuGroupNoSpecify
        {
            // Reads false whenever IsBuGroup is off, whatever the Bu code set holds. Writes made
            // while IsBuGroup is off are dropped, so IsBuGroup has to be set first.
            get { return this.IsBuGroup && this.CodeSetBu.AllowNoSpecify; }
            set
            {
                if (this.IsBuGroup)
                {
                    this.CodeSetBu.AllowNoSpecify = value;
                }
            }
        }

        /// <summary>
        /// 事業グループの項目名。IsBuGroup のときは事業のコードセットの項目名になります。
        /// </summary>
        [Category("ACC"), DefaultValue("")]
        public string BuGroupCodeSetItemName
        {
            // Reads an empty string while IsBuGroup is off, and a write made then is dropped, as
            // with AllowBuGroupNoSpecify.
            get { return this.IsBuGroup ? this.CodeSetBu.CodeSetItemName : string.Empty; }
            set
            {
                if (this.IsBuGroup)
                {
                    this.CodeSetBu.CodeSetItemName = value;
                }
            }
        }
    }
}
