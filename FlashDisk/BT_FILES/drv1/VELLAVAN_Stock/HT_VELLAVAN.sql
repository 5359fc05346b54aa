-- The terminal's local database HT_VELLAVAN.DB: KANBAN Registration writes one Record_KB row per card pair.
CREATE TABLE IF NOT EXISTS Record_KB (
    LogDate TEXT, LogTime TEXT, UserName TEXT, HTID TEXT, PDSNo TEXT,
    CustomerKB TEXT, CustomerQty TEXT, SKTKB TEXT, SKTQty TEXT,
    ResultKB TEXT, ResultQty TEXT, Approve TEXT);
