-- The deal-data items (取引データ項目設定) a new data area starts with: AI40 builds its deal list's columns from the
-- displayed ones in priority order and reads nothing else for them. One row for each item the program knows
-- (DealDataColumnNames, in its order); the list's own header strings (HeaderString: 発生日, 取込日, 取引先, 金額, 収支区分,
-- 部門, 摘要) are the ones displayed and name them; the others are named from DealDataColumnNames' comments.
INSERT INTO DealItemSetting (ItemNumber, OrgName, CustomizeType, DealDataColName, IndispensableHubeDOC, Name, DisplayMode, Priority,
                             UseDuplicateCheck, HubeDOCString, UpdateTime, AmountBreakdownType, TaxClassification, TaxRate)
VALUES (1, '発生日', 0, 'Date', 0, '発生日', 1, 1, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (2, '取込日', 0, 'ImportDateTime', 0, '取込日', 1, 2, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (3, '取引先', 0, 'Customer', 0, '取引先', 1, 3, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (4, '金額', 0, 'Money', 0, '金額', 1, 4, 0, '', CURRENT_TIMESTAMP, 1, 0, 0),
       (5, '収支区分', 0, 'IncomeExpenditureType', 0, '収支区分', 1, 5, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (6, '部門', 0, 'Bu', 0, '部門', 1, 6, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (7, '品目', 0, 'Item', 0, '品目', 0, 8, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (8, '番号', 0, 'Number', 0, '番号', 0, 9, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (9, '摘要', 0, 'Summary', 0, '摘要', 1, 7, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (10, 'URL', 0, 'URL', 0, 'URL', 0, 10, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (11, 'テキスト1', 0, 'Text1', 0, 'テキスト1', 0, 11, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (12, 'テキスト2', 0, 'Text2', 0, 'テキスト2', 0, 12, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (13, 'テキスト3', 0, 'Text3', 0, 'テキスト3', 0, 13, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (14, 'テキスト4', 0, 'Text4', 0, 'テキスト4', 0, 14, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (15, 'テキスト5', 0, 'Text5', 0, 'テキスト5', 0, 15, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (16, '数値1', 0, 'Number1', 0, '数値1', 0, 16, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (17, '数値2', 0, 'Number2', 0, '数値2', 0, 17, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (18, '数値3', 0, 'Number3', 0, '数値3', 0, 18, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (19, '数値4', 0, 'Number4', 0, '数値4', 0, 19, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (20, '数値5', 0, 'Number5', 0, '数値5', 0, 20, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (21, '登録番号', 0, 'RegistrationNumber', 0, '登録番号', 0, 21, 0, '', CURRENT_TIMESTAMP, 0, 0, 0),
       (22, '取込元', 0, 'Source', 0, '取込元', 0, 22, 0, '', CURRENT_TIMESTAMP, 0, 0, 0)
