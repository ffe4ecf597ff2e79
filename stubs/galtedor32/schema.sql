-- Stand-in for the hotel's SQL Anywhere database Galtedor32, in MariaDB: only the tables, columns and
-- routines that the configuration tools use, shaped from their callers, with a few seed rows.

create table CfgDict (
    Title varchar(128) primary key,
    IntVal int,
    CharVal varchar(1024),
    DateTimeVal datetime,
    Comments varchar(1024)
);

create table USERMESSAGE (
    ID int primary key,
    FromUserID int,
    ToUserID int,
    CreateDate datetime,
    ToldDate datetime,
    DoneDate datetime,
    Subject varchar(255),
    MESSAGEText text
);

create table INTERFACE_KEYCARD_MESSAGE (
    ID int primary key,
    STATUSCODE int,
    ErrorMessage varchar(1024)
);

create table EVENTTABLE (
    EVENTID int,
    ADDITIONAL varchar(1024),
    ForeignADDITIONAL varchar(1024),
    USERLOGIN varchar(128),
    USERNAME varchar(255),
    GUESTNAME varchar(255),
    RESERVID int,
    GROUPMASTERID int,
    BANQRESERVID int
);

create table INTERFACE_MESSAGE (
    INTERFACEID int,
    CODEID int,
    OPERCODE int,
    CHECKINDATE date,
    CHECKOUTDATE date,
    MESSAGESTATUS int
);

create table CRSExportData (
    WEBInterfaceCode int,
    CmdCode int,
    Status int,
    CmdSource varchar(255)
);

create table JURIDICAL_PERSONS (
    ID int primary key,
    ShortName varchar(255)
);

insert into JURIDICAL_PERSONS (ID, ShortName) values
    (1, 'ООО "Гостиница"'),
    (2, 'ООО "Отель-Сервис"'),
    (3, 'ИП Петров');

-- Accounts of the legal entities with the interfaces (ids as in PMSDefinitions' GaltedorInterfaceId).
create table INTERFACE_JURIDICAL_AUTH (
    ID int primary key,
    INTERFACEID int,
    JURIDICALPERSONID int,
    USERLOGIN varchar(255),
    USERPSW varchar(255),
    TITLE varchar(255)
);

insert into INTERFACE_JURIDICAL_AUTH (ID, INTERFACEID, JURIDICALPERSONID, USERLOGIN, USERPSW, TITLE) values
    (1, 143, 1, 'emis-hotel-1', 'secret-one', 'Emis, Hotel I'),
    (2, 143, 2, 'emis-hotel-2', 'secret-two-2', 'Emis, Hotel II'),
    (3, 141, 1, 'trustyou-api-key', 'trustyou-secret', 'TrustYou');

delimiter //

-- Inserts or updates the CfgDict row Title; an empty date text stores NULL.
create function SetCfgDictParam(aTitle varchar(128), aIntVal int, aCharVal varchar(1024),
                                aComment varchar(1024), aDateTime varchar(32)) returns int
begin
    insert into CfgDict (Title, IntVal, CharVal, Comments, DateTimeVal)
    values (aTitle, aIntVal, aCharVal, aComment, nullif(aDateTime, ''))
    on duplicate key update IntVal = aIntVal, CharVal = aCharVal, Comments = aComment,
                            DateTimeVal = nullif(aDateTime, '');
    return 1;
end //

create function SetAuthHotelAdvisor(aLogin varchar(1024), aPassword varchar(1024)) returns int
begin
    return SetCfgDictParam('HotelAdvisorLogin', 0, aLogin, 'HotelAdvisor login', '')
         + SetCfgDictParam('HotelAdvisorPassword', 0, aPassword, 'HotelAdvisor password', '');
end //

create function SetAuthBitrix(aLogin varchar(1024), aPassword varchar(1024), aToken varchar(1024)) returns int
begin
    return SetCfgDictParam('BitrixLogin', 0, aLogin, 'Bitrix login', '')
         + SetCfgDictParam('BitrixPassword', 0, aPassword, 'Bitrix password', '')
         + SetCfgDictParam('BitrixToken', 0, aToken, 'Bitrix token', '');
end //

create function SaveSmtpServerParams(aIp varchar(1024), aPort int, aLogin varchar(1024),
                                     aPsw varchar(1024), aSsl int) returns int
begin
    return SetCfgDictParam('SmtpServerHostIp', 0, aIp, 'SMTP server address', '')
         + SetCfgDictParam('SmtpServerHostPort', aPort, '', 'SMTP server port', '')
         + SetCfgDictParam('SmtpServerLogin', 0, aLogin, 'SMTP login', '')
         + SetCfgDictParam('SmtpServerPsw', 0, aPsw, 'SMTP password', '')
         + SetCfgDictParam('SmtpServerEnableSsl', aSsl, '', 'SMTP over SSL', '');
end //

-- One row, its columns named as PropertySmtpServer's properties.
create procedure GetSMTPConfiguration()
begin
    select (select CharVal from CfgDict where Title = 'SmtpServerHostIp') as ServerHostIp,
           (select IntVal from CfgDict where Title = 'SmtpServerHostPort') as ServerHostPort,
           (select CharVal from CfgDict where Title = 'SmtpServerLogin') as Loggin,
           (select CharVal from CfgDict where Title = 'SmtpServerPsw') as Psw,
           (select IntVal from CfgDict where Title = 'SmtpServerEnableSsl') as EnableSsl;
end //

delimiter ;
