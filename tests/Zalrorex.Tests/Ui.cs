using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Zalrorex.Tests
{
    /// <summary>
    /// Runs every test's window work on one STA thread, answers the modal dialogs that the program
    /// opens, and reaches the forms' private members.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
        /// <summary>
        /// The text of every message box shown, in order.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        static Exception threadException;
        public static readonly string Loggers = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/hidapi/loggers"));

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => threadException = threadException ?? e.Exception;
                StartAnswering();
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Connects the stand-in loggers, or none, afresh: the stand-in reloads their state files.
        /// </summary>
        public static void Connect(bool loggers = true)
        {
            Connect(loggers ? Loggers : null);
        }

        public static void Connect(string folder)
        {
            Environment.SetEnvironmentVariable("ZALROREX_LOGGERS", folder);
            HIDAPI.hidExit();
        }

        public static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        public static T Run<T>(Func<T> function)
        {
            T result = default(T);
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                work.Add(() =>
                {
                    try
                    {
                        Messages.Clear();
                        answers.Clear();
                        threadException = null;
                        result = function();
                        if (threadException != null)
                            throw new Exception("An event handler threw", threadException);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                            form.Dispose();
                        done.Set();
                    }
                });
                if (!done.WaitOne(TimeSpan.FromMinutes(2)))
                    throw new TimeoutException("The window work did not finish; a dialog may be left open.");
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        /// <summary>
        /// The next modal dialog goes to answer; dialogs with no answer waiting are closed, a
        /// message box with its first button and a file dialog with Cancel.
        /// </summary>
        public static void Answer(Func<Form, bool> answer)
        {
            answers.Enqueue(answer);
        }

        /// <summary>
        /// The next file dialog is answered with path.
        /// </summary>
        public static void AnswerFile(string path)
        {
            Answer(form =>
            {
                ComboBox name = Find<ComboBox>(form).First(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
                name.Text = path;
                Find<Button>(form).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                return true;
            });
        }

        static readonly HashSet<Form> answering = new HashSet<Form>();

        /// <summary>
        /// A timer does not tick while its own tick runs, so each answer gets a timer of its own
        /// for the dialogs it opens.
        /// </summary>
        static System.Windows.Forms.Timer StartAnswering()
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) => AnswerDialogs();
            timer.Start();
            return timer;
        }

        /// <summary>
        /// A dialog that an answer opens is answered too, so each form is answered once at a time.
        /// </summary>
        static void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.IsDisposed && f.Modal && f.Visible && !answering.Contains(f)).ToList())
            {
                answering.Add(form);
                System.Windows.Forms.Timer nested = StartAnswering();
                try
                {
                    if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                    {
                        Messages.Add((string)Get(form, "msgbox_text"));
                        if (answers.Count > 0 && answers.Peek()(form))
                            answers.Dequeue();
                        else
                            form.DialogResult = ((MessageBoxButtons)Get(form, "msgbox_buttons")) == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
                    }
                    else if (answers.Count > 0)
                    {
                        answers.Dequeue()(form);
                    }
                    else if (form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
                    {
                        Find<Button>(form).First(b => b.Text == "Cancel").PerformClick();
                    }
                    else
                    {
                        form.DialogResult = DialogResult.Cancel;
                    }
                }
                catch (Exception ex)
                {
                    threadException = threadException ?? ex;
                    form.DialogResult = DialogResult.Cancel;
                }
                finally
                {
                    nested.Dispose();
                    answering.Remove(form);
                }
            }
        }

        /// <summary>
        /// Pumps window messages until condition holds or ten seconds pass.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T found in Find<T>(child))
                    yield return found;
            }
        }

        public static object Get(object target, string name)
        {
            Type type = target.GetType();
            while (type != null)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(target);
                type = type.BaseType;
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Get(target, name);
        }

        /// <summary>
        /// Calls a private handler of form the way its control would.
        /// </summary>
        public static void Click(object form, string handler)
        {
            MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            method.Invoke(form, new object[] { null, EventArgs.Empty });
        }

        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
