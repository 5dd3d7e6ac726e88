/*
 * Gives every report's print conditions a set count of one, which condition subclasses can
 * override to ask for more sets.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    public abstract partial class BEPelrinixConditionBase
    {
        /// <summary>
        /// 帳票がいつも持つ印刷条件の組の数です（既定は１。宛名ラベルのように条件画面が２つの発行条件を同時に扱う帳票は２）。
        /// 保存された条件がこれより少なければ、足りない組は新しい条件で補います。
        /// </summary>
        public virtual int ConditionSetCount
        {
            get { return 1; }
        }
    }
}
