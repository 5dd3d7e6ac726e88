using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票プログラムごとに保存される共通設定（印刷条件の保存値）です。
    /// プログラムIDと条件の番号ごとに、条件エンティティをシリアル化した値を持ちます。
    /// </summary>
    [Serializable]
    public partial class BEAMC : BusinessEntityBase
    {
        /// <summary>
        /// プログラムID
        /// </summary>
        public string ProgramId { get; set; }

        /// <summary>
        /// 条件の番号（条件コレクションの添字）
        /// </summary>
        public int ConditionNo { get; set; }

        /// <summary>
        /// シリアル化した条件
        /// </summary>
        public byte[] Data { get; set; }
    }
}
