-- The service log on MariaDB: database, application user, log table and the two procedures
-- that DAL runs. Re-runnable: sudo mysql < src/Database/ServiceLog.sql
CREATE DATABASE IF NOT EXISTS melvolin;
CREATE USER IF NOT EXISTS 'melvolin'@'localhost' IDENTIFIED BY 'melvolin';
GRANT ALL PRIVILEGES ON melvolin.* TO 'melvolin'@'localhost';
USE melvolin;

CREATE TABLE IF NOT EXISTS ServiceLog (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    RequestUri LONGTEXT,
    RequestMessage LONGTEXT,
    ResMessage LONGTEXT
);

DROP PROCEDURE IF EXISTS sp_TPA_InsertServiceLog;
DROP PROCEDURE IF EXISTS SP_UpdateLogs;
DELIMITER //
CREATE PROCEDURE sp_TPA_InsertServiceLog(IN RequestUri LONGTEXT, IN RequestMessage LONGTEXT)
BEGIN
    INSERT INTO ServiceLog (RequestUri, RequestMessage) VALUES (RequestUri, RequestMessage);
    SELECT LAST_INSERT_ID();
END //
CREATE PROCEDURE SP_UpdateLogs(IN Id INT, IN ResMessage LONGTEXT)
BEGIN
    UPDATE ServiceLog l SET l.ResMessage = ResMessage WHERE l.Id = Id;
END //
DELIMITER ;
