/*
 * Checks ClassMSOutlook against the Outlook object model. Budget items sent for a work file must
 * show up as calendar appointments, tagged with a category built from the file name. Cancelling
 * that work must remove them and leave cancellation notices in Sent Mail. Settings go to a fresh
 * temporary file, so the configured recipients come only from this test.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace UtilNET.Tests
{
    public class OutlookTests
    {
        [Fact]
        public void BudgetItemsAreKeptAsAppointmentsAndRemovedWhenTheirWorkIsCancelled()
        {
            Cfg.FileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cfg_" + Guid.NewGuid().ToString("N") + ".xml");
            Cfg.Read();
            // The empty entry between the two semicolons must not become a recipient; the asserts
            // below expect two.
            Cfg.SetValue("Outlook", "Obligatorio", "jefe.obra@example.com;;encargado@example.com");
            var outlook = new ClassMSOutlook();
            Assert.True(outlook.IsOutlook);
            foreach (string texto in new[] { "Solado de gres", "Alicatado" })
                outlook.EnviarPartida(@"C:\Obras\Obra 27.gnt", new Util.PartidaTask { m_Partida = "E08", m_Unidad = "m2", m_Texto = texto }, new DateTime(2024, 3, 5, 17, 30, 0));
            Assert.True(outlook.EnviarPartida("Obra 28.gnt", new Util.PartidaTask { m_Texto = "Pintura" }, new DateTime(2024, 4, 1)));

            NameSpace store = new Application().Session;
            AppointmentItem[] obra27 = store.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items.Cast<AppointmentItem>()
                .Where(a => a.Categories == "GEST: Obra 27").ToArray();
            Assert.Equal(new[] { "GEST: Obra 27: Solado de gres", "GEST: Obra 27: Alicatado" }, obra27.Select(a => a.Subject));
            // The 17:30 passed in is not kept: a one-hour slot from 8:00 on that day is expected.
            Assert.Equal(new DateTime(2024, 3, 5, 8, 0, 0), obra27[0].Start);
            Assert.Equal(new DateTime(2024, 3, 5, 9, 0, 0), obra27[0].End);
            Assert.Equal(2, obra27[0].Recipients.Count);
            Assert.NotNull(store.Categories["GEST: Obra 27"]);

            outlook.AnularPartida("Obra 2.gnt"); // no appointment of its own: those of Obra 27 and 28 stay
            outlook.AnularPartida("Obra 27.gnt");
            var calendar = store.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items.Cast<AppointmentItem>().ToList();
            Assert.DoesNotContain(calendar, a => a.Subject.Contains("Obra 27"));
            Assert.Contains(calendar, a => a.Subject == "GEST: Obra 28: Pintura");
            // Each cancelled item is expected in Sent Mail, still addressed to both recipients.
            Assert.Contains(store.GetDefaultFolder(OlDefaultFolders.olFolderSentMail).Items.Cast<AppointmentItem>(),
                a => a.Subject == "GEST: Obra 27: Alicatado" && a.MeetingStatus == OlMeetingStatus.olMeetingCanceled && a.Recipients.Count == 2);
            outlook.Close();
        }
    }
}
