/*
 * Gives the tests one long-lived STA thread that owns every player window. It also provides
 * helpers that run code on that thread synchronously, poll for conditions, read and write private
 * members by reflection, and start the player in a fresh temporary folder. Every Run goes onto
 * that thread through a hidden host form, and a 100 ms timer there closes modal message boxes with
 * queued answers while a test's call is blocked in ShowDialog. App.Open disposes the previous
 * player, frees BASS, reruns netradio's static initializer and clears Ui's shared state before
 * showing a new window. Tests run one at a time because all of this state is static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RadioBox.Tests
{
    /// <summary>
    /// One UI thread for every test. Message boxes are answered from a timer on that thread with the
    /// queued answers (OK when none is queued) and their texts kept; other modal forms go to OnDialog.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Hidden form created on the UI thread; its handle lets Invoke reach that thread, and a
        /// non-null value means Start has already run.
        /// </summary>
        static Form host;
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Consumed in order, one answer per message box; when the queue is empty the box is
        /// answered OK.
        /// </summary>
        public static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        /// <summary>
        /// Called on the UI thread on every timer tick for each visible modal form that is not a
        /// message box, until something closes that form; Answer ignores its return value.
        /// </summary>
        public static Func<Form, bool> OnDialog;
        /// <summary>
        /// Filled by the ThreadException handler with exceptions that escape UI event handlers;
        /// App.Open rethrows the first one.
        /// </summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>
        /// The runtime's non-public message box form type, used to tell message boxes from other
        /// modal forms; Answer reads its msgbox_text field.
        /// </summary>
        static readonly Type boxType = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static void Start()
        {
            if (host != null) return;
            // Start blocks until the handle and timer exist, so the first Invoke cannot run before
            // the thread is ready.
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => Errors.Add(e.Exception);
                host = new Form { ShowInTaskbar = false };
                // Reading Handle creates the window handle without showing the form, which Invoke
                // requires.
                _ = host.Handle;
                // A WinForms timer ticks on this thread, also inside the nested message loop of a
                // modal ShowDialog, so dialogs get answered while a test's call waits in them.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                ready.Set();
                // The loop runs with no main form and ends only with the process; IsBackground
                // keeps the thread from holding the test run open.
                Application.Run();
            }) { IsBackground = true };
            // The apartment state must be set before Start, and WinForms forms need STA.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }

        static void Answer()
        {
            // The list is copied first because closing a form changes Application.OpenForms during
            // the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || !f.Modal) continue;
                if (f.GetType() == boxType)
                {
                    Messages.Add((string)Get(f, "msgbox_text"));
                    // Setting DialogResult before Close makes the waiting ShowDialog return that
                    // value.
                    f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                    f.Close();
                }
                else OnDialog?.Invoke(f);
            }
        }

        public static void Run(Action action)
        {
            Start();
            Exception error = null;
            // Invoke blocks until the action has run on the UI thread. The exception is caught
            // there, so it never reaches the ThreadException handler and can be rethrown on the
            // test thread.
            host.Invoke((MethodInvoker)(() => { try { action(); } catch (Exception e) { error = e; } }));
            // Using ToString as the message keeps the UI thread's stack trace visible in the test
            // report.
            if (error != null) throw new Exception(error.ToString(), error);
        }

        public static T Run<T>(Func<T> func)
        {
            T result = default(T);
            Run(() => { result = func(); });
            return result;
        }

        /// <summary>Lets the UI thread work until the condition holds; false after the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            // Each poll is one Run, so the condition reads controls on their own thread. Between
            // polls the test thread sleeps while the UI thread keeps pumping messages. With the
            // default 20 seconds that is roughly 200 polls.
            var end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (Run(condition)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        static MemberInfo Member(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                // Within each type, fields are looked up before properties, then each base type in
                // turn, so private members declared by a base class are found too.
                var m = (MemberInfo)t.GetField(name, All) ?? t.GetProperty(name, All);
                if (m != null) return m;
            }
            throw new MissingMemberException(name);
        }

        /// <summary>A field or property of an object, or a static one when the object is a Type.</summary>
        public static object Get(object o, string name)
        {
            var m = Member(o as Type ?? o.GetType(), name);
            // A Type argument means a static member, read with a null target.
            var target = o is Type ? null : o;
            return m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);
        }

        public static T Get<T>(object o, string name) => (T)Get(o, name);

        public static void Set(object o, string name, object value)
        {
            var m = Member(o as Type ?? o.GetType(), name);
            var target = o is Type ? null : o;
            if (m is FieldInfo f) f.SetValue(target, value); else ((PropertyInfo)m).SetValue(target, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            var t = o as Type ?? o.GetType();
            // Only the name and the parameter count are matched, so among overloads of equal arity
            // the first one returned by GetMethods is called; First throws when none fits.
            var m = t.GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(o is Type ? null : o, args);
        }

        /// <summary>Clicks a menu item of either kind (MenuItem or ToolStripItem) found by its field name.</summary>
        public static void Click(object form, string item)
        {
            // The member is read on the test thread; only the click itself runs on the UI thread.
            var o = Get(form, item);
            Run(() => { if (o is MenuItem m) m.PerformClick(); else ((ToolStripItem)o).PerformClick(); });
        }
    }

    /// <summary>A working folder like the program's own, and the player started in it.</summary>
    public static class App
    {
        /// <summary>
        /// Folder of the built player assembly; App.Folder copies the language and Manual folders
        /// from here.
        /// </summary>
        public static readonly string Bin = Path.GetDirectoryName(typeof(netradio).Assembly.Location);
        public static readonly string Service = "http://radio-service.example/myprogs/radiobox/";
        /// <summary>
        /// The player's internal crypt class, reached by reflection; settings.ini and fav.rb lines
        /// go through its EncryptMessage and DecryptMessage.
        /// </summary>
        static readonly Type crypt = typeof(netradio).Assembly.GetType("RadioBox.crypt");
        /// <summary>
        /// The window opened last, disposed by the next Open so that only one player is alive at a
        /// time.
        /// </summary>
        static netradio last;

        public static string Encrypt(string line) => (string)crypt.GetMethod("EncryptMessage", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { line, "ohne" });
        public static string Decrypt(string line) => (string)crypt.GetMethod("DecryptMessage", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { line, "ohne" });

        /// <summary>A new empty working folder holding language/, Manual/ and plugins/; it becomes the current folder.</summary>
        public static string Folder(string name)
        {
            // Deleting the folder left by an earlier run gives each test an empty start.
            var dir = Path.Combine(Path.GetTempPath(), "radiobox-tests", name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(Path.Combine(dir, "plugins"));
            foreach (var sub in new[] { "language", "Manual" })
            {
                Directory.CreateDirectory(Path.Combine(dir, sub));
                foreach (var f in Directory.GetFiles(Path.Combine(Bin, sub))) File.Copy(f, Path.Combine(dir, sub, Path.GetFileName(f)));
            }
            // The player reads settings.ini and its folders relative to the current directory, and
            // so do WriteSettings, ReadSettings and the test helpers.
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        public static Dictionary<string, string> DefaultSettings(string dir)
        {
            var s = new Dictionary<string, string>
            {
                ["lang"] = "en", ["vol"] = "50", ["mute"] = "no", ["useragent"] = "off", ["sound"] = "Default",
                ["sort"] = "yes", ["load"] = "no", ["autostart"] = "no", ["desk"] = "no", ["tray"] = "no",
                ["last"] = "no", ["radio"] = "", ["savepath"] = Path.Combine(dir, "records"), ["tracks"] = "no",
                ["bitrate"] = "128", ["bittime"] = "0", ["title"] = "", ["url"] = "", ["start"] = "", ["end"] = "",
                ["mutebox"] = "no", ["sendbox"] = "no", ["mailbox"] = "no",
            };
            // Entries 1 to 22 are the player's key assignments, stored with their index as the key
            // name.
            var keys = new[] { "1010083", "1010080", "1110083", "1010038", "1010040", "1110070", "0010070", "0010082", "0110082", "0000046", "0010073",
                               "00000121", "0010078", "01000121", "00000112", "01000112", "00000123", "00000114", "00000116", "0010085", "00000115", "00000113" };
            for (int i = 0; i < keys.Length; i++) s[(i + 1).ToString()] = keys[i];
            return s;
        }

        /// <summary>
        /// Writes one encrypted key=value line per entry, in the dictionary's insertion order.
        /// </summary>
        public static void WriteSettings(Dictionary<string, string> settings) =>
            File.WriteAllLines("settings.ini", settings.Select(kv => Encrypt(kv.Key + "=" + kv.Value)));

        /// <summary>
        /// Splits at the first '=' only, so a value such as a path holding '=' stays whole. Lines
        /// without '=' or starting with '{' are skipped, and a repeated key makes ToDictionary
        /// throw.
        /// </summary>
        public static Dictionary<string, string> ReadSettings() =>
            File.ReadAllLines("settings.ini").Select(Decrypt).Where(l => l.Contains("=") && !l.StartsWith("{"))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));

        /// <summary>A new folder with settings.ini (defaults changed by the caller), and the player started in it.</summary>
        public static netradio Start(string name, Action<Dictionary<string, string>> change = null, Action<string> prepare = null)
        {
            // Order matters: change edits the defaults before they are written, and prepare runs
            // afterwards, so it can add files next to settings.ini before the player reads the
            // folder.
            var dir = Folder(name);
            var settings = DefaultSettings(dir);
            change?.Invoke(settings);
            WriteSettings(settings);
            prepare?.Invoke(dir);
            return Open();
        }

        /// <summary>Starts the player in the current folder, as Program.Main does once settings.ini exists.</summary>
        public static netradio Open()
        {
            Ui.Run(() =>
            {
                // The last player is closed and BASS freed before netradio's static initializer is
                // rerun. This resets static fields such as the settings, the stream handle and the
                // flags, so nothing carries over from the previous test.
                if (last != null) { last.Hide(); last.Dispose(); }
                Un4seen.Bass.Bass.BASS_Free();
                typeof(netradio).TypeInitializer.Invoke(null, null);
            });
            // Cleared after the old window is gone but before the new one is built, so messages
            // and errors raised during startup belong to this player.
            Ui.Messages.Clear();
            Ui.Answers.Clear();
            Ui.OnDialog = null;
            Ui.Errors.Clear();
            last = Ui.Run(() => { var p = new netradio(); p.Show(); return p; });
            // An error from a UI event handler during startup counts as a failed start.
            if (Ui.Errors.Count > 0) throw Ui.Errors[0];
            return last;
        }

        public static string Http(string url)
        {
            // Downloads synchronously; SettingsTests polls service lists through this on the test
            // thread.
            using (var wc = new WebClient()) return wc.DownloadString(url);
        }
    }
}
