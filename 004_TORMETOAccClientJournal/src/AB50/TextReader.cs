/*
 * Reads an in-memory list of text lines one at a time, splits each non-empty line into TextItem
 * values, and validates them against column schemas. ReadLine moves a cursor (LineNumber, starting
 * at -1) through a copy of the list, clears the previous line's items and errors, and fills Items.
 * Columns with no schema get placeholder schemas added on the fly. ValidateLine then checks the
 * current line's column count, fixed-length width and each item, recording errors stamped with the
 * current line number. The parser is rebuilt whenever Separator changes, and the fixed-length
 * parser shares the Schemas collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.TextFileTools;

namespace TORMETO.Acc.Client.Journal.AB50
{
	/// <summary>
	/// テキストデータ読み込みを行うクラスです。
	/// </summary>
	internal class TextReader : TextFileErrorHandler, IDisposable, ITextReader
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used, in which case ReadLineCore
		/// reports that there is no line to read.
		/// </summary>
		private List<string> m_TextLineList;
		private TextLineParserCore m_Parser;
		private TextFileSeparator m_Separator;
		private readonly TextItemSchemaCollection m_Schemas;
		/// <summary>
		/// データ項目の取得を行います。
		/// </summary>
		public List<TextItem> Items { get { return m_Items; } }
		/// <summary>
		/// Defaults to true, so ReadLine skips blank lines and lines holding only U+001A unless
		/// told otherwise.
		/// </summary>
		private bool m_IgnoreEmpryLine = true;
		private bool m_Disposed;
		private readonly List<TextItem> m_Items = new List<TextItem>();
		public TextFileSeparator Separator
		{
			get { return m_Separator; }
			set
			{
				// The parser is rebuilt only when the value changes, because the parser type
				// depends on whether the separator is fixed-length.
				if ( m_Separator != value )
				{
					m_Separator = value;
					m_Parser = CreateParser();
				}
			}
		}
		/// <summary>
		/// スキーマ情報が設定されているかどうかの取得を行います。
		/// </summary>
		private bool IsSchemaPreset { get { return this.Schemas != null && 0 < this.Schemas.Count; } }

		/// <summary>
		/// 空行を無視するかどうかの設定を行います。
		/// </summary>
		public bool IgnoreEmptyLine
		{
			get { return m_IgnoreEmpryLine; }
			set { m_IgnoreEmpryLine = value; }
		}

		/// <summary>
		/// 読込み行番号の設定及び取得を行います。
		/// </summary>
		public int LineNumber
		{
			get { return m_LineNumber; }
			private set { m_LineNumber = value; }
		}
		/// <summary>
		/// Starts at -1 so that the first pre-increment in ReadLineCore reads index 0.
		/// </summary>
		private int m_LineNumber = -1;

		/// <summary>
		/// 読込み行文字列の設定及び取得を行います。
		/// </summary>
		public string LineText
		{
			get { return m_LineText; }
			private set { m_LineText = value; }
		}
		private string m_LineText = string.Empty;
		/// <summary>
		/// データ項目スキーマコレクションの取得を行います。
		/// </summary>
		public TextItemSchemaCollection Schemas { get { return m_Schemas; } }
		
		public TextReader()
		{
			// Schemas is created before CreateParser because the fixed-length parser is handed
			// this collection.
			m_Schemas = new TextItemSchemaCollection( this );
			m_Parser = CreateParser();
		}

		public TextReader( List<string> textLineList )
			: this()
		{
			// The caller's list is copied, so later changes to it do not affect reading.
			m_TextLineList = new List<string>( textLineList );
		}
		public TextReader( List<string> textLineList, TextFileSeparator separator )
			: this( textLineList )
		{
			// Assigned through the property so that a parser is built for this separator.
			this.Separator = separator;
		}
		#region IDisposable の実装
		~TextReader()
		{
			Dispose( false );
		}
		/// <summary>
		/// オブジェクトの破棄を行います。
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
		protected virtual void Dispose( bool disposing )
		{
			// Only records that disposal happened; no resources are released.
			if ( m_Disposed ) { return; }
			m_Disposed = true;
		}
		#endregion

		#region ■■ プライベートメソッド ■■
		/// <summary>
		/// テキスト１行を読み込みを行います、
		/// </summary>
		/// <returns>読み込みが成功したかどうか</returns>
		public bool ReadLine()
		{
			this.ClearErrors();

			ClearLine();
			if ( !ReadLineCore( ) )
			{
				return false;
			}

			// With IgnoreEmptyLine true, an empty line is skipped by recursing to the next one;
			// for the lines "" and "a,b", one call ends with LineNumber 1. With it false, the call
			// returns true and Items stays empty.
			if ( IsEmptyLine( LineText ) )
			{
				if ( this.IgnoreEmptyLine )
				{
					return ReadLine();
				}
			}
			else
			{
				SetTextItem( LineText );
			}

			return true;
		}
		private bool IsEmptyLine( string lineText )
		{
			if ( string.IsNullOrEmpty( lineText ) ) { return true; }
			if ( lineText == "\u001A" ) { return true; }

			return false;
		}
		
		/// <summary>
		/// 読み込んだ行が妥当かどうかチェックを行います。
		/// </summary>
		public bool ValidateLine()
		{
			// The column-count check always runs, and fixed-length mode adds the schema and width
			// checks. Per-item validation runs only when all of these pass.
			bool ret = true;

			if ( !ValidateLineCount() )
			{
				ret = false;
			}

			if ( this.Separator == TextFileSeparator.FixedLength )
			{
				// Short-circuit evaluation means the width check is skipped when no schema is set.
				if ( !ValidateSchemaUnset()
					|| !ValidateLineLength()
				)
				{
					ret = false;
				}
			}

			if ( !ret ) { return false; }

			if ( !ValidateTextItems() )
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// ヘッダーの
		/// </summary>
		public string GetVersion()
		{
			string line = null;
			try
			{
				// An exception while reading the first line, such as when no list was given,
				// yields an empty string.
				line = ReadFirstLine();
			}
			catch
			{
				return string.Empty;
			}
			if ( line == null ) { return string.Empty; }

			line = line.Trim();
			// After trimming, the whole line must look like "\text version='2' \" (quotes
			// included), which yields 2.
			var regex = new Regex( @"^""\\text version='(?<version>.*?)' \\""$" );
			var match = regex.Match( line );
			var ret = string.Empty;
			if ( match.Success )
			{
				ret = match.Groups[ "version" ].Value;
			}
			return ret;
		}
		/// <summary>
		/// Accepts the same header shape with any content. Unlike GetVersion, it does not catch
		/// exceptions.
		/// </summary>
		private bool HasVersionLine()
		{
			string line = ReadFirstLine();
			if ( line == null ) { return false; }

			line = line.Trim();
			var regex = new Regex( @"^""\\text .*? \\""$" );
			return regex.IsMatch( line );
		}

		private void ClearLine()
		{
			this.LineText = string.Empty;
			this.Items.Clear();
		}
		private bool ReadLineCore( )
		{
			if ( m_TextLineList == null || m_TextLineList.Count == 0 ) { return false; }
			// Returns false once the next index would pass the end, leaving LineNumber on the last
			// line read.
			if ( this.LineNumber + 1 >= m_TextLineList.Count ) { return false; }

			this.LineText = m_TextLineList[ ++LineNumber ];

			return true;
		}

		private string ReadFirstLine( )
		{
			if ( 0 < m_TextLineList.Count )
			{
				return m_TextLineList[0];
			}
			return null;
		} 

		/// <summary>
		/// 行データを分割を行います。
		/// </summary>
		/// <param name="line">行文字列</param>
		/// <returns>データ項目の配列</returns>
		private string[] SplitLine( string line )
		{
			if ( m_Parser == null ) { return null; }
			return m_Parser.Parse( line );
		}
		/// <summary>
		/// テキスト項目の設定を行います。
		/// </summary>
		/// <param name="line">行文字列</param>
		private void SetTextItem( string line )
		{
			SetTextItem( SplitLine( line ) );
		}
		private void SetTextItem( string[] line )
		{
			// Column numbers are 1-based. A column with no schema gets a TempSchema named "Column
			// #n", which is added to Schemas and reused for later lines. Because of this,
			// IsSchemaPreset becomes true after the first line that produces items.
			if ( line == null || line.Length == 0 ) { return; }

			for ( var i = 0; i < line.Length; i++ )
			{
				string unitText = line[ i ];

				int columnNumber = i + 1;
				TextItemSchema schema = this.Schemas.Find( s => s.ColumnNumber == columnNumber );
				if ( null == schema )
				{
					schema = CreateTempolarySchema( columnNumber );
					this.Schemas.Add( schema );
				}

				var item = new TextItem( schema, unitText );
				this.Items.Add( item );
			}
		}

		private static TextItemSchema CreateTempolarySchema( int columnNumber )
		{
			return new TempSchema()
			{
				ItemName = string.Format( "Column #{0}", columnNumber ),
				ColumnNumber = columnNumber
			};
		}

		private TextLineParserCore CreateParser()
		{
			// Fixed-length lines are cut using the shared schemas, while other separators are
			// passed straight to TextLinePerser.
			if ( this.Separator == TextFileSeparator.FixedLength )
			{
				return new SpacedSeparatedLinePerser( this.Schemas );
			}
			return new TextLinePerser( this.Separator );
		}
		protected override void AddError( TextFileError error )
		{
			// Every recorded error is stamped with the current LineNumber; null errors are
			// ignored.
			if ( null == error ) { return; }
			error.LineNmuber = LineNumber;
			base.AddError( error );
		}
		private bool ValidateSchemaUnset()
		{
			if ( !IsSchemaPreset )
			{
				AddError( ErrorSchemaUnset() );
				return false;
			}
			return true;
		}

		private TextFileError ErrorSchemaUnset()
		{
			string message = @"スキーマ情報が設定されていません。";
			return new TextFileError()
			{
				ErrorType = TextErrorType.Warning,
				ErrorCode = TextErrorCodeSchema.Unset,
				ErrorMessage = message,
				LineNmuber = LineNumber
			};
		}

		private bool ValidateLineCount()
		{
			// Each non-placeholder schema whose positive column number exceeds the item count gets
			// its own error. For example, 2 items and a schema at column 3 give one error for
			// column 3 and a false result.
			if ( !IsSchemaPreset ) { return true; }

			int itemsCount = this.Items.Count;
			List<TextItemSchema> findResult = this.Schemas.FindAll(
				schema => ( 0 < schema.ColumnNumber )
					&& ! ( schema is TempSchema )
					&& itemsCount < schema.ColumnNumber
			);
			if ( null != findResult && 0 < findResult.Count )
			{
				findResult.ForEach( schema =>
				{
					AddError( ErrorLineCount( schema ) );
				} );
				return false;
			}

			return true;
		}

		private TextFileError ErrorLineCount( TextItemSchema schema )
		{
			string message = string.Format( @"設定された項目'{0}'（列番号:{1}）に対してデータ項目が見つかりませんでした。",
				schema.ItemName,
				schema.ColumnNumber
			);
			return new TextFileError()
			{
				ErrorType = TextErrorType.Error,
				ErrorCode = TextErrorCodeLine.Count,
				ErrorMessage = message,
				LineNmuber = LineNumber,
				ColumnNumber = schema.ColumnNumber
			};
		}
		private bool ValidateLineLength()
		{
			if ( this.Separator != TextFileSeparator.FixedLength ) { return true; }
			if ( !IsSchemaPreset ) { return true; }

			// The ItemLength values of all schemas, placeholders included, are summed and compared
			// with the line's length. For example, widths 4 and 6 against a line of length 9
			// report 10 and 9.
			int schemaLength = 0;
			foreach ( var schema in Schemas )
			{
				schemaLength += schema.ItemLength;
			}

			var dataLength = LineText.GetStringLength();

			if ( schemaLength != dataLength )
			{
				AddError( ErrorLineLength( schemaLength, dataLength ) );
				return false;
			}

			return true;
		}

		private TextFileError ErrorLineLength( int schemaLength, int dataLength )
		{
			string message = string.Format( @"設定された行の桁数'{0}'に対してデータ行の桁数'{1}'が一致しませんでした。",
				schemaLength,
				dataLength
			);

			return new TextFileError()
			{
				ErrorType = TextErrorType.Error,
				ErrorCode = TextErrorCodeLine.Length,
				ErrorMessage = message,
				LineNmuber = LineNumber
			};
		}
		/// <summary>
		/// データ項目の妥当性チェックを行います。
		/// </summary>
		/// <returns>妥当性チェック結果</returns>
		private bool ValidateTextItems()
		{
			// Every item is validated without stopping at the first failure, so errors from all
			// items are collected.
			if ( Items == null || Items.Count == 0 ) { return true; }

			bool ret = true;
			foreach ( TextItem item in Items )
			{
				if ( !item.ValidateText() )
				{
					ret = false;
				}
			}
			return ret;
		}

		public bool Open()
		{
			// Always succeeds, because reading works on the list supplied at construction.
			return true;
		}

		public void Close()
		{
		}
		/// <summary>
		/// Marks schemas created by SetTextItem so that ValidateLineCount can ignore them.
		/// </summary>
		private class TempSchema : TextItemSchema
		{
		}
		#endregion

	}
}
