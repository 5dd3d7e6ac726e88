namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高表の金額の列（出力対象）です。名前は列・項目の名前、タイトルは見出しで、行から列の金額を取り出します。
    /// </summary>
    public interface IBalanceOutputTarget
    {
        /// <summary>列の名前（出力対象ごとに別の名前）</summary>
        string Name { get; }

        /// <summary>見出し</summary>
        string Title { get; }

        /// <summary>行のこの列の金額を返します。</summary>
        decimal GetValue(BEBalance balance);
    }
}
