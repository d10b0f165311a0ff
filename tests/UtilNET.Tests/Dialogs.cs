using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// The code keeps its state in statics (ConfigBase, Util.Sesion, ClassFacturae, ClassMSProject), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UtilNET.Tests
{
    /// <summary>Runs a call that may show modal message boxes, closes each one and returns their captions.</summary>
    static class Dialogs
    {
        public static List<string> Closing(Action call)
        {
            var captions = new List<string>();
            using var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { captions.Add(f.Text); f.Close(); }
            };
            timer.Start();
            call();
            return captions;
        }
    }
}
