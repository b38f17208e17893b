/*
 * Checks the save folder shown at start. With tulaodiset.ini present the form shows that path.
 * After Documents\lansalor is deleted it shows the desktop and the first-start notice box, and
 * usr.zt stays 0.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FileDowner;
using Xunit;

namespace lansalor.Tests
{
    [Collection("ui")]
    public class StartTests
    {
        //启动：保存目录显示保存过的目录，否则桌面；首次启动先问，授权检查不通过
        [Fact]
        public void Start_shows_the_saved_folder_else_the_desktop()
        {
            string saved = Env.NewFolder();
            Env.SaveFolder(saved);
            string shown = null;
            Env.Ui(() => { using (var form = new Form1()) { form.Show(); shown = Env.Box(form, "tb2").Text; } });
            Assert.Equal(saved, shown);

            // Deleting the settings folder makes the next start a first start.
            Directory.Delete(Env.Lansalor, true);
            Env.Shown.Clear();
            Env.Ui(() => { using (var form = new Form1()) { form.Show(); shown = Env.Box(form, "tb2").Text; } });
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), shown);
            Assert.Contains(Env.Shown, s => s.StartsWith("下载注意事项：|下载程序需要服务器端"));
            Assert.Equal(0, usr.zt);
        }
    }
}
