using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 総勘定元帳でのキャッシュフロー情報
    /// </summary> 
    [Serializable]
    public class BEGeneralLedgerCashFlow : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 仕訳ヘッダーID  
        /// </summary>
        public int JournalHeaderId { get; set; }

        /// <summary>
        /// 仕訳資金繰情報ID
        /// </summary>
        public int JournalShikinId { get; set; }

        /// <summary>
        /// 計上判定
        /// </summary>
        public DrCrMode DrCrMode { get; set; }

        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// キャッシュフロー科目ID 
        /// </summary>
        public int CfKmkId { get; set; }

        /// <summary>
        /// キャッシュフロー補助ID
        /// </summary>
        public int CfCyuId { get; set; }

        /// <summary>
        /// キャッシュフロー枝番ID
        /// </summary>
        public int CfShoId { get; set; }

        /// <summary>
        /// 相手科目ID
        /// </summary>
        public int MatchCfKmkId { get; set; }

        /// <summary>
        /// 相手補助ID
        /// </summary>
        public int MatchCfCyuId { get; set; }

        /// <summary>
        /// 枝番ID 
        /// </summary>
        public int MatchCfShoId { get; set; }

        /// <summary>
        /// 消費税科目ID 
        /// </summary>
        public int CfTaxKmkId { get; set; }

        /// <summary>
        /// 消費税補助ID
        /// </summary>
        public int CfTaxCyuId { get; set; }

        /// <summary>
        /// 消費税枝番ID
        /// </summary>
        public int CfTaxShoId { get; set; }

        /// <summary>
        /// 調整金額科目ID
        /// </summary>
        public int CfAdjustmentKmkId { get; set; }

        /// <summary>
        /// 調整金額補助ID
        /// </summary>
        public int CfAdjustmentCyuId { get; set; }

        /// <summary>
        /// 調整金額枝番ID 
        /// </summary>
        public int CfAdjustmentShoId { get; set; }

        #region 付属プロパティ

        /// <summary>
        /// キャッシュフロー科目
        /// </summary>
        public BEKmk CfKmk { get; set; }

        /// <summary>
        /// キャッシュフロー用補助 
        /// </summary>
        public BEHojoSimple CfCyu { get; set; }

        /// <summary>
        /// キャッシュフロー用枝番
        /// </summary>
        public BEHojoSimple CfSho { get; set; }

        /// <summary>
        /// 相手キャッシュフロー科目
        /// </summary>
        public BEKmk MatchCfKmk { get; set; }

        /// <summary>
        /// 相手キャッシュフロー用補助  
        /// </summary>
        public BEHojoSimple MatchCfCyu { get; set; }

        /// <summary>
        /// 相手キャッシュフロー用枝番
        /// </summary>
        public BEHojoSimple MatchCfSho { get; set; }

        /// <summary>
        /// キャッシュフロー消費税科目
        /// </summary>
        public BEKmk CfTaxKmk { get; set; }

        /// <summary>
        /// キャッシュフロー消費税用補助 
        /// </summary>
        public BEHojoSimple CfTaxCyu { get; set; }

        /// <summary>
        /// キャッシュフロー消費税用枝番 
        /// </summary>
        public BEHojoSimple CfTaxSho { get; set; }

        /// <summary>
        /// 調整金額科目
        /// </summary>
        public BEKmk CfAdjustmentKmk { get; set; }

        /// <summary>
        /// 調整金額補助
        /// </summary>
        public BEHojoSimple CfAdjustmentCyu { get; set; }

        /// <summary>
        /// 調整金額枝番 
        /// </summary>
        public BEHojoSimple CfAdjustmentSho { get; set; }

        /// <summary>
        /// キャッシュフロー科目判定フラグ
        /// </summary>
        public CashFlowHitKmkFlags CfHitKmkFlags { get; set; }

        #endregion

        #region IBusinessEntityBase メンバ
        /// <summary>
        /// 更新時エラーメッセージ取得
        /// </summary>
        /// <returns>更新時エラーメッセージ</returns>
        public new string GetInvalidMessage()
        {
            // Cash-flow entries never carry a validation message.
            return string.Empty;
        }

        /// <summary>
        /// Entityの値が有効かどうか(プロパティをチェックしメッセージとして格納する)
        /// </summary>
        /// <returns>有効かどうか True:OK</returns>
        public new bool Validate()
        {
            // Always valid. None of the Ids or linked accounts are checked.
            return true;
        }

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEGeneralLedgerCashFlow obj)
        {
            // Copying is delegated entirely to the base class. No field is handled here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンメソッド
        /// </summary>
        /// <returns>自分のコピー</returns>
        public new BEGeneralLedgerCashFlow Clone()
        {
            // The cast is needed because the base Clone returns the base type.
            return (BEGeneralLedgerCashFlow)base.Clone();
        }
        #endregion
    }
}
