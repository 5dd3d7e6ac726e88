/*
 * Declares plain string keys and one float: dotted cell keys, column names, a default cell text
 * height of 1.0F, and row format names, all consts with no behaviour.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA300
{
    internal static class CellNames
    {
        /// <summary>
        /// Each value is a single literal that contains a dot, as in
        /// "KomokuItemNames.DenpyoNoCell". The dot is part of the text, not a member access.
        /// </summary>
        internal const string NyuSyukabi = "KomokuItemNames.NyuSyukabiCell";
        /// <summary>
        /// Denpyo holds "KomokuItemNames.DenpyoSyuruiCell", a longer name than the member.
        /// </summary>
        internal const string Denpyo = "KomokuItemNames.DenpyoSyuruiCell";
        internal const string DenpyoNo = "KomokuItemNames.DenpyoNoCell";
        internal const string ShireTanka = "KomokuItemNames.ShireTankaCell";
        internal const string Nyukasu = "KomokuItemNames.NyukasuCell";
        internal const string Syukasu = "KomokuItemNames.SyukasuCell";
        internal const string Zaikosu = "KomokuItemNames.ZaikosuCell";
        internal const string NyuSyukasakiMei = "KomokuItemNames.NyuSyukasakiMeiCell";
    }
    internal static class CellTextHeight
    {
        public const float DefCellHeight = 1.0F;
    }
    internal static class ColumnNames
    {
        #region Cell Names
        private const string ColCap = "Col";

        /// <summary>
        /// Kotei does not follow the "Col" prefix: its value is "KoteiColumn". NyuSyukabi has no
        /// column name here.
        /// </summary>
        internal const string Kotei = "KoteiColumn";
        internal const string DenpyoNo = "ColDenpyoNo";
        internal const string ShireTanka = "ColShireTanka";
        internal const string Nyukasu = "ColNyukasu";
        internal const string Syukasu = "ColSyukasu";
        internal const string Zaikosu = "ColZaikosu";
        internal const string NyuSyukasakiMei = "ColNyuSyukasakiMei";
        #endregion
    }

    internal static class FormatRowType
    {
        /// <summary>
        /// Nomal holds "Default" with no Row prefix; the other four values equal their member
        /// names.
        /// </summary>
        public const string Nomal = "Default";
        public const string Key2Title = "Key2Title";
        public const string Key2Total = "Key2Total";
        public const string Key1Total = "Key1Total";
        public const string Total = "Total";

    }


}
