CREATE TABLE IF NOT EXISTS Asset (
    Asset_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    Description TEXT
);

CREATE TABLE IF NOT EXISTS Repair (
    Repair_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Asset_ID INTEGER,
    Materials TEXT,
    Problem BLOB,
    Solution BLOB,
    ProblemDate DATETIME,
    RepairDate DATETIME,
    MaterialCost REAL,
    LaborCost REAL
);
