CREATE TABLE [dbo].[student] (
    [name]    NCHAR (50)      NULL,
    [lname]   NCHAR (50)      NULL,
    [father]  NCHAR (50)      NULL,
    [d1]      INT             NULL,
    [d2]      INT             NULL,
    [d3]      INT             NULL,
    [d4]      INT             NULL,
    [d5]      INT             NULL,
    [d6]      INT             NULL,
    [id]      DECIMAL (18, 0) IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    [average] DECIMAL (18, 0) NULL
);
