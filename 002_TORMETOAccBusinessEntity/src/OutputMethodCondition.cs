/*
 * Holds how a report is output: the output method, a file path, the selected index of the
 * file-option combo box, a format display name and a flag for EDocIntegration saving.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力方法エンティティ
    /// </summary>
    [Serializable]
    public class OutputMethodCondition : BusinessEntityBase
    {
        #region【メンバ変数】

        /// <summary>
        /// 出力方法
        /// </summary>
        public OutputMethodType SelectedOutputMethodType { get; set; }

        /// <summary>
        /// ファイル出力パス
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// ファイル出力時のオプションコンボボックスのインデックス
        /// </summary>
        public int OptionSelectedIndex { get; set; }

        /// <summary>
        /// 書式表示名
        /// </summary>
        public string FormatDisplayName { get; set; }

        /// <summary>
        /// EDocIntegration保存有り無し
        /// </summary>
        public bool EDocIntegration { get; set; }

        #endregion

        #region【別インスタンスと同じ内容にする】

        /// <summary>
        /// 別インスタンスと同じ内容にする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo( OutputMethodCondition obj )
        {
            base.CopyTo( obj );
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new OutputMethodCondition Clone()
        {
            // This typed wrapper hides the base Clone rather than overriding it, so a call made
            // through a base reference still gets the base method.
            return (OutputMethodCondition)base.Clone();
        }

        #endregion

        #region【コンストラクタ】

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutputMethodCondition()
        {
            // The two strings start empty rather than null. OptionSelectedIndex and
            // SelectedOutputMethodType are left at their default value of 0.
            this.FilePath = string.Empty;
            this.FormatDisplayName = string.Empty;
            this.EDocIntegration = false;
        }

        #endregion
    }
}
