/*
 * Builds a small schedule through the host-facing interface: a chapter with two subtasks, one
 * resource and one assignment. It saves the schedule as Microsoft Project XML and as MPX and reads
 * both files back. MSProject_FileHeader must come first, since it sets the dates the tasks and the
 * file start from. The Add calls return ids that later calls take as parent, predecessor and
 * resource. A second test shows that a start date not written as ddMMyyyy raises its dialogs and
 * adds no task.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace UtilNET.Tests
{
    public class MSProjectTests
    {
        static readonly XNamespace P = "http://schemas.microsoft.com/project";
        readonly IManagedInterface p = new ManagedClass();
        /// <summary>
        /// xUnit builds a new instance for each test, so each test has its own ManagedClass and its
        /// own base file name, to which .xml and .mpx are appended.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "obra_" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void TasksResourcesAndAssignmentsAreSavedAsXmlAndMpx()
        {
            Assert.Equal(1, p.MSProject_FileHeader("01032021", "31032021"));
            int cap = p.MSProject_AddTask(0, "Cimentación", 5, "01032021", 0);
            int exc = p.MSProject_AddTask(cap, "Excavación", 3, "01032021", 0);
            int hor = p.MSProject_AddTask(cap, "Hormigonado", 2, "04032021", exc);
            int ofi = p.MSProject_AddResource("Oficial 1ª");
            // Tasks and resources are numbered separately, each starting from 1.
            Assert.Equal(new[] { 1, 2, 3, 1 }, new[] { cap, exc, hor, ofi });
            Assert.Equal(ofi, p.MSProject_AddAssignment(hor, ofi, 150.5));
            Assert.Equal(1, p.MSProject_SaveFile(file + ".xml"));
            Assert.Equal(1, p.MSProject_SaveFile(file + ".mpx"));

            XElement project = XDocument.Load(file + ".xml").Root;
            Assert.Equal("2021-03-01T00:00:00", project.Element(P + "StartDate").Value);
            XElement[] tasks = project.Element(P + "Tasks").Elements().ToArray();
            Assert.Equal(new[] { "Cimentación", "Excavación", "Hormigonado" }, tasks.Select(t => t.Element(P + "Name").Value));
            // The third task is the second child of task 1, so its outline number is 1.2. Its
            // 2-day duration is 16 hours, that is 8 hours a day, and its predecessor link names
            // task 2.
            Assert.Equal(new[] { "1.2", "2021-03-04T00:00:00", "PT16H0M0S", "2" }, new[] { "OutlineNumber", "Start", "Duration", "PredecessorLink" }
                .Select(n => tasks[2].Element(P + n)).Select(e => e.HasElements ? e.Element(P + "PredecessorUID").Value : e.Value));
            XElement a = project.Element(P + "Assignments").Element(P + "Assignment");
            // The cost 150.5 is stored as 15050, scaled by 100, and the assignment's work equals
            // the task's 16 hours.
            Assert.Equal(new[] { "3", "1", "15050", "PT16H0M0S" }, new[] { "TaskUID", "ResourceUID", "Cost", "Work" }.Select(n => a.Element(P + n).Value));
            Assert.Equal("Oficial 1ª", project.Element(P + "Resources").Element(P + "Resource").Element(P + "Name").Value);

            // Read as code page 1252 so the ª and € come back as written.
            string[] mpx = File.ReadAllLines(file + ".mpx", Encoding.GetEncoding(1252));
            Assert.Equal("MPX,Microsoft Project for Windows,4.0,ANSI", mpx[0]);
            Assert.Contains("50,1,1,Oficial 1ª", mpx);
            Assert.Contains("70,3,3,Hormigonado,1.2,2,1.2,2d,2d,04/03/2021 00:00,04/03/2021 00:00,2", mpx);
            Assert.Contains("75,1,100,2d,,2d,,\"€150,50\",,\"€150,50\",,,,1", mpx);
            Assert.DoesNotContain(mpx, l => l.StartsWith("76"));
        }

        [Fact]
        public void StartDateNotAsDdMMyyyyLeavesTheTaskOut()
        {
            p.MSProject_FileHeader("01032021", "");
            int ret = -1;
            // The bad date opens two dialogs, GetDate and then MSProject_AddTask, which
            // Dialogs.Closing closes and reports in that order; the call then returns 0.
            Assert.Equal(new[] { "GetDate", "MSProject_AddTask" }, Dialogs.Closing(() => ret = p.MSProject_AddTask(0, "Cubierta", 4, "2021-03-08", 0)));
            Assert.Equal(0, ret);
        }
    }
}
