using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Window tests share one UI and run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Dialogs
    {
        /// <summary>
        /// Answers the next modal dialog from inside its own message loop, as a user would.
        /// </summary>
        public static Timer Answer(Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
            return timer;
        }
    }
}
