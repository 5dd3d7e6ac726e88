-- The one row of the transaction-detail receiving setting (取引明細受入設定) that AB61 reads and changes:
-- journal logs are kept per key (not per bank account) until the user changes it.
INSERT INTO TransactionDetailReceivedSetting (LogPerBankAccount, UpdateTime)
VALUES (0, CURRENT_TIMESTAMP)
