/*
 * Wraps one business row of the report for output. The constructor has the source row fill this
 * instance through CopyTo, keeps the system info, and fixes a layout row type from the data kind.
 * Properties built from the system info's digit counts produce fixed-width customer and
 * settlement-company text, which the print table then truncates. Tax properties pick an amount by
 * fee tax type. Bookmarks take the Key1 code and names. A blank subclass carries only the blank
 * row type and is inserted by the print layout.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// クレジット債権管理、債権明細表の出力用Entityクラスです。
	/// </summary>
	public class OutputEntity : BEH6F00, IPelrinixBookMarkOutputEntity
	{
		#region " TORMETO 自動生成コード（削除したりその内容を編集するとプラグインエラーになる場合があります。） "

		/// <summary>
		/// Stays null on instances built through the protected parameterless constructor, such as
		/// OutputEntityBrank. The text properties below therefore need an instance created with
		/// system info.
		/// </summary>
		private readonly BESysInfo m_SysInfo;
		protected OutputEntity() { }
		public OutputEntity(BEH6F00 entity, BESysInfo sysInfo)
		{
			entity.CopyTo(this);
			this.m_SysInfo = sysInfo;
			// RowType is set once here. GetRowType throws for an unmapped data kind, so an
			// unexpected kind fails when the row is built rather than when it is output.
			this.RowType = GetRowType(entity.DataKubun, entity.FeeZeiType);
		}

		public string RowType
		{
			get;
			set;
		}

		/// <summary>
		/// Virtual, so a derived entity can remap kinds. Kiji maps to RowKey2 and Tokuisaki to
		/// RowDefault. Each total kind maps to the row type of the same name.
		/// </summary>
		protected virtual string GetRowType(DataKubunType dataKubun, ZeiType zeiType)
		{
			switch (dataKubun)
			{
				case DataKubunType.Kiji: return "RowKey2";
				case DataKubunType.Tokuisaki: return "RowDefault";
				case DataKubunType.Key3Total: return "RowKey3Total";
				case DataKubunType.Key3Total2: return "RowKey3Total2";
				case DataKubunType.Key2Total: return "RowKey2Total";
				case DataKubunType.Key2Total2: return "RowKey2Total2";
				case DataKubunType.Key1Total: return "RowKey1Total";
				case DataKubunType.Key1Total2: return "RowKey1Total2";
				case DataKubunType.KikanTotal: return "RowKikanTotal";
				case DataKubunType.KikanTotal2: return "RowKikanTotal2";
				default: throw new TormetoArgumentException("想定外のデータ区分タイプが設定されています。");
			}
		}

		#endregion

		#region IPelrinixBookMarkOutputEntity メンバ

		/// <summary>
		/// Bookmark members expose the Key1 code and names, so bookmarks follow the Key1 grouping.
		/// </summary>
		public string BookMarkCode
		{
			get { return base.Key1Code; }
		}

		public string BookMarkMei1
		{
			get { return base.Key1Mei1; }
		}

		public string BookMarkMei2
		{
			get { return base.Key1Mei2; }
		}

		#endregion

		public string Tokuisaki1
		{
			get
			{
				string value = KomokuEdit.EditCode(KomokuID.Tokuisaki,
						m_SysInfo,
						TokuisakiCode,
						TokuisakiMei1);
				// Example: a TokuisakiKeta of 6 pads the code-and-name text to 40 + 6 + 2 = 48
				// characters.
				return StringTool.PadRightSpace(value,
							40 + m_SysInfo.TokuisakiKeta + 2);
			}
		}

		public string Tokuisaki2
		{
			get
			{
				// The name is indented past the code column plus 4 more, and the text is padded to
				// a width 4 shorter. Example: with a TokuisakiKeta of 6 there are 12 spaces before
				// the name, and the text is padded to 44.
				string value = new string(' ', m_SysInfo.TokuisakiKeta + 2 + 4) + TokuisakiMei2;
				return StringTool.PadRightSpace(value,
									40 - 4 + m_SysInfo.TokuisakiKeta + 2);
			}
			
		}

		public string SpotTokuisaki1
		{
			get
			{
				// The code column (TokuisakiKeta + 2) is spaces, followed only by name 1. It is
				// padded to the same width as Tokuisaki1.
				string value = new string(' ', m_SysInfo.TokuisakiKeta + 2) + TokuisakiMei1;
				return StringTool.PadRightSpace(value,
						40 + m_SysInfo.TokuisakiKeta + 2);
			}
		}

		public string Kessaikaisya1
		{
			get
			{
				// The settlement-company lines mirror the customer layout, using KessaikaisyaKeta
				// for the code width.
				string value = KomokuEdit.EditCode(KomokuID.Kaisyabetu,
						m_SysInfo,
						KessaikaisyaCode,
						KessaikaisyaMei1);
				return StringTool.PadRightSpace(value,
							40 + m_SysInfo.KessaikaisyaKeta + 2);
			}
		}

		public string Kessaikaisya2
		{
			get
			{
				string value = new string(' ', m_SysInfo.KessaikaisyaKeta + 2 + 4) + KessaikaisyaMei2;
				return StringTool.PadRightSpace(value,
									40 - 4 + m_SysInfo.KessaikaisyaKeta + 2);
			}

		}

		
		/// <summary>
		/// 課税区分が「非課税」の場合は0、それ以外は外税額（ゼロなら内税額）
		/// </summary>
		/// <value>手数料の税額</value>
		public decimal Syohizei1
		{
			get
			{
				// 非課税（税額なし）
				if (FeeZeiType == BEH6F00.ZeiType.NotApplicable)
					return 0;

				// Example: a taxed fee with outside tax 0 and inside tax 30 yields 30. With
				// outside tax 50, it yields 50 whatever the inside tax is.
				if (FeeSotoZeigaku == 0)
					return FeeUchiZeigaku;

				return FeeSotoZeigaku;
			}
		}

		
		/// <summary>
		/// 課税区分に応じた手数料（内税）の税額
		/// </summary>
		/// <value>手数料（内税）</value>
		public decimal Syohizei2
		{
			get
			{
				// This is the only fee tax type for which the print layout shows Syohizei2.
				if (FeeZeiType == BEH6F00.ZeiType.ExemptExcludingTax)
					return FeeUchiZeigaku;

				return 0;
			}
		}
	}

	/// <summary>
	/// クレジット債権管理、債権明細表の出力用Entityクラスです。
	/// </summary>
	public class OutputEntityBrank : OutputEntity
	{
		public OutputEntityBrank()
		{
			// Built through the parameterless constructor, so CopyTo is not called and m_SysInfo
			// stays null. Only RowType is set.
			this.RowType = "RowBlank";
		}
	}
}
