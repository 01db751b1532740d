-- Stand-in for the program's SQL Server database: its tables in SQLite's dialect, for PLUGINHOST_SQLITE.
CREATE TABLE ErrorLog (
    ID INTEGER PRIMARY KEY,
    ErrorType TEXT NOT NULL,
    ErrorDescription TEXT NOT NULL,
    Source TEXT NOT NULL,
    DateTime TEXT NOT NULL,
    ExtraDetails TEXT NOT NULL,
    Channel TEXT,
    Server TEXT,
    TracerReferenceCode TEXT
);
CREATE TABLE PluginType (
    ID INTEGER PRIMARY KEY,
    Name TEXT NOT NULL
);
CREATE TABLE Plugin (
    ID INTEGER PRIMARY KEY,
    Name TEXT NOT NULL,
    Path TEXT NOT NULL,
    ClassName TEXT NOT NULL,
    BasePath TEXT,
    TypeID INTEGER NOT NULL REFERENCES PluginType (ID),
    Active INTEGER NOT NULL
);
CREATE TABLE Process (
    ID INTEGER PRIMARY KEY,
    Name TEXT NOT NULL,
    Active INTEGER NOT NULL
);
CREATE TABLE ProcessAdapter (
    ID INTEGER PRIMARY KEY,
    ProcessID INTEGER NOT NULL REFERENCES Process (ID),
    PluginID INTEGER NOT NULL REFERENCES Plugin (ID),
    Ordinary INTEGER NOT NULL
);
CREATE TABLE TaskStatus (
    ID INTEGER PRIMARY KEY,
    Name TEXT NOT NULL
);
CREATE TABLE Task (
    ID INTEGER PRIMARY KEY,
    GroupID TEXT NOT NULL,
    ProcessID INTEGER NOT NULL REFERENCES Process (ID),
    RunDateTime TEXT NOT NULL,
    CreationDate TEXT NOT NULL DEFAULT (datetime('now', 'localtime')),
    Param TEXT,
    StatusID INTEGER NOT NULL REFERENCES TaskStatus (ID),
    Active INTEGER NOT NULL,
    LastRunDate TEXT
);
INSERT INTO TaskStatus (ID, Name) VALUES (1, 'Pending'), (2, 'Done'), (3, 'Failed'), (4, 'Suspended');
INSERT INTO PluginType (ID, Name) VALUES (1, 'Simple');
