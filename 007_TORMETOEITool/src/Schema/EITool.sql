-- e-invoice tool (007): tables its gateways read and write, in a data area (a PostgreSQL schema).
-- Column names, types and sizes follow ReceivedEInvoice, EInvoiceRegistration, EInvoiceEDocLinkGateway
-- and ReceivedEInvoiceTargetGateway; the key names are the ones the business components compare.

CREATE TABLE ReceivedEInvoice (
    Id                          integer        NOT NULL,
    AccessPointId               bytea          NULL,
    DocumentXML                 text           NOT NULL,
    Type                        smallint       NOT NULL,
    Usage                       smallint       NOT NULL,
    ClaimDate                   integer        NOT NULL,
    ReceivedDateTime            timestamp      NOT NULL,
    UpdateDateTime              timestamp      NOT NULL,
    ReceivedUserId              integer        NOT NULL,
    UpdateUserId                integer        NULL,
    InvoiceNumber               varchar(512)   NULL,
    BusinessRegistrationNumber  varchar(14)    NOT NULL,
    BusinessRegistrationName    varchar(40)    NOT NULL,
    AmountWithTax               numeric(19,4)  NOT NULL,
    AmountWithoutTax            numeric(19,4)  NOT NULL,
    InvoiceCurrency             varchar(3)     NULL,
    IsDeleted                   smallint       NOT NULL,
    Comment                     varchar(512)   NULL,
    CONSTRAINT PK_ReceivedEInvoice PRIMARY KEY (Id)
);

-- One row: the e-invoice registration of the company (the gateway updates it without a key).
CREATE TABLE EInvoiceRegistration (
    RegistrationState   smallint      NOT NULL,
    PeppolAccessInfo    text          NULL,
    OneTimeKey          text          NULL,
    OneTimeKeyId        bytea         NULL,
    CompanyName         varchar(128)  NULL,
    EnglishCompanyName  varchar(128)  NULL,
    Department          varchar(32)   NULL,
    Name                varchar(32)   NULL,
    EnglishName         varchar(128)  NULL,
    Tel                 varchar(26)   NULL,
    MailAddress         varchar(254)  NULL,
    LegalNumber         varchar(13)   NULL,
    RegistrationNumber  varchar(14)   NULL,
    ManagementId        bytea         NULL,
    ActivationCode      text          NULL,
    TryCount            text          NULL,
    UpdateTime          timestamp     NOT NULL
);
-- 未申請 (BEEInvoiceRegistration.State.Unapplied = 1)
INSERT INTO EInvoiceRegistration (RegistrationState, UpdateTime) VALUES (1, CURRENT_TIMESTAMP);

CREATE TABLE EInvoiceEDocLink (
    Id          integer        NOT NULL,
    LinkType    smallint       NOT NULL,
    LinkId      integer        NOT NULL,
    URL         varchar(4000)  NULL,
    UpdateTime  timestamp      NOT NULL,
    CONSTRAINT PK_EInvoiceEDocLink PRIMARY KEY (Id)
);

CREATE TABLE ReceivedEInvoiceTarget (
    BusinessRegistrationNumber  varchar(14)  NOT NULL,
    BusinessRegistrationName    varchar(40)  NULL,
    CheckAreaUserId             integer      NOT NULL,
    CONSTRAINT PK_ReceivedEInvoiceTarget PRIMARY KEY (BusinessRegistrationNumber, CheckAreaUserId)
);
