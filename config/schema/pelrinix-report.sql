-- Tables the report programs (part 008) read, in the data area's schema.
-- PostgreSQL; created by the data-area creation path together with the other parts' schemas.

-- システム管理情報（１行）
CREATE TABLE PelrinixSysInfo (
    CompanyName       varchar(60) NOT NULL DEFAULT '',
    YMDFrom           integer     NOT NULL,
    DelYMD            integer     NOT NULL DEFAULT 0,
    RankKingakuHyoji  smallint    NOT NULL DEFAULT 0,
    TokuisakiKeta     smallint    NOT NULL DEFAULT 13,
    ShireKeta         smallint    NOT NULL DEFAULT 13,
    SyohinKeta        smallint    NOT NULL DEFAULT 13,
    BumonKeta         smallint    NOT NULL DEFAULT 4,
    TantosyaKeta      smallint    NOT NULL DEFAULT 4,
    SokoKeta          smallint    NOT NULL DEFAULT 4,
    ChokusosakiKeta   smallint    NOT NULL DEFAULT 13
);

-- 項目の名称（KomokuId は KomokuID の名前）
CREATE TABLE PelrinixKomokuName (
    KomokuId  varchar(60) NOT NULL PRIMARY KEY,
    Name      varchar(40) NOT NULL
);

-- 帳票プログラムの保存条件
CREATE TABLE PelrinixApp (
    ProgramId    varchar(20) NOT NULL,
    ConditionNo  integer     NOT NULL,
    Data         bytea,
    PRIMARY KEY (ProgramId, ConditionNo)
);

-- ＡＢＣランクの条件（Rank は ABCRank の値、Jyoken は売上累計構成比の上限 %）
CREATE TABLE PelrinixABCRank (
    Rank    smallint     NOT NULL PRIMARY KEY,
    Jyoken  numeric(5,2) NOT NULL
);

-- 売上明細
CREATE TABLE PelrinixUriage (
    DenpyoNo       integer       NOT NULL,
    Gyo            smallint      NOT NULL,
    UriageDate     integer       NOT NULL,
    TokuisakiCode  varchar(13)   NOT NULL,
    SyohinCode     varchar(13)   NOT NULL,
    Kingaku        numeric(15,0) NOT NULL DEFAULT 0,
    Zeigaku        numeric(15,0) NOT NULL DEFAULT 0,
    PRIMARY KEY (DenpyoNo, Gyo)
);
CREATE INDEX PelrinixUriage_Date ON PelrinixUriage (UriageDate);
