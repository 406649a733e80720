CREATE TABLE IF NOT EXISTS ponta_systemsetting (
    CompanyCode VARCHAR(50),
    CompanyName VARCHAR(255),
    SystemCodeForTextFile VARCHAR(50)
);
