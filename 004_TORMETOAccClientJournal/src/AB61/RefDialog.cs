using System;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Acc.Common;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// RefDialogクラスのクローズイベントの引数
    /// </summary>
    internal class RefDialogClosedEventArgs : EventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">ダイアログ種類</param>
        /// <param name="selectedItem">選択アイテム</param>
        public RefDialogClosedEventArgs(RefDialgType type, BusinessEntityBase selectedItem)
        {
            // Both values are fixed at construction, so handlers see the dialog kind and the
            // picked item exactly as the dialog raised them. SelectedItem is stored as given, so
            // handlers should not assume it is non-null when nothing was picked.
            this.Type = type;
            this.SelectedItem = selectedItem;
        }

        /// <summary>
        /// ダイアログ種類
        /// </summary>
        public RefDialgType Type { get; }

        /// <summary>
        /// 選択アイテム
        /// </summary>
        public BusinessEntityBase SelectedItem { get; }
    }

    /// <summary>
    /// 参照ダイアログ条件クラス(基本)
    /// </summary>
    internal class RefDialogCondition
    {
        /// <summary>
        /// オーナーフォーム
        /// </summary>
        public Form OwnerForm { get; }

        /// <summary>
        /// ダイアログ表示位置
        /// </summary>
        public Point Location { get; }

        /// <summary>
        /// 入力コード
        /// </summary>
        public string InputCode { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ownerForm">オーナーフォーム</param>
        /// <param name="location">ダイアログ表示位置</param>
        /// <param name="inputCode">入力コード</param>
        public RefDialogCondition(Form ownerForm, Point location, string inputCode)
        {
            // Every lookup condition carries these three values; they are read-only, so a caller
            // wanting a different position or code builds a new condition rather than reusing one.
            this.OwnerForm = ownerForm;
            this.Location = location;
            this.InputCode = inputCode;
        }
    }

    /// <summary>
    /// 参照ダイアログ条件クラス(拡張用)
    /// </summary>
    internal class RefExDialogCondition : RefDialogCondition
    {
        /// <summary>
        /// エンティティタイプ
        /// </summary>
        public EntityType EntityType { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ownerForm">オーナーフォーム</param>
        /// <param name="location">ダイアログ表示位置</param>
        /// <param name="inputCode">入力コード</param>
        /// <param name="entityType">エンティティタイプ</param>
        public RefExDialogCondition(Form ownerForm, Point location, string inputCode, EntityType entityType) : base(ownerForm, location, inputCode)
        {
            // EntityType is kept on the extended base so account and sub-account lookups can share
            // one condition shape while differing only in the entity kind.
            EntityType = entityType;
        }
    }

    /// <summary>
    /// 科目・補助科目参照ダイアログ条件クラス
    /// </summary>
    internal class KmkHojoRefDialogCondition : RefExDialogCondition
    {
        /// <summary>
        /// 集計ロックマネージャId
        /// </summary>
        public int WindLockMgrId { get; }
        /// <summary>
        /// 表示用科目コード
        /// </summary>
        public string KmkCode { get; }
        /// <summary>
        /// 表示用補助科目コード
        /// </summary>
        public string CyuCode { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ownerForm">オーナーフォーム</param>
        /// <param name="location">ダイアログ表示位置</param>
        /// <param name="inputCode">入力コード</param>
        /// <param name="entityType">エンティティタイプ</param>
        /// <param name="windLockMgrId">集計ロックマネージャId</param>
        /// <param name="kmkCode">表示用科目コード</param>
        /// <param name="cyuCode">表示用補助科目コード</param>
        public KmkHojoRefDialogCondition(Form ownerForm, Point location, string inputCode, EntityType entityType, 
                                         int windLockMgrId, string kmkCode, string cyuCode) 
                                         : base(ownerForm, location, inputCode, entityType)
        {
            // The lock-manager id and the two display codes are held apart from InputCode:
            // InputCode is what was typed, while KmkCode and CyuCode are the account and
            // sub-account codes to show alongside it.
            this.WindLockMgrId = windLockMgrId;
            this.KmkCode = kmkCode;
            this.CyuCode = cyuCode;
        }
    }

    /// <summary>
    /// 部門参照ダイアログ条件クラス
    /// </summary>
    internal class BuRefDialogCondition : RefDialogCondition
    {
        /// <summary>
        /// ロックマネージャID
        /// </summary>
        public int MgrId { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ownerForm">オーナーフォーム</param>
        /// <param name="location">ダイアログ表示位置</param>
        /// <param name="inputCode">入力コード</param>
        /// <param name="mgrId">ロックマネージャID</param>
        public BuRefDialogCondition(Form ownerForm, Point location, string inputCode, int mgrId) : base(ownerForm, location, inputCode)
        {
            // Department lookups derive straight from the basic condition, not from the extended
            // one, so they carry a lock-manager id but no EntityType.
            this.MgrId = mgrId;
        }
    }

    /// <summary>
    /// 計上参照ダイアログ条件クラス
    /// </summary>
    internal class RemRefDialogCondition : RefDialogCondition
    {
        /// <summary>
        /// 借方科目コード
        /// </summary>
        public string DrKmkCode { get; }
        /// <summary>
        /// 借方補助科目コード
        /// </summary>
        public string DrHojoCode { get; }
        /// <summary>
        /// 借方取引先コード
        /// </summary>
        public string DrShoCode { get; }
        /// <summary>
        /// 貸方科目コード
        /// </summary>
        public string CrKmkCode { get; }
        /// <summary>
        /// 貸方補助科目コード
        /// </summary>
        public string CrHojoCode { get; }
        /// <summary>
        /// 貸方取引先コード
        /// </summary>
        public string CrShoCode { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ownerForm">オーナーフォーム</param>
        /// <param name="location">ダイアログ表示位置</param>
        public RemRefDialogCondition(Form ownerForm, Point location, string inputCode) : this(ownerForm, location, inputCode, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Full form for entry-line lookups where both debit and credit account, sub-account and
        /// trading-partner codes are known. The three-argument overload forwards here with
        /// string.Empty for all six, so these properties are never null on that path; callers
        /// passing null here get null stored as given.
        /// </summary>
        public RemRefDialogCondition(Form ownerForm, Point location, string inputCode, string drKmkCode, string drHojoCode, string drShoCode, 
                                     string crKmkCode, string crHojoCode, string crShoCode) : base(ownerForm, location, inputCode)
        {
            // Debit-side codes are stored as passed, with no trimming or validation; a lookup
            // given all six as empty strings runs with no debit or credit filter from this object.
            this.DrKmkCode = drKmkCode;
            this.DrHojoCode = drHojoCode;
            this.DrShoCode = drShoCode;
            this.CrKmkCode = crKmkCode;
            this.CrHojoCode = crHojoCode;
            this.CrShoCode = crShoCode;
        }
    }
}
