namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>支払種別「手形」の名称</summary>
        public string ShiharaiSyubetsuTegataMei { get; set; } = "支払手形";

        /// <summary>支払種別「電子記録債務」の名称</summary>
        public string ShiharaiSyubetsuDensaiMei { get; set; } = "電子記録債務";

        /// <summary>出荷先（預り先）のコードの桁数（得意先のコードの桁数）</summary>
        public int SyukasakiKeta
        {
            get { return this.TokuisakiKeta; }
        }

        /// <summary>日付の入力欄の暦（年号の表示のとおり）</summary>
        public TORMETO.Controls.CalendarStyle CalendarStyle
        {
            get { return this.Nengo; }
        }
    }
}
