/*
 * Moves received digital-invoice XML between the application and a folder. Export writes each
 * entity's stored XML text to a uniquely named .xml file. Import reads every top-level file in a
 * folder, keeps its XML text, and checks that it parses and is addressed to this company. Both run
 * their per-item work inside a WaitDialog callback and collect one result per item, with expected
 * failures recorded as messages. The folder dialogs return a path (for import, also a check state)
 * or a cancellation message, and ExportResult and ImportResult count a run as successful when at
 * least one item succeeded.
 */
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace TORMETO.EITool.Client.ReceivedEInvoice {
	/// <summary>
	/// デジタルインボイスデータファイルとの入出力を司るviewmodel用ツールクラスです。
	/// </summary>
	public static class FileHandler {
		/// <summary>
		/// Used as the suffix appended to exported file names and as the only extension accepted on
		/// import, where it is compared case-insensitively.
		/// </summary>
		private const string TargetExtension = ".xml";

		#region エクスポート処理

		/// <summary>
		/// エクスポート処理を行います。
		/// </summary>
		/// <param name="owner">オーナーフォーム</param>
		/// <param name="targets">対象デジタルインボイスデータ</param>
		/// <param name="exportFolderPath">出力対象フォルダ</param>
		/// <returns>エクスポート結果</returns>
		public static ExportResult Export(Form owner, IEnumerable<BEReceivedEInvoice> targets, string exportFolderPath) {
			// Starts empty so the returned result holds an empty list, not null, until the
			// callback below replaces this captured variable with the full list.
			List<BusinessEntityResult<BEReceivedEInvoice>> result = new List<BusinessEntityResult<BEReceivedEInvoice>>();
			using (WaitDialog dialog = CreateWaitDialog(FileActionType.Export)) {
				dialog.Callback = (context, status) => {
					// ToList forces every export to run inside the callback; a lazy Select would
					// put off the writes until the result was enumerated after the dialog closed.
					result = targets.Select(target => ExportFile(target, exportFolderPath)).ToList();
				};
				dialog.ShowDialog(owner);
			}
			return new ExportResult { Target = result };
		}

		/// <summary>
		/// エクスポート先のフォルダ選択ダイアログを表示します。
		/// </summary>
		/// <param name="owner">オーナーフォーム</param>
		/// <param name="currentFolderPath">保持情報</param>
		/// <returns>選択されたフォルダのパス</returns>
		public static BusinessResult<string> ShowExportFolderDialog(Form owner, string currentFolderPath) {
			using (SelectFolderDialog dialog = new SelectFolderDialog(currentFolderPath)) {
				dialog.ShowDialog(owner);
				// Any result other than OK, including closing the dialog, is reported as a
				// cancellation and leaves the path unset.
				return dialog.DialogResult == DialogResult.OK ? new BusinessResult<string>() { BusinessValue = dialog.FolderPath }
				: new BusinessResult<string> { ErrorMessage = "実行がキャンセルされました。" };
			}
		}

		/// <summary>
		/// デジタルインボイスファイルの出力処理を行います。
		/// </summary>
		/// <param name="target">対象デジタルインボイスデータ</param>
		/// <param name="folderPath">出力対象フォルダ</param>
		/// <returns>デジタルインボイスデータ本体と出力実行結果のタプル</returns>
		private static BusinessEntityResult<BEReceivedEInvoice> ExportFile(BEReceivedEInvoice target, string folderPath) {
			//実行前のバリデーション（上ではメッセージの制御のみ行う）、デジタルインボイスデータが空になっている場合に不備のエラーメッセージを返す
			return target == null || !ValidateExportXML(target.DigitalInvoiceData)
				? new BusinessEntityResult<BEReceivedEInvoice> { Target = target, ErrorMessage = "エクスポート対象のデジタルインボイスデータに不備があります。" }
				: new BusinessEntityResult<BEReceivedEInvoice> { Target = target, ErrorMessage = OutputXMLFile(target.DigitalInvoiceData, folderPath, CreateFileName(target, folderPath)).ErrorMessage };
		}

		/// <summary>
		/// エクスポートファイルのファイル名を作成します。
		/// </summary>
		/// <param name="target">新規ファイル名の作成対象データ</param>
		/// <param name="folderPath">フォルダパス</param>
		/// <returns>新規ファイル名</returns>
		private static string CreateFileName(BEReceivedEInvoice target, string folderPath) {
			//XMLがダメでもファイルの吐き出しは行う
			string fileName = target.IsConvertible
				? target.DataType == BEReceivedEInvoice.Type.SelfBilling
				? $"仕入明細書_{target.SenderBusinessRegistrationNumber}_{target.ClaimDate.ToSeirekiString("yyMMdd")}_{OutputTextTool.GetFormattedDecimalText(target.AmountWithTax, false)}"
				: $"請求書_{target.SenderBusinessRegistrationNumber}_{target.ClaimDate.ToSeirekiString("yyMMdd")}_{OutputTextTool.GetFormattedDecimalText(target.AmountWithTax, false)}"
				: target.SenderBusinessRegistrationNumber ?? "";

			// Builds the base name first. For convertible data it joins a document-kind prefix
			// (self-billing or invoice), the sender registration number, the claim date as yyMMdd
			// and the amount with tax. For other data it uses only the sender number, or an empty
			// string when that is null.
			string result = "";
			//重複検証を行う
			for (int i = 1; string.IsNullOrEmpty(result); i++) {
				//既に同名のファイルがないか確認し、空いているであろうファイル名を生成
				string tempName = (i < 2 ? fileName : $"{fileName} ({i})") + TargetExtension;
				// Tries the base name, then "name (2)", "name (3)" and so on until no file of that
				// name exists. For example, with X.xml and X (2).xml present it returns X (3).xml.
				// The loop ends once a free name is found because tempName always carries the
				// extension and is never empty.
				if (Tool.ExistsDirectoryFile(folderPath, tempName)) continue;
				result = tempName;
			}
			return result;
		}

		/// <summary>
		/// 出力対象のバリデーションを行います。
		/// </summary>
		/// <param name="target">出力対象</param>
		/// <returns>バリデーションの結果</returns>
		private static bool ValidateExportXML(string target) {
			// Only null or empty text fails; whitespace-only or non-XML text still passes and is
			// written as is.
			return !string.IsNullOrEmpty(target);
		}

		/// <summary>
		/// XMLファイルを出力します。
		/// </summary>
		/// <param name="body">出力する値</param>
		/// <param name="folderPath">出力先のフォルダ</param>
		/// <param name="fileName">ファイル名</param>
		/// <returns>出力処理の実行結果</returns>
		private static BusinessResult OutputXMLFile(string body, string folderPath, string fileName) {
			// A fresh result carries no error message; only the catch below sets one, and
			// ExportFile copies that message into the per-entity result.
			BusinessResult result = new BusinessResult();
			try {
				// Only TormetoFileIOException is turned into a per-file error message; any other
				// exception propagates out of the export callback.
				Tool.ActionWithAggregatedException(() => {
					//このフォルダパスがなかなか渡ってこないのでこちらで呼んだ
					if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
					// File.CreateText creates the file or overwrites one of the same name;
					// CreateFileName has already picked a name that was absent when it checked.
					using (StreamWriter sw = File.CreateText(Path.Combine(folderPath, fileName))) {
						sw.Write(body);
						sw.Close();
					}
				});
			} catch (TormetoFileIOException e) {
				result.ErrorMessage = e.Message;
			}
			return result;
		}

		#endregion

		#region インポート処理

		/// <summary>
		/// インポート処理を行います。
		/// </summary>
		/// <param name="owner">オーナーフォーム</param>
		/// <param name="importFolderPath">インポート対象フォルダ</param>
		/// <param name="registrationNumber">使用中データベースの事業者登録番号</param>
		/// <param name="corporateNumber">使用中データベースの法人番号</param>
		/// <returns>インポート結果</returns>
		public static ImportResult Import(Form owner, string importFolderPath, string registrationNumber, string corporateNumber) {
			// Stays empty when the folder contains no files, which ImportResult reports through
			// NoData.
			List<BusinessEntityResult<ImportFileData>> result = new List<BusinessEntityResult<ImportFileData>>();
			using (WaitDialog dialog = CreateWaitDialog(FileActionType.Import)) {
				dialog.Callback = (context, status) => {
					List<ImportFileData> targetFiles = GetTargetFileInfos(importFolderPath);
					if (targetFiles != null && targetFiles.Count > 0) {
						// Every file, including non-XML ones, produces its own result, so one bad
						// file does not stop the rest; ToList runs them all inside the callback.
						result = targetFiles.Select(targetFile => ImportFile(targetFile, registrationNumber, corporateNumber)).ToList();
					}
				};
				dialog.ShowDialog(owner);
			}
			return new ImportResult { Target = result };
		}

		/// <summary>
		/// インポート先のフォルダ選択ダイアログを表示します。
		/// </summary>
		/// <param name="owner">オーナーフォーム</param>
		/// <param name="currentFolderPath">保持情報</param>
		/// <param name="importedAsChecked">保持情報（受入成功時に対象データのチェックを外すオプションの値）</param>
		/// <returns>選択されたフォルダのパスと受入完了時に対象ファイルを除去するか</returns>
		public static BusinessResult<Tuple<string, bool>> ShowImportFolderDialog(Form owner, string currentFolderPath, bool importedAsChecked) {
			using (SelectFolderDialog dialog = new SelectFolderDialog(currentFolderPath, importedAsChecked)) {
				dialog.ShowDialog(owner);
				// Pairs the chosen folder with the dialog's CheckState, the option that unchecks
				// entries after a successful import.
				return dialog.DialogResult == DialogResult.OK ? new BusinessResult<Tuple<string, bool>> { BusinessValue = new Tuple<string, bool>(dialog.FolderPath, dialog.CheckState) }
				: new BusinessResult<Tuple<string, bool>> { ErrorMessage = "実行がキャンセルされました。" };
			}
		}

		/// <summary>
		/// インポート対象のファイルを取得します。
		/// </summary>
		/// <param name="folderPath">インポートフォルダのパス</param>
		/// <returns>インポート対象のファイル</returns>
		private static List<ImportFileData> GetTargetFileInfos(string folderPath) {
			// Lists only files directly in the folder, with no extension filter.
			// Directory.GetFiles returns paths that already include the folder, and Path.Combine
			// in ImportFileData returns such a path unchanged when it is rooted.
			return Directory.GetFiles(folderPath, "*", SearchOption.TopDirectoryOnly).Select(target => new ImportFileData(folderPath, target)).ToList();
		}

		/// <summary>
		/// デジタルインボイスファイルの受入処理を行います。
		/// </summary>
		/// <param name="targetFile">対象デジタルインボイスデータファイル</param>
		/// <param name="registrationNumber">使用中データベースの事業者登録番号</param>
		/// <param name="corporateNumber">使用中データベースの法人番号</param>
		/// <returns>受入処理の実行結果と生成データ、対象ファイルの情報</returns>
		private static BusinessEntityResult<ImportFileData> ImportFile(ImportFileData targetFile, string registrationNumber, string corporateNumber) {
			//受矢がキャンセルされたケースを考慮しロードを行わない
			if (targetFile == null || !ValidateImportFileInfo(targetFile)) return new BusinessEntityResult<ImportFileData> { Target = targetFile, ErrorMessage = "デジタルインボイスデータとして不正なファイルです。" };
			//ロードしたxmlを保持し、返す
			targetFile.LoadedXml = LoadXMLFile(targetFile);
			//XMLにへんなところがあるとパースに失敗してexceptionが発生するので投げっぱなしにしない
			BusinessResult result = ValidateImportXML(targetFile.LoadedXml, registrationNumber, corporateNumber);
			// Files with a missing or non-.xml extension are rejected before any load; ".XML"
			// counts as valid. An unreadable file loads as an empty string and then goes through
			// ValidateImportXML like any other text. On success the message is set to an empty
			// string rather than taken from the validation result.
			return new BusinessEntityResult<ImportFileData> { Target = targetFile, ErrorMessage = result.Status == BusinessStatus.Success ? string.Empty : result.ErrorMessage };
		}

		/// <summary>
		/// デジタルインボイスデータファイルファイル単位のバリデーションを行います。
		/// </summary>
		/// <param name="target">対象デジタルインボイスデータファイル</param> 
		/// <returns>バリデーション実行結果</returns>
		private static bool ValidateImportFileInfo(ImportFileData target) {
			//ファイルの拡張子がxmlになっているかを見る
			return string.Compare(target.FileExtension.ToLowerInvariant(), TargetExtension, StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// 対象のXMLファイルを読み込みます。
		/// </summary>
		/// <param name="target">対象デジタルインボイスデータファイル</param>
		/// <returns>読み込んだXML文字列</returns>
		private static string LoadXMLFile(ImportFileData target) {
			// PreserveWhitespace keeps the file's whitespace in OuterXml, so the stored text stays
			// close to the file contents.
			XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
			try {
				doc.Load(target.FilePath);
			} catch (Exception) {
				// Every load failure, whether I/O or malformed XML, is caught here and returned as
				// empty text, so the caller cannot tell the causes apart.
				return string.Empty;
			}
			return doc.OuterXml;
		}

		/// <summary>
		/// インポート対象のXMLをチェックし、受入可能かを判別します。
		/// </summary>
		/// <param name="target">インポート対象のXML</param>
		/// <param name="registrationNumber">使用中データベースの事業者登録番号</param>
		/// <param name="corporateNumber">使用中データベースの法人番号</param>
		/// <returns>インポートチェックの実行結果</returns>
		private static BusinessResult ValidateImportXML(string target, string registrationNumber, string corporateNumber) {
			const string errorMessage_fileInvalid = "デジタルインボイスデータとして不正なファイルです。";
			const string errorMessage_valueInvalid = "送信先の情報が自社の法人番号もしくは事業者登録番号と異なります。";
			const string errorMessage_senderInvalid = "送信元の法人番号もしくは事業者登録番号が設定されていません。";
			// Checks run in the order parse, receiver, sender, and the first failure decides the
			// message. For example, a well-formed invoice addressed to another company reports the
			// receiver mismatch even if its sender number is also blank.
			try {
				//xmlを正しく読み込めるのかを確認
				BusinessResult<BEElectronicInvoice> paseredResult = ElectronicInvoiceTool.ConvertToEntity(target);
				//対象のXMLが受入できなかった際に不正なファイルのメッセージを返す
				if (paseredResult.Status != BusinessStatus.Success || paseredResult.BusinessValue == null) return new BusinessResult { ErrorMessage = errorMessage_fileInvalid };
				//xmlの中の事業者登録番号もしくは法人番号を確認する
				if (!ValidateReceiverId(paseredResult.BusinessValue, registrationNumber, corporateNumber)) return new BusinessResult { ErrorMessage = errorMessage_valueInvalid };
				//送信元の事業者登録番号があるかないか
				if (!ValidateSenderId(paseredResult.BusinessValue)) return new BusinessResult { ErrorMessage = errorMessage_senderInvalid };

			} catch (Exception e) {
				// Parsing errors (XmlException, EInvoiceException) map to the invalid-file
				// message; any other exception is rethrown by the bare throw with its original
				// stack.
				if (e is XmlException || e is EInvoiceException) return new BusinessResult { ErrorMessage = errorMessage_fileInvalid };
				throw;
			}

			return new BusinessResult();
		}

		/// <summary>
		/// ファイル中の送信先のバリデーションを行います。
		/// </summary>
		/// <param name="target">対象デジタルインボイスデータ(XMLを受け取ったやつ)</param>
		/// <param name="registrationNumber">使用中データベースの事業者登録番号</param>
		/// <param name="corporateNumber">使用中データベースの法人番号</param>
		/// <returns>対象専有元IDか否か</returns>
		private static bool ValidateReceiverId(BEElectronicInvoice target, string registrationNumber, string corporateNumber) {
			if (target == null) return false;
			// For self-billing the seller side is treated as this company; otherwise the buyer
			// side is.
			string taxId = target.BusinessProcessType == BusinessProcessType.SelfBilling ? target.Seller.TAXId : target.Buyer.TAXId;
			string schemeID = target.BusinessProcessType == BusinessProcessType.SelfBilling ? target.Seller.ElectronicAddress.Id : target.Buyer.ElectronicAddress.Id;
			// Passes if any one of three matches holds: the tax ID equals the registration number,
			// or the electronic-address ID equals either the registration number or the corporate
			// number. For example, a blank TAXId with an electronic-address ID equal to
			// corporateNumber passes.
			return ValidateId(taxId, registrationNumber) || ValidateId(schemeID, registrationNumber) || ValidateId(schemeID, corporateNumber);
		}

		/// <summary>
		/// 送信先IDのバリデーションを行います。
		/// </summary>
		/// <param name="targetId">対象ID</param>
		/// <param name="businessNumber">会社番号</param>
		/// <returns>一致したか</returns>
		private static bool ValidateId(string targetId, string businessNumber) {
			// A blank ID never matches, so two blank values do not count as equal; non-blank
			// values are compared under StringTool's Default collation rule.
			return !string.IsNullOrWhiteSpace(targetId) && StringTool.Equals(targetId, businessNumber, DatabaseCollationType.Default);
		}

		/// <summary>
		/// 取り込み対象の送信元IDのバリデーションを行います。
		/// </summary>
		/// <param name="target">対象デジタルインボイスデータ</param>
		/// <returns>送信元IDが設定されていれば真</returns>
		private static bool ValidateSenderId(BEElectronicInvoice target) {
			// Checks only that a sender number is present; the value is not compared with
			// anything.
			return target != null && !string.IsNullOrWhiteSpace(target.GetSenderBusinessRegistrationNumberForImport());
		}
		#endregion

		#region 共通

		/// <summary>
		/// 待機ダイアログを作成します。
		/// </summary> 
		/// <param name="type">イベント種別</param>
		/// <returns>待機ダイアログ</returns>
		private static WaitDialog CreateWaitDialog(FileActionType type) {
			// The title is the operation word plus 実行中..., e.g. エクスポート実行中... for Export, shown
			// with a Marquee bar and CancelEnabled set to false.
			return new WaitDialog {
				Text = GetFileActionTypeText(type) + "実行中...",
				ProgressBarVisible = true,
				ProgressBarStyle = ProgressBarStyle.Marquee,
				CancelEnabled = false
			};
		}

		/// <summary>
		/// 処理体系区分ごとの文言を取得します。
		/// </summary>
		/// <param name="type">処理体系区分</param>
		/// <param name="isJp">受入出力文言か否か</param>
		/// <returns>処理体系区分ごとの文言</returns>
		public static string GetFileActionTypeText(FileActionType type, bool isJp = false) {
			// isJp false gives the katakana words used in the wait dialog title; true gives 出力 or
			// 受入. Any value outside the two enum members throws TormetoArgumentException.
			switch (type) {
				case FileActionType.Export: return !isJp ? "エクスポート" : "出力";
				case FileActionType.Import: return !isJp ? "インポート" : "受入";
				default: throw new TormetoArgumentException("想定外の引数が指定されています。");
			}
		}

		/// <summary>
		/// 処理体系区分
		/// </summary>
		public enum FileActionType {
			/// <summary>
			/// エクスポート
			/// </summary>
			Export,
			/// <summary>
			/// インポート
			/// </summary>
			Import
		}

		#endregion

		/// <summary>
		/// エクスポート処理の実行結果
		/// </summary>
		public class ExportResult : EInvoiceBusinessEntityResultList<BEReceivedEInvoice> {
			/// <summary>
			/// 出力履歴登録の要否を取得します。
			/// </summary>
			public bool NeedWritingLog {
				// Count >= 1 adds nothing beyond Any, which is already false for an empty list.
				// The flag is true as soon as one entity succeeded, even if others failed.
				get { return Target != null && Target.Count >= 1 && Target.Any(target => target.Status == BusinessStatus.Success); }
			}

			/// <summary>
			/// 実行ステータスを取得します。
			/// </summary>
			public new BusinessStatus Status {
				// Declared with new, so it hides the base Status only when read through an
				// ExportResult reference; a base-typed reference reads base.Status instead.
				get { return NeedWritingLog ? BusinessStatus.Success : base.Status; }
			}
		}

		/// <summary>
		/// インポート処理の実行結果
		/// </summary>
		public class ImportResult : EInvoiceBusinessEntityResultList<ImportFileData> {
			/// <summary>
			/// レコード生成の要否を取得します。
			/// </summary>
			public bool NeedCreatingData {
				// Same rule as ExportResult: one successful file is enough for records to be
				// created.
				get { return Target != null && Target.Any(target => target.Status == BusinessStatus.Success); }
			}

			/// <summary>
			/// 実行ステータスを取得します。
			/// </summary>
			public new BusinessStatus Status {
				// As in ExportResult, new hides the base Status, so a partial success reads as
				// Success only through an ImportResult reference.
				get { return NeedCreatingData ? BusinessStatus.Success : base.Status; }
			}

			/// <summary>
			/// データ無しか否かを取得します。
			/// </summary>
			public bool NoData {
				// True for a null list or an empty one, such as from a folder with no files.
				get { return Target == null || Target.Count < 1; }
			}

			/// <summary>
			/// 全件受入失敗か否かを取得します。
			/// </summary>
			public bool AllFailure {
				// All returns true for an empty list, so an empty Target reports AllFailure as
				// well as NoData, while a null Target reports false here.
				get { return Target != null && Target.All(target => target.Status == BusinessStatus.Error); }
			}
		}

		/// <summary>
		/// 読込ファイルの情報
		/// </summary>
		public class ImportFileData {
			/// <summary>
			/// フルパスを取得または設定します。
			/// </summary>
			public string FilePath { get; }

			/// <summary>
			/// 拡張子を取得または設定します。
			/// </summary>
			public string FileExtension { get; }

			/// <summary>
			/// ファイルパスを設定したインスタンスを初期化します。
			/// </summary>
			/// <param name="folderPath">フォルダパス</param>
			/// <param name="fileName">ファイル名</param>
			public ImportFileData(string folderPath, string fileName) {
				// Both parts must be non-empty; GetTargetFileInfos passes the import folder and
				// each path returned by Directory.GetFiles.
				if (string.IsNullOrEmpty(folderPath) || string.IsNullOrEmpty(fileName))
					throw new TormetoArgumentException("想定外の引数が指定されています。");

				FilePath = Path.Combine(folderPath, fileName);
				// The extension keeps its leading dot and original case, e.g. ".XML", or is empty
				// when the name has none; ValidateImportFileInfo compares it case-insensitively.
				FileExtension = Path.GetExtension(fileName);
			}

			/// <summary>
			/// 読込結果を取得または設定します。
			/// </summary>
			public string LoadedXml { get; set; } = string.Empty;
		}

	}
}
