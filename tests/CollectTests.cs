/*
 * Runs a full collection of one item page per site, then checks the files written under the save
 * folder, their contents, the progress label and the last message box that Env answered. The page
 * is fetched with A0daohang.GetHttp, which goes through the local server that Env set as proxy,
 * and Form1.yijianxiazai saves it. The test pumps messages on the UI thread until the completion
 * box has been recorded.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace lansalor.Tests
{
    [Collection("ui")]
    public class CollectTests
    {
        //采集：图片下载到 保存目录\<site>_<id>\，A/B/C 三组编号，别的宝贝的描述图不下载
        [Theory]
        [InlineData("http://detail.1688.com/offer/43147456874.html", "1688_43147456874",
            "A产品主图0001.jpg=1688ZhuTu01.jpg A产品主图0002.jpg=1688ZhuTu02.jpg B展示主图0001.jpg=1688ZhanShi01.jpg B展示主图0002.png=1688ZhanShi02.png C描述图0001.jpg=1688MiaoShu01.jpg")]
        [InlineData("http://item.taobao.com/item.htm?id=520000000001", "TaoBao_520000000001",
            "A产品主图0001.jpg=TB1TaoBaoZhuTu01XXXXXXXXXXXXX.jpg A产品主图0002.jpg=TB1TaoBaoZhuTu02XXXXXXXXXXXXX.jpg B展示主图0001.jpg=TB2TaoBaoZhanShi01XXXXXXXXXXX.jpg B展示主图0002.png=TB2TaoBaoZhanShi02XXXXXXXXXXX.png C描述图0001.jpg=TB2TaoBaoMiaoShu01XXXXXXXXXXX.jpg")]
        [InlineData("http://detail.tmall.com/item.htm?id=530000000001", "Tmall_530000000001",
            "A产品主图0001.jpg=TB1TmallZhuTu01XXXXXXXXXXXXX.jpg A产品主图0002.jpg=TB1TmallZhuTu02XXXXXXXXXXXXX.jpg B展示主图0001.jpg=TB2TmallZhanShi01XXXXXXXXXXX.jpg B展示主图0002.png=TB2TmallZhanShi02XXXXXXXXXXX.png C描述图0001.jpg=TB2TmallMiaoShu01XXXXXXXXXXX.jpg")]
        public void Collect_downloads_the_pictures_into_the_save_folder(string url, string folder, string expected)
        {
            // A new temp folder for each case keeps the folder listing free of files from other
            // runs.
            string root = Env.NewFolder();
            string label = null;
            // Cleared so the Any check below cannot match a box from an earlier test.
            Env.Shown.Clear();
            Env.Ui(() =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    Env.Box(form, "tb1").Text = url;
                    Env.Box(form, "tb2").Text = root;//输入保存目录
                    string html = new A0daohang().GetHttp(url);
                    form.yijianxiazai(html, url, "");
                    // Pumping lets queued work and Env's answering timer run until the completion
                    // box is logged, or until 30 s pass.
                    Env.Pump(() => Env.Shown.Any(s => s.StartsWith("下载完成！")));
                    label = ((Label)Env.Get(form, "lb5")).Text;
                }
            });
            string dir = Path.Combine(root, folder);
            // Each expected entry is name=content, so "C描述图0001.jpg=1688MiaoShu01.jpg" means that
            // file must hold that text plus a newline.
            var files = expected.Split(' ').Select(p => p.Split('=')).ToArray();
            // Both lists are sorted, so only the set of names matters. Exactly five names also
            // shows that no picture of another item was saved.
            Assert.Equal(files.Select(f => f[0]).OrderBy(n => n), Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
            foreach (var f in files)
            {
                Assert.Equal(f[1] + "\n", File.ReadAllText(Path.Combine(dir, f[0])));
            }
            Assert.Equal(" 下载完毕！5/5", label);
            Assert.Contains("下载完成！|是否打开下载目录\n\n" + root + "\\" + folder, Env.Shown);
        }
    }
}
