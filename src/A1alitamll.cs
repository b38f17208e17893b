/*
 * Collects a product page's image addresses and pairs each with a local file name, storing the
 * lists in pub.fie_ddr and pub.fie_name and the target folder in pub.path_df. nr drives the work:
 * base_mulu creates a per-item folder, then three sections each become an HTML fragment. A_zhutu
 * supplies sale-property images, B_zhanshi (with beiyong as fallback) the gallery, and
 * miaoshu_html with cheackneirong the description pages. jpg_to_url filters each fragment to one
 * address per line, and Save_filename names them. Lists travel as newline-joined strings;
 * appending {end} or prepending {str} before a Replace strips up to two trailing or leading
 * newlines.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Microsoft.Win32;
namespace lansalor
{
    /// <summary>
    /// Has no fields; results reach callers through return values, and nr also stores its lists in
    /// the shared pub fields.
    /// </summary>
    class A1alitamll
    {
        //淘宝标题获取
        public string http_title(string chtext)
        {
            return loadhtml.http_title(chtext);
        }
        //淘宝价格获取
        public string http_price(string chtext,string s_url)
        {
            return loadhtml.http_price(chtext,s_url);
        }
        //获取imgurl[]实际地址集和filename[]实际文件集
        public string Save_filename(string ailibaba_html,string Zdy_title)
        {
            // Starting at 10001 and dropping the first digit yields a four-digit, zero-padded
            // counter: 10001 gives 0001 and 10002 gives 0002, which holds up to 9999 names.
            int i = 10001;
            string filename="";
            string fn = "";
            string filename_ext = "jpg";
            // Only non-empty lines get a name and advance the counter, so the output has one name
            // per non-empty address line in the same order, which lets nr pair the two lists by
            // index.
            string[] arr = Regex.Split(ailibaba_html, Environment.NewLine, RegexOptions.IgnoreCase);
            for (int iii = 0; iii < arr.Length; iii++)
            {
                if (arr[iii] != "")
                {
                    // jpgtofilename returns one name per line; appending a newline and cutting at
                    // the first one keeps just the first name, and still works when it returns
                    // nothing.
                    filename_ext = jpgtofilename(arr[iii]) + Environment.NewLine;
                    filename_ext = filename_ext.Substring(0, filename_ext.IndexOf(Environment.NewLine));
                    // The extension is what follows the first dot, taken up to three times, so
                    // a.jpg_400x400.jpg gives jpg_400x400.jpg and then jpg. If the name has no
                    // dot, the whole name becomes the extension instead of the jpg default.
                    if (filename_ext.IndexOf(".") >= 0)
                    {
                        filename_ext = filename_ext.Substring(filename_ext.IndexOf(".") + 1, filename_ext.Length - filename_ext.IndexOf(".") - 1);
                        if (filename_ext.IndexOf(".") >= 0)
                        {
                            filename_ext = filename_ext.Substring(filename_ext.IndexOf(".") + 1, filename_ext.Length - filename_ext.IndexOf(".") - 1);
                        }
                        if (filename_ext.IndexOf(".") >= 0)
                        {
                            filename_ext = filename_ext.Substring(filename_ext.IndexOf(".") + 1, filename_ext.Length - filename_ext.IndexOf(".") - 1);
                        }
                    }
                    // Example: prefix A产品主图, counter 10003 and extension png give A产品主图0003.png.
                    fn = Zdy_title + i.ToString().Substring(1, i.ToString().Length - 1) + "." + filename_ext;
                    if (filename == "")
                    {
                        filename = fn + Environment.NewLine;
                    }
                    else
                    {
                        filename = filename + fn + Environment.NewLine;
                    }
                    i = i + 1;
                }
            }
            // Names are joined with single newlines, so these passes leave one name per line with
            // no leading or trailing newline; input with no usable lines returns an empty string.
            filename = filename.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            filename = filename.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            filename = (filename + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            filename = (filename + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            filename = (filename + "{end}").Replace("{end}","");
            filename = ("{str}" + filename).Replace("{str}" + Environment.NewLine, "{str}");
            filename = ("{str}" + filename).Replace("{str}" + Environment.NewLine, "{str}");
            filename = filename.Replace("{str}", "");
            return filename;
        }
        //最核心功能，图片保存路径捕获！
        public bool nr(string shtml,string url)
        {
            bool bj = true;
            // Clearing the shared arrays first means an exception thrown before the split leaves
            // them null rather than holding the previous page's lists.
            pub.fie_ddr = null;
            pub.fie_name = null;
            // Every file goes into this per-item folder; the base folder comes from
            // loadfile.lansalorset, and base_mulu appends a site label and the item id.
            pub.path_df = base_mulu(loadfile.lansalorset("0", "", ""), url);

            //A产品主图
            string ailibaba_html = A_zhutu(shtml,url);
            // Each section follows the same steps: extract a fragment, reduce it to one image
            // address per line, then build matching names with a section prefix and its own
            // counter starting at 0001.
            string uurl = jpg_to_url(ailibaba_html);
            string file_name = Save_filename(uurl,"A产品主图");
            //B主图展示
            string bailibaba_html = B_zhanshi(shtml,url);
            string buurl = jpg_to_url(bailibaba_html);
            string bfile_name = Save_filename(buurl,"B展示主图");
            //C描述图 
            string cailibaba_html = cheackneirong(miaoshu_html(shtml), url);
            string curl = jpg_to_url(cailibaba_html);
            string cfile_name = Save_filename(curl,"C描述图");
            //=================================
            string uu, ff;
            // Both strings are joined and cleaned the same way, so empty sections affect them
            // identically and the arrays stay index-aligned; an empty first section can still
            // leave an empty first entry in both.
            uu = uurl+ Environment.NewLine+ buurl + Environment.NewLine + curl;
            ff = file_name + Environment.NewLine + bfile_name + Environment.NewLine + cfile_name;
             uu = uu.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            ff = ff.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            //去除空行
            uu = uu.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            uu = (uu + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            uu = (uu + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            uu = (uu + "{end}").Replace("{end}", "");

            ff = ff.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            ff = (ff + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            ff = (ff + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            ff = (ff + "{end}").Replace("{end}", "");
            try
            {
                // Regex.Split returns at least one element even for empty text, so no addresses
                // shows up as a single empty entry; bj turns false only if the split throws.
                pub.fie_ddr = Regex.Split(uu, Environment.NewLine, RegexOptions.IgnoreCase);
                pub.fie_name = Regex.Split(ff, Environment.NewLine, RegexOptions.IgnoreCase);
                if (pub.fie_ddr.Length < 1)
                {
                    bj = false;
                }else
                {
                    bj = true;
                }
            }
            catch
            {
                bj = false;
            }
            return bj;
        }//end
        //第二种抓取最大图模式
        //无白名单，获取最新布局最大图：无主图，不需要consmall.taobaocdn.com/tps，无描述不需要：wwc.taobaocdn.com/tlu 
        public string beiyong(string ailibaba_html,string url)
        {
            //受否有阿里大图片===找最大图百分之50====c.aliimg.com
            string all = "";
            // This is the fallback gallery search. Matching <ul> blocks are appended to all1, so
            // the result is those blocks only.
            string all1 = "";
            if (ailibaba_html.IndexOf("jpg") < 0 && ailibaba_html.IndexOf("cdn.com/imgextra") < 0)
            { all = ""; all1 = ""; }
            // Runs only when a gallery or ibank host marker appears after the first character;
            // otherwise the result is empty.
            if (ailibaba_html.IndexOf("cdn.com/imgextra") > 0 || ailibaba_html.IndexOf("c.aliimg.com") > 0)
            {
                // The greedy (.|\n)* runs from an opening <ul to the last </ul> in the text, so a
                // match usually spans much of the page rather than one list.
                string strRegex = "<ul(.|\\n)*(</ul>)+?";
                MatchCollection matches = Regex.Matches(ailibaba_html, strRegex, RegexOptions.IgnoreCase);
                if (matches.Count > 0)
                {
                    for (int i = 0; i < matches.Count; i++)
                    {
                        // If get_itemid returns an empty string, IndexOf gives 0 and the > 0 test
                        // fails, so pages without an item id yield nothing here.
                        if (matches[i].Value.IndexOf(get_itemid(url)) > 0
                            && matches[i].Value.IndexOf("c.aliimg.com") > 0
                            && matches[i].Value.IndexOf("jpg") > 0)
                        {
                            all1 = all1 + matches[i];
                        }

                    }
                }

                all = all1 + all;
            }
            return all;
        }
        //B主图展示
        public string B_zhanshi(string shtml,string url)
        {
            string bailibaba_html = "";
            string bailibaba_html1 = shtml;
            string bailibaba_html2 = shtml;
            if (shtml.IndexOf("jpg") < 0 && shtml.IndexOf("c.aliimg.com") < 0)
            { bailibaba_html = ""; }
            // Same greedy shape as in beiyong: the match starts at the J_UlThum list and ends at
            // the last </ul> on the page, and only the first match is examined.
            string index = "<ul id=\"J_UlThum(.|\\n)*(</ul>)+?";
            MatchCollection matches = Regex.Matches(bailibaba_html1, index, RegexOptions.IgnoreCase);
            if (matches.Count > 0)
            {
                // The block is taken only if it holds gallery addresses with a .jpg name;
                // otherwise the fallback search below runs.
                if (matches[0].Value.IndexOf("cdn.com/imgextra") > 0
                    && matches[0].Value.IndexOf(".jpg") > 0)
                {
                    bailibaba_html = bailibaba_html + matches[0].Value;
                    bailibaba_html2 = bailibaba_html1.Replace(bailibaba_html, "");
                }
            }
            if (bailibaba_html=="")
                    {
              bailibaba_html = bailibaba_html+ beiyong(bailibaba_html2,url) ;
            }
            // Rewrites bao/uploaded addresses into the .alicdn.com/tps form that jpg_to_url
            // rejects, so those main images are left to A_zhutu instead of being listed again
            // here.
            bailibaba_html = bailibaba_html.Replace("cdn.com/bao/uploaded", ".alicdn.com/tps/");

            return bailibaba_html;
        }
        //A产品主图
        public string A_zhutu(string shtml, string url)
        {
            string ailibaba_html = "";
            if (shtml.IndexOf("jpg") < 0 && shtml.IndexOf("cdn.com/bao/uploaded") < 0)
            { ailibaba_html = ""; }
            // Requires a bao address after the first character; a page without one returns an
            // empty string.
            if (shtml.IndexOf("cdn.com/bao") > 0 || shtml.IndexOf("cdn.com/bao/uploaded") > 0)
            {
                //产品主图==========
                string strRegex1 = "data-property=(.|\\n)*(</ul>)+?";
                // The greedy pattern takes text from the first data-property= to the last </ul>,
                // so the checks below test that whole span.
                MatchCollection matches1 = Regex.Matches(shtml, strRegex1, RegexOptions.IgnoreCase);
                if (matches1.Count > 0)
                {
                    for (int i = 0; i < matches1.Count; i++)
                    {
                        // Main photos are taken only from sale-property blocks, and only when the
                        // page address is on tmall.com.
                        if ((matches1[i].Value.IndexOf("J_TSaleProp") > 0)
                            && (url.IndexOf("tmall.com") > 0)
                            && (matches1[i].Value.IndexOf("cdn.com/bao/uploade") > 0))
                        {
                            ailibaba_html = ailibaba_html + matches1[i];
                        }
                    }
                }
            }
            return ailibaba_html;
        }
        //获取 迷你型 描述图.此方法 描述true 方法2 描述false
        public string miaoshu_html (string newtext)//迷你型描述图获取
        {
            string all = "";
            string rr = "";
            string ed = "";
            string httplist = "";
            // The lazy group stops at the first double quote, apostrophe, caret or whitespace,
            // since ^ is literal inside this character class. The match includes that terminator,
            // which is why one character is cut off below.
            string uul = "http://dsc.taobaocdn.com(.*?)[\"'^\\s]";
            if (newtext.IndexOf("http://dsc.taobaocdn.com") > 0)
            {
                MatchCollection amatches = Regex.Matches(newtext, uul, RegexOptions.IgnoreCase);
                for (int i = 0; i < amatches.Count; i++)
                {
                    int lj = amatches[i].Value.Length;//长度
                    lj = lj - 1;//截取长度
                    // httplist is a running concatenation of fetched addresses; the substring test
                    // skips any address already present, so repeated links to one description page
                    // are requested once.
                    if (lj > 5 && ("1" + amatches[i].Value).IndexOf("http") > 0 && httplist.IndexOf(amatches[i].Value.Substring(0, lj)) < 0)
                    {
                        httplist = httplist + amatches[i].Value.Substring(0, lj);
                        rr = amatches[i].Value.Substring(0, lj);
                        if (Validatedata(rr))
                        {
                            //防止请求子页面时 的 客户端和服务端异常报错。
                            try { ed = pub.GetHttpWebRequest(amatches[i].Value.Substring(0, lj)); }
                            catch { ed = ""; }

                            // A failed request still adds a <br>, so the result holds one
                            // separator per validated address.
                            all = all + ed + "<br>";
                        }
                    }
                }
            }
            return all;
        }
        //描述页，清理广告 ，从源码中替换非相关的广告文本而已。
        public string cheackneirong(string newtext, string url)//清理广告
        {
            // Matches each anchor element from its opening tag to the nearest </a>.
            string p = "<a\\s*[^>]*>([\\s\\S]+?)</a>";
            string itemid = get_itemid(url);
            // Null characters and line breaks become spaces first; the anchors removed below are
            // matched on this flattened text, which is also what gets returned.
            newtext = newtext.Replace("\0","  ");
            newtext = newtext.Replace("\r", "  ");
            newtext = newtext.Replace("\n", "  ");
            MatchCollection m = Regex.Matches(newtext, p, RegexOptions.IgnoreCase);
            for (int i = 0; i < m.Count; i++)
            {
                // Only anchors longer than 23 characters are considered, and only when a non-empty
                // item id under 80 characters was read from the page address.
                if (itemid != ""
                    && ((m[i].Value.Length) - 3) > 20
                    && itemid.Length < 80)
                {
                    p = m[i].Value;
                    // A link to a detail or item page at an absolute http address is dropped
                    // unless it names this item through ?id=, &id= or id.html, or is a # link.
                    // Example: with item id 123, an anchor to item.htm?id=456 is removed while
                    // item.htm?id=123 stays.
                    bool istrue=(p.IndexOf("detail") > 0 || p.IndexOf("item") > 0) && p.IndexOf("href=\"http") > 0;
                    if (istrue)
                    {
                        istrue= p.IndexOf("&id=" + itemid) > 0 || p.IndexOf("?id=" + itemid) > 0||p.IndexOf("href=\"#")>0 || p.IndexOf(itemid + ".html") > 0;
                        if (!istrue)
                        {
                            // String.Replace removes every identical copy of the anchor, not just
                            // this occurrence.
                            newtext = newtext.Replace(m[i].Value, "");
                        }
                    }
                }
            }
            return newtext;
        }
        //检查网址
        public bool Validatedata(string input)
        {
            return (Regex.IsMatch(input, @"http(s)?://([\w+\.])+[\w-]+(//[\w-.//?%&=]*)?"));
        }
    //获取 id=
        public string get_itemid(string url)//获取itemid eg 18798564584# 
        {
            string itemid = null;
            if (url.IndexOf("detail.1688.com") > 0 && url.IndexOf(".html") > 0)
            {
                // 1688 offer addresses carry the id in the path; rewriting offer/ into an id=
                // marker and .htm into & separators lets the query parsing below handle them.
                // Example: detail.1688.com/offer/555.html becomes detail.1688.com/?&&id=555&&&&l,
                // from which 555 is read.
                url = Regex.Replace(url, "offer/", "?&&id=", RegexOptions.IgnoreCase);
                url = Regex.Replace(url, ".htm", "&&&&", RegexOptions.IgnoreCase);
            }
            int indexofc = 0;
            // ?id= is tried before &id=, and a match at index 0 counts as absent. Everything after
            // the four marker characters is kept and later cut at the next &. Example:
            // item.htm?id=123&spm=x gives 123.
            indexofc = url.IndexOf("?id=");
            if (indexofc <= 0)
            {
                indexofc = url.IndexOf("&id=");
            }
            if (indexofc > 0)
            {
                itemid = url.Substring(indexofc + 4, url.Length - indexofc - 4);
            }
            // Appending "&" guarantees a terminator for the cut below. When no id is present, the
            // result is "".
            itemid = itemid + "&";
            int ss = itemid.IndexOf("&");
            if (ss >= 0)
            {
                itemid = itemid.Substring(0, ss);
            }
            return itemid;
        }
        //分类路径创建
        public string base_mulu(string path_df, string url)
        {
            string path_biao = null;
            string itemid = get_itemid(url);
            string path_df_base = null;
            path_biao = get_baselink(url);
            // Example: base D:\img\ and a tmall item with id 123 give D:\img\\Tmall_123\, and the
            // passes below collapse the doubled backslash into D:\img\Tmall_123\.
            path_df_base = path_df + "\\" + path_biao + "_" + itemid + "\\";
            path_df_base = path_df_base.Replace(@"\\", @"\");
            path_df_base = path_df_base.Replace(@"\\", @"\");
            // A failure to create the folder is ignored and the path is still returned, so nr
            // stores it in pub.path_df either way.
            try
            {
                loadfile.creat_path(path_df_base);
            }
            catch { }
            return path_df_base;
        }
        //获取 1688Taobao淘宝天猫等军器时自动化赋值文件
        public string get_baselink(string url)
        {
            string path_biao = null;
            int qq = 0;
            // Known sites map to fixed labels; any other address is reduced to its host and path
            // to form the folder label.
            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                path_biao = "1688";
            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {
                path_biao = "TaoBao";

            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {
                path_biao = "Tmall";

            }
            else
            {
                path_biao = url;
                qq = path_biao.IndexOf("?");
                if (qq < 1)
                {
                    qq = path_biao.IndexOf("#");
                }
                if (qq < 1)
                {
                    qq = path_biao.IndexOf("&");
                }
                if (qq > 0)
                {
                    path_biao = path_biao.Substring(0, qq);
                }
                if ((path_biao + "11111111111").Substring(0, 7) == "http://")
                {
                    path_biao = path_biao.Substring(7, path_biao.Length - 7);
                }
            }
            // Characters that Windows does not allow in file names are swapped for other
            // characters, and dots, = and & become underscores or words.
            path_biao = path_biao.Replace(":", "_");
            if (path_biao == "")
            {
                path_biao = "test";
            }
            path_biao = path_biao.Replace("?", "§");
            path_biao = path_biao.Replace("*", "♥");
            path_biao = path_biao.Replace("#", "");
            path_biao = path_biao.Replace("/", "_");
            path_biao = path_biao.Replace(".", "_");
            path_biao = path_biao.Replace("/", "_");
            path_biao = path_biao.Replace("=", "den");
            path_biao = path_biao.Replace("&", "lian");
            path_biao = path_biao.Replace("\\", "_");
            path_biao = path_biao.Replace("\"", "_");
            path_biao = path_biao.Replace("<", "_");
            path_biao = path_biao.Replace(">", "_");
            path_biao = path_biao.Replace("|", "_");
            // Keeps the last 50 characters, so a long label loses its start, not its end.
            if (path_biao.Length > 50)
            {
                path_biao = path_biao.Substring(path_biao.Length - 50, 50);
            }
            return path_biao;
        }
        //jsgdf.jpg结尾或者 jdlgkjdlfk?jodslfj 后面jpg结尾返回fkdsjlkjslk
        public string jpgtofilename(string newtext)
        {
            string str = "";
            string strs = "";
            // Each line is handled on its own and yields at most one name; empty results are
            // skipped, so the output has one name plus newline per usable line.
            foreach (string s in Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase))
            {
                str = s;
                if (str != "")
                {
                    string[] arr = Regex.Split(str, @"/", RegexOptions.IgnoreCase);
                    {
                        for (int ii = 0; ii < arr.Length; ii++)
                        {
                            if (arr[ii].IndexOf("?") > 0 || arr[ii].IndexOf("?") > 0 || ii == arr.Length - 1)
                            {
                                str = arr[ii];
                                break;
                            }
                        }
                    }
                    // Parentheses are treated like a query mark, so the name ends at the first ?,
                    // ( or ) after its first character; a segment that is only ? becomes _.jpg.
                    str = str.Replace("/", "?");
                    str = str.Replace("(", "?");
                    str = str.Replace(")", "?");
                    if (str == "?")
                    {
                        str = "_.jpg";
                    }
                    if (str.IndexOf("?") > 0)
                    {
                        str = str.Substring(0, str.IndexOf("?"));
                    }

                }
                if (str != "")
                    strs = strs + str + Environment.NewLine;
            }
            return strs;
        }
        //===========================================================
        //获取每张图片真实地址
        public string jpg_to_url(string newtext)
        {
            // Fragments under 20 characters return empty without scanning.
            if (newtext.Length < 20)
            {
                return "";
            }
            string str = "";
            // Inserting a quote before each ) gives addresses inside url(...) a terminator the
            // pattern below can stop at.
            newtext = newtext.Replace(")", "\")");
            if (newtext.IndexOf("http") >= 0)
            {
                // Each match runs lazily from http to the first quote, apostrophe, caret or
                // whitespace and keeps that terminator, which is cut off below.
                string strRegex1 = "http(.*?)['\"^\\s]";
                MatchCollection matches1 = Regex.Matches(newtext, strRegex1, RegexOptions.IgnoreCase);
                for (int i = 0; i < matches1.Count; i++)
                {
                    string jpglist = matches1[i].Value.ToLower();
                
           // The extension test runs on the lowercased address as a substring check after the
           // first character, so an extension anywhere, even in a query, counts.
           if (jpglist.IndexOf(".jpg") > 0 || 
                        jpglist.IndexOf(".gif") > 0
                         | jpglist.IndexOf(".tif") > 0
                         | jpglist.IndexOf(".png") > 0
                         | jpglist.IndexOf(".bmp") > 0
                         | jpglist.IndexOf(".jpeg") > 0

                        )
                    {
                        int jj = matches1[i].Value.Length;
                        jj = jj - 1;
                        string srt=matches1[i].Value.Substring(0, jj);
                        if (jj > 5)
                        {
                            // Drops the size suffix: x.jpg_400x400.jpg becomes x.jpg.
                            srt = srt.Replace(".jpg_400x400.", ".");//淘宝源地址自动加载
                            // Looks in the file name for a dot-bounded segment of 4 to 15 word
                            // characters; if it contains Q90, an x or jpg, it is cut from the
                            // address. Example: T1ab.310x310.jpg becomes T1ab.jpg.
                            string strRegex2 = @"[.]{1}[a-zA-Z0-9_]{4,15}[.]{1}";
                            MatchCollection matches2 = Regex.Matches(jpgtofilename (srt ), strRegex2, RegexOptions.IgnoreCase);
                            if (matches2.Count > 0)
                            {
                                strRegex2 = matches2[0].Value+ "jjjjjjj";
                                if (strRegex2.IndexOf("Q90") >= 0 || strRegex2.IndexOf("x") >= 0 || strRegex2.IndexOf("jpg") >= 0)
                                {
                                    
                                    srt= srt.Replace(matches2[0].Value, ".");
                                }

                            }
                            
                                    
                            // jgs counts the file name including the newline jpgtofilename
                            // appends, so the > 25 test admits long names from any host.
                            int jgs=jpgtofilename(srt)  .Length;
                            // An address is kept if it is on an ibank or imgextra path or has a
                            // long file name, and no address already collected ends in the same
                            // file name. The listed hosts, .summ.jpg files and addresses of 500
                            // characters or more are excluded.
                            bool istrue =(jpglist.IndexOf("aliimg.com/img/ibank") > 0
                                || jgs > 25
                                    || jpglist.IndexOf("aobaocdn.com/imgextra") > 0)
                                   && str.IndexOf("/" + jpgtofilename(srt)) < 1;
                            istrue = istrue && srt.IndexOf(".alicdn.com/tps") < 0;
                            istrue = istrue && srt.IndexOf("taobaocdn.com/app") < 0;
                            istrue = istrue && srt.Length < 500;
                            istrue = istrue && srt.IndexOf("img.taobao.com") < 0;
                            istrue = istrue && srt.IndexOf(".summ.jpg") < 0;//防止其他版图片
                            istrue = istrue && jpglist.IndexOf("assets.alicdn.com/app") < 0;//防止其他版图片
                            if (istrue)
                            {
                                str = str + srt + Environment.NewLine;
                            }
                        }

                    }
                }


            }
            //处理文本格式
            //--------------------------------------------------------------
            if (str != null)
            {
                // Addresses are already joined by single newlines; these passes remove any leading
                // or trailing newline so the text splits into addresses only.
                str = str.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                if (str != null)
                {
                    //去除空行
                    str = str.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                    str = str.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);

                    str = (str + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
                    str = (str + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
                    str = (str + "{end}").Replace("{end}", "");
                    str = ("{str}" + str).Replace("{str}" + Environment.NewLine, "{str}");
                    str = ("{str}" + str).Replace("{str}" + Environment.NewLine, "{str}");
                    str = str.Replace("{str}", "");
                }
            }
            return str;
        }
    }
}
