/*
 * Saves any OutputConditionEx under the program's default section.
 */
namespace TORMETO.Pelrinix.ClTools
{
    public partial class ConditionDataFile
    {
        /// <summary>出力条件をプログラムの出力条件として保存します。</summary>
        /// <param name="condition">出力条件</param>
        public void SetOutputCondition(OutputConditionEx condition)
        {
            // A plain OutputConditionEx is converted by WriteOutputCondition before it is saved.
            this.WriteOutputCondition(condition, OutputSection);
        }
    }
}
