-- Banco de dados da biblioteca DraleZo (AcessoDados), lido por psql como superusuario.
-- Nome do banco, usuario e servidor iguais aos do confprosol.xml (BancoDados, Acesso, IPLocal).
SELECT 'CREATE ROLE dralezo LOGIN' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'dralezo')\gexec
SELECT 'CREATE DATABASE dralezo OWNER dralezo' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'dralezo')\gexec
\c dralezo
SET client_min_messages = warning;
SET ROLE dralezo;
CREATE SCHEMA IF NOT EXISTS cadastros_ceps;
CREATE TABLE IF NOT EXISTS cadastros_ceps.cidades (
    id integer PRIMARY KEY,
    nome varchar(100) NOT NULL
);
CREATE TABLE IF NOT EXISTS cadastros_ceps.estados_cidades (
    id_est integer NOT NULL,
    id_cid integer NOT NULL
);
