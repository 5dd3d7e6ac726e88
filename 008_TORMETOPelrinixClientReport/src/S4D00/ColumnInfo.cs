using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    class ColumnInfo : BES4D00Column
    {
        //Constructor
        public ColumnInfo()
        {
        }

        /// <summary>
        /// Visible is not set by CopyTo, so it starts false and must be set afterwards.
        /// </summary>
        public ColumnInfo(BES4D00Column column)
        {
            // Copy sang các giá trị khác
            column.CopyTo(this);
        }

        /// <summary>
        /// Hiển thị: 0-không hiển thị; 1-hiển thị
        /// </summary>
        public bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public new ColumnInfo Clone()
        {
            // The cast holds only if base.Clone keeps the runtime type, as MemberwiseClone does; a
            // base Clone building a new BES4D00Column would throw InvalidCastException here.
            return (ColumnInfo)base.Clone();
        }
    }
}
