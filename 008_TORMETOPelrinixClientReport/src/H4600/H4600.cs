/*
 * Declares the H4600 report's string constants: cell names, column names, a default text height
 * and FormatRowType keys, with the same identifiers and values as H4500's. The two sets sit in
 * different namespaces, so they are distinct types. A value edited in one report is not picked up
 * by the other, and a change meant for both must be made in each. The cell list begins with
 * IsOutput and an OutputCount pair, and the other Blank-prefixed names follow the same pairing.
 */
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    /// <summary>
    /// Values equal identifiers, so a name can be found in either form. BlankOutputCount and
    /// OutputCount, like the other pairs, are separate strings.
    /// </summary>
    internal static class CellNames
    {
        public const string IsOutput = "IsOutput";
        public const string BlankOutputCount = "BlankOutputCount";
        public const string OutputCount = "OutputCount";
        public const string BlankJuchuUriagebi = "BlankJuchuUriagebi";
        public const string JuchuUriagebi = "JuchuUriagebi";
        public const string BlankJuchuDenpyoNo = "BlankJuchuDenpyoNo";
        public const string JuchuDenpyoNo = "JuchuDenpyoNo";
        public const string BlankAtesakiSyubetsu = "BlankAtesakiSyubetsu";
        public const string AtesakiSyubetsu = "AtesakiSyubetsu";
        public const string BlankAtesakiCode = "BlankAtesakiCode";
        public const string AtesakiCode = "AtesakiCode";
        public const string Jyusyo1 = "Jyusyo1";
        public const string Jyusyo2 = "Jyusyo2";
        public const string AtesakiMei1 = "AtesakiMei1";
        public const string AtesakiMei2 = "AtesakiMei2";
        public const string TekiyoMei = "TekiyoMei";
        public const string ZeinukiGokei = "ZeinukiGokei";
        public const string ZeikomiGokei = "ZeikomiGokei";
        public const string Keisyo = "Keisyo";
        public const string YubinBango = "YubinBango";
        public const string BlankYubinBango = "BlankYubinBango";
        public const string Tel = "Tel";
        public const string Fax = "Fax";
        public const string SenpoTantousyaMei = "SenpoTantousyaMei";
    };

    /// <summary>
    /// This const float is fixed into every reader when that reader is compiled.
    /// </summary>
    internal static class CellTextHeight
    {
        public const float DefCellHeight = 1f;
    }

    /// <summary>
    /// Kotei is the only value without a Col prefix. Jyusyo holds ColJyusyo1, and neither Jyusyo2
    /// nor AtesakiMei2 has a column name here.
    /// </summary>
    internal static class ColumnNames
    {
        public const string Kotei = "KoteiColumn";
        public const string AtesakiSyubetsu = "ColAtesakiSyubetsu";
        public const string AtesakiCode = "ColAtesakiCode";
        public const string AtesakiMei = "ColAtesakiMei";
        public const string Tekiyomei = "ColTekiyomei";
        public const string SenpoTantousyaMei = "ColSenpoTantousyaMei";
        public const string Tel = "ColTel";
        public const string YubinBango = "ColYubinBango";
        public const string Jyusyo = "ColJyusyo1";

    }

    /// <summary>
    /// フォーマット行タイプ
    /// </summary>
    internal static class FormatRowType
    {
        /// <summary>
        /// 標準行
        /// </summary>
        public const string Nomal = "Default";
        /// <summary>
        /// 第2キー計行題目
        /// </summary>
        public const string Key2Title = "Key2Title";
        /// <summary>
        /// 第2キー計行
        /// </summary>
        public const string Key2Total = "Key2Total";
        /// <summary>
        /// 第1キー計行
        /// </summary>
        public const string Key1Total = "Key1Total";
        /// <summary>
        /// 総合計行
        /// </summary>
        public const string Total = "Total";
    }

}
