-- Sample ImageBank database for the SQL Server stand-in (stubs/TdsServer), loaded into SQLite.
CREATE TABLE Patients (PatientId TEXT, SSN TEXT, FirstName TEXT, LastName TEXT, BirthDate TEXT, PersNr TEXT);
INSERT INTO Patients VALUES ('1225', NULL, 'Anna', 'Berg', '1980-03-15', '1234');
INSERT INTO Patients VALUES ('77', '197001011234', 'Erik', 'Lund', NULL, NULL);
INSERT INTO Patients VALUES ('1300', NULL, 'Karin', 'Holm', '1975-11-02', NULL);
INSERT INTO Patients VALUES (NULL, '196512241111', 'Olof', 'Ek', NULL, NULL);

CREATE TABLE ImageSets (ImageSetId TEXT, PatientId TEXT, ImageSetDate TEXT, Label TEXT);
INSERT INTO ImageSets VALUES ('42', '1225', '2011-01-05', 'CT/head');
INSERT INTO ImageSets VALUES ('43', '77', '2012-02-06', NULL);
INSERT INTO ImageSets VALUES ('44', '1300', '2013-03-07', 'MR: knä');
