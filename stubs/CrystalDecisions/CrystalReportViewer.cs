// Stand-in for Crystal Reports' Windows Forms viewer: shows the tables of the report's data set
// as plain text, one line per row, so a person sees the data the program put in the report.
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox texto = new TextBox();
        private object reportSource;

        public CrystalReportViewer()
        {
            texto.Multiline = true;
            texto.ReadOnly = true;
            texto.ScrollBars = ScrollBars.Both;
            texto.WordWrap = false;
            texto.Dock = DockStyle.Fill;
            texto.Font = new Font(FontFamily.GenericMonospace, 9F);
            Controls.Add(texto);
        }

        /// <summary>
        /// Setting DisplayGroupTree changes nothing in this stub. In Crystal Reports it shows or
        /// hides the viewer's group tree panel.
        /// </summary>
        public bool DisplayGroupTree { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                StringBuilder sb = new StringBuilder();
                ReportDocument relatorio = value as ReportDocument;
                if (relatorio != null && relatorio.DataSource != null)
                {
                    foreach (DataTable tabela in relatorio.DataSource.Tables)
                    {
                        sb.AppendLine("[" + tabela.TableName + "]");
                        foreach (DataRow linha in tabela.Rows)
                        {
                            for (int i = 0; i < tabela.Columns.Count; i++)
                                sb.Append(tabela.Columns[i].ColumnName + ": " + linha[i] + (i + 1 < tabela.Columns.Count ? " | " : ""));
                            sb.AppendLine();
                        }
                        sb.AppendLine();
                    }
                }
                texto.Text = sb.ToString();
            }
        }

        /// <summary>
        /// This stub only scales the text font by the percentage. In Crystal Reports, 1 fits the
        /// page width and 2 fits the whole page.
        /// </summary>
        public void Zoom(int percentual)
        {
            texto.Font = new Font(FontFamily.GenericMonospace, 9F * percentual / 100);
        }
    }
}
