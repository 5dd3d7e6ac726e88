namespace TORMETO.Acc.BusinessEntity.Manager
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 全科目を初期化登録試行のためのビジネスエンティティ。
    /// </summary>
    [Serializable]
    public class BEKmkInitialCreateInformation : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// 入力エラーの文言 GetInvalidMessage()が返す文字列
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 科目階層(見出し科目)の項目 行見出し科目にない階層から含める入力項目
        /// </summary>
        public const string KmkGroupRankItemTypeCaption = "科目階層(見出し科目)の項目";

        /// <summary>
        /// 就労製造原価・販売費科目の項目
        /// </summary>
        public const string WorkingProductionCostAndSellingCostItemTypeCaption = "就労製造原価・販売費科目の項目";

        /// <summary>
        /// 科目階層(見出し科目)の項目
        /// </summary>
        public KmkRankType KmkGroupRankItemType { get; set; }

        /// <summary>
        /// 初期補助の科目扱い設定区分
        /// </summary>
        public bool IsAddInitialHojo { get; set; }

        /// <summary>
        /// 下位科目 科目CD枝番削除を行う場合の科目CD枝番桁数
        /// </summary>
        public int UnderKmkCodeLength { get; set; }

        /// <summary>
        /// 就労製造原価・販売費科目の項目
        /// </summary>
        public ShuroHankanType ShuroHankanType { get; set; }

        /// <summary>
        /// 受入科目  重箱科目を科目リストに含める入力項目
        /// </summary>
        public bool IsAddJusan { get; set; }

        /// <summary>
        /// 受入科目 法人税科目を科目リストに含める入力項目
        /// </summary>
        public bool IsAddCorporationTax { get; set; }

        /// <summary>
        /// 受入科目 税効果科目を科目リストに含める入力項目
        /// </summary>
        public bool IsAddTaxEffect { get; set; }

        /// <summary>
        /// 受入科目 基金科目を科目リストに含める入力項目
        /// </summary>
        public bool IsAddKikin { get; set; }

        #region コンバートの指示で[先頭行から全科目を初期化登録する（途切れた行単位で初期化登録する）]を選択した場合はTrue
        /// <summary>
        /// 取り込んだデータの取引日が会計期間の範囲外であった場合でも取り込む@中堅対応
        /// </summary>
        public bool IsConvertDataArea { get; set; }
        #endregion

        /// <summary>
        /// パラメータが列挙型で有効な値かどうかを検証
        /// </summary>
        ///
        /// <param name="target">検証対象オブジェクト</param>
        /// <param name="enumType">対象が属する列挙型</param>
        /// <param name="throwOnError">
        /// 無効な場合に例外をスローするかどうかを指定します。<br/>
        /// true: 例外をスローします<br/>
        /// false: 例外をスローしません
        /// </param>
        /// <param name="itemName">項目名(エラー発生時に出力)</param>
        /// <param name="tag">詳細情報(エラー発生時に出力)</param>
        ///
        /// <returns> 有効な値の場合はtrue、無効な場合はfalse </returns>
        ///
        /// <exception cref="TormetoBEException">
        /// <see cref="throwOnError"/>がtrueの場合で、かつ、パラメータが無効な場合
        /// </exception>
        private static bool ValidateEnumValue(object target, Type enumType, bool throwOnError, string itemName, object tag)
        {
            // Errors surface as TormetoBEException only when throwOnError is true. Validate
            // always passes true and catches the exception separately for each field.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckEnum(target, enumType, itemName, tag));
        }

        public void CopyTo(BEKmkInitialCreateInformation obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// The cast assumes base.Clone returns an instance of this runtime type; anything else
        /// throws InvalidCastException.
        /// </summary>
        public new BEKmkInitialCreateInformation Clone()
        {
            return (BEKmkInitialCreateInformation)base.Clone();
        }
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        public bool Validate()
        {
            var builder = new StringBuilder();
            // Cleared first so that a message from an earlier failed run does not outlive a
            // passing one.
            m_InvalidMessage = string.Empty;

            // Each check sits in its own try, so both enum errors are collected, one line each,
            // instead of stopping at the first.
            try
            { ValidateEnumValue(KmkGroupRankItemType, typeof(KmkRankType), true, KmkGroupRankItemTypeCaption, KmkGroupRankItemType); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // The property shares its name with its enum type. Inside typeof the name can only
            // mean the type.
            try
            { ValidateEnumValue(ShuroHankanType, typeof(ShuroHankanType), true, WorkingProductionCostAndSellingCostItemTypeCaption, ShuroHankanType); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // Only the two enum properties are checked. The flags and UnderKmkCodeLength are
            // accepted with any value.
            if (0 < builder.Length)
            {
                m_InvalidMessage = builder.ToString();
                return false;
            }

            return true;
        }
    }
}
