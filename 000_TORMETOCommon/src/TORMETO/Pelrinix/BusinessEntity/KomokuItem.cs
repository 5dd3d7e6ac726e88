using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 照会画面の列（集計項目）と、その保存される列幅です。
    /// </summary>
    [Serializable]
    public class KomokuItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">列名</param>
        /// <summary>列の初期の幅（文字数）</summary>
        public const float DefaultColumnWidth = 10f;

        public KomokuItem(string name)
        {
            this.Name = name;
            this.ColumnWidth = DefaultColumnWidth;
        }

        /// <summary>
        /// 列名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 照会画面の列の名前（"Col" と Name：画面の設計が列に付ける名前）
        /// </summary>
        public string ColumnName
        {
            get { return "Col" + this.Name; }
        }

        /// <summary>
        /// 列幅を保存するキー（Name と同じもの）
        /// </summary>
        public string KeyName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// 列幅（0 は未保存）
        /// </summary>
        public float ColumnWidth { get; set; }
    }
}
