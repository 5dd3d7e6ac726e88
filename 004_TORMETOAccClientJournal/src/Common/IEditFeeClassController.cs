using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 振込手数料クラスの編集画面（<see cref="EditFeeClassDialog"/>）を動かすコントローラです。
    /// </summary>
    public interface IEditFeeClassController
    {
        /// <summary>メッセージの見出し</summary>
        String Caption { get; }

        /// <summary>データベースの照合順序</summary>
        DatabaseCollationType Collation { get; }

        /// <summary>画面の大きさ（閉じるときに残します）</summary>
        Size EditFeeClassDialogSize { get; set; }

        /// <summary>行の編集状態</summary>
        RowSelectMode EditRowSelectMode { get; }

        /// <summary>編集を始めた振込手数料クラス</summary>
        BEFeeClass TargetFeeClass { get; }

        /// <summary>編集中の振込手数料クラス</summary>
        BEFeeClass ModifiedFeeClass { get; }

        /// <summary>振込手数料クラスの一覧</summary>
        IList<BEFeeClass> BEFeeClassList { get; }

        /// <summary>画面を開くときの読み込み</summary>
        void Load();

        /// <summary>画面を閉じたとき</summary>
        void Closed();

        /// <summary>行の変更を始めます。</summary>
        Boolean BeginEdit(Int32 rowIndex);

        /// <summary>新しい行の入力を始めます。</summary>
        void BeginInsertEdit();

        /// <summary>行の編集を終えます。</summary>
        void EndEdit();

        /// <summary>新しい行を登録します。</summary>
        Boolean Create(Int32 rowIndex);

        /// <summary>行の変更を登録します。</summary>
        Boolean Modify(Int32 rowIndex);

        /// <summary>行を削除します。</summary>
        Boolean Erase(Int32 rowIndex);

        /// <summary>一覧を読み直します。</summary>
        Boolean Reload();
    }
}
