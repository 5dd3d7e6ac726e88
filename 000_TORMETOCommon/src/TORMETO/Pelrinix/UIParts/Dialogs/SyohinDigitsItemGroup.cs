/*
 * Groups item objects under the caption 商品, so the digits dialog expands them into one row each.
 * It also lists sets of member indexes whose members share one output width. Both lists start
 * empty, and the caller fills them through the returned references.
 */
using System.Collections.Generic;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの商品の項目（商品名・商品名２・規格型番）をまとめたグループです。
    /// LengthGroups の１つに並べた項目は、出力幅を共有します。
    /// </summary>
    public class SyohinDigitsItemGroup : IPelrinixOutputDigitsItem
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public SyohinDigitsItemGroup(int index)
        {
            this.Index = index;
            this.Items = new List<PelrinixOutputDigitsItemBase>();
            // In the dialog, the first index of each inner list owns the shared width.
            this.LengthGroups = new List<List<int>>();
        }

        /// <summary>並び順</summary>
        public int Index { get; private set; }

        /// <summary>項目名</summary>
        public string Caption
        {
            get { return "商品"; }
        }

        /// <summary>グループの項目</summary>
        public List<PelrinixOutputDigitsItemBase> Items { get; private set; }

        /// <summary>出力幅を共有する項目の並び順の組</summary>
        public List<List<int>> LengthGroups { get; private set; }
    }
}
