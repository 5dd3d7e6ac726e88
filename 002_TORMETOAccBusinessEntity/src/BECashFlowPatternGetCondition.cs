/*
 * Carries the conditions for fetching one cash-flow pattern: a cash-flow header ID and an
 * output-account expansion setting. Validate hands each to a static check with throwOnError true
 * and collects any TormetoBEException messages one per line. Both failures can therefore be
 * reported together, and the text is kept for GetInvalidMessage. The static checks add no rules of
 * their own; they forward to BECashFlowEdit and BEAccCondition, so the same checks apply here as
 * there.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using TORMETO.BaseFramework;

    /// <summary>
    /// キャッシュ・フローパターン取得条件クラス
    /// </summary>
    [Serializable]
    public class BECashFlowPatternGetCondition : BusinessEntityBase
    {
		#region 定数
		/// <summary>
		/// [Caption]キャッシュ・フローヘッダーID
		/// </summary>
		public const string CashFlowHeaderIdCaption = "キャッシュ・フローヘッダーID";

		/// <summary>
		/// [Caption]出力科目内容の設定
		/// </summary>
		public const string KmkExpandConditionCaption = "出力科目内容の設定";
		#endregion

        #region フィールド

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public BECashFlowPatternGetCondition()
            : base()
        {
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// キャッシュ・フローヘッダーID
        /// </summary>
		public int CashFlowHeaderId { get; set; }

        /// <summary>
        /// 出力科目内容の設定
        /// </summary>
		public KmkExpandCondition KmkExpandCondition { get; set; }
        #endregion
        #region メソッド
        #region パブリック
        /// <summary>
        /// エラーメッセージを取得する。
        /// </summary>
        /// <returns>エラーメッセージ。エラーが無い場合はString.Emptyを返す。</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティを検査する。
        /// </summary>
        /// <returns>True:正常、False:異常</returns>
        public bool Validate()
        {
            var errorMsg = new System.Text.StringBuilder();
            // Clearing first means a passing call leaves no message from an earlier failing one.
            m_InvalidMessage = string.Empty;

            try
            {
                // The value itself goes in as the tag. The check runs even when CashFlowHeaderId
                // was never set, so the auto-property's default 0 is checked too.
                ValidateCashFlowHeaderId(this.CashFlowHeaderId, true, this.CashFlowHeaderId);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }
            try
            {
                // Whatever the property holds, including its default, is passed on unchanged and
                // judged by BEAccCondition; a failure here is still collected after a header ID
                // failure above.
                ValidateKmkExpandCondition(this.KmkExpandCondition, true, this.KmkExpandCondition);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            if (0 < errorMsg.Length)
            {
                m_InvalidMessage = errorMsg.ToString();
                return false;
            }

            return true;
        }

        #endregion
        #region オーバーライド

        /// <summary>
        /// メンバ変数の値を新しいインスタンスにコピーする。
        /// </summary>
        /// <param name="obj"> 未使用</param>
        public void CopyTo(BECashFlowPatternGetCondition obj)
        {
            // Only the base copy runs; the two auto-properties are not copied explicitly in this
            // method.
            base.CopyTo(obj);
        }
        /// <summary>
        /// 自分自身の内容をコピーした新しいインスタンスを生成する。
        /// </summary>
        /// <returns>新しいインスタンス</returns>
        public new BECashFlowPatternGetCondition Clone()
        {
            return (BECashFlowPatternGetCondition)base.Clone();
        }
        #endregion
        #region スタティック

        /// <summary>
        /// キャッシュ・フローヘッダーIDを検査する。
        /// </summary>
        /// <param name="cashFlowHeaderId">キャッシュ・フローヘッダーID</param>
        /// <param name="throwOnError">エラー時例外フラグ</param>
        /// <param name="tag">任意の情報</param>
        /// <returns>検査結果</returns>
		public static bool ValidateCashFlowHeaderId( int cashFlowHeaderId, bool throwOnError, object tag )
        {
			return BECashFlowEdit.ValidateCashFlowHeaderId( cashFlowHeaderId, throwOnError, tag );
        }

        /// <summary>
        /// 出力科目内容の設定を検査する
        /// </summary>
        /// <param name="kmkExpandCondition">出力科目内容の設定</param>
        /// <param name="throwOnError">エラー時例外フラグ</param>
        /// <param name="tag">任意の情報</param>
        /// <returns>検査結果</returns>
		public static bool ValidateKmkExpandCondition( KmkExpandCondition kmkExpandCondition, bool throwOnError, object tag )
        {
			// The caption constant is forwarded so the shared check receives this class's own name
			// for the field.
			return BEAccCondition.ValidateKmkExpandCondition( kmkExpandCondition, throwOnError, KmkExpandConditionCaption, tag );
        }
        #endregion
        #endregion
    }
}
