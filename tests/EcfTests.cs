using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using nfp;
using Xunit;

namespace nfp.Tests
{
    public class EcfTests : Base
    {
        [Fact]
        public void EnviaArquivosColoreLinhasEGravaResultados()
        {
            Empresa("12345678000199", "Padaria Boa");
            EcfSubmissionForm f = new EcfSubmissionForm();
            f.Show();
            Assert.Equal("12.345.678/0001-99", Campo<MaskedTextBox>(f, "myTextBox5").Text);
            BindingList<Arquivos> escolhidos = new BindingList<Arquivos>();
            foreach (string conteudo in new[] { "1|a|10,00\r\n2|b|5,50\r\n", "1|a|10,00\r\nlinha ruim\r\n" })
            {
                Arquivos a = new Arquivos();
                a.LocalArquivo = Arquivo("ecf" + escolhidos.Count + ".txt", conteudo);
                a.NomeArquivo = "ecf" + escolhidos.Count + ".txt";
                escolhidos.Add(a);
            }
            Chamar(f, "CarregarArquivo", escolhidos);
            BindingList<Arquivos> bind = Campo<BindingList<Arquivos>>(f, "bind");
            Assert.Equal(Arquivos.TipoProcessamento.Processado, bind[0].TipoProc);
            Assert.StartsWith("104", bind[0].Problemas);
            Assert.StartsWith("124", bind[1].Problemas);
            Assert.Equal(1, bind[1].ErrosNFe);
            Assert.Contains("linha 2", bind[1].ArquivoComProblema);
            DataGridView grid = Campo<DataGridView>(f, "myGrid1");
            Assert.Equal(Color.Blue, grid.Rows[0].DefaultCellStyle.ForeColor);
            Dictionary<int, consulta> gravados = new consultadb().ListaPorPeriodo(DateTime.Today, DateTime.Today, "12345678000199");
            Assert.Equal(2, gravados.Count);
            Assert.Equal("2", gravados[1].CFSProc);
            Assert.Equal(15.5, gravados[1].Valor);
        }
    }
}
