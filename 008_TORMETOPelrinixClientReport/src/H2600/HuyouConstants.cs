/*
 * Name sets for the H2600 report: plain cell names, column names, Key1-prefixed cell names, and a
 * Kikan set. Column values often use a different stem from the cell value, for example Kensu for
 * the count items and full words for the Komoku items. In the Kikan set only the six Komoku
 * members get a prefix; the other six are the same strings as in CellNames.
 */
namespace TORMETO.Pelrinix.Client.Report.H2600
{
    /// <summary>
    /// 列のフィールド名を表現する文字列フィールド定義
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// Each value equals its member name; the Key1 and Kikan sets reuse these stems.
        /// </summary>
        public const string Key3 = "Key3";
        public const string Seiyakusu = "Seiyakusu";
        public const string Seiyakudaka = "Seiyakudaka";
        public const string Cancelsu = "Cancelsu";
        public const string Canceldaka = "Canceldaka";
        public const string MitsumoriZansu = "MitsumoriZansu";
        public const string MitsumoriZandaka = "MitsumoriZandaka";

        /// <summary>
        /// The SKomoku and UKomoku members come in threes numbered 1 to 3 in every class in this
        /// namespace.
        /// </summary>
        public const string SKomoku1 = "SKomoku1";     //小計１
        public const string SKomoku2 = "SKomoku2";     //小計２
        public const string SKomoku3 = "SKomoku3";     //小計３

        public const string UKomoku1 = "UKomoku1";     //売上項目１
        public const string UKomoku2 = "UKomoku2";     //売上項目２
        public const string UKomoku3 = "UKomoku3";     //売上項目３
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// The value is "Colkey3" with a lowercase k, unlike "ColKey3" in C4200, C4300 and H3300.
        /// </summary>
        public const string Key3 = "Colkey3";
        /// <summary>
        /// The count items switch stems: Seiyakusu gives "ColSeiyakuKensu", Cancelsu gives
        /// "ColCancelKensu" and MitsumoriZansu gives "ColMitsumoriZanKensu".
        /// </summary>
        public const string Seiyakusu = "ColSeiyakuKensu";
        public const string Seiyakudaka = "ColSeiyakudaka";
        public const string Cancelsu = "ColCancelKensu";
        public const string Canceldaka = "ColCanceldaka";
        public const string MitsumoriZansu = "ColMitsumoriZanKensu";
        public const string MitsumoriZandaka = "ColMitsumoriZandaka";

        /// <summary>
        /// Column values spell the stem out in full: SKomoku1 maps to "ColSyohinKomoku1", and
        /// UKomoku1 below maps to "ColUriageKomoku1".
        /// </summary>
        public const string SKomoku1 = "ColSyohinKomoku1";     //小計１
        public const string SKomoku2 = "ColSyohinKomoku2";     //小計２
        public const string SKomoku3 = "ColSyohinKomoku3";     //小計３

        public const string UKomoku1 = "ColUriageKomoku1";     //売上項目１
        public const string UKomoku2 = "ColUriageKomoku2";     //売上項目２
        public const string UKomoku3 = "ColUriageKomoku3";     //売上項目３
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class Key1CellNames
    {
        /// <summary>
        /// Caption takes the place of Key3; every other value is "Key1" plus the CellNames value,
        /// for example "Key1Seiyakudaka".
        /// </summary>
        public const string Caption = "Key1Caption";
        public const string Seiyakusu = "Key1Seiyakusu";
        public const string Seiyakudaka = "Key1Seiyakudaka";
        public const string Cancelsu = "Key1Cancelsu";
        public const string Canceldaka = "Key1Canceldaka";
        public const string MitsumoriZansu = "Key1MitsumoriZansu";
        public const string MitsumoriZandaka = "Key1MitsumoriZandaka";
        public const string SKomoku1 = "Key1SKomoku1";     //小計１
        public const string SKomoku2 = "Key1SKomoku2";     //小計２
        public const string SKomoku3 = "Key1SKomoku3";     //小計３

        public const string UKomoku1 = "Key1UKomoku1";     //売上項目１
        public const string UKomoku2 = "Key1UKomoku2";     //売上項目２
        public const string UKomoku3 = "Key1UKomoku3";     //売上項目３
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class KikanCellNames
    {
        /// <summary>
        /// These six values equal the CellNames values exactly, so KikanCellNames.MitsumoriZansu
        /// and CellNames.MitsumoriZansu are the same string "MitsumoriZansu".
        /// </summary>
        public const string MitsumoriZansu = "MitsumoriZansu";
        public const string Seiyakusu = "Seiyakusu";
        public const string Cancelsu = "Cancelsu";
        public const string MitsumoriZandaka = "MitsumoriZandaka";
        public const string Seiyakudaka = "Seiyakudaka";
        public const string Canceldaka = "Canceldaka";
        /// <summary>
        /// Only the Komoku members get a prefix here, "Kikan", for example "KikanSKomoku1".
        /// </summary>
        public const string SKomoku1 = "KikanSKomoku1";     //小計１
        public const string SKomoku2 = "KikanSKomoku2";     //小計２
        public const string SKomoku3 = "KikanSKomoku3";     //小計３

        public const string UKomoku1 = "KikanUKomoku1";     //売上項目１
        public const string UKomoku2 = "KikanUKomoku2";     //売上項目２
        public const string UKomoku3 = "KikanUKomoku3";     //売上項目３
    }
}
