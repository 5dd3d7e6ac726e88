-- Accounting data area schema (PostgreSQL).
-- One data area is one schema; the data-area creation path runs this script with that schema
-- first on search_path, so the names below stay unqualified. Columns, types and keys follow the
-- gateways (*Gateway*.cs, their s_Columns/s_Keys and parameter types) and the SQL of the DA classes.
-- Names are unquoted, so PostgreSQL folds them to lower case as it does in every query the code sends.

CREATE TABLE AccAreaUser (
    Id integer,
    MgrId integer,
    BuGroupId integer,
    AlterRight smallint,
    ApprovalRight smallint,
    JournalLockRight smallint,
    YosanApprovalRight smallint,
    UkagaiApprovalRight smallint,
    UkagaiOperationRight smallint,
    UkagaiTransferRight smallint,
    ReserveAnnounce smallint,
    JournalRestrictionStartDate integer,
    JournalRestrictionEndDate integer,
    InitMgrId integer,
    BuId integer,
    PRIMARY KEY (Id)
);

CREATE TABLE AllocationBasis (
    Id integer,
    Code char(4),
    Name varchar(40),
    Kana varchar(5),
    AllocationBasis smallint,
    CalcPaperType smallint,
    CalcKmkId integer,
    CalcHojoId integer,
    CalcShoId integer,
    CalculationCode char(4),
    OrgId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE AllocationBasisEntry (
    AllocationBasisId integer,
    MgrId integer,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    ManualRatio numeric(19,4),
    CalculationRatio numeric(19,4)
);

CREATE TABLE AllocationCalculatedItem (
    Id integer,
    Code char(4),
    Name varchar(34),
    Kana varchar(5),
    OrgId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE AllocationCalculatedItemEntry (
    AllocationCalculatedItemId integer,
    LineNumber integer,
    KmkId integer,
    MarkType smallint,
    PRIMARY KEY (AllocationCalculatedItemId, LineNumber)
);

CREATE TABLE AllocationDestination (
    AllocationPatternId integer,
    AllocationSourceId integer,
    MgrId integer,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    Ratio numeric(19,4)
);

CREATE TABLE AllocationPattern (
    Id integer,
    Code char(4),
    Name varchar(40),
    Kana varchar(5),
    AllocationMode smallint,
    UseAllocationBasisMode smallint,
    AllocationSplitMode smallint,
    AllocationTempKmkUseMode smallint,
    UpdateTime timestamp,
    PriorKmk smallint,
    PRIMARY KEY (Id)
);

CREATE TABLE AllocationSource (
    Id integer,
    AllocationPatternId integer,
    MgrId integer,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    TaxClassId integer,
    BaseKmkId integer,
    BaseHojoId integer,
    BaseShoId integer,
    AllocationBasisId integer,
    AllocationBasis smallint,
    CalcPaperType smallint,
    CalcKmkId integer,
    CalcHojoId integer,
    CalcShoId integer,
    CalculationCode char(4),
    Summary varchar(256),
    PRIMARY KEY (Id)
);

CREATE TABLE AllocationTempKmk (
    Id integer,
    MgrId integer,
    BuId integer,
    FundTradeMode smallint,
    FromKmkId integer,
    FromHojoId integer,
    FromShoId integer,
    ToKmkId integer,
    ToHojoId integer,
    ToShoId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE AnalysisPattern (
    Id integer,
    ProgramId varchar(10),
    Name varchar(40),
    ColumnCount integer,
    Institution smallint,
    AddReportTitle smallint,
    AdditionalReportTitle varchar(14),
    OutputRank smallint,
    OutputTotal smallint,
    TotalName varchar(14),
    OutputSubTotal1 smallint,
    SubTotal1Name varchar(14),
    OutputSubTotal2 smallint,
    SubTotal2Name varchar(14),
    TotalPosition smallint,
    DisplayMgrGroup smallint,
    OutputInTranElimination smallint,
    InTranType smallint,
    OutputType smallint,
    MgrGroupId integer,
    MgrId integer,
    BuGroupId integer,
    ExpandBS smallint,
    ExpandBuGroup smallint,
    OutputExpandedSubtotal smallint,
    AddMultipleFunctionsReportTitle smallint,
    OutputHeaderTitle smallint,
    OutputStandardValue smallint,
    OutputStandardRate smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE AnalysisPatternEntry (
    PatternId integer,
    OutputNumber integer,
    Type smallint,
    UpperMgrId integer,
    UpperMgrGroupId integer,
    MgrId integer,
    MgrGroupId integer,
    BuId integer,
    BuGroupId integer,
    ExpandLowRank smallint
);

CREATE TABLE ApprovalCaption (
    Caption1 varchar(10),
    Caption2 varchar(10),
    Caption3 varchar(10),
    Caption4 varchar(10),
    UpdateTime timestamp
);

CREATE TABLE ApprovalSeal (
    Id integer,
    SealType smallint,
    PatternNumber integer,
    Name varchar(10),
    FrameCount smallint,
    Caption1 varchar(10),
    Caption2 varchar(10),
    Caption3 varchar(10),
    Caption4 varchar(10),
    Caption5 varchar(10),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE Auto (
    Id integer,
    Code char(4),
    Name varchar(34),
    Kana varchar(5),
    MgrId integer,
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE AutoEntry (
    AutoId integer,
    LineNumber integer,
    DrBuId integer,
    DrKmkId integer,
    DrHojoId integer,
    DrShoId integer,
    DrTaxClassId integer,
    DrMoney numeric(19,4),
    CrBuId integer,
    CrKmkId integer,
    CrHojoId integer,
    CrShoId integer,
    CrTaxClassId integer,
    CrMoney numeric(19,4),
    Summary varchar(256),
    LabelId integer,
    LabelString varchar(30),
    InTranType smallint,
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    DrTaxCalcMode smallint,
    CrTaxCalcMode smallint,
    Number1 varchar(6),
    Number2 varchar(23),
    PRIMARY KEY (AutoId, LineNumber)
);

CREATE TABLE Bank (
    Id integer,
    Code char(4),
    Name varchar(20),
    Kana varchar(15),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE BankAccount (
    Id integer,
    Code char(3),
    Name varchar(40),
    BankId integer,
    BankBranchId integer,
    ConsignmentNumber varchar(10),
    ConsignmentName varchar(40),
    ConsignmentKana varchar(40),
    AccountKind smallint,
    AccountNumber char(8),
    Separator smallint,
    FeeRange1 numeric(19,4),
    FeeRange2 numeric(19,4),
    FeeRange3 numeric(19,4),
    FeeRange4 numeric(19,4),
    FeeRange5 numeric(19,4),
    FeeRange6 numeric(19,4),
    FeeCable1 numeric(19,4),
    FeeCable2 numeric(19,4),
    FeeCable3 numeric(19,4),
    FeeCable4 numeric(19,4),
    FeeCable5 numeric(19,4),
    FeeCable6 numeric(19,4),
    FeeCable7 numeric(19,4),
    FeeCable8 numeric(19,4),
    FeeCable9 numeric(19,4),
    FeeMail1 numeric(19,4),
    FeeMail2 numeric(19,4),
    FeeMail3 numeric(19,4),
    FeeMail4 numeric(19,4),
    FeeMail5 numeric(19,4),
    FeeMail6 numeric(19,4),
    FeeMail7 numeric(19,4),
    FeeMail8 numeric(19,4),
    FeeMail9 numeric(19,4),
    FeeGroupMode smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE BankAccountConnectionKmk (
    Id integer,
    BankAccountId integer,
    BankAccountKmkId integer,
    CommissionKmkId integer,
    CommissionPaidKmkId integer,
    MiscellaneousIncomeKmkId integer,
    BankAccountHojoId integer,
    CommissionHojoId integer,
    CommissionPaidHojoId integer,
    MiscellaneousIncomeHojoId integer,
    CommissionShoId integer,
    CommissionPaidShoId integer,
    MiscellaneousIncomeShoId integer,
    CommissionPaidType smallint,
    PRIMARY KEY (Id)
);

CREATE TABLE BankBranch (
    Id integer,
    BankId integer,
    Code char(3),
    Name varchar(24),
    Kana varchar(15),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE BankFeeGroup (
    FeeGroupCode char(3),
    BankCode char(4),
    PRIMARY KEY (FeeGroupCode, BankCode)
);

CREATE TABLE BankTransfer (
    Id integer,
    HojoUnionId integer,
    Name varchar(40),
    Kana varchar(30),
    OverWriteMode smallint,
    BankBranchId integer,
    AccountNumber char(8),
    AccountKind smallint,
    TransferMode smallint,
    BurdenMode smallint,
    BorderMoney numeric(19,4),
    BankAccountId integer,
    IdentificationType smallint,
    CustomerCode1 char(10),
    CustomerCode2 char(10),
    EDIInformation char(20),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE Bu (
    Id integer,
    MgrId integer,
    Code char(6),
    ExtendedCode varchar(20),
    Name varchar(40),
    Kana varchar(5),
    Deletable smallint,
    OrgId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE Budget (
    Id integer,
    BudgetType smallint,
    Month integer,
    DistributionMode smallint,
    BuId integer,
    KmkId integer,
    HojoId integer,
    Summary varchar(34),
    SummaryOrder integer,
    DrMoney numeric(19,4),
    CrMoney numeric(19,4),
    HsId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE BudgetClass (
    Id integer,
    BudgetType smallint,
    Name varchar(40),
    BudgetManagement smallint,
    BudgetTaxAccountMode smallint,
    HsId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE BudgetData (
    BudgetHeaderId integer,
    KmkId integer,
    CyuId integer,
    ShoId integer,
    BudgetDataType smallint,
    LineNumber smallint,
    Month integer,
    DistributionMode smallint,
    MonthBudgetDate integer,
    DrMoney numeric(19,4),
    CrMoney numeric(19,4),
    Summary varchar(36),
    Price numeric(19,4),
    Quantity1 numeric(19,4),
    Unit1 varchar(4),
    Quantity2 numeric(19,4),
    Unit2 varchar(4),
    InTranType smallint
);

CREATE TABLE BudgetHeader (
    Id integer,
    MgrId integer,
    BuId integer,
    NpcBudgetType smallint,
    BudgetNumber smallint,
    BudgetDate integer,
    InputDateTime timestamp,
    InputAreaUserId integer,
    BudgetRegisterState smallint,
    ApprovalRank smallint,
    ApprovalAreaUserId1 integer,
    ApprovalAreaUserId2 integer,
    ApprovalAreaUserId3 integer,
    ApprovalAreaUserId4 integer,
    ApprovalAreaUserId5 integer,
    ApprovalDateTime1 timestamp,
    ApprovalDateTime2 timestamp,
    ApprovalDateTime3 timestamp,
    ApprovalDateTime4 timestamp,
    ApprovalDateTime5 timestamp,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE BuGroup (
    Id integer,
    MgrId integer,
    Code char(7),
    ExtendedCode varchar(20),
    Kana varchar(5),
    Name varchar(40),
    OrgId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE BuGroupEntry (
    BuGroupId integer,
    EntryBuId integer,
    EntryBuGroupId integer
);

CREATE TABLE BusinessAnalysisElement (
    Id integer,
    Institution smallint,
    Code char(3),
    Name varchar(48),
    Unit char(6),
    IntegerDigit smallint,
    DecimalDigit smallint,
    PRIMARY KEY (Id)
);

CREATE TABLE BusinessAnalysisElementEntry (
    BusinessAnalysisElementId integer,
    MgrId integer,
    BuGroupId integer,
    BuId integer,
    Element numeric(19,4)
);

CREATE TABLE BusinessAnalysisEnterDayCare (
    MgrId integer,
    BuId integer,
    EnterDayCare smallint,
    PRIMARY KEY (MgrId, BuId)
);

CREATE TABLE BusinessAnalysisExpression (
    Id integer,
    Institution smallint,
    Name varchar(46),
    Code char(3),
    IndexType smallint,
    ParentId integer,
    OrderNumber integer,
    Expression varchar(256),
    Unit char(6),
    IntegerDigit smallint,
    DecimalDigit smallint,
    UseMode smallint,
    TargetDisplay smallint,
    TargetInput smallint,
    Text varchar(1024),
    EnterDayCare smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE BusinessAnalysisItem (
    Id integer,
    Institution smallint,
    Code char(3),
    Name varchar(28),
    Kana varchar(5),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE BusinessAnalysisItemEntry (
    BusinessAnalysisItemId integer,
    LineNumber integer,
    DataType smallint,
    KmkId integer,
    CyuId integer,
    ShoId integer,
    ItemId integer,
    CalculationCode char(4),
    Numeric numeric(19,4),
    MarkType smallint,
    PRIMARY KEY (BusinessAnalysisItemId, LineNumber)
);

CREATE TABLE BusinessAnalysisTarget (
    AnalysisPatternId integer,
    Institution smallint,
    BusinessAnalysisExpressionId integer,
    Target numeric(19,4),
    PRIMARY KEY (AnalysisPatternId, Institution, BusinessAnalysisExpressionId)
);

CREATE TABLE CashFlowAdjustedJournalData (
    Id integer,
    HeaderId integer,
    MgrId integer,
    Number integer,
    DrCrMode smallint,
    Date integer,
    State smallint,
    LineNumber integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    BuId integer,
    Money numeric(19,4),
    MatchLineNumber integer,
    MatchKmkId integer,
    MatchHojoId integer,
    MatchShoId integer,
    MatchBuId integer,
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE CashFlowAdjustedJournalHeader (
    Id integer,
    MgrId integer,
    Date integer,
    Number integer,
    State smallint,
    LineTotalCount integer,
    AccProcessDate integer,
    InputDateTime timestamp,
    InputAreaUserId integer,
    DeleteDateTime timestamp,
    DeleteAreaUserId integer,
    ApprovalRank smallint,
    ApprovalAreaUserId1 integer,
    ApprovalAreaUserId2 integer,
    ApprovalAreaUserId3 integer,
    ApprovalAreaUserId4 integer,
    ApprovalAreaUserId5 integer,
    ApprovalDateTime1 timestamp,
    ApprovalDateTime2 timestamp,
    ApprovalDateTime3 timestamp,
    ApprovalDateTime4 timestamp,
    ApprovalDateTime5 timestamp,
    OldId integer,
    OrgId integer,
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    ReserveMoney1 numeric(19,4),
    ReserveMoney2 numeric(19,4),
    ReserveMoney3 numeric(19,4),
    ReserveString1 varchar(64),
    ReserveString2 varchar(128),
    ReserveString3 varchar(256),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE CashFlowAdjustedJournalRem (
    Id integer,
    HeaderId integer,
    LineNumber integer,
    Number1 varchar(6),
    Number2 varchar(23),
    LabelId integer,
    LabelString varchar(30),
    Summary varchar(256),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE CashFlowEdit (
    Id integer,
    CashFlowHeaderId integer,
    CashFlowLayoutId integer,
    OrderNumber integer,
    EditItemType smallint,
    ItemName varchar(40),
    InsertPositionKmkId integer,
    InsertPositionHojoId integer,
    PRIMARY KEY (Id)
);

CREATE TABLE CashFlowHeader (
    Id integer,
    Name varchar(40),
    LayoutPattern smallint,
    Pattern integer,
    Version integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE CashFlowItem (
    Id integer,
    Code char(4),
    Name char(40),
    AttributeType smallint,
    UniqueItemType smallint,
    Deletable smallint,
    OrgId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE CashFlowLayout (
    Id integer,
    CashFlowHeaderId integer,
    OrderNumber integer,
    AttributeType integer,
    PaperType smallint,
    GroupCategory smallint,
    GroupType bigint,
    DrCrMode smallint,
    DisplayItemType smallint,
    ItemName varchar(40),
    Indent smallint,
    LayoutPattern smallint,
    FollowKmkDrCrMode smallint,
    Pattern integer,
    Version integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE Comp (
    Id integer,
    Code char(4),
    Kana varchar(40),
    Name varchar(40),
    FormalName varchar(60),
    ZipCode varchar(8),
    Address1 varchar(40),
    Address2 varchar(40),
    Address1Kana varchar(40),
    Address2Kana varchar(40),
    Tel varchar(26),
    Fax varchar(26),
    StartDate integer,
    EndDate integer,
    Number smallint,
    KoyomiMode smallint,
    KmkCodeLength smallint,
    KmkCodeFillZero smallint,
    CyuCodeLength smallint,
    CyuCodeFillZero smallint,
    ShoCodeLength smallint,
    ShoCodeFillZero smallint,
    HojoCodeLength smallint,
    HojoCodeFillZero smallint,
    BuManageMode smallint,
    BuCodeLength smallint,
    BuGroupCodeLength smallint,
    JournalNumberMode smallint,
    JournalNumberAutoMode smallint,
    JournalNumberCheckMode smallint,
    AccLayoutPattern smallint,
    FormalNameOutputMode smallint,
    JournalLockDate integer,
    YosanApprovalMode smallint,
    YosanApprovalRank smallint,
    YosanApprovalRank1Level smallint,
    YosanApprovalRank2Level smallint,
    YosanApprovalRank3Level smallint,
    YosanApprovalRank4Level smallint,
    YosanApprovalRank5Level smallint,
    JournalApprovalMode smallint,
    JournalApprovalRank smallint,
    JournalApprovalRank1Level smallint,
    JournalApprovalRank2Level smallint,
    JournalApprovalRank3Level smallint,
    JournalApprovalRank4Level smallint,
    JournalApprovalRank5Level smallint,
    JournalApprovalUserMode smallint,
    TaxMode smallint,
    TaxCalcMode smallint,
    TaxRoundMode smallint,
    TaxAccountMode smallint,
    CarryingOverMode smallint,
    EBookSaveMode smallint,
    NotDeleteHistoryDays smallint,
    CombinationMode smallint,
    Guid bytea,
    PreviousAreaName varchar(20),
    DefaultKmkAttributePattern integer,
    ProductType smallint,
    InitialKmkLevel smallint,
    DataVersion char(10),
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    UpdateTime timestamp,
    CustomState smallint,
    SDODataVersion varchar(20),
    CorporateMyNumber char(13),
    RegistrationNumber char(14),
    FromExemptAccountMode smallint
);

CREATE TABLE DateZan (
    Id integer,
    Date integer,
    JournalClass smallint,
    DateClass integer,
    MgrId integer,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    TaxClassId integer,
    DrMoney numeric(19,4),
    CrMoney numeric(19,4),
    DrTaxMoney numeric(19,4),
    CrTaxMoney numeric(19,4),
    CombinationMode smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE DateZanFCInfo (
    Id integer,
    Date integer,
    JournalClass smallint,
    DateClass integer,
    ManageClass smallint,
    BuId integer,
    KmkId integer,
    HojoId integer,
    TaxClassId integer,
    DrMoney numeric(19,4),
    CrMoney numeric(19,4),
    DrTaxMoney numeric(19,4),
    CrTaxMoney numeric(19,4),
    HsId integer,
    CombinationMode smallint,
    ForeignCurrencyId integer,
    DrFCMoney numeric(19,4),
    CrFCMoney numeric(19,4),
    DrFCTaxMoney numeric(19,4),
    CrFCTaxMoney numeric(19,4),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE DealData (
    Id integer,
    Number varchar(20),
    IncomeExpenditureType smallint,
    Date integer,
    ImportDateTime timestamp,
    Customer varchar(40),
    Money numeric(19,4),
    Bu varchar(30),
    Item varchar(40),
    Summary varchar(256),
    URL varchar(4000),
    Text1 varchar(256),
    Text2 varchar(256),
    Text3 varchar(256),
    Text4 varchar(256),
    Text5 varchar(256),
    Number1 numeric(19,4),
    Number2 numeric(19,4),
    Number3 numeric(19,4),
    Number4 numeric(19,4),
    Number5 numeric(19,4),
    State smallint,
    UpdateTime timestamp,
    Source smallint,
    RegistrationNumber char(14),
    ReceivedEInvoiceId integer,
    PRIMARY KEY (Id)
);

CREATE TABLE DealItemSetting (
    ItemNumber integer,
    OrgName varchar(40),
    CustomizeType smallint,
    DealDataColName varchar(40),
    IndispensableHubeDOC smallint,
    Name varchar(40),
    DisplayMode smallint,
    Priority integer,
    UseDuplicateCheck smallint,
    HubeDOCString varchar(256),
    UpdateTime timestamp,
    AmountBreakdownType smallint,
    TaxClassification smallint,
    TaxRate smallint,
    PRIMARY KEY (ItemNumber)
);

CREATE TABLE DealReceivedJournalLog (
    DealDataId integer,
    LineNumber integer,
    MgrId integer,
    InputUserMgrId integer,
    InputUserBuGroupId integer,
    DrBuId integer,
    DrKmkId integer,
    DrHojoId integer,
    DrShoId integer,
    DrTaxClassId integer,
    DrTaxCalcMode smallint,
    DrMoney numeric(19,4),
    DrTaxMoney numeric(19,4),
    CrBuId integer,
    CrKmkId integer,
    CrHojoId integer,
    CrShoId integer,
    CrTaxClassId integer,
    CrTaxCalcMode smallint,
    CrMoney numeric(19,4),
    CrTaxMoney numeric(19,4),
    Summary varchar(256),
    Number1 varchar(6),
    Number2 varchar(23),
    Number3 varchar(40),
    Number4 varchar(40),
    Number5 varchar(40),
    Money1 numeric(19,4),
    Money2 numeric(19,4),
    Money3 numeric(19,4),
    Money4 numeric(19,4),
    Money5 numeric(19,4),
    Text1 varchar(256),
    Text2 varchar(256),
    Text3 varchar(256),
    Text4 varchar(256),
    Text5 varchar(256),
    Date1 integer,
    Date2 integer,
    Date3 integer,
    Date4 integer,
    Date5 integer,
    JournalDate integer,
    JournalNumber integer,
    InTranType smallint,
    UpdateTime timestamp
);

CREATE TABLE DealRemSetting (
    Id integer,
    Priority integer,
    ItemType smallint,
    DealItemSettingNumber integer,
    Text varchar(256),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE DealTaxBreakdown (
    DealDataId integer,
    LineNumber integer,
    TaxClassification smallint,
    TaxRate smallint,
    Money numeric(19,4),
    TaxMoney numeric(19,4)
);

CREATE TABLE EBBankSetting (
    Id integer,
    EBBankInformation varchar(104),
    BankAccountId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE EBJournalSetting (
    Id integer,
    SenderName varchar(48),
    EDIInformation char(20),
    Summary varchar(50),
    KmkId integer,
    HojoId integer,
    ShoId integer,
    MgrId integer,
    BuId integer,
    MinusMoneyHandingType smallint,
    FeeType smallint,
    FeeClassId integer,
    FixedFee numeric(19,4),
    UpdateTime timestamp,
    PayerMyNumber varchar,
    PRIMARY KEY (Id)
);

CREATE TABLE EDocLink (
    Id integer,
    LinkType smallint,
    LinkId integer,
    URL varchar(4000),
    UpdateTime timestamp,
    LinkDetailId integer,
    PRIMARY KEY (Id)
);

CREATE TABLE ExchangePattern (
    Id integer,
    Code char(4),
    Name varchar(40),
    Kana varchar(5),
    DrKmkId integer,
    DrHojoId integer,
    CrKmkId integer,
    CrHojoId integer,
    BuOrderType smallint,
    BuId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE ExchangePatternEntry (
    ExchangePatternId integer,
    KmkId integer,
    HojoId integer
);

CREATE TABLE ExchangeRate (
    Id integer,
    Code char(10),
    Name varchar(14),
    FormalName varchar(40),
    Kana varchar(5),
    Unit smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE ExchangeRateEntry (
    ExchangeRateId integer,
    ForeignCurrencyId integer,
    StartDate integer,
    EndDate integer,
    MonthRangeId integer,
    Rate numeric(19,4)
);

CREATE TABLE FeeClass (
    Id integer,
    Name varchar(20),
    FeeRange1 numeric(19,4),
    FeeRange2 numeric(19,4),
    FeeMoney1 numeric(19,4),
    FeeMoney2 numeric(19,4),
    FeeMoney3 numeric(19,4),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE FileReceivePattern (
    Id integer,
    Type smallint,
    Name varchar(40),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE FileReceivePatternEntry (
    FileReceivePatternId integer,
    ColumnNumber integer,
    ItemIndex integer
);

CREATE TABLE FinancialStatementsEdit (
    Id integer,
    FinancialStatementsHeaderId integer,
    FinancialStatementsLayoutId integer,
    OrderNumber integer,
    PaperType smallint,
    DisplayItemType smallint,
    ItemName varchar(42),
    InsertPositionKmkId integer,
    InsertPositionHojoId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE FinancialStatementsHeader (
    Id integer,
    Name varchar(40),
    ProductType smallint,
    LayoutPattern smallint,
    Pattern integer,
    Version integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE FinancialStatementsLayout (
    Id integer,
    FinancialStatementsHeaderId integer,
    OrderNumber integer,
    PaperType smallint,
    DisplayItemType smallint,
    Indent smallint,
    Layer integer,
    GroupCategory smallint,
    GroupType bigint,
    DrCrMode smallint,
    ItemCode char(5),
    ItemName varchar(42),
    ItemNamePrefixType smallint,
    ItemNameSuffix varchar,
    CalculationOutputType smallint,
    Version integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE FinancialStatementsRetroaction (
    KmkId integer,
    DrMoney numeric(19,4),
    CrMoney numeric(19,4)
);

CREATE TABLE FinancingEdit (
    Id integer,
    FinancingHeaderId integer,
    FinancingLayoutId integer,
    OrderNumber integer,
    EditItemType smallint,
    ItemName varchar(80),
    InsertPositionCode char(4),
    PRIMARY KEY (Id)
);

CREATE TABLE FinancingHeader (
    Id integer,
    Name varchar(40),
    Pattern integer,
    Version integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE FinancingItem (
    Id integer,
    Code char(4),
    Name char(40),
    AttributeType smallint,
    UniqueItemType smallint,
    Deletable smallint,
    OrgId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE FinancingLayout (
    Id integer,
    FinancingHeaderId integer,
    OrderNumber integer,
    AttributeType smallint,
    DisplayItemType smallint,
    ItemName varchar(80),
    Indent smallint,
    Pattern integer,
    Version integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE FootNotes (
    Id integer,
    FootNotesProgramType smallint,
    NpcPaperType smallint,
    NpcBudgetType smallint,
    BudgetNumber smallint,
    FootNotesType smallint,
    MgrId integer,
    MgrGroupId integer,
    BuGroupId integer,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    Text varchar(4000),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE ForeignCurrency (
    Id integer,
    Code char(3),
    Name varchar(40),
    Kana varchar(5),
    ISOCurrencyCode varchar(3),
    DecimalPlaces smallint,
    OrgId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE ForeignKmkSetting (
    Id integer,
    ForeignKmkCode varchar(32),
    ForeignKmkName varchar(128),
    Remarks varchar(128),
    KmkId integer,
    HojoId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE HnReceiveMatching (
    Id integer,
    HnId integer,
    HnNumber smallint,
    HnName varchar(20),
    DrKmkId integer,
    DrHojoId integer,
    DrShoId integer,
    DrTaxClassId integer,
    CrKmkId integer,
    CrHojoId integer,
    CrShoId integer,
    CrTaxClassId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE Hojo (
    Id integer,
    HojoType smallint,
    HojoUnionId integer,
    KmkId integer,
    CyuId integer,
    DrCrMode smallint,
    DrTaxClassId integer,
    CrTaxClassId integer,
    TaxCalcMode smallint,
    TaxRoundMode smallint,
    BankTransferMode smallint,
    OrgId integer,
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE HojoUnion (
    Id integer,
    HojoType smallint,
    Code char(10),
    ExtendedCode varchar(16),
    Name varchar(14),
    Kana varchar(5),
    FormalName varchar,
    FormalKana varchar(30),
    ZipCode varchar(8),
    Address1 varchar(40),
    Address2 varchar(40),
    Tel varchar(26),
    Fax varchar(26),
    CloseDay integer,
    PayDay integer,
    CorporateMyNumber char(13),
    InvoiceIssuerType smallint,
    RegistrationNumber char(14),
    EInvoiceReceiveMode smallint,
    PRIMARY KEY (Id)
);

CREATE TABLE Hs (
    Id integer,
    PartnerCode char(4),
    Comment varchar(40),
    CreationTime timestamp,
    CreationCount integer,
    IntroductionTime timestamp,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE HsJournalHeaderLinkInfo (
    Id integer,
    HsId integer,
    JournalHeaderId integer,
    PartnerJournalHeaderId integer,
    PRIMARY KEY (Id)
);

CREATE TABLE InitialBu (
    AreaUserId integer,
    MgrId integer,
    BSKmk smallint,
    BuId integer,
    UpdateTime timestamp,
    PRIMARY KEY (AreaUserId, MgrId)
);

CREATE TABLE InTranAdjustedData (
    Id integer,
    Kind smallint,
    Type smallint,
    InZanYear smallint,
    Month integer,
    JournalClass smallint,
    MonthClass integer,
    MgrId integer,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    DrMoney numeric(19,4),
    CrMoney numeric(19,4),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE InTranKmk (
    Id integer,
    KmkId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE InTranName (
    Id integer,
    InTranType smallint,
    Name varchar(24),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE InventoryEdit (
    Id integer,
    Type smallint,
    AutomaticallyCalculates smallint,
    AcquisitionPrice numeric(19,4),
    MgrId integer,
    MgrGroupId integer,
    BuId integer,
    BuGroupId integer,
    InsertPositionKmkId integer,
    InsertPositionHojoId integer,
    UpdateTime timestamp,
    IsEnhancementTarget smallint,
    TotalFloorSpace numeric(19,4),
    OwnResources numeric(19,4),
    UseRepairCosts smallint,
    RepairCosts numeric(19,4),
    NotApplyException smallint,
    PRIMARY KEY (Id)
);

CREATE TABLE InventoryEditData (
    InventoryEditId integer,
    LineNumber integer,
    ItemValueBSKmk varchar(40),
    ItemValueLocationQuantity varchar(40),
    ItemValueAcquisitionDate varchar(12),
    ItemValuePurpose varchar(40),
    ItemValueKmk varchar(40),
    ReserveString1 varchar(64),
    ReserveString2 varchar(128),
    ReserveMoney1 numeric(19,4),
    ReserveMoney2 numeric(19,4),
    ReserveBoolean1 smallint,
    ReserveBoolean2 smallint
);

CREATE TABLE JournalAllocation (
    Id integer,
    InputProgramClass smallint,
    Date integer,
    JournalClass smallint,
    State smallint,
    CalcPeriodFrom integer,
    CalcPeriodTo integer,
    JournalClassCalcFrom smallint,
    JournalClassCalcTo smallint,
    AllocationSplitMode smallint,
    AllocationTempKmkUseMode smallint,
    DrCrMode smallint,
    TaxCalcMode smallint,
    MgrId integer,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    TaxClassId integer,
    FundTradeMode smallint,
    AllocationBasisId integer,
    AllocationBasis smallint,
    CalcPaperType smallint,
    CalcKmkId integer,
    CalcHojoId integer,
    CalcShoId integer,
    CalculationCode char(4),
    Money numeric(19,4),
    TaxMoney numeric(19,4),
    DrTaxCalcMode smallint,
    DrKmkId integer,
    DrHojoId integer,
    DrShoId integer,
    DrTaxClassId integer,
    DrMoney numeric(19,4),
    DrTaxMoney numeric(19,4),
    CrTaxCalcMode smallint,
    CrKmkId integer,
    CrHojoId integer,
    CrShoId integer,
    CrTaxClassId integer,
    CrMoney numeric(19,4),
    CrTaxMoney numeric(19,4),
    Summary varchar(256),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE JournalData (
    Id integer,
    HeaderId integer,
    MgrId integer,
    Number integer,
    DrCrMode smallint,
    DateClass integer,
    State smallint,
    LineNumber integer,
    TaxCalcMode smallint,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    TaxClassId integer,
    TaxKmkId integer,
    Money numeric(19,4),
    TaxMoney numeric(19,4),
    TaxOrgMoney numeric(19,4),
    NonVanishMoney numeric(19,4),
    MatchLineNumber integer,
    MatchBuId integer,
    MatchKmkId integer,
    MatchHojoId integer,
    MatchShoId integer,
    MatchTaxClassId integer,
    MatchTaxKmkId integer,
    MatchTaxMoney numeric(19,4),
    MatchTaxOrgMoney numeric(19,4),
    Stamp smallint,
    BankTransferState smallint,
    LineType smallint,
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    UpdateTime timestamp,
    DrCrMatchNumber integer,
    PRIMARY KEY (Id)
);

CREATE TABLE JournalDataFCInfo (
    Id integer,
    JournalHeaderId integer,
    DrCrMode smallint,
    LineNumber integer,
    ForeignCurrencyId integer,
    ExchangeRateId integer,
    Rate numeric(19,4),
    Money numeric(19,4),
    TaxMoney numeric(19,4),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE JournalErrorMessage (
    Id integer,
    Code char(4),
    Kana varchar(5),
    Name varchar(34),
    UseMode smallint,
    MgrId integer,
    Message varchar(256),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE JournalErrorMessageEntry (
    JournalErrorMessageId integer,
    LineNumber integer,
    DrKmkId integer,
    DrHojoId integer,
    DrShoId integer,
    CrKmkId integer,
    CrHojoId integer,
    CrShoId integer
);

CREATE TABLE JournalHeader (
    Id integer,
    MgrId integer,
    Date integer,
    Number integer,
    JournalClass smallint,
    DateClass integer,
    State smallint,
    LineTotalCount integer,
    AccProcessDate integer,
    InputDateTime timestamp,
    InputAreaUserId integer,
    InputUserMgrId integer,
    InputUserBuGroupId integer,
    DeleteDateTime timestamp,
    DeleteAreaUserId integer,
    InputProgramClass smallint,
    JournalAllocationId integer,
    InputMode smallint,
    AuxiliaryInputMode smallint,
    InputModuleName varchar(64),
    ApprovalRank smallint,
    ApprovalAreaUserId1 integer,
    ApprovalAreaUserId2 integer,
    ApprovalAreaUserId3 integer,
    ApprovalAreaUserId4 integer,
    ApprovalAreaUserId5 integer,
    ApprovalDateTime1 timestamp,
    ApprovalDateTime2 timestamp,
    ApprovalDateTime3 timestamp,
    ApprovalDateTime4 timestamp,
    ApprovalDateTime5 timestamp,
    OldId integer,
    OrgId integer,
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    ReserveMoney1 numeric(19,4),
    ReserveMoney2 numeric(19,4),
    ReserveMoney3 numeric(19,4),
    ReserveString1 varchar(64),
    ReserveString2 varchar(128),
    ReserveString3 varchar(256),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE JournalKeiri (
    Id integer,
    HeaderId integer,
    DetailInputStyle smallint,
    Remarks varchar(68),
    VoucherMode smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE JournalNumber (
    Id integer,
    NumberType smallint,
    MgrId integer,
    BuGroupId integer,
    AreaUserId integer,
    Month1 integer,
    Month2 integer,
    Month3 integer,
    Month4 integer,
    Month5 integer,
    Month6 integer,
    Month7 integer,
    Month8 integer,
    Month9 integer,
    Month10 integer,
    Month11 integer,
    Month12 integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE JournalPay (
    LineNumber integer,
    DrKmkId integer,
    DrHojoId integer,
    DrShoId integer,
    DrTaxClassId integer,
    CrKmkId integer,
    CrHojoId integer,
    CrShoId integer,
    CrTaxClassId integer,
    UpdateTime timestamp,
    PRIMARY KEY (LineNumber)
);

CREATE TABLE JournalRem (
    Id integer,
    HeaderId integer,
    LineNumber integer,
    Number1 varchar(6),
    Number2 varchar(23),
    LabelId integer,
    LabelString varchar(30),
    InTranType smallint,
    Summary varchar(256),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE JournalShikin (
    Id integer,
    HeaderId integer,
    DrCrMode smallint,
    LineNumber integer,
    ShikinReplaceClass smallint,
    ShikinKmkId integer,
    ShikinCyuId integer,
    ShikinShoId integer,
    MatchShikinKmkId integer,
    MatchShikinCyuId integer,
    MatchShikinShoId integer,
    TaxShikinKmkId integer,
    TaxShikinCyuId integer,
    TaxShikinShoId integer,
    CfReplaceClass smallint,
    CfDirectKmkId integer,
    CfDirectCyuId integer,
    CfDirectShoId integer,
    MatchCfDirectKmkId integer,
    MatchCfDirectCyuId integer,
    MatchCfDirectShoId integer,
    CfDirectTaxKmkId integer,
    CfDirectTaxCyuId integer,
    CfDirectTaxShoId integer,
    CfIndirectKmkId integer,
    CfIndirectCyuId integer,
    CfIndirectShoId integer,
    MatchCfIndirectKmkId integer,
    MatchCfIndirectCyuId integer,
    MatchCfIndirectShoId integer,
    CfIndirectTaxKmkId integer,
    CfIndirectTaxCyuId integer,
    CfIndirectTaxShoId integer,
    CfAdjustmentKmkId integer,
    CfAdjustmentCyuId integer,
    CfAdjustmentShoId integer,
    ShomiId integer,
    KikinId integer,
    SubKikinId integer,
    CfPLTradeMode smallint,
    CfAutoCalcTaxMode smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE Kmk (
    Id integer,
    KmkAttributeLinkNumber integer,
    Code char(10),
    ExtendedCode varchar(10),
    Deletable smallint,
    Name varchar(14),
    FormalName varchar,
    Kana varchar(5),
    DrCrMode smallint,
    DrTaxClassId integer,
    CrTaxClassId integer,
    UseMode smallint,
    TaxCalcMode smallint,
    TaxRoundMode smallint,
    TaxCategory smallint,
    OrgId integer,
    KmkGroupLevel smallint,
    KmkGroupId integer,
    ShikinFundMode smallint,
    CfShikinFundMode smallint,
    InitInTranType smallint,
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE KmkAttribute (
    Id integer,
    ProductType smallint,
    LinkNumber integer,
    GroupName varchar(28),
    Name varchar(34),
    DrCrMode smallint,
    DrTaxClassId integer,
    CrTaxClassId integer,
    CombineType smallint,
    Deletable smallint,
    PaperType smallint,
    SpecialMode smallint,
    InitFundMode smallint,
    ExpansionParameter integer,
    OrderNumber integer,
    GroupType bigint,
    Pattern integer,
    Version integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE KmkAttributeGroup (
    GroupType bigint,
    OutputOrder bigint,
    ProductType smallint,
    Name varchar(28),
    Rank smallint,
    CalculationType bigint,
    UseKmkFilter smallint,
    Pattern integer,
    Version integer,
    UpdateTime timestamp,
    PRIMARY KEY (GroupType)
);

CREATE TABLE KmkExpandPattern (
    Id integer,
    Name char(40),
    OutputKmkGroup smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE KmkExpandPatternEntry (
    PatternId integer,
    PaperType smallint,
    ItemCode char(4),
    KmkId integer,
    CyuId integer
);

CREATE TABLE KmkMemo (
    Id integer,
    KmkId integer,
    HojoId integer,
    Summary varchar(740),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE KmkReference (
    Id integer,
    KmkId integer,
    HojoId integer,
    DrShikinKmkId integer,
    DrShikinCyuId integer,
    DrShikinShoId integer,
    CrShikinKmkId integer,
    CrShikinCyuId integer,
    CrShikinShoId integer,
    DrCfDirectKmkId integer,
    DrCfDirectCyuId integer,
    DrCfDirectShoId integer,
    CrCfDirectKmkId integer,
    CrCfDirectCyuId integer,
    CrCfDirectShoId integer,
    DrCfIndirectKmkId integer,
    DrCfIndirectCyuId integer,
    DrCfIndirectShoId integer,
    CrCfIndirectKmkId integer,
    CrCfIndirectCyuId integer,
    CrCfIndirectShoId integer,
    CfAdjustmentKmkId integer,
    CfAdjustmentCyuId integer,
    CfAdjustmentShoId integer,
    ConnectionKmkId integer,
    ConnectionHojoId integer,
    ShomiId integer,
    KikinId integer,
    SubKikinId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE KmkWindLock (
    Id integer,
    MgrId integer,
    KmkId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE Label (
    Id integer,
    Color integer,
    Name varchar(14),
    Design smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE ListCondition (
    Id integer,
    Type smallint,
    Name varchar(40),
    Count integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE ListConditionEntry (
    ListConditionId integer,
    PageNumber integer,
    ColumnNumber integer,
    EntryRemString varchar(34)
);

CREATE TABLE LogOnInfo (
    Id bytea,
    UserId varchar(90),
    AreaName char(20),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE ManageClassName (
    Id integer,
    ManageClass smallint,
    Name varchar(14),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE MasterLock (
    AreaUserId integer,
    LockKmkId integer,
    LockMgrId integer,
    LockBuId integer,
    LockType smallint,
    UpdateTime timestamp
);

CREATE TABLE MasterLog (
    Id integer,
    Kind integer,
    Type integer,
    OldParentCode varchar(10),
    OldParent2Code varchar(10),
    OldCode varchar(10),
    OldName varchar(40),
    OldFormalName varchar,
    NewParentCode varchar(10),
    NewParent2Code varchar(10),
    NewCode varchar(10),
    NewName varchar(40),
    NewFormalName varchar,
    UserId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE Mgr (
    Id integer,
    Code char(3),
    ExtendedCode varchar(20),
    Name varchar(40),
    Kana varchar(5),
    Deletable smallint,
    OrgId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE MgrGroup (
    Id integer,
    Code char(4),
    ExtendedCode varchar(20),
    Kana varchar(5),
    Name varchar(40),
    OrgId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE MgrGroupEntry (
    MgrGroupId integer,
    EntryBuId integer,
    EntryBuGroupId integer,
    EntryMgrGroupId integer
);

CREATE TABLE MonthRange (
    Id integer,
    Month integer,
    FromDate integer,
    ToDate integer,
    QuarterMode smallint,
    HalfMode smallint,
    State smallint,
    OrderNumber integer,
    PRIMARY KEY (Id)
);

CREATE TABLE NotesStatementCaption (
    Id integer,
    NotesStatementHeaderId integer,
    CaptionNumber integer,
    Text varchar(4000),
    DisplayMode smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE NotesStatementClass (
    Id integer,
    NotesStatementHeaderId integer,
    Code char(4),
    Name varchar(40),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE NotesStatementData (
    Id integer,
    NotesStatementHeaderId integer,
    LineType smallint,
    PaperDivType integer,
    LineNumber integer,
    ColumnNumber integer,
    DataType smallint,
    MgrId integer,
    BuGroupId integer,
    BuId integer,
    Numeric integer,
    Money numeric(19,4),
    Text varchar(4000),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE NotesStatementHeader (
    Id integer,
    ProgramId char(4),
    PaperNumber integer,
    MgrId integer,
    MgrGroupId integer,
    BuGroupId integer,
    BuId integer,
    AutoMode smallint,
    UpdateTime timestamp,
    IsNotOutputSundry smallint,
    PRIMARY KEY (Id)
);

CREATE TABLE NotesStatementHfText (
    Id integer,
    NotesStatementHeaderId integer,
    PaperDivType integer,
    CaptionText varchar,
    HeaderText varchar,
    FooterText varchar,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE NotesStatementItem (
    Id integer,
    NotesStatementHeaderId integer,
    PaperDivType integer,
    Kind smallint,
    ItemNumber integer,
    MgrId integer,
    BuGroupId integer,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE PaperTitle (
    PaperType smallint,
    ProgramId varchar(10),
    OutputOrder bigint,
    LabelText varchar,
    Name varchar(40),
    MaxLength integer,
    UpdateTime timestamp,
    PRIMARY KEY (PaperType)
);

CREATE TABLE PastCompTerm (
    Id integer,
    YearBefore smallint,
    StartDate integer,
    EndDate integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE PastMonthRange (
    Id integer,
    YearBefore smallint,
    Month integer,
    FromDate integer,
    ToDate integer,
    QuarterMode smallint,
    HalfMode smallint,
    State smallint,
    OrderNumber integer,
    PRIMARY KEY (Id)
);

CREATE TABLE PastZan (
    Id integer,
    YearBefore smallint,
    Month integer,
    JournalClass smallint,
    MonthClass integer,
    TaxCalcMode smallint,
    MgrId integer,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    DrMoney numeric(19,4),
    CrMoney numeric(19,4),
    DrTaxMoney numeric(19,4),
    CrTaxMoney numeric(19,4),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE PeriodicPapers (
    Id integer,
    CompCode varchar(9),
    StartDate integer,
    EndDate integer,
    PeriodicPapersType smallint,
    PeriodicPapersProfitType smallint,
    UpdateTime timestamp
);

CREATE TABLE PeriodicPapersData (
    Id integer,
    PeriodicPapersClass smallint,
    LineNumber integer,
    Text varchar(4000),
    MgrId integer,
    BuGroupId integer,
    BuId integer,
    PRIMARY KEY (Id)
);

CREATE TABLE ProgramConfiguration (
    ProgramId varchar(10),
    Configuration varchar,
    UpdateTime timestamp
);

CREATE TABLE Progress (
    Type smallint,
    Details varchar(256),
    Percentage integer,
    Status smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Type)
);

CREATE TABLE Rem (
    Id integer,
    Code char(4),
    Kana varchar(5),
    Name varchar(256),
    DisplayMode smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE RemEntry (
    RemId integer,
    LineNumber integer,
    EntryDrKmkId integer,
    EntryCrKmkId integer,
    EntryDrHojoId integer,
    EntryCrHojoId integer,
    EntryDrShoId integer,
    EntryCrShoId integer
);

CREATE TABLE ReportKmkInformation (
    Id integer,
    ProgramId char(4),
    ReportKind integer,
    ReportItem smallint,
    KmkAttributeLinkNumber integer,
    KmkCode char(10),
    HojoCode char(10),
    CyuCode char(10),
    ShoCode char(10),
    ShikinFundMode smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE Reserve (
    Id integer,
    Code char(4),
    Name varchar(34),
    Kana varchar(5),
    MgrId integer,
    Type smallint,
    Month smallint,
    WeekIndex smallint,
    Day smallint,
    DayOfWeek smallint,
    ReserveDate integer,
    TotalCount smallint,
    RemainCount smallint,
    LastRegistDate integer,
    ScheduledDate integer,
    HolidaySetting smallint,
    JournalClass smallint,
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE ReserveEntry (
    ReserveId integer,
    LineNumber integer,
    DrBuId integer,
    DrKmkId integer,
    DrHojoId integer,
    DrShoId integer,
    DrTaxClassId integer,
    DrMoney numeric(19,4),
    CrBuId integer,
    CrKmkId integer,
    CrHojoId integer,
    CrShoId integer,
    CrTaxClassId integer,
    CrMoney numeric(19,4),
    Summary varchar(256),
    LabelId integer,
    LabelString varchar(30),
    InTranType smallint,
    Reserve1 integer,
    Reserve2 integer,
    Reserve3 integer,
    DrTaxCalcMode smallint,
    CrTaxCalcMode smallint,
    Number1 varchar(6),
    Number2 varchar(23),
    PRIMARY KEY (ReserveId, LineNumber)
);

CREATE TABLE ReserveKmkHojo (
    AreaUserId integer,
    Type smallint,
    KmkId integer,
    HojoId integer,
    UpdateTime timestamp,
    Name varchar(30),
    OrderNumber smallint
);

CREATE TABLE ReserveKmkHojoPattern (
    Id integer,
    AreaUserId integer,
    Type smallint,
    Name varchar(40),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE ReserveKmkHojoPatternEntry (
    PatternId integer,
    KmkId integer,
    HojoId integer
);

CREATE TABLE ReserveUser (
    ReserveId integer,
    AreaUserId integer,
    PRIMARY KEY (ReserveId, AreaUserId)
);

CREATE TABLE SystemInfo (
    Licence char(32),
    DataFolderPath varchar(254),
    DatabaseCertifyType smallint,
    ApplicationCertifyType smallint,
    LogOnUserInputType smallint,
    RegExtJournalInterval smallint
);

CREATE TABLE SysUser (
    UserId varchar(90),
    Password varchar(128),
    Name varchar(50),
    ShortName varchar(6),
    UserLevel smallint,
    AccountUse smallint,
    AppCertify smallint,
    PasswordUpdateTime timestamp,
    UpdateTime timestamp,
    PRIMARY KEY (UserId)
);

CREATE TABLE TaxClass (
    Id integer,
    Code char(2),
    Name varchar(14),
    Caption varchar(40),
    Rate numeric(19,4),
    TargetKmkAttributeId integer,
    StartDate integer,
    EndDate integer,
    RevisedId integer,
    DisplayMode smallint,
    RefGroupType smallint,
    ItemizedDisplayMode smallint,
    DrCrMode smallint,
    TaxCalcOrderNumber integer,
    UpdateTime timestamp,
    PriorId integer,
    ReducedTaxRateMode smallint,
    StandardTaxRateId integer,
    InvoiceEligibleId integer,
    InvoiceIneligibleTransitionalNotApplicableId integer,
    InvoiceIneligibleTransitionalApplicableId integer,
    InvoiceTransitionalApplicableStartDate integer,
    InvoiceTransitionalApplicableDeductionRate numeric(19,4),
    PRIMARY KEY (Id)
);

CREATE TABLE TaxInfo (
    Id integer,
    ItemName varchar(100),
    DataType smallint,
    Overwrite smallint,
    Numeric integer,
    Money numeric(19,4),
    Text varchar(200),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE TitleSet (
    Id integer,
    BookType smallint,
    Name varchar(40),
    CoverTitle varchar(40),
    BSTitle varchar(40),
    PLTitle varchar(40),
    CRTitle varchar(40),
    SGTitle varchar(40),
    SETitle varchar(40),
    NTTitle varchar(40),
    CFTitle varchar(40),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE TransactionDetailReceivedSetting (
    LogPerBankAccount smallint,
    UpdateTime timestamp
);

CREATE TABLE TrialBalanceEdit (
    Id integer,
    TrialBalanceHeaderId integer,
    TrialBalanceLayoutId integer,
    OrderNumber integer,
    PaperType smallint,
    DisplayItemType smallint,
    ItemName varchar(40),
    InsertPositionKmkId integer,
    InsertPositionHojoId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE TrialBalanceHeader (
    Id integer,
    Name varchar(40),
    ProductType smallint,
    LayoutPattern smallint,
    Pattern integer,
    Version integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE TrialBalanceLayout (
    Id integer,
    TrialBalanceHeaderId integer,
    OrderNumber integer,
    PaperType smallint,
    DisplayItemType smallint,
    Indent smallint,
    GroupCategory smallint,
    GroupType bigint,
    DrCrMode smallint,
    ItemCode char(5),
    ItemName varchar(40),
    ComponentRatioDivId integer,
    ItemNamePrefixType smallint,
    ItemNameSuffix varchar,
    CalculationOutputType smallint,
    CalculationMoneyMode boolean,
    ChangeKmkAttributeId integer,
    ProductType smallint,
    LayoutPattern smallint,
    Version integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE TsConnectionItem (
    Id integer,
    Name varchar(40),
    TsPaperType smallint,
    OrderNumber integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE TsConnectionItemEntry (
    TsConnectionItemId integer,
    KmkId integer
);

CREATE TABLE UkagaiData (
    Id integer,
    HeaderId integer,
    MgrId integer,
    Number integer,
    DrCrMode smallint,
    CreateDate integer,
    ApprovalDate integer,
    EnforceDate integer,
    TransDate integer,
    LineNumber integer,
    TaxCalcMode smallint,
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    TaxClassId integer,
    TaxKmkId integer,
    Money numeric(19,4),
    TaxMoney numeric(19,4),
    TaxOrgMoney numeric(19,4),
    ReserveStr1 varchar(128),
    ReserveStr2 varchar(128),
    ReserveStr3 varchar(128),
    ReserveStr4 varchar(128),
    ReserveStr5 varchar(128),
    ReserveInt1 integer,
    ReserveInt2 integer,
    ReserveInt3 integer,
    ReserveInt4 integer,
    ReserveInt5 integer,
    ReserveMoney1 numeric(19,4),
    ReserveMoney2 numeric(19,4),
    ReserveMoney3 numeric(19,4),
    ReserveMoney4 numeric(19,4),
    ReserveMoney5 numeric(19,4),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE UkagaiDesignHeader (
    Id integer,
    Name varchar(40),
    PrinterName varchar(256),
    PaperSize varchar,
    PaperDirection smallint,
    BlankTop integer,
    BlankBottom integer,
    BlankLeft integer,
    BlankRight integer,
    LineTotalCount smallint,
    Deletable smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE UkagaiDesignItem (
    HeaderId integer,
    ItemType smallint,
    DrawingOrder smallint,
    AreaStartCoordinateH integer,
    AreaStartCoordinateV integer,
    AreaEndCoordinateH integer,
    AreaEndCoordinateV integer,
    LineSpace integer,
    Color integer,
    AlignmentType smallint,
    FontName varchar(128),
    FontSize numeric(19,4),
    FontStyle smallint,
    WriteVertically smallint,
    AutoResize smallint,
    AutoNewLine smallint,
    AutoScaleDown smallint,
    ManageItem smallint,
    OtherType smallint,
    OtherText varchar(128),
    FixedText varchar(128),
    LineType smallint,
    LineThicknessType smallint
);

CREATE TABLE UkagaiHeader (
    Id integer,
    PatternId integer,
    MgrId integer,
    Number integer,
    UkagaiNumber char(20),
    UkagaiHeadString char(10),
    UkagaiHeadBeam smallint,
    UkagaiSerialNumber integer,
    CreateDate integer,
    ApprovalDate integer,
    EnforceDate integer,
    TransDate integer,
    TransDestination smallint,
    MatchString1 varchar(60),
    MatchString2 varchar(60),
    RemString varchar(110),
    BuId integer,
    KmkId integer,
    HojoId integer,
    ShoId integer,
    NukiMoney numeric(19,4),
    TaxMoney numeric(19,4),
    SumMoney numeric(19,4),
    Items varchar(1618),
    ReserveStr1 varchar(128),
    ReserveStr2 varchar(128),
    ReserveStr3 varchar(128),
    ReserveStr4 varchar(128),
    ReserveStr5 varchar(128),
    ReserveInt1 integer,
    ReserveInt2 integer,
    ReserveInt3 integer,
    ReserveInt4 integer,
    ReserveInt5 integer,
    ReserveMoney1 numeric(19,4),
    ReserveMoney2 numeric(19,4),
    ReserveMoney3 numeric(19,4),
    ReserveMoney4 numeric(19,4),
    ReserveMoney5 numeric(19,4),
    InputDateTime timestamp,
    InputAreaUserId integer,
    InputUserMgrId integer,
    InputUserBuGroupId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE UkagaiPattern (
    Id integer,
    Code char(3),
    Name varchar(40),
    Kana varchar(5),
    DesignHeaderId integer,
    CreateDateFormalName varchar(10),
    CreateDateName varchar(4),
    CreateDateInput smallint,
    ApprovalDateFormalName varchar(10),
    ApprovalDateName varchar(4),
    ApprovalDateInput smallint,
    EnforceDateFormalName varchar(10),
    EnforceDateName varchar(4),
    EnforceDateInput smallint,
    DateType smallint,
    UkagaiHeadString char(20),
    UkagaiHeadBeam smallint,
    MgrId integer,
    Seal1 varchar(10),
    Seal2 varchar(10),
    Seal3 varchar(10),
    Seal4 varchar(10),
    Seal5 varchar(10),
    Seal6 varchar(10),
    Seal7 varchar(10),
    Seal8 varchar(10),
    MatchString1 varchar(60),
    MatchString2 varchar(60),
    RemString varchar(110),
    ReserveStr1 varchar(128),
    ReserveStr2 varchar(128),
    ReserveStr3 varchar(128),
    ReserveStr4 varchar(128),
    ReserveStr5 varchar(128),
    ReserveInt1 integer,
    ReserveInt2 integer,
    ReserveInt3 integer,
    ReserveInt4 integer,
    ReserveInt5 integer,
    ReserveMoney1 numeric(19,4),
    ReserveMoney2 numeric(19,4),
    ReserveMoney3 numeric(19,4),
    ReserveMoney4 numeric(19,4),
    ReserveMoney5 numeric(19,4),
    UpdateTime timestamp,
    GroupName varchar(20),
    Pages2DesignHeaderId integer,
    PRIMARY KEY (Id)
);

CREATE TABLE UkagaiPatternEntry (
    PatternId integer,
    LineNumber integer,
    DrBuId integer,
    DrKmkId integer,
    DrHojoId integer,
    DrShoId integer,
    DrTaxClassId integer,
    DrMoney numeric(19,4),
    CrBuId integer,
    CrKmkId integer,
    CrHojoId integer,
    CrShoId integer,
    CrTaxClassId integer,
    CrMoney numeric(19,4),
    Summary varchar(256),
    LabelId integer,
    LabelString varchar(30),
    DrTaxCalcMode smallint,
    CrTaxCalcMode smallint,
    Number1 varchar(6),
    Number2 varchar(23),
    ReserveStr1 varchar(128),
    ReserveStr2 varchar(128),
    ReserveStr3 varchar(128),
    ReserveStr4 varchar(128),
    ReserveStr5 varchar(128),
    ReserveInt1 integer,
    ReserveInt2 integer,
    ReserveInt3 integer,
    ReserveInt4 integer,
    ReserveInt5 integer,
    ReserveMoney1 numeric(19,4),
    ReserveMoney2 numeric(19,4),
    ReserveMoney3 numeric(19,4),
    ReserveMoney4 numeric(19,4),
    ReserveMoney5 numeric(19,4)
);

CREATE TABLE UkagaiRem (
    Id integer,
    HeaderId integer,
    LineNumber integer,
    Number1 varchar(6),
    Number2 varchar(23),
    LabelId integer,
    LabelString varchar(30),
    Summary varchar(256),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE UkagaiSetting (
    Id integer,
    ZanContain smallint,
    ZanTaxMode smallint,
    ZanCalcMode smallint,
    ZanDispMode smallint,
    PriorityYosan smallint,
    NumberMode smallint,
    NumberAutoMode smallint,
    NumberCheckMode smallint,
    NumberRest smallint,
    NumberRestNumber integer,
    UkNumberMode smallint,
    UkNumberAutoMode smallint,
    UkNumberCheckMode smallint,
    TransHead smallint,
    TransUkNumber smallint,
    TransRemString smallint,
    TransMatchString1 smallint,
    TransMatchString2 smallint,
    ReserveStr1 varchar(128),
    ReserveStr2 varchar(128),
    ReserveStr3 varchar(128),
    ReserveInt1 integer,
    ReserveInt2 integer,
    ReserveInt3 integer,
    UpdateTime timestamp,
    UkNumberSetting smallint
);

CREATE TABLE UkagaiShikin (
    Id integer,
    HeaderId integer,
    DrCrMode smallint,
    LineNumber integer,
    ShikinReplaceClass smallint,
    ShikinKmkId integer,
    ShikinCyuId integer,
    ShikinShoId integer,
    TaxShikinKmkId integer,
    TaxShikinCyuId integer,
    TaxShikinShoId integer,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE ValuationOut (
    Id integer,
    BookType smallint,
    Kasidaore smallint,
    Genka smallint,
    Genson smallint,
    MGenka smallint,
    MGenson smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE WamKmk (
    Id integer,
    KmkId integer,
    HojoId integer,
    ItemCode char(5),
    ClassName varchar(128),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE WamMgrBu (
    Id integer,
    Type smallint,
    MgrId integer,
    BuGroupId integer,
    BuId integer,
    IsTarget smallint,
    Code char(8),
    Data varchar(512),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE XMRelationalSetting (
    Id integer,
    ExternalMasterType smallint,
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);

CREATE TABLE XMRelationalSettingElement (
    ExternalMasterRelationalSettingId integer,
    InformationType smallint,
    DetailType smallint,
    NumberValue integer,
    StringValue varchar(255)
);

CREATE TABLE ReceivedJournalLog (
    TransactionDetailKeyId integer,
    DetailType smallint,
    DetailId integer,
    MgrId integer,
    AccountId integer,
    MainKmkId integer,
    MainHojoId integer,
    MainShoId integer,
    MainTaxClassId integer,
    MainTaxCalcMode smallint,
    MainBuId integer,
    MatchKmkId integer,
    MatchHojoId integer,
    MatchShoId integer,
    MatchTaxClassId integer,
    MatchTaxCalcMode smallint,
    MatchBuId integer,
    FeeKmkId integer,
    FeeHojoId integer,
    FeeShoId integer,
    FeeTaxClassId integer,
    FeeTaxCalcMode smallint,
    FeeBuId integer,
    FeeType smallint,
    FeeId integer,
    FeeMoney numeric(19,4),
    Summary varchar(256),
    Number1 varchar(6),
    Number2 varchar(23),
    FeeSummary varchar(256),
    FeeNumber1 varchar(6),
    FeeNumber2 varchar(23),
    UpdateTime timestamp
);

CREATE TABLE ReceivedJournalPattern (
    TransactionDetailKeyId integer,
    MgrId integer,
    MainBuId integer,
    MatchKmkId integer,
    MatchHojoId integer,
    MatchShoId integer,
    MatchTaxClassId integer,
    MatchTaxCalcMode smallint,
    MatchBuId integer,
    FeeKmkId integer,
    FeeHojoId integer,
    FeeShoId integer,
    FeeTaxClassId integer,
    FeeTaxCalcMode smallint,
    FeeBuId integer,
    FeeType smallint,
    FeeId integer,
    FixedFeeValue numeric(19,4),
    Summary varchar(256),
    FeeSummary varchar(256),
    UpdateTime timestamp
);

CREATE TABLE ReceivedJournalStatus (
    DetailType smallint,
    DetailId integer,
    State smallint,
    UpdateTime timestamp
);

CREATE TABLE TransactionDetailKey (
    Id integer,
    CreatorType smallint,
    AccountActivityType smallint,
    SourceType smallint,
    Key1 varchar(400),
    Key2 varchar(400),
    Key3 varchar(400),
    UpdateTime timestamp,
    PRIMARY KEY (Id)
);
