/*
 * Represents one allocation target row. At construction it resolves the entity's key against the
 * masters (tax class, kmk, hojo and sho) and records whether the key is in the selected set.
 * Shared properties turn these results into cell texts: a hyphen-joined code, the most specific
 * name, the tax class code and the formatted money. Each subclass arranges these texts into its
 * ListViewItemTexts. GetListViewItem then builds the item and tags it with the key, so the dialog
 * can read back which keys were checked. The two subclasses differ only in whether they produce a
 * fund trade mode text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// リストビューアイテム情報の基底クラスです。
    /// </summary>
    internal class ListViewItemInfoBase
    {
        /// <summary>
        /// ハイフン文字列を表すフィールドです。
        /// </summary>
        private const string Hyphen = "-";

        /// <summary>
        /// リストビューアイテムのテキスト配列を取得します。各製品種別毎に継承しインスタンスを作成することを前提とします。
        /// </summary>
        protected virtual string[] ListViewItemTexts { get; }

        /// <summary>
        /// コードのテキストを取得します。
        /// </summary>
        protected string CodeText
        {
            get
            {
                // Appends the kmk code, then "-" and the hojo code, then "-" and the sho code,
                // stopping at the first level that is null. For example, kmk 100, hojo 02 and sho
                // 5 give "100-02-5", and kmk 100 with no hojo gives "100".
                var codeText = new StringBuilder();

                codeText.Append(this.m_Kmk.Code);

                if (this.m_Hojo == null)
                {
                    return codeText.ToString();
                }

                codeText.Append(Hyphen);
                codeText.Append(this.m_Hojo.Code);

                // Reached only when a hojo is present, so a sho held without a hojo (hojo id 0
                // with a sho id set) never appears in the code text.
                if (this.m_Sho == null)
                {
                    return codeText.ToString();
                }

                codeText.Append(Hyphen);
                codeText.Append(this.m_Sho.Code);

                return codeText.ToString();
            }
        }

        /// <summary>
        /// 科目名称のテキストを取得します。
        /// </summary>
        protected string NameText
        {
            get
            {
                // Returns the most specific name available: sho, then hojo, then kmk. Unlike
                // CodeText, it uses the sho name even when there is no hojo.
                if (this.m_Sho != null)
                {
                    return this.m_Sho.Name;
                }

                if (this.m_Hojo != null)
                {
                    return this.m_Hojo.Name;
                }

                return this.m_Kmk.Name;
            }
        }

        /// <summary>
        /// 税区分コードのテキストを取得します。
        /// </summary>
        protected string TaxClassCodeText
        {
            get
            {
                // The tax class is null when the master lookup found nothing, and the cell is then
                // left empty.
                if (this.m_TaxClass == null)
                {
                    return string.Empty;
                }

                return this.m_TaxClass.Code;
            }
        }

        /// <summary>
        /// 金額のテキストを取得します。
        /// </summary>
        protected string MoneyText
        {
            get
            {
                // Formats the entity's Money through StringTool.FromMoney for the right-aligned
                // money column.
                return StringTool.FromMoney(this.m_TargetEntity.Money);
            }
        }

        /// <summary>
        /// キーを取得します。
        /// </summary>
        protected AllocationKmkUniqueKey Key
        {
            get
            {
                // The same key goes into the item's Tag and is tested against selectedKeys.
                return this.m_TargetEntity.AllocationKmkUniqueKey;
            }
        }

        /// <summary>
        /// 資金科目であるか
        /// </summary>
        protected bool IsShikinKmk
        {
            get
            {
                // Read from the kmk master; it decides whether the fund trade mode cell is blank.
                return this.m_Kmk.ShikinFundMode;
            }
        }

        /// <summary>
        /// 選択対象科目エンティティ
        /// </summary>
        private SelectAllocationTargetEntity m_TargetEntity = null;

        /// <summary>
        /// 科目情報
        /// </summary>
        private BEKmk m_Kmk = null;

        /// <summary>
        /// 補助情報
        /// </summary>
        private BEHojo m_Hojo = null;

        /// <summary>
        /// 枝番情報
        /// </summary>
        private BEHojo m_Sho = null;

        /// <summary>
        /// 税区分情報
        /// </summary>
        private BETaxClass m_TaxClass = null;

        /// <summary>
        /// チェック状態
        /// </summary>
        private bool m_IsChecked = false;

        /// <summary>
        /// リストビューアイテム情報を初期化します。
        /// </summary>
        public ListViewItemInfoBase(SelectAllocationTargetEntity entity, HashSet<AllocationKmkUniqueKey> selectedKeys, AllocationMasters masters)
        {
            // All three arguments are required, and the check runs before any field is set.
            if (entity == null || selectedKeys == null || masters == null)
            {
                throw new TormetoArgumentException("リストビューアイテム作成に必要な情報が渡されていません。");
            }

            this.Initialize(entity, selectedKeys, masters);
        }

        /// <summary>
        /// リストビューアイテム情報を初期化します。
        /// </summary>
        private void Initialize(SelectAllocationTargetEntity entity, HashSet<AllocationKmkUniqueKey> selectedKeys, AllocationMasters masters)
        {
            // The entity is stored first, so MoneyText, Key and the item Tag stay usable even if a
            // later lookup fails.
            this.m_TargetEntity = entity;

            var kmkKey = entity.AllocationKmkUniqueKey;

            // Lookups run in order tax class, kmk, hojo, sho. A tax class not found (id 0 when the
            // key has none) leaves m_TaxClass null, shown as an empty cell; the others stop at the
            // first one not found, later fields stay null and the item stays unchecked. A missing
            // kmk leaves m_Kmk null, which CodeText, NameText and IsShikinKmk then read.
            this.m_TaxClass = masters.GetTaxClass(kmkKey.TaxClassId);
            this.m_Kmk = masters.GetKmk(kmkKey.KmkId, false);

            if (this.m_Kmk == null)
            {
                return;
            }

            // A hojo id of 0 means there is no hojo, so the lookup is skipped and m_Hojo stays
            // null.
            if (kmkKey.HojoId != 0)
            {
                this.m_Hojo = masters.GetHojo(kmkKey.HojoId);

                if (this.m_Hojo == null)
                {
                    return;
                }
            }

            // The sho is also resolved through GetHojo, using ShoId; an id of 0 skips it.
            if (kmkKey.ShoId != 0)
            {
                this.m_Sho = masters.GetHojo(kmkKey.ShoId);

                if (this.m_Sho == null)
                {
                    return;
                }
            }

            // The check state depends on whether AllocationKmkUniqueKey's equality finds the key
            // in the set. This line is reached only when every requested lookup succeeded.
            this.m_IsChecked = selectedKeys.Contains(kmkKey);
        }

        /// <summary>
        /// リストビューアイテムを取得します。
        /// </summary>
        public virtual ListViewItem GetListViewItem()
        {
            // The Tag holds the key, so the dialog's RetrieveFormItemValues can cast it back for
            // each checked row; the texts are read once, when the item is built.
            var item = new ListViewItem(this.ListViewItemTexts)
            {
                Tag = this.m_TargetEntity.AllocationKmkUniqueKey,
                Checked = this.m_IsChecked,
            };

            return item;
        }
    }

    /// <summary>
    /// 公益ではない製品種別用のリストビューアイテム情報クラスです。
    /// </summary>
    internal class ListViewItemInfoNotKoeki62 : ListViewItemInfoBase
    {
        /// <summary>
        /// 資金区分のテキストを取得します。
        /// </summary>
        private string GetFundTradeModeText
        {
            get
            {
                // 資金科目の場合は表示しない
                if (this.IsShikinKmk)
                {
                    return string.Empty;
                }

                // For a non-fund kmk, the key's own FundTradeMode flag chooses between the two
                // labels, so rows that share a kmk can show different values here.
                return this.Key.FundTradeMode ? "資金" : "非資金";
            }
        }

        /// <summary>
        /// リストビューアイテムのテキスト配列を取得します。
        /// </summary>
        protected override string[] ListViewItemTexts
        {
            get
            {
                // Five texts, in the same order as ListViewInfoNotKoeki62.Columns.
                return new string[]
                {
                    this.CodeText,
                    this.NameText,
                    this.TaxClassCodeText,
                    this.GetFundTradeModeText,
                    this.MoneyText,
                };
            }
        }

        /// <summary>
        /// リストビューアイテム情報を初期化します。
        /// </summary>
        public ListViewItemInfoNotKoeki62(SelectAllocationTargetEntity entity, HashSet<AllocationKmkUniqueKey> selectedKeys, AllocationMasters masters) : base(entity, selectedKeys, masters)
        {

        }
    }

    /// <summary>
    /// 公益用のリストビューアイテム情報クラスです。
    /// </summary>
    internal class ListViewItemInfoKoeki62 : ListViewItemInfoBase
    {
        /// <summary>
        /// リストビューアイテムのテキスト配列を取得します。
        /// </summary>
        protected override string[] ListViewItemTexts
        {
            get
            {
                // Four texts, in the same order as ListViewInfoKoeki62.Columns, with no fund trade
                // mode.
                return new string[]
                {
                    this.CodeText,
                    this.NameText,
                    this.TaxClassCodeText,
                    this.MoneyText,
                };
            }
        }

        /// <summary>
        /// リストビューアイテム情報を初期化します。
        /// </summary>
        public ListViewItemInfoKoeki62(SelectAllocationTargetEntity entity, HashSet<AllocationKmkUniqueKey> selectedKeys, AllocationMasters masters) : base(entity, selectedKeys, masters)
        {

        }
    }
}
