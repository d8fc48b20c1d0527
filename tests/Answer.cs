using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

// Window tests share one UI and run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers the next modal dialog from inside its own message loop, as a user would. A failure
    /// while answering cancels the dialog and is thrown again on Dispose.
    /// </summary>
    sealed class Answer : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private ExceptionDispatchInfo failure;

        public Answer(Action<Form> answer)
        {
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    try
                    {
                        answer(dialog);
                    }
                    catch (Exception ex)
                    {
                        failure = ExceptionDispatchInfo.Capture(ex);
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            failure?.Throw();
        }
    }
}
