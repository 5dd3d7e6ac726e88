/*
 * Holds the options for initialising budget data. They are a MgrOrderType selector, a positive Id,
 * a list of NpcBudgetType values and a BudgetSyomiSyushiType. Three flags follow, whose captions
 * say to delete amounts, the itemisation and the notes. Validate clears the old message and runs
 * four static validators in a fixed order: MgrOrderType, Id, the NpcBudgetType list, then
 * BudgetSyomiSyushiType. Each runs in its own try, so every failure ends up in one
 * newline-separated message. The three bool flags are not checked by Validate.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算の初期化条件 のエンティティ
    /// </summary>
    [Serializable]
    public class BEBudgetInitializeCondition : BusinessEntityBase, IMasterEntity, ICloneable
    {
        /// マスター名(参照用)
        public const string MasterName = "予算の初期化条件";
        /// <summary>
        /// Each caption is passed to EntityValidator as the item name that appears in its exception
        /// messages.
        /// </summary>
        public const string MgrOrderTypeCaption = "会計区分選択タイプ";
        /// <summary>
        /// 会計区分選択タイプ
        /// </summary>
        private MgrOrderType m_MgrOrderType;
        /// <summary>
        /// 会計区分選択タイプ のプロパティ
        /// </summary>
        [ToStringParameter]
        public MgrOrderType MgrOrderType
        {
            get { return m_MgrOrderType;  }
            set { m_MgrOrderType = value; } 
        }

        public const string IdCaption = "ID";
        /// <summary>
        /// ID
        /// </summary>
        private int m_Id;

        /// <summary>
        /// ID のプロパティ
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return m_Id;  }
            set { m_Id = value; } 
        }
        public const string NpcBudgetTypeListCaption = "予算区分"; // 必然的に項目選択用予算区分は注外を含むことになる。
        /// <summary>
        /// The list starts empty. An empty list gives ForEach nothing to check, so it is accepted
        /// as long as the null check passes.
        /// </summary>
        private List<NpcBudgetType> m_NpcBudgetTypeList = new List<NpcBudgetType>();
        public List<NpcBudgetType> NpcBudgetTypeList 
        {
            get { return m_NpcBudgetTypeList; }
            set { m_NpcBudgetTypeList = value; }
        }

        public const string BudgetSyomiSyushiTypeCaption = "削除する予算の種類";
        /// <summary>
        /// 削除する予算の種類
        /// </summary>
        private BudgetSyomiSyushiType m_BudgetSyomiSyushiType;

        /// <summary>
        /// 削除する予算の種類 のプロパティ
        /// </summary>
        public BudgetSyomiSyushiType BudgetSyomiSyushiType
        {
            get { return m_BudgetSyomiSyushiType;  }
            set { m_BudgetSyomiSyushiType = value; } 
        }

        /// <summary>
        /// Caption for the Budget flag. Like the other two flag captions, it is not used by any
        /// validator in this class.
        /// </summary>
        public const string BudgettCaption = "予算額を削除";
        /// <summary>
        /// 予算額を削除
        /// </summary>
        private bool m_Budget;

        /// <summary>
        /// 予算額を削除 のプロパティ
        /// </summary>
        public bool Budget
        {
            get { return m_Budget;  }
            set { m_Budget = value; } 
        }

        public const string ItemizeCaption = "内訳(積算)を削除";
        /// <summary>
        /// 内訳(積算)を削除
        /// </summary>
        private bool m_Itemize;

        /// <summary>
        /// 内訳(積算)を削除 のプロパティ
        /// </summary>
        public bool Itemize
        {
            get { return m_Itemize;  }
            set { m_Itemize = value; } 
        }

        public const string NotesCaption = "備考を削除";
        /// <summary>
        /// 備考を削除
        /// </summary>
        private bool m_Notes;

        /// <summary>
        /// 備考を削除 のプロパティ
        /// </summary>
        public bool Notes
        {
            get { return m_Notes;  }
            set { m_Notes = value; } 
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region Methods
        /// <summary>
        /// エンティティの検証結果を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns the text built by the last Validate call, or an empty string if that call
            // succeeded or Validate has not run.
            return m_InvalidMessage;
        }

        /// <summary>
        /// オブジェクトもコピーする。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEBudgetInitializeCondition obj)
        {
            // Only the base copy runs; none of this class's fields or the list are handled here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEBudgetInitializeCondition Clone()
        {
            // The cast needs base.Clone to return this runtime type, or it throws
            // InvalidCastException.
            return (BEBudgetInitializeCondition)base.Clone();
        }

        /// <summary>
        /// デバッグ用文字列取得
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Only MasterName is returned; no field values appear.
                StringBuilder sb = new StringBuilder();

                sb.Append(MasterName);
                return sb.ToString();
            }
        }

        /// <summary>
        /// 会計区分選択タイプを検証する。
        /// </summary>
        public static bool ValidateMgrOrderType(MgrOrderType mgrOrderType, bool throwOnError, object tag)
        {
            // The CheckEnum call is the only guard on this value; no particular member is
            // rejected.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 初期値あるので、defaultチェック不可
                EntityValidator.CheckEnum(mgrOrderType, typeof(MgrOrderType), MgrOrderTypeCaption, tag);
            });
        }

        /// <summary>
        /// IDを検証する。
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 0, the same value a new instance's Id starts with. A freshly built
                // condition therefore fails this check until Id is set.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 予算区分のListを検証する。
        /// </summary>
        public static bool ValidateNpcBudgetTypeList(List<NpcBudgetType> npcBudgetTypeList, bool throwOnError, object tag) // 依存関係注外を選択するのは自由 => 項目選択用に予算区分を実装
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(npcBudgetTypeList, NpcBudgetTypeListCaption, tag);
                // The first value that fails CheckEnum throws and ends the loop, so at most one
                // list error is reported, always under the same caption.
                npcBudgetTypeList.ForEach(npcBudgetType =>
                { 
                    EntityValidator.CheckEnum(npcBudgetType, typeof(NpcBudgetType), NpcBudgetTypeListCaption, tag); // defaultも可
                });
            });
        }

        /// <summary>
        /// 消す予算の種類を検証する。
        /// </summary>
        public static bool ValidateBudgetSyomiSyushiType(BudgetSyomiSyushiType budgetSyomiSyushiType, bool throwOnError, object tag)
        {
            // As with MgrOrderType, the CheckEnum call is the only test; no member is singled out.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 初期値あるので、defaultチェック不可
                EntityValidator.CheckEnum(budgetSyomiSyushiType, typeof(BudgetSyomiSyushiType), BudgetSyomiSyushiTypeCaption, tag);
            });
        }

        /// <summary>
        /// エンティティを検証します。
        /// </summary>
        public bool Validate()
        {
            StringBuilder errDetail = new StringBuilder();

            //検証前に前回のメッセージをクリアする。
            m_InvalidMessage = string.Empty;

            try
            {
                // The value being checked is also passed as the tag, and the same holds for the
                // other three checks.
                BEBudgetInitializeCondition.ValidateMgrOrderType(this.MgrOrderType, true, this.MgrOrderType);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            try
            {
                // Every check has its own try, so an Id failure does not hide errors in the checks
                // after it.
                BEBudgetInitializeCondition.ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            try
            {
                // The list is checked after Id and before BudgetSyomiSyushiType; errors appear in
                // the message in this order.
                BEBudgetInitializeCondition.ValidateNpcBudgetTypeList(this.NpcBudgetTypeList, true, NpcBudgetTypeList);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            try
            {
                BEBudgetInitializeCondition.ValidateBudgetSyomiSyushiType(this.BudgetSyomiSyushiType, true, this.BudgetSyomiSyushiType);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            // Example: Id 0 plus an undefined BudgetSyomiSyushiType value gives two lines, Id
            // first, and Validate returns false.
            if (0 < errDetail.Length)
            {
                m_InvalidMessage = errDetail.ToString();
                return false;
            }
            return true;
        }
        #endregion
    }
}
