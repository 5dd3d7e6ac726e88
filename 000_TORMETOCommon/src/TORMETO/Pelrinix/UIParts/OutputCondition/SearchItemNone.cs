using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 検索条件の「※指定なし」の項目です（項目ID は Nashi、入力欄はなく、絞り込みません）。
    /// </summary>
    public class SearchItemNone : SearchConditionItem
    {
        /// <summary>コンストラクタ</summary>
        public SearchItemNone()
        {
            this.Text = "※指定なし";
            this.KomokuID_Cond = KomokuID_Cond.Nashi;
            this.DisplayType = ControlType.NoLimit;
        }

        /// <summary>入力欄はありません。</summary>
        public override void Initialize(PelrinixSearchCondition control)
        {
        }

        /// <summary>値はありません。</summary>
        public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
        {
        }
    }
}
