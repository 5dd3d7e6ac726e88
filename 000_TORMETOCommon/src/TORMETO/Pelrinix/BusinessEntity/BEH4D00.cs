/*
 * Carries one row of the sales matrix table. The Key0 to Key2 fields describe the row. DataKubun
 * says whether it is a detail, an outside-management total, a Key1 total, the period total, or a
 * screen-only name or spec row. GyoKubun says which band it holds: quantity, sales, gross profit
 * or profit ratio. The Has flags record which bands are printed, and per-column values live in
 * AllData, which Clone rebuilds. DataKubun names map to 0 to 5 and GyoKubun names to 0 to 4;
 * Default is an explicit alias of None (0) declared last, so no other value shifts.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上行列表の１行です。列ごとの値は AllData に列番号で持ちます。
    /// </summary>
    [Serializable]
    public class BEH4D00 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・出力・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>明細（キー２の行）</summary>
            Detail,
            /// <summary>明細（印刷での呼び名）</summary>
            HonbuRen = Detail,
            /// <summary>明細（表形式での呼び名）</summary>
            Tanpin = Detail,
            /// <summary>明細（取引先→品名での呼び名）</summary>
            JissekiETCZeN = Detail,
            /// <summary>管理外（キー２を持たない明細の計）</summary>
            KanrigaiH,
            /// <summary>管理外（印刷での呼び名）</summary>
            HonbuKishu = KanrigaiH,
            /// <summary>管理外（表形式での呼び名）</summary>
            Tanpin_ChuKei = KanrigaiH,
            /// <summary>管理外（取引先→品名での呼び名）</summary>
            KeikakuETCZeN = KanrigaiH,
            /// <summary>キー１の計</summary>
            Group,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            GokeiChushu = Group,
            /// <summary>キー１の計（表形式での呼び名）</summary>
            Key1_Kei = Group,
            /// <summary>キー１の計（取引先→品名での呼び名）</summary>
            KeikakuKei = Group,
            /// <summary>期間の合計</summary>
            Root,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            GokeiKishu = Root,
            /// <summary>期間の合計（表形式での呼び名）</summary>
            Kikan_Kei = Root,
            /// <summary>期間の合計（取引先→品名での呼び名）</summary>
            NameKei = Root,
            /// <summary>商品名２の行（画面だけ）</summary>
            SyohinMei2,
            /// <summary>商品名２の行（コントローラでの呼び名）</summary>
            Syohinmei = SyohinMei2,
            /// <summary>規格・色・サイズの行（画面だけ）</summary>
            KikakuColorSize,
            /// <summary>規格・色・サイズの行（コントローラでの呼び名）</summary>
            Kikaku = KikakuColorSize,
        }

        /// <summary>行区分（１件の行を数量・売上・粗利益・利益率の段に分けます）</summary>
        public enum GyoKubunType
        {
            /// <summary>なし</summary>
            None,
            /// <summary>数量</summary>
            Suryo,
            /// <summary>数量（印刷での呼び名）</summary>
            ZenNendou = Suryo,
            /// <summary>数量（画面での呼び名）</summary>
            Suryou = Suryo,
            /// <summary>売上高</summary>
            KingakuZeikomi,
            /// <summary>売上高（印刷での呼び名）</summary>
            ZenUriage = KingakuZeikomi,
            /// <summary>売上高（画面での呼び名）</summary>
            Uriagedaka = KingakuZeikomi,
            /// <summary>売上高（コントローラでの呼び名）</summary>
            Uriage = KingakuZeikomi,
            /// <summary>粗利益</summary>
            Arariritsu,
            /// <summary>粗利益（印刷での呼び名）</summary>
            ZenArarieki = Arariritsu,
            /// <summary>粗利益（コントローラでの呼び名）</summary>
            Arari = Arariritsu,
            /// <summary>利益率</summary>
            RiekiRitsu,
            /// <summary>利益率（印刷での呼び名）</summary>
            ZenRiekiritsu = RiekiRitsu,
            /// <summary>利益率（画面での呼び名）</summary>
            Riritsu = RiekiRitsu,
            /// <summary>利益率（コントローラでの呼び名）</summary>
            AraRitu = RiekiRitsu,
            /// <summary>値のない段（名称だけの行。出力の始めの段なしと同じです）</summary>
            Default = None,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>行区分（出力での段）</summary>
        public GyoKubunType GyoKubun { get; set; }

        /// <summary>伝区</summary>
        public Denku Key0Denku { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー２の名称２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>マスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>数量の小数桁の最大</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>数量の段を出すなら true</summary>
        public bool HasSuryoGyo { get; set; }

        /// <summary>売上の段を出すなら true</summary>
        public bool HasUriageGyo { get; set; }

        /// <summary>粗利益の段を出すなら true</summary>
        public bool HasArariekiGyo { get; set; }

        /// <summary>利益率の段を出すなら true</summary>
        public bool HasRiekiRitsuGyo { get; set; }

        /// <summary>列ごとの値</summary>
        public List<BEH4D00Data> AllData { get; set; } = new List<BEH4D00Data>();

        /// <summary>複製を返します（列ごとの値も複製します）。</summary>
        public new BEH4D00 Clone()
        {
            // The base copy supplies every property; AllData is then replaced on the copy before
            // it is returned.
            BEH4D00 clone = (BEH4D00)base.Clone();
            // ConvertAll builds a new List with the same length and order, each element being the
            // result of BEH4D00Data.Clone cast back. The copy therefore never shares this row's
            // List object, and adding or removing entries on one row leaves the other unchanged.
            // An empty list gives an empty list, a null AllData throws NullReferenceException, and
            // an element whose Clone returns another type throws InvalidCastException.
            clone.AllData = this.AllData.ConvertAll(data => (BEH4D00Data)data.Clone());
            // The method hides the base one, so a caller holding the row as BusinessEntityBase
            // runs the base Clone and skips the list step above.
            return clone;
        }
    }
}
