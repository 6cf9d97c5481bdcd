-- Farm database template (raw resource Raw.valtedor_btr = 2131558401, valtedor_btr.sdf).
-- Built by the MakeRawDatabases target: sqlite3 valtedor_btr.sdf < valtedor_btr.sql
-- The real farm database is downloaded whole from the server; Datenbank.generateDemoDB builds the
-- demo farm 44333 "Demobetrieb" from this template. Every table and column the code uses is here,
-- plus the remaining properties of the DatenModel classes, so that SELECT * fills those classes.
-- Column names follow the DatenModel spelling (SQLite.Net maps result columns to properties by name).
--
-- Types, as the readers need them:
-- * TEXT where values keep leading zeros (transponders, ear tags), are compared as text
--   (vorgaenge.Para4 = 123 unquoted), or hold dates in a fixed text format:
--   skSauen.GebDat, StammSau.Wartedatum, check.ts 'dd.MM.yyyy[ HH:mm:ss]'; SfETier.WurfDat 'yyyy-MM-dd';
--   (optional tables, created by the demo: AfETier.WurfDat and SaKond.SauKoDat 'dd.MM.yyyy').
-- * DATETIME (read as System.DateTime by Mono.Data.Sqlite) for ISO dates 'yyyy-MM-dd[ HH:mm:ss]'
--   that SQL date functions or a (DateTime) cast read: bel.BelDat (cast in Belegen), skProd
--   BelDat/WurfDat/AbsDat (JULIANDAY in ModelViewReport), abf.WurfDat, abs.AbsDat, arz3.BelegDat
--   (strftime). An empty string in such a column makes Mono's reader fail: use NULL.
-- * INTEGER for codes and counts (Code = '12' and Code > 0 both work with INTEGER affinity),
--   REAL for amounts read with Convert.ToDouble (arz3.Menge/Verbrauch, arz2.ArzN_MengeT).
--
-- Not in this template on purpose: valtedor_AfETier and valtedor_SaKond. Their existence switches
-- the Zucht and Sauenkondition buttons on (MainActivity); the demo data creates them.

-- Farm number and name; a row with Name = 'sFlag' carries the server-check flag in Btrnr (0 = off)
CREATE TABLE valtedor_Betrieb (
    Btrnr INTEGER,
    Name  TEXT
);

-- Data date of the download ("Datenbestand"); read on every start (core Settings.datenStand)
CREATE TABLE valtedor_check (
    ts TEXT,            -- 'dd.MM.yyyy HH:mm:ss', parsed with de-DE (ModelViewMain: 7/14-day colour)
    a  INTEGER,
    b  INTEGER,
    c  INTEGER,
    d  INTEGER,
    e  INTEGER
);

-- Code catalogue: Ident = code group (K_20, K_30, K_40, V_01, A_01, B_01, B_02, B_03, X_BA, E_01,
-- B_CS, S_05, A__K, B_TA, B_ST, B_07, B_08, T_01, T_03, T_11, T_KA, T_SV, T_FV, T_SH, T_FH, T_KH,
-- T_LV, T_LH, T_BG, T_RG, T_K1, T_K2); Code unique within an Ident; DaCode = exchange code
-- (valtedor_kbeber.Herk / BesStation hold DaCodes of E_01 / B_01)
CREATE TABLE valtedor_Codes (
    DSaID  INTEGER,
    Ident  TEXT,
    Code   INTEGER,
    Text   TEXT,
    DaCode TEXT,
    Kenn   TEXT
);

-- Sow master: Status_aktuell 1 Zuchtlaeufer (gilt), 2 abgesetzt (weaned), 3 belegt (served),
-- 4 ferkelfuehrend (nursing), 5 abgegangen (culled)
CREATE TABLE valtedor_StammSau (
    DSaID          INTEGER,
    Sau            TEXT,
    Trp            TEXT,
    Identnr        TEXT,
    Herk           INTEGER,
    WurfNr         INTEGER,
    Status         INTEGER,
    BelNr          INTEGER,
    Status_aktuell INTEGER,
    Status_davor   INTEGER,
    Wartedatum     TEXT,              -- planned exit date 'dd.MM.yyyy' or ''
    ProdDat_davor  DATETIME,
    Kennz_kue_Amme INTEGER DEFAULT 0  -- 1 = artificial nurse sow
);

-- Sow card: lookups by Sau / Trp / IdentNr / Ohrm; Status is the status as text
-- ('Zuchtläufer', 'abgesetzt', 'belegt', 'ferkelführend', 'abgegangen'), StatTag its day count
CREATE TABLE valtedor_skSauen (
    DSaID        INTEGER,
    Sau          TEXT,
    Trp          TEXT,              -- leading zeros significant; UPDATEd by SauTransponder
    IdentNr      TEXT,
    Herk         TEXT,              -- origin as display text
    Ohrm         TEXT,
    WurfNr       INTEGER,
    Ampelwert    INTEGER,           -- 1..7 traffic light
    IndexSK      REAL,
    UmrAnz       INTEGER,
    PRT_W        REAL,
    leb_W        REAL,
    leb_J        REAL,
    Eurex        INTEGER,
    abg_J        REAL,
    Status       TEXT,
    StatTag      INTEGER,
    GebDat       TEXT,              -- 'dd.MM.yyyy'
    LieferOhrm   TEXT,
    ZitzenLinks  INTEGER,
    ZitzenRechts INTEGER,
    ZWAktuell    TEXT
);

-- Production cycles (one row per service number BelNr; latest cycle = max(BelNr))
CREATE TABLE valtedor_skProd (
    DSaID     INTEGER,
    BelNr     INTEGER,
    BelDat    DATETIME,
    Eber1Nr   TEXT,
    Eber1Herk TEXT,
    Eber2Nr   TEXT,
    Eber2Herk TEXT,
    Eber3Nr   TEXT,
    Eber3Herk TEXT,
    Gruppe    TEXT,
    KbTech    TEXT,             -- B_03 code
    TKErg_Akt TEXT,             -- pregnancy check result '1' positive, '2' doubtful, '3' negative
    WurfDat   DATETIME,
    leb       INTEGER,
    tot       INTEGER,
    Verl      INTEGER,
    Anom      INTEGER,
    zuges     INTEGER,          -- piglets moved in
    wegges    INTEGER,          -- piglets moved out
    AbsDat    DATETIME,
    abg       INTEGER,          -- piglets weaned
    ABT_URT   TEXT,
    TRT_ABO   TEXT,
    ST_Amm    TEXT,
    Belkom1   TEXT,             -- K_20 codes
    Belkom2   TEXT,
    BelBem    TEXT,
    Abfkom1   TEXT,             -- K_30 codes
    Abfkom2   TEXT,
    AbfBem    TEXT,
    Abskom1   TEXT,             -- K_40 codes
    Abskom2   TEXT,
    AbsBem    TEXT
);

-- Farm boars: Herk = E_01 code, BesArt = X_BA code
CREATE TABLE valtedor_StammEber (
    Eber   TEXT,
    Herk   INTEGER,
    BesArt INTEGER
);

-- AI boars: Herk and BesStation hold DaCodes (E_01 / B_01); Scancode_valtedor = the part of the
-- semen-tube barcode Scancode that Belegen cuts out (BarcodeEberBeginn/BarcodeEberTiernrLaenge)
CREATE TABLE valtedor_kbeber (
    Eber              TEXT,
    Herk              TEXT,
    BesStation        TEXT,
    Scancode          TEXT,
    Scancode_valtedor TEXT
);

-- Current service of a sow (one row per sow). Belegen casts BelDat with (DateTime) and shows
-- EberNBesSt/EberNBesArt/EberNHerk as spinner texts, so those hold texts.
CREATE TABLE valtedor_bel (
    DSaID       INTEGER,
    BelDat      DATETIME,
    Eber1Nr     TEXT,
    Eber1BesSt  TEXT,
    Eber1BesArt TEXT,
    Eber1Herk   TEXT,
    Eber1Anz    INTEGER,
    Eber2Nr     TEXT,
    Eber2BesSt  TEXT,
    Eber2BesArt TEXT,
    Eber2Herk   TEXT,
    Eber2Anz    INTEGER,
    Eber3Nr     TEXT DEFAULT '',
    Eber3BesSt  TEXT,
    Eber3BesArt TEXT,
    Eber3Herk   TEXT,
    Eber3Anz    INTEGER,
    Gruppe      TEXT,
    KbTech      TEXT,           -- B_03 code
    Bucht       TEXT,           -- B_02 code
    TK1Dat      DATETIME,
    TK1Erg      INTEGER,
    TK2Dat      DATETIME,
    TK2Erg      TEXT,
    TrpRDat     DATETIME,
    BKom1       TEXT,           -- K_20 codes
    BKom2       TEXT,
    BBem        TEXT,
    DatDavor    DATETIME,
    StatDavor   TEXT
);

-- Current farrowing of a nursing sow (WKom = K_30 codes)
CREATE TABLE valtedor_abf (
    DSaID     INTEGER,
    WurfDat   DATETIME,
    leb       INTEGER,
    tot       INTEGER,
    Mumien    INTEGER,
    WKom1     TEXT,
    WKom2     TEXT,
    WBem      TEXT,
    DatDavor  DATETIME,
    Startdavor TEXT
);

-- Current weaning (AKom = K_40 codes)
CREATE TABLE valtedor_abs (
    DSaID      INTEGER,
    AbsDat     DATETIME,
    abs        INTEGER,
    absw       INTEGER,
    AKom1      INTEGER,
    AKom2      INTEGER,
    ABem       TEXT,
    DatDavor   DATETIME,
    StartDavor INTEGER
);

-- Piglet losses of the current litter: (count, V_01 code) x 10
CREATE TABLE valtedor_verl (
    DSaID INTEGER,
    Verl1Anz INTEGER, Verl1Code INTEGER,
    Verl2Anz INTEGER, Verl2Code INTEGER,
    Verl3Anz INTEGER, Verl3Code INTEGER,
    Verl4Anz INTEGER, Verl4Code INTEGER,
    Verl5Anz INTEGER, Verl5Code INTEGER,
    Verl6Anz INTEGER, Verl6Code INTEGER,
    Verl7Anz INTEGER, Verl7Code INTEGER,
    Verl8Anz INTEGER, Verl8Code INTEGER,
    Verl9Anz INTEGER, Verl9Code INTEGER,
    Verl10Anz INTEGER, Verl10Code INTEGER
);

-- Piglets moved between sows: (count, DSaID of the other sow) x 10. The SQL of the code names the
-- counts VersNAnz (the DatenModel class says VersNAnzahl).
CREATE TABLE valtedor_vers (
    DSaID INTEGER,
    Vers1Anz INTEGER, Vers1SauIntern INTEGER,
    Vers2Anz INTEGER, Vers2SauIntern INTEGER,
    Vers3Anz INTEGER, Vers3SauIntern INTEGER,
    Vers4Anz INTEGER, Vers4SauIntern INTEGER,
    Vers5Anz INTEGER, Vers5SauIntern INTEGER,
    Vers6Anz INTEGER, Vers6SauIntern INTEGER,
    Vers7Anz INTEGER, Vers7SauIntern INTEGER,
    Vers8Anz INTEGER, Vers8SauIntern INTEGER,
    Vers9Anz INTEGER, Vers9SauIntern INTEGER,
    Vers10Anz INTEGER, Vers10SauIntern INTEGER
);

-- Anomalies of the current litter: (count, A_01 code) x 10
CREATE TABLE valtedor_anom (
    DSaID INTEGER,
    Anom1Anz INTEGER, Anom1Code INTEGER,
    Anom2Anz INTEGER, Anom2Code INTEGER,
    Anom3Anz INTEGER, Anom3Code INTEGER,
    Anom4Anz INTEGER, Anom4Code INTEGER,
    Anom5Anz INTEGER, Anom5Code INTEGER,
    Anom6Anz INTEGER, Anom6Code INTEGER,
    Anom7Anz INTEGER, Anom7Code INTEGER,
    Anom8Anz INTEGER, Anom8Code INTEGER,
    Anom9Anz INTEGER, Anom9Code INTEGER,
    Anom10Anz INTEGER, Anom10Code INTEGER
);

-- Medicines: MengenEinh = B_08 code, VerabrArt = B_07 code
CREATE TABLE valtedor_arz1 (
    Kuerzel    TEXT,
    Text       TEXT,
    Wartezeit  INTEGER,
    MengenEinh INTEGER,
    VerabrArt  INTEGER
);

-- Treatments (Behandlung): up to three medicines (arz1.Kuerzel) with the amount per animal
CREATE TABLE valtedor_arz2 (
    Kuerzel         TEXT,
    Text            TEXT,
    Wartezeit       INTEGER,
    Arz1_Kuerzel    TEXT,
    Arz1_MengeT     REAL,
    Arz1_MengenEinh INTEGER,
    Arz1_VerabrArt  INTEGER,
    Arz2_Kuerzel    TEXT,
    Arz2_MengeT     REAL,
    Arz2_MengenEinh INTEGER,
    Arz2_VerabrArt  INTEGER,
    Arz3_Kuerzel    TEXT,
    Arz3_MengeT     REAL,
    Arz3_MengenEinh INTEGER,
    Arz3_VerabrArt  INTEGER
);

-- Medicine receipts (Abgabebelege): stock = sum(Menge) - sum(Verbrauch)
CREATE TABLE valtedor_arz3 (
    BelegNr    TEXT,
    BelegDat   DATETIME,
    LfdNr      INTEGER,
    ArzKuerzel TEXT,
    MengenEinh INTEGER,
    Menge      REAL,
    Verbrauch  REAL
);

-- Suckling piglets with individual identity (Einzeltier): SauIntern = mother's DSaID,
-- SauName = mother's number, WurfDat 'yyyy-MM-dd'; text columns read with .Trim() default to ''
CREATE TABLE valtedor_SfETier (
    ETierIntern     INTEGER,
    SauIntern       INTEGER,
    WurfDat         TEXT,
    Sex             TEXT,
    TotGeb          INTEGER,
    SexZust         TEXT,
    IdentNr         TEXT DEFAULT '',
    TwinOhrm        TEXT DEFAULT '',
    Transponder     TEXT DEFAULT '',
    SfVerl          INTEGER,
    SfVerlDT        TEXT DEFAULT '',
    SfAnom          INTEGER,
    AmmeIntern      TEXT DEFAULT '',
    Bemerkung_DEt_1 TEXT DEFAULT '',
    GebGewKg        TEXT DEFAULT '',
    GebGewDT        TEXT DEFAULT '',
    LZwGewKg        TEXT DEFAULT '',
    LZwGewDT        TEXT DEFAULT '',
    AbsGewKg        TEXT DEFAULT '',
    AbsGewDT        TEXT DEFAULT '',
    VorVerw         TEXT DEFAULT '',
    StammIDMutter   TEXT DEFAULT '',
    SauName         TEXT DEFAULT ''
);

.read Resources/raw/valtedor_vorgaenge.sql
