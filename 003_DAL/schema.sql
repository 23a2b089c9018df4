create table Employees (雇员ID integer primary key, 姓名 text, 性别 text, 职务 text, 出生日期 datetime, 邮编 int, 地址 text, 手机 text, 家庭电话 text, 电子邮箱 text, 照片 text, 备注 text);
create table Goods (GID integer primary key, GNum text, GName text, GBuyPrice real, GSalePrice real, GCount int, GSpec text, GUnit text, GJoinTime datetime);
create table kucun (GID integer primary key, GNum text, GName text, GBuyPrice real, GSalePrice real, GCount int, GSpec text, GUnit text, GJoinTime datetime);
create table Sale (ID text, SCount int, SumMoney real, SUser text, SJoinTime text);
create table Supplier (SID integer primary key, SCompany text, SName text, SJob text, SAddress text, SCity text, SArea text, SPost int, SCountry text, SPhone text, SFax text);
create table Manager (UID integer primary key, UserName text, PassWord text, URight text);
