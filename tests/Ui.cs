using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one UI toolkit, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gandalf.Tests
{
    /// <summary>Reaches a form's private members and answers the modal windows it opens.</summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Any).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Runs action; each modal window it opens is handed to answer (which closes it), or closed,
        /// and what answer throws is thrown after action.
        /// Returns the text of each, a message box's message or else the window's title.
        /// </summary>
        public static List<string> Answer(Action action, Action<Form> answer = null)
        {
            var seen = new List<string>();
            Exception failure = null;
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !before.Contains(f)).ToList())
                {
                    var message = f.GetType().GetField("msgbox_text", Any);
                    seen.Add(message != null ? (string)message.GetValue(f) : f.Text);
                    try
                    {
                        (answer ?? (x => x.Close()))(f);
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                        f.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
                throw failure;
            return seen;
        }
    }

    /// <summary>A test class whose files go in a folder of their own, deleted when each test ends.</summary>
    public abstract class FileTests : IDisposable
    {
        readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        protected string NewFile(string extension)
        {
            return Path.Combine(_folder, Path.GetRandomFileName() + extension);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }
    }
}
