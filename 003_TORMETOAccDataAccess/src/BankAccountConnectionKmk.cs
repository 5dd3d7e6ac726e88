namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブル BankAccountConnectionKmk の名前と列名です。
    /// </summary>
    internal static class BankAccountConnectionKmk
    {
        public const string TableName = "BankAccountConnectionKmk";
    }
}
