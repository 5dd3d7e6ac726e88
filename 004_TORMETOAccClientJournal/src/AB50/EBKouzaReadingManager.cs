/*
 * Defines two data holders for reading bank (EB) files: a read condition and a per-file result.
 * The condition says how to read: the format type, the source path, the Zengin and ANSER
 * sub-specifications and whether the read happens at startup. Copying and cloning of the condition
 * are left entirely to BusinessEntityBase. The per-file record carries the file name, paths, the
 * read lines, the success, erase and transfer flags, and any captured exceptions. Its ToString
 * turns those flags into a status marker in front of the file name for display.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using System.Text;

namespace TORMETO.Acc.Client.Journal.AB50
{
	#region "EBDataReadCondition"
	/// <summary>
	/// The class is internal, so only this assembly creates and passes these conditions. Every
	/// property is a plain auto-property with no validation.
	/// </summary>
	internal class EBDataReadCondition : BusinessEntityBase
	{
		#region "ReadTargetType"

		/// <summary>
		/// Selects which target is read. Unlike its neighbours it has no description, and nothing
		/// in this class constrains its value.
		/// </summary>
		public ReadTargetType ReadTargetType { get; set; }

		#endregion

		#region "FormatType"
		/// <summary>
		/// フォーマット形式を取得、変更します。
		/// </summary>
		public EBDataFormatType FormatType { get; set; }
		#endregion

		#region "Path"
		/// <summary>
		/// 読み込んだファイルのパスを取得、変更します。
		/// </summary>
		public string Path { get; set; }
		#endregion

		#region "ZenginDataType"
		/// <summary>
		/// 全銀テキスト仕様の読み込みの具体的仕様を表す。
		/// </summary>
		public ZenginDataType ZenginDataType { get; set; }
		#endregion

		#region "ANSERデータ処理形式"
		/// <summary>
		/// ANSERデータの処理形式を表す。
		/// </summary>
		public AnserDataType AnserDataType { get; set; }
		#endregion

		#region "起動時の読み込みオプション"
		/// <summary>起動時の読み込みか否かを取得、変更する</summary>
		public bool IsReadAtStartup { get; set; }
		#endregion


		/// <summary>
		/// Adds nothing of its own; which of this class's properties reach obj depends entirely on
		/// BusinessEntityBase.CopyTo.
		/// </summary>
		public void CopyTo(EBDataReadCondition obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// 深いコピー
		/// </summary>
		/// <returns>新しいオブジェクト</returns>
		public new EBDataReadCondition Clone()
		{
			// Hides the base Clone to give a typed result. The cast throws InvalidCastException if
			// the base returns an object that is not an EBDataReadCondition.
			return (EBDataReadCondition)base.Clone();
		}
	}
	#endregion

	/// <summary>
	///  金融データクラス
	/// 読み込んだファイルの情報をまとめたもの
	/// </summary>
	public class EBFileInformation
	{
		#region "Property"

		#region "読み込んだファイル名を取得、変更します。"
		/// <summary>
		/// 読み込んだファイル名を取得、変更します。
		/// </summary>
		public string FileName { get; set; }
		#endregion

		#region "Path"
		/// <summary>
		/// 読み込んだファイルのパスを取得、変更します。
		/// </summary>
		public string Path { get; set; }
		#endregion

		#region "EOF記号"
		/// <summary>EOF記号を取得、変更します。</summary>
		public string EofFile { get; set; }
		#endregion

		#region "テンポラリファイルのファイルパス"
		/// <summary>
		/// テンポラリファイルのファイルパスを取得・変更する
		/// </summary>
		public string TempFilePath { get; set; }
		#endregion

		#region "テンポラリファイル読み込み内容"
		/// <summary>
		/// 読み込んだテキストの行を保持する
		/// </summary>
		public List<string> TextLineList { get; set; }
		#endregion

		#region "読み込みファイルの全銀仕様を定義する"
		/// <summary>
		/// 読み込みファイルの全銀仕様を定義する
		/// </summary>
		public ZenginDataType ZenginDataType { get; set; }
		#endregion

		#region "読み込みファイルの処理仕様を定義する"
		/// <summary>
		/// 読み込みファイルの処理仕様を定義する
		/// </summary>
		public AnserDataType AnserDataType { get; set; }
		#endregion

		#region "読み込みファイルのフォーマットタイプを定義する"
		/// <summary>
		/// 読み込みファイルのフォーマットタイプを定義する
		/// </summary>
		public EBDataFormatType FormatType { get; set; }
		#endregion

		#region "ファイルの読込ができたかを取得・変更する"
		/// <summary>ファイルの読込ができたかを取得・変更する</summary>
		public bool SuccessRead { get; set; }
		#endregion

		#region "ファイルは消去してあるとき"
		/// <summary>ファイルは消去してあるとき</summary>
		public bool IsEraseTarget { get; set; }
		#endregion

		#region "伝送取込みが完了したかを取得・変更する"
		/// <summary>伝送取込みが完了したかを取得・変更する</summary>
		public bool DoneTransfer { get; set; }
		#endregion

		#region "エラー理由テキスト"
		/// <summary>エラー理由テキストを取得・設定する</summary>
		public string ErrorMessage { get; set; }
		#endregion

		#region "テンポラリファイルに例外が発生していたらこのプロパティに入っている"
		/// <summary>テンポラリファイルに例外が発生していたらこのプロパティに入っている</summary>
		public TormetoFileIOException TempFileException { get; set; }
		#endregion

		#region "全銀ツールEBToolの例外を保持しておく（全銀テキストファイルの仕様に違反した時の例外を保持）"
		/// <summary>
		/// 全銀ツールEBToolの例外を保持しておく（全銀テキストファイルの仕様に違反した時の例外を保持）
		/// </summary>
		public Exception EBToolException { get; set; }
		#endregion

		//information
		#region "FileInformationText"
		/// <summary>
		/// Fileのわかる情報を保持する。
		/// </summary>
		public string FileInformationText { get; set; }
		#endregion

		#region FileInformationText_TableDisplay
		/// <summary>
		/// FileInformationTextのテーブル表示のための改行コードが入った情報を保持する。
		/// </summary>
		public string FileInfomationText_TableDisplay { get; set; }
		#endregion

		#region "DateTime"
		/// <summary>
		/// メッセージにある日付・時刻情報
		/// </summary>
		public string DateTime { get; set; }
		#endregion

		#region "BankName"
		/// <summary>
		/// メッセージにある立ち上げ元、銀行情報
		/// </summary>
		public string BankName { get; set; }
		#endregion

		#endregion

		#region "オーバーライドToString"
		/// <summary>
		/// FileInformationを文字列で返す
		/// </summary>
		/// <returns>読込状態の記号とファイル名</returns>
		public override string ToString()
		{
			// The status marker comes first, then the file name. DoneTransfer, SuccessRead and
			// FileName are read from the current property values on each call, so nothing is
			// cached.
			StringBuilder sb = new StringBuilder();

			// Transfer completion is checked before read success, so a file marked as transferred
			// shows (済) even when SuccessRead is false.
			if (this.DoneTransfer)
			{
				sb.Append("(済) ");
			}
			else if (!SuccessRead)
			{
				// Reached only for files not yet transferred whose read failed.
				sb.Append("(×) ");
			}
			else
			{
				// Read succeeded but not yet transferred: five spaces are used in place of a
				// marker.
				sb.Append("     ");
			}
			// FileName is appended as is. A null name leaves only the prefix, because
			// StringBuilder.Append(string) appends nothing for null.
			sb.Append(this.FileName);

			// The result is always a prefix plus the name. Callers that need the bare file name
			// should read FileName rather than parse this string.
			return sb.ToString();
		}
		#endregion
	}
}
