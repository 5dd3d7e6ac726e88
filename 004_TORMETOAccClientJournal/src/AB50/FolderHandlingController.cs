/*
 * Runs the delete step of a folder-management dialog for EB files. The controller keeps a
 * reference to the caller's EBFileInformation list and shares it with the owner dialog.
 * ReadBankName fills in bank names, and CreateListViewItems turns each entry into a row in the
 * dialog's groups. Execute asks for confirmation, then deletes the data file and its end file and
 * logs the result. On success it also removes the entry from the shared list, refreshes the
 * dialog, and returns OK once the list is empty.
 */
#region using
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.UITools;
#endregion

#region namespace
namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// フォルダ管理ダイアログのコントローラクラス
    /// </summary>
    internal class FolderHandlingController
    {
        #region private プロパティ
        /// <summary>
        /// 表示のオーナーであるフォームオブジェクト
        /// </summary>
        private readonly FolderHandlingDialog m_Owner;
        /// <summary>
        /// クライアントプロセス情報
        /// </summary>
        private readonly ClientProcessInfo m_ClientInfo;
        /// <summary>
        /// EBファイル情報リスト
        /// </summary>
        private List<EBFileInformation> m_EBFileInformationList;
		#endregion

		#region public プロパティ
		/// <summary>
		/// ファイルを削除したか
		/// </summary>
		public bool IsDeletedFile { get; private set; }
		#endregion

        #region constructor
        /// <summary>
        /// フォルダ管理ダイアログのコントローラクラスを初期化します
        /// </summary>
        /// <param name="owner">表示のオーナーであるフォルダ管理ダイアログ</param>
        /// <param name="clientInfo">クライアントプロセス情報</param>
        /// <param name="fileInfoList">フォルダの一覧</param>
        public FolderHandlingController(FolderHandlingDialog owner, ClientProcessInfo clientInfo, List<EBFileInformation> fileInfoList)
        {
            this.m_Owner = owner;
            this.m_ClientInfo = clientInfo;
            // Only the reference is stored, so later removals change the caller's list too.
            this.m_EBFileInformationList = fileInfoList;
        }
        #endregion

        /// <summary>
        /// EBファイル情報リストの銀行名を読み込みます
        /// </summary>
        public void ReadBankName()
        {
            // 受信処理の銀行名読み込みを利用
            Receive receive = new Receive(this.m_ClientInfo);
            // The bank names are written onto the same list entries that CreateListViewItems later
            // shows, so it should run before the rows are built.
            receive.ReadBankName(this.m_EBFileInformationList);
        }

        /// <summary>
        /// EBファイル情報リストからListViewItemの配列を作成します
        /// </summary>
		/// <param name="groups">グループ コレクション</param>
		/// <returns>
        /// ListViewItemの配列
        /// </returns>
        public ListViewItem[] CreateListViewItems(ListViewGroupCollection groups)
        {
			int index = 0;
			// The array is sized to the list count, and index fills it in list order because
			// ForEach gives the lambda no position.
			ListViewItem[] items = new ListViewItem[this.m_EBFileInformationList.Count];
			// EBファイル情報リストの分繰返し
			this.m_EBFileInformationList.ForEach(fileInfo =>
			{
				// The dialog's dictionary maps each FormatType to the position of its group in the
				// groups collection.
				int groupIndex = this.m_Owner.ListViewGroupDictionary[fileInfo.FormatType];
				var item = new ListViewItem(new[] {fileInfo.DateTime, fileInfo.BankName})
				{
					// Tag keeps the EBFileInformation itself, the type Execute expects as its
					// selected item.
					Tag = fileInfo,
					Group = groups[groupIndex]
				};
				items[index] = item;
				index++;
			});
			return items;
        }
        
        /// <summary>
        /// 選択されたファイルの削除処理を実行します
        /// </summary>
        /// <param name="selectedItem">選択項目の業務オブジェクト</param>
        /// <returns>ダイアログの処理結果</returns>
        public DialogResult Execute(object selectedItem)
        {
            // The as cast yields null when the object is not an EBFileInformation.
            EBFileInformation selectedFileInfo = selectedItem as EBFileInformation;
            DialogResult result = DialogResult.None;
            // If the user declines, nothing is deleted and None is returned.
            if (TormetoMessageBox.ShowQuestion(this.m_Owner,
					"選択されているファイルを削除してもよろしいですか？", this.m_Owner.Text, false) == false)
			{
                return result;
            }
            if (this.DeleteFile(selectedFileInfo))
            {
                // The entry is removed before SetListViewItems so the rebuilt rows no longer
                // contain it.
                this.m_EBFileInformationList.Remove(selectedFileInfo);
				// 選択行削除で再選択されないようにする
				this.m_Owner.SetListViewItems();
				// OK is disabled because the refresh leaves no row selected.
				this.m_Owner.ButtonOKEnabled = false;
				this.WriteLog(true, selectedFileInfo);
                // Once set, the flag stays true for the rest of this controller's life, even if a
                // later delete fails.
                this.IsDeletedFile = true;
            }
            else
            {
				// A failed deletion is logged too, but the entry stays in the list.
				this.WriteLog(false, selectedFileInfo);
            }

			// 削除した後のリスト件数が0件
			if (this.m_EBFileInformationList.Count == 0)
			{
				// ダイアログの実行結果は【OK】にする
				TormetoMessageBox.ShowInformation(this.m_Owner,
						"削除するファイルがなくなったので、EBNext2DX 連携フォルダの管理ダイアログを閉じます。", this.m_Owner.Text);
				// This check runs after both branches, so an empty list always ends the dialog
				// with OK.
				result = DialogResult.OK;
			}
            return result;
        }
        #region 削除処理
        /// <summary>
        /// 引き渡されたEBファイル情報に含まれている
        /// 削除対象ファイルパスのファイルを削除する（ファイルを完全に削除します。ゴミ箱に入れるわけでありません）
        /// </summary>
        /// <param name="targetFileInfo">削除対象となるEBファイル情報</param>
        /// <returns>削除処理の成功・失敗</returns>
        private bool DeleteFile(EBFileInformation targetFileInfo)
        {
            // A TormetoFileIOException on the main file shows a warning and returns false before
            // the end file is touched.
            try
            {
                // Only TormetoFileIOException is caught here, so any other exception passes out
                // of DeleteFile to the caller.
                Tool.ActionWithAggregatedException(() =>
                {
                    File.Delete(targetFileInfo.Path);
                });
            }
            catch (TormetoFileIOException)
            {
                TormetoMessageBox.ShowExclamation(this.m_Owner,
						"指定したファイルが削除できませんでした。", this.m_Owner.Text);
                return false;
            }
            // Errors while deleting the end file are swallowed, so the result is still true once
            // the main file is gone.
            try
            {
                Tool.ActionWithAggregatedException(() =>
                {
                    // 終了ファイルがある時だけ削除処理を行う
                    if (string.IsNullOrEmpty(targetFileInfo.EofFile) == false)
                    {
                        File.Delete(targetFileInfo.EofFile);
                    }
                });
            }
            catch (TormetoFileIOException)
            {
            }
            return true;
        }
        #endregion
        #region ログ出力
        /// <summary>
        /// 削除ログファイルを出力
        /// </summary>
        /// <param name="isSuccess">削除処理に成功したか否か</param>
        /// <param name="targetFileInfo">削除対象のEBファイル情報</param>
        private void WriteLog(bool isSuccess, EBFileInformation targetFileInfo)
        {
            // 削除処理のログに書き込むメッセージ
            string message = string.Empty;

            if (isSuccess)
            {
                // The success text is chosen here, and the failure text in the else branch.
                message = "EBNext2DX 連携フォルダからファイルを削除";
            }
            else
            {
                message = "EBNext2DX 連携フォルダからのファイルの削除に失敗";
            }
            // The single entry is wrapped in a list because WriteFileDeleteLog takes a list.
            List<EBFileInformation> fileInfolist = new List<EBFileInformation> { targetFileInfo };
            // 削除履歴ログの出力を行います。
            Controller.WriteFileDeleteLog(fileInfolist, message, false, this.m_ClientInfo.CallerId);
        }
        #endregion
    }
}
#endregion
