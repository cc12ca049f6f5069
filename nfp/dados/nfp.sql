-- Local database of nfp (the tables of the Visual FoxPro data folder), created by the OleDb
-- stand-in when the database file is missing. Numeric columns default to 0, as empty VFP
-- numeric fields read; "data" columns hold the day only (yyyy-MM-dd), as VFP Date fields do.
CREATE TABLE libera (codigo varchar(14), nome varchar(50));
CREATE TABLE senha (id numeric(4) DEFAULT 0, usuario varchar(30), senha varchar(30));
CREATE TABLE entidade (id numeric(4) DEFAULT 0, cnpj varchar(14), nome varchar(50), catego numeric(4) DEFAULT 0,
    id_senha numeric(4) DEFAULT 0, codigo numeric(4) DEFAULT 0, tipo numeric(4) DEFAULT 0, id_conta numeric(4) DEFAULT 0);
CREATE TABLE nfp (id numeric(8) DEFAULT 0, id_emp numeric(4) DEFAULT 0, arquivo varchar(100), processo varchar(30),
    problema varchar(100), data date, datahora varchar(20), lote varchar(30), codigo numeric(5) DEFAULT 0,
    descricao varchar(100), chave varchar(100), tipoarq varchar(10), recebi numeric(1) DEFAULT 0,
    usuario varchar(50), senha varchar(50), catego integer DEFAULT 0, cnpj varchar(14));
CREATE TABLE nfpret (id numeric(8) DEFAULT 0, protocolo varchar(30), status varchar(10), alerta varchar(100),
    cnpj varchar(14), empresa varchar(50), responsa varchar(50), processa varchar(50), arquivo varchar(100),
    tamanho varchar(10), hash varchar(50), observ varchar(100), datarec varchar(20), datapro varchar(20),
    tempo varchar(10), dataref varchar(20), cfs varchar(200), valor double DEFAULT 0, problema varchar(240),
    erro numeric(4) DEFAULT 0, data date, dataini varchar(20), datafin varchar(20), nfsenv varchar(10),
    nfsproc varchar(10), nfsrej varchar(10), valori varchar(20), valorr varchar(20));
