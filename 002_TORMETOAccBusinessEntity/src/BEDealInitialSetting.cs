/*
 * Holds the initial settings for deal journal entries as two lists, one of item settings and one
 * of description settings. Validate checks that at least one of the two lists has entries.
 * GetInvalidMessage returns empty text until a failing Validate has written the message. CopyTo
 * and Clone hand all the work to BusinessEntityBase, and Clone only casts the result.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 取引仕訳の初期設定情報
    /// </summary>
    [System.Serializable]
    public class BEDealInitialSetting : TORMETO.BaseFramework.BusinessEntityBase, ICloneable, TORMETO.BaseFramework.IBusinessEntityBase
    {
        /// <summary>
        /// 取引仕訳の初期設定情報の物理名
        /// </summary>
        public const string PhysicalTableName = "DealInitialSetting";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "取引仕訳の初期設定";

        #region フィールド情報（プロパティ）

        /// <summary>
        /// 取引データ項目設定
        /// </summary>
        public List<BEDealItemSetting> DealItemSettingList { get; set; }

        /// <summary>
        /// 取引データ摘要設定
        /// </summary>
        public List<BEDealRemSetting> DealRemSettingList { get; set; }

        #endregion
        #region モデル共通処理

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// モデルのデータをエンティティコピーします
        /// </summary>
        /// <param name="obj">モデル</param>
        public void CopyTo(BEDealInitialSetting obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// モデルを複製します。
        /// </summary>
        /// <returns>複製後のオブジェクト</returns>
        public new BEDealInitialSetting Clone()
        {
            // The new modifier hides the base Clone, so callers of this type get a
            // BEDealInitialSetting back without casting it themselves.
            return (BEDealInitialSetting)base.Clone();
        }

        /// <summary>
        /// エラーメッセージを返します
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns>true 入力値に問題なし</returns>
        public bool Validate()
        {
            // The {0} placeholder is filled with MasterName, so the message names this setting.
            string error = @"指定した{0}の内容に誤りがあります。";
            // Validation fails only when both lists are null or empty. A null item list with two
            // description entries passes, and so does the reverse.
            if (this.DealItemSettingList == null || this.DealItemSettingList.Count == 0)
            {
                if (this.DealRemSettingList == null || this.DealRemSettingList.Count == 0)
                {
                    this.m_InvalidMessage = string.Format(error, MasterName);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEDealInitialSetting() { }

        #endregion
    }
}
