-- Calman.sql: the tables of Calman.mdb, in Access DDL (Access / ACE SQL).
-- Make a blank Calman.mdb at %LOCALAPPDATA%\Calman\Calman.mdb, then run each statement below
-- against it one at a time through ACE OleDb (README.md shows how), leaving out the -- lines.
-- Text fields made so allow zero-length strings, which the program stores.

-- userid is the key: Userprofile's OleDbCommandBuilder updates and deletes rows by it.
-- pass is stored upper-case (Login compares Password.ToUpper()); superuser is "1" or "0".
CREATE TABLE SysSecurity (
[userid] TEXT(255) CONSTRAINT PK_SysSecurity PRIMARY KEY,
[username] TEXT(255),
[pass] TEXT(255),
[prompt] TEXT(255),
[superuser] TEXT(255)
);

-- Instrumenttagno first: MultipleCalibration reads GetValue(0) of Select *.
-- The two dates are DATETIME: the code writes them as local-format date strings, which Access
-- converts, and InstrumentReport compares them with DateTime parameters (BETWEEN, <).
-- noofsteps is text: it is written from a text box, empty in MANUAL set-point mode.
CREATE TABLE CalInstrumentDetails (
[Instrumenttagno] TEXT(255),
[description] TEXT(255),
[Instrumentsl] TEXT(255),
[make] TEXT(255),
[instype] TEXT(255),
[instlocation] TEXT(255),
[loip] DOUBLE,
[hiip] DOUBLE,
[Input_Unit] TEXT(255),
[loop] DOUBLE,
[hiop] DOUBLE,
[Output_Unit] TEXT(255),
[CALIPLORANGE] DOUBLE,
[CALIOHIRANGE] DOUBLE,
[Cal_Unit] TEXT(255),
[resolution] DOUBLE,
[resolutionunit] TEXT(255),
[accuracy] DOUBLE,
[accscale] TEXT(255),
[ipmtagno] TEXT(255),
[opmtagno] TEXT(255),
[sensortype] TEXT(255),
[scale] TEXT(255),
[comptype] TEXT(255),
[calby] TEXT(255),
[ApprovedBy] TEXT(255),
[periodvalues] LONG,
[Calperiod] TEXT(255),
[Inststatus] TEXT(255),
[Date_of_calibration] DATETIME,
[Next_Calibration_Date] DATETIME,
[setpoints] TEXT(255),
[noofsteps] TEXT(255),
[ordercal] TEXT(255),
[no_switches] TEXT(255),
[setpoint1] DOUBLE,
[setpoint2] DOUBLE
);

-- ipDoC and ipDnC are text: the code copies them as read into the certificates' IPCDueDate.
CREATE TABLE InputStd (
[ipTagno] TEXT(255),
[ipSerialno] TEXT(255),
[ipDescription] TEXT(255),
[ipManufacturer] TEXT(255),
[IpModelno] TEXT(255),
[ipCertno] TEXT(255),
[ipDoC] TEXT(255),
[ipDnC] TEXT(255),
[IpInstStatus] TEXT(255),
[comport] TEXT(255)
);

-- Read by position: 0 ipTagno, 1 low, 2 high, 3 unit, 4 accuracy, 5 accuracy unit.
CREATE TABLE SourceRange (
[ipTagno] TEXT(255),
[IpLvalue] TEXT(255),
[IpHvalue] TEXT(255),
[IpUnit] TEXT(255),
[IpAcc] DOUBLE,
[IpAccUnit] TEXT(255)
);

-- Read by position like SourceRange; the code selects it by ipTagno.
CREATE TABLE MeasureRange (
[ipTagno] TEXT(255),
[OpLvalue] TEXT(255),
[OpHvalue] TEXT(255),
[OpUnit] TEXT(255),
[OpAcc] DOUBLE,
[OpAccUnit] TEXT(255)
);

-- One row per saved calibration, inserted through an OleDbCommandBuilder (insert only: no key).
-- doc and InstDueDate are dd/MM/yyyy text; AftCal is the text "True" or "False".
CREATE TABLE Calpgvg (
[tagno] TEXT(255),
[InstDescription] TEXT(255),
[InstSlno] TEXT(255),
[Location] TEXT(255),
[InstMake] TEXT(255),
[CALRANGE] TEXT(255),
[INPRANGE] TEXT(255),
[OPRANGE] TEXT(255),
[InstResolution] TEXT(255),
[InstAccuracy] TEXT(255),
[doc] TEXT(255),
[InstDueDate] TEXT(255),
[InstCalBy] TEXT(255),
[InstApprovedBy] TEXT(255),
[InstTemp] TEXT(255),
[InstHumidity] TEXT(255),
[HistNo] LONG,
[inpunit] TEXT(255),
[outunit] TEXT(255),
[AftCal] TEXT(255),
[IPCDescription] TEXT(255),
[IpCMake] TEXT(255),
[IPCModelNo] TEXT(255),
[IPCRANGE] TEXT(255),
[IPCCertNo] TEXT(255),
[IPCSLNO] TEXT(255),
[IPCACC] TEXT(255),
[IPCDueDate] TEXT(255),
[OPCDescription] TEXT(255),
[OpCMake] TEXT(255),
[OPCModelNo] TEXT(255),
[OPCRANGE] TEXT(255),
[OPCCertNo] TEXT(255),
[OPCSLNO] TEXT(255),
[OPCACC] TEXT(255),
[OPCDueDate] TEXT(255)
);

-- One row per set point of a saved calibration (insert only, no key); revision is the text of
-- the Calpgvg HistNo it belongs to.
CREATE TABLE reading (
[Tagno] TEXT(255),
[sno] LONG,
[setpoint] TEXT(255),
[bfreadvalue] TEXT(255),
[bftestvalue] TEXT(255),
[bferror] TEXT(255),
[bfremarks] TEXT(255),
[afreadvalue] TEXT(255),
[aftestvalue] TEXT(255),
[aferror] TEXT(255),
[afremarks] TEXT(255),
[revision] TEXT(255)
);

-- Only opened with Select * (Calibration's constructors): the columns of reading.
CREATE TABLE readingbft (
[Tagno] TEXT(255),
[sno] LONG,
[setpoint] TEXT(255),
[bfreadvalue] TEXT(255),
[bftestvalue] TEXT(255),
[bferror] TEXT(255),
[bfremarks] TEXT(255),
[afreadvalue] TEXT(255),
[aftestvalue] TEXT(255),
[aferror] TEXT(255),
[afremarks] TEXT(255),
[revision] TEXT(255)
);

-- Set points of the calibration in progress. [S NO] is a number: compared unquoted and sorted.
CREATE TABLE Calibration (
[S NO] LONG,
[Tag No] TEXT(255),
[Set Value] TEXT(255),
[Actual Value] TEXT(255),
[RTD Output] TEXT(255),
[TC Output] TEXT(255),
[Indiacated Value] TEXT(255),
[Expected Output] TEXT(255),
[Actual Output] TEXT(255),
[Error] TEXT(255),
[Remarks] TEXT(255)
);

-- The before-calibration set points: the columns of Calibration.
CREATE TABLE Calibration_Bc (
[S NO] LONG,
[Tag No] TEXT(255),
[Set Value] TEXT(255),
[Actual Value] TEXT(255),
[RTD Output] TEXT(255),
[TC Output] TEXT(255),
[Indiacated Value] TEXT(255),
[Expected Output] TEXT(255),
[Actual Output] TEXT(255),
[Error] TEXT(255),
[Remarks] TEXT(255)
);

-- One row per saved pressure-switch calibration, inserted through an OleDbCommandBuilder (no key).
-- Plain columns hold the after-calibration readings, Bc columns the before-calibration ones.
CREATE TABLE Press_Switch (
[tagno] TEXT(255),
[InstDescription] TEXT(255),
[InstSlno] TEXT(255),
[Location] TEXT(255),
[InstMake] TEXT(255),
[CALRANGE] TEXT(255),
[INPRANGE] TEXT(255),
[OPRANGE] TEXT(255),
[InstResolution] TEXT(255),
[InstAccuracy] TEXT(255),
[doc] TEXT(255),
[InstDueDate] TEXT(255),
[InstCalBy] TEXT(255),
[InstApprovedBy] TEXT(255),
[InstTemp] TEXT(255),
[InstHumidity] TEXT(255),
[HistNo] LONG,
[inpunit] TEXT(255),
[outunit] TEXT(255),
[IPCDescription] TEXT(255),
[IpCMake] TEXT(255),
[IPCModelNo] TEXT(255),
[IPCRANGE] TEXT(255),
[IPCCertNo] TEXT(255),
[IPCSLNO] TEXT(255),
[IPCACC] TEXT(255),
[IPCDueDate] TEXT(255),
[InstSetPoint1] TEXT(255),
[InstSetPoint2] TEXT(255),
[setat1] TEXT(255),
[setat2] TEXT(255),
[resetat1] TEXT(255),
[resetat2] TEXT(255),
[err_set1] TEXT(255),
[err_set2] TEXT(255),
[err_reset1] TEXT(255),
[err_reset2] TEXT(255),
[Bcsetat1] TEXT(255),
[Bcsetat2] TEXT(255),
[Bcresetat1] TEXT(255),
[Bcresetat2] TEXT(255),
[Bcerr_set1] TEXT(255),
[Bcerr_set2] TEXT(255),
[Bcerr_reset1] TEXT(255),
[Bcerr_reset2] TEXT(255)
);

-- The first user: log in as admin, password admin.
INSERT INTO SysSecurity ([userid], [username], [pass], [superuser]) VALUES ('1', 'admin', 'ADMIN', '1');
