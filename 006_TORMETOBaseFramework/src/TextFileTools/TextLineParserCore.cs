namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// テキスト ファイルの 1 行を項目に分けます。
    /// </summary>
    public abstract class TextLineParserCore
    {
        public abstract string[] Parse(string line);
    }
}
