/*
 * Names the fields of the S5300 layout as string constants, each value equal to its member name.
 * Besides the address and contact fields, it holds three entries about output itself: IsOutput,
 * BlankOutputCount and OutputCount. It also holds two Blank entries, paired with ShiresakiCode and
 * YubinBango.
 */
using TORMETO.Controls.OaPrClCell;

namespace TORMETO.Pelrinix.Client.Report.S5300
{
    /// <summary>
    /// Jyusyo1 and Jyusyo2 share one summary text, so only the digit tells them apart.
    /// ShiresakiMei1 and ShiresakiMei2 are split by digit the same way.
    /// </summary>
    static class CellNames
    {
        /// <summary>出力するか ?</summary>
        public const string IsOutput = "IsOutput";
        /// <summary>空白時挿入必要行数</summary>
        public const string BlankOutputCount = "BlankOutputCount";
        /// <summary>件数</summary>
        public const string OutputCount = "OutputCount";

        /// <summary>空白時仕入先コード印刷位置</summary>
        public const string BlankShiresakiCode = "BlankShiresakiCode";
        /// <summary>仕入先コード</summary>
        public const string ShiresakiCode = "ShiresakiCode";
        /// <summary>住所</summary>
        public const string Jyusyo1 = "Jyusyo1";
        /// <summary>住所</summary>
        public const string Jyusyo2 = "Jyusyo2";
        /// <summary>仕入先名１</summary>
        public const string ShiresakiMei1 = "ShiresakiMei1";
        /// <summary>仕入先名２</summary>
        public const string ShiresakiMei2 = "ShiresakiMei2";


        /// <summary>敬称</summary>
        public const string Keisyo = "Keisyo";
        /// <summary>郵便番号</summary>
        public const string YubinBango = "YubinBango";

        /// <summary>空白時郵便番号印刷位置</summary>
        public const string BlankYubinBango = "BlankYubinBango";
        /// <summary>TEL</summary>
        public const string Tel = "Tel";
        /// <summary>FAX</summary>
        public const string Fax = "Fax";

        /// <summary>先方担当者名</summary>
        public const string SenpoTantousyaMei = "SenpoTantousyaMei";
    }
}
