/*
 * Polls every open GEST connection once a minute for due document reminders and raises each one a
 * single time through a desktop-alert object. AlertasGestDoc starts or stops the shared timer, and
 * each tick runs RevisarAlertas. RevisarAlertas reads each connection's alert rows and records
 * which ones were already shown. The timer, alert object, pause deadline and shown-set are static,
 * so all callers share one polling state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;

namespace UtilNET
{
    public static partial class Util
    {
        #region Avisos de los documentos de los archivos GEST abiertos

        private static Timer timerAlertas;
        private static NotasDesktopAlert notasAlertas;
        private static DateTime reanudarAlertas;
        /// <summary>
        /// Each key is the connection file plus the document id, so the same id in two files counts
        /// as two reminders.
        /// </summary>
        private static readonly HashSet<string> alertasAvisadas = new HashSet<string>();

        /// <summary>Activa o para la revisión, cada minuto, de los avisos de los archivos GEST abiertos</summary>
        public static void AlertasGestDoc(bool Activar)
        {
            if (!Activar)
            {
                timerAlertas?.Stop();
                return;
            }
            // The timer is created once and reused, so repeated activation never attaches the Tick
            // handler twice.
            if (timerAlertas == null)
            {
                timerAlertas = new Timer { Interval = 60000 };
                timerAlertas.Tick += (s, e) => RevisarAlertas();
            }
            // Checks at once instead of waiting a full minute for the first tick.
            RevisarAlertas();
            timerAlertas.Start();
        }

        /// <summary>
        /// Muestra una vez cada aviso no leído cuya hora, menos sus minutos de antelación, ha llegado;
        /// tras "posponer" no muestra ninguno en MinProgAlertas minutos y después vuelve a mostrarlos
        /// </summary>
        private static void RevisarAlertas()
        {
            try
            {
                if (notasAlertas == null) notasAlertas = new NotasDesktopAlert(new Form(), null);
                // A snooze request sets a pause deadline and empties the shown-set, so when the
                // pause ends every reminder that is still due is shown again.
                if (notasAlertas.PararNotas)
                {
                    notasAlertas.PararNotas = false;
                    reanudarAlertas = DateTime.Now.AddMinutes(Sesion.MinProgAlertas);
                    alertasAvisadas.Clear();
                }
                if (DateTime.Now < reanudarAlertas) return;
                // ToArray iterates a snapshot, so connections added or removed during the loop do
                // not break enumeration.
                foreach (cnnGest cnn in Sesion.m_ListGest.ToArray())
                {
                    foreach (DataRow r in new dbGest.GetAlertas(cnn).drAlertas.Rows)
                    {
                        int id = dbUtil.GetValdb(r, "idDocumento", 0);
                        DateTime hora = dbUtil.GetValdb(r, "FechaAlerta", DateTime.MaxValue);
                        // A reminder becomes due at its time minus its lead minutes. For example,
                        // 10:30 with Minutos 15 is due from 10:15. A row without FechaAlerta gets
                        // MaxValue and is skipped.
                        if (hora == DateTime.MaxValue || hora.AddMinutes(-dbUtil.GetValdb(r, "Minutos", 0)) > DateTime.Now) continue;
                        if (!alertasAvisadas.Add(cnn.m_FileGest + "|" + id)) continue;
                        Note nota = new Note { DataKey = id, Description = dbUtil.GetValdb(r, "Comentario", "") };
                        notasAlertas.OnReminderDue(nota, new Sesion.DATA_ALERTA { cnn = cnn, idDocumento = id });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends only this pass. The timer keeps running, so the next tick tries
                // again.
                MessageError(ex, false);
            }
        }

        #endregion
    }
}
