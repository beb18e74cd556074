using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HIDSP15;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HIDSP15.Tests
{
    /// <summary>
    /// Runs the program's own MainForm on a UI thread of its own, as Program.Main does, with the stand-in device on
    /// the bus; the tests start jobs where a user starts them and read the results where a user reads them.
    /// </summary>
    public sealed class ProgramHost : IDisposable
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "hidsp15-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        public static readonly string TouchFile = Path.Combine(Home, "touches.txt");

        static ProgramHost()
        {
            Directory.CreateDirectory(Home);
            File.WriteAllText(TouchFile, "");
            Environment.SetEnvironmentVariable("HIDSP15_TOUCHES", TouchFile);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Home);
        }

        public MainForm Form { get; private set; }
        private readonly Thread ui;

        public ProgramHost()
        {
            var ready = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                Form = new MainForm();
                Form.Shown += (s, e) => ready.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.Wait(60000), "the main window did not show");
            // The start-up ends with a parameter save a second after the window shows.
            Settle(2000);
        }

        /// <summary>Runs code on the UI thread and waits for it.</summary>
        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);
        public void Ui(Action a) => Form.Invoke(a);

        /// <summary>Starts code on the UI thread without waiting (for jobs that open a modal dialog).</summary>
        public void Post(Action a) => Form.BeginInvoke(a);

        /// <summary>Lets the UI thread handle what is queued.</summary>
        public void Settle(int ms = 300)
        {
            Thread.Sleep(ms);
            Ui(() => Application.DoEvents());
        }

        public T Get<T>(string name) => (T)Field(name).GetValue(Form);
        public void Set(string name, object value) => Field(name).SetValue(Form, value);
        private static FieldInfo Field(string name) =>
            typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

        /// <summary>Calls a method of MainForm (a handler, usually) on the UI thread.</summary>
        public object Call(string name, params object[] args) => Ui(() => typeof(MainForm).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(Form, args));

        public string Text(string control) => Ui(() => Get<Control>(control).Text);
        public string Msg => Text("textBoxMSG");

        /// <summary>Waits for an open form of the given type, or one whose title is given.</summary>
        public Form WaitForm(Func<Form, bool> which, int ms = 10000)
        {
            Form found = null;
            WaitFor(() => (found = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(which))) != null, ms);
            return found;
        }

        /// <summary>Waits until the condition holds (asked on the UI thread), failing the test with the message otherwise.</summary>
        public void Until(Func<bool> condition, string what, int ms = 15000)
        {
            Assert.True(WaitFor(() => Ui(condition), ms), "timed out waiting for " + what);
        }

        /// <summary>Waits until the condition holds (asked on the calling thread); false if it did not in time.</summary>
        public static bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Whether the form's window takes input: while a modal box is open the toolkit disables the other windows, and
        /// enables them again when the box's loop ends.
        /// </summary>
        public bool TakesInput(Form form) => Ui(() => (bool)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI")
            .GetMethod("IsEnabled", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { form.Handle }));

        /// <summary>A tap of the stand-in device at a point of the screen.</summary>
        public void Tap(int x, int y) => File.AppendAllText(TouchFile, x + " " + y + "\n");

        public void Dispose()
        {
            try
            {
                Form.BeginInvoke(new Action(() => Application.ExitThread()));
            }
            catch (InvalidOperationException)
            {
            }
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ProgramHost>
    {
    }
}
