/*
 * Holds the fixed names of the order summary format's columns and items as constants, so code can
 * match them against the names in the layout instead of repeating the literals.
 */
namespace TORMETO.Pelrinix.Common
{
    public partial class OutputDesignLayoutBuilder
    {
        // 受注集計表（H3300）の書式の列・項目の名前
        public const string ColKey3 = "ColKey3";
        /// <summary>
        /// Each value is spelled the same as its constant, so renaming a column in the design means
        /// changing the string here too.
        /// </summary>
        public const string ColJuchuKingaku = "ColJuchuKingaku";
        public const string ColJuchuZandaka = "ColJuchuZandaka";
        public const string ColSyohizeiTo = "ColSyohizeiTo";
        public const string ColGenka = "ColGenka";
        public const string ColArarieki = "ColArarieki";
        public const string ColRiekiRitsu = "ColRiekiRitsu";
        public const string ColSyohinKomoku1 = "ColSyohinKomoku1";
        public const string ColSyohinKomoku2 = "ColSyohinKomoku2";
        public const string ColSyohinKomoku3 = "ColSyohinKomoku3";
        public const string ColUriageKomoku1 = "ColUriageKomoku1";
        public const string ColUriageKomoku2 = "ColUriageKomoku2";
        public const string ColUriageKomoku3 = "ColUriageKomoku3";
        public const string TitleAnother = "TitleAnother";
    }
}
