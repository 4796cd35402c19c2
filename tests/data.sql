insert into tb_kc values (1, '计算机基础');
insert into tb_ksj values (1, '试卷一', 1, '正式');
insert into tb_ksCc values (1, '第一场', 1, '2030-01-02 09:00:00', 90, true);
insert into tb_stu values (1, '1001', '张三', null), (2, '1002', '李四', 'li.jpg'), (3, '1003', '王五', null), (4, '1004', '赵六', null);
insert into tb_ksCcToStu (ksCcID, stuID, isFinished, lockIP) values (1, 1, false, null), (1, 2, false, null), (1, 3, true, null), (1, 4, false, '192.0.2.9');
update tb_option set ksSm = '第一条' || char(13, 10) || '第二条';
insert into tb_czt values (1, '<p>打开 <b>a.doc</b></p>');
