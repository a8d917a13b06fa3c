-- Schema of the two tables the MySQL mappers read and write (VerificationSessionMapper: table
-- verificationSession, VerificationDataMapper: table calibrationData), with the columns their
-- Set/Get statements name.

CREATE TABLE IF NOT EXISTS verificationSession (
    id int unsigned AUTO_INCREMENT PRIMARY KEY,
    operatorId INTEGER,
    sinutestId INTEGER,
    equipmentNr INTEGER,
    pcbNr INTEGER,
    pcbId INTEGER,
    temperature FLOAT,
    statusId INTEGER,
    batchNr INTEGER,
    batchMonth INTEGER,
    batchYear INTEGER,
    uptime INTEGER,
    nrMeasurements INTEGER,
    bootup INTEGER,
    datetime DATETIME,
    lastCalibration DATETIME,
    nextCalibration DATETIME,
    active INTEGER
);

CREATE TABLE IF NOT EXISTS calibrationData (
    id int unsigned AUTO_INCREMENT PRIMARY KEY,
    sessionId INTEGER,
    inputTypeId INTEGER,
    inputChannel INTEGER,
    inputLevel FLOAT,
    inputFreqDown FLOAT,
    inputFreqTop FLOAT,
    temperature FLOAT,
    output0dB FLOAT,
    output10dB FLOAT,
    output20dB FLOAT,
    output30dB FLOAT,
    output40dB FLOAT,
    output50dB FLOAT,
    output60dB FLOAT,
    output70dB FLOAT,
    output80dB FLOAT,
    output90dB FLOAT,
    active INTEGER,
    datetime DATETIME
);
