-- Program level 0 of the application Acc20: the level of the data area's administrators (no permission rows:
-- nothing is denied to it).
INSERT INTO Common_App_ProgramLevel (AppId, ProgramLevel, Name, UpdateTime)
VALUES ('Acc20', 0, '管理者', CURRENT_TIMESTAMP)
