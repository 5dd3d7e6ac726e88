/*
 * Declares the names of two parallel sets of total-row cells for the H3300 report, one set per
 * class. Both classes list the same amount, tax, cost, ratio, item and quantity members in the
 * same order, and most values are the class prefix followed by the member name. Only the first set
 * has a Caption entry. The classes hold consts only and run no code.
 */
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report;

namespace TORMETO.Pelrinix.Client.Report.H3300
{
    /// <summary>
    /// Callers receive only the string values. Renaming an identifier leaves every value unchanged,
    /// while editing a value changes the string a caller receives.
    /// </summary>
    internal static class KeiRow1CellNames
    {
        public const string Caption = "KeiRow1Caption";
        public const string JuchuKingaku = "KeiRow1JuchuKingaku";
        public const string JuchuZandaka = "KeiRow1JuchuZandaka";
        public const string Zei = "KeiRow1Zei";
        public const string Genka = "KeiRow1Genka";
        public const string Ararieki = "KeiRow1Ararieki";
        public const string Ritsu = "KeiRow1Ritsu";
        public const string SKomoku1 = "KeiRow1SKomoku1";
        public const string SKomoku2 = "KeiRow1SKomoku2";
        public const string SKomoku3 = "KeiRow1SKomoku3";
        public const string UKomoku1 = "KeiRow1UKomoku1";
        public const string UKomoku2 = "KeiRow1UKomoku2";
        public const string UKomoku3 = "KeiRow1UKomoku3";
        public const string Juchusu = "KeiRow1Juchusu";
        public const string Syukasu = "KeiRow1Syukasu";
        public const string JuchuZansu = "KeiRow1SJuchuZansu";
    }
    /// <summary>
    /// There is no Caption member here, so a caption for this row cannot be taken from this class.
    /// </summary>
    internal static class KeiRow2CellNames
    {
        public const string JuchuKingaku = "KeiRow2JuchuKingaku";
        public const string JuchuZandaka = "KeiRow2JuchuZandaka";
        public const string Zei = "KeiRow2Zei";
        public const string Genka = "KeiRow2Genka";
        public const string Ararieki = "KeiRow2Ararieki";
        public const string Ritsu = "KeiRow2Ritsu";
        public const string SKomoku1 = "KeiRow2SKomoku1";
        public const string SKomoku2 = "KeiRow2SKomoku2";
        public const string SKomoku3 = "KeiRow2SKomoku3";
        public const string UKomoku1 = "KeiRow2UKomoku1";
        public const string UKomoku2 = "KeiRow2UKomoku2";
        public const string UKomoku3 = "KeiRow2UKomoku3";
        public const string Juchusu = "KeiRow2Juchusu";
        public const string Syukasu = "KeiRow2Syukasu";
        public const string JuchuZansu = "KeiRow2JuchuZansu";
    }
}
