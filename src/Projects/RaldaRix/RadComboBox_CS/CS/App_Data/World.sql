CREATE TABLE Continents (ID INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE Countries (ID INTEGER PRIMARY KEY, Name TEXT, ContinentID INTEGER);
CREATE TABLE Cities (ID INTEGER PRIMARY KEY, Name TEXT, CountryID INTEGER);
INSERT INTO Continents VALUES (1,'Africa'),(2,'Asia'),(3,'Europe'),(4,'North America'),(5,'Oceania'),(6,'South America');
INSERT INTO Countries VALUES (1,'Egypt',1),(2,'Japan',2),(3,'Austria',3),(4,'Belgium',3),(5,'France',3),(6,'Germany',3),
(7,'Greece',3),(8,'Ireland',3),(9,'Italy',3),(10,'Poland',3),(11,'Portugal',3),(12,'Spain',3),(13,'United Kingdom',3),
(14,'Canada',4),(15,'Australia',5),(16,'Brazil',6);
INSERT INTO Cities VALUES (1,'Cairo',1),(2,'Tokyo',2),(3,'Vienna',3),(4,'Brussels',4),(5,'Paris',5),(6,'Lyon',5),
(7,'Lille',5),(8,'Berlin',6),(9,'Athens',7),(10,'Dublin',8),(11,'Rome',9),(12,'Warsaw',10),(13,'Lisbon',11),
(14,'Madrid',12),(15,'London',13),(16,'Ottawa',14),(17,'Sydney',15),(18,'Rio de Janeiro',16);
