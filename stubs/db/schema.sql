-- Stand-in for the host's SQL Server database: just the tables and columns that the plug-in
-- reads or writes, on PostgreSQL.
SET client_min_messages = warning;
DROP TABLE IF EXISTS adr__Ewid, tw__Towar, tw_KodKreskowy, sl_GrupaTw, sl_CechaTw, tw_CechaTw,
    pd_Uzytkownik, pd_UzytkUpraw, dok__Dokument, nz__Finanse, ins_ident;

CREATE TABLE adr__Ewid (
    adr_Id INT PRIMARY KEY,
    adr_IdObiektu INT NOT NULL,
    adr_TypAdresu INT NOT NULL,
    adr_Symbol VARCHAR(40),
    adr_NIP VARCHAR(20),
    adr_Skrytka VARCHAR(20),
    adr_Poczta VARCHAR(40)
);

CREATE TABLE sl_GrupaTw (grt_Id INT PRIMARY KEY, grt_Nazwa VARCHAR(50) NOT NULL);
CREATE TABLE sl_CechaTw (ctw_Id INT PRIMARY KEY, ctw_Nazwa VARCHAR(50) NOT NULL);

CREATE TABLE tw__Towar (
    tw_Id INT PRIMARY KEY,
    tw_Rodzaj INT NOT NULL,
    tw_Symbol VARCHAR(20) NOT NULL,
    tw_Nazwa VARCHAR(50) NOT NULL,
    tw_IdGrupa INT REFERENCES sl_GrupaTw,
    tw_PodstKodKresk VARCHAR(20),
    tw_PLU INT,
    tw_Zablokowany INT NOT NULL DEFAULT 0,
    tw_Usuniety INT NOT NULL DEFAULT 0
);

CREATE TABLE tw_KodKreskowy (
    kk_Id INT PRIMARY KEY,
    kk_IdTowar INT NOT NULL REFERENCES tw__Towar,
    kk_Kod VARCHAR(20) NOT NULL
);

CREATE TABLE tw_CechaTw (
    cht_IdTowar INT NOT NULL REFERENCES tw__Towar,
    cht_IdCecha INT NOT NULL REFERENCES sl_CechaTw,
    PRIMARY KEY (cht_IdTowar, cht_IdCecha)
);

CREATE TABLE pd_Uzytkownik (uz_Id INT PRIMARY KEY, uz_Identyfikator VARCHAR(20) NOT NULL);
CREATE TABLE pd_UzytkUpraw (uzup_Id INT PRIMARY KEY, uzup_UzytkId INT NOT NULL REFERENCES pd_Uzytkownik, uzup_UprawId INT NOT NULL);
CREATE TABLE dok__Dokument (dok_Id INT PRIMARY KEY, dok_DataWyst TIMESTAMP);
CREATE TABLE nz__Finanse (nzf_Id INT PRIMARY KEY, nzf_Data TIMESTAMP);
CREATE TABLE ins_ident (ido_nazwa VARCHAR(40) PRIMARY KEY, ido_wartosc INT NOT NULL);
