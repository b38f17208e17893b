/*
 * Collects product image URLs from a fetched item page and gives each a numbered local file name.
 * nr drives the work. It builds the save folder with base_mulu and pulls three HTML regions: the
 * sale-property block from A_zhutu, the thumbnail list from B_zhanshi, and the description that
 * miaoshu_html fetches and cheackneirong filters. Each region becomes a newline list of image URLs
 * through jpg_to_url, and Save_filename names each list. The joined URL and name lists go into
 * pub.fie_ddr and pub.fie_name, both built line for line from the same URL lists so a name pairs
 * with a URL by position.
 */
using System;
using System.Text.RegularExpressions;

namespace lansalor
{
    /// <summary>
    /// Stateless apart from the pub fields that nr writes, so one instance can process several
    /// pages in turn.
    /// </summary>
    class A1alitaobao
    {

        //抓googo标题
        public string http_title(string chtext)
        {
            // Returns the text between the first "<title>" and "</title>"; a page without a title
            // gives "..".
            return loadhtml.http_title(chtext);
        }
        //抓分量
        public string http_price(string chtext, string s_url)
        {
            // The result is ".." when no price is found for the URL's host or the cut text is over
            // 20 characters.
            return loadhtml.http_price(chtext, s_url);
        }
        //AAA修改产品相册为xxxxx001
        public string Save_filename(string ailibaba_html, string Zdy_title)
        {
            // The counter starts at 10001 so that dropping its first digit gives a zero-padded
            // number: 10001 becomes "0001" and 10002 becomes "0002". Past 19999 the dropped digit
            // is 2 and the numbers restart at "0000".
            int iout = 10001;
            string strout = "";
            string strName = "";
            string strkzwei = "jpg";
            string[] arr = Regex.Split(ailibaba_html, Environment.NewLine, RegexOptions.IgnoreCase);
            for (int mu = 0; mu < arr.Length; mu++)
            {
                if (arr[mu] != "")
                {
                    // jpgtofilename returns the last path segment plus a newline. Appending
                    // another newline and cutting at the first one keeps only that name, and still
                    // works when the call returned an empty string.
                    strkzwei = jpgtofilename(arr[mu]) + Environment.NewLine;
                    strkzwei = strkzwei.Substring(0, strkzwei.IndexOf(Environment.NewLine));
                    // Drops up to three dot-separated leading parts to reach the extension:
                    // "a.png.jpg" becomes "png.jpg" and then "jpg".
                    if (strkzwei.IndexOf(".") >= 0)
                    {
                        strkzwei = strkzwei.Substring(strkzwei.IndexOf(".") + 1, strkzwei.Length - strkzwei.IndexOf(".") - 1);
                        if (strkzwei.IndexOf(".") >= 0)
                        {
                            strkzwei = strkzwei.Substring(strkzwei.IndexOf(".") + 1, strkzwei.Length - strkzwei.IndexOf(".") - 1);
                        }
                        if (strkzwei.IndexOf(".") >= 0)
                        {
                            strkzwei = strkzwei.Substring(strkzwei.IndexOf(".") + 1, strkzwei.Length - strkzwei.IndexOf(".") - 1);
                        }
                    }
                    // For Zdy_title "C描述图", iout 10003 and extension "jpg", this builds
                    // "C描述图0003.jpg".
                    strName = Zdy_title + iout.ToString().Substring(1, iout.ToString().Length - 1) + "." + strkzwei;
                    if (strout == "")
                    {
                        strout = strName + Environment.NewLine;
                    }
                    else
                    {
                        strout = strout + strName + Environment.NewLine;
                    }
                    // The counter advances only for non-empty lines, so blank input lines leave no
                    // gap in the numbering.
                    iout++;
                }
            }
            // Each pass halves runs of newlines, so two passes reduce up to four consecutive
            // newlines to one.
            strout = strout.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            strout = strout.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            // The "{end}" marker pins the string end, so only newlines right before it are
            // removed, up to two across both passes, before the marker itself is dropped.
            strout = (strout + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            strout = (strout + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            strout = (strout + "{end}").Replace("{end}", "");

            // Same marker technique at the start: "{str}" removes up to two leading newlines.
            strout = ("{str}" + strout).Replace("{str}" + Environment.NewLine, "{str}");
            strout = ("{str}" + strout).Replace("{str}" + Environment.NewLine, "{str}");
            strout = strout.Replace("{str}", "");
            return strout;
        }
        //AAA保存数据
        public Boolean nr(string shtml, string url)
        {
            Boolean result = true;
            // Clears the shared arrays first, so a failure leaves them null instead of holding the
            // previous item's lists.
            pub.fie_ddr = null;
            pub.fie_name = null;

            // lansalorset("0") yields the configured base folder, or the default "down" folder.
            // base_mulu adds a per-item subfolder and creates it, and the result is kept in
            // pub.path_df for the downloads.
            pub.path_df = base_mulu(loadfile.lansalorset("0", "", ""), url);

            string srcurl = A_zhutu(shtml, url);
            string sldurl = jpg_to_url(srcurl);//AAA产品主图
            string s_name = Save_filename(sldurl, "A产品主图");//新文件名

            string srcurl2 = B_zhanshi(shtml, url);
            string sldurl2 = jpg_to_url(srcurl2);//BBB展示主图
            string s_name2 = Save_filename(sldurl2, "B展示主图");//新文件名


            // The description lives at separate URLs, so it is fetched first, and links to other
            // items are removed before image URLs are taken from it.
            string srcurl1 = cheackneirong(miaoshu_html(shtml), url);
            string sldurl1 = jpg_to_url(srcurl1);//CCC描述图
            string s_name1 = Save_filename(sldurl1, "C描述图");//新文件名

            // An empty list in the middle leaves a doubled newline, and the Replace calls below
            // collapse it. Both lists get the same treatment, so line positions stay matched.
            string fie_ddr = sldurl + Environment.NewLine + sldurl2 + Environment.NewLine + sldurl1;
            string fie_name = s_name + Environment.NewLine + s_name2 + Environment.NewLine + s_name1;

            fie_ddr = fie_ddr.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            fie_name = fie_name.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);

            fie_ddr = fie_ddr.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            fie_ddr = (fie_ddr + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            fie_ddr = (fie_ddr + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            fie_ddr = (fie_ddr + "{end}").Replace("{end}", "");
            fie_name = fie_name.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            fie_name = (fie_name + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            fie_name = (fie_name + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            fie_name = (fie_name + "{end}").Replace("{end}", "");
            try
            {
                // Splitting an empty string yields one empty element, so Length is at least 1
                // whenever the split succeeds.
                pub.fie_ddr = Regex.Split(fie_ddr, Environment.NewLine, RegexOptions.IgnoreCase);
                pub.fie_name = Regex.Split(fie_name, Environment.NewLine, RegexOptions.IgnoreCase);
                if (pub.fie_ddr.Length < 1)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            catch
            {
                // Any exception from the split reports failure and leaves the arrays as far as
                // they were set.
                result = false;
            }
            return result;
        }


        //如果正常模式不能获取主图，使用以前的抓主图模式
        public string beiyong(string ailibaba_html, string url)
        {
            string beiy = "";
            string shtml = "";
            if (ailibaba_html.IndexOf("jpg") < 0 && ailibaba_html.IndexOf("cdn.com/imgextra") < 0)
            {
                beiy = "";
                shtml = "";
            }

            // IndexOf > 0 means a marker at position 0 is not counted as present.
            if (ailibaba_html.IndexOf("cdn.com/imgextra") > 0
                 || ailibaba_html.IndexOf("c.aliimg.com") > 0)
            {
                // The greedy "(.|\n)*" runs from the first "<ul" to the last "</ul>" in the page,
                // so Matches returns at most one match.
                string pattenA = "<ul(.|\n)*(</ul>)+?";//只匹配01
                MatchCollection mitemA = Regex.Matches(ailibaba_html, pattenA, RegexOptions.IgnoreCase);
                if (mitemA.Count > 0)
                {
                    for (int i = 0; i < mitemA.Count; i++)
                    {
                        //两都边马 
                        if (mitemA[i].Value.IndexOf(get_itemid(url)) > 0
                            && mitemA[i].Value.IndexOf("c.aliimg.com") > 0
                            && mitemA[i].Value.IndexOf("jpg") > 0)
                        {
                            // Concatenating a Match uses its Value.
                            shtml = shtml + mitemA[i];
                        }
                    }//for
                }

                beiy = shtml + beiy;
            }

            return beiy;
        }
        //只显示主图:展示图
        //AAA修改的压缩范例 不修改将出现http://9.cdn.img.taobaocdn.com/bao/uploaded/i1/T1XE_BFQhoXXXf9QcX_190625-09335222.jpg_240x3000.jpg这类错误

        public string B_zhanshi(string shtml, string url)
        {
            string z_shtml = "";
            string newhtml1 = shtml;//完整的原HTML，包括描述
            string newhtml2 = shtml;//完整的原HTML，不包括描述

            if (shtml.IndexOf("jpg") < 0 && shtml.IndexOf("c.aliimg.com") < 0)
            {
                z_shtml = "";
            }

            // Greedy like the pattern in beiyong: one match from the thumbnail list's opening tag
            // to the last "</ul>" in the page.
            string pattenA = "<ul id=\"J_UlThum(.|\n)*(</ul>)+?";//只匹配01
            MatchCollection mitemA = Regex.Matches(newhtml1, pattenA, RegexOptions.IgnoreCase);
            //匹配出标签
            if (mitemA.Count > 0
                && mitemA[0].Value.IndexOf("cdn.com/imgextra") > 0
                && mitemA[0].Value.IndexOf(".jpg") > 0)
            {
                z_shtml = z_shtml + mitemA[0].Value;
                //匹配出新的非描述l代码
                newhtml2 = newhtml1.Replace(z_shtml, "");
            }

            if (z_shtml == "")
            {
                // Falls back to the broader list search only when the thumbnail block was missing
                // or had no "cdn.com/imgextra" ".jpg" image.
                z_shtml = z_shtml + beiyong(newhtml2, url);
            }
            // URLs rewritten to contain ".alicdn.com/tps/" are rejected later by jpg_to_url, so
            // "bao/uploaded" images never reach the display-image list.
            z_shtml = z_shtml.Replace("cdn.com/bao/uploaded", ".alicdn.com/tps/");
            return z_shtml;
        }
        //AAA库存只获取产品图片ailibaba_html
        public string A_zhutu(string shtml, string url)
        {
            string z_shtml = "";
            if (shtml.IndexOf("jpg") < 0 && shtml.IndexOf("cdn.com/bao/uploaded") < 0)
            {
                z_shtml = "";
            }

            // Searches only when the upload path occurs after position 0.
            if (shtml.IndexOf("cdn.com/bao") > 0
                || shtml.IndexOf("cdn.com/bao/uploaded") > 0)
            {
                // Greedy: at most one match, from the first "data-property=" to the last "</ul>".
                string pattenA = "data-property=(.|\n)*(</ul>)+?";//只匹配01
                MatchCollection mitemA = Regex.Matches(shtml, pattenA, RegexOptions.IgnoreCase);
                if (mitemA.Count > 0)
                {
                    for (int i = 0; i < mitemA.Count; i++)
                    {
                        //进一步匹配
                        if (mitemA[i].Value.IndexOf("J_TSaleProp") > 0
                            && url.IndexOf("taobao.com") > 0
                            && mitemA[i].Value.IndexOf("cdn.com/bao/uploade") > 0)
                        {
                            z_shtml = z_shtml + mitemA[i];
                        }

                    }//for
                }
            }//if 
            return z_shtml;
        }
        //AAA只抓co_beight
        public string miaoshu_html(string newtext)
        {

            string coout = "";//结果
            string urlscou1 = "";//上个匹配到的jpg
            string newurl = "";
            string newurl2 = "";
            // Matches lazily from the host prefix to the first double quote, single quote, '^' or
            // whitespace. Because that terminator is part of the match, the code below drops the
            // last character.
            string doc_baseurl = "http://dsc.taobaocdn.com(.*?)[\"'^\\s]";
            if (newtext.IndexOf("http://dsc.taobaocdn.com") > 0)
            {
                // urlscou1 below collects every URL already fetched. The containment test skips
                // repeats, and it also skips any URL that is a substring of the collected text.
                MatchCollection Matchesm = Regex.Matches(newtext, doc_baseurl, RegexOptions.IgnoreCase);
                for (int index = 0; index < Matchesm.Count; index++)
                {
                    int iaa = Matchesm[index].Value.Length;
                    iaa--;
                    if (iaa > 5
                        && ("1" + Matchesm[index].Value).IndexOf("http") > 0
                        && urlscou1.IndexOf(Matchesm[index].Value.Substring(0, iaa)) < 0)//不能为空而且长度大于5
                    {

                        urlscou1 = urlscou1 + Matchesm[index].Value.Substring(0, iaa);
                        newurl2 = Matchesm[index].Value.Substring(0, iaa);
                        if (Validatedata(newurl2))
                        {
                            try
                            {
                                // Each valid description URL is downloaded, and the bodies are
                                // joined with "<br>". A failed fetch still adds a "<br>".
                                newurl = pub.GetHttpWebRequest(Matchesm[index].Value.Substring(0, iaa));
                            }
                            catch
                            {
                                newurl = "";
                            }
                            coout = coout + newurl + "<br>";
                        }
                    }
                }//for0001
            }//if 结尾
            return coout;
        }
        //CCC检测和决定能否插入a节点
        public string cheackneirong(string newtext, string url)
        {
            // Matches each anchor element lazily up to its first closing tag.
            string pattenA = @"<a\s*[^>]*>([\s\S]+?)</a>";
            string s_itemid = get_itemid(url);
            // Every NUL, CR and LF becomes two spaces, so the returned HTML is a single line.
            newtext = newtext.Replace("\0", "  ");
            newtext = newtext.Replace("\r", "  ");
            newtext = newtext.Replace("\n", "  ");
            MatchCollection mitemA = Regex.Matches(newtext, pattenA, RegexOptions.IgnoreCase);
            //有<a
            for (int i = 0; i < mitemA.Count; i++)
            {
                // Only anchors of at least 24 characters are checked, and only when an item id was
                // found. get_itemid never returns null, so the "" test is enough.
                if (s_itemid != "" && mitemA[i].Value.Length - 3 > 20 && s_itemid.Length < 80)
                {
                    // pattenA is reused to hold the anchor text, because the regex has already
                    // run.
                    pattenA = mitemA[i].Value;
                    //含有detail或item，并且是目录页面
                    if (pattenA.IndexOf("detail") > 0
                        || pattenA.IndexOf("item") > 0)
                    {
                        //是网址
                        if (pattenA.IndexOf("href=\"http") > 0)
                        {
                            //如果在含有宝贝ID
                            if (pattenA.IndexOf("&id=" + s_itemid) > 0
                                || pattenA.IndexOf("?id=" + s_itemid) > 0
                                || pattenA.IndexOf("href=\"#") > 0
                                || pattenA.IndexOf(s_itemid + ".html") > 0)
                            { }
                            else
                            {
                                // Replace removes every identical copy of this anchor, not only
                                // the matched one.
                                newtext = newtext.Replace(mitemA[i].Value, "");
                            }//if
                        }//if
                    }//if
                }
            }//
            return newtext;
        }
        public bool Validatedata(string input)
        {
            return Regex.IsMatch(input, @"http(s)?://([\w+\.])+[\w-]+(//[\w-.//?%&=]*)?");
        }//正则判断网址正确不正确

        //截取网址ID
        public string get_itemid(string url)
        {
            string itemid = null;
            if (url.IndexOf("detail.1688.com") > 0
                && url.IndexOf(".html") > 0)
            {
                url = Regex.Replace(url, "offer/", "?&&id=", RegexOptions.IgnoreCase);
                url = Regex.Replace(url, ".htm", "&&&&", RegexOptions.IgnoreCase);
            }
            int i_what = 0;
            // "?id=" is tried before "&id="; a result of 0 or -1 counts as not found.
            i_what = url.IndexOf("?id=");
            if (i_what <= 0)
            {
                i_what = url.IndexOf("&id=");
            }
            if (i_what > 0)
            {
                itemid = url.Substring(i_what + 4, url.Length - i_what - 4);
            }
            // Appending "&" guarantees a cut point: "a.htm?id=42&spm=x" gives "42". A URL with no
            // id gives "", because null + "&" is "&".
            itemid = itemid + "&";
            int i_one = itemid.IndexOf("&");
            if (i_one >= 0)
            {
                itemid = itemid.Substring(0, i_one);
            }
            return itemid;
        }
        public string base_mulu(string path_df, string url)
        {
            string base_name = null;/*一级目录*/
            string itemID = get_itemid(url);
            string path_rtn = null;/*保存的目录；初步检查*/
            //判断保存的目录                
            base_name = get_baselink(url);

            // With path_df "D:\down", base "TaoBao" and id "42", this gives "D:\down\TaoBao_42\".
            // The verbatim @"\\" is two backslashes, so the two Replace calls collapse doubled
            // separators such as a path_df that already ends in "\".
            path_rtn = path_df + "\\" + base_name + "_" + itemID + "\\";
            path_rtn = path_rtn.Replace(@"\\", "\\");
            path_rtn = path_rtn.Replace(@"\\", "\\");            
            try
            {
                // A failure to create the folder is ignored, and the path is returned anyway.
                loadfile.creat_path(path_rtn);
            }
            catch
            {
            }
           
                return path_rtn;
        }
       /// <summary>
        /// 从网址中提取基本名称
        /// </summary>
        /// <param name="url"></param>
        /// <returns>提取后的网址</returns>
        public string get_baselink(string url)
        {
            string baselink = null;
            int index = 0;
            // The three known hosts map to fixed labels; any other URL is shortened to form the
            // name.
            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {

                baselink = "1688";
            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {
                baselink = "TaoBao";
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {
                baselink = "Tmall";
            }
            else
            {
                //保证是独一无二的网址,而且长度尽量短些
                baselink = url;

                // Cuts at the first "?", or else "#", or else "&", but only when the character
                // appears after position 0.
                index = baselink.IndexOf("?");
                if (index < 1)
                {
                    index = baselink.IndexOf("#");
                }
                if (index < 1)
                {
                    index = baselink.IndexOf("&");
                }
                if (index > 0)
                {
                    baselink = baselink.Substring(0, index);
                }

                if ((baselink + "11111111111").Substring(0, 7) == "http://")
                {

                    baselink = baselink.Substring(7, baselink.Length - 7);
                }
            }
            // ":", "/", ".", "\", quotes, "<", ">" and "|" become "_". "=" becomes "den", "&"
            // becomes "lian", "?" and "*" become symbols, and "#" is removed, so the label can be
            // used as a folder name.
            baselink = baselink.Replace(":", "_");
            // The empty check runs before the later replacements.
            if (baselink == "")
            {
                baselink = "test";
            }
            baselink = baselink.Replace("?", "§");
            baselink = baselink.Replace("*", "♥");
            baselink = baselink.Replace("#", "");
            baselink = baselink.Replace(@"/", "_");
            baselink = baselink.Replace(@".", "_");
            baselink = baselink.Replace(@"/", "_");
            baselink = baselink.Replace(@"=", "den");
            baselink = baselink.Replace(@"&", "lian");
            baselink = baselink.Replace(@"\", "_");
            baselink = baselink.Replace("\"", "_");

            baselink = baselink.Replace("<", "_");
            baselink = baselink.Replace(">", "_");
            baselink = baselink.Replace("|", "_");
            // Keeps the last 50 characters: a 70-character label loses its first 20.
            if (baselink.Length > 50)
            {
                baselink = baselink.Substring(baselink.Length - 50, 50);
            }
            return baselink;

        }

        //==========提取文件名称/一次提取一个======================================
        public string jpgtofilename(string newtext)
        {
            string doc_jbaseurl = "";
            string doc_namemalist = "";
            // One name is produced for each non-empty line of the input.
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
                        // Picks the first segment with a "?" after its first character, or else
                        // the last segment.
                        if (arr2[queue].IndexOf("?") > 0
                            || arr2[queue].IndexOf("?") > 0//提取带？的
                            || queue == (arr2.Length - 1))
                        {
                            doc_jbaseurl = arr2[queue];
                            break;
                        }
                    }//for
                    // Parentheses become "?" so the cut below also ends the name at them.
                    doc_jbaseurl = doc_jbaseurl.Replace("/", "?");
                    doc_jbaseurl = doc_jbaseurl.Replace("(", "?");
                    doc_jbaseurl = doc_jbaseurl.Replace(")", "?");
                    // A segment that is only "?" or a parenthesis becomes the placeholder "_.jpg".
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
        //从一伦 提取所有jpg图片地址======================================
        public string jpg_to_url(string newtext)
        {
            // Inputs under 20 characters are treated as containing no URL.
            if (newtext.Length < 20)
            {
                return "";
            }
            string miao1 = "";

            // Putting a quote before each ")" gives CSS url(...) values a terminator, so the lazy
            // pattern below stops at the closing parenthesis.
            newtext = newtext.Replace(")", "\")");
            if (newtext.IndexOf("http") >= 0)
            {
                // Same terminator rule as in miaoshu_html, so the last character of each match is
                // dropped.
                string doc_baseurl = "http(.*?)['\"^\\s]";
                MatchCollection Matchesm = Regex.Matches(newtext, doc_baseurl, RegexOptions.IgnoreCase);
                for (int index = 0; index < Matchesm.Count; index++)
                {
                    string str3 = Matchesm[index].Value.ToLower();
                    // The extension test uses the lowercased copy, but the kept URL keeps its
                    // original case.
                    if ((str3.IndexOf(".jpg") > 0)
                        || (str3.IndexOf(".gif") > 0)
                        || (str3.IndexOf(".tif") > 0)
                        || (str3.IndexOf(".png") > 0)
                        || (str3.IndexOf(".bmp") > 0)
                        || (str3.IndexOf(".jpeg") > 0)
                        )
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
                            // The length includes the newline that jpgtofilename appends.
                            int jkk = jpgtofilename(doc_baseurl2).Length;
                            //只提取长度大于
                            //取自阿里巴巴
                            if ((str3.IndexOf("aliimg.com/img/ibank") > 0
                            || (jkk > 25)
                            || str3.IndexOf("aobaocdn.com/imgextra") > 0)//取自淘宝stat-resource
                            && (miao1.IndexOf("/" + jpgtofilename(doc_baseurl2))) < 1
                               && (doc_baseurl2.IndexOf(".alicdn.com/tps")) < 0
                               && (doc_baseurl2.IndexOf("taobaocdn.com/app")) < 0
                               && (doc_baseurl2.Length) < 500
                                && (doc_baseurl2.IndexOf("img.taobao.com")) < 0
                                && (doc_baseurl2.IndexOf(".summ.jpg")) < 0
                                && (str3.IndexOf("assets.alicdn.com/app")) < 0
                                )
                            {

                                miao1 = miao1 + doc_baseurl2 + Environment.NewLine;
                            }//if tiaojian
                        }//if txt.Length > 5
                    }//if http
                }//for
            }
            if (miao1 != null)
            {

                // Same newline cleanup as in Save_filename, so the list has no leading, trailing
                // or doubled newlines.
                miao1 = miao1.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                if (miao1 != null)
                {
                    miao1 = miao1.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                    miao1 = miao1.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                    miao1 = (miao1 + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
                    miao1 = (miao1 + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
                    miao1 = (miao1 + "{end}").Replace("{end}", "");

                    miao1 = ("{str}" + miao1).Replace("{str}" + Environment.NewLine, "{str}");
                    miao1 = ("{str}" + miao1).Replace("{str}" + Environment.NewLine, "{str}");
                    miao1 = miao1.Replace("{str}", "");
                }
            }
            return miao1;
        }//String jpg_to_url 函数


    }
}
