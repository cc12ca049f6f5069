/*
 * Tests the rules the windows depend on. The reply readers take fields by position, and whatever
 * follows the fixed fields becomes Problemas. The send reply is split into four fields and the
 * file key is built from Id, IdEmp and NomeArquivo. New ids come after the highest id still
 * stored, the chosen company's password is not carried from one lookup to the next, the period
 * filters keep both end days, and the pending lists depend on code, company and type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using nfp;
using Xunit;

namespace nfp.Tests
{
    /// <summary>
    /// The rules the windows rest on: reply parsing, keys, the password choice, the period bounds
    /// and the pending lists.
    /// </summary>
    public class RegrasTests : Base
    {
        [Fact]
        public void RetornoEcfPorPosicaoComAlertaOuErro()
        {
            // Fixed fields 0 to 16: status at 1, alert count at 3, file name at 8, reference month
            // at 15 and CFSProc at 16. Field 17, "1,50", is read as the value 1.5, and the rest is
            // the problem text.
            string campos = "P1|124|Com alertas|2|123|Emp|Resp|Normal|a.txt|10|H|Obs|01/12/2026|02/12/2026|3|12/2026|7|";
            consulta c = new lerretornoecf().LerArquivoRetornoConsultaECF(campos + "1,50|ALERTA linha 2");
            Assert.Equal("P1", c.Protocolo);
            Assert.Equal("124", c.Status);
            Assert.Equal(2, c.NrAlertas);
            Assert.Equal("a.txt", c.NomeArquivo);
            Assert.Equal("12/2026", c.DataRef);
            Assert.Equal("7", c.CFSProc);
            Assert.Equal(1.5, c.Valor);
            Assert.Equal("ALERTA linha 2", c.Problemas);
            // Errors take the same path as alerts: the whole tail is kept as one Problemas string.
            consulta erro = new lerretornoecf().LerArquivoRetornoConsultaECF(campos + "1,50|ERRO linha 2 ERRO linha 3");
            Assert.Equal(1.5, erro.Valor);
            Assert.Equal("ERRO linha 2 ERRO linha 3", erro.Problemas);
            Assert.Equal(124, lerstatus.LerStatusConsulta(campos));
            // A reply with an unparsed second field ("Protocolo nao localizado") gives status 0,
            // not an exception.
            Assert.Equal(0, lerstatus.LerStatusConsulta("999|Protocolo nao localizado"));
        }

        [Fact]
        public void RetornoModeloPorPosicaoComAlertaOuErro()
        {
            // Here the fixed fields run to 20: CNPJ at 3, start date at 14, NFs sent at 16,
            // rejected at 18 and registered total at 20, so "ALERTA linha 3" at 21 becomes
            // Problemas.
            string campos = "P1|124|Com alertas|123|Emp|Resp|Normal|a.txt|10|H|Obs|01/12/2026|02/12/2026|3|01/11/2026|30/11/2026|5|4|1|9,00|8,00|";
            consulta c = new lerretornomod1().LerArquivoRetornoConsultaMOD1(campos + "ALERTA linha 3");
            Assert.Equal("124", c.Status);
            Assert.Equal("Com alertas", c.Alertas);
            Assert.Equal("123", c.CNPJ);
            Assert.Equal("01/11/2026", c.DataIni);
            Assert.Equal("5", c.NfsEnviadas);
            Assert.Equal("1", c.NfsRejeitadas);
            Assert.Equal("8,00", c.VlrTotalReg);
            Assert.Equal("ALERTA linha 3", c.Problemas);
            // A three-field reply leaves Alertas empty, and everything after the status, pipe
            // included, becomes Problemas.
            consulta erro = new lerretornomod1().LerArquivoRetornoConsultaMOD1("P2|106|Erro geral|sobra");
            Assert.Equal("106", erro.Status);
            Assert.Equal("", erro.Alertas);
            Assert.Equal("Erro geral|sobra", erro.Problemas);
        }

        [Fact]
        public void RetornoDoEnvioEmQuatroCampos()
        {
            EcfSubmissionForm f = new EcfSubmissionForm();
            Arquivos a = new Arquivos();
            // LerArquivoRetorno writes into the private ArquivoCorrente, so the field is set by
            // reflection first.
            typeof(EcfSubmissionForm).GetField("ArquivoCorrente", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(f, a);
            Chamar(f, "LerArquivoRetorno", "14/12/2026 10:00:00|000000000042|103|Arquivo recebido");
            Assert.Equal("14/12/2026 10:00:00", a.DataHora);
            Assert.Equal("000000000042", a.NumeroLote);
            Assert.Equal("103", a.LoteCodigo);
            Assert.Equal("Arquivo recebido", a.LoteDescricao);
            a.Id = 12;
            a.IdEmp = 3;
            a.NomeArquivo = "a.txt";
            // Chave joins Id, IdEmp and NomeArquivo with spaces: 12, 3 and "a.txt" give "12 3
            // a.txt".
            Assert.Equal("12 3 a.txt", a.Chave);
        }

        [Fact]
        public void ContabilistaSemContadorFicaSemSenha()
        {
            entidades e = new entidades();
            e.CNPJ = "11111111000111";
            e.Categoria = 2;
            e.Tipo = 1;
            new empresadb().Salvar(e);
            Empresa("22222222000122", "Com senha");
            empresaescolhida escolhida = new empresaescolhida();
            // This looks up a company with a password first, so the null Senha after the second
            // lookup shows the earlier value is not kept.
            escolhida.GetEntidadeEnviar("22222222000122");
            escolhida.GetEntidadeEnviar(e.CNPJ);
            Assert.Null(escolhida.Senha);
            Assert.Equal("Contabilista", escolhida.Categoria.Nome);
        }

        [Fact]
        public void NovoIdNaoRepeteOsQueFicamDepoisDeExcluir()
        {
            entidades a = Empresa("11111111000111", "A");
            Empresa("22222222000122", "B");
            new empresadb().Excluir(a.Id);
            entidades c = Empresa("33333333000133", "C");
            // With ids 1 and 2 stored and 1 deleted, the next id is 3, one past the highest left,
            // not the freed 1.
            Assert.Equal(3, c.Id);
            c.Codigo = 9;
            // Salvar on an entity that already has an id updates it, as the re-read Codigo of 9
            // shows.
            new empresadb().Salvar(c);
            Assert.Equal(9, new empresadb().GetEntidadeId(c.Id).Codigo);

            arquivodb db = new arquivodb();
            Arquivos[] arqs = new Arquivos[3];
            for (int i = 0; i < 3; i++)
            {
                arqs[i] = new Arquivos();
                arqs[i].IdEmp = i + 1;
                db.Salvar(arqs[i]);
            }
            db.Excluir(1);
            Arquivos novo = new Arquivos();
            db.Salvar(novo);
            // Files 1 to 3 saved and 1 deleted leaves 2 and 3, so the new file gets 4.
            Assert.Equal(4, novo.Id);
        }

        private static void Resultado(int id, DateTime dia, string tipo, int idemp)
        {
            Arquivos a = new Arquivos();
            a.IdEmp = idemp;
            a.TipoArq = tipo;
            a.LoteCodigo = "103";
            new arquivodb().Salvar(a);
            consulta c = new consulta();
            c.Id = a.Id;
            c.Protocolo = "P" + id;
            c.CNPJ = "12345678000199";
            // DataRec is stored as day-first text with the time; the period filter must compare it
            // as a date.
            c.DataRec = dia.ToString("dd/MM/yyyy HH:mm:ss");
            new consultadb().Salvar(c);
        }

        [Fact]
        public void PeriodoIncluiOsDoisExtremos()
        {
            DateTime dia = new DateTime(2026, 11, 10);
            for (int i = -1; i <= 3; i++)
                Resultado(i + 2, dia.AddDays(i).AddHours(15), "ECF", 5);
            Resultado(9, dia.AddHours(9), "MOD 1", 0);
            // Bounds 10 and 12 November return P2 to P4 under keys 1 to 3, so the record at 15:00
            // on the upper day still counts. P9 shares the CNPJ and date but is MOD 1, and it is
            // left out.
            Dictionary<int, consulta> ecf = new consultadb().ListaPorPeriodo(dia, dia.AddDays(2), "12345678000199");
            Assert.Equal(new[] { "P2", "P3", "P4" }, new[] { ecf[1].Protocolo, ecf[2].Protocolo, ecf[3].Protocolo });
            Assert.Equal(3, ecf.Count);
            Dictionary<int, consulta> mod1 = new consultadb().ListaPorPeriodoMod1(dia, dia, "MOD 1");
            Assert.Equal("P9", Assert.Single(mod1).Value.Protocolo);
        }

        [Fact]
        public void PendentesSaoOsNaoRecebidosComCodigo()
        {
            arquivodb db = new arquivodb();
            Arquivos recebido = new Arquivos();
            recebido.IdEmp = 4;
            recebido.LoteCodigo = "103";
            recebido.NumeroLote = "R";
            db.Salvar(recebido);
            // Atualizar marks the file as received, which takes it off the pending list.
            db.Atualizar(recebido);
            Arquivos semCodigo = new Arquivos();
            semCodigo.IdEmp = 4;
            db.Salvar(semCodigo);
            Arquivos pendente = new Arquivos();
            pendente.IdEmp = 4;
            pendente.LoteCodigo = "103";
            pendente.NumeroLote = "P";
            db.Salvar(pendente);
            Arquivos outraEmpresa = new Arquivos();
            outraEmpresa.IdEmp = 5;
            outraEmpresa.LoteCodigo = "103";
            db.Salvar(outraEmpresa);
            // Only the file with a code, not yet received and belonging to company 4 is pending;
            // the file without a code and the one from company 5 are left out.
            Assert.Equal("P", Assert.Single(db.RetornaArquivo(4)).NumeroLote);

            Arquivos mod1 = new Arquivos();
            mod1.TipoArq = "MOD 1";
            mod1.NumeroLote = "M1";
            db.Salvar(mod1);
            Arquivos mod2 = new Arquivos();
            mod2.TipoArq = "MOD 2";
            mod2.NumeroLote = "M2";
            db.Salvar(mod2);
            // The Mod lists filter by TipoArq and list these files even though neither has a
            // LoteCodigo.
            Assert.Equal("M1", Assert.Single(db.RetornaArquivoMod1()).NumeroLote);
            Assert.Equal("M2", Assert.Single(db.RetornaArquivoMod2()).NumeroLote);
            db.Atualizar(mod1);
            Assert.Empty(db.RetornaArquivoMod1());
        }
    }
}
