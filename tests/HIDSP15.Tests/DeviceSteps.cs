using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HIDSP15.Tests
{
    /// <summary>
    /// Steps the device and engineer tests share: setting a control as a user does (its handler runs), the program's
    /// saved settings, its message boxes, and starting the touch-report reader again as the program's start does.
    /// </summary>
    internal static class DeviceSteps
    {
        public static decimal Value(this ProgramHost app, string control) => app.Ui(() => app.Get<NumericUpDown>(control).Value);

        /// <summary>Sets a spinner on the UI thread; its ValueChanged handler runs when the value changes.</summary>
        public static void SetValue(this ProgramHost app, string control, decimal value) => app.Ui(() => app.Get<NumericUpDown>(control).Value = value);

        /// <summary>Ticks or clears a check box on the UI thread; its CheckedChanged handler runs when it changes.</summary>
        public static void SetChecked(this ProgramHost app, string control, bool value) => app.Ui(() => app.Get<CheckBox>(control).Checked = value);

        /// <summary>Puts a check box back without its handler, for a box that did not show what the device had.</summary>
        public static void SetCheckedQuietly(this ProgramHost app, string control, string handler, bool value)
        {
            app.Ui(() =>
            {
                CheckBox box = app.Get<CheckBox>(control);
                MethodInfo method = typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
                EventHandler h = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), app.Form, method);
                box.CheckedChanged -= h;
                box.Checked = value;
                box.CheckedChanged += h;
            });
        }

        /// <summary>Runs a button's click handler as a click does.</summary>
        public static void Click(this ProgramHost app, string handler) => app.Call(handler, null, EventArgs.Empty);

        /// <summary>
        /// Runs a handler whose worker reads the device through its own connection, with the device busy for its first
        /// 100 ms, as a real device is busy for at least a USB frame. The handlers spin on "while (!t.IsAlive);" after
        /// starting the worker, which never ends when the worker has already finished; the stand-in device answers at
        /// once, so without this the UI thread can hang there.
        /// </summary>
        public static object CallBusy(this ProgramHost app, string method, params object[] args)
        {
            object result = null;
            Exception error = null;
            var done = new ManualResetEventSlim();
            app.WhileBusy(() => app.Post(() =>
            {
                try
                {
                    result = app.Call(method, args);
                }
                catch (Exception e)
                {
                    error = e;
                }
                done.Set();
            }));
            Assert.True(done.Wait(30000), method + " did not return");
            if (error != null)
            {
                throw error;
            }
            return result;
        }

        public static void ClickBusy(this ProgramHost app, string handler) => app.CallBusy(handler, null, EventArgs.Empty);

        /// <summary>Does something with the stand-in device busy for 100 ms (see CallBusy).</summary>
        public static void WhileBusy(this ProgramHost app, Action action)
        {
            object bus = typeof(MainForm).Assembly.GetType("HIDSP15.StandInDevice").GetField("sync", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Monitor.Enter(bus);
            try
            {
                action();
                Thread.Sleep(100);
            }
            finally
            {
                Monitor.Exit(bus);
            }
        }

        public static void SetMsg(this ProgramHost app, string text) => app.Ui(() => app.Get<TextBox>("textBoxMSG").Text = text);

        /// <summary>The program's saved settings (Properties.Settings.Default).</summary>
        public static ApplicationSettingsBase Settings =>
            (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("HIDSP15.Properties.Settings")
                .GetProperty("Default", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);

        /// <summary>Waits for the program's message box, returns its text and closes it as OK does.</summary>
        public static string TakeMessageBox(this ProgramHost app)
        {
            string text;
            Form box = app.WaitMessageBox(out text);
            app.Ui(() => box.Close());
            return text;
        }

        /// <summary>Waits for the program's message box and gives its text.</summary>
        public static Form WaitMessageBox(this ProgramHost app, out string text)
        {
            Form box = app.WaitForm(f => f.GetType().Name == "MessageBoxForm");
            Assert.NotNull(box);
            text = app.Ui(() => (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
            return box;
        }

        /// <summary>Starts the touch-report reader again, as Form1_Load does, when it has been stopped.</summary>
        public static void RestartReadThread(this ProgramHost app)
        {
            app.Ui(() =>
            {
                Thread old = app.Get<Thread>("Read_Write_Thread");
                if (old != null && old.IsAlive)
                {
                    return;
                }
                MethodInfo method = typeof(MainForm).GetMethod("ReadDataThread", BindingFlags.Instance | BindingFlags.NonPublic);
                Thread reader = new Thread((ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), app.Form, method));
                app.Set("Read_Write_Thread", reader);
                reader.Start();
            });
        }
    }
}
