using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;

namespace UtilNET
{
    /// <summary>
    /// Ventana del diagrama de Gantt de una obra: las partidas (tabla Partida) de su archivo GEST como tareas, con su
    /// inicio, duración, sucesora, tipo de vínculo y retraso; sus cambios se guardan en el archivo (dbUtil.SetDatosGantt)
    /// salvo si está protegido. Debajo, los recursos de la partida activa; una partida se envía a Outlook como cita.
    /// </summary>
    public class GanttNET : Form
    {
        private readonly UltraGanttView Gantt = new UltraGanttView { Dock = DockStyle.Fill };
        private readonly UltraGrid GridRecursos = new UltraGrid { Dock = DockStyle.Bottom, Height = 130 };
        private readonly ToolStrip Barra = new ToolStrip();
        private readonly DataTable dtRecursos = new DataTable("Recursos");
        private readonly Dictionary<string, Util.PartidaTask> m_Partidas = new Dictionary<string, Util.PartidaTask>();
        private readonly List<Util.PartTask> m_ListTask = new List<Util.PartTask>();
        private readonly Util.cnnGest cnn;
        private readonly string fpGanttName;
        private readonly bool IsProtec;
        private ClassMSOutlook outlook;

        public GanttNET(string fpGanttName, string fpGanttPassword, bool IsProtec, string Titulo)
        {
            this.fpGanttName = fpGanttName;
            this.IsProtec = IsProtec;
            Text = Titulo;
            foreach (string c in new[] { "Partida", "Recurso", "Tipo", "Unidad", "Texto" }) dtRecursos.Columns.Add(c);
            foreach (string c in new[] { "Precio", "Cantidad", "Importe" }) dtRecursos.Columns.Add(c, typeof(double));
            Barra.Items.Add(Util.LS("Enviar a Outlook"), null, (s, e) => EnviarPartida());
            Barra.Items.Add(Util.LS("Anular citas de Outlook"), null, (s, e) => AnularPartidas());
            Controls.Add(Gantt);
            Controls.Add(new Splitter { Dock = DockStyle.Bottom });
            Controls.Add(GridRecursos);
            Controls.Add(Barra);
            GridRecursos.DataSource = dtRecursos.DefaultView;

            cnn = dbUtil.Get_cnnGestAbierto(fpGanttName, fpGanttPassword);
            if (cnn == null)
            {
                // sin archivo abierto no hay ventana: ShowGanttNET da IntPtr.Zero y no guarda nada en su tabla
                Dispose();
                throw new InvalidOperationException(Util.LS("No se puede abrir el archivo") + " " + fpGanttName);
            }
            Gantt.GridSettings.ColumnSettings[TaskField.Name].Text = Util.LS("Partida");
            Gantt.GridSettings.ColumnSettings[TaskField.Start].Text = Util.LS("Inicio");
            Gantt.GridSettings.ColumnSettings[TaskField.Duration].Text = Util.LS("Duración");
            Gantt.GridSettings.ColumnSettings[TaskField.Dependencies].Text = Util.LS("Predecesoras");
            Gantt.GridSettings.ColumnSettings["BIM"].Text = "BIM";
            Gantt.CalendarInfo = CargarPartidas();
            Gantt.DrawFilter = new FillCell(m_ListTask);
            Gantt.CellChange += (s, e) => GuardarTarea(e.TaskFieldInfo.Task);
            Gantt.ActiveTaskChanged += (s, e) =>
            {
                FillCell.ActiveTask = e.ActiveTask;
                MostrarRecursos(e.ActiveTask);
            };
            MostrarRecursos(Gantt.ActiveTask);
            Disposed += (s, e) => outlook?.Close();
        }

        private static string Codigo(Task t) => dbUtil.GetValdb((DataRow)t.Tag, "Código", "");

        /// <summary>Una tarea por partida, en el orden de la tabla, con un Util.PartTask por fila; luego los vínculos de cada una con su sucesora</summary>
        private UltraCalendarInfo CargarPartidas()
        {
            UltraCalendarInfo info = new UltraCalendarInfo();
            DataTable dt = dbUtil.GetDatosConsulta(cnn, "SELECT * FROM Partida", "Partida");
            Dictionary<string, Task> tareas = new Dictionary<string, Task>();
            foreach (DataRow row in dt.Rows)
            {
                string cod = dbUtil.GetValdb(row, "Código", "");
                Task t = info.Tasks.Add(dbUtil.GetValdb(row, "Fecha Inicio", DateTime.Today), TimeSpan.FromDays(dbUtil.GetValdb(row, "Duración", 1.0)), cod);
                t.Tag = row;
                tareas[cod] = t;
                m_ListTask.Add(new Util.PartTask { ImportBIM = dbUtil.GetValdb(row, "ImportBIM", 0.0), ImportSinBIM = dbUtil.GetValdb(row, "ImportSinBIM", 0.0) });
            }
            foreach (Task t in info.Tasks)
            {
                DataRow row = (DataRow)t.Tag;
                if (tareas.TryGetValue(dbUtil.GetValdb(row, "Sucesor", "").Trim(), out Task sucesora))
                    sucesora.Dependencies.Add(t, (TaskDependencyType)dbUtil.GetValdb(row, "TipoGantt", 0), TimeSpan.FromDays(dbUtil.GetValdb(row, "RetrasoGantt", 0.0)));
            }
            return info;
        }

        /// <summary>Guarda en la partida su inicio, duración y el vínculo con su sucesora, salvo en un archivo protegido</summary>
        private void GuardarTarea(Task t)
        {
            if (IsProtec) return;
            Task sucesora = null;
            TaskDependency vinculo = null;
            foreach (Task s in Gantt.CalendarInfo.Tasks)
                foreach (TaskDependency d in s.Dependencies)
                    if (vinculo == null && d.Predecessor == t)
                    {
                        sucesora = s;
                        vinculo = d;
                    }
            dbUtil.SetDatosGantt(cnn, Codigo(t), t.StartDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), t.Duration.TotalDays.ToString(CultureInfo.InvariantCulture),
                sucesora == null ? "" : Codigo(sucesora), vinculo == null ? "0" : ((int)vinculo.Type).ToString(), vinculo == null ? "0" : vinculo.Lag.TotalDays.ToString(CultureInfo.InvariantCulture));
        }

        private void MostrarRecursos(Task t)
        {
            dtRecursos.DefaultView.RowFilter = "Partida = '" + (t == null ? "" : Codigo(t)).Replace("'", "''") + "'";
        }

        public void AddDatosPartida(string Partida, string Unidad, string Texto, string Unitar, string Predes)
        {
            m_Partidas[Partida] = new Util.PartidaTask { m_Partida = Partida, m_Unidad = Unidad, m_Texto = Texto, m_Unitar = Util.ToDouble(Unitar), m_BodyRTF = Predes };
        }

        public void AddResourcesGantt(string Partida, string Recurso, string Tipo, string Unidad, string Texto, double prelin, double numuds, double parlin)
        {
            dtRecursos.Rows.Add(Partida, Recurso, Tipo, Unidad, Texto, prelin, numuds, parlin);
        }

        /// <summary>Envía la partida activa a Outlook como cita el día de su inicio</summary>
        public bool EnviarPartida()
        {
            Task t = Gantt.ActiveTask;
            if (t == null) return false;
            if (!m_Partidas.TryGetValue(Codigo(t), out Util.PartidaTask part)) part = new Util.PartidaTask { m_Partida = Codigo(t), m_Texto = t.Name };
            return (outlook ?? (outlook = new ClassMSOutlook())).EnviarPartida(fpGanttName, part, t.StartDateTime);
        }

        /// <summary>Anula las citas de la obra en Outlook</summary>
        public void AnularPartidas()
        {
            (outlook ?? (outlook = new ClassMSOutlook())).AnularPartida(fpGanttName);
        }
    }
}
