-- Initial row of Common_Global_SystemInfo (the one row of the system area's global settings):
-- common data version of this release, no shared licence, operation by the application, and the
-- user policy switched off (no minimum length, expiry, lockout, complexity or mail service).
INSERT INTO Common_Global_SystemInfo (DataVersion, SharedLicense, SystemOperation, PasswordMinimumLength, PasswordAvailableDays, LockoutCount, PasswordComplex, MailServiceUseStatus, PasswordStrength)
VALUES ('1.0.0', NULL, 0, 0, 0, 0, 0, 0, 0)
