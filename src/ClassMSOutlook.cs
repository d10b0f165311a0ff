/*
 * Creates Outlook calendar items and mail through Office interop, so that a task from a Gantt file
 * can be sent as a one-hour meeting request and later cancelled. The constructor starts Outlook
 * and loads the appointment settings from the "Outlook" section of Cfg, and EnviarPartida and
 * AnularPartida then share those settings. AnularPartida finds earlier meetings only because their
 * subject starts with the same prefix that EnviarPartida builds from TituloCita and the file name.
 * Categories are created on demand through AddACategory, which asks CategoryExists first. Close
 * quits Outlook and clears the handle, and afterwards the methods that check for a null handle
 * return false.
 */
using System;
using System.IO;

namespace UtilNET

{
    // Implementa el envio de partidas a probacion Outlook

    public class ClassMSOutlook
    {
        /// <summary>
        /// COM handle to Outlook, set by the constructor and cleared by Close; EnviarPartida,
        /// Enviar and EnviarCorreo return false while it is null.
        /// </summary>
        Microsoft.Office.Interop.Outlook.Application OutlookApp;

        /// <summary>
        /// The fields below hold defaults that the constructor replaces with the configured values
        /// once Outlook has started.
        /// </summary>
        string TituloCita = "GEST:";
        /// <summary>
        /// Only the hours, minutes and seconds are used, as the start time on the task's day.
        /// </summary>
        TimeSpan HoraCita = new TimeSpan(8,0,0);
        bool AvisoCita = true;
        int AvisoMinutos = 15;
        string UbicacionCita = "";
        /// <summary>
        /// Semicolon-separated recipient lists, for example "a;;b" yields "a" and "b" because empty
        /// entries are skipped.
        /// </summary>
        string ObligatorioCita = "";
        string OpcionalCita = "";
        string NombreCategoria = "GEST:";
        int ColorCategoria = System.Drawing.Color.Red.ToArgb();

        /// <summary>
        /// Stays false when the constructor fails, so callers can tell whether Outlook is usable.
        /// </summary>
        public bool IsOutlook;

        public ClassMSOutlook()
        {
            // Any failure, whether starting Outlook or reading a setting, is caught here, so the
            // constructor never throws; IsOutlook is set only after every setting has been read.
            try
            {
            OutlookApp = new Microsoft.Office.Interop.Outlook.Application();
            TituloCita = Cfg.GetValue("Outlook", "Titulo", "GEST:");
            HoraCita = Cfg.GetValue("Outlook", "Hora", HoraCita);
            AvisoCita = Cfg.GetValue("Outlook", "Aviso", true);
            AvisoMinutos = Cfg.GetValue("Outlook", "AvisoMinutos", 15);
            UbicacionCita = Cfg.GetValue("Outlook", "Ubicacion", "");
            ObligatorioCita = Cfg.GetValue("Outlook", "Obligatorio", "");
            OpcionalCita = Cfg.GetValue("Outlook", "Opcional", "");
            NombreCategoria = Cfg.GetValue("Outlook", "NombreCat", "GEST:");
            ColorCategoria = Cfg.GetValue("Outlook", "ColorCat", System.Drawing.Color.Red.ToArgb());
            IsOutlook = true;
            }
            catch
            {
                // The user is only told through a message box; no exception reaches the caller.
                System.Windows.Forms.MessageBox.Show("Se produjo un error mientras intentaba acceder a Outlook; asegúrese de que la aplicación está instalada y que no se está ejecutando. ");
            }
        }

        /// <summary>
        /// Returns true only when the meeting has been sent; recipient errors are reported one by
        /// one and do not stop the send, while any other error is reported and gives false.
        /// </summary>
        public bool EnviarPartida(string fpGanttName, Util.PartidaTask part, System.DateTime StartDateTime)
        {
            bool ret = false;

            try
            {
                if (OutlookApp == null)
                {
                    return false;
                }

                Microsoft.Office.Interop.Outlook.AppointmentItem oAppointment = (Microsoft.Office.Interop.Outlook.AppointmentItem)OutlookApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem);
                if (oAppointment != null)
                {
                    oAppointment.MeetingStatus = Microsoft.Office.Interop.Outlook.OlMeetingStatus.olMeeting;
                    oAppointment.Location = UbicacionCita;
                    oAppointment.Body = part.m_Partida + " " + part.m_Unidad + " " + part.m_Texto + " " + part.m_Unitar;
                    // When RTF content is given it replaces the plain Body built on the line
                    // above.
                    if(part.m_BodyRTF != null)
                        oAppointment.RTFBody = part.m_BodyRTF;
                    oAppointment.ReminderSet = AvisoCita;
                    if (AvisoCita)
                    {
                        // The lead time is only applied when a reminder is enabled.
                        oAppointment.ReminderMinutesBeforeStart = AvisoMinutos;
                    }
                    oAppointment.AllDayEvent = false;
                    // For example "C:\x\plan.gnt" becomes "plan", giving the subject "GEST: plan:
                    // " plus the task text with default settings.
                    fpGanttName = System.IO.Path.GetFileNameWithoutExtension(fpGanttName);
                    oAppointment.Subject = TituloCita + " " + fpGanttName + ": " + part.m_Texto;
                    // Each Gantt file gets its own category, such as "GEST: plan", which is
                    // created in the master list if it is missing.
                    string catnom = NombreCategoria + " " + fpGanttName;
                    AddACategory(catnom);
                    oAppointment.Categories = catnom;
                    // The time of StartDateTime is discarded; a start of 14:37 with the default
                    // hour becomes 08:00 that day, and the end becomes 09:00.
                    System.DateTime dt = new System.DateTime(StartDateTime.Year, StartDateTime.Month, StartDateTime.Day, HoraCita.Hours, HoraCita.Minutes, HoraCita.Seconds);
                    oAppointment.Start = dt;
                    oAppointment.End = dt.AddHours(1);
                    if (!string.IsNullOrEmpty(ObligatorioCita))
                    {
                        string[] oblig = ObligatorioCita.Split(';');
                        foreach (string ob in oblig)
                        {
                            if (!string.IsNullOrEmpty(ob))
                            {
                                try
                                {
                                    // Recipients.Add returns the new recipient, whose Type marks
                                    // it as required.
                                    oAppointment.Recipients.Add(ob).Type = (int)Microsoft.Office.Interop.Outlook.OlMeetingRecipientType.olRequired;
                                }
                                catch (Exception ex1)
                                {
                                    Util.MessageError(ex1);
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(OpcionalCita))
                    {
                        string[] opcio = OpcionalCita.Split(';');
                        foreach (string op in opcio)
                        {
                            if (!string.IsNullOrEmpty(op))
                            {
                                try
                                {
                                    oAppointment.Recipients.Add(op).Type = (int)Microsoft.Office.Interop.Outlook.OlMeetingRecipientType.olOptional;
                                }
                                catch (Exception ex1)
                                {
                                    Util.MessageError(ex1);
                                }
                            }
                        }
                    }
                    // The meeting is sent without being displayed, so nothing is shown to the user
                    // first.
                    oAppointment.Send();
                    ret = true;
                }

            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return ret;
        }

        /// <summary>
        /// Cancels and deletes every calendar item whose subject begins with the prefix
        /// EnviarPartida uses for this file. If TituloCita has changed since the items were sent,
        /// those items no longer match.
        /// </summary>
        public void AnularPartida(string fpGanttName)
        {
            try
            {
                fpGanttName = System.IO.Path.GetFileNameWithoutExtension(fpGanttName);
                Microsoft.Office.Interop.Outlook.MAPIFolder calendarFolder =
                     OutlookApp.Session.GetDefaultFolder(
                         Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar)
                         as Microsoft.Office.Interop.Outlook.MAPIFolder;
                Microsoft.Office.Interop.Outlook.Items calendarItems = calendarFolder.Items;
                // Outlook collections are 1-based; walking from Count down keeps the remaining
                // indices valid when items are deleted.
                for (int i = calendarItems.Count; i >= 1; i--)
                {
                    Microsoft.Office.Interop.Outlook.AppointmentItem oAppointment = calendarItems[i] as Microsoft.Office.Interop.Outlook.AppointmentItem;
                    if (oAppointment.Subject.StartsWith(TituloCita + " " + fpGanttName + ": "))
                    {
                        // The cancelled status is saved and sent first so that attendees receive
                        // the cancellation before the local copy is removed.
                        oAppointment.MeetingStatus = Microsoft.Office.Interop.Outlook.OlMeetingStatus.olMeetingCanceled;
                        oAppointment.Save();
                        oAppointment.Send();
                        if (oAppointment.Recipients.Count > 0)
                        {
                            // Recipients are removed from the highest index down, for the same
                            // reason as the outer loop.
                            for (int j = oAppointment.Recipients.Count; j >= 1; j--)
                            {
                                oAppointment.Recipients[j].Delete();
                            }
                        }
                        oAppointment.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
        }
        /// <summary>
        /// Creates and sends a test appointment with fixed text and category.
        /// </summary>
        public bool Enviar()
        {
            bool ret = false;

            try
            {

                if (OutlookApp == null)
                {
                    return false;
                }
                Microsoft.Office.Interop.Outlook.AppointmentItem oAppointment =
                    (Microsoft.Office.Interop.Outlook.AppointmentItem)OutlookApp.CreateItem(
                        Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem);
                oAppointment.Start = (new System.DateTime(2022, 2, 18, 10, 0, 0));
                var d = DateTime.Now;
                d = d.AddDays(1);
                oAppointment.End = d.AddHours(1);
                oAppointment.Location = "";
                oAppointment.Body = "GEST.PRUEBA esto es un prueba de cita";
                oAppointment.ReminderMinutesBeforeStart = 5;
                oAppointment.AllDayEvent = false;
                oAppointment.Subject = "GEST.PRUEBA";
                AddACategory("GEST.PRUEBA");
                oAppointment.Categories = "GEST.PRUEBA";
                oAppointment.Send();
                oAppointment.Save();
                ret =  true;

            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return ret;
        }
        /// <summary>Envía un correo desde Outlook</summary>
        public bool EnviarCorreo(string To, string Subject, string Body)
        {
            if (OutlookApp == null) return false;
            Microsoft.Office.Interop.Outlook.MailItem mail = (Microsoft.Office.Interop.Outlook.MailItem)OutlookApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
            mail.To = To;
            mail.Subject = Subject;
            mail.Body = Body;
            mail.Send();
            return true;
        }
        /// <summary>
        /// Looks up a calendar item by the subject used as the index, then deletes one occurrence
        /// of its recurrence at a fixed start time.
        /// </summary>
        public void Anular(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Outlook.MAPIFolder calendarFolder =
                OutlookApp.Session.GetDefaultFolder(
                    Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar)
                    as Microsoft.Office.Interop.Outlook.MAPIFolder;
            Microsoft.Office.Interop.Outlook.Items calendarItems = calendarFolder.Items;
            Microsoft.Office.Interop.Outlook.AppointmentItem item =
            (Microsoft.Office.Interop.Outlook.AppointmentItem)calendarItems["Test Appointment"];
            Microsoft.Office.Interop.Outlook.RecurrencePattern rp = item.GetRecurrencePattern();
                Microsoft.Office.Interop.Outlook.AppointmentItem oMyAppointment =
                    rp.GetOccurrence(
                        new System.DateTime(2022, 2, 18, 10, 0, 0));
                if (oMyAppointment != null)
                {
                    oMyAppointment.Delete();
                }
        }

        /// <summary>
        /// Sends a fixed test meeting request to one required recipient.
        /// </summary>
        public void Invitar()
        {
            Microsoft.Office.Interop.Outlook.AppointmentItem oAppointment = (Microsoft.Office.Interop.Outlook.AppointmentItem)OutlookApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem);
            if (oAppointment != null)
            {
                oAppointment.MeetingStatus = Microsoft.Office.Interop.Outlook.OlMeetingStatus.olMeeting;
                oAppointment.Location = "";
                oAppointment.Body = "GEST.PRUEBA esto es un prueba de cita";
                oAppointment.ReminderMinutesBeforeStart = 5;
                oAppointment.AllDayEvent = false;
                oAppointment.Subject = "GEST.PRUEBA";
                AddACategory("GEST.PRUEBA");
                oAppointment.Categories = "GEST.PRUEBA";
                oAppointment.Start = (new System.DateTime(2022, 2, 18, 10, 0, 0));
                oAppointment.Duration = 60; // 1 hour
                oAppointment.Recipients.Add("Pedro Ejemplo").Type = (int)Microsoft.Office.Interop.Outlook.OlMeetingRecipientType.olRequired;
                oAppointment.Send();
            }
        }

        public void EnumerateCategories()
        {
            try
            {
                Microsoft.Office.Interop.Outlook.Categories session_categories =
                         OutlookApp.Session.Categories;

                foreach (Microsoft.Office.Interop.Outlook.Category
                    category in session_categories)
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Categories are created in the session's master list with a fixed dark red colour and no
        /// shortcut key; any error is swallowed, and the caller goes on to assign the name anyway.
        /// </summary>
        public void AddACategory(string Name)
        {
            try
            {
                Microsoft.Office.Interop.Outlook.Categories session_categories =
                         OutlookApp.Session.Categories;
                if (CategoryExists(Name) == false)
                {
                    session_categories.Add(Name, Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkRed,
                        Microsoft.Office.Interop.Outlook.OlCategoryShortcutKey.olCategoryShortcutKeyNone);
                }
            }
            catch
            {
            }
        }

        // Function to test if a category exists in the Master Category List
        public bool CategoryExists(string categoryName)
        {
            // Looks the category up by name; both a null result and an exception count as not
            // found.
            try
            {
                Microsoft.Office.Interop.Outlook.Categories session_categories =
                         OutlookApp.Session.Categories;

                // Test whether the category is present or not
                if (session_categories[categoryName] != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Quits Outlook and releases the COM object; the handle is cleared even when this fails,
        /// and the error is reported through Util.MessageError(ex, false).
        /// </summary>
        public void Close()
        {
            if (OutlookApp != null)
            {
                try
                {
                    OutlookApp.Quit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(OutlookApp);
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, false);
                }
            }
            OutlookApp = null;
        }

    }

}
