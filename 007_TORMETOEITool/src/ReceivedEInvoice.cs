using TORMETO.BaseFramework.DB;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORMETO.EITool
{
	/// <summary>
	/// 受信電子インボイステーブル
	/// </summary>
	internal class ReceivedEInvoice : ITable
	{
		#region カラム定義

		/// <summary>
		/// ID
		/// </summary>
		private class Id : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "Id";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.Int32;
		}

		/// <summary>
		/// アクセスポイントID
		/// </summary>
		private class AccessPointId : ITableColumn, ITableStringColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "AccessPointId";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.Binary;

			/// <summary>
			/// 列のサイズ
			/// </summary>
			public int Size => 16;
		}

		/// <summary>
		/// デジタルインボイスデータ(XML)
		/// </summary>
		private class DocumentXML : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "DocumentXML";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.String;
		}

		/// <summary>
		/// 連携データ種別
		/// </summary>
		private class Type : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "Type";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.Int16;
		}

		/// <summary>
		/// 申告用データ作成区分
		/// </summary>
		private class Usage : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "Usage";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.Int16;
		}

		/// <summary>
		/// 対応締日
		/// </summary>
		private class ClaimDate : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "ClaimDate";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.Int32;
		}

		/// <summary>
		/// インボイスデータ受信日時
		/// </summary>
		private class ReceivedDateTime : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "ReceivedDateTime";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.DateTime;
		}

		/// <summary>
		/// 対応区分更新日時
		/// </summary>
		private class UpdateDateTime : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "UpdateDateTime";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.DateTime;
		}

		/// <summary>
		/// インボイスデータ受信者
		/// </summary>
		private class ReceivedUserId : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "ReceivedUserId";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.Int32;
		}

		/// <summary>
		/// 対応区分処理者
		/// </summary>
		private class UpdateUserId : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "UpdateUserId";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.Int32;
		}

		/// <summary>
		/// 請求書番号
		/// </summary>
		private class InvoiceNumber : ITableColumn, ITableStringColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "InvoiceNumber";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.String;

			/// <summary>
			/// 列のサイズ
			/// </summary>
			public int Size => 512;
		}

		/// <summary>
		/// 登録番号
		/// </summary>
		private class BussinessRegistrationNumber : ITableColumn, ITableStringColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "BusinessRegistrationNumber";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.String;

			/// <summary>
			/// 列のサイズ
			/// </summary>
			public int Size => 14;
		}

		/// <summary>
		/// 取引先事業者名
		/// </summary>
		private class BussinessRegistrationName : ITableColumn, ITableStringColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "BusinessRegistrationName";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.String;

			/// <summary>
			/// 列のサイズ
			/// </summary>
			public int Size => 40;
		}

		/// <summary>
		/// 税込金額
		/// </summary>
		private class AmountWithTax : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "AmountWithTax";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.Decimal;
		}

		/// <summary>
		/// 税抜金額
		/// </summary>
		private class AmountWithoutTax : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "AmountWithoutTax";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.Decimal;
		}

		/// <summary>
		/// 通貨単位
		/// </summary>
		private class InvoiceCurrency : ITableColumn, ITableStringColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "InvoiceCurrency";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.String;

			/// <summary>
			/// 列のサイズ
			/// </summary>
			public int Size => 3;
		}

		/// <summary>
		/// 削除フラグ
		/// </summary>
		private class IsDeleted : ITableColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "IsDeleted";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.Int16;
		}

		/// <summary>
		/// 備考
		/// </summary>
		private class Comment : ITableColumn, ITableStringColumn
		{
			/// <summary>
			/// カラム名
			/// </summary>
			public string ColumnName => "Comment";

			/// <summary>
			/// DbType
			/// </summary>
			public DbType DbType => DbType.String;

			/// <summary>
			/// 列のサイズ
			/// </summary>
			public int Size => 512;
		}
		#endregion

		/// <summary>列のマッピング</summary>
		public List<ITableColumn> Columns
		{
			get
			{
				// A new list is built on every call. The order here is the contract: Parameters
				// pairs these columns with its values by position, so a column added or moved here
				// must also be added or moved in Parameters, Values and PreparedParameters.
				return new List<ITableColumn>()
				{
					new Id(),
					new AccessPointId(),
					new DocumentXML(),
					new Type(),
					new Usage(),
					new ClaimDate(),
					new ReceivedDateTime(),
					new UpdateDateTime(),
					new ReceivedUserId(),
					new UpdateUserId(),
					new InvoiceNumber(),
					new BussinessRegistrationNumber(),
					new BussinessRegistrationName(),
					new AmountWithTax(),
					new AmountWithoutTax(),
					new InvoiceCurrency(),
					new IsDeleted(),
					new Comment()
				};
			}
		}

		/// <summary>値セット</summary>
		public List<IDbDataParameter> Parameters
		{
			get
			{
				// Each value must sit at the same index as its column in Columns. Zip stops at the
				// shorter list, so an extra or missing entry drops trailing parameters without an
				// error. For example, 17 values against 18 columns leaves "@Comment" unset.
				var values = new List<object>()
				{
					m_ReceivedEInvoice.Id,
					m_ReceivedEInvoice.AccessPointId,
					m_ReceivedEInvoice.DigitalInvoiceData,
					m_ReceivedEInvoice.DataType,
					m_ReceivedEInvoice.UsageStatus,
					m_ReceivedEInvoice.ClaimDate,
					TableGateway.ToDBDateTime(m_ReceivedEInvoice.ReceivedTime),
					TableGateway.ToDBDateTime(m_ReceivedEInvoice.UpdateTime),
					m_ReceivedEInvoice.ReceivedUserId,
					m_ReceivedEInvoice.UpdateUserId,
					m_ReceivedEInvoice.InvoiceNumber,
					m_ReceivedEInvoice.SenderBusinessRegistrationNumber,
					m_ReceivedEInvoice.SenderBusinessRegistrationName,
					m_ReceivedEInvoice.AmountWithTax,
					m_ReceivedEInvoice.AmountWithoutTax,
					m_ReceivedEInvoice.InvoiceCurrency,
					m_ReceivedEInvoice.IsDeleted ? 1 : 0,
					m_ReceivedEInvoice.Comment
				};

				// Each parameter is named "@" plus the column name, so Id becomes "@Id". These
				// names must match the placeholders in the generated insert and update commands.
				return Columns.Zip(values, (column, value) => new
					{
						Column = column,
						Value = value
					})
					.Select(columnValue =>
					{
						// A size is given only when the column implements ITableStringColumn.
						// Every other column is bound with its DbType and no size.
						if (columnValue.Column is ITableStringColumn stringColumn)
						{
							return DatabaseFactory.CreateParameter("@" + columnValue.Column.ColumnName, columnValue.Column.DbType, stringColumn.Size, columnValue.Value);
						}

						return DatabaseFactory.CreateParameter("@" + columnValue.Column.ColumnName, columnValue.Column.DbType, columnValue.Value);
					})
					.ToList();
			}
		}

		/// <summary>テーブル名</summary>
		public string Name => "ReceivedEInvoice";

		/// <summary>キー列</summary>
		public string[] Keys => new string[] { "Id" };

		/// <summary>受信電子インボイス</summary>
		private BEReceivedEInvoice m_ReceivedEInvoice;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="target">受信電子インボイス</param>
		public ReceivedEInvoice(BEReceivedEInvoice target)
		{
			// The record is kept by reference, so Parameters and Values read its current state
			// each time they are called.
			m_ReceivedEInvoice = target;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ReceivedEInvoice() : this(new BEReceivedEInvoice())
		{
		}

		/// <summary>
		/// 値セット
		/// </summary>
		public object[] Values => new object[]
			{
				m_ReceivedEInvoice.Id,
				m_ReceivedEInvoice.AccessPointId,
				m_ReceivedEInvoice.DigitalInvoiceData,
				m_ReceivedEInvoice.DataType,
				m_ReceivedEInvoice.UsageStatus,
				m_ReceivedEInvoice.ClaimDate,
				m_ReceivedEInvoice.ReceivedTime,
				m_ReceivedEInvoice.UpdateTime,
				m_ReceivedEInvoice.ReceivedUserId,
				m_ReceivedEInvoice.UpdateUserId,
				m_ReceivedEInvoice.InvoiceNumber,
				m_ReceivedEInvoice.SenderBusinessRegistrationNumber,
				m_ReceivedEInvoice.SenderBusinessRegistrationName,
				m_ReceivedEInvoice.AmountWithTax,
				m_ReceivedEInvoice.AmountWithoutTax,
				m_ReceivedEInvoice.InvoiceCurrency,
				m_ReceivedEInvoice.IsDeleted ? 1 : 0,
				m_ReceivedEInvoice.Comment
			};

		/// <summary>事前準備のパラメータ</summary>
		public IDbDataParameter[] PreparedParameters => new IDbDataParameter[]
			{
				DatabaseFactory.CreatePreparedParameter("@Id", DbType.Int32),
				DatabaseFactory.CreatePreparedParameter("@AccessPointId", DbType.Binary, 16),
				DatabaseFactory.CreatePreparedParameter("@DocumentXML", DbType.String),
				DatabaseFactory.CreatePreparedParameter("@Type", DbType.Int16),
				DatabaseFactory.CreatePreparedParameter("@Usage", DbType.Int16),
				DatabaseFactory.CreatePreparedParameter("@ClaimDate", DbType.Int32),
				DatabaseFactory.CreatePreparedParameter("@ReceivedDateTime", DbType.DateTime),
				DatabaseFactory.CreatePreparedParameter("@UpdateDateTime", DbType.DateTime),
				DatabaseFactory.CreatePreparedParameter("@ReceivedUserId", DbType.Int32),
				DatabaseFactory.CreatePreparedParameter("@UpdateUserId", DbType.Int32),
				DatabaseFactory.CreatePreparedParameter("@InvoiceNumber", DbType.String, 512),
				DatabaseFactory.CreatePreparedParameter("@BusinessRegistrationNumber", DbType.String, 14),
				DatabaseFactory.CreatePreparedParameter("@BusinessRegistrationName", DbType.String, 40),
				DatabaseFactory.CreatePreparedParameter("@AmountWithTax", DbType.Decimal),
				DatabaseFactory.CreatePreparedParameter("@AmountWithoutTax", DbType.Decimal),
				DatabaseFactory.CreatePreparedParameter("@InvoiceCurrency", DbType.String, 3),
				DatabaseFactory.CreatePreparedParameter("@IsDeleted", DbType.Int16),
				DatabaseFactory.CreatePreparedParameter("@Comment", DbType.String, 512)
			};
	}
}
