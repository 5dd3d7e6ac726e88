using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 総勘定元帳での資金繰情報  
    /// </summary>
    [Serializable]
    public class BEGeneralLedgerShikin : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 仕訳ヘッダーId
        /// </summary>
        public int JournalHeaderId { get; set; }

        /// <summary>
        /// 仕訳資金繰情報Id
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
        /// 科目ID
        /// </summary>    
        public int ShikinKmkId { get; set; }

        /// <summary>
        /// 補助ID
        /// </summary>
        public int ShikinCyuId { get; set; }

        /// <summary>
        /// 枝番ID
        /// </summary>
        public int ShikinShoId { get; set; }

        /// <summary>
        /// 相手科目ID
        /// </summary>
        public int MatchShikinKmkId { get; set; }

        /// <summary>
        /// 相手補助ID
        /// </summary>
        public int MatchShikinCyuId { get; set; }

        /// <summary>
        /// 相手枝番ID
        /// </summary>
        public int MatchShikinShoId { get; set; }

        /// <summary>
        /// 消費税科目ID
        /// </summary>
        public int TaxShikinKmkId { get; set; }

        /// <summary>
        /// 消費税補助ID
        /// </summary>
        public int TaxShikinCyuId { get; set; }

        /// <summary>
        /// 消費税枝番ID
        /// </summary>
        public int TaxShikinShoId { get; set; }

        /// <summary>
        /// 小見出科目ID
        /// </summary>
        public int ShomiId { get; set; }

        /// <summary>
        /// 基金科目ID
        /// </summary>
        public int KikinId { get; set; }

        /// <summary>
        /// 基金内訳科目ID
        /// </summary>
        public int SubKikinId { get; set; }

        #region 付属プロパティ

        /// <summary>
        ///  科目
        /// </summary>
        public BEKmk ShikinKmk { get; set; }

        /// <summary>
        /// 補助
        /// </summary>
        public BEHojoSimple ShikinCyu { get; set; }

        /// <summary>
        /// 枝番 
        /// </summary>
        public BEHojoSimple ShikinSho { get; set; }

        /// <summary>
        /// 相手科目  
        /// </summary>
        public BEKmk MatchShikinKmk { get; set; }

        /// <summary>
        /// 相手補助
        /// </summary>
        public BEHojoSimple MatchShikinCyu { get; set; }

        /// <summary>
        /// 枝番
        /// </summary>
        public BEHojoSimple MatchShikinSho { get; set; }

        /// <summary>
        /// 消費税科目 
        /// </summary>
        public BEKmk TaxShikinKmk { get; set; }

        /// <summary>
        ///　補助
        /// </summary>
        public BEHojoSimple TaxShikinCyu { get; set; }

        /// <summary>
        /// 枝番
        /// </summary>
        public BEHojoSimple TaxShikinSho { get; set; }

        /// <summary>
        /// 小見出科目
        /// </summary>
        public BEKmk Shomi { get; set; }

        /// <summary>
        /// 基金科目
        /// </summary>
        public BEKmk Kikin { get; set; }

        /// <summary>
        /// 基金内訳科目
        /// </summary>
        public BEKmk SubKikin { get; set; }

        /// <summary>
        /// 資金繰科目判定フラグ
        /// </summary>
        public JournalShikinHitKmkFlags ShikinHitKmkFlags { get; set; }

        #endregion

        #region IBusinessEntityBase メンバ
        /// <summary>
        /// 更新時エラーメッセージ取得
        /// </summary>
        /// <returns>更新時エラーメッセージ</returns>
        public new string GetInvalidMessage()
        {
            // Funding entries never carry a validation message.
            return string.Empty;
        }

        /// <summary>
        /// Entityの値が有効かどうか(プロパティをチェックしメッセージとして格納する)
        /// </summary>
        /// <returns>有効かどうか True:OK</returns>
        public new bool Validate()
        {
            // Always valid. None of the Ids or linked objects are checked here.
            return true;
        }

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEGeneralLedgerShikin obj)
        {
            // Copying is delegated entirely to the base class. No field is handled here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンメソッド
        /// </summary>
        /// <returns>自分のコピー</returns>
        public new BEGeneralLedgerShikin Clone()
        {
            // The cast is needed because the base Clone returns the base type.
            return (BEGeneralLedgerShikin)base.Clone();
        }
        #endregion
    }
}
