/*
 * Shared setup for the ui collection. It moves the user's Documents\lansalor aside, starts
 * stubs/server.py on a free loopback port, routes WebRequest traffic through it as a proxy and
 * puts stubs first on PATH; Dispose undoes each of these. One background STA thread runs every job
 * queued by Ui, and a 50 ms Windows Forms timer on that thread answers folder browsers and message
 * boxes, logging each box in Shown. Reflection helpers reach private fields and methods of forms.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace lansalor.Tests
{
    /// <summary>
    /// Test classes marked ui share one Env, so the server and the folder swap are set up once for
    /// all of them.
    /// </summary>
    [CollectionDefinition("ui")]
    public class UiCollection : ICollectionFixture<Env> { }

    // 测试环境：stubs/ 的代理服务器（数据在 tests/data）、PATH 上的 explorer.exe，
    // 用户的 Documents\lansalor 先移开，测试完再放回。
    public class Env : IDisposable
    {
        public static readonly string Root = FindRoot();
        public static readonly string Lansalor = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "lansalor");
        public static readonly List<string> Shown = new List<string>();//回答过的消息框：标题|内容
        readonly Process server;
        /// <summary>
        /// The process id in the suffix keeps the moved-aside name from clashing with another
        /// run's.
        /// </summary>
        readonly string kept = Lansalor + ".keep-" + Process.GetCurrentProcess().Id;

        public Env()
        {
            // Tests start with no saved settings, and the user's own folder comes back in Dispose.
            if (Directory.Exists(Lansalor)) Directory.Move(Lansalor, kept);
            // Port 0 lets the OS pick a free port; the listener is stopped at once so the server
            // can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Process.Start(new ProcessStartInfo("python3", $"stubs/server.py {port} tests/data")
            {
                WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true
            });
            // Waiting for the server's first output line keeps tests from sending requests before
            // it has printed it.
            server.StandardOutput.ReadLine();
            // Any WebRequest without its own proxy now goes to the local server, which answers
            // from tests/data.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // With stubs first on PATH, a launched explorer.exe resolves to the one in stubs.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        public void Dispose()
        {
            // The test's lansalor folder is deleted before the kept one is moved back, since
            // Directory.Move fails when the target exists.
            server.Kill();
            if (Directory.Exists(Lansalor)) Directory.Delete(Lansalor, true);
            if (Directory.Exists(kept)) Directory.Move(kept, Lansalor);
        }

        static string FindRoot()
        {
            // Climbs parent folders from the binary folder until one holds stubs.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static string NewFolder()
        {
            // Format N gives 32 hex digits with no dashes, so each call gets its own folder.
            string dir = Path.Combine(Path.GetTempPath(), "lansalor-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        //保存目录设置文件 tulaodiset.ini
        public static void SaveFolder(string folder)
        {
            Directory.CreateDirectory(Lansalor);
            // Written in GB2312, not the default UTF-8, so a path with Chinese characters is
            // stored in that code page.
            File.WriteAllText(Path.Combine(Lansalor, "tulaodiset.ini"), folder, Encoding.GetEncoding("GB2312"));
        }

        //所有界面都在同一个界面线程上运行（Mono 的 WindowsFormsSynchronizationContext 属于第一个界面线程）；
        //消息框像用户一样回答
        static readonly BlockingCollection<Action> jobs = StartUi();

        static BlockingCollection<Action> StartUi()
        {
            var queue = new BlockingCollection<Action>();
            var thread = new Thread(() =>
            {
                // The timer is created on the UI thread, so its Tick runs there during DoEvents or
                // a modal loop. That lets a box opened by a job be answered while the job waits in
                // ShowDialog.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                // Jobs run one at a time in queue order. The loop never ends, and IsBackground
                // lets the process exit anyway.
                foreach (Action job in queue.GetConsumingEnumerable()) job();
            }) { IsBackground = true };
            // Windows Forms dialogs and controls need an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        public static void Ui(Action job)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            // The exception is caught on the UI thread, so the thread keeps serving later jobs,
            // and it is rethrown wrapped on the test thread.
            jobs.Add(() =>
            {
                try { job(); }
                catch (Exception ex) { error = ex; }
                done.Set();
            });
            // Blocks the test thread with no timeout until the job has finished.
            done.Wait();
            if (error != null) throw new Exception("界面线程出错", error);
        }

        static void Answer()
        {
            var forms = new List<Form>();
            // Copied first, because answering a box can close it and change OpenForms while it is
            // being enumerated.
            foreach (Form f in Application.OpenForms) forms.Add(f);
            foreach (Form f in forms)
            {
                //浏览：选“Personal”目录，按 OK
                var tree = f.Controls.OfType<TreeView>().FirstOrDefault();
                // A folder browser counts only once its first root has a child, so a tree that is
                // still filling is left for a later tick.
                if (tree != null && tree.Nodes.Count > 0 && tree.Nodes[0].Nodes.Count > 0)
                {
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    continue;
                }
                // A message box is recognised by a private msgbox_text field on the form's type;
                // forms without that field are skipped.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // The DialogResult check stops a box that is already answered from being logged
                // again on later ticks while it closes.
                if (text == null || !f.Visible || f.DialogResult != DialogResult.None) continue;
                Shown.Add(f.Text + "|" + text.GetValue(f));
                // A 版本错误 box gets Ignore, a 下载完成！ box gets Yes, and any other box gets OK.
                f.DialogResult = f.Text == "版本错误" ? DialogResult.Ignore
                    : f.Text == "下载完成！" ? DialogResult.Yes : DialogResult.OK;
            }
        }

        //处理消息，直到条件成立或超时
        public static void Pump(Func<bool> until, int ms = 30000)
        {
            var clock = Stopwatch.StartNew();
            // The condition is checked before each pass, so a true condition returns at once. A
            // timeout returns quietly and leaves the failure to the test's asserts.
            while (!until() && clock.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static object Get(object o, string name)
        {
            // Looks up only private instance fields on the runtime type; a missing name gives null
            // and then a NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static TextBox Box(Form1 form, string name)
        {
            return (TextBox)Get(form, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // Looks up a public or private instance method by name; an overloaded name throws
            // AmbiguousMatchException and a missing one gives null.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }
    }
}
