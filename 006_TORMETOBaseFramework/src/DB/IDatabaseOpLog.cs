namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 操作ログ向け機能を提供するインターフェイスです。
    /// </summary>
	public interface IDatabaseOpLog
	{
        /// <summary>
        /// 操作ログを登録します
        /// </summary>
        /// <param name="context">TORMETO.BusinessComponent.BPContext</param>
        /// <param name="summaryFormat">操作概要書式</param>
        /// <param name="logLevel">ログレベル</param>
        /// <param name="logType">ログタイプ</param>
        /// <param name="entityName">エンティティ名</param>
        void Entry(BPContext context, string summaryFormat, OperationLogLevel logLevel, OperationLogType logType, string entityName);

        /// <summary>
        /// システム用操作ログを登録します
        /// </summary>
        /// <param name="context">TORMETO.BusinessComponent.BPContext</param>
        /// <param name="summaryFormat">操作概要書式</param>
        /// <param name="logLevel">ログレベル</param>
        /// <param name="logType">ログタイプ</param>
        /// <param name="entityName">エンティティ名</param>
        /// <param name="dataArea">データエリア名</param>
        void EntryForSystem(BPContext context, string summaryFormat, OperationLogLevel logLevel, OperationLogType logType, string entityName, string dataArea);
    }
}
