using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public partial class ConditionDataFile
    {
        /// <summary>
        /// 名前を付けて保存した出力条件を読みます（なければ新しい出力条件です）。用紙ごとに出力条件を分ける帳票が使います。
        /// </summary>
        /// <param name="name">出力条件の名前（プロファイルの節）</param>
        public BEPelrinixOutputCondition GetOutputCondition(string name)
        {
            return this.ReadOutputCondition(OutputSection + "_" + name);
        }

        /// <summary>出力条件に名前を付けて保存します。</summary>
        /// <param name="condition">出力条件</param>
        /// <param name="name">出力条件の名前（プロファイルの節）</param>
        public void SetOutputCondition(OutputConditionEx condition, string name)
        {
            this.WriteOutputCondition(condition, OutputSection + "_" + name);
        }
    }
}
