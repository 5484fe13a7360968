using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DMX512control.Tests
{
    /// <summary>
    /// The master's stand-in joined to a pseudo-terminal in the test's folder, as start.sh joins it;
    /// what it prints (what it was sent and what it changed) is kept in Log.
    /// </summary>
    public sealed class Master : IDisposable
    {
        public const string Lamp1 = "4C5400000001,1,4,Spot left,RGBW spot,1.0.7.2";
        public const string Lamp2 = "4C5400000002,9,4,Spot right,RGBW spot,1.0.7.2";

        public readonly string Port;
        private readonly Process socat;
        private readonly StringBuilder log = new StringBuilder();

        public Master(string folder, string lamp1, string lamp2)
        {
            Port = Path.Combine(folder, "ttyDMX512");
            ProcessStartInfo start = new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " \"SYSTEM:IFS=; exec mono $MASTER $LAMP1 $LAMP2\"");
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            start.EnvironmentVariables["MASTER"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DMX512Master.exe");
            start.EnvironmentVariables["LAMP1"] = lamp1;
            start.EnvironmentVariables["LAMP2"] = lamp2;
            socat = Process.Start(start);
            socat.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            socat.BeginErrorReadLine();
            Session.Pump(() => File.Exists(Port) && Log.Contains("master: lamp"));
        }

        public string Log
        {
            get { lock (log) return log.ToString(); }
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit(2000);
        }
    }

    /// <summary>
    /// FormMain as a user has it: started from a working folder that holds its settings file,
    /// shown, its controls reached by their names, their events raised as the keyboard and mouse
    /// raise them, and its modal dialogs answered.
    /// </summary>
    public sealed class Session : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "dmx512test-" + Guid.NewGuid().ToString("N"));
        public Master Master;
        public FormMain Form;
        private readonly string previousFolder = Directory.GetCurrentDirectory();
        private readonly bool opensAtStart;

        /// <param name="master">with the master's stand-in, whose port the settings name</param>
        /// <param name="portName">the port the settings name, if not the stand-in's</param>
        public Session(bool master = true, string portName = null, string lamp1 = Master.Lamp1, string lamp2 = Master.Lamp2)
        {
            Directory.CreateDirectory(Folder);
            if (master) Master = new Master(Folder, lamp1, lamp2);
            opensAtStart = master && portName == null;
            string settings = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DMX512control.xml"));
            File.WriteAllText(Path.Combine(Folder, "DMX512control.xml"), settings.Replace("/tmp/ttyDMX512", portName ?? (master ? Master.Port : "")));
            Directory.SetCurrentDirectory(Folder);
        }

        /// <summary>
        /// Creates and shows FormMain as Program does; when the settings name the stand-in's port,
        /// waits until it is open and the levels are read back.
        /// </summary>
        public FormMain Start()
        {
            Form = new FormMain(new string[0]);
            Form.Show();
            Pump(() => false, 300);
            if (opensAtStart)
            {
                Pump(() => Text("StatusBarConnectionStatus") == "DMX512 Master connected");
                WaitLog("levels asked");
                Pump(() => false, 200);
            }
            return Form;
        }

        /// <summary>
        /// Brings a tab to the front as a click on it does; the open-port dialog that a closed
        /// port brings up there is cancelled. Returns the text that dialogs showed.
        /// </summary>
        public string ShowTab(string name)
        {
            return Dialogs(() =>
            {
                Get<TabControl>("tabMain").SelectedTab = Get<TabPage>(name);
                Pump(() => false, 100);
            }, dialog => dialog.DialogResult = DialogResult.Cancel);
        }

        public static bool Pump(Func<bool> until, int timeoutMs = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return until();
        }

        public void WaitLog(string text)
        {
            Pump(() => Master.Log.Contains(text));
            Assert(Master.Log.Contains(text), "the stand-in did not log: " + text + "\n" + Master.Log);
        }

        private static void Assert(bool condition, string message)
        {
            Xunit.Assert.True(condition, message);
        }

        public T Get<T>(string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public string Text(string name)
        {
            object control = Get<object>(name);
            return (string)control.GetType().GetProperty("Text").GetValue(control);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(FormMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        /// <summary>
        /// Raises an event of a control through its protected On... method, as Windows Forms does.
        /// </summary>
        public static void Raise(object control, string onMethod, EventArgs e)
        {
            MethodInfo method = control.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(m => m.Name == onMethod && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(e));
            method.Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        public static void Key(Control control, Keys key)
        {
            Raise(control, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>
        /// Types text into a box and presses Return.
        /// </summary>
        public void Enter(string name, string text)
        {
            Control box = Get<Control>(name);
            // A slot number box takes typing in its inner edit box, unchecked until Return.
            Control edit = box is UpDownBase ? box.Controls.OfType<TextBox>().Single() : box;
            edit.Text = text;
            Key(box, Keys.Return);
        }

        public void Click(string name)
        {
            object control = Get<object>(name);
            control.GetType().GetMethod("PerformClick").Invoke(control, null);
            Application.DoEvents();
        }

        /// <summary>
        /// Runs a user action that opens modal dialogs; each is handed to answer, which must close
        /// it. Returns the text that the dialogs showed.
        /// </summary>
        public string Dialogs(Action action, Action<Form> answer)
        {
            StringBuilder shown = new StringBuilder();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    shown.AppendLine(TextOf(dialog));
                    answer(dialog);
                }
            };
            timer.Start();
            action();
            timer.Stop();
            timer.Dispose();
            return shown.ToString();
        }

        public static void Close(Form dialog)
        {
            dialog.DialogResult = DialogResult.OK;
        }

        private static string TextOf(Control control)
        {
            string text = control.Text + "\n" + string.Join("\n", control.Controls.Cast<Control>().Select(TextOf));
            foreach (FieldInfo field in control.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                if (field.FieldType == typeof(string)) text += "\n" + field.GetValue(control);
            return text;
        }

        /// <summary>
        /// Another stand-in on the same port, as when lamps are unplugged.
        /// </summary>
        public void ReplaceMaster(string lamp1, string lamp2)
        {
            Master.Dispose();
            File.Delete(Master.Port);
            Master = new Master(Folder, lamp1, lamp2);
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed) Form.Close();
            Pump(() => false, 100);
            if (Master != null) Master.Dispose();
            Directory.SetCurrentDirectory(previousFolder);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
