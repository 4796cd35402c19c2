-- The exam site's database in its plainest form: what the student pages read and write.
create table tb_kc (kcID integer primary key, kcName text);
create table tb_ksj (ksjID integer primary key, ksjName text, kcID integer, ksjXz text);
create table tb_ksCc (ksCcID integer primary key, ksCcName text, ksjID integer, beginTime datetime, minutes integer, isActive boolean default false);
create table tb_stu (stuID integer primary key, stuKsNo text, stuName text, stuPhoto text);
create table tb_ksCcToStu (ksCcID integer, stuID integer, isFinished boolean default false, lockIP text, loginIP text, loginHost text);
create table tb_option (isAutoBindIP boolean, ksSm text);
create table tb_czt (cztID integer primary key, cztQuestion text);
create view viw_ksCc as select c.*, ksjName, ksjXz, kcName from tb_ksCc c join tb_ksj using (ksjID) join tb_kc using (kcID);
create view viw_KsCcToStu as select t.*, stuKsNo, stuName, stuPhoto from tb_ksCcToStu t join tb_stu using (stuID);
insert into tb_option values (false, '请遵守考场纪律。');
