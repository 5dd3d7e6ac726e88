/*
 * Column names for the S3B00 report, each made of the ColString prefix plus a field word. Most
 * field words are the same ones used in CellNames, so SokoCode becomes "SokoCodeCell" there and
 * "ColSokoCode" here.
 */
namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    /// <summary>
    /// 出力帳票の列名前
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// Prefix for all twelve constants in this class, so ColString + "Hachusu" gives
        /// "ColHachusu". Not every cell field has a column name here; TehaiNo, for example, has
        /// none.
        /// </summary>
        private const string ColString = "Col";

        //キー２
        internal const string Kotei = ColString + "Kotei";

        ///<summary>手配書情報-手配日</summary>
        internal const string Tehaibi_Hachubi = ColString + "Tehaibi_Hachubi";

        /// <summary>注文書情報-資材納期</summary>
        internal const string ShizaiNoki = ColString + "ShizaiNoki";

        //明細
        internal const string SokoCode = ColString + "SokoCode";
        /// <summary>明細-必要数</summary>
        internal const string Hitsuyosu = ColString + "Hitsuyosu";
        /// <summary>明細-単位</summary>
        internal const string Tani = ColString + "Tani";
        /// <summary>明細-引当数</summary>
        internal const string Hikiatesu = ColString + "Hikiatesu";
        /// <summary>明細-注文数(単位区分1)</summary>
        internal const string Hachusu = ColString + "Hachusu";
        /// <summary>明細-発注単価</summary>
        internal const string HachuTanka = ColString + "HachuTanka";
        /// <summary>明細-注文金額</summary>
        internal const string HachuKingaku = ColString + "HachuKingaku";
        /// <summary>明細-入荷数(単位区分1)</summary>
        internal const string Nyukasu = ColString + "Nyukasu";
        /// <summary>明細-注文残数(単位区分1)</summary>
        internal const string HachuZansu = ColString + "HachuZansu";
    }
}
