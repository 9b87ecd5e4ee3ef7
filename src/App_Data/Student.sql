CREATE TABLE College(C_id TEXT PRIMARY KEY, C_name TEXT);
CREATE TABLE Major(M_id TEXT PRIMARY KEY, M_name TEXT, C_id TEXT);
CREATE TABLE Class(Class_id TEXT PRIMARY KEY, Class_name TEXT, M_id TEXT);
CREATE TABLE Student(S_id TEXT PRIMARY KEY, S_password TEXT, S_name TEXT, S_sex TEXT, S_age INTEGER, Nation TEXT,
 C_id TEXT, C_name TEXT, M_id TEXT, M_name TEXT, Class_id TEXT, Class_name TEXT, Admission TEXT, Address TEXT,
 Ps_id TEXT, Ps_name TEXT, ID_number TEXT, Has_cerdit REAL, Fail_number INTEGER, Phone TEXT, Remark TEXT);
INSERT INTO College VALUES('01','信息学院'),('02','外语学院');
INSERT INTO Major VALUES('0101','计算机','01'),('0102','软件工程','01'),('0201','英语','02');
INSERT INTO Class VALUES('010101','计算机1班','0101'),('010102','计算机2班','0101'),('010201','软件1班','0102'),('020101','英语1班','0201');
INSERT INTO Student VALUES
('2024001',NULL,'张三','男',19,'汉族','01','信息学院','0101','计算机','010101','计算机1班','2024-09-01','北京','02','团员','11010011',30,0,NULL,NULL),
('2024002',NULL,'王小明','男',18,'汉族','01','信息学院','0101','计算机','010102','计算机2班','2024-09-01','上海','01','群众','31010012',28,1,NULL,NULL),
('2024003',NULL,'李明','女',19,'回族','02','外语学院','0201','英语','020101','英语1班','2024-09-01','天津','02','团员','12010023',32,0,NULL,NULL),
('2024004',NULL,'孙七','女',20,'汉族','01','信息学院','0102','软件工程','010201','软件1班','2024-09-01','南京','03','党员','32010024',35,0,NULL,NULL),
('2024005',NULL,'周八','男',19,'满族','01','信息学院','0101','计算机','010101','计算机1班','2024-09-01','沈阳','02','团员','21010035',20,2,NULL,NULL),
('2024006',NULL,'郑六','女',18,'汉族','01','信息学院','0101','计算机','010101','计算机1班','2024-09-01','武汉','01','群众','42010046',25,0,NULL,NULL);
