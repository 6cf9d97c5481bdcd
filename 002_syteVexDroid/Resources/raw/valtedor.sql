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

-- The farm's table; the settings copy adds uebertragen after Para50.
.read Resources/raw/valtedor_vorgaenge.sql
ALTER TABLE valtedor_vorgaenge ADD COLUMN uebertragen INTEGER DEFAULT 0;   -- 1 once uploaded; after Para50, never read
