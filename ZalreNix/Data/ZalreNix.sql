-- ZalreNix database for SQLite: tables and lookup rows
CREATE TABLE tbl_KART (NUM INT NOT NULL DEFAULT 0, FIO TEXT COLLATE NOCASE, DATE_BORN DATETIME, SEX TEXT COLLATE NOCASE, IdOBL_BORN INT NOT NULL DEFAULT 0, IdRAJON_BORN INT NOT NULL DEFAULT 0, NP_BORN TEXT COLLATE NOCASE, IdLOCALITY INT NOT NULL DEFAULT 0, PHONE_BORN TEXT COLLATE NOCASE, FioM TEXT COLLATE NOCASE, FioF TEXT COLLATE NOCASE, IdCARE INT NOT NULL DEFAULT 0, IdFAMILY_TYP INT NOT NULL DEFAULT 0, IdOBL_UVZ INT NOT NULL DEFAULT 0, IdRAJON_UVZ INT NOT NULL DEFAULT 0, NUVZ INT NOT NULL DEFAULT 0, CLASS INT NOT NULL DEFAULT 0, KURS INT NOT NULL DEFAULT 0, NP_UVZ TEXT COLLATE NOCASE, IdLEARN_CKRO INT NOT NULL DEFAULT 0, IdLEARN_UVZ INT NOT NULL DEFAULT 0, IdTRANSPORT INT NOT NULL DEFAULT 0, IdTEX_SREDSTVA INT NOT NULL DEFAULT 0, IdINV INT NOT NULL DEFAULT 0, DATE_U DATETIME, DATE_ReU DATETIME, DATE_INB DATETIME, NED TEXT COLLATE NOCASE, DATE_RED DATETIME, OSH TEXT COLLATE NOCASE, Life TEXT COLLATE NOCASE, OSH_Double TEXT COLLATE NOCASE, OSH_Fill TEXT COLLATE NOCASE, OSH_Data TEXT COLLATE NOCASE);
CREATE TABLE tbl_FAMILY (NUM INT NOT NULL DEFAULT 0, FAMILY INT NOT NULL DEFAULT 0);
CREATE TABLE tbl_MOTHER (NUM INT NOT NULL DEFAULT 0, MOTHER INT NOT NULL DEFAULT 0);
CREATE TABLE tbl_FATHER (NUM INT NOT NULL DEFAULT 0, FATHER INT NOT NULL DEFAULT 0);
CREATE TABLE tbl_TUVZ (NUM INT NOT NULL DEFAULT 0, TUVZ INT NOT NULL DEFAULT 0, idVid INT NOT NULL DEFAULT 0);
CREATE TABLE tbl_DIA (NUM INT NOT NULL DEFAULT 0, DIA INT NOT NULL DEFAULT 0, idSubDIA INT NOT NULL DEFAULT 0);
CREATE TABLE tbl_UVZNAME (KOBL INT NOT NULL DEFAULT 0, KRAJON INT NOT NULL DEFAULT 0, NNP INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE SOATO (OB INT NOT NULL DEFAULT 0, KRN INT NOT NULL DEFAULT 0, SEL TEXT COLLATE NOCASE, NAIMENOVAN TEXT COLLATE NOCASE);
CREATE TABLE LOCALITY (NUM INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE CARE (NUM INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE FAMILY_TYP (NUM INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE FAMILY (NUM INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE PARENTS (NUM INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE LSTCKRO (NUM INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE, NAME_P TEXT COLLATE NOCASE);
CREATE TABLE LSTUVZ (NUM INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE INVALIDN (NUM INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE TRANSPORT (NUM INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE TEX_SREDSTVA (NUM INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE TIPUVZ (NUM INT NOT NULL DEFAULT 0, idVid INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE, isShow BIT NOT NULL DEFAULT 0);
CREATE TABLE DIAGNOZ (NUM INT NOT NULL DEFAULT 0, idSubDIA INT NOT NULL DEFAULT 0, NAME TEXT COLLATE NOCASE);
CREATE TABLE Sort (FieldName TEXT COLLATE NOCASE, FieldText TEXT COLLATE NOCASE);
CREATE TABLE search_Personal (Id INT NOT NULL DEFAULT 0, FieldName TEXT COLLATE NOCASE, FieldText TEXT COLLATE NOCASE, TableName TEXT COLLATE NOCASE, TableSprav TEXT COLLATE NOCASE);
CREATE TABLE search_Education (Id INT NOT NULL DEFAULT 0, FieldName TEXT COLLATE NOCASE, FieldText TEXT COLLATE NOCASE, TableName TEXT COLLATE NOCASE, TableSprav TEXT COLLATE NOCASE);
CREATE TABLE search_Diagnoz (Id INT NOT NULL DEFAULT 0, FieldName TEXT COLLATE NOCASE, FieldText TEXT COLLATE NOCASE, TableName TEXT COLLATE NOCASE, TableSprav TEXT COLLATE NOCASE);
CREATE TABLE search_Info (Id INT NOT NULL DEFAULT 0, FieldName TEXT COLLATE NOCASE, FieldText TEXT COLLATE NOCASE, TableName TEXT COLLATE NOCASE, TableSprav TEXT COLLATE NOCASE);
INSERT INTO SOATO VALUES (1,0,'000','Брестская область'),(1,201,'000','Барановичский район'),(1,202,'000','Брестский район'),
(2,0,'000','Витебская область'),(2,201,'000','Витебский район'),(2,202,'000','Оршанский район'),
(3,0,'000','Гомельская область'),(3,201,'000','Гомельский район'),(3,202,'000','Мозырский район'),
(4,0,'000','Гродненская область'),(4,201,'000','Гродненский район'),(4,202,'000','Лидский район'),
(5,0,'000','г. Минск'),(5,201,'000','Ленинский район'),(5,202,'000','Советский район'),
(6,0,'000','Минская область'),(6,201,'000','Борисовский район'),(6,202,'000','Минский район'),
(7,0,'000','Могилевская область'),(7,201,'000','Бобруйский район'),(7,202,'000','Могилевский район');
INSERT INTO tbl_UVZNAME VALUES (1,202,1,'ГУО "Брестский районный ЦКРОиР"'),(1,202,2,'ГУО "Ясли-сад № 3 Брестского района"'),
(5,201,1,'ГУО "Специальная общеобразовательная школа № 10 г. Минска"'),(6,201,1,'ГУО "Средняя школа № 5 г. Борисова"');
INSERT INTO LOCALITY VALUES (1,'Город'),(2,'Село');
INSERT INTO CARE VALUES (1,'Воспитывается в семье'),(2,'Воспитывается в приемной семье'),(3,'Находится на государственном обеспечении');
INSERT INTO FAMILY_TYP VALUES (1,'Полная'),(2,'Неполная');
INSERT INTO FAMILY VALUES (1,'Многодетная'),(2,'Малообеспеченная');
INSERT INTO PARENTS VALUES (1,'Рабочий'),(2,'Служащий'),(3,'Безработный'),(4,'Пенсионер');
INSERT INTO LSTCKRO VALUES (1,'Дошкольное на дому','Дошкольное образование на дому'),(2,'Специальное на дому','Специальное образование на дому'),
(3,'Ранняя помощь','Ранняя комплексная помощь в ЦКРОиР'),(4,'Дошкольная группа','Дошкольная группа в ЦКРОиР'),
(5,'Специальная группа','Специальная группа в ЦКРОиР'),(6,'Коррекционные занятия','Коррекционные занятия в ЦКРОиР'),
(7,'Индивидуальные занятия','Индивидуальные занятия в ЦКРОиР'),(8,'Консультирование','Консультирование в ЦКРОиР');
INSERT INTO LSTUVZ VALUES (1,'Специальная группа УДО'),(2,'Группа интегрированного обучения и воспитания в УДО'),(3,'Обучение на дому (УДО)'),
(4,'Пункт коррекционно-педагогической помощи в УДО'),(5,'Специальный класс УОСО'),(6,'Класс интегрированного обучения и воспитания в УОСО'),
(7,'Обучение на дому (УОСО)'),(8,'Обучение на дому (специальное учреждение)'),(9,'Пункт коррекционно-педагогической помощи в УОСО');
INSERT INTO INVALIDN VALUES (1,'I степень утраты здоровья'),(2,'II степень утраты здоровья'),(3,'III степень утраты здоровья'),(4,'IV степень утраты здоровья');
INSERT INTO TRANSPORT VALUES (1,'Нуждается в подвозе'),(2,'Не нуждается в подвозе');
INSERT INTO TEX_SREDSTVA VALUES (1,'Кресло-коляска'),(2,'Слуховой аппарат'),(3,'Ходунки');
INSERT INTO TIPUVZ VALUES (1,0,'Учреждение дошкольного образования',1),(1,1,'Ясли-сад',1),(1,2,'Детский сад',1),
(2,0,'Специальное учреждение образования',1),(2,2,'Специальный детский сад',1),(2,4,'Специальная общеобразовательная школа',1),(2,6,'Вспомогательная школа',1),(2,8,'ЦКРОиР',1),
(3,0,'Учреждение общего среднего образования',1),(3,1,'Начальная школа',1),(3,2,'Базовая школа',1),(3,3,'Средняя школа',1),
(17,0,'Не посещает учреждение образования',1),(17,1,'Воспитывается в семье',1),(17,2,'Не обучается по состоянию здоровья',1);
INSERT INTO DIAGNOZ VALUES (1,0,'Нарушения слуха'),(1,1,'Глухие'),(1,2,'Слабослышащие'),
(2,0,'Нарушения зрения'),(2,1,'Слепые'),(2,2,'Слабовидящие'),
(3,0,'Тяжелые нарушения речи'),
(4,0,'Нарушения функций опорно-двигательного аппарата'),(4,1,'Детский церебральный паралич'),(4,2,'Другие нарушения'),
(5,0,'Интеллектуальная недостаточность'),(5,1,'Легкая'),(5,2,'Умеренная'),(5,3,'Тяжелая'),
(6,0,'Нарушения психического развития'),(6,1,'Задержка психического развития'),(6,12,'Трудности в обучении');
INSERT INTO Sort VALUES ('NUM','Номер карточки'),('FIO','ФИО ребенка'),('DATE_BORN','Дата рождения'),('DATE_INB','Дата ввода');
INSERT INTO search_Personal VALUES (1,'FIO','ФИО ребенка','tbl_KART',''),(2,'DATE_BORN','Дата рождения','tbl_KART',''),(3,'SEX','Пол ребенка','tbl_KART','SEX'),
(4,'IdOBL_BORN','Область проживания','tbl_KART','SOATO'),(5,'IdRAJON_BORN','Район проживания','tbl_KART','SOATO'),(6,'NP_BORN','Место жительства','tbl_KART',''),
(7,'IdLOCALITY','Местность','tbl_KART','LOCALITY'),(8,'PHONE_BORN','Телефон','tbl_KART',''),(9,'IdCARE','Форма устройства ребенка','tbl_KART','CARE'),
(10,'IdFAMILY_TYP','Категория семьи (тип)','tbl_KART','FAMILY_TYP'),(11,'FAMILY','Категория семьи (соц. положение)','tbl_FAMILY','FAMILY'),
(12,'FioM','ФИО (матери/опекуна)','tbl_KART',''),(13,'FioF','ФИО (отца/опекуна)','tbl_KART',''),
(14,'MOTHER','Статус матери','tbl_MOTHER','PARENTS'),(15,'FATHER','Статус отца','tbl_FATHER','PARENTS');
INSERT INTO search_Education VALUES (16,'IdOBL_UVZ','Область учреждения','tbl_KART','SOATO'),(17,'IdRAJON_UVZ','Район учреждения','tbl_KART','SOATO'),
(18,'NUVZ','Название учреждения','tbl_KART','tbl_UVZNAME'),(19,'NP_UVZ','Адрес учреждения','tbl_KART',''),
(20,'TUVZ','Тип учреждения','tbl_TUVZ','TIPUVZ'),(21,'idVid','Вид учреждения','tbl_VidUVZ','TIPUVZ'),
(22,'CLASS','Класс','tbl_KART',''),(23,'KURS','Курс','tbl_KART',''),
(24,'IdLEARN_CKRO','Форма обучения в ЦКРОиР','tbl_KART','LSTCKRO'),(25,'IdLEARN_UVZ','Форма обучения в других УО','tbl_KART','LSTUVZ');
INSERT INTO search_Diagnoz VALUES (26,'IdTRANSPORT','Средства передвижения','tbl_KART','TRANSPORT'),(27,'IdTEX_SREDSTVA','Тех. средства соц. реабилитации','tbl_KART','TEX_SREDSTVA'),
(28,'IdINV','Инвалидность','tbl_KART','INVALIDN'),(29,'DIA','Общий диагноз','tbl_DIA','DIAGNOZ'),(30,'idSubDIA','Детализированный диагноз','tbl_SubDIA','DIAGNOZ');
INSERT INTO search_Info VALUES (31,'NUM','Номер карточки','tbl_KART',''),(32,'DATE_U','Дата заключения ЦКРОиР','tbl_KART',''),(33,'DATE_ReU','Дата переобследования','tbl_KART',''),
(34,'DATE_INB','Дата ввода','tbl_KART',''),(35,'DATE_RED','Дата корректировки','tbl_KART',''),(36,'Life','Дальнейшее жизнеустройство','tbl_KART',''),
(37,'NED','Примечание','tbl_KART',''),(38,'OSH','Ошибка','tbl_KART','');
CREATE TABLE search_Query (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT COLLATE NOCASE);
CREATE TABLE search_Query_Items (QueryId INT NOT NULL DEFAULT 0, Item0 TEXT COLLATE NOCASE, Item1 TEXT COLLATE NOCASE, Item2 TEXT COLLATE NOCASE, Item3 TEXT COLLATE NOCASE, Item4 TEXT COLLATE NOCASE, Item5 TEXT COLLATE NOCASE, Item6 TEXT COLLATE NOCASE, Item7 TEXT COLLATE NOCASE, Item8 TEXT COLLATE NOCASE);
