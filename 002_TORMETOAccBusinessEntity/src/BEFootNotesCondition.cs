/*
 * Carries a search condition for remarks and footnotes records. For each searchable item it holds
 * a single value and a comparison operator, and for most items also a list of values; it also
 * holds a sort choice and a direction. Assigning a single value sets its operator to Equal, and
 * assigning a list sets it to In, but only while that operator is still None. So whichever setter
 * runs first fixes the operator unless the operator is assigned explicitly. Validate runs six
 * private checks, each returning an empty string or a message, and joins them into the text that
 * GetInvalidMessage returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 備考や脚注に対する検索条件を保持するためのクラスです。
    /// </summary>
    [Serializable]
    public class BEFootNotesCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// 並び順の一覧列挙型
        /// <para>【NONE】</para>					
        /// </summary>
        public enum OrderByType
        {
            /// <summary>並び替えなし</summary>			
            None,			
        }

        /// <summary>
        /// 検索対象ID
        /// </summary>
        private int m_Id;
        /// <summary>
        /// 検索対象ID の演算
        /// </summary>
        private WhereQueryOperator m_IdOperator;

        /// <summary>
        /// 検索対象備考プログラム種別
        /// </summary>
        private FootNotesProgramType m_FootNotesProgramType;
        /// <summary>
        /// 検索対象備考プログラム種別 の演算
        /// </summary>
        private WhereQueryOperator m_FootNotesProgramTypeOperator;

        /// <summary>
        /// 検索対象NPC帳票種別
        /// </summary>
        private NpcPaperType m_NpcPaperType;
        /// <summary>
        /// 検索対象NPC帳票種別 の演算
        /// </summary>
        private WhereQueryOperator m_NpcPaperTypeOperator;

        /// <summary>
        /// 検索対象NPC予算種別
        /// </summary>
        private NpcBudgetType m_NpcBudgetType;
        /// <summary>
        /// 検索対象NPC予算種別 の演算
        /// </summary>
        private WhereQueryOperator m_NpcBudgetTypeOperator;

        /// <summary>
        /// 検索対象予算番号
        /// </summary>
        private short m_BudgetNumber;
        /// <summary>
        /// 検索対象予算番号 の演算
        /// </summary>
        private WhereQueryOperator m_BudgetNumberOperator;

        /// <summary>
        /// 検索対象備考種別
        /// </summary>
        private FootNotesType m_FootNotesType;
        /// <summary>
        /// 検索対象備考種別 の演算
        /// </summary>
        private WhereQueryOperator m_FootNotesTypeOperator;

        /// <summary>
        /// 検索対象会計区分Id
        /// </summary>
        private int m_MgrId;
        /// <summary>
        /// 検索対象会計区分Id の演算
        /// </summary>
        private WhereQueryOperator m_MgrIdOperator;

        /// <summary>
        /// 検索対象会計区分グループId
        /// </summary>
        private int m_MgrGroupId;
        /// <summary>
        /// 検索対象会計区分グループId の演算
        /// </summary>
        private WhereQueryOperator m_MgrGroupIdOperator;

        /// <summary>
        /// 検索対象事業グループId
        /// </summary>
        private int m_BuGroupId;
        /// <summary>
        /// 検索対象事業グループId の演算
        /// </summary>
        private WhereQueryOperator m_BuGroupIdOperator;

        /// <summary>
        /// 検索対象事業Id
        /// </summary>
        private int m_BuId;
        /// <summary>
        /// 検索対象事業Id の演算
        /// </summary>
        private WhereQueryOperator m_BuIdOperator;

        /// <summary>
        /// 検索対象科目Id
        /// </summary>
        private int m_KmkId;
        /// <summary>
        /// 検索対象科目Id の演算
        /// </summary>
        private WhereQueryOperator m_KmkIdOperator;

        /// <summary>
        /// 検索対象補助科目Id
        /// </summary>
        private int m_HojoId;
        /// <summary>
        /// 検索対象補助科目Id の演算
        /// </summary>
        private WhereQueryOperator m_HojoIdOperator;

        /// <summary>
        /// 検索対象部門Id
        /// </summary>
        private int m_ShoId;
        /// <summary>
        /// 検索対象部門Id の演算
        /// </summary>
        private WhereQueryOperator m_ShoIdOperator;

        /// <summary>
        /// 検索対象明細行更新日時
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>
        /// 検索対象明細行更新日時 の演算
        /// </summary>
        private WhereQueryOperator m_UpdateTimeOperator;

        /// <summary>
        /// 並び替え順
        /// </summary>
        private OrderByType m_OrderBy;

        /// <summary>
        /// ID(複数指定)
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>
        /// 帳票種別(複数指定)
        /// </summary>
        private List<FootNotesProgramType> m_FootNotesProgramTypeCollection = new List<FootNotesProgramType>();
        /// <summary>
        /// 用紙種別(複数指定)
        /// </summary>
        private List<NpcPaperType> m_NpcPaperTypeCollection = new List<NpcPaperType>();
        /// <summary>
        /// 予算種別(複数指定)
        /// </summary>
        private List<NpcBudgetType> m_NpcBudgetTypeCollection = new List<NpcBudgetType>();
        /// <summary>
        /// 予算番号(複数指定)
        /// </summary>
        private List<short> m_BudgetNumberCollection = new List<short>();
        /// <summary>
        /// 備考種別(複数指定)
        /// </summary>
        private List<FootNotesType> m_FootNotesTypeCollection = new List<FootNotesType>();
        /// <summary>
        /// 会計区分ID(複数指定)
        /// </summary>
        private List<int> m_MgrIdCollection = new List<int>();
        /// <summary>
        /// 会計区分グループID(複数指定)
        /// </summary>
        private List<int> m_MgrGroupIdCollection = new List<int>();
        /// <summary>
        /// 事業グループID(複数指定)
        /// </summary>
        private List<int> m_BuGroupIdCollection = new List<int>();
        /// <summary>
        /// 事業ID(複数指定)
        /// </summary>
        private List<int> m_BuIdCollection = new List<int>();
        /// <summary>
        /// 科目ID(複数指定)
        /// </summary>
        private List<int> m_KmkIdCollection = new List<int>();
        /// <summary>
        /// 補助科目ID(複数指定)
        /// </summary>
        private List<int> m_HojoIdCollection = new List<int>();
        /// <summary>
        /// 部門ID(複数指定)
        /// </summary>
        private List<int> m_ShoIdCollection = new List<int>();
        /// <summary>
        /// 並び順降順指定
        /// </summary>
        private bool m_OrderByDirection = true;

        /// <summary>
        /// コンストラクタです。<br/>
        /// メンバ変数を初期化して<br/>
        /// BEFootNotesConditionの新しいインスタンスを生成します。
        /// </summary>
        public BEFootNotesCondition()
        {
        }

        /// <summary>
        /// IDを指定して、新規インスタンスを生成します
        /// </summary>
        /// <param name="entityValue"></param>
        public BEFootNotesCondition(BEFootNotes entityValue)
        {
            // Only the Id is taken from the entity, and it goes through the Id setter, so
            // IdOperator becomes Equal if it was None; every other item stays unset. A null
            // entityValue throws NullReferenceException here.
            this.Id = entityValue.Id;
        }

        /// <summary>
        /// 検索対象のIDを取得又は設定します。
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                // The value is stored first; the operator is then filled only if it is unset.
                // After IdCollection = {1, 2} and then Id = 3, IdOperator stays In.
                this.m_Id = value;
                if(m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// IDを複数取得又は設定します。<br/>
        /// </summary>
        public List<int> IdCollection
        {
            // The getter returns the stored list itself, so IdCollection.Add(5) changes the
            // condition without passing through the setter and leaves IdOperator unchanged; only
            // assigning a whole list picks In.
            get { return this.m_IdCollection; }
            set 
            { 
                // The list is stored by reference and may be null; ValidateId skips a null list
                // instead of checking it.
                this.m_IdCollection = value;
                if(m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 検索対象IDの比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            // An explicit assignment always takes effect and also keeps the Id and IdCollection
            // setters from changing the operator later, unless it is set back to None.
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }

        /// <summary>
        /// 検索対象の備考プログラム種別を取得又は設定します。
        /// </summary>
        public FootNotesProgramType FootNotesProgramType
        {
            get { return this.m_FootNotesProgramType; }
            set
            {
                // Same Equal-if-None rule as Id. ValidateFootNotesProgramType checks this value on
                // every Validate even if it was never assigned, so the enum's default value must
                // pass BEFootNotes.ValidateFootNotesProgramType for Validate to succeed.
                this.m_FootNotesProgramType = value;
                if(m_FootNotesProgramTypeOperator == WhereQueryOperator.None)
                {
                    m_FootNotesProgramTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 帳票種別を複数取得又は設定します。<br/>
        /// </summary>
        public List<FootNotesProgramType> FootNotesProgramTypeCollection
        {
            get { return this.m_FootNotesProgramTypeCollection; }
            set 
            { 
                // A null list is accepted; whether it passes Validate depends on
                // ConditionValidator.ValidateCollection.
                this.m_FootNotesProgramTypeCollection = value;
                if(m_FootNotesProgramTypeOperator == WhereQueryOperator.None)
                {
                    m_FootNotesProgramTypeOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象の備考プログラム種別の比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator FootNotesProgramTypeOperator
        {
            // One operator serves both FootNotesProgramType and its list, whichever was assigned.
            get { return this.m_FootNotesProgramTypeOperator; }
            set { this.m_FootNotesProgramTypeOperator = value; }
        }

        /// <summary>
        /// 検索対象のNPC帳票種別を取得又は設定します。
        /// </summary>
        public NpcPaperType NpcPaperType
        {
            get { return this.m_NpcPaperType; }
            set
            {
                // NpcPaperType and NpcPaperTypeCollection share one operator, so after both are
                // assigned, the operator matches only the one assigned first.
                this.m_NpcPaperType = value;
                if(m_NpcPaperTypeOperator == WhereQueryOperator.None)
                {
                    m_NpcPaperTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 用紙種別を複数取得又は設定します。<br/>
        /// </summary>
        public List<NpcPaperType> NpcPaperTypeCollection
        {
            get { return this.m_NpcPaperTypeCollection; }
            set 
            { 
                // In is chosen only while the shared operator is None; assigning a list after
                // NpcPaperType leaves Equal in place.
                this.m_NpcPaperTypeCollection = value;
                if(m_NpcPaperTypeOperator == WhereQueryOperator.None)
                {
                    m_NpcPaperTypeOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象のNPC帳票種別の比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator NpcPaperTypeOperator
        {
            get { return this.m_NpcPaperTypeOperator; }
            set { this.m_NpcPaperTypeOperator = value; }
        }

        /// <summary>
        /// 検索対象のNPC予算種別を取得又は設定します。
        /// </summary>
        public NpcBudgetType NpcBudgetType
        {
            get { return this.m_NpcBudgetType; }
            set
            {
                // Like the other enum items, this is checked by Validate whether or not it was
                // assigned, through BEFootNotes.ValidateNpcBudgetType.
                this.m_NpcBudgetType = value;
                if(m_NpcBudgetTypeOperator == WhereQueryOperator.None)
                {
                    m_NpcBudgetTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 予算種別を複数取得又は設定します。<br/>
        /// </summary>
        public List<NpcBudgetType> NpcBudgetTypeCollection
        {
            get { return this.m_NpcBudgetTypeCollection; }
            set 
            { 
                // The list is kept by reference; later changes made through the caller's list
                // reference are seen by Validate.
                this.m_NpcBudgetTypeCollection = value;
                if(m_NpcBudgetTypeOperator == WhereQueryOperator.None)
                {
                    m_NpcBudgetTypeOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象のNPC予算種別の比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator NpcBudgetTypeOperator
        {
            get { return this.m_NpcBudgetTypeOperator; }
            set { this.m_NpcBudgetTypeOperator = value; }
        }

        /// <summary>
        /// 検索対象の予算番号を取得又は設定します。
        /// </summary>
        public short BudgetNumber
        {
            get { return this.m_BudgetNumber; }
            set
            {
                // Stored as short, matching the List<short> behind BudgetNumberCollection.
                // Validate examines neither the value nor the list, so any short, including a
                // negative one, is accepted.
                this.m_BudgetNumber = value;
                if(m_BudgetNumberOperator == WhereQueryOperator.None)
                {
                    m_BudgetNumberOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 予算番号を複数取得又は設定します。<br/>
        /// </summary>
        public List<short> BudgetNumberCollection
        {
            get { return this.m_BudgetNumberCollection; }
            set 
            { 
                this.m_BudgetNumberCollection = value;
                if(m_BudgetNumberOperator == WhereQueryOperator.None)
                {
                    m_BudgetNumberOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象の予算番号の比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator BudgetNumberOperator
        {
            get { return this.m_BudgetNumberOperator; }
            set { this.m_BudgetNumberOperator = value; }
        }

        /// <summary>
        /// 検索対象の備考種別を取得又は設定します。
        /// </summary>
        public FootNotesType FootNotesType
        {
            get { return this.m_FootNotesType; }
            set
            {
                // Same Equal-if-None rule; FootNotesType is the last item that Validate checks, by
                // value and by list.
                this.m_FootNotesType = value;
                if(m_FootNotesTypeOperator == WhereQueryOperator.None)
                {
                    m_FootNotesTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 備考種別を複数取得又は設定します。<br/>
        /// </summary>
        public List<FootNotesType> FootNotesTypeCollection
        {
            get { return this.m_FootNotesTypeCollection; }
            set 
            { 
                this.m_FootNotesTypeCollection = value;
                if(m_FootNotesTypeOperator == WhereQueryOperator.None)
                {
                    m_FootNotesTypeOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象の備考種別の比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator FootNotesTypeOperator
        {
            get { return this.m_FootNotesTypeOperator; }
            set { this.m_FootNotesTypeOperator = value; }
        }

        /// <summary>
        /// 検索対象の会計区分Idを取得又は設定します。
        /// </summary>
        public int MgrId
        {
            get { return this.m_MgrId; }
            set
            {
                // The setter does not treat 0 as special: assigning 0 still turns a None operator
                // into Equal. Validate does not inspect MgrId or MgrIdCollection.
                this.m_MgrId = value;
                if(m_MgrIdOperator == WhereQueryOperator.None)
                {
                    m_MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 会計区分Idを複数取得又は設定します。<br/>
        /// </summary>
        public List<int> MgrIdCollection
        {
            get { return this.m_MgrIdCollection; }
            set 
            { 
                // Assigning an empty list still turns a None operator into In.
                this.m_MgrIdCollection = value;
                if(m_MgrIdOperator == WhereQueryOperator.None)
                {
                    m_MgrIdOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象の会計区分Idの比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator MgrIdOperator
        {
            get { return this.m_MgrIdOperator; }
            set { this.m_MgrIdOperator = value; }
        }

        /// <summary>
        /// 検索対象の会計区分グループIdを取得又は設定します。
        /// </summary>
        public int MgrGroupId
        {
            get { return this.m_MgrGroupId; }
            set
            {
                // Follows the MgrId rules: operator auto-filled on assignment, and not checked by
                // Validate.
                this.m_MgrGroupId = value;
                if(m_MgrGroupIdOperator == WhereQueryOperator.None)
                {
                    m_MgrGroupIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 会計区分グループIdを複数取得又は設定します。<br/>
        /// </summary>
        public List<int> MgrGroupIdCollection
        {
            get { return this.m_MgrGroupIdCollection; }
            set 
            { 
                this.m_MgrGroupIdCollection = value;
                if(m_MgrGroupIdOperator == WhereQueryOperator.None)
                {
                    m_MgrGroupIdOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象の会計区分グループIdの比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator MgrGroupIdOperator
        {
            get { return this.m_MgrGroupIdOperator; }
            set { this.m_MgrGroupIdOperator = value; }
        }

        /// <summary>
        /// 検索対象の事業グループIdを取得又は設定します。
        /// </summary>
        public int BuGroupId
        {
            get { return this.m_BuGroupId; }
            set
            {
                // Same rules as MgrGroupId; Validate does not check it.
                this.m_BuGroupId = value;
                if(m_BuGroupIdOperator == WhereQueryOperator.None)
                {
                    m_BuGroupIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 事業グループIdを複数取得又は設定します。<br/>
        /// </summary>
        public List<int> BuGroupIdCollection
        {
            get { return this.m_BuGroupIdCollection; }
            set 
            { 
                this.m_BuGroupIdCollection = value;
                if(m_BuGroupIdOperator == WhereQueryOperator.None)
                {
                    m_BuGroupIdOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象の事業グループIdの比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator BuGroupIdOperator
        {
            get { return this.m_BuGroupIdOperator; }
            set { this.m_BuGroupIdOperator = value; }
        }

        /// <summary>
        /// 検索対象の事業Idを取得又は設定します。
        /// </summary>
        public int BuId
        {
            get { return this.m_BuId; }
            set
            {
                // Same rules as MgrGroupId; Validate does not check it.
                this.m_BuId = value;
                if(m_BuIdOperator == WhereQueryOperator.None)
                {
                    m_BuIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 事業Idを複数取得又は設定します。<br/>
        /// </summary>
        public List<int> BuIdCollection
        {
            get { return this.m_BuIdCollection; }
            set 
            { 
                this.m_BuIdCollection = value;
                if(m_BuIdOperator == WhereQueryOperator.None)
                {
                    m_BuIdOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象の事業Idの比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator BuIdOperator
        {
            get { return this.m_BuIdOperator; }
            set { this.m_BuIdOperator = value; }
        }

        /// <summary>
        /// 検索対象の科目Idを取得又は設定します。
        /// </summary>
        public int KmkId
        {
            get { return this.m_KmkId; }
            set
            {
                // Same rules as MgrGroupId; Validate does not check it.
                this.m_KmkId = value;
                if(m_KmkIdOperator == WhereQueryOperator.None)
                {
                    m_KmkIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 科目Idを複数取得又は設定します。<br/>
        /// </summary>
        public List<int> KmkIdCollection
        {
            get { return this.m_KmkIdCollection; }
            set 
            { 
                this.m_KmkIdCollection = value;
                if(m_KmkIdOperator == WhereQueryOperator.None)
                {
                    m_KmkIdOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象の科目Idの比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator KmkIdOperator
        {
            get { return this.m_KmkIdOperator; }
            set { this.m_KmkIdOperator = value; }
        }

        /// <summary>
        /// 検索対象の補助科目Idを取得又は設定します。
        /// </summary>
        public int HojoId
        {
            get { return this.m_HojoId; }
            set
            {
                // Same rules as MgrGroupId; Validate does not check it.
                this.m_HojoId = value;
                if(m_HojoIdOperator == WhereQueryOperator.None)
                {
                    m_HojoIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 補助科目Idを複数取得又は設定します。<br/>
        /// </summary>
        public List<int> HojoIdCollection
        {
            get { return this.m_HojoIdCollection; }
            set 
            { 
                this.m_HojoIdCollection = value;
                if(m_HojoIdOperator == WhereQueryOperator.None)
                {
                    m_HojoIdOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象の補助科目Idの比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator HojoIdOperator
        {
            get { return this.m_HojoIdOperator; }
            set { this.m_HojoIdOperator = value; }
        }

        /// <summary>
        /// 検索対象の部門Idを取得又は設定します。
        /// </summary>
        public int ShoId
        {
            get { return this.m_ShoId; }
            set
            {
                // Same rules as MgrGroupId; Validate does not check it.
                this.m_ShoId = value;
                if(m_ShoIdOperator == WhereQueryOperator.None)
                {
                    m_ShoIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 部門Idを複数取得又は設定します。<br/>
        /// </summary>
        public List<int> ShoIdCollection
        {
            get { return this.m_ShoIdCollection; }
            set 
            { 
                this.m_ShoIdCollection = value;
                if(m_ShoIdOperator == WhereQueryOperator.None)
                {
                    m_ShoIdOperator = WhereQueryOperator.In;
                }
            }
        }
        
        /// <summary>
        /// 検索対象の部門Idの比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator ShoIdOperator
        {
            get { return this.m_ShoIdOperator; }
            set { this.m_ShoIdOperator = value; }
        }

        /// <summary>
        /// 検索対象の明細行更新日時を取得又は設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set
            {
                // UpdateTime has no list counterpart, so its operator can only become Equal
                // automatically; any other comparison must be set through UpdateTimeOperator.
                this.m_UpdateTime = value;
                if(m_UpdateTimeOperator == WhereQueryOperator.None)
                {
                    m_UpdateTimeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 検索対象の明細行更新日時の比較演算子を取得又は設定します。
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return this.m_UpdateTimeOperator; }
            set { this.m_UpdateTimeOperator = value; }
        }

        /// <summary>
        /// 並び替え順を取得又は設定します。
        /// </summary>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            // ValidateOrderByType checks this value with EntityValidator.CheckEnum against
            // OrderByType, whose only member is None.
            set { this.m_OrderBy = value; }
        }

        /// <summary>
        /// 並び順の降順を取得又は設定します。<br/>
        /// 初期値：true<br/>
        /// </summary>
        public bool OrderByDirection
        {
            // Starts as true from its field initializer; assigning it changes no operator or other
            // field.
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }

        /// <summary>
        /// 不正エラー時のメッセージを格納する領域
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 不正エラーメッセージを返すメソッド
        /// </summary>
        /// <returns>不正エラー時のメッセージを格納する領域</returns>
        public string GetInvalidMessage()
        {
            // Empty before any Validate call and after a passing one.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEFootNotesCondition obj)
        {
            // All copying is done by BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>クローン領域</returns>
        public new BEFootNotesCondition Clone()
        {
            // The cast throws InvalidCastException if base.Clone returns an object of another
            // type.
            return (BEFootNotesCondition)base.Clone();
        }

        /// <summary>
        /// 対象のValidateを行う
        /// </summary>
        /// <returns>バリデートが成功すればTrue、エラーが発生するとFalse</returns>
        public bool Validate()
        {
            StringBuilder strBuf = new StringBuilder();
            // Cleared first so that a message from an earlier failed run does not survive a
            // passing run.
            m_InvalidMessage = string.Empty;
            // Only Id, the four enum items and OrderBy are checked. BudgetNumber, the Mgr, Bu,
            // Kmk, Hojo and Sho Ids, their lists, and UpdateTime are not examined here. Results
            // are appended in this order with no separator added.
            strBuf.Append(ValidateId());
            strBuf.Append(ValidateFootNotesProgramType());
            strBuf.Append(ValidateNpcPaperType());
            strBuf.Append(ValidateNpcBudgetType());
            strBuf.Append(ValidateFootNotesType());
            strBuf.Append(ValidateOrderByType());

            // Example: if only OrderBy fails, the buffer holds that one message, followed by two
            // newlines, and false is returned.
            if (0 < strBuf.Length)
            {
                m_InvalidMessage = strBuf.ToString();
                return false;
            }
            else
            {
                return true;
            }
        }

        #region 一括チェック
        private string ValidateId()
        {
            string invalidMessage = string.Empty;
            // The check skips Id when it is 0, so Id = 0 passes even when IdOperator is Equal.
            if(Id != 0)
            {
                try
                {
                    // With true, a bad Id arrives as TormetoBEException; its single-value message
                    // is returned at once, so the list is not checked once the single Id has
                    // failed.
                    BEFootNotes.ValidateId(this.Id, true, null);
                }
                catch(TormetoBEException ex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invalidMessage;
                }
            }

            // FindIndex stops at the first element whose check throws. The lambda stores that
            // element's message in invalidMessage and returns true. Example: for {4, 0, 9} where
            // ValidateId rejects 0, the index is 1, the message for 0 is returned, and 9 is never
            // checked. A null or empty list falls through to the empty result.
            if(this.IdCollection != null
                && this.IdCollection.FindIndex(id =>
                {
                    try
                    {
                        BEFootNotes.ValidateId(id, true, null);
                    }
                    catch(TormetoBEException ex)
                    {
                        // List elements use a different MessageTool formatter from the one used
                        // for the single Id.
                        invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                }) != -1)
            {
                return invalidMessage;
            }

            return string.Empty;
        }

        private string ValidateFootNotesProgramType()
        {
            // A single action is used for the single value and for every list element, so both are
            // held to the same BEFootNotes rule.
            Action<FootNotesProgramType> targetAction = delegate (FootNotesProgramType productType)
            {
                BEFootNotes.ValidateFootNotesProgramType(productType, true, null);
            };

            try
            {
                // Unlike ValidateId, the single value is checked even if it was never set. A
                // failure returns before the list is looked at.
                targetAction(this.FootNotesProgramType);
            }
            catch(TormetoBEException ex)
            {
                return MessageTool.CreateConditionErrorMessageSingle(ex);
            }

            // The list and the same action go to ConditionValidator.ValidateCollection, and its
            // string is returned unchanged as this method's result.
            return ConditionValidator.ValidateCollection(this.FootNotesProgramTypeCollection, targetAction);
        }

        private string ValidateNpcPaperType()
        {
            // Same structure as ValidateFootNotesProgramType, applied to NpcPaperType and its
            // list.
            Action<NpcPaperType> targetAction = delegate (NpcPaperType productType)
            {
                BEFootNotes.ValidateNpcPaperType(productType, true, null);
            };

            try
            {
                // A failing single value returns its message and skips the list check.
                targetAction(this.NpcPaperType);
            }
            catch(TormetoBEException ex)
            {
                return MessageTool.CreateConditionErrorMessageSingle(ex);
            }

            return ConditionValidator.ValidateCollection(this.NpcPaperTypeCollection, targetAction);
        }

        private string ValidateNpcBudgetType()
        {
            // Same structure as ValidateFootNotesProgramType, applied to NpcBudgetType and its
            // list.
            Action<NpcBudgetType> targetAction = delegate (NpcBudgetType productType)
            {
                BEFootNotes.ValidateNpcBudgetType(productType, true, null);
            };

            try
            {
                targetAction(this.NpcBudgetType);
            }
            catch(TormetoBEException ex)
            {
                return MessageTool.CreateConditionErrorMessageSingle(ex);
            }

            return ConditionValidator.ValidateCollection(this.NpcBudgetTypeCollection, targetAction);
        }

        private string ValidateFootNotesType()
        {
            // Same structure as ValidateFootNotesProgramType, applied to FootNotesType and its
            // list.
            Action<FootNotesType> targetAction = delegate (FootNotesType productType)
            {
                BEFootNotes.ValidateFootNotesType(productType, true, null);
            };

            try
            {
                targetAction(this.FootNotesType);
            }
            catch(TormetoBEException ex)
            {
                return MessageTool.CreateConditionErrorMessageSingle(ex);
            }

            return ConditionValidator.ValidateCollection(this.FootNotesTypeCollection, targetAction);
        }

        private string ValidateOrderByType()
        {
            try
            {
                // The caption is passed as a literal and the tag as null, since OrderBy has no
                // value object to report.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch(TormetoBEException ex)
            {
                // This message is built directly from ex.Message plus two newlines rather than
                // through MessageTool, so it ends with a blank line in the joined text.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }
        #endregion // 一括チェック
    }
}
