/*
 * Drives a form that takes a product page address from tb1 and a save folder from tb2, then
 * downloads that page's images into a per-product subfolder. bt3_Click checks the address and the
 * folder and calls PageLoad. PageLoad asks the lansalor server, with a second host as fallback,
 * for a version marker and optional notices, then fetches the page through A0daohang and passes it
 * through yijianxiazai to alidownload. alidownload reads addresses and names from pub.fie_ddr and
 * pub.fie_name, and DownloadFileas starts one asynchronous WebClient per file.
 * OnDownloadFileCompleted counts finishes against int100 in the shared fields finishFileCount and
 * errFileCount and updates the progress bar and labels, while regex helpers pick image links and
 * fragments out of page HTML.
 */
using System;
using System.IO;
using System.Text;
using System.Management;
using System.Diagnostics;
using FileDowner;
using System.Windows.Forms;
using System.Xml;
using System.Net;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace lansalor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Number of completion callbacks so far in the current batch, successful or not; reset in
        /// bt3_Click and checked against int100 both before a download starts and when one
        /// completes.
        /// </summary>
        private int finishFileCount;//完成下载文件数
        /// <summary>
        /// Failed or cancelled downloads in the current batch, subtracted from finishFileCount for
        /// the saved-file count shown in lb5.
        /// </summary>
        private int errFileCount;//下载失败文件数
        /// <summary>
        /// Number of non-empty addresses in pub.fie_ddr, set in alidownload, and the 100% mark for
        /// the progress bar. Example: 8 addresses of which 2 are empty give 6, so the third
        /// completion shows 3*100/6 = 50.
        /// </summary>
        private int int100;//下载100%
        public int process_start;//进度条启示值
        /// <summary>
        /// Set in alidownload to the length of pub.fie_ddr minus one.
        /// </summary>
        public int process_tol;//进度总数
        /// <summary>
        /// Set by any change to tb2 (tb2_chage) and cleared at load and by xmulu; while it is set,
        /// yijianxiazai and xmulu write the folder in tb2 to the settings file before using it.
        /// </summary>
        private bool tb2change;
        /// <summary>
        /// Address of the page shown in webb1; PageLoad replaces it with the text found between the
        /// server's {adshow} and {endadshow} markers.
        /// </summary>
        private string xturl = "http://www.lansalor.com/ard.html";//广告页面链接
        /// <summary>
        /// Subfolder prefix for item addresses outside the named shop branches of xmulu; bt3_Click
        /// sets it to taobao_tw or tmall_hk from the address, or leaves it empty.
        /// </summary>
        private string showmulu = "";//当日目前为taobao_tw,tmall_hk
        /// <summary>
        /// Product id that xmulu parses from the address; cheackneirong keeps only long item links
        /// that name it, and bt3_Click clears it before each run.
        /// </summary>
        private string itemid = "";//分析出来商品的id
        /// <summary>
        /// Only builds the controls; the rest of the setup runs in Form1_Load_1, which the designer
        /// code wires to Load.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        private void down_lansalor(string str)
        {
        }
        /// <summary>
        /// Runs one collection: checks the version and notices with the server, may show a page in
        /// webb1, fetches the product page and hands it to yijianxiazai. The address is read from
        /// tb1, not from str.
        /// </summary>
        private void PageLoad(string str)
        {
            #region 功能函数
            // Shown at the start of the run; a server exception below hides it again.
            prgb1.Visible = true;
            string str_url = this.tb1.Text;

            string linshow = "";//加载广告链接
            string newlink = "";//动态服务器链接

            try
            {
                #region 动态服务器链接
                // The disk serial is appended as the key; if the lookup throws, the key is left
                // off and the request is still sent.
                newlink = "http://www.lansalor.com/link_zs.html?key=";
                try
                {
                    newlink += GetHardDiskID();
                }
                catch
                {
                    
                }
                try
                {
                    // lansalorurllong throws on a timeout or an error status, which is what moves
                    // the check to the second host. If both fail, linshow stays empty.
                    linshow = lansalorurllong(newlink);
                }
                catch
                {
                    // Second host, tried only when the request to the first one threw.
                    try
                    {
                        newlink = "http://t.lansalor.com/link_zs.html?key=";
                        linshow = lansalorurllong(newlink);
                    }
                    catch
                    {
                        
                    }
                }
                // The two-character prefix puts any marker found in the reply at index 2 or later,
                // so the tests below can read > 1 as found and < 1 as missing. Example: a reply
                // that starts with the version marker has it at 2, and an empty reply gives -1.
                linshow = "11" + linshow;
                #endregion

                #region 版本说明是否更新
                // The reply must contain this version marker. If it does not, which includes the
                // case where both hosts failed and the reply is empty, the user is told to update
                // and nothing is downloaded.
                if (linshow.IndexOf("{(*2015.9.1*)}") < 1)
                {                 
                    MessageBox.Show("请下载最新版本！");
                    try
                    {
                        // Opens the download page in the default browser; if that throws, the site
                        // address is shown instead.
                        Process.Start("http://www.lansalor.com/softdown2015.html");
                    }
                    catch
                    {
                        MessageBox.Show("请到官网下载www.lansalor.com");
                    }
                    return;
                }
                #endregion
                #region 特殊情况处理
                //以下是一些特殊情况的处理，通过服务器返回来的信息做到结果的
                if (linshow.IndexOf("{errshow}") > 1)
                {
                    //禁止使用
                    linshow = linshow.Substring(linshow.IndexOf("{errshow}") + 9, linshow.Length - (linshow.IndexOf("{errshow}") + 9));
                    // Shows the text after {errshow} (9 is that marker's length), opens the
                    // download page and ends the run. Example: a reply of 11{errshow}msg shows
                    // msg.
                    MessageBox.Show(linshow);

                    Process.Start("http://www.lansalor.com/softdown2015.html");
                    return;
                }

                // 8 is the length of {adshow}, so the Substring takes exactly the text between the
                // two markers.
                if (linshow.IndexOf("{adshow}") > 1 && linshow.IndexOf("{endadshow}") > 1)
                { 
                    xturl = linshow.Substring(linshow.IndexOf("{adshow}") + 8, linshow.IndexOf("{endadshow}") - (linshow.IndexOf("{adshow}") + 8));

                    // An empty address or the default page puts the default page in webb1 here;
                    // any other address is left to the showad test below.
                    if (linshow.IndexOf("{adshow}") > 1 && linshow.IndexOf("{endadshow}") > 1 && (xturl == "" || xturl == "http://www.lansalor.com/ard.html"))
                    {
                        //显示系统广告
                        webb1.Navigate("http://www.lansalor.com/ard.html");
                        webb1.Visible = true;
                        label1.Visible = false;
                    }
                }
                #endregion
            }
            catch
            {
                // Any other exception in the server exchange ends the run. bt3_Click gives this
                // button label no special meaning, so the next click starts a fresh run.
                MessageBox.Show("服务器忙，请稍后再试！");
                this.bt3.Text = "重试";
                prgb1.Visible = false;
                return;
            }
           
            bool  showad;
            // A server-supplied address is shown only if it is not the default page, starts with
            // the 23-character site prefix, and the browser is not already showing a page from
            // that site.
            if (this.xturl.Length > 22)
            {
                // The slash padding keeps Substring(0, 23) in range when the current browser
                // address is shorter than 23 characters. The Length > 22 guard above does the same
                // for xturl.
                showad = (this.xturl != "http://www.lansalor.com/ard.html" && (this.webb1.Url.ToString() + "////////////////////////////////////////").Substring(0, 23) != "http://www.lansalor.com" && this.xturl.Substring(0, 23) == "http://www.lansalor.com");
                if (showad)
                { 
                    //显示系统广告
                    this.webb1.Navigate(xturl);
                    this.webb1.Visible = true;
                    this.label1.Visible = false;
                }
            }

            // Any failure while fetching the product page ends the run with an invalid-address
            // message.
            A0daohang mys = new A0daohang();
            string str_nexturl = this.tb1.Text;
            string shtml = "";  //获取宝贝页面
            try
            {
                shtml= mys.GetHttp(str_nexturl);
            }
            catch
            {
                MessageBox.Show("地址无效");
                return;
            }
            
            // The third argument is passed empty.
            yijianxiazai(shtml, str_url,"");
            #endregion
        }
        #region 功能函数-lansalorurl的函数2014.1.1更新
        /// <summary>
        /// Collects the download list and starts the transfers into the folder shcommon. Both pub
        /// arrays are read with the same index i, so pub.fie_name must be at least as long as
        /// pub.fie_ddr. A usage request is sent at the end whether or not anything was downloaded.
        /// </summary>
        public void alidownload(string shtml, string url, string path_df)
        {
            #region 获取URL信息
            A0daohang mys = new A0daohang();
            bool usrboo = false;
            string shcommon = null;
            try
            {
                // usrboo becomes true only when dydh returns true without throwing.
                if (mys.dydh(shtml, url))
                {
                    usrboo = true;
                }
            }
            catch
            {
                MessageBox.Show("下载错误，重试");
                usrboo = false;
            }
            
            // A null list cancels the download even if dydh succeeded. Otherwise the folder is
            // worked out even when dydh failed, but the downloads below still need usrboo.
            if (pub.fie_ddr == null)
            {
                MessageBox.Show("未发现匹配链接");
                usrboo = false;
            }
            else
            {
                process_tol = pub.fie_ddr.Length - 1;
                // shcommon is the save folder for this batch; it goes to creat_path and to every
                // DownloadFileas call below.
                shcommon = mys.load_path(loadfile.lansalorset("0", "", ""), url);
            }
            #endregion

            if (usrboo == true)
            {
                #region 调用下载
                //将下载后的图片放到保存目录中去
                creat_path(shcommon);
                // int100 is the number of non-empty addresses, the completion target used by
                // OnDownloadFileCompleted. A list without one counts as nothing to download.
                int100 = Array.FindAll(pub.fie_ddr, s => s != "").Length;
                if (int100 > 0)
                {
                    prgb1.Visible = true;
                    // Empty entries are skipped but keep their index, so each address stays paired
                    // with the file name at the same position.
                    for (int i = 0; i < pub.fie_ddr.Length; i++)
                    {
                        if (pub.fie_ddr[i] != "")
                        {
                            DownloadFileas(pub.fie_ddr[i], pub.fie_name[i], shcommon);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("未发现符合要求下载内容");
                }
                #endregion
            }

            // Carries the disk serial. DownloadFileas attaches no completion handler for
            // version.ini, so this request never moves the batch counters or the progress bar.
            string surgp = "http://t.lansalor.com/link_zs.asp?v=20150919&key=";
            try
            {
                surgp += GetHardDiskID();
            }
            catch
            {

            }
            //服务器统计使用量
            DownloadFileas(surgp, "version.ini",Environment.CurrentDirectory);
        }

        /// <summary>
        /// 一键下载
        /// </summary>
        /// <param name="shtml">宝贝页面内容</param>
        /// <param name="url">宝贝地址</param>
        /// <param name="zt">专用参数</param>
        public void yijianxiazai(string shtml, string url, string zt)
        {
            //输入的保存目录先保存，再读取
            if (tb2change == true && tb2.Text != "")
            {
                // Mode 3 writes the typed folder to tulaodiset.ini, so the mode-0 read below
                // returns it instead of the folder saved earlier.
                readandsavepath("3", tb2.Text, "GB2312");
            }
            // Mode 0 also fills tb2 with the saved folder, or with the desktop if no settings file
            // exists. Its return value is the settings file path, not the folder.
            string path_df = readandsavepath("0", "", "gbk");//获取本地设置

            #region//获取URL信息
            if (tb2.Text == "")
            {
                // Covers a settings file that holds an empty string.
                tb2.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            #endregion
            //下载到保存目录（nr 与 alidownload 从 lansalorset("0") 读取）
            loadfile.lansalorset("1", tb2.Text, "");
            // alidownload gets the same page text and address that PageLoad fetched.
            alidownload(shtml, url,path_df);
        }

        /// <summary>
        /// Cuts an image-list fragment out of product HTML. The first pattern depends on which shop
        /// domain tb1 holds. The match is trimmed at its first &lt;/ul&gt;, removed from the page
        /// text, and dropped if it mentions neither jpg nor cdn.com. If the page still mentions
        /// cdn.com/bao, further &lt;ul&gt; blocks with .jpg are appended, each one removed from a
        /// working copy so that the next pass finds the next block.
        /// </summary>
        public string neirong_titlejpg(string newtext)
        {
            string newxhtm = "";//找到返回的字符串
            string newx = "";
            string newx1 = "";
            string newpat = "";
            MatchCollection col;

            // IndexOf > 0 needs the domain after the first character, which holds for any full
            // address.
            if (tb1.Text.IndexOf("1688.com") > 0)
            {
                // (.|\n)* is greedy, so the match runs to the last </ul> on the page; the trim at
                // the first </ul> below is what limits the fragment.
                newpat = "<i.*图片可放大.*</i>(.|\\n)*(</ul>)+?";//获取标题与以下相关进行了修改

                col = Regex.Matches(newtext, newpat, RegexOptions.IgnoreCase);
                if (col.Count > 0)
                    newxhtm += col[0].Value;
            }
            else if(tb1.Text.IndexOf("taobao.com") > 0)
            {
                newpat = "id=\"detail\"(.|\\n)*(</ul>)+?";//获取标题与以下相关进行了修改

                col = Regex.Matches(newtext, newpat, RegexOptions.IgnoreCase);
                if (col.Count > 0)
                    newxhtm += col[0].Value;               
            }
            else if (tb1.Text.IndexOf("tmall.com") > 0)
            {
                // Starts at the selected-thumbnail class and is also greedy up to the last </ul>.
                newpat = "class=\"tb-selected[^>]*?>(.|\\n)*</ul>";

                col = Regex.Matches(newtext, newpat, RegexOptions.IgnoreCase);
                if (col.Count > 0)
                    newxhtm += col[0].Value;
            }

            // +5 keeps the closing tag, which is 5 characters long.
            if (newxhtm.IndexOf("</ul>") > 0)
            {
                newxhtm = newxhtm.Substring(0, newxhtm.IndexOf("</ul>") + 5);
            }

            if (newxhtm.IndexOf("</ul>") > 0)
            {
                // Removing the fragment stops the cdn.com/bao pass below from collecting the same
                // list again.
                newtext = newtext.Replace(newxhtm, "");
            }
            newx1 = newxhtm;
            newx = "";
            //xhgtm保存图片的连接
            if (newx1.IndexOf("jpg") < 0 && newx1.IndexOf("cdn.com") < 0)
            {
                // A fragment with no image reference is discarded here, although it has already
                // been removed from newtext.
                newxhtm = "";
            }

            if (newtext.IndexOf("cdn.com/bao") > 0)
            {
                #region 具体操作
                // The first <ul> anywhere in the remaining page; it is kept only if it contains
                // .jpg.
                newpat = "<ul>(.|\\n)*(</ul>)?";
                col = Regex.Matches(newtext, newpat, RegexOptions.IgnoreCase); 
                if (col.Count > 0)
                {
                    newx = col[0].Value.Substring(0, col[0].Value.IndexOf("</ul>") + 5);
                    newx1 = newx;
                    if (newx.IndexOf(".jpg") < 0)
                    {
                        newx1 = "";
                    }
                }
                newxhtm += newx1;
                //有些页面存在：两条连接 需要再次检查连接地址
                string newx2 = newtext;
                // At most 20 passes. The loop stops early when a pass finds no block, and it does
                // nothing once cdn.com/bao is gone from the working copy.
                for (int j = 0; j < 20; j++)//20结束 当newx为空的时候 结束
                {
                    if (newx2.IndexOf("cdn.com/bao") > 0)
                    {
                        newx = "";
                        // A block is searched for only while the working copy still has both </ul>
                        // and jpg; otherwise newx stays empty and the loop ends.
                        if (newx2.IndexOf("</ul>") > 0 && newx2.IndexOf("jpg") > 0)
                        {
                            newpat = "<ul(.|\\n)*(</ul>)?";
                            col = Regex.Matches(newx2, newpat, RegexOptions.IgnoreCase); 
                            if (col.Count > 0)
                            {
                                newx = col[0].Value.Substring(0, col[0].Value.IndexOf("</ul>") + 5);
                                newx1 = newx;
                                if (newx.IndexOf(".jpg") < 0)
                                {
                                    newx1 = "";
                                }
                            }

                            if (newx2 != "" && newx != "" && newx2 != newx)
                            {
                                newx2 = newx2.Replace(newx, "");
                            }
                        }
                        newxhtm += newx1;
                        if (newx != "")
                        {
                            newx2 = newx2.Replace(newx, "");
                        }
                        
                        if (newx == "")
                        {
                            break;
                        }
                    }
                }

                // If an uploaded-image address still sits more than 500 characters into the
                // working copy, the collected result is replaced. The 450 characters starting 500
                // before it become a marker, and the text from the marker to the next </ul> is
                // taken if it holds an <li>. Example: with cdn.com/bao/uploaded/ at index 1200,
                // characters 700 to 1149 become the marker.
                if (newx2.IndexOf("alicdn.com/bao/uploaded") > 500)
                {
                    newxhtm = "";
                    newx = newx2.Substring(newx2.IndexOf("cdn.com/bao/uploaded/") - 500, 450);
                    newx2 = newx2.Replace(newx, "chagege180965336999");
                    newx = "chagege180965336999";
                    newpat = newx + "(.|\n)*(</ul>)?";//获取标题与以下相关进行了修改
                    col = Regex.Matches(newx2, newpat, RegexOptions.IgnoreCase); 
                    if (col.Count > 0 && col[0].Value.IndexOf("<li") > 0 && col[0].Value.IndexOf("</ul>") > 0)
                        newxhtm += col[0].Value.Substring(0, col[0].Value.IndexOf("</ul>") + 5);
                    // When nothing was taken, the result becomes cuole1688, so this branch never
                    // returns an empty string.
                    if (newxhtm == "")
                    {
                        newxhtm = "cuole1688";
                    }
                    newxhtm = newxhtm.Replace(newx, "");
                }
                
                #endregion 
            }
            
            return newxhtm;
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="str">保存目录文件夹</param>
        public void creat_path(string str)
        {
            #region creat
            //创建
            if (Directory.Exists(str) == false)
            {
                // Creation errors are swallowed, so a bad folder only shows up later, when the
                // downloads try to write into it.
                try
                {
                    Directory.CreateDirectory(str);
                }
                catch
                {

                }
            }
            #endregion
        }

        /// <summary>
        /// Finds addresses on dsc.taobaocdn.com, fetches each distinct one once and joins the
        /// bodies with &lt;br&gt;. Each match ends with the quote, apostrophe, caret or whitespace
        /// that stopped the lazy pattern, and len-- drops that character.
        /// </summary>
        public string neirong_GetHttpWebRequest(string newtext)
        {
            string newstr = "";//找到返回的字符串
            string newx = "";//连接地址
            string newcontent = "";//返回的字符
            string shtml = "";
            string newpat = "http://dsc.taobaocdn.com(.*?)[\"'^\\s]";

            if (newtext.IndexOf("http://dsc.taobaocdn.com") > 0)
            {
                MatchCollection col = Regex.Matches(newtext, newpat, RegexOptions.IgnoreCase);
                for (int i = 0; i < col.Count; i++)
                {
                    int len = col[i].Value.Length;
                    len--;
                    // newx collects every address already handled, so repeats are skipped; the 1
                    // prefix lets IndexOf > 0 accept http at the very start of the match.
                    if (len > 5 && ("1" + col[i].Value).IndexOf("http") > 0 && newx.IndexOf(col[i].Value.Substring(0, len)) < 0)
                    {
                        newx += col[i].Value.Substring(0, len);
                        newcontent = col[i].Value.Substring(0, len);
                        if (Validatedata(newcontent))
                        {
                            // A failed fetch still adds an empty entry followed by <br>.
                            try
                            {
                                //有些链接，需要根据当前链接查询第二本网页内容
                                shtml = GetHttpWebRequest(col[i].Value.Substring(0, len));
                            }
                            catch
                            {
                                shtml = "";
                            }
                            
                            //保存
                            newstr = newstr + shtml + "<br>";
                        }
                    }
                }
            }
            return newstr;
        }

        /// <summary>
        /// True when the text contains an http or https address with at least a host part; IsMatch
        /// searches the whole string, so extra text around the address does not make it fail.
        /// </summary>
        public bool Validatedata(string input)
        {
            return Regex.IsMatch(input, @"http(s)?://([\w+\.])+[\w-]+(//[\w-.//?%&=]*)?");
        }
        /// <summary>
        /// 主体部分
        /// </summary>
        /// <param name="newtext"></param>
        /// <returns></returns>
        public string jpgtourl(string newtext)
        {
            // The result lists one kept image address per line, the format that jpgtofilename
            // reads.
            string newstr = "";//找到返回的字符串
            // A quote is put before each closing parenthesis, so addresses inside url(...) end at
            // a character where the pattern below stops.
            newtext = newtext.Replace(")", "\")");
            if (newtext.IndexOf("http") >= 0)
            {
                // Lazy match from http up to the first quote, apostrophe, caret or whitespace;
                // that last character is cut off below.
                string newpat = "http(.*?)['\"^\\s]";
                MatchCollection col = Regex.Matches(newtext, newpat, RegexOptions.IgnoreCase);
                for (int i = 0; i < col.Count; i++)
                {
                    string lowurl = col[i].Value.ToLower();
                    // Keeps only addresses that mention a known image extension after their first
                    // character.
                    if (lowurl.IndexOf(".jpg") > 0 || lowurl.IndexOf(".gif") > 0 || lowurl.IndexOf(".tif") > 0 || lowurl.IndexOf(".png") > 0 || lowurl.IndexOf(".bmp") > 0 || lowurl.IndexOf(".jpeg") > 0)
                    {
                        int len = col[i].Value.Length;
                        len--;
                        string jpginfo = col[i].Value.Substring(0, len);
                        if (len > 5)
                        {
                            // Drops the 400x400 size suffix. Example: a.jpg_400x400.jpg becomes
                            // a.jpg.
                            jpginfo = jpginfo.Replace(".jpg_400x400.", ".");
                            // Matches a segment of 4 to 15 letters, digits or underscores between
                            // two dots in the file name. It is collapsed to a single dot when it
                            // contains Q90, x or jpg. Example: name.jpg_60x60.jpg becomes
                            // name.jpg.
                            string newpat1 = "[.]{1}[a-zA-Z0-9_]{4,15}[.]{1}";
                            MatchCollection col1 = Regex.Matches(jpgtofilename(jpginfo), newpat1, RegexOptions.IgnoreCase);
                            if (col1.Count > 0)
                            {
                                newpat1 = col1[0].Value + "jjjjjjj";
                                if (newpat1.IndexOf("Q90") >= 0 || newpat1.IndexOf("x") >= 0 || newpat1.IndexOf("jpg") >= 0)
                                {
                                    jpginfo = jpginfo.Replace(col1[0].Value, ".");
                                }
                            }
                            // The host, the path or a file name longer than 25 characters decides
                            // whether an address is kept. A name already listed after a slash is
                            // skipped, so each image appears once.
                            int namelen = jpgtofilename(jpginfo).Length;
                            bool newturstrboo = (lowurl.IndexOf("aliimg.com/img/ibank") > 0 //店铺首页装修图片
                                || namelen > 25 //图片名很大
                                || lowurl.IndexOf("aobaocdn.com/imgextra") > 0 //细节图片
                                ) && newstr.IndexOf("/" + jpgtofilename(jpginfo)) < 1;
                            newturstrboo = newturstrboo && jpginfo.IndexOf(".alicdn.com/tps") < 0;//运营平台配置文件
                            newturstrboo = newturstrboo && jpginfo.IndexOf("taobaocdn.com/app") < 0; //手机端
                            newturstrboo = newturstrboo && jpginfo.Length < 500;
                            newturstrboo = newturstrboo && jpginfo.IndexOf("img.taobao.com") < 0;//用户头像
                            newturstrboo = newturstrboo && jpginfo.IndexOf(".summ.jpg") < 0;//微博图片（缩略图）
                            if (newturstrboo)
                            {
                                newstr += jpginfo + Environment.NewLine;
                            }
                        }
                    }
                }
            }
            return newstr;
        }
        /// <summary>
        /// jpg转化文件名字
        /// </summary>
        /// <param name="newtext">以System.Environment.NewLine分界构造的字符串</param>
        /// <returns></returns>
        public string jpgtofilename(string newtext)
        {
            string newx = "";//文件连接
            string newshuzi = ""; //产生文件名字
            foreach (string ss in Regex.Split(newtext, System.Environment.NewLine, RegexOptions.IgnoreCase))
            {
                newx = ss;
                if (newx != "")
                {
                    string[] parts = Regex.Split(newx, "/", RegexOptions.IgnoreCase);
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (parts[i].IndexOf("?") > 0 || parts[i].IndexOf("?") > 0 || i == parts.Length - 1)
                        {
                            newx = parts[i];
                            break;
                        }

                    }
                    // After the split no slash is left, and the parenthesis swaps make ( and ) cut
                    // points as well. Example: a(1).jpg gives a.
                    newx = newx.Replace("/", "?");
                    newx = newx.Replace("(", "?");
                    newx = newx.Replace(")", "?");
                    // A part that is a single ?, ( or ) falls back to _.jpg.
                    if (newx == "?")
                    {
                        newx = "_.jpg";
                    }
                    //最后一个?后面的切除
                    if (newx.IndexOf("?") > 0)
                    {
                        newx = newx.Substring(0, newx.IndexOf("?"));
                    }
                }
                // Empty lines add nothing, and neither do addresses whose chosen part is empty,
                // such as one ending in a slash.
                if (newx != "")
                {
                    newshuzi = newshuzi + newx + System.Environment.NewLine;
                }
            }
            return newshuzi;
        }
        //下载
        public void DownloadFileas(string address, string fileName, string sunpath)
        {
            // Starts one asynchronous download of address into sunpath\fileName. Nothing happens
            // if the target resolves outside sunpath. Only files other than version.ini get
            // OnDownloadFileCompleted, so only those count toward the batch.
            string strFile = null;
            strFile = address;
            string strpath = sunpath + "\\" + fileName;
            // Applied twice, so runs of up to four backslashes collapse. A folder ending in a
            // backslash gives two separators before the name, and the first pass makes them one.
            strpath = strpath.Replace("\\\\", "\\");
            strpath = strpath.Replace("\\\\", "\\");
            // A file name with .. segments or an absolute path that leads out of sunpath is
            // refused here.
            if (!IsUnderFolder(strpath, sunpath))
            {
                return;
            }
            // Once the clock's year passes the value in this test, every download first shows a
            // dialog. Abort exits the program, Retry skips this file and Ignore downloads it as
            // usual, so the dialog comes up for each file of the batch.
            if (DateTime.Now.Year > 2015)
            {
                DialogResult aa;
                aa = MessageBox.Show("版本已升级，想下载最新版本", "版本错误", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);

                if (aa == DialogResult.Abort)
                {
                    MessageBox.Show("点击了按钮”终止“，程序将自动关闭退出");
                    Environment.Exit(0);
                    return;

                }
                else if (aa == DialogResult.Retry)
                {
                    MessageBox.Show("点击了按钮”重试“，建议你下载最新版本再试");
                    return;
                }
                else if (aa == DialogResult.Ignore)
                {
                    MessageBox.Show("点击了按钮”忽略“，下载文件可能不完整（最多下载6张）");

                    // New transfers stop only after more callbacks have arrived than the batch
                    // expects.
                    if (finishFileCount <= int100)
                    {
                        WebClient aaa = new WebClient();
                        // The 1 prefix and the {tld} suffix make IndexOf positive only when the
                        // path ends with version.ini.
                        if (("1" + strpath + "{tld}").IndexOf("version.ini{tld}") <= 0)
                        {
                            aaa.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnDownloadFileCompleted);//回调
                        }
                        aaa.DownloadFileAsync(new Uri(strFile), strpath); //新的线程

                    }
                }
            }
            else
            {
                if (finishFileCount <= int100)
                {
                    WebClient aaa = new WebClient();
                    if (("1" + strpath + "{tld}").IndexOf("version.ini{tld}") <= 0)
                    {
                        aaa.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnDownloadFileCompleted);//回调
                    }
                    aaa.DownloadFileAsync(new Uri(strFile), strpath); //新的线程
                }
            }
        }
        /// <summary>
        /// Path.GetFullPath settles .. segments and relative parts before the comparison. Example:
        /// folder C:\out with file C:\out\..\x.jpg resolves to C:\x.jpg and is refused.
        /// </summary>
        private static bool IsUnderFolder(string filePath, string folder)
        {
            string basepath = (folder + "\\").Replace("\\\\", "\\").Replace("\\\\", "\\");
            string fullBase = Path.GetFullPath(basepath);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            string fullFile = Path.GetFullPath(filePath);
            // The trailing separator stops "C:\a" from accepting "C:\ab\x". The strict length test
            // rejects the folder itself. The comparison ignores case, as Windows paths do.
            return fullFile.Length > fullBase.Length && fullFile.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Runs once per finished image download. Until the count reaches int100 it shows progress,
        /// and when it does it resets the button, shows saved/total in lb5 and offers to open the
        /// product folder.
        /// </summary>
        private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Every completion is counted, failed or cancelled downloads included; those are
            // also counted in errFileCount, so the final label shows only the files downloaded.
            finishFileCount++;
            if (e.Error != null || e.Cancelled)
            {
                errFileCount++;
            }
            if (int100 > 0)
            {
                if (finishFileCount >= int100)
                {
                    bt3.Text = "采集";
                    // The bar is only set below 100. Example: with int100 = 6 the sixth callback
                    // gives 600/6 = 100 and is not assigned, and the bar is hidden just below.
                    if ((((finishFileCount * 100) / int100) < 100))
                    {
                        prgb1.Value = (finishFileCount * 100) / int100;
                    }
                    // finishFileCount - errFileCount is the number of files saved. Example: 6
                    // callbacks with 1 error show 5/6.
                    lb5.Text = " 下载完毕！" + (finishFileCount - errFileCount).ToString() + "/" + int100.ToString();
                    // The open-folder question below comes up only when finishFileCount equals
                    // int100 exactly, so a late extra callback does not ask again.
                    string openfile = (this.tb2.Text);
                    // xmulu rebuilds the subfolder name from tb1 and creates that folder; it is
                    // called twice here, so both calls must give the same name.
                    if (xmulu("1") != "")
                    {
                        openfile = openfile + "\\" + xmulu("1");
                    }
                    //下载完毕！
                    if ((finishFileCount > 0) && (finishFileCount - int100 < 1) && (MessageBox.Show("是否打开下载目录\n\n" + openfile, "下载完成！", MessageBoxButtons.YesNo) == DialogResult.Yes))
                    {
                        //对话框 打开？
                        Process.Start("explorer.exe", openfile);
                    }
                    lb6.Text = "";
                    prgb1.Visible = false;
                }
                else
                {
                    // bt3_Click refuses to start while the button reads ..., so the relabel once
                    // two or fewer files remain lets a new run begin before the last files arrive.
                    // Example: int100 = 10 after 8 callbacks leaves 2.
                    if ((int100 - finishFileCount) <= 2)
                    {
                        this.bt3.Text = "采集";
                    }
                    else
                    {
                        this.bt3.Text = "...";
                    }
                    if ((((finishFileCount * 100) / int100) < 100))
                    {
                        prgb1.Value = ((finishFileCount) * 100) / int100;
                    }
                    lb5.Text = "已经转入后台下载：完成文件下载" + finishFileCount.ToString() + "/" + int100.ToString();
                }
            }
        }
        /// <summary>
        /// Unlike creat_path, lets creation errors through; bt3_Click catches them and reports a
        /// bad folder, but xmulu does not catch them.
        /// </summary>
        private void checkpath(string str)//判断文件是否存在
        {
            if (Directory.Exists(str) == false)
            {
                Directory.CreateDirectory(str);
            }
        }
        /// <summary>
        /// 进入程序首先判断目录是否存在，如果不存在就建立，
        /// 然后判断lansalorset.ini是否存在，如果存在读出目录位置，显示在tb2中去。
        /// 如果不存在，自动以Desktop目录作为保存目录显示在tb2中去
        /// </summary>
        /// <param name="str">选择循序</param>
        /// <returns></returns>
        private string readandsavepath(string str, string neirong, string tcoding)
        {
            // Every mode first makes sure the lansalor folder exists under the user's Documents
            // folder.
            string sources = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sources = sources + "\\lansalor";
            string oo = "";
            //创建
            if (Directory.Exists(sources) == false)
            {
                Directory.CreateDirectory(sources);
            }
            // Modes: 0 reads the saved folder into tb2 (or the desktop) and returns the settings
            // file path; 1, 2 and 3 write neirong as GB2312 to st2.txt, st3.laodi and
            // tulaodiset.ini; 3 returns neirong; 4 returns only the link.temp path; other modes
            // return an empty string. tcoding is not read.
            switch (str)
            {
                case "0":
                    oo = sources + "\\tulaodiset.ini";
                    sources = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    if (System.IO.File.Exists(oo) == true)
                    {
                        // Read back with the same GB2312 encoding that mode 3 writes.
                        tb2.Text = System.IO.File.ReadAllText(oo, Encoding.GetEncoding("gb2312"));
                    }
                    else
                    {
                        tb2.Text = sources;
                    }
                    break;
                case "1":
                    oo = sources + "\\st2.txt";
                    System.IO.File.WriteAllText(oo, neirong, Encoding.GetEncoding("GB2312"));
                    break;
                case "2":
                    oo = sources + "\\st3.laodi";
                    System.IO.File.WriteAllText(oo, neirong, Encoding.GetEncoding("GB2312"));
                    break;
                case "3":
                    oo = sources + "\\tulaodiset.ini";
                    System.IO.File.WriteAllText(oo, neirong, Encoding.GetEncoding("GB2312"));
                    // Returning the folder lets callers assign the result straight to tb2.Text.
                    oo = neirong;
                    break;
                case "4":
                    //存放地址采集位置
                    oo = sources + "\\link.temp";
                    break;
                default:
                    break;
            }
            return oo;
        }

        /// <summary>
        /// 读取服务器返回的内容（超时60秒）
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string lansalorurllong(string url)
        {
            // GET request whose body is returned decoded as GBK; Timeout is in milliseconds, so
            // 60000 is one minute. Callers must catch what GetResponse throws.
            Uri uri = new Uri(url);
            HttpWebRequest web = (HttpWebRequest)WebRequest.Create(uri);
            web.Timeout = 60000;//超时时间
            web.UserAgent = "User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705";
            web.Accept = "*/*";
            web.KeepAlive = true;
            web.Headers.Add("Accept-Language", "zh-cn,en-us;q=0.5");
            HttpWebResponse wr = (HttpWebResponse)web.GetResponse();
            Stream s = wr.GetResponseStream();
            // GBK is used whatever charset the server declares.
            StreamReader sr = new StreamReader(s, Encoding.GetEncoding("gbk"));
            string result = sr.ReadToEnd();
            sr.Close();
            s.Close();
            wr.Close();//关掉结果集
            return result;
        }

        /// <summary>
        /// Same request as lansalorurllong, with a 10-second timeout.
        /// </summary>
        private string lansalorurl(string url)
        {
            Uri uri = new Uri(url);
            HttpWebRequest web = (HttpWebRequest)WebRequest.Create(uri);
            web.Timeout = 10000;//超时时间
            web.UserAgent = "User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705";
            web.Accept = "*/*";
            web.KeepAlive = true;
            web.Headers.Add("Accept-Language", "zh-cn,en-us;q=0.5");
            HttpWebResponse wr = (HttpWebResponse)web.GetResponse();
            Stream s = wr.GetResponseStream();
            StreamReader sr = new StreamReader(s, Encoding.GetEncoding("gbk"));
            string result = sr.ReadToEnd();
            sr.Close();
            s.Close();
            wr.Close();//关掉结果集
            return result;
        }

        /// <summary>
        /// Same request with a 10-second timeout; the body then goes through cheackneirong, which
        /// removes long item links that point to other products.
        /// </summary>
        private string GetHttpWebRequest(string url)
        {
            string result = "";
            Uri uri = new Uri(url);
            HttpWebRequest web = (HttpWebRequest)WebRequest.Create(uri);
            web.Timeout = 10000;//超时时间
            web.UserAgent = "User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705";
            web.Accept = "*/*";
            web.KeepAlive = true;
            web.Headers.Add("Accept-Language", "zh-cn,en-us;q=0.5");
            HttpWebResponse wr = (HttpWebResponse)web.GetResponse();
            Stream s = wr.GetResponseStream();
            StreamReader sr = new StreamReader(s, Encoding.GetEncoding("gbk"));
            result = sr.ReadToEnd();
            sr.Close();
            s.Close();
            wr.Close();//关掉结果集
            return cheackneirong(result);
        }
        /// <summary>
        /// Downloads url into st3.laodi directly under Documents, not the lansalor subfolder that
        /// readandsavepath uses, then reads it back with the given encoding; each call overwrites
        /// the file.
        /// </summary>
        public static string Reader_Html(string url, Encoding bm)
        {
            WebClient my = new WebClient();

            string lin = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            lin = lin + "\\st3.laodi";
            my.DownloadFile(url, lin);
            string sourceStr = System.IO.File.ReadAllText(lin, bm);
            return sourceStr;
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }
        //检查内容中是否只包含相连接的内容
        private string cheackneirong(string newtext)
        {
            // An anchor is removed when itemid is set and shorter than 80, the anchor is longer
            // than 83 characters, it mentions detail or item, and it names itemid neither as &id=
            // or ?id= nor as id.html. Example: with itemid 123, a long anchor to item.htm?id=456
            // is removed and one to ?id=123 stays.
            string newpat = "<a\\s*[^>]*>([\\s\\S]+?)</a>";
            MatchCollection col = Regex.Matches(newtext, newpat, RegexOptions.IgnoreCase);
            for (int i = 0; i < col.Count; i++)
            {
                if (itemid != "" && col[i].Value.Length - 3 > 80 && itemid.Length < 80)
                {
                    newpat = col[i].Value;
                    bool istrue =  newpat.IndexOf("detail") > 0 || newpat.IndexOf("item") > 0;
                    if (istrue)
                    {
                        istrue = newpat.IndexOf("&id=" + itemid) > 0 || newpat.IndexOf("?id=" + itemid) > 0 || newpat.IndexOf(itemid + ".html") > 0;
                        if (!istrue)
                        {
                            // Replace removes every copy of that anchor text at once.
                            newtext = newtext.Replace(col[i].Value, "");
                        }
                    }
                }
            }
            return newtext;
        }

        #endregion 功能函数

        /// <summary>
        /// Starts a collection run. It resets the per-run state and refuses to start while the
        /// button reads .... It checks that the save folder can be created and that the address
        /// names a supported shop, sets showmulu, and asks before going on with an unusual item
        /// address. Then it calls PageLoad.
        /// </summary>
        private void bt3_Click(object sender, EventArgs e)
        {
            prgb1.Value = 0;
            itemid = "";
            //首先判断状态
            if (this.bt3.Text == "...")
            {
                MessageBox.Show("操作频繁或程序正在下载，请稍后再试！");
                return;
            }
            this.bt3.Text = "采集";
            finishFileCount = 0;
            errFileCount = 0;
            string url = this.tb1.Text;
            if (this.tb2.Text == "")
            {
                // Only a warning: an empty folder reaches checkpath, which throws for an empty
                // path, so the run ends in the catch below.
                MessageBox.Show("选择保存路径！");
            }

            try
            {
                checkpath(this.tb2.Text);
            }
            catch
            {
                MessageBox.Show("目录路径错误！");
                return;
            }
            //是否符合要求
            if (url.IndexOf(".1688.com") > 0 || url.IndexOf(".taobao.com") > 0 || url.IndexOf(".tmall.com") > 0 || url.IndexOf(".tmall.hk") > 0 || url.IndexOf("detail.yao.95095.com") > 0)
            {
                //detail.tmall.com 1688.com taobao.com
            }
            else
            {
                // Reached when none of the listed domains appears after the first character of the
                // address.
                MessageBox.Show("系统目前只支持：1688、淘宝、天猫");
                return;
            }
            //目录自动创建文件目录问题
            showmulu = "";
            // The listed item addresses go ahead without a question; only tw.taobao.com and
            // detail.tmall.hk get a showmulu prefix, because xmulu has its own branches for the
            // others.
            if (url.IndexOf("tw.taobao.com/item") > 0 || url.IndexOf("item.taobao.com") > 0 || url.IndexOf("detail.tmall") > 0 || url.IndexOf("detail.1688.com") > 0 || url.IndexOf(".tmall.hk") > 0 || url.IndexOf("tw.taobao.com/item") > 0)
            {
                if (url.IndexOf("tw.taobao.com/item") > 0)
                {
                    showmulu = "taobao_tw";
                }
                if (url.IndexOf("detail.tmall.hk") > 0)
                {
                    showmulu = "tmall_hk";
                }
            }
            else
            {
                if (MessageBox.Show("您输入的单品地址不符合规范\n\n是否继续下载?", "地址错误：", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }

            //下载
            this.prgb1.Visible = true;
            PageLoad(url);
        }
        /// <summary>
        /// Returns the Date attribute of the first UpdateTime element in AutoUpdater.xml inside
        /// Dir, or an empty string when the file is missing or has no such element.
        /// </summary>
        private string GetTheLastUpdateTime(string Dir)
        {
            string time = "";
            string fileName = Dir + "\\AutoUpdater.xml";
            if (!File.Exists(fileName)) return time;
            FileStream stream = new FileStream(fileName, FileMode.Open);
            XmlTextReader reader = new XmlTextReader(stream);
            while (reader.Read())
            {
                if (reader.Name == "UpdateTime")
                {
                    time = reader.GetAttribute("Date");
                    break;
                }
            }
            reader.Close();//同时关闭文件
            return time;
        }
        /// <summary>
        /// On load, starts timer1 and checks the stored registration value against sysset.getRNum,
        /// asking the server through syscheack if they differ. usr.zt = 1 marks success, after
        /// which timer1_Tick returns at once, and any exception shows Form2 as a modal dialog. The
        /// notice text and the saved folder are then loaded.
        /// </summary>
        private void Form1_Load_1(object sender, EventArgs e)
        {
            // The designer sets Interval to 15000 ms, so the timer ticks every 15 seconds.
            timer1.Start();
            timer1.Enabled = true;
            try//检查权限是否合法
            {
                string usrp = null;
                //版本号检查
                usrp = loadfile.lansalorset( "1688r", "", "");
                if (usrp == sysset.getRNum())
                {
                    usr.zt = 1;
                }
                else
                {
                    timer1.Stop();
                    // The reply must match this text exactly; an empty reply, which syscheack
                    // returns on any network error, fails the check.
                    if (syscheack("LS_KEY_1688") == "WELRIRA{T}YOUR_LICENSE_CODE{T}")
                    {
                        usr.zt = 1;
                        timer1.Stop();
                    }
                    else
                    {
                        timer1.Start();
                    }
                }
            }
            catch
            {
                timer1.Stop();
                Form2 frm2 = new Form2();
                frm2.ShowDialog();
                timer1.Start();
            }
            #region 软件设置
            finishFileCount = 0;
            tb2change = false;
            #region 软件设置
            label1.Text = "注意事项：\n\r\n\r";
            label1.Text += "(1)若软件下载错误，请尝试下载微软插件.net4.5\n\r\n\r";
            label1.Text += "(2)软件官方网站为www.lansalor.com；\n\r\n\r";
            label1.Text += "(3)推荐群官方交流群100000000，最新软件将在群内公布；\n\r\n\r";
            label1.Text += "(4)推荐软件“图老弟淘图助手”该软件目前已支持淘宝、天猫、1688、速卖通、唯品会、苏宁易购、\n\r\n\r  一号店等主流网站，欢迎下载使用；\n\r";
            finishFileCount = 0;
            tb2change = false;

            // The question only comes up while the lansalor folder under Documents does not exist;
            // readandsavepath below creates it, so each user is asked once.
            if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\lansalor") == false)
            {
                if (MessageBox.Show("下载程序需要服务器端(www.lansalor.com)支持:点击确定继续,取消退出程序", "下载注意事项：", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    Environment.Exit(0);
                }
            }
            //获取保存图片目录名字
            readandsavepath("0","","gbk"); 
            // Mode 0 has already set tb2; this covers a saved value that is empty. Those
            // assignments also run tb2_chage, so tb2change ends up set.
            if (tb2.Text == "")
            {
                tb2.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Builds the product subfolder name from tb1, stores the id in itemid and creates
        /// tb2\name. 1688 addresses use the number after /offer/; taobao, tmall and showmulu
        /// addresses use the value of id= up to the next &amp;, each with a shop prefix. Any other
        /// address uses the whole text, made safe for file names. str is not read.
        /// </summary>
        private string xmulu(string str)
        {
            //目录
            if (tb2change == true)
            {
                // A pending edit of tb2 is saved first, and tb2 receives the saved value back.
                tb2.Text = readandsavepath("3", tb2.Text, "GB2312");
                tb2change = false;
            }
            int v1 = 0;
            int v2 = 0;
            string tom0 = tb1.Text;
            string tomnew = tom0;
            // Only the first 499 characters are searched, and they are what the non-1688 branches
            // parse.
            if(tomnew.Length > 500)
            {
                tomnew = tomnew.Substring(0, 499);
            }
            //从1688获取信息
            if (tomnew.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                tom0 = tom0.Replace("http://detail.1688.com/offer/", "");
                tom0 = tom0.Replace(".h", "/");
                v2 = tom0.IndexOf("/");
                if (v2 > 0)
                {
                    tom0 = tom0.Substring(0, v2);
                }
                itemid = tom0;
                tom0 = "1688_" + tom0;
            }
            //从淘宝获取信息
            else if (tomnew.IndexOf("item.taobao.com") >= 0)
            {
                itemid = tom0;
                tom0 = tomnew;
                // Example: .../item.htm?id=520&ns=1 gives 520&ns=1 after the 4-character ?id=,
                // then 520 at the &, so the name is TaoBao_520.
                v1 = tom0.IndexOf("?id=");
                if (v1 < 0)
                {
                    v1 = tomnew.IndexOf("&id=");
                }
                if (v1 < 0)
                {
                    v1 = 0;
                }
                if (v1 > 0)
                {
                    tom0 = tom0.Substring(v1 + 4, tom0.Length - (v1 + 4));
                }
                v1 = tom0.IndexOf("&");
                if (v1 < 0)
                {
                    v1 = 0;
                }
                if (v1 > 0)
                {
                    tom0 = tom0.Substring(0, v1);
                }
                tom0 = tom0.Replace(".h", "/");
                v2 = tom0.IndexOf("/");
                if (v2 > 0)
                {
                    tom0 = tom0.Substring(0, v2);
                }
                itemid = tom0;
                tom0 = "TaoBao_" + tom0;
            }
            //从天猫获取信息
            else if (tomnew.IndexOf("detail.tmall.com") >= 0)
            {
                tom0 = tomnew;
                v1 = tom0.IndexOf("?id=");
                if (v1 < 0)
                {
                    v1 = tomnew.IndexOf("&id=");
                }
                if (v1 < 0)
                {
                    v1 = 0;
                }
                if (v1 > 0)
                {
                    tom0 = tom0.Substring(v1 + 4, tom0.Length - (v1 + 4));
                }
                v2 = tom0.IndexOf("&");
                if (v2 < 0)
                {
                    v2 = 0;
                }
                if (v2 > 0)
                {
                    tom0 = tom0.Substring(0, v2);
                }

                tom0 = tom0.Replace(".h", "/");
                v2 = tom0.IndexOf("/");
                if (v2 > 0)
                {
                    tom0 = tom0.Substring(0, v2);
                }
                itemid = tom0;
                tom0 = "Tmall_" + tom0;
            }
            //新加
            else if(showmulu != "")
            {
                tom0 = tomnew;
                v1 = tom0.IndexOf("?id=");
                if (v1 < 0)
                {
                    v1 = tomnew.IndexOf("&id=");
                }
                if (v1 < 0)
                {
                    v1 = 0;
                }
                if (v1 > 0)
                {
                    tom0 = tom0.Substring(v1 + 4, tom0.Length - (v1 + 4));
                }
                v2 = tom0.IndexOf("&");
                if (v2 < 0)
                {
                    v2 = 0;
                }
                if (v2 > 0)
                {
                    tom0 = tom0.Substring(0, v2);
                }

                tom0 = tom0.Replace(".h", "/");
                v2 = tom0.IndexOf("/");
                if (v2 > 0)
                {
                    tom0 = tom0.Substring(0, v2);
                }
                itemid = tom0;
                tom0 = showmulu + "_" + tom0;
            }
            // Characters that Windows does not allow in file names are replaced or removed; ? and
            // * become other symbols instead of underscores.
            tom0 = tom0.Replace(":", "_");//多个，迫不得已
            // An empty tb1 gives the folder name test.
            if (tom0 == "")
            {
                tom0 = "test";
            }
            tom0 = tom0.Replace("?", "§");
            tom0 = tom0.Replace("*", "♥");
            tom0 = tom0.Replace("#", "");
            tom0 = tom0.Replace("/", "_");
            tom0 = tom0.Replace(".", "_");
            tom0 = tom0.Replace("/", "_");
            tom0 = tom0.Replace("=", "den");
            tom0 = tom0.Replace("&", "lian");
            tom0 = tom0.Replace("\\", "_");
            tom0 = tom0.Replace("\"", "_");
            tom0 = tom0.Replace("<", "_");
            tom0 = tom0.Replace(">", "_");
            tom0 = tom0.Replace("|", "_");
            // Keeps the last 50 characters, where the id sits. Example: a 70-character name loses
            // its first 20.
            if (tom0.Length > 50)
            {
                tom0 = tom0.Substring(tom0.Length - 50, 50);
            }
            // The folder is created on each call, including the two calls from
            // OnDownloadFileCompleted, and errors are not caught here.
            checkpath(tb2.Text + "\\" + tom0);
            return tom0;
        }

        /// <summary>
        /// Returns the ProcessorId of the last processor WMI lists, or a single space if none are
        /// listed.
        /// </summary>
        public string GetCpuInfo()
        {
            string cpuInfo = " ";
            using (ManagementClass cimobject = new ManagementClass("Win32_Processor"))
            {
                ManagementObjectCollection moc = cimobject.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                    mo.Dispose();
                }
            }
            return cpuInfo;
        }
        /// <summary>
        /// Returns the trimmed serial of the first Win32_PhysicalMedia entry, null when WMI lists
        /// none, and an empty string when reading it throws.
        /// </summary>
        public string GetHardDiskID()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia"))
            {
                string sn = null;

                try
                {
                    foreach (ManagementObject wmi_HD in searcher.Get())
                    { 
                        sn = wmi_HD["SerialNumber"].ToString().Trim(); //取得序列号
                        break;
                    }
                    return sn;
                }
                catch 
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Posts linshow, the machine value from sysset.getMNum and today's date as a form body,
        /// and returns the reply decoded as UTF-8; any network error gives an empty string. The
        /// values are joined without URL encoding.
        /// </summary>
        private string syscheack(string linshow)
        {
            #region syscheack
            string url = "http://www.lansalor.com/tldtalk/AD_TG/pd.asp";
            string postDataStr = "linshow=" + linshow + "&jiqikey=" + sysset.getMNum() + "&datetime=" + DateTime.Now.ToString("yyyy-MM-dd") + "&";
            WebClient client = new WebClient();
            client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            Byte[] postData = Encoding.UTF8.GetBytes(postDataStr);
            string lin_hmtl = "";
            try
            {
                Byte[] responseData = client.UploadData(url, "POST", postData);
                lin_hmtl = Encoding.GetEncoding("UTF-8").GetString(responseData);
            }
            catch { }

            #endregion
            return lin_hmtl;
        }
        /// <summary>
        /// Saves the chosen folder with mode 3, which returns it to tb2. Setting tb2.Text runs
        /// tb2_chage, so tb2change is set even though the folder is already saved.
        /// </summary>
        private void bt2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.SelectedPath = @"C:";//初始选择
            folderDialog.ShowNewFolderButton = true; //显示新建文件按钮
            folderDialog.Description = "请选择输出目录";
            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                tb2.Text = folderDialog.SelectedPath;
                tb2.Text = readandsavepath("3", folderDialog.SelectedPath, "GB2312");
            }
        }
        private void bt1_Click(object sender, EventArgs e)
        {
            tb1.Text = "";//清楚信息
        }
        /// <summary>
        /// Any change to tb2, typed or set by code, marks the folder as one to save before the next
        /// use.
        /// </summary>
        private void tb2_chage(object sender, EventArgs e)
        {
            tb2change = true;
        }
        
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Cancel in this notice exits the program; OK only closes it.
        /// </summary>
        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (MessageBox.Show("该版本不支持", "下载注意事项：", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Opens the download page in the default browser and shows the site address if that
        /// throws.
        /// </summary>
        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.lansalor.com/softdown2015.html");
            }
            catch
            {
                MessageBox.Show("请到官网下载www.lansalor.com");
            }
        }

        /// <summary>
        /// Opens the page in the default browser; a failure is ignored.
        /// </summary>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://rj.baidu.com/soft/detail/22370.html?ald");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the site in the default browser; a failure is ignored.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.lansalor.com");
            }
            catch
            { 
                
            }
        }

        /// <summary>
        /// Opens the group page in the default browser; a failure is ignored.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same target as pictureBox5_Click.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY");
            }
            catch
            {
            }
        }

        private void tb1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns at once after registration (usr.zt == 1). Otherwise it stops the timer, sets
        /// usr.zt to 0 and starts the timer again, so the check runs on every tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (usr.zt == 1)
            {
                return;
            }
            timer1.Stop();
            usr.zt = 0;
            if (usr.zt == 1)
            {
                return;
            }
            timer1.Start();
        }
    }
}
