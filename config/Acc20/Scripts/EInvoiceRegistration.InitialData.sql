-- Initial row of EInvoiceRegistration (the one row of the data area's e-invoice registration, which the
-- e-invoice tool reads and updates but never inserts): not applied yet, no access information, keys,
-- company, contact, numbers or activation code (the values of BEEInvoiceRegistration.Initialize).
INSERT INTO EInvoiceRegistration (RegistrationState, PeppolAccessInfo, OneTimeKey, CompanyName, EnglishCompanyName, Department, Name, EnglishName, Tel, MailAddress, LegalNumber, RegistrationNumber, ActivationCode, TryCount, UpdateTime)
VALUES (1, '', '', '', '', '', '', '', '', '', '', '', '', '', CURRENT_DATE)
