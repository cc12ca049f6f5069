-- Stand-in for the maker's licence server (database prosolnfp, table libera), lido por psql
-- como superusuario no PostgreSQL local. Keeps every code and name sent, and always refuses:
-- a trigger sets liberar to false on every insert and update, whatever the client writes.
SELECT 'CREATE ROLE servidor LOGIN PASSWORD ''<password>''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'servidor')\gexec
SELECT 'CREATE DATABASE prosolnfp OWNER servidor' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'prosolnfp')\gexec
\c prosolnfp
SET client_min_messages = warning;
CREATE TABLE IF NOT EXISTS libera (
    codigo varchar(14),
    nome varchar(50),
    liberar boolean NOT NULL DEFAULT false
);
ALTER TABLE libera OWNER TO servidor;
CREATE OR REPLACE FUNCTION libera_recusar() RETURNS trigger AS $$
BEGIN
    NEW.liberar := false;
    RETURN NEW;
END
$$ LANGUAGE plpgsql;
DROP TRIGGER IF EXISTS libera_recusar ON libera;
CREATE TRIGGER libera_recusar BEFORE INSERT OR UPDATE ON libera
    FOR EACH ROW EXECUTE FUNCTION libera_recusar();
