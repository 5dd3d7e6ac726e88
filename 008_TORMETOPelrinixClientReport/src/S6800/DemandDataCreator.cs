/*
 * Builds a fixed-width transfer file in the Zengin bank format from a list of payment rows. The
 * file has a header record for the company's own account, one data record per row, a trailer with
 * the row count and total, and an end record. ValidateBaseEntity checks the system info and the
 * rows and returns the first error message it finds. CreateTransferData then converts and pads
 * each field without checking it again. All state comes in through the constructor and is
 * read-only, so both methods work on the same rows, account, date and total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.S6800
{
	/// <summary>
	/// データクリエイター
	/// </summary>
	class DemandDataCreator
	{
		/// <summary>
		/// Payment rows. Their order sets the order of the data records, and their Count is written
		/// into the trailer.
		/// </summary>
		private readonly List<BES6800> m_S6800;
		private readonly BEBankAccountInformation m_BankAccountInfo;	// 自社口座情報
		private readonly DateTime m_Date;								// 基準日付
		/// <summary>
		/// Total written to the trailer as given. It is not recomputed from the rows' Saiken
		/// values, and nothing here checks that the two agree.
		/// </summary>
		private readonly decimal m_TotalMoney;							// 全銀データ金額
		private readonly BESysInfo m_SysInfo;							// システム情報

		/// <summary>
		/// 全銀ファイルエディタ
		/// </summary>
		/// <param name="s6800List">支払一覧のデータリスト</param>
		/// <param name="bankAccountInfo">自社銀行口座情報</param>
		/// <param name="seikyubi">請求日</param>
		/// <param name="sysInfo">システム情報</param>
		/// <param name="totalMoney">全銀データ金額</param>
		public DemandDataCreator( List<BES6800> s6800List,
									BEBankAccountInformation bankAccountInfo,
									IntDate seikyubi,
									BESysInfo sysInfo,
									decimal totalMoney )
		{
			m_S6800 = s6800List;
			m_BankAccountInfo = bankAccountInfo;
			// Uses the explicit conversion from IntDate to DateTime. The result is only used for
			// the header's payment date.
			m_Date = (DateTime)seikyubi;
			m_TotalMoney = totalMoney;
			m_SysInfo = sysInfo;
		}

		#region データ妥当性チェック

		/// <summary>
		/// データが妥当性があるかどうか確認する
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		internal string ValidateBaseEntity()
		{
			// Returns an empty string when every check passes and a single message otherwise, so
			// callers can test it with string.IsNullOrEmpty.
			string errorMessage = string.Empty;

			// 請求データの妥当性チェック
			errorMessage = ValidateDemandData();

			if ( !string.IsNullOrEmpty( errorMessage ) ) return errorMessage;

			return errorMessage;
		}
		#endregion

		/// <summary>
		/// 全銀協フォーマットの請求データに変換する
		/// </summary>
		/// <returns>変換後の請求データ</returns>
		internal string CreateTransferData()
		{
			// Each record is added with AppendLine, so every record, including the last one, ends
			// with Environment.NewLine. With an empty list the output is a header, a trailer with
			// count zero, and an end record.
			StringBuilder transferBuilder = new StringBuilder( string.Empty );

			// ヘッダを連結する
			transferBuilder.AppendLine( CreateHeader() );

			// データを連結する
			m_S6800.ForEach( item =>
			{
				transferBuilder.AppendLine( CreateData( item ) );

			} );

			// トレーラを連結する
			transferBuilder.AppendLine( CreateTrailer() );

			// エンド情報を連結する
			transferBuilder.AppendLine( CreateEnd() );

			return transferBuilder.ToString();
		}

		#region プライベートメソッド

		#region 請求データの妥当性
		/// <summary>
		/// 請求データの妥当性
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		private string ValidateDemandData()
		{
			string error = string.Empty;
			string kanamei = string.Empty;

			// The company's own user number is checked before any row, because the header needs
			// it.
			if ( string.IsNullOrEmpty( m_SysInfo.DensaiNetUserNo ) )
			{
				error = "でんさいネット利用者番号が登録されていません。";
				return error;
			}

			// Exists stops at the first row whose check returns true, so error holds the message
			// for the first failing row and its first failing field. Fields are checked in the
			// listed order.
			m_S6800.Exists( item =>
			{
				if ( string.IsNullOrEmpty( item.DensaiNetUserNo ) )
				{
					// 利用者番号
					error = "支払先の利用者番号が登録されていません。";
					return true;
				}

				if ( string.IsNullOrEmpty( item.KinyukikanCode.TrimEnd() ) )
				{
					// 金融機関コード
					error = "支払先の金融機関コードが登録されていません。";
					return true;
				}

				// The name is converted exactly as CreateData writes it (15 characters, Normal,
				// space padding) before the character test, so the check covers the text that will
				// actually be written.
				kanamei = ZenginkyoTool.ToZenginkyoChar( item.KinyukikanKana, 15, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space );
				if ( !ZenginkyoTool.ConsistsEntirelyZenginkyoChar( kanamei, ZenginkyoItemType.Normal ) )
				{
					// 支払先の金融機関名ﾌﾘｶﾞﾅが全銀協使用不可文字です。
					error = "支払先の金融機関名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
					return true;
				}

				if ( string.IsNullOrEmpty( item.MiseBango.TrimEnd() ) )
				{
					// 支店番号
					error = "支払先の店番号が登録されていません。";
					return true;
				}

				kanamei = ZenginkyoTool.ToZenginkyoChar( item.ShitenKana, 15, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space );
				if ( !ZenginkyoTool.ConsistsEntirelyZenginkyoChar( kanamei, ZenginkyoItemType.Normal ) )
				{
					// 支払先の支店名ﾌﾘｶﾞﾅが全銀協使用不可文字です。
					error = "支払先の支店名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
					return true;
				}

				// 口座番号
				int iKozaBango = 0;
				// TryParse leaves 0 when parsing fails. As a result, non-numeric input such as
				// "12A" and all-zero input such as "0000000" both lead to the "not correct"
				// message below.
				int.TryParse( item.KozaBango, out iKozaBango );
				// Blank input is tested before the zero check, so an empty number gets the "not
				// registered" message rather than the "not correct" one.
				if ( string.IsNullOrEmpty( item.KozaBango.TrimEnd() ) )
				{
					error = "支払先の口座番号が登録されていません。";
					return true;
				}
				if ( iKozaBango == 0 )
				{
					// 支払先の口座番号が正しくありません。
					error = "支払先の口座番号が正しくありません。";
					return true;
				}

				// 支払期日
				if ( item.ShiharaiKijitsu == 0 )
				{
					error = "支払伝票の支払期日が登録されていません。";
					return true;
				}

				return false;
			} );

			return error;
		}

		#endregion

		#region レコード作成

		#region ヘッダーレコード作成
		/// <summary>
		/// ヘッダーレコード作成
		/// </summary>
		/// <returns>ヘッダーレコード</returns>
		private string CreateHeader()
		{
			StringBuilder header = new StringBuilder( string.Empty );
			string tmp = string.Empty;

			//------------------------------------------------------------
			//  ヘッダーレコードの作成
			//------------------------------------------------------------

			// データ区分
			header.Append( ZenginkyoTool.ToZenginkyoChar( "1", 1, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// 種別コード
			header.Append( ZenginkyoTool.ToZenginkyoChar( "11", 2, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// コード区分
			header.Append( ZenginkyoTool.ToZenginkyoChar( "0", 1, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// 支払日 
			header.Append(
				ZenginkyoTool.ToZenginkyoChar( string.Format( System.Globalization.DateTimeFormatInfo.InvariantInfo, "{0:yyyyMMdd}", m_Date ), 8, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// 会社情報利用者番号
			header.Append( ZenginkyoTool.ToZenginkyoChar( m_SysInfo.DensaiNetUserNo, 9, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// 振込依頼人名
			tmp = m_BankAccountInfo.BankAccount.ConsignmentKana;
			// Falls back to the company kana name when the account has no consignor kana name.
			if ( string.IsNullOrEmpty( tmp ) )
			{
				tmp = m_SysInfo.CompanyNameKana;
			}
			header.Append( ZenginkyoTool.ToZenginkyoChar( tmp, 30, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// 金融機関・金融機関名
			header.Append( ZenginkyoTool.ToZenginkyoChar( m_BankAccountInfo.BankInformation.Bank.Code, 4, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Zero ) );
			header.Append( ZenginkyoTool.ToZenginkyoChar( m_BankAccountInfo.BankInformation.Bank.Kana, 15, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// 支店
			header.Append( ZenginkyoTool.ToZenginkyoChar( m_BankAccountInfo.BankInformation.BankBranch.Code, 3, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Zero ) );
			header.Append( ZenginkyoTool.ToZenginkyoChar( m_BankAccountInfo.BankInformation.BankBranch.Kana, 15, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// 口座種別
			tmp = ( (int)m_BankAccountInfo.BankAccount.AccountKind ).ToString();
			header.Append( ZenginkyoTool.ToZenginkyoChar( tmp, 1, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// 口座番号
			header.Append( ZenginkyoTool.ToAccountNumberChar( m_BankAccountInfo.BankAccount.AccountNumber ) );

			// 予備
			header.Append( ZenginkyoTool.ToZenginkyoChar( string.Empty, 154, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			return header.ToString();
		}
		#endregion

		#region ボディーレコード作成
		/// <summary>
		/// ボディーレコード作成
		/// </summary>
		/// <param name="s6800">支払一覧のデータ行</param>
		/// <returns>ボディーレコード</returns>
		private string CreateData( BES6800 s6800 )
		{
			StringBuilder body = new StringBuilder( string.Empty );
			string tmp = string.Empty;

			//------------------------------------------------------------
			//  データレコードの作成
			//------------------------------------------------------------

			// データ区分
			body.Append( ZenginkyoTool.ToZenginkyoChar( "2", 1, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// 利用者番号
			body.Append( ZenginkyoTool.ToZenginkyoChar( s6800.DensaiNetUserNo, 9, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// 金融機関コード
			body.Append( ZenginkyoTool.ToZenginkyoChar( s6800.KinyukikanCode, 4, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Zero ) );

			// 金融機関名
			body.Append( ZenginkyoTool.ToZenginkyoChar( s6800.KinyukikanKana, 15, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// 支店コード
			body.Append( ZenginkyoTool.ToZenginkyoChar( s6800.MiseBango, 3, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Zero ) );

			// 支店名
			body.Append( ZenginkyoTool.ToZenginkyoChar( s6800.ShitenKana, 15, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// 預金種目
			tmp = ( (int)s6800.YokinSyumoku ).ToString();
			body.Append( ZenginkyoTool.ToZenginkyoChar( tmp, 1, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// 口座番号
			body.Append( ZenginkyoTool.ToAccountNumberChar( s6800.KozaBango ) );

			// 金額
			body.Append( ZenginkyoTool.ToZenginkyoChar( s6800.Saiken.ToString( "F0" ), 10, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Zero ) );

			// 支払期日
			body.Append( ZenginkyoTool.ToZenginkyoChar( s6800.ShiharaiKijitsu.ToString( "yyyyMMdd" ), 8, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// 消却方法
			body.Append( ZenginkyoTool.ToZenginkyoChar( "0", 1, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// 予備
			body.Append( ZenginkyoTool.ToZenginkyoChar( string.Empty, 20, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// 振込内容容量区分
			body.Append( ZenginkyoTool.ToZenginkyoChar( string.Empty, 1, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// 振込内容
			body.Append( ZenginkyoTool.ToZenginkyoChar( string.Empty, 40, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// 予備
			body.Append( ZenginkyoTool.ToZenginkyoChar( string.Empty, 115, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			return body.ToString();
		}
		#endregion

		#region トレーラーレコード作成
		/// <summary>
		/// トレーラーレコード作成
		/// </summary>
		/// <returns>トレーラーレコード</returns>
		private string CreateTrailer()
		{
			StringBuilder trailer = new StringBuilder( string.Empty );
			//------------------------------------------------------------
			//  トレーラーレコードの作成
			//------------------------------------------------------------

			// データ区分
			trailer.Append( ZenginkyoTool.ToZenginkyoChar( "8", 1, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// 合計件数
			trailer.Append( ZenginkyoTool.ToZenginkyoChar( m_S6800.Count.ToString(), 6, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Zero ) );

			// 合計金額
			trailer.Append( ZenginkyoTool.ToZenginkyoChar( m_TotalMoney.ToString( "F0" ), 12, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Zero ) );

			// 予備
			trailer.Append( ZenginkyoTool.ToZenginkyoChar( string.Empty, 231, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// The trailer's field widths are 1 + 6 + 12 + 231, which is 250 characters.
			return trailer.ToString();
		}
		#endregion

		#region エンドレコード作成
		/// <summary>
		/// エンドレコード作成
		/// </summary>
		/// <returns>エンドレコード</returns>
		private string CreateEnd()
		{
			StringBuilder end = new StringBuilder( string.Empty );

			//------------------------------------------------------------
			//  エンドレコードの作成
			//------------------------------------------------------------

			// データ区分
			end.Append( ZenginkyoTool.ToZenginkyoChar( "9", 1, ZenginkyoItemType.Normal, ZenginkyoPaddingType.None ) );

			// 予備
			end.Append( ZenginkyoTool.ToZenginkyoChar( string.Empty, 249, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Space ) );

			// The end record is 1 + 249, which is 250 characters, and it carries only the section
			// code.
			return end.ToString();
		}
		#endregion

		#endregion

		#endregion
	}
}
