-- DANZNEH schema on PostgreSQL: schema dbo holds every table that the program reads or writes, so
-- that db.dbo.table names work as written. Safe to load again: nothing that exists is dropped.
create schema if not exists dbo;
set search_path = dbo, public;

-- SQL Server's len(): the length without trailing blanks.
create or replace function dbo.len(text) returns integer language sql immutable as $$ select length(rtrim($1)) $$;

-- Taxpayer register.
create table if not exists evidpopl (
    rodcis numeric(10) not null,
    rc varchar(11) not null default '',
    prav varchar(3) not null default '.F.',
    priezvisko varchar(50) not null default '',
    meno varchar(30) not null default '',
    titul varchar(20) not null default '',
    ulica varchar(50) not null default '',
    rcmanzel varchar(60) not null default ''
);

-- Codes (ks) of each taxpayer for the year.
create table if not exists e_skratka2026 (
    rodcis numeric(10) not null,
    ks varchar(2) not null default '',
    rozdel integer not null default 0
);

-- Residents register.
create table if not exists evidobyv (
    rodcis varchar(11) not null,
    pobyt varchar(1) not null default '',
    datumumrtia date
);

-- Property tax rows read by the split by kind (G_DBBYT, G_DBPOZEMKY, G_DBSTAVBY).
create table if not exists byty (rodcis numeric(10) not null, druh varchar(2) not null default '', p_dan numeric(12,2) not null default 0);
create table if not exists pozemky (rodcis numeric(10) not null, druh varchar(2) not null default '', p_dan numeric(12,2) not null default 0);
create table if not exists stavby (rodcis numeric(10) not null, druh varchar(2) not null default '', p_dan numeric(12,2) not null default 0, free1 varchar(20) not null default '');
