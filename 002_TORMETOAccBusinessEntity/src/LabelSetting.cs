/*
 * Holds a label filter for printing. It contains a list of label ids, a text, and a flag for
 * including items that have no label. Clear resets all three, and IsEmpty tests whether any of
 * them is set.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// ラベル印刷設定クラス
    /// </summary>
    [Serializable]
    public class LabelSetting : BusinessEntityBase
    {
        #region コンストラクタ

        /// <summary>
        /// 別インスタンスと同じ内容にする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(LabelSetting obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new LabelSetting Clone()
        {
            return (LabelSetting)base.Clone();
        }

        public List<int> IdList { get; set; }

        public string Text { get; set; }

        public bool IncludeNoLabel { get; set; }

        public LabelSetting()
        {
            this.IdList = new List<int>();
        }

        /// <summary>
        /// プロパティ値をクリアします。
        /// </summary>
        public void Clear()
        {
            // The existing list is cleared in place, so any other holder of the same list instance
            // also sees it emptied.
            this.IdList.Clear();
            this.Text = string.Empty;
            this.IncludeNoLabel = false;
        }

        /// <summary>
        /// プロパティ値がいずれも未設定かを調べる。
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // For example, an empty IdList, a null Text and IncludeNoLabel false give true.
                // This is also the state after the constructor and after Clear.
                return this.IdList.Count == 0 && string.IsNullOrEmpty(this.Text) && !this.IncludeNoLabel;
            }
        }

        #endregion

    }


}
