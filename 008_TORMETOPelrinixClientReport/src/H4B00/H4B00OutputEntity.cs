using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    /// <summary>
    /// 「売上集計表」帳票のビジネスエンティティに追加のプロパティを定義するクラスです。
    /// </summary>
    internal class H4B00OutputEntity : BEH4B00, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        /// <summary>
        /// 行種別一覧を取得します。
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// ビジネスエンティティの値が初期化されたインスタンスを初期化します。
        /// </summary>
        /// <param name="target">クラス「BEH4B00」のインスタンス</param>
        public H4B00OutputEntity(BEH4B00 target)
        {
            // CopyTo fills the inherited business-entity fields from target. The figures, captions
            // and row types declared in this class are not part of that copy and start at their
            // defaults.
            target.CopyTo(this);
        }

        /// <summary>
        /// 得意先売上額を取得又は設定します。
        /// </summary>
        public decimal UriageTokuisaki { get; set; }

        /// <summary>
        /// 商品売上額を取得又は設定します。
        /// </summary>
        public decimal UriageSyohin { get; set; }

        /// <summary>
        /// 返品額を取得又は設定します。
        /// </summary>
        public decimal Henpin { get; set; }

        /// <summary>
        /// 訂正値引額を取得又は設定します。
        /// </summary>
        public decimal TeiseiNebiki { get; set; }

        /// <summary>
        /// 雑売上額を取得又は設定します。
        /// </summary>
        public decimal ZatsuUriage { get; set; }

        /// <summary>
        /// 純売上額を取得又は設定します。
        /// </summary>
        public decimal JunUriage { get; set; }

        /// <summary>
        /// 粗利額を取得又は設定します。
        /// </summary>
        public decimal Syozapi { get; set; }

        /// <summary>
        /// 取引件数を取得又は設定します。
        /// </summary>
        public decimal TorihikiGokei { get; set; }

        /// <summary>
        /// 平均単価を取得又は設定します。
        /// </summary>
        public decimal HeikinBaika { get; set; }

        /// <summary>
        /// 第３キー名称１を取得又は設定します。
        /// </summary>
        public string Key3CodeMei1 { get; set; }

        /// <summary>
        /// 第３キー名称２を取得又は設定します。
        /// </summary>
        public string Key3CodeMei2 { get; set; }

        /// <summary>
        /// 行種別を取得又は設定します。
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// 行種別一覧を取得します。
        /// </summary>
        public List<string> AnyRowTypes
        {
            // The list is created once per instance and has no setter. Callers add to it or clear
            // it in place, and it starts out empty.
            get { return m_AnyRowTypes; }
        }

        /// <summary>
        /// 第２キーの集計見出し部分を取得又は設定します。
        /// </summary>
        public string Key2TotalCaption { get; set; }

        /// <summary>
        /// 第１キーの集計見出し部分を取得又は設定します。
        /// </summary>
        public string Key1TotalCaption { get; set; }

        /// <summary>
        /// しおり用のコードを取得します。
        /// </summary>
        public string BookMarkCode
        {
            // Bookmarks are keyed on the first key, so all rows that share a Key1Code fall under
            // the same bookmark entry.
            get { return Key1Code; }
        }

        /// <summary>
        /// しおり用のコード名称1を取得します。
        /// </summary>
        public string BookMarkMei1
        {
            get { return Key1Mei1; }
        }

        /// <summary>
        /// しおり用のコード名称2を取得します。
        /// </summary>
        public string BookMarkMei2
        {
            get { return Key1Mei2; }
        }
    }
}
