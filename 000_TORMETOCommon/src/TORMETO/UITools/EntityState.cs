using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>
    /// 入力コントローラの状態（初期・新規・参照・変更）。状態ごとに保存と、保存後の初期化の仕方が変わります。
    /// </summary>
    public abstract class EntityState<T> where T : TORMETO.BaseFramework.BusinessEntityBase, new()
    {
        /// <summary>状態ラベルに表示する状態</summary>
        public abstract LabelStateType LabelState { get; }

        /// <summary>入力内容を保存します。保存できたら true。</summary>
        public abstract bool Save(EntityInputController<T> controller);

        /// <summary>保存の後、次の入力に備えて状態を初期化します。</summary>
        public abstract void Initialize(EntityInputController<T> controller);
    }
}
