/*
 * Base for an item a search-condition row can select. A subclass sets the display name, the
 * input-control type and the item ID, then implements Initialize to configure the row's inputs and
 * SetValue to fill them.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 検索条件（PelrinixSearchCondition）で選べる項目です。選ばれると入力欄の種類（DisplayType）を表示し、
    /// Initialize で入力欄（桁数・IME など）を整えます。
    /// </summary>
    public abstract class SearchConditionItem
    {
        /// <summary>項目の名前（選ぶ一覧に出ます）</summary>
        public string Text { get; set; }

        /// <summary>入力欄の種類</summary>
        public ControlType DisplayType { get; set; }

        /// <summary>項目ID（印刷条件に保存されます）</summary>
        public KomokuID_Cond KomokuID_Cond { get; set; }

        /// <summary>選ばれたとき、入力欄を整えます。</summary>
        public abstract void Initialize(PelrinixSearchCondition control);

        /// <summary>入力欄に値を入れます。</summary>
        public abstract void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source);

        /// <summary>選ぶ一覧に出す名前</summary>
        public override string ToString()
        {
            // A null Text gives an empty entry, so the combo list never receives null from
            // ToString.
            return this.Text ?? string.Empty;
        }
    }
}
