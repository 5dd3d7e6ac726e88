/*
 * Represents one line of company-wide data: item kind, indent, name, Kmk or Hojo code, and a
 * dictionary of BEWamDataItem amounts keyed by money column index. GetMoney, GetPastMoney and
 * GetBudget share one pattern. Each looks up the column and returns zero when the dictionary is
 * null or the column is absent. Otherwise it lets the item pick the amount for the requested
 * InTranType from its current, prior-year or budget figures. The internal members hold the linked
 * Kmk and Hojo and settings read elsewhere in the assembly. Validation always passes, and copying
 * goes to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 全社データエンティティクラス
    /// </summary>
    /// <remarks>
    /// <para>
    /// メンバの追加や削除を行う際には
    /// CopyToメソッドにメンバをコピーする定義を
    /// 追加・削除してください。
    /// </para>
    /// <para>
    /// 上記の操作を行うことで全フィールドのコピーが
    /// 保証されます
    /// </para>
    /// </remarks>
    [Serializable()]
    public class BEWamData : BusinessEntityBase, IBusinessEntityBase, ICloneable, IMasterEntity
    {
        #region メンバ

        /// <summary>
        /// 表示項目種類
        /// </summary>
        [ToStringParameter]
        public FsDisplayItemType DisplayItemType
        {
            get;
            set;
        }

        /// <summary>
        /// 科目種類
        /// </summary>
        [ToStringParameter]
        public DataType KmkDataType
        {
            get;
            set;
        }

        /// <summary>
        /// 表示項目名の字下げ数
        /// </summary>
        [ToStringParameter]
        public IndentCount Indent
        {
            get;
            set;
        }

        /// <summary>
        /// 表示項目名
        /// </summary>
        [ToStringParameter]
        public string ItemName
        {
            get;
            set;
        }

        /// <summary>
        /// 科目ID
        /// </summary>
        [ToStringParameter]
        public int KmkId
        {
            get;
            set;
        }

        /// <summary>
        /// 補助科目ID
        /// </summary>
        [ToStringParameter]
        public int HojoId
        {
            get;
            set;
        }

        /// <summary>
        /// 科目コードまたは補助科目コード
        /// </summary>
        [ToStringParameter]
        public string ItemCode
        {
            // Holds either a Kmk code or a Hojo code, depending on the line. The same property
            // serves both.
            get;
            set;
        }

        /// <summary>
        /// 全社データ金額Dictionaryのケース
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, BEWamDataItem> ItemDictionary
        {
            // XmlSerializer skips this property because of XmlIgnore. Whenever it is null, the
            // three money getters return zero rather than throwing.
            get;
            set;
        }

        /// <summary>
        /// 出力対象となる申告書別様式
        /// </summary>
        [ToStringParameter]
        public NpcPaperType PaperType
        {
            get;
            set;
        }

        /// <summary>
        /// Internal, so only code in this assembly can set or read the linked Kmk and Hojo.
        /// </summary>
        internal BEKmk Kmk
        {
            get;
            set;
        }

        internal BEHojo Hojo
        {
            get;
            set;
        }

        /// <summary>
        /// 表示名の科目・補助科目コードは接尾名
        /// </summary>
        internal string Suffix
        {
            get;
            set;
        }

        /// <summary>
        /// 全社データのPrefixType
        /// ExtendForeignCurrencyByIFRSの挙動に関係する
        /// </summary>
        internal LayoutItemNamePrefixType PrefixType
        {
            get;
            set;
        }

        /// <summary>
        /// 全社データのResolveAlignLayoutTypeの挙動に関係する
        /// </summary>
        internal CalculationOutputType CalculationOutputType
        {
            get;
            set;
        }

        /// <summary>
        /// 科目の利用状況が算出対象
        /// BalanceOnly KmkSet ExceptCalcTarget BegingnPAndL 以外
        /// ただし予算額のみで科目の利用状況が算出対象外
        /// → Trueを設定する
        /// </summary>
        internal bool HasCalculationTarget
        {
            get;
            set;
        }
        #endregion

        #region プロパティの値を新しいエンティティにコピーします

        /// <summary>
        /// プロパティの値を新しいエンティティにコピーします
        /// </summary>
        /// <param name="obj">複製先のエンティティ</param>
        public void CopyTo(BEWamData obj)
        {
            base.CopyTo(obj);
        }

        #endregion

        #region このインスタンスの複製を作成

        /// <summary>
        /// このインスタンスの複製を作成します
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEWamData Clone()
        {
            // Casts the base clone to BEWamData. Because new hides the base Clone, a base-typed
            // reference still gets the base method.
            return (BEWamData)base.Clone();
        }

        #endregion

        #region 入力時の有効チェック判定

        /// <summary>
        /// 型が異なる値チェック処理\
        /// エラーがないと仮定して情報を返却しています
        /// </summary>
        /// <returns>エラーの場合、エラーメッセージを返却</returns>
        /// <remarks>エラーの場合は例外は発生しません</remarks>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// 型が異なる値チェック処理\
        /// エラーがないと仮定して情報を返却しています
        /// </summary>
        /// <returns>エラーの場合false</returns>
        /// <remarks>エラーの場合は例外は発生しません</remarks>
        public bool Validate()
        {
            // No checks are made, so this returns true and GetInvalidMessage returns an empty
            // string.
            return true;
        }
        #endregion
        #region メソッド
        /// <summary>
        /// データのエンティティを表示名取得をおこないます
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // A fixed display name, the same for every instance.
                return "電子開示システムデータ";
            }
        }

        /// <summary>
        /// 金額（内部取引区分計）を取得します
        /// </summary>
        /// <param name="moneyColumnIndex">金額カラムインデックス</param>
        public decimal GetMoney(int moneyColumnIndex, InTranType type)
        {
            // Example: with ItemDictionary holding only key 2, GetMoney(5, type) returns 0 without
            // reading type. GetMoney(2, InTranType.Bu) returns that item's
            // Money.InTranEliminationBuMoney, or 0 if its Money is null.
            if (this.ItemDictionary == null)
            {
                return decimal.Zero;
            }
            BEWamDataItem itemKMK;
            // TryGetValue avoids KeyNotFoundException for a column that has no amount on this
            // line.
            if (!this.ItemDictionary.TryGetValue(moneyColumnIndex, out itemKMK))
            {
                return decimal.Zero;
            }

            // An InTranType outside None, Bu, BuGroup and Mgr makes the item throw
            // TormetoArgumentException, unless its Money set is null.
            return itemKMK.GetMoney(type);
        }

        /// <summary>
        /// 金額（内部取引区分計）を取得します
        /// </summary>
        /// <param name="moneyColumnIndex">金額カラムインデックス</param>
        public decimal GetPastMoney(int moneyColumnIndex, InTranType type)
        {
            // Same lookup as GetMoney, but the item reads its PastMoney figures.
            if (this.ItemDictionary == null)
            {
                return decimal.Zero;
            }
            BEWamDataItem itemKMK;
            if (!this.ItemDictionary.TryGetValue(moneyColumnIndex, out itemKMK))
            {
                return decimal.Zero;
            }

            return itemKMK.GetPastMoney(type);
        }

        /// <summary>
        /// 金額（内部取引区分計）を取得します
        /// </summary>
        /// <param name="moneyColumnIndex">金額カラムインデックス</param>
        public decimal GetBudget(int moneyColumnIndex, InTranType type)
        {
            // Same lookup again, this time reading the item's Budget figures.
            if (this.ItemDictionary == null)
            {
                return decimal.Zero;
            }
            BEWamDataItem itemKMK;
            if (!this.ItemDictionary.TryGetValue(moneyColumnIndex, out itemKMK))
            {
                return decimal.Zero;
            }

            return itemKMK.GetBudget(type);
        }
        #endregion
    }
}
