-- 新規DBファイル作成時に AppDBConnection が実行するテーブル定義
create table Administrator (
    id integer primary key autoincrement,
    name text unique,
    password text
);
-- id 1 は組み込みアカウント。パスワードが空なのでログインには使えない
insert into Administrator (id, name, password) values (1, 'admin', '');

create table Project (
    id integer primary key autoincrement,
    name text
);

create table Measurer (
    'id' text,
    'project-id' integer,
    'name' text,
    'name-kana-initials' text,
    'call-manager-name' text,
    'car-number' text,
    'created-time' text,
    'update-time' text,
    primary key ('id', 'project-id')
);

create table Measure (
    project_id integer,
    alcohol_value real,
    alcohol_unit integer,
    sender_mail text,
    measure_date text,
    measurer_id text,
    measurer_name text,
    measurer_roma_name text,
    measurement_location text,
    vehicle_number text,
    verifier_name text,
    operation_manager_name text,
    measurement_type_1 integer,
    measurerement_type_2 integer,
    measurement_method integer,
    device_measurement_times integer,
    sickness_fatigue_and_lack_of_sleep integer,
    daily_check integer,
    instructions text,
    other_information text,
    traffic_and_road_conditions text,
    notification_to_alternate_driver text,
    is_need_alert integer,
    is_need_maintenance integer,
    unique (project_id, measurer_id, measure_date)
);

create table ApplicationSetting (
    'project-id' integer,
    'id' integer,
    'type' integer,
    'name' text,
    'value' integer,
    primary key ('project-id', 'id', 'type')
);

create table MailSettings (
    project_id integer primary key,
    port integer,
    mail_server text,
    password text,
    mail_address text,
    account text,
    created_time text,
    update_time text
);

create table ReadMails (
    projectId integer,
    mail_server text,
    UID text
);
