create table if not exists busstop (
    id varchar(10) primary key,
    name varchar(100) not null,
    x real not null,
    y real not null,
    status integer not null
);
create table if not exists busline (
    lineid serial primary key,
    bs1 varchar(10) not null references busstop(id),
    bs2 varchar(10) not null references busstop(id),
    length double precision not null,
    points text not null
);
create table if not exists busroute (
    routeid serial primary key,
    distance double precision not null
);
create table if not exists routestop (
    routeid integer not null references busroute(routeid),
    stt integer not null,
    busstopid varchar(10) not null references busstop(id),
    primary key (routeid, stt)
);
