/*
 * Builds the search-condition dialog for reserved slips, with a name box, a katakana index box and
 * a manager-selection control. The constructor puts the caller's caption on the name box. Outside
 * design mode, it wraps the given manager list in a new ConditionEx and passes it to the manager
 * control, with the client info and window title, then binds it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Controls;

using TORMETO.BaseFramework;

using TORMETO.Acc.BusinessEntity;

using TORMETO.Acc.ClCommon;

using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 予約伝票を探すダイアログ
    /// </summary>
    public partial class JournalSearchConditionDialog<T> : TormetoDialog where T : IJournalSearchCondition, new()
    {
        /// <summary>
        /// 作成した検索条件を返す
        /// </summary>
        public T Condition
        {
            get;
            private set;
        }

        /// <summary>
        /// 標準コンストラクタ
        /// </summary>
        public JournalSearchConditionDialog(ClientProcessInfo clientinfo, List<BEMgr> mgrList, string nameCaption)
        {
            InitializeComponent();

            //基礎情報名称取得
            LabeledTextBoxName.LabelText = nameCaption;

            // In the designer the binding setup below is skipped, so the manager control stays
            // unbound.
            if ( this.DesignMode )
            {
                return;
            }

            //マネージャーの設定（管理番号の選択）
            ConditionEx entity = new ConditionEx();
            entity.ConditionData = new ConditionData();
            entity.ConditionData.MgrList.AddRange( mgrList );
            this.MgrSearchConditionSetting.BindingEntity = entity;
            this.MgrSearchConditionSetting.ClientProcess = clientinfo;
            this.MgrSearchConditionSetting.ProgramName = this.Text;
            this.MgrSearchConditionSetting.MessageCaption = this.Text;
            // Binding runs only after the entity, client info and captions are assigned, so it
            // sees all of them.
            this.MgrSearchConditionSetting.BindData( DataBindingDirection.TargetToSource );

            // Index 0 is set after binding.
            MgrSearchConditionSetting.SetSelectedData( 0, false );
        }
    }
}
