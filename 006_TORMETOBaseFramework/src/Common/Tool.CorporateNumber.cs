/*
 * Converts a TormetoBEException from EntityValidator.CheckCorporateMyNumber, called with false,
 * into a false result. Any other exception still reaches the caller.
 */
namespace TORMETO.BaseFramework
{
    public static partial class Tool
    {
        /// <summary>
        /// 法人番号(13桁の数字、先頭が検査用数字)として正しいかを返します。
        /// </summary>
        public static bool CheckCorporateMyNumber(string target)
        {
            try
            {
                EntityValidator.CheckCorporateMyNumber(target, false);
                return true;
            }
            catch (TormetoBEException)
            {
                return false;
            }
        }
    }
}
