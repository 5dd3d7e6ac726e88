/*
 * Groups the string constants of the H4400 report into cell names, a default text height and
 * column names. Several cell names come as a Blank-prefixed entry beside a plain one, such as
 * BlankDenku and Denku, while most column names carry a Col prefix. Each class is static and holds
 * consts only, so nothing here keeps state or needs a call order.
 */
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4400
{
    /// <summary>
    /// Every value equals its identifier. Each Blank-prefixed entry is a separate string from its
    /// plain partner.
    /// </summary>
    internal static class CellNames
    {
        public const string IsOutput = "IsOutput";
        public const string BlankDenku = "BlankDenku";
        public const string Denku = "Denku";
        public const string BlankUriagebi = "BlankUriagebi";
        public const string Uriagebi = "Uriagebi";
        public const string BlankDenpyoNo = "BlankDenpyoNo";
        public const string DenpyoNo = "DenpyoNo";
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
    /// As a C# const, DefCellHeight is copied into each place that reads it when that code is
    /// compiled.
    /// </summary>
    internal static class CellTextHeight
    {
        public const float DefCellHeight = 1f;
    }
    
    /// <summary>
    /// Values do not always follow Col plus the identifier: Kotei holds KoteiColumn, Jyusyo holds
    /// ColJyusyo1 and Chokusosaki holds ColChokusousakiMei1.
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
        public const string Chokusosaki = "ColChokusousakiMei1";

    }
}
