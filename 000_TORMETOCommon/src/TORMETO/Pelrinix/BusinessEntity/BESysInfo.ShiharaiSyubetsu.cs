/*
 * Adds the display names for each payment kind, each settable and defaulting to a fixed label. It
 * also adds a read-only calendar style taken straight from the era setting, with no stored field
 * of its own.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>支払種別「手形」の名称</summary>
        public string ShiharaiSyubetsuTegataMei { get; set; } = "支払手形";

        /// <summary>支払種別「電子記録債務」の名称</summary>
        public string ShiharaiSyubetsuDensaiMei { get; set; } = "電子記録債務";

        /// <summary>支払種別「現金」の名称</summary>
        public string ShiharaiSyubetsuGenkinMei { get; set; } = "現金";

        /// <summary>支払種別「小切手」の名称</summary>
        public string ShiharaiSyubetsuKogiteMei { get; set; } = "小切手";

        /// <summary>支払種別「振込」の名称</summary>
        public string ShiharaiSyubetsuFurikomiMei { get; set; } = "振込";

        /// <summary>支払種別「相殺」の名称</summary>
        public string ShiharaiSyubetsuSosaiMei { get; set; } = "相殺";

        /// <summary>支払種別「値引」の名称</summary>
        public string ShiharaiSyubetsuNebikiMei { get; set; } = "値引";

        /// <summary>支払種別「その他」の名称</summary>
        public string ShiharaiSyubetsuSonotaMei { get; set; } = "その他";

        /// <summary>日付の入力欄の暦（年号の表示のとおり）</summary>
        public TORMETO.Controls.CalendarStyle CalendarStyle
        {
            // There is no separate field, so changing Nengo changes what this returns.
            get { return this.Nengo; }
        }
    }
}
