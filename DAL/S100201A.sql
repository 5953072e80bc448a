create table Students (SCode int not null primary key, SName nvarchar(50));
create table Score (StudentID int not null, Score float);
