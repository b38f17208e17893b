/*
 * Static helpers for settings files, folders and asynchronous image downloads. lansalorset reads
 * and writes two GB2312 text files under "lansalor" in the user's documents folder: the
 * save-folder setting and a user settings file. DownloadFileas starts a WebClient download into a
 * folder, and when it finishes OnDownloadFileCompleted raises the static loadfile_Completed event
 * with value 1. Downloads whose target ends in "version.ini" raise no event. The class also holds
 * copies of the URL and file-name extraction routines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Windows.Forms;

namespace lansalor
{
    static class loadfile
    {

        public static  int intstartupdage = 0;
        /// <summary>
        /// Incremented once for each download started with a completion handler in the normal
        /// branch; the Ignore branch does not count.
        /// </summary>
        public static int intst = 0;

       #region 抓文件一类的函，图老弟指定文件的位置  
        public delegate void loadfile_Completed_ChanageHandler(object sender, loadfile_Completed_Eventarges e);
               /// <summary>
               /// Backing delegate for loadfile_Completed; it is null while nothing is subscribed.
               /// </summary>
               static event loadfile_Completed_ChanageHandler loadfile_Completed_;

        public static event loadfile_Completed_ChanageHandler loadfile_Completed
        {
            // Builds the combined delegate and swaps it in only if the field still holds the value
            // that was read, retrying otherwise. This way concurrent subscribers do not overwrite
            // each other.
            add
            {
                loadfile_Completed_ChanageHandler loadfile_Completed2;
                loadfile_Completed2 = loadfile_Completed_;
                loadfile_Completed_ChanageHandler loadfile_Completed3;
                do
                {
                    loadfile_Completed3 = loadfile_Completed2;
                    loadfile_Completed_ChanageHandler loadfile_Completed4 = (loadfile_Completed_ChanageHandler)Delegate.Combine(loadfile_Completed3, value);
                    loadfile_Completed2 = System.Threading.Interlocked.CompareExchange<loadfile_Completed_ChanageHandler>(ref loadfile_Completed_, loadfile_Completed4, loadfile_Completed3);
                }
                while (loadfile_Completed2 != loadfile_Completed3);
            }
            // Same compare-and-retry loop as add, using Delegate.Remove.
            remove
            {
                loadfile_Completed_ChanageHandler loadfile_Completed2;
                loadfile_Completed2 = loadfile_Completed_;
                loadfile_Completed_ChanageHandler loadfile_Completed3;
                do
                {
                    loadfile_Completed3 = loadfile_Completed2;
                    loadfile_Completed_ChanageHandler loadfile_Completed4 = (loadfile_Completed_ChanageHandler)Delegate.Remove(loadfile_Completed3, value);
                    loadfile_Completed2 = System.Threading.Interlocked.CompareExchange<loadfile_Completed_ChanageHandler>(ref loadfile_Completed_, loadfile_Completed4, loadfile_Completed3);
                }
                while (loadfile_Completed2 != loadfile_Completed3);
            }
        }

        //抓设置
        public static string lansalorset(string Tswi, string Tstr, string Tcode)
        {
            string Modified10 = null;

            string Modified11 = null;

            // "0" returns the save-folder file's text, "1" writes Tstr as that text, and "3r" and
            // "3w" read and write the user settings. Tcode is not used, and any other code returns
            // null.
            switch (Tswi)
            {

                case "0":/*抓*/
                    Modified10 = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\lansalor\lansalorset.ini";
                    if (System.IO.File.Exists(Modified10))
                    {
                        Modified11 = System.IO.File.ReadAllText(Modified10, Encoding.GetEncoding("gb2312"));
                    }
                    else
                    {
                        // With no settings file, the default is a "down" folder under the current
                        // directory, created on demand.
                        creat_path(Environment.CurrentDirectory + @"\down");
                        Modified11 = Environment.CurrentDirectory + @"\down";
                    }
                    break;
                case "1":/*写*/
                    creat_path(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\lansalor");
                    Modified10 = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\lansalor\lansalorset.ini";
                    System.IO.File.WriteAllText(Modified10, Tstr, Encoding.GetEncoding("GB2312"));
                    Modified11 = Tstr;
                    break;
                case "3r":/*抓*/
                    Modified10 = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\lansalor\userset.ini";
                    if (System.IO.File.Exists(Modified10))
                    {
                        Modified11 = System.IO.File.ReadAllText(Modified10, Encoding.GetEncoding("gb2312"));
                    }
                    else
                    {
                        // Default of four commas, which gives five empty comma-separated fields.
                        Modified11 = ",,,,";
                    }
                    break;
                case "3w":/*写*/
                    creat_path(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\lansalor");

                    Modified10 = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\lansalor\userset.ini";

                    try
                    {
                        //是第1次才执行
                        if (System.IO.File.Exists(Modified10) == false)
                        {
                            System.Diagnostics.Process.Start(@"http://shang.qq.com/wpa/qunwpa?idkey=GROUP_IDKEY_PLACEHOLDER");
                        }

                    }
                    catch { }
                    System.IO.File.WriteAllText(Modified10, Tstr, Encoding.GetEncoding("GB2312"));
                    Modified11 = Tstr;
                    break;
                default:
                    break;
            }
            return Modified11;
        }
        //创建目录
        public static void creat_path(string str)
        {
            if (Directory.Exists(str) == false)
            {
                Directory.CreateDirectory(str);
            }
        }//void creat_path(string str) 结尾
        /// <summary>
        /// The target is sunpath + "\" + fileName, with doubled backslashes collapsed as in
        /// base_mulu.
        /// </summary>
        public static void DownloadFileas(string address,  string fileName, string sunpath)//下载文件 address 下载地址  fileName文件名
        {
            string Modified4 = null;
            Modified4 = address; 
            string Modified5 = null;
            Modified5 = sunpath + "\\" + fileName;
            Modified5 = Modified5.Replace(@"\\", "\\");
            Modified5 = Modified5.Replace(@"\\", "\\");

            DialogResult dr;
            // Once the current year passes the year in the check, a dialog asks first: Abort exits
            // the process, Retry returns without downloading, and Ignore downloads.
            if (DateTime.Now.Year > 2015)
            {
                dr = MessageBox.Show("版本已升级，想下载最新版本", "版本错误", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);

                if (dr == DialogResult.Abort)//如果单击“终止按钮”  
                {
                    MessageBox.Show("点击了按钮”终止“，程序将自动关闭退出");
                    System.Environment.Exit(0);
                    return;
                }
                else if (dr == DialogResult.Retry)     //如果单击“重试按钮”  
                {
                    MessageBox.Show("点击了按钮”重试“，建议你下载最新版本再试");
                    return;
                }
                else if (dr == DialogResult.Ignore)  //如果单击“忽略按钮”  
                {
                    MessageBox.Show("点击了按钮”忽略“，下载文件可能不完整（最多下载6张）");
                    WebClient webClient = new WebClient();
                    // The "1" prefix keeps any match at index 1 or later, and the "{tld}" suffix
                    // limits the match to the end of the path, so only targets ending in
                    // "version.ini" skip the completion handler.
                    if (("1" + Modified5 + "{tld}").IndexOf("version.ini{tld}") <= 0)
                    {
                        webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(OnDownloadFileCompleted);
                    }
                    // Returns at once. WebClient raises the completion event on the
                    // synchronization context of the calling thread, which is the UI thread when
                    // called from the form.
                    webClient.DownloadFileAsync(new Uri(Modified4), Modified5);
                    return;
                }
            }//if
            else
            {
                WebClient webClient = new WebClient();
                if (("1" + Modified5 + "{tld}").IndexOf("version.ini{tld}") <= 0)
                {
                    webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(OnDownloadFileCompleted);
                    intst = intst + 1;
                }
                webClient.DownloadFileAsync(new Uri(Modified4), Modified5);
            }
        }//DownloadFileas结尾
        /// <summary>
        /// Fires for every completion, including failed or cancelled ones, since e is not
        /// inspected. The sender passed is the delegate itself.
        /// </summary>
        private static void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (loadfile_Completed_ != null)
            {
                loadfile_Completed_(loadfile_Completed_, new loadfile_Completed_Eventarges(1));//下载完成激发事
            }
        }//OnDownloadFileCompleted结尾

        /// <summary>
        /// Carries one integer; the shown code always passes 1.
        /// </summary>
        public class loadfile_Completed_Eventarges : EventArgs
        {
            //只读变量
            private readonly int txt;

            public loadfile_Completed_Eventarges(int txt)
            {
                this.txt = txt;
            }
            public int Getprocessjd
            {
                get { return txt; }
            }

        }//public class loadfile_Completed_Eventarges : EventArgs
       //正则判断网址正确不正确
        public static bool Validatedata(string input)
        {
            return Regex.IsMatch(input, @"http(s)?://([\w+\.])+[\w-]+(//[\w-.//?%&=]*)?");
        }
         //==========网址提取数组======================================
        public static string jpg_to_url(string newtext)
        {
            // Unlike A1alitaobao.jpg_to_url, it has no minimum input length, no
            // "assets.alicdn.com/app" exclusion, and no leading or trailing newline trimming.
            string jpg_to_url = "";

            newtext = newtext.Replace(")", "\")");     
            if (newtext.IndexOf("http") >= 0)
            {
                string regex = "http(.*?)['\"^\\s]";
                MatchCollection Matchesm = Regex.Matches(newtext, regex, RegexOptions.IgnoreCase);
                for (int index = 0; index < Matchesm.Count; index++)
                {
                    string str3 = Matchesm[index].Value.ToLower();
                    if ((str3.IndexOf(".jpg") > 0) || (str3.IndexOf(".gif") > 0)
                        || (str3.IndexOf(".tif") > 0) || (str3.IndexOf(".png") > 0)
                        || (str3.IndexOf(".bmp") > 0) || (str3.IndexOf(".jpeg") > 0))
                    {
                        int iaa = Matchesm[index].Value.Length;
                        iaa--;
                        string doc_baseurl2 = Matchesm[index].Value.Substring(0, iaa);//提取网址部分
                        if (iaa > 5)//不能为空而且长度大于5
                        {
                            //优先替换滤除关联图片
                            //把_jpg_400x400去掉
                            doc_baseurl2 = doc_baseurl2.Replace(".jpg_400x400.", ".");
                            //如果最后含有.png.jpg_Q90类似这种
                            string pattenc = "[.]{1}[a-zA-Z0-9_]{4,15}[.]{1}";//只匹配01
                            MatchCollection mitemc = Regex.Matches(jpgtofilename(doc_baseurl2), pattenc, RegexOptions.IgnoreCase);
                            if (mitemc.Count > 0)
                            {
                                pattenc = mitemc[0].Value + "jjjjjjj";
                                if (pattenc.IndexOf("Q90") >= 0
                                    || pattenc.IndexOf("x") >= 0
                                    || pattenc.IndexOf("jpg") >= 0)
                                {
                                    doc_baseurl2 = doc_baseurl2.Replace(mitemc[0].Value, ".");
                                }
                            }
                            // Same selection rules as in A1alitaobao.jpg_to_url; the length
                            // includes the appended newline.
                            int jkk = jpgtofilename(doc_baseurl2).Length;
                            //只提取长度大于
                            //取自阿里巴巴
                            if ((str3.IndexOf("aliimg.com/img/ibank") > 0 || (jkk > 25) || str3.IndexOf("aobaocdn.com/imgextra") > 0)//取自淘宝stat-resource
                                && (jpg_to_url.IndexOf("/" + jpgtofilename(doc_baseurl2))) < 1
                                && (doc_baseurl2.IndexOf(".alicdn.com/tps")) < 0
                                && (doc_baseurl2.IndexOf("taobaocdn.com/app")) < 0
                                && (doc_baseurl2.Length) < 500
                                && (doc_baseurl2.IndexOf("img.taobao.com")) < 0
                                && (doc_baseurl2.IndexOf(".summ.jpg")) < 0)
                            {
                                jpg_to_url = jpg_to_url + doc_baseurl2 + Environment.NewLine;
                            }//if tiaojian
                        }//if txt.Length > 5
                    }//if http
                }//for
            }

            if (jpg_to_url != null)
            {

                // Only doubled newlines are collapsed, so the result normally ends with a newline.
                jpg_to_url = jpg_to_url.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                if (jpg_to_url != null)
                {
                    jpg_to_url = jpg_to_url.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                }
            }
            return jpg_to_url;
        }//String jpg_to_url 函数
        //==========提取文件名称======================================
        public static string jpgtofilename(string newtext)
        {
            // Same segment selection and "?" cut as A1alitaobao.jpgtofilename; each name is
            // returned followed by a newline.
            string doc_jbaseurl = "";
            string doc_namemalist = "";
            string[] arr = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);
            foreach (string item in arr)
            {
                doc_jbaseurl = item;
                if (doc_jbaseurl != "")
                {
                    //以"/"分开
                    string[] arr2 = Regex.Split(doc_jbaseurl, "/", RegexOptions.IgnoreCase);
                    for (int queue = 0; queue < arr2.Length; queue++)
                    {
                        if (arr2[queue].IndexOf("?") > 0
                            || arr2[queue].IndexOf("?") > 0//提取带？的
                            || queue == (arr2.Length - 1))
                        {
                            doc_jbaseurl = arr2[queue];
                            break;
                        }
                    }//for
                    doc_jbaseurl = doc_jbaseurl.Replace("/", "?");
                    doc_jbaseurl = doc_jbaseurl.Replace("(", "?");
                    doc_jbaseurl = doc_jbaseurl.Replace(")", "?");
                    if (doc_jbaseurl == "?")
                    {
                        doc_jbaseurl = "_.jpg";
                    }

                    //提交文件名时删除后面
                    if (doc_jbaseurl.IndexOf("?") > 0)
                    {
                        doc_jbaseurl = doc_jbaseurl.Substring(0, doc_jbaseurl.IndexOf("?"));
                    }//if
                }//if url
                //获取同后缀加.
                if (doc_jbaseurl != "")//不能为空
                {
                    doc_namemalist = doc_namemalist + doc_jbaseurl + Environment.NewLine;
                }
            }//foreach
            return doc_namemalist;
        }
        #endregion
    }
}
