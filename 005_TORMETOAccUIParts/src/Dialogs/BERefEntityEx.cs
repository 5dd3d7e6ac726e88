using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 参照ダイアログ（拡張）に並べる、種別の異なるマスタ（科目・補助・中区分・小区分、会計区分・部門）の 1 件です。
    /// </summary>
    public class BERefEntityEx : BusinessEntityBase
    {
        /// <summary>マスタの ID</summary>
        public int Id { get; set; }

        /// <summary>マスタの種別</summary>
        public EntityType EntityType { get; set; }

        /// <summary>親のマスタの ID（最上位は 0）</summary>
        public int ParentId { get; set; }

        /// <summary>親のマスタの種別</summary>
        public EntityType ParentEntityType { get; set; }

        /// <summary>元のマスタ</summary>
        public BusinessEntityBase Target { get; set; }
    }
}
