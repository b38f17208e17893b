/*
 * Checks the address and page rules used by collection without a full download: item id and folder
 * name for each site, which picture addresses are kept and how they are numbered, filtering of
 * display pictures and description links, the folder kept by the browse button, and the order of
 * checks on the collect button. The three site classes are checked side by side to show they share
 * each rule. UI steps run through Env.Ui on the shared UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace lansalor.Tests
{
    [Collection("ui")]
    public class RuleTests
    {
        /// <summary>
        /// The expected lists are joined with the platform newline, as the tested methods are
        /// expected to join them.
        /// </summary>
        static readonly string NL = Environment.NewLine;

        //宝贝ID与目录名：A0daohang 的 get_itemid、base_item_id，Form1 的 xmulu
        [Theory]
        [InlineData("http://detail.1688.com/offer/43147456874.html", "43147456874", "1688_43147456874")]
        [InlineData("http://item.taobao.com/item.htm?spm=a1z10&id=520000000001&ns=1", "520000000001", "TaoBao_520000000001")]
        [InlineData("http://detail.tmall.com/item.htm?id=530000000001&skuId=2", "530000000001", "Tmall_530000000001")]
        public void Item_id_and_folder_name_for_each_site(string url, string id, string folder)
        {
            var mys = new A0daohang();
            // The id is expected from the path on one site and from the id parameter on the
            // others, with spm, ns and skuId ignored.
            Assert.Equal(id, mys.get_itemid(url));
            Assert.Equal(folder, mys.base_item_id(url));
            string root = Env.NewFolder();
            string mulu = null;
            Env.Ui(() =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    Env.Box(form, "tb1").Text = url;
                    Env.Box(form, "tb2").Text = root;
                    // xmulu is private, so it is called by reflection. With "1" the test expects
                    // the folder name back and the folder created under the root in tb2.
                    mulu = (string)Env.Call(form, "xmulu", "1");
                }
            });
            Assert.Equal(folder, mulu);
            Assert.True(Directory.Exists(Path.Combine(root, folder)));
        }

        //其他网站或没有ID的地址没有宝贝ID，GetHttp 不请求
        [Fact]
        public void No_item_id_for_other_sites_or_an_empty_id()
        {
            var mys = new A0daohang();
            // An unsupported site and an empty id both give null, and GetHttp then returns null.
            Assert.Null(mys.get_itemid("http://item.jd.com/1000001.html"));
            Assert.Null(mys.get_itemid("http://item.taobao.com/item.htm?id="));
            Assert.Null(mys.GetHttp("http://item.taobao.com/item.htm?id="));
        }

        //jpg_to_url 留下哪些图片地址，Save_filename 怎样编号
        [Fact]
        public void Picture_addresses_are_kept_and_named_in_order()
        {
            // Six pictures, two kept: a1.32x32.jpg loses its size part and becomes 001/a1.jpg, so
            // 002/a1.jpg is dropped for the repeated name. The background png is kept, while
            // short.jpg, the tps address and the .summ.jpg thumbnail are dropped.
            string html = "<img src=\"http://i00.c.aliimg.com/img/ibank/2015/001/a1.32x32.jpg\">"
                + "<img src=\"http://i00.c.aliimg.com/img/ibank/2015/002/a1.jpg\">"//文件名重复
                + "<div style=\"background:url(http://img.alicdn.com/imgextra/i1/TB2LongFileNameXXXXXXXXXXXX.png)\"></div>"
                + "<img src=\"http://img.example.com/short.jpg\">"//文件名短，不是图片空间
                + "<img src=\"http://gtms01.alicdn.com/tps/i1/TB1TpsLongFileNameXXXXXXXXXX.jpg\">"//运营平台
                + "<img src=\"http://img.alicdn.com/imgextra/i1/TB2WeiBoLongFileNameXXXXXX.summ.jpg\">";//缩略图
            string kept = "http://i00.c.aliimg.com/img/ibank/2015/001/a1.jpg" + NL + "http://img.alicdn.com/imgextra/i1/TB2LongFileNameXXXXXXXXXXXX.png";
            // Numbers start at 0001 with four digits after the prefix, and each name keeps its
            // address's extension, jpg then png.
            string names = "B展示主图0001.jpg" + NL + "B展示主图0002.png";
            Assert.Equal(kept, new A1ali1688().jpg_to_url(html));
            Assert.Equal(kept, new A1alitaobao().jpg_to_url(html));
            Assert.Equal(kept, new A1alitamll().jpg_to_url(html));
            Assert.Equal(names, new A1ali1688().Save_filename(kept, "B展示主图"));
            Assert.Equal(names, new A1alitaobao().Save_filename(kept, "B展示主图"));
            Assert.Equal(names, new A1alitamll().Save_filename(kept, "B展示主图"));
            //文本以图片地址开头
            string bare = html.Substring("<img src=\"".Length);
            Assert.Equal(kept, new A1ali1688().jpg_to_url(bare));
            Assert.Equal(kept, new A1alitaobao().jpg_to_url(bare));
            Assert.Equal(kept, new A1alitamll().jpg_to_url(bare));
            // loadfile.jpg_to_url is expected to give the same list but with a trailing newline.
            Assert.Equal(kept + NL, loadfile.jpg_to_url(bare));
        }

        //页面没有展示图列表时，展示图只取含本宝贝ID的列表，页面上别的图片不要
        [Fact]
        public void Display_pictures_without_their_list_come_from_this_items_lists()
        {
            string url = "http://detail.1688.com/offer/43147456874.html";
            // The shop sign lies outside any list. Only the ul whose picture path holds item id
            // 43147456874 should survive B_zhanshi, so jpg_to_url then gives that single address.
            string page = "<div><img src=\"http://img.alicdn.com/imgextra/i4/TB2DianZhaoLongFileNameXXXXXX.jpg\"></div>"//店招
                + "<ul><li><img src=\"http://i00.c.aliimg.com/img/ibank/2015/101/43147456874/a1.jpg\"></li></ul>";
            string kept = "http://i00.c.aliimg.com/img/ibank/2015/101/43147456874/a1.jpg";
            var ali1688 = new A1ali1688();
            var taobao = new A1alitaobao();
            var tmall = new A1alitamll();
            Assert.Equal(kept, ali1688.jpg_to_url(ali1688.B_zhanshi(page, url)));
            Assert.Equal(kept, taobao.jpg_to_url(taobao.B_zhanshi(page, url)));
            Assert.Equal(kept, tmall.jpg_to_url(tmall.B_zhanshi(page, url)));
        }

        //描述里链接到别的宝贝的内容去掉，本宝贝和页内链接留下
        [Fact]
        public void Description_links_to_other_items_are_dropped()
        {
            // Only other is expected to go: same has the id in its path, query has it as the id
            // parameter on another site, and inpage is a link within the page. What remains keeps
            // its order.
            string other = "<a href=\"http://detail.1688.com/offer/99999999999.html\"><img src=\"other.jpg\"></a>";
            string same = "<a href=\"http://detail.1688.com/offer/43147456874.html\"><img src=\"same.jpg\"></a>";
            string query = "<a href=\"http://item.taobao.com/item.htm?id=43147456874\"><img src=\"query.jpg\"></a>";
            string inpage = "<a href=\"#detail-item\"><img src=\"inpage.jpg\"></a>";
            string desc = other + same + query + inpage;
            string url = "http://detail.1688.com/offer/43147456874.html";
            Assert.Equal(same + query + inpage, new A1ali1688().cheackneirong(desc, url));
            Assert.Equal(same + query + inpage, new A1alitaobao().cheackneirong(desc, url));
            Assert.Equal(same + query + inpage, new A1alitamll().cheackneirong(desc, url));
        }

        //浏览选的目录保存下来，下次启动显示
        [Fact]
        public void Browse_keeps_the_chosen_folder_for_the_next_start()
        {
            string chosen = null, next = null;
            Env.Ui(() =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    // bt2_Click opens the folder browser modally; Env.Answer, on the UI thread's
                    // timer, selects the first child node and presses OK.
                    Env.Call(form, "bt2_Click", null, EventArgs.Empty);
                    chosen = Env.Box(form, "tb2").Text;
                }
                // A new form must read the folder back from what was saved, so this checks that
                // the choice outlasts the first instance.
                using (var form = new Form1())
                {
                    form.Show();
                    next = Env.Box(form, "tb2").Text;
                }
            });
            // Relies on the first child node that Env selects being the Personal folder.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), chosen);
            Assert.Equal(chosen, next);
        }

        //采集按钮：空地址、不支持的地址不采集；服务器版本检查不通过时停在“请下载最新版本！”，不下载
        [Fact]
        public void Collect_button_checks_the_address_then_the_version()
        {
            string root = Env.NewFolder();
            Env.Shown.Clear();
            Env.Ui(() =>
            {
                using (var form = new Form1())
                {
                    form.Show();
                    Env.Box(form, "tb2").Text = root;
                    // Empty, unsupported, then supported. Only the last passes the address check
                    // and reaches the version check, which the served data makes fail.
                    foreach (string url in new[] { "", "http://item.jd.com/1000001.html", "http://detail.1688.com/offer/43147456874.html" })
                    {
                        Env.Box(form, "tb1").Text = url;
                        Env.Call(form, "bt3_Click", null, EventArgs.Empty);
                    }
                }
            });
            // Shown entries are title|text, and these boxes have an empty title. Assert.Single
            // then shows that the version box came only once.
            Assert.Equal(new[] { "|系统目前只支持：1688、淘宝、天猫", "|系统目前只支持：1688、淘宝、天猫", "|请下载最新版本！" }, Env.Shown.Take(3));
            Assert.Single(Env.Shown, "|请下载最新版本！");
            // An empty root shows that no item folder was made, so no download started.
            Assert.Empty(Directory.GetFileSystemEntries(root));
        }
    }
}
