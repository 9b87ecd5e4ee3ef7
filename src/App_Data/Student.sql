CREATE TABLE College(C_id PRIMARY KEY, C_name);
CREATE TABLE Major(M_id PRIMARY KEY, M_name, C_id);
CREATE TABLE Class(Class_id PRIMARY KEY, Class_name, M_id);
CREATE TABLE Student(S_id PRIMARY KEY, S_password, S_name, S_sex, S_age INTEGER, Nation,
 C_id, C_name, M_id, M_name, Class_id, Class_name, Admission, Address,
 Ps_id, Ps_name, ID_number TEXT, Has_cerdit REAL, Fail_number INTEGER, Phone, Remark);
INSERT INTO College VALUES('01','信息学院'),('02','外语学院');
INSERT INTO Major VALUES('0101','计算机','01'),('0102','软件工程','01'),('0201','英语','02');
INSERT INTO Class VALUES('010101','计算机1班','0101'),('010102','计算机2班','0101'),('010201','软件1班','0102'),('020101','英语1班','0201');
INSERT INTO Student SELECT column1,NULL,column2,column3,column4,'汉族',C_id,C_name,M_id,M_name,Class_id,Class_name,'2024-09-01','北京','02','团员',NULL,30,0,NULL,NULL
FROM (VALUES('2024001','张三','男',19,'010101'),('2024002','王小明','男',18,'010102'),
('2024003','李明','女',19,'020101'),('2024004','孙七','女',20,'010201'),
('2024005','周八','男',19,'010101')) JOIN Class ON Class_id=column5 JOIN Major USING(M_id) JOIN College USING(C_id);
