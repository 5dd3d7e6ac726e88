using TORMETO.Controls;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 会計部品と条件エンティティのデータバインドを行うインタフェースです。
    /// </summary>
    public interface IAccDataBinding
    {
        /// <summary>データバインドの対象オブジェクト</summary>
        object BindingEntity { get; set; }

        /// <summary>プログラム名</summary>
        string ProgramName { get; set; }

        /// <summary>メッセージのキャプション</summary>
        string MessageCaption { get; set; }

        /// <summary>データバインドを行います。</summary>
        void BindData(DataBindingDirection direction);
    }
}
