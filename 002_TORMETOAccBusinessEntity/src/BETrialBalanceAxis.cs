/*
 * Defines one axis row of a trial balance layout: either an account-based item or another kind of
 * display item. Each row carries its ordering, indentation, grouping, bracket and suffix settings,
 * plus its aggregated amounts and budgets. DisplayItemType alone decides whether the row is an
 * account item. For account items, the code, the name and the three ID properties are read from
 * the linked Kmk or Hojo master rather than from stored fields, and KmkDataType picks which master
 * supplies the code and name. Non-account rows return their own stored code and name and report
 * zero for every ID.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>試算表レイアウト集計軸クラスです。
    /// </summary>
    [Serializable]
    internal class BETrialBalanceAxis : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// Stored name, read only for non-account rows; the ItemName setter writes here even on
        /// account rows, where the getter ignores it.
        /// </summary>
        private string m_ItemName = string.Empty;

        /// <summary>
        /// Stored code, returned by ItemCode only for non-account rows, in the same way as the
        /// stored name.
        /// </summary>
        private string m_ItemCode = string.Empty;

        /// <summary>エラーメッセージ.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// Creates both child lists up front because their setters are private, so code outside the
        /// class can add to these instances but cannot replace them.
        /// </summary>
        public BETrialBalanceAxis()
        {
            this.ChildItemList = new List<BEChildItem>();
            this.CalculationItemList = new List<BECalculationItem>();
        }

        /// <summary>集計行ID
        /// </summary>
        public int LayoutId { get; set; }

        /// <summary>表示順
        /// </summary>
        public int OrderNumber { get; set; }

        /// <summary>科目区分マスタ
        /// </summary>
        public NpcPaperType NpcPaperType { get; set; }

        /// <summary>項目行区分
        /// </summary>
        public DisplayItemType DisplayItemType { get; set; }

        /// <summary>行区分に基づく表示インデント
        /// </summary>
        public IndentCount Indent { get; set; }

        /// <summary>檜集計の方法の区分
        /// </summary>
        public GroupCategory GroupCategory { get; set; }

        /// <summary>檜集計対象タイプ
        /// </summary>
        public long GroupType { get; set; }


        /// <summary>
        /// 貸借区分
        /// </summary>
        public DrCrMode DrCrMode { get; set; }
       

        /// <summary>集計行コード項目行が科目の場合は科目マスタのコード、否なら「0」
        /// </summary>
        [ToStringParameter]
        public string ItemCode { 
            get
            {
                // Non-account rows skip the master lookup and return the stored code exactly as it
                // was set.
                if (!this.IsKmk)
                {
                    return this.m_ItemCode;
                }
                switch (this.KmkDataType)
                {
                    // Account and account-group lines take their code from the linked account, or
                    // an empty string when no account is linked.
                    case DataType.KmkGroupLine:
                    case DataType.KmkLine:
                        if (this.Kmk == null)
                        {
                            return string.Empty;
                        }
                        return this.Kmk.Code;

                    // Subaccount, recipient and level lines take their code from the linked
                    // subaccount master instead, again an empty string when it is missing.
                    case DataType.HojoLine:
                    case DataType.CyuLine:
                    case DataType.ShoLine:
                        if (this.Hojo == null)
                        {
                            return string.Empty;
                        }
                        return this.Hojo.Code;
                }
                // An account row whose KmkDataType is none of the five listed cases makes reading
                // ItemCode throw a TormetoException instead of returning a value.
                throw new TormetoException("科目行想定していない集計行タイプが設定されています。");
            }
            set
            {
                this.m_ItemCode = value;
            }
        }

        /// <summary>集計行名称項目行が科目の場合は科目マスタのコードに、その他の場合は０（空白）がセットされる。
        /// </summary>
        [ToStringParameter]
        public string ItemName {
            get
            {
                if (!this.IsKmk)
                {
                    // A null stored name becomes an empty string first, and TrimEnd with an empty
                    // character array strips trailing whitespace; for example, "Cash   " is
                    // returned as "Cash".
                    return (this.m_ItemName ?? string.Empty).TrimEnd(new char[0]);
                }
                // Same branching as ItemCode: account lines read Kmk.Name and subaccount lines
                // read Hojo.Name, each returning an empty string when the link is null, and
                // unlisted types throw.
                switch (this.KmkDataType)
                {
                    case DataType.KmkGroupLine:
                    case DataType.KmkLine:
                        if (this.Kmk == null)
                        {
                            return string.Empty;
                        }
                        return this.Kmk.Name;

                    case DataType.HojoLine:
                    case DataType.CyuLine:
                    case DataType.ShoLine:
                        if (this.Hojo == null)
                        {
                            return string.Empty;
                        }
                        return this.Hojo.Name;
                }
                throw new TormetoException("科目行に想定していない集計行タイプが設定されています。");
            }
            set
            {
                this.m_ItemName = value;
            }
        }


        /// <summary>名称に付けるプレフィックスのタイプ
        /// </summary>
        public LayoutItemNamePrefixType ItemNamePrefixType { get; set; }

        /// <summary>名称に付けるサフィックス
        /// </summary>
        public string ItemNameSuffix { get; set; }

        /// <summary>表示タイプによる試算表の表示対象
        /// </summary>
        public CalculationOutputType CalculationOutputType { get; set; }

        /// <summary>項目行区分が科目を表す場合はTrueを返す
        /// </summary>
        public bool IsKmk { get { return (this.DisplayItemType == DisplayItemType.Kmk); } }

        /// <summary>科目集計行が交互一体にするかどうかによって、「交互一体」, 「仮勘定一体」になる
        /// </summary>
        public DataType KmkDataType { get; set; }

        /// <summary>
        /// 金額を囲むカッコ
        /// </summary>
        public MoneyColumnBracket MoneyColumnBracket { get; set; }


        /// <summary>底点レイヤーか
        /// </summary>
        public bool BottomLayer { get; set; }

        /// <summary>科目ID
        /// 科目を表すとき以外は０を返す。
        /// </summary>
        public int KmkId
        {
            get 
            {
                // Gives 0 both for non-account rows and for account rows with no linked master, so
                // 0 stands for "no account" to callers.
                if (this.IsKmk == false)
                {
                    return 0;
                }

                if(this.Kmk == null)
                {
                    return 0;
                }
                return this.Kmk.Id; 
            }
        }

        /// <summary>科目補助ID
        /// </summary>
        public int HojoId
        {
            get
            {
                // Returns 0 unless the row is an account item with a linked subaccount.
                if (!this.IsKmk || (this.Hojo == null))
                {
                    return 0;
                }
                // Plain and recipient subaccounts return their own Id, while a level subaccount
                // returns its CyuId and reports its own Id through ShoId instead. For example, a
                // level with Id 40 and CyuId 12 gives HojoId 12 and ShoId 40. Any other HojoType
                // throws a TormetoException.
                switch (this.Hojo.HojoType)
                {
                    case HojoType.Hojo:
                    case HojoType.Cyu:
                        return this.Hojo.Id;

                    case HojoType.Sho:
                        return this.Hojo.CyuId;
                }
                throw new TormetoException("想定していない補助区分が設定されています。");
            }
        }

        /// <summary>科目補助（水準）ID
        /// </summary>
        public int ShoId
        {
            get
            {
                // Non-zero only for account rows linked to a level subaccount, which pairs with
                // HojoId as traced above.
                if ((this.IsKmk == false) || 
                    (this.Hojo == null) ||
                    (this.Hojo.HojoType != HojoType.Sho))
                {
                    return 0;
                }

                return this.Hojo.Id;
            }
        }

        /// <summary>科目／科目補助
        /// </summary>
        /// <remarks>科目のとき科目マスタレコードへの参照
        /// </remarks>
        public BEKmk Kmk { get; set; }

        /// <summary>科目補助
        /// </summary>
        /// <remarks>科目補助のとき科目補助マスタへの参照
        /// </remarks>
        public BEHojo Hojo { get; set; }

        /// <summary>金額計算方法
        /// </summary>
        public CalcWay CalcWay { get; set; }
        
        /// <summary>子エントリを扱うリスト
        /// </summary>
        public List<BEChildItem> ChildItemList { get; private set; }


        /// <summary>科目行が科目取違行か
        /// </summary>
        public bool IsMismatchKmk { get; set; }

        /// <summary>
        /// 計算行の要素リスト
        /// 科目区分マスタ.計算表示方法 ＝ ４（前期比較）、５（増減比較）、
        /// ６、７ （他科目差引）であり、項目行区分（枝番）＝０ （科目行）のデータ
        /// </summary>
        public List<BECalculationItem> CalculationItemList { get; private set; }

        /// <summary>削除可能か。
        /// </summary>
        /// <remarks>新 しく行を追加するときは削除可能となります。
        /// </remarks>
        public Boolean Deletable { get; set; }

        /// <summary>行挿入位置の科目ID
        /// </summary>
        /// <remarks>科目ID, 補助ID, 区分が以下場合はすべて行挿入位置は最終行
        /// 0, 0, 区分なし
        /// 1, 0, 科目名なし
        /// それ以外の行挿入位置は指定された科目ID, 補助ID, 区分の下に挿入される
        /// </remarks>
        public int InsertPositionKmkId { get; set; }

        /// <summary>行挿入位置の科目補助ID
        /// </summary>
        public int InsertPositionHojoId { get; set; }

        /// <summary> ロックされているかを示す値
        /// </summary>
        public Boolean Lock { get; set; }

        /// <summary>前残高
        /// </summary>
        public decimal ZenZan { get; set; }

        /// <summary>借方金額
        /// </summary>
        public decimal DrMoney { get; set; }

        /// <summary>貸方金額
        /// </summary>
        public decimal CrMoney { get; set; }

        /// <summary>残高
        /// </summary>
        public decimal Zan { get; set; }

        /// <summary>当初予算金額合計
        /// </summary>
        public decimal FirstBudget { get; set; }

        /// <summary>予算改定金額合計
        /// </summary>
        public decimal RevisionBudget { get; set; }

        /// <summary>予算充当金額合計
        /// </summary>
        public decimal DivertBudget { get; set; }

        #region 表示用
        public string DisplayEntity
        {
            get
            {
                // Returns the same fixed label whatever the row's contents.
                StringBuilder result = new StringBuilder();
                result.Append("試算表集計軸");
                return result.ToString();
            }
        }
        #endregion


        #region IBusinessEntityBase メンバ

        /// <summary>エラーメッセージを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>試算表レイアウト集計軸クラスの妥当性検査を行います。
        /// </summary>
        /// <returns></returns>
        public Boolean Validate()
        {
            return true;
        }

        /// <summary>試算表レイアウト集計軸クラスをコピーします。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BETrialBalanceAxis obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>新しい試算表レイアウト集計軸クラスを生成して現在の試算表レイアウト集計軸クラスの内容をコピーします。
        /// </summary>
        /// <returns></returns>
        public new BETrialBalanceAxis Clone()
        {
            return (BETrialBalanceAxis)base.Clone();
        }

        #endregion
    }
}
