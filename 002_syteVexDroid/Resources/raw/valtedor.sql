-- Settings database template (raw resource Raw.valtedor = 2131558400, valtedor.sdf).
-- Built by the MakeRawDatabases target: sqlite3 valtedor.sdf < valtedor.sql
-- Holds only what the code reads and writes in the settings database:
--   T_Einstellungen  key/value settings (core Klassen/Settings.cs; WebLogin reads dr[1]/dr[2],
--                    so the column order ID, Bezeichnung, Wert is fixed)
--   T_BetriebsEber   farm boars remembered by Belegen (Belegen.cs, ModelViewBelegen.getBetriebEber)
--   valtedor_vorgaenge  archive copy of every pending transaction (Datenbank.setData and the
--                    ModelViews write the same INSERT/UPDATE/DELETE text to both databases);
--                    uebertragen is set to 1 after an upload (WebLogin.uebertragen).
-- No setting rows are needed: every reader falls back to the defaults of core Settings when a
-- key is missing, and setSettings inserts a key the first time it is saved.

CREATE TABLE T_Einstellungen (
    ID          INTEGER PRIMARY KEY,  -- column 0; the INSERT of setSettings omits it
    Bezeichnung TEXT,                 -- key, treated as unique
    Wert        TEXT                  -- value, always text
);

CREATE TABLE T_BetriebsEber (
    ID               INTEGER PRIMARY KEY,  -- the INSERT in Belegen omits it
    EberBezeichnung  TEXT,                 -- boar name, matched with LOWER(EberBezeichnung)
    EberHerkunft     TEXT,                 -- E_01 code (or its DaCode when the code is 0)
    EberBesamungsart TEXT,                 -- X_BA code
    Speicherdatum    TEXT                  -- 'dd.MM.yyyy HH:mm:ss', sorted as text
);

-- Same 50 leading columns as the farm copy; every value is text and unset values read back as ''.
CREATE TABLE valtedor_vorgaenge (
    Para1 TEXT DEFAULT '',
    Para2 TEXT DEFAULT '',
    Para3 TEXT DEFAULT '',
    Para4 TEXT DEFAULT '',
    Para5 TEXT DEFAULT '',
    Para6 TEXT DEFAULT '',
    Para7 TEXT DEFAULT '',
    Para8 TEXT DEFAULT '',
    Para9 TEXT DEFAULT '',
    Para10 TEXT DEFAULT '',
    Para11 TEXT DEFAULT '',
    Para12 TEXT DEFAULT '',
    Para13 TEXT DEFAULT '',
    Para14 TEXT DEFAULT '',
    Para15 TEXT DEFAULT '',
    Para16 TEXT DEFAULT '',
    Para17 TEXT DEFAULT '',
    Para18 TEXT DEFAULT '',
    Para19 TEXT DEFAULT '',
    Para20 TEXT DEFAULT '',
    Para21 TEXT DEFAULT '',
    Para22 TEXT DEFAULT '',
    Para23 TEXT DEFAULT '',
    Para24 TEXT DEFAULT '',
    Para25 TEXT DEFAULT '',
    Para26 TEXT DEFAULT '',
    Para27 TEXT DEFAULT '',
    Para28 TEXT DEFAULT '',
    Para29 TEXT DEFAULT '',
    Para30 TEXT DEFAULT '',
    Para31 TEXT DEFAULT '',
    Para32 TEXT DEFAULT '',
    Para33 TEXT DEFAULT '',
    Para34 TEXT DEFAULT '',
    Para35 TEXT DEFAULT '',
    Para36 TEXT DEFAULT '',
    Para37 TEXT DEFAULT '',
    Para38 TEXT DEFAULT '',
    Para39 TEXT DEFAULT '',
    Para40 TEXT DEFAULT '',
    Para41 TEXT DEFAULT '',
    Para42 TEXT DEFAULT '',
    Para43 TEXT DEFAULT '',
    Para44 TEXT DEFAULT '',
    Para45 TEXT DEFAULT '',
    Para46 TEXT DEFAULT '',
    Para47 TEXT DEFAULT '',
    Para48 TEXT DEFAULT '',
    Para49 TEXT DEFAULT '',
    Para50 TEXT DEFAULT '',
    uebertragen INTEGER DEFAULT 0         -- 1 once uploaded; after Para50, never read
);
