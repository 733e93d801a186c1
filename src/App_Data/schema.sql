CREATE TABLE tbl_State (State_ID integer PRIMARY KEY, State_Name nvarchar(50));
CREATE TABLE tbl_user (ID integer PRIMARY KEY, Name nvarchar(50), Family nvarchar(50), State_ID integer NOT NULL REFERENCES tbl_State (State_ID));
