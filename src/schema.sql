-- The site's database for MariaDB: the tables that src/Models/CRUD.cs reads and one procedure
-- for each name it calls. Load with: mariadb < src/schema.sql
DROP DATABASE IF EXISTS mvcapp;
CREATE DATABASE mvcapp;
USE mvcapp;

CREATE TABLE Person (
    personId INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(50) NOT NULL,
    userName VARCHAR(50) NOT NULL UNIQUE,
    CNIC VARCHAR(15),
    age INT,
    phoneNo VARCHAR(15),
    gender CHAR(1),
    password VARCHAR(25) NOT NULL
);

CREATE TABLE Worker (
    workerId INT PRIMARY KEY REFERENCES Person (personId),
    details VARCHAR(200),
    avgRating FLOAT NOT NULL DEFAULT 0
);

CREATE TABLE Occupation (
    workerId INT NOT NULL REFERENCES Worker (workerId),
    occupation VARCHAR(25) NOT NULL
);

CREATE TABLE Hiring (
    hireId INT AUTO_INCREMENT PRIMARY KEY,
    workerId INT NOT NULL REFERENCES Worker (workerId),
    customerId INT NOT NULL REFERENCES Person (personId),
    deadLine VARCHAR(20),
    details VARCHAR(300)
);

CREATE TABLE Response (
    hireId INT PRIMARY KEY REFERENCES Hiring (hireId),
    requestStatus VARCHAR(15) NOT NULL,
    customerResponse VARCHAR(15) NOT NULL
);

CREATE TABLE Favourites (
    personId INT NOT NULL REFERENCES Person (personId),
    workerId INT NOT NULL REFERENCES Worker (workerId),
    PRIMARY KEY (personId, workerId)
);

CREATE TABLE Ratings (
    workerId INT NOT NULL REFERENCES Worker (workerId),
    customerId INT NOT NULL REFERENCES Person (personId),
    rating FLOAT NOT NULL,
    feedback VARCHAR(500)
);

CREATE TABLE Reports (
    reportId INT AUTO_INCREMENT PRIMARY KEY,
    workerId INT NOT NULL REFERENCES Worker (workerId),
    customerId INT NOT NULL REFERENCES Person (personId),
    details VARCHAR(500)
);

-- Inside a procedure an unqualified name is the parameter; Table.column is the column.
DELIMITER //

CREATE PROCEDURE logIn(IN uname VARCHAR(50), IN password VARCHAR(50), OUT status INT)
BEGIN
    SELECT COUNT(*) INTO status FROM Person WHERE userName = uname AND Person.password = password;
END//

CREATE PROCEDURE getName(IN uname VARCHAR(50), IN password VARCHAR(50), OUT name VARCHAR(50))
BEGIN
    SELECT MIN(Person.name) INTO name FROM Person WHERE userName = uname AND Person.password = password;
END//

CREATE PROCEDURE getuserid_name(IN uname VARCHAR(50), OUT id INT)
BEGIN
    SELECT COALESCE(MIN(personId), 0) INTO id FROM Person WHERE userName = uname;
END//

CREATE PROCEDURE signUp(IN name VARCHAR(50), IN uname VARCHAR(50), IN cnic VARCHAR(15), IN age INT,
    IN `phone#` VARCHAR(15), IN gender CHAR(1), IN password VARCHAR(25), OUT status INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Person WHERE userName = uname) THEN
        SET status = 0;
    ELSE
        INSERT INTO Person (name, userName, CNIC, age, phoneNo, gender, password)
            VALUES (name, uname, cnic, age, `phone#`, gender, password);
        SET status = 1;
    END IF;
END//

CREATE PROCEDURE changePassword(IN userName VARCHAR(50), IN currPassword VARCHAR(25),
    IN newPassword VARCHAR(25), OUT isSet INT)
BEGIN
    SELECT COUNT(*) INTO isSet FROM Person WHERE Person.userName = userName AND Person.password = currPassword;
    UPDATE Person SET password = newPassword WHERE Person.userName = userName AND Person.password = currPassword;
END//

CREATE PROCEDURE becomeWorker(IN pid INT, OUT isSet INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Worker WHERE workerId = pid) THEN
        SET isSet = 0;
    ELSE
        INSERT INTO Worker (workerId) VALUES (pid);
        SET isSet = 1;
    END IF;
END//

CREATE PROCEDURE addOccupation(IN pid INT, IN occupation VARCHAR(25), OUT isSet INT)
BEGIN
    INSERT INTO Occupation (workerId, occupation) VALUES (pid, occupation);
    SET isSet = 1;
END//

CREATE PROCEDURE add_detail(IN pid INT, IN detail VARCHAR(200), OUT isSet INT)
BEGIN
    UPDATE Worker SET details = detail WHERE workerId = pid;
    SELECT COUNT(*) INTO isSet FROM Worker WHERE workerId = pid;
END//

CREATE PROCEDURE addToFavourites(IN pid INT, IN workerid INT, OUT isSet INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Favourites WHERE personId = pid AND Favourites.workerId = workerid) THEN
        SET isSet = 0;
    ELSE
        INSERT INTO Favourites (personId, workerId) VALUES (pid, workerid);
        SET isSet = 1;
    END IF;
END//

CREATE PROCEDURE getWorkerId(IN uname VARCHAR(50), OUT id INT)
BEGIN
    SELECT COALESCE(MIN(workerId), 0) INTO id FROM Worker JOIN Person ON personId = workerId
        WHERE Person.name = uname;
END//

CREATE PROCEDURE hireWorker(IN workerid INT, IN customerid INT, IN deadline VARCHAR(20), IN details VARCHAR(300))
BEGIN
    INSERT INTO Hiring (workerId, customerId, deadLine, details) VALUES (workerid, customerid, deadline, details);
    INSERT INTO Response (hireId, requestStatus, customerResponse) VALUES (LAST_INSERT_ID(), 'Pending', 'Pending');
END//

CREATE PROCEDURE change_worker_status(IN hireid INT, IN requeststatus VARCHAR(15))
BEGIN
    UPDATE Response SET Response.requestStatus = requeststatus WHERE Response.hireId = hireid;
END//

CREATE PROCEDURE order_complete(IN hireid INT, IN cus_res VARCHAR(15))
BEGIN
    UPDATE Response SET customerResponse = cus_res WHERE Response.hireId = hireid;
END//

CREATE PROCEDURE worker_hire_id(IN hireid INT, OUT w_id INT)
BEGIN
    SELECT COALESCE(MIN(Hiring.workerId), 0) INTO w_id FROM Hiring WHERE Hiring.hireId = hireid;
END//

CREATE PROCEDURE ratingFeedback(IN customerid INT, IN workerid INT, IN rating FLOAT, IN feedback VARCHAR(500),
    OUT isSet INT)
BEGIN
    INSERT INTO Ratings (workerId, customerId, rating, feedback) VALUES (workerid, customerid, rating, feedback);
    UPDATE Worker SET avgRating = (SELECT AVG(Ratings.rating) FROM Ratings WHERE Ratings.workerId = workerid)
        WHERE Worker.workerId = workerid;
    SET isSet = 1;
END//

CREATE PROCEDURE reportWorker(IN customerid INT, IN workerid INT, IN details VARCHAR(500), OUT isSet INT)
BEGIN
    INSERT INTO Reports (workerId, customerId, details) VALUES (workerid, customerid, details);
    SET isSet = 1;
END//

DELIMITER ;

CREATE USER IF NOT EXISTS 'mvcapp'@'localhost' IDENTIFIED BY 'mvcapp';
GRANT ALL PRIVILEGES ON mvcapp.* TO 'mvcapp'@'localhost';
