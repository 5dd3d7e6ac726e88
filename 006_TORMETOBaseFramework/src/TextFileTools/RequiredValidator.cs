/*
 * Fails an item that is empty after padding is trimmed; the base class lets it reach this check
 * even when AllowEmpty is set.
 */
namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>項目が空でないことを検証します。</summary>
    public class RequiredValidator : TextItemValidator
    {
        protected override TextFileError ValidateCore(string value)
        {
            return value.Length == 0 ? CreateError(TextErrorCodeItem.Required, "({0})'{1}'は必須です。") : null;
        }
    }
}
