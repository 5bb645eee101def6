-- DANZNEH schema on PostgreSQL: schema dbo holds every table that the program reads or writes, so
-- that db.dbo.table names work as written. Safe to load again: nothing that exists is dropped.
-- Text columns are not null default ''; flags are the text '.T.'/'.F.' and dates the text
-- dd.mm.yyyy, as the code writes them. Tables filled by positional inserts keep the inserts' column
-- order (names of columns that nothing reads by name are taken from the values the code puts there).
-- Year tables: G_ROK 2026, the year before (G_ROK_PREDCH 2025) where the code reads it, and the
-- years the code names literally.
create schema if not exists dbo;
set search_path = dbo, public;

-- SQL Server's functions and operators that the given SQL uses and PostgreSQL lacks.
-- len(): the length without trailing blanks.
create or replace function dbo.len(text) returns integer language sql immutable as $$ select length(rtrim($1)) $$;
-- "+" between strings, and rtrim of a number (SQL Server converts the number to text).
do $$ begin
  if not exists (select 1 from pg_operator where oprname = '+' and oprleft = 'text'::regtype and oprright = 'text'::regtype)
  then create operator dbo.+ (leftarg = text, rightarg = text, function = textcat); end if;
end $$;
create or replace function dbo.rtrim(numeric) returns text language sql immutable as $$ select $1::text $$;
-- convert(datetime, x, 103|104|113): the text dd.mm.yyyy (or dd/mm/yyyy), or "dd Mon yyyy hh:mi:ss:mmm".
create or replace function dbo.cdatetime(text) returns timestamp language sql immutable as $$
  select (case when $1 ~ '[A-Za-z]' then to_timestamp($1, 'DD Mon YYYY HH24:MI:SS:MS') else to_timestamp($1, 'DD.MM.YYYY HH24:MI:SS') end)::timestamp $$;
-- [GCryptZdroj].dbo.Crypt(text, key): the installation's symmetric cipher of birth numbers and
-- e-mails (Crypt(Crypt(x,k),k) = x). Here: each digit d becomes (k-d) mod 10 and each letter
-- likewise within its alphabet; other characters stay.
create or replace function dbo.crypt(text, integer) returns text language sql immutable as $$
  select translate($1, '0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ',
    (select string_agg(chr(b + (($2 - i) % m + m) % m), '' order by o, i)
       from (values (1, 48, 10), (2, 97, 26), (3, 65, 26)) v(o, b, m), generate_series(0, m - 1) i)) $$;

-- Taxpayer register (47 columns: the order of the e-filings import's insert).
create table if not exists evidpopl (
    tmst varchar(30) not null default '', rodcis numeric(10) not null, zdroj varchar(20) not null default '',
    meno varchar(50) not null default '', titul varchar(20) not null default '',
    ulica varchar(50) not null default '', cislo numeric(8) not null default 0, psc varchar(10) not null default '',
    mesto varchar(50) not null default '', stat varchar(30) not null default '',
    telefon varchar(30) not null default '', fax varchar(30) not null default '',
    p_psc varchar(10) not null default '', p_cislo varchar(10) not null default '', p_mesto varchar(50) not null default '',
    p_ulica varchar(50) not null default '', p_stat varchar(30) not null default '',
    ico_dph varchar(30) not null default '', datplatztp varchar(30) not null default '', pozn varchar(100) not null default '',
    ucet varchar(60) not null default '', banka varchar(60) not null default '', forma varchar(20) not null default '',
    rc varchar(30) not null default '', prav varchar(3) not null default '.F.', rok varchar(4) not null default '',
    priezvisko varchar(100) not null default '', rodcis_m numeric(10) not null default 0, priezv_bd varchar(100) not null default '',
    datum_podania varchar(100) not null default '', supcis numeric(8) not null default 0, doplnok varchar(50) not null default '',
    email1 varchar(60) not null default '', email2 varchar(60) not null default '',
    cislo1 numeric(13,2) not null default 0, cislo2 numeric(13,2) not null default 0, person_id varchar(60) not null default '',
    cislo3 numeric(13,2) not null default 0, icdph varchar(30) not null default '', dic varchar(30) not null default '',
    kontakt varchar(60) not null default '', volne varchar(60) not null default '', idgovis varchar(100) not null default '',
    idca varchar(20) not null default '', rcmanzel varchar(60) not null default '', ztp varchar(3) not null default '.F.',
    datnar varchar(20) not null default ''
);
create table if not exists email (
    tmst varchar(30) not null default '', email varchar(100) not null default '', zaradenie varchar(60) not null default '',
    pracovisko varchar(60) not null default '', opravnenie varchar(60) not null default '', druh_prav_for varchar(60) not null default '',
    cp_tych varchar(60) not null default '', poradie varchar(60) not null default ''
);
create table if not exists zastupca (
    tmst varchar(30) not null default '', tmst_evid varchar(30) not null default '', meno varchar(50) not null default '',
    priezvisko varchar(50) not null default '', titul varchar(20) not null default '', titul_za varchar(20) not null default '',
    ulica varchar(50) not null default '', cislo_or varchar(10) not null default '', cislo numeric(8) not null default 0,
    psc numeric(6) not null default 0, mesto varchar(50) not null default '', stat varchar(30) not null default '',
    telefon varchar(30) not null default '', email varchar(100) not null default ''
);
create table if not exists fakt_adresa (
    rodcis numeric(10) not null, ks varchar(5) not null default '', ulica varchar(50) not null default '', psc varchar(10) not null default '',
    mesto varchar(50) not null default '', f_stat varchar(30) not null default '', meno varchar(100) not null default ''
);

-- Codes (ks) of each taxpayer for the year (G_DBESKRATKA).
create table if not exists e_skratka2026 (
    rodcis numeric(10) not null,
    ks varchar(2) not null default '',
    rozdel integer not null default 0
);

-- Residents register (G_EVIDOBYV.dbo.evidobyv).
create table if not exists evidobyv (
    rodcis varchar(11) not null, pobyt varchar(1) not null default '', datumumrtia date,
    priezvisko varchar(50) not null default '', meno varchar(50) not null default '', datum_nar varchar(10) not null default '',
    trv_ulica varchar(50) not null default '', trv_cislo_or numeric(6) not null default 0, trv_cislo_or1 varchar(5) not null default '',
    trv_cislo_sup numeric(6) not null default 0, trv_cislo_bytu varchar(10) not null default ''
);

-- Property tax rows read by the split by kind (G_DBBYT, G_DBPOZEMKY, G_DBSTAVBY).
create table if not exists byty (rodcis numeric(10) not null, druh varchar(2) not null default '', p_dan numeric(12,2) not null default 0);
create table if not exists pozemky (rodcis numeric(10) not null, druh varchar(2) not null default '', p_dan numeric(12,2) not null default 0);
create table if not exists stavby (rodcis numeric(10) not null, druh varchar(2) not null default '', p_dan numeric(12,2) not null default 0, free1 varchar(20) not null default '');
-- The year's property tables as the e-filings list reads them.
create table if not exists byt2026 (
    tmst varchar(30) not null default '', rodcis numeric(10) not null, pov_rodcis numeric(10) not null default 0, ks varchar(5) not null default '',
    priezvisko varchar(100) not null default '', id_upvs varchar(60) not null default '', typ_ws varchar(10) not null default '',
    popis_ws varchar(100) not null default '', datumnotifikacie varchar(30) not null default ''
);
create table if not exists stavby2026 (like byt2026 including defaults);
create table if not exists pozemky2026 (like byt2026 including defaults);

-- Dog tax: the declarations (pes) and the dogs (sub_PES, G_DBPES = PES2026), in the import's order.
create table if not exists pes2026 (
    tmst varchar(30) not null default '', rodcis numeric(10) not null, poradie numeric(5) not null default 0,
    priezvisko varchar(100) not null default '', ks varchar(5) not null default '', prav varchar(3) not null default '.F.',
    ztp varchar(3) not null default '.F.', vlastnik varchar(3) not null default '.F.', drzitel varchar(3) not null default '.F.',
    zaklad numeric(13,2) not null default 0, pozn varchar(250) not null default '',
    p_dan numeric(13,2) not null default 0, uhrp_dan numeric(13,2) not null default 0, zvysp_dan numeric(13,2) not null default 0,
    pokuty numeric(13,2) not null default 0, uhrpok numeric(13,2) not null default 0, zvyspok numeric(13,2) not null default 0,
    spolu numeric(13,2) not null default 0, datumod varchar(10) not null default '', datumdo varchar(10) not null default '',
    pozn1 varchar(50) not null default '', pozn2 varchar(50) not null default ''
);
create table if not exists sub_pes2026 (
    tmst varchar(30) not null default '', porcis numeric(5) not null default 0, rodcis numeric(10) not null, rodcis1 numeric(5) not null default 0,
    priezvisko varchar(100) not null default '', znamka varchar(20) not null default '', chovpr varchar(100) not null default '',
    druh varchar(60) not null default '', typ_majit varchar(60) not null default '', meno_psa varchar(40) not null default '',
    farba varchar(40) not null default '', dat_narpsa varchar(10) not null default '', cip varchar(40) not null default '',
    drzanie_od varchar(10) not null default '', pohlavie varchar(10) not null default '', rok_nar varchar(10) not null default '',
    datumod varchar(10) not null default '', datumdo varchar(10) not null default '',
    p_dan numeric(13,2) not null default 0, uhrp_dan numeric(13,2) not null default 0, ztp varchar(3) not null default '.F.',
    ulava numeric(13,2) not null default 0, oslobodeny varchar(3) not null default '.F.', rok varchar(4) not null default '',
    pokuty numeric(13,2) not null default 0, datum_ukonc varchar(10) not null default '', posl varchar(20) not null default '',
    pozn1 varchar(50) not null default '', pozn2 varchar(50) not null default '', pozn3 varchar(50) not null default '',
    ucel varchar(100) not null default '', vek varchar(20) not null default '', miestoza varchar(100) not null default '',
    typistrba varchar(3) not null default '.F.', pistyp varchar(10) not null default '', cislo1 numeric(13,2) not null default 0,
    cislo2 numeric(13,2) not null default 0, pozn4 varchar(50) not null default '',
    popis_ws varchar(100) not null default '', typ_ws varchar(10) not null default '', id_upvs varchar(60) not null default '',
    datumpodania varchar(100) not null default '', caspodania varchar(100) not null default '', formavystupu varchar(30) not null default '',
    datumprevzatia varchar(10) not null default '', datumnotifikacie varchar(30) not null default '',
    velrifen numeric(13,2) not null default 0, id serial
);

-- E-filings: codes, access per format, the mail registry, documents.
create table if not exists kody (
    kod varchar(20) not null default '', kod_posta varchar(20) not null default '', podmienka varchar(250) not null default '', rozne varchar(100) not null default ''
);
create table if not exists cispristup (
    a_rok varchar(4) not null default '', format varchar(30) not null default '', ksymbol varchar(5) not null default '', typ_ws varchar(100) not null default ''
);
alter table cispristup add column if not exists popis_ws varchar(100) not null default '', add column if not exists typ_rb varchar(100) not null default '';
create table if not exists r_zaznam (
    id_ex_posta varchar(100) not null default '', pridelene_komu varchar(60) not null default '', vybavuje_kto varchar(60) not null default '',
    rok_dennik numeric(4) not null default 0, evc_zaznam_rok numeric(10) not null default 0,
    evidovane_dna varchar(10) not null default '', evidovane_dna_cas varchar(10) not null default ''
);
alter table r_zaznam alter column rok_dennik drop default, alter column rok_dennik type numeric(4) using nullif(rok_dennik::text, '')::numeric,
    alter column rok_dennik set default 0;
create table if not exists dms_metadata_ext (iddms numeric(10) not null, jeformular numeric(1) not null default 0);

-- Sewage fee (STOCNE<year>, 43 columns in the order of the spreadsheet import's positional insert:
-- the new row's single period obdobie1od/do with its readings pocstav/konstav and fee p_dan1).
create table if not exists stocne2026 (
    tmst varchar(30) not null default '', rodcis numeric(10) not null, dico varchar(20) not null default '', priezvisko varchar(100) not null default '',
    ks varchar(5) not null default '', prav varchar(3) not null default '.F.', rodcis1 numeric(5) not null default 0, pozn varchar(250) not null default '',
    datvyst varchar(10) not null default '', splatnost varchar(11) not null default '',
    mnozstvo numeric(13,3) not null default 0, jedcena numeric(13,4) not null default 0, p_dan numeric(13,2) not null default 0,
    obdobie2od varchar(10) not null default '', obdobie1 varchar(30) not null default '',
    pocstav1 numeric(13,3) not null default 0, uhrp_dan numeric(13,2) not null default 0, spolu numeric(13,2) not null default 0,
    zvysp_dan numeric(13,2) not null default 0, pokuty numeric(13,2) not null default 0, konstav1 numeric(13,3) not null default 0,
    obdobie2do varchar(10) not null default '', uhrpok numeric(13,2) not null default 0, jedcena1 numeric(13,4) not null default 0,
    p_dan1 numeric(13,3) not null default 0, zvyspok numeric(13,2) not null default 0, pocstav numeric(13,3) not null default 0,
    mnozstvo1 numeric(13,2) not null default 0, konstav numeric(13,3) not null default 0, p_dan2 numeric(13,2) not null default 0,
    obdobie1od varchar(30) not null default '', obdobie1do varchar(30) not null default '', bvs1 varchar(100) not null default '',
    obdobie3od varchar(30) not null default '', obdobie3do varchar(10) not null default '', stav varchar(30) not null default '',
    pocstav2 numeric(13,3) not null default 0, mnozstvo2 numeric(13,3) not null default 0, jedcena2 numeric(13,4) not null default 0,
    konstav2 numeric(13,3) not null default 0, p_dan3 numeric(13,2) not null default 0, obdobie varchar(30) not null default '',
    om varchar(30) not null default ''
);
-- Tables made with the periods' columns in each other's places get their names swapped.
do $$ declare t text; p text[]; begin
  for t in select table_name from information_schema.columns where table_schema = 'dbo' and table_name ~ '^stocne\d{4}$' and column_name = 'obdobie1od' and ordinal_position = 14 loop
    foreach p slice 1 in array array[['obdobie1od', 'obdobie2od'], ['obdobie1do', 'obdobie2do'], ['pocstav', 'pocstav1'], ['konstav', 'konstav1'], ['mnozstvo1', 'p_dan1']] loop
      execute format('alter table %1$I rename %2$I to x_; alter table %1$I rename %3$I to %2$I; alter table %1$I rename x_ to %3$I', t, p[1], p[2]);
    end loop;
  end loop;
end $$;
-- Rates with the four decimals the code writes, also in tables made before.
do $$ declare t text; begin
  for t in select table_name from information_schema.columns where table_schema = 'dbo' and table_name ~ '^stocne\d{4}$' and column_name = 'jedcena' and numeric_scale = 3 loop
    execute format('alter table %I alter jedcena type numeric(13,4), alter jedcena1 type numeric(13,4), alter jedcena2 type numeric(13,4)', t);
  end loop;
end $$;
create table if not exists stocne2024 (like stocne2026 including defaults);
create table if not exists stocne2023 (like stocne2026 including defaults);
-- The water company's readings imported from its spreadsheet (BVS_EXCEL_<year>_<n>). The reading
-- dates are the text yyyy-mm-dd (SQL Server's date as the program reads it); idexcel1 holds a status.
create table if not exists bvs_excel_2026_1 (
    idexcel numeric(10) not null default 0, odbernemiesto varchar(30) not null default '', excelrodcis numeric(10) not null default 0,
    idexcel1 varchar(10) not null default '', idexcel2 varchar(10) not null default '', zakaznik varchar(100) not null default '',
    ulicaom varchar(60) not null default '', cislodomu varchar(20) not null default '', mestoom varchar(60) not null default '',
    vodomer varchar(30) not null default '', cisloparcely varchar(30) not null default '', datumodpoctuod varchar(10), datumodpoctudo varchar(10),
    stavod varchar(20) not null default '', stavdo varchar(20) not null default '',
    dovododpoctuodpopis varchar(60) not null default '', dovododpoctudopopis varchar(60) not null default ''
);
create table if not exists bvs_excel_2024_1 (like bvs_excel_2026_1 including defaults);
create table if not exists bvs_excel_2023_1 (like bvs_excel_2026_1 including defaults);
create table if not exists bvs_excel_2023_2 (like bvs_excel_2026_1 including defaults);
do $$ declare t text; begin
  foreach t in array array['bvs_excel_2026_1', 'bvs_excel_2024_1', 'bvs_excel_2023_1', 'bvs_excel_2023_2'] loop
    execute format('alter table %I alter datumodpoctuod type varchar(10) using left(datumodpoctuod::text, 10), alter datumodpoctudo type varchar(10) using left(datumodpoctudo::text, 10),'
      ' alter idexcel1 drop default, alter idexcel1 type varchar(10), alter idexcel1 set default '''', alter idexcel2 drop default, alter idexcel2 type varchar(10), alter idexcel2 set default ''''', t);
  end loop;
end $$;

-- Nursery (JASLE<year>).
create table if not exists jasle2026 (
    tmst varchar(30) not null default '', rodcis numeric(10) not null, rodcis1 numeric(5) not null default 0, priezvisko varchar(100) not null default '',
    ks varchar(5) not null default '', prav varchar(3) not null default '.F.', zariadenie varchar(60) not null default '', ubytkap numeric(8,3) not null default 0,
    p_dan numeric(13,2) not null default 0, uhrp_dan numeric(13,2) not null default 0, zvysp_dan numeric(13,2) not null default 0,
    spolu numeric(13,2) not null default 0, celkom numeric(5) not null default 0, pozn varchar(250) not null default '',
    d_meno varchar(50) not null default '', d_priezvisko varchar(50) not null default '', d_rc varchar(11) not null default '',
    d_ulica varchar(50) not null default '', d_psc varchar(10) not null default '', d_mesto varchar(50) not null default ''
);
do $$ begin for i in 1..12 loop
  execute format('alter table dbo.jasle2026 add column if not exists datumod%1$s varchar(10) not null default '''', add column if not exists datumdo%1$s varchar(10) not null default '''', '
    'add column if not exists pausal%1$s numeric(8,3) not null default 0, add column if not exists strava%1$s numeric(8,3) not null default 0, '
    'add column if not exists pocdni%1$s numeric(5) not null default 0, add column if not exists celkom%1$s numeric(7,2) not null default 0, '
    'add column if not exists saldo%1$s numeric(13,2) not null default 0, add column if not exists uhrady%1$s numeric(13,2) not null default 0', i);
  -- the day counts are written as numbers (they were text before)
  if (select data_type from information_schema.columns where table_schema = 'dbo' and table_name = 'jasle2026' and column_name = 'pocdni' || i) <> 'numeric' then
    execute format('alter table dbo.jasle2026 alter column pocdni%1$s drop default, alter column pocdni%1$s type numeric(5) using coalesce(nullif(trim(pocdni%1$s), ''''), ''0'')::numeric, '
      'alter column pocdni%1$s set default 0', i);
  end if;
end loop; end $$;
-- The nursery fee's instalments: one a month of a record (tmst).
create table if not exists splatky (
    tmst varchar(30) not null default '', rodcis numeric(10) not null default 0, rodcis1 numeric(5) not null default 0,
    mesiac numeric(2) not null default 0, suma numeric(13,2) not null default 0
);
-- Payments (G_DBUHRADY): of a payer's fee record (rodcis, rodcis1), paid on datprev.
create table if not exists uhrady2026 (
    id serial, rodcis numeric(10) not null default 0, rodcis1 numeric(5) not null default 0, kspopl varchar(5) not null default '',
    suma numeric(13,2) not null default 0, datprev varchar(10) not null default ''
);

-- Waste fee (ODPADY<year>) and bio-waste (BIOODPADY<year>, the same columns).
create table if not exists odpady2026 (
    tmst varchar(30) not null default '', rodcis numeric(10) not null, rodcis1 numeric(5) not null default 0, priezvisko varchar(100) not null default '',
    ks varchar(5) not null default '', prav varchar(3) not null default '.F.', ulica varchar(60) not null default '', supcis varchar(10) not null default '',
    cbytu varchar(10) not null default '', datvyst varchar(10) not null default '', od1 varchar(10) not null default '', do1 varchar(10) not null default '',
    typ_odpad varchar(10) not null default '', druh varchar(10) not null default '', pocet numeric(8,2) not null default 0,
    lozkokap numeric(10) not null default 0, mnozstvo numeric(13,3) not null default 0, stolicky numeric(8) not null default 0,
    sadzba numeric(13,4) not null default 0, p_dan numeric(13,2) not null default 0, uhrp_dan numeric(13,2) not null default 0,
    zvysp_dan numeric(13,2) not null default 0, pokuty numeric(13,2) not null default 0, uhrpok numeric(13,2) not null default 0,
    zvyspok numeric(13,2) not null default 0, spolu numeric(13,2) not null default 0, sadzba1 numeric(13,4) not null default 0,
    poceta numeric(8,2) not null default 0, pocetb numeric(8,2) not null default 0, povpopl numeric(13,2) not null default 0,
    ulava numeric(13,2) not null default 0, poplnadoba numeric(13,2) not null default 0, popluloz numeric(13,2) not null default 0,
    poplatok numeric(13,2) not null default 0, datstorno varchar(10) not null default '', pozn varchar(250) not null default '',
    druhnadoby varchar(30) not null default '', korekcia varchar(3) not null default '.F.', id_ulica numeric(10) not null default 0,
    id_upvs varchar(60) not null default '', typ_ws varchar(10) not null default '', popis_ws varchar(100) not null default '',
    datumpodania varchar(100) not null default '', caspodania varchar(100) not null default '', formavystupu varchar(30) not null default '',
    datumprevzatia varchar(10) not null default '', datumnotifikacie varchar(30) not null default ''
);
create table if not exists bioodpady2026 (like odpady2026 including defaults);
-- The persons of a waste fee row (10 values in the insert's order, then the list's id).
create table if not exists odpady_zoznam2026 (
    vla_tmst varchar(30) not null default '', priezv varchar(50) not null default '', meno varchar(50) not null default '',
    datnar varchar(10) not null default '', rc varchar(11) not null default '', ulica varchar(60) not null default '',
    poznamka varchar(60) not null default '', datumod1 varchar(10) not null default '', datumdo1 varchar(10) not null default '',
    zapocitaj varchar(1) not null default '', idzoznam serial
);
create table if not exists koef (
    rok varchar(4) not null default '', skratka varchar(10) not null default '', popis varchar(100) not null default '',
    param1 numeric(13,4) not null default 0, param2 numeric(13,4) not null default 0, ppodn numeric(13,4) not null default 0
);
create table if not exists esona_nadoby (idodpadovanadoba numeric(10) not null, stav varchar(1) not null default '');
create table if not exists esona_nadoby1 (idodpadovanadoba numeric(10) not null default 0, tmstodpady varchar(30) not null default '');
create table if not exists esona_nehnutelnosti (idnehnutelnost numeric(10) not null, stav varchar(1) not null default '');
create table if not exists esona_nehnutelnosti1 (idnehnutelnost numeric(10) not null default 0, tmstodpady varchar(30) not null default '');

-- Public space (VEREJDK<year>; the year before is copied from).
create table if not exists verejdk2026 (
    tmst varchar(30) not null default '', rodcis numeric(10) not null, rodcis1 numeric(5) not null default 0, priezvisko varchar(100) not null default '',
    ks varchar(5) not null default '', prav varchar(3) not null default '.F.', r_z varchar(30) not null default '', dat_roz date,
    vyuzitie varchar(100) not null default '', umiestnenie varchar(100) not null default '', ciskon varchar(30) not null default '',
    ztp varchar(3) not null default '.F.', korekcia varchar(3) not null default '.F.', druh varchar(10) not null default '', popis varchar(100) not null default '',
    ziadost date, splatnost date, zrusenie varchar(3) not null default '.F.',
    vymera numeric(13,2) not null default 0, vymera1 numeric(13,2) not null default 0, datumod date,
    datumdo date, dni numeric(5) not null default 0, sadzba numeric(13,4) not null default 0,
    ma_dat numeric(13,2) not null default 0, fyz_sadzba numeric(13,4) not null default 0, fyz_ma_dat numeric(13,2) not null default 0,
    perc numeric(8,2) not null default 0, ulava numeric(13,2) not null default 0, p_dan numeric(13,2) not null default 0,
    pokuty numeric(13,2) not null default 0, uhrp_dan numeric(13,2) not null default 0, uhrpok numeric(13,2) not null default 0,
    zvysp_dan numeric(13,2) not null default 0, zvyspok numeric(13,2) not null default 0, spolu numeric(13,2) not null default 0,
    pozn varchar(250) not null default '', spz varchar(20) not null default '',
    ep_dan numeric(13,2) not null default 0, euhrp_dan numeric(13,2) not null default 0, espolu numeric(13,2) not null default 0,
    pocetpriloh numeric(5) not null default 0, id_upvs varchar(60) not null default '', typ_ws varchar(10) not null default '',
    popis_ws varchar(100) not null default '', datumpodania varchar(100) not null default '', caspodania varchar(100) not null default '',
    formavystupu varchar(30) not null default '', datumprevzatia varchar(10) not null default '', datumnotifikacie varchar(30) not null default ''
);
create table if not exists verejdk2025 (like verejdk2026 including defaults);
-- The window reads and writes its dates as dates (tables made when they were text are changed).
do $$ declare t text; c text; begin
  foreach t in array array['verejdk2026','verejdk2025'] loop foreach c in array array['dat_roz','ziadost','splatnost','datumod','datumdo'] loop
    execute format('alter table dbo.%1$s alter %2$s drop default, alter %2$s drop not null, alter %2$s type date using nullif(trim(%2$s::text),'''')::date', t, c);
  end loop; end loop;
end $$;
-- Fines (G_RokPodmienka and G_KSPodmienkaIbaKS name rok and ks).
create table if not exists pokuty (
    tmst varchar(30) not null default '', rok varchar(4) not null default '', rodcis numeric(10) not null, rodcis1 numeric(5) not null default 0,
    ks varchar(5) not null default ''
);

-- Contracts (ZMLUVY<year>), their addenda (zml_dodatky<year>, 11 values in the insert's order) and kinds.
create table if not exists zmluvy2026 (
    tmst varchar(30) not null default '', rodcis numeric(10) not null, rodcis1 numeric(5) not null default 0, priezvisko varchar(100) not null default '',
    ks varchar(5) not null default '', prav varchar(3) not null default '.F.', evc varchar(30) not null default '', predmet varchar(250) not null default '',
    druh varchar(10) not null default '', vymera numeric(13,2) not null default 0, sadzba numeric(8,3) not null default 0,
    p_dan numeric(13,2) not null default 0, uhrp_dan numeric(13,2) not null default 0, zvysp_dan numeric(13,2) not null default 0,
    pokuty numeric(13,2) not null default 0, uhrpok numeric(13,2) not null default 0, zvyspok numeric(13,2) not null default 0,
    spolu numeric(13,2) not null default 0, platnod varchar(10) not null default '', platndo varchar(10) not null default '',
    pozn varchar(250) not null default '', zpnazov varchar(100) not null default '', zpico varchar(20) not null default '',
    zpulica varchar(60) not null default '', zpmesto varchar(60) not null default '', parccislo varchar(60) not null default '',
    platzml varchar(10) not null default '', celk_cena numeric(13,2) not null default 0, perc1 numeric(8,2) not null default 0,
    perc2 numeric(8,2) not null default 0, pov_evc varchar(30) not null default '', pov_dat varchar(10) not null default '',
    pov_ucel varchar(100) not null default '', zpico1 varchar(20) not null default '', zpmesto1 varchar(60) not null default '',
    zpnazov1 varchar(100) not null default '', zpulica1 varchar(60) not null default '', prev_prav varchar(100) not null default '',
    korekcia varchar(3) not null default '.F.', cis_druh varchar(10) not null default '', popis_druh varchar(100) not null default '',
    oddelenie varchar(60) not null default '', dat_podpis varchar(10) not null default '', dodatok varchar(3) not null default '.F.',
    ep_dan numeric(13,2) not null default 0, euhrp_dan numeric(13,2) not null default 0, espolu numeric(13,2) not null default 0,
    id_ulica numeric(10) not null default 0
);
do $$ begin for i in 1..12 loop
  execute format('alter table dbo.zmluvy2026 add column if not exists cfaktury%s varchar(30) not null default ''''', i);
end loop; end $$;
create table if not exists zml_dodatky2026 (
    tmst varchar(30) not null default '', tmst_zml varchar(30) not null default '', evc numeric(10) not null default 0,
    rodcis1 numeric(5) not null default 0, dat_podpis varchar(10) not null default '', prev_prav varchar(100) not null default '',
    popis_druh varchar(100) not null default '', parccislo varchar(60) not null default '', perc2 numeric(8,2) not null default 0,
    pov_ucel varchar(100) not null default '', dodatok varchar(3) not null default ''
);
create table if not exists ciszml (druh varchar(10) not null default '', popis varchar(100) not null default '');

-- The work journal (the shell's P_Zurnal): one row per change.
create table if not exists zurnal (
    cas timestamp not null default now(), tmst varchar(30) not null default '', kod varchar(20) not null default '',
    rodcis numeric(10) not null default 0, akcia varchar(1) not null default '', modul varchar(1) not null default '',
    tabulka varchar(50) not null default '', nova numeric(13,2) not null default 0, stara numeric(13,2) not null default 0
);
