/*
 * Builds a project schedule in memory with the MPXJ library and writes it out as an MPX or MSPDI
 * XML file. The ProjectFile and date parser are static, so every instance shares one schedule, and
 * MSProject_FileHeader must run first because it creates both. Until it has, the add and save
 * methods return 0. IDs returned by MSProject_AddTask and MSProject_AddResource are the handles
 * callers pass back as parents, predecessors and assignment targets. Each public method catches
 * its own exceptions, reports them through MessageError, and returns 0, an empty string, null or a
 * default value.
 */
using net.sf.mpxj;
using net.sf.mpxj.mpx;
using net.sf.mpxj.mspdi;
using net.sf.mpxj.writer;
using System;
using System.IO;

using System.Linq;



namespace UtilNET
{
    public class ClassMSProject
    {
        /// <summary>
        /// Shared by all instances; replaced on each MSProject_FileHeader call, which discards any
        /// tasks and resources built before.
        /// </summary>
        static ProjectFile file ;
        /// <summary>
        /// Parses the "dd/MM/yyyy" strings that GetDate produces; it is only assigned in
        /// MSProject_FileHeader.
        /// </summary>
        static java.text.SimpleDateFormat df;

        /// <summary>
        /// Returns 1 on success, 0 if any step threw. StrDateIni is expected as eight digits, day,
        /// month, then four-digit year, as GetDate requires.
        /// </summary>
        public int MSProject_FileHeader(string StrDateIni, string StrDateFin)
        {
            int retV = 0;
            try
            {
                df = new java.text.SimpleDateFormat("dd/MM/yyyy");

                file = new ProjectFile();
                // The auto-numbering flags let MPXJ assign task and resource IDs, which the add
                // methods read back and return.
                file.setAutoTaskID(true);
                file.setAutoTaskUniqueID(true);
                file.setAutoResourceID(true);
                file.setAutoResourceUniqueID(true);
                file.setAutoOutlineLevel(true);
                file.setAutoOutlineNumber(true);
                file.setAutoWBS(true);
                file.setAutoCalendarUniqueID(true);
                file.addDefaultBaseCalendar();

                ProjectHeader ph = file.getProjectHeader();
                // Start, current and finish dates are all taken from StrDateIni.
                ph.setStartDate(df.parse(GetDate(StrDateIni)));
                ph.setCurrencyCode("ESP");
                ph.setCurrentDate(df.parse(GetDate(StrDateIni)));
                ph.setFinishDate(df.parse(GetDate(StrDateIni)));
                ph.setAuthor("GARRATIX, S.A.");
                ph.setCurrencySymbol("€");
                ph.setName("Presupuesto de Gest");

                retV = 1;
            }
            catch (System.Exception ex)
            {
                MessageError(ex, true, "MSProject_FileHeader");
            }
            return retV;
        }
        public int MSProject_AddTask(int idParent, string Name, int duration, string DateStart, int idPredecessor)
        {
            int retV = 0;
            try
            {
                if (file == null)
                {
                    return 0;
                }

                Task tsk = null;

                // When no task carries idParent, the lookup yields null and the new task is
                // created at top level instead of as a child.
                Task ptsk = GetTaskByID(idParent);

                if (ptsk == null)
                {
                    tsk = file.addTask();
                }
                else
                {
                    tsk = ptsk.addTask();
                }

                tsk.setName(Name);

                // Duration and start are only set when a start date is given; otherwise the task
                // keeps MPXJ's defaults, which MSProject_AddAssignment later copies as work. A
                // null DateStart throws here after the task has already been added, so the method
                // returns 0 while the task stays in the schedule.
                if (DateStart.Length > 0)
                {
                    tsk.setDuration(Duration.getInstance(duration, TimeUnit.DAYS));
                    tsk.setActualDuration(Duration.getInstance(duration, TimeUnit.DAYS));

                    tsk.setStart(df.parse(GetDate(DateStart)));
                    tsk.setActualStart(df.parse(GetDate(DateStart)));
                }

                Task tskPre = GetTaskByID(idPredecessor);

                if (tskPre != null)
                {
                    // Finish-to-start link with zero lag: this task follows the predecessor
                    // directly. No link is made when idPredecessor matches no task.
                    tsk.addPredecessor(tskPre, RelationType.FINISH_START, Duration.getInstance(0, TimeUnit.DAYS));
                }

                // The ID comes from auto-numbering enabled in MSProject_FileHeader.
                retV = tsk.getID().intValue();
            }
            catch (System.Exception ex)
            {
                MessageError(ex, true, "MSProject_AddTask");
            }
            return retV;
        }
        public int MSProject_AddResource(string Name)
        {
            int retV = 0;
            try
            {
                if (file == null)
                {
                    return 0;
                }

                Resource res = file.addResource();
                res.setName(Name);
                retV = res.getID().intValue();

            }
            catch (System.Exception ex)
            {
                MessageError(ex, true, "MSProject_AddResource");
            }
            return retV;
        }

        /// <summary>
        /// Returns the resource's ID rather than an assignment ID, or 0 when the file, task or
        /// resource is missing.
        /// </summary>
        public int MSProject_AddAssignment(int idTask, int idResource, double Cost)
        {
            int retV = 0;
            try
            {
                if (file == null)
                {
                    return 0;
                }

                Task tsk = GetTaskByID(idTask);

                if (tsk == null)
                {
                    return 0;
                }

                Resource resource = GetResourceByID(idResource);

                if (resource == null)
                {
                    return 0;
                }

                ResourceAssignment ra = tsk.addResourceAssignment(resource);

                java.lang.Number dCost = net.sf.mpxj.utility.NumberUtility.getDouble(Cost);
                // The same value is stored as both planned and actual cost.
                ra.setCost(dCost);
                ra.setActualCost(dCost);

                // Work for the assignment mirrors the task's actual duration set in
                // MSProject_AddTask, so the task should be added with a start date first.
                Duration duration = tsk.getActualDuration();

                ra.setWork(duration);
                ra.setActualWork(duration);

                retV = resource.getID().intValue();

            }
            catch (System.Exception ex)
            {
                MessageError(ex, true, "MSProject_AddAssignment");
            }
            return retV;
        }
        public int MSProject_SaveFile(string filename)
        {
            int retV = 0;
            try
            {
                if (file == null)
                {
                    return 0;
                }

                string ext;
                // Names shorter than four characters cannot carry an extension and fall through to
                // the MPX writer.
                if (filename.Length < 4)
                {
                    ext = ".MPX";
                }
                else
                {
                    // Upper-casing makes ".xml" in any case select the XML writer.
                    ext = filename.Substring(filename.Length - 4).ToUpper();
                }

                if (ext.Equals(".XML"))
                {
                    net.sf.mpxj.writer.AbstractProjectWriter writer = new net.sf.mpxj.mspdi.MSPDIWriter();
                    writer.write(file, filename);
                }
                else 
                {
                    net.sf.mpxj.writer.AbstractProjectWriter writer = new net.sf.mpxj.mpx.MPXWriter();
                    net.sf.mpxj.mpx.MPXWriter writermpx = (net.sf.mpxj.mpx.MPXWriter)writer;
                    // The Spanish locale controls the MPX writer's localised output.
                    writermpx.setLocale(new java.util.Locale("es"));
                    writer.write(file, filename);

                    // The whole file is read into memory before being overwritten by the writer
                    // below, so the read must finish first.
                    string[] lines = System.IO.File.ReadAllLines(filename, System.Text.Encoding.GetEncoding(1252));


                    StreamWriter swriterd = new System.IO.StreamWriter(filename, false, System.Text.Encoding.GetEncoding(1252));

                    foreach (string line in lines)
                    {
                        //El MST no interpreta 76 por lo que hay que quitarlas los campos de recursos y asignacioens
                        if (!(line.StartsWith("76") & line.Contains("NA")) )
                        { 
                            swriterd.WriteLine(line);
                        }
                    }
                    swriterd.Close();
                }
                retV = 1;
            }
            catch (System.Exception ex)
            {
                MessageError(ex, true, "MSProject_SaveFile");
            }
            return retV;
        }
        /// <summary>
        /// Expects the order year, month, day (yyyyMMdd), unlike GetDate; on bad input it returns
        /// the default DateTime.
        /// </summary>
        public DateTime GetDateTime(string fecha)
        {
            DateTime retV = new DateTime();
            try
            {
                int ano = Convert.ToInt32(fecha.Substring(0, 4));
                int mes = Convert.ToInt32(fecha.Substring(4, 2));
                int dia = Convert.ToInt32(fecha.Substring(6, 2));
                retV = new DateTime(ano, mes, dia);
            }
            catch (System.Exception ex)
            {
                MessageError(ex, true, "GetDateTime");
            }
            return retV;
        }
        /// <summary>
        /// Turns an eight-digit day-month-year string into "dd/MM/yyyy" for df. Input shorter than
        /// eight characters or non-numeric returns an empty string, which then makes df.parse throw
        /// in the caller.
        /// </summary>
        public string GetDate(string fecha)
        {
            string retV = "";

            try
            {
                int  dia = Convert.ToInt32(fecha.Substring(0, 2));
                int  mes = Convert.ToInt32(fecha.Substring(2, 2));
                int ano = Convert.ToInt32(fecha.Substring(4, 4));

                retV = string.Format("{0:00}/{1:00}/{2:0000}", dia, mes, ano);
            }
            catch (System.Exception ex)
            {
                MessageError(ex, true, "GetDate");
            }
            return retV;
        }
        public Task GetTaskByID(int id)
        {
            Task retV = null;
            try
            {
                // If MSProject_FileHeader has not run, file is null and the exception is reported,
                // returning null.
                retV = file.getTaskByID(new java.lang.Integer( (Int32)id));
            }
            catch (System.Exception ex)
            {
                MessageError(ex, true, "GetTaskByID");
            }
            return retV;
        }
        public Resource GetResourceByID(int id)
        {
            Resource retV = null;
            try
            {
                // Same null and error handling as GetTaskByID.
                retV = file.getResourceByID(new java.lang.Integer((Int32)id));

            }
            catch (System.Exception ex)
            {
                MessageError(ex, true, "GetResourceByID");

            }
            return retV;
        }

        /// <summary>
        /// The message box appears only when draw_mesg is true; otherwise the exception is dropped
        /// silently.
        /// </summary>
        public static void MessageError(Exception ex, bool draw_mesg, string tit)
        {
            if (draw_mesg) System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), tit);
        }

    }


}
