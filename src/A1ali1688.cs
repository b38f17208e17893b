/*
 * Collects product image URLs from a 1688 offer page and gives each a numbered file name. nr
 * drives the work: base_mulu creates the item's folder in pub.path_df, A_zhutu and B_zhanshi cut
 * the main and display image blocks out of the page, and miaoshu_html downloads the linked
 * description pages, which cheackneirong strips of links to other items. jpg_to_url reduces each
 * block to one image URL per line, and Save_filename builds one name per URL line. The joined
 * lists go to pub.fie_ddr and pub.fie_name, whose entries line up by index.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Net.Sockets;
namespace lansalor
{
    class A1ali1688
    {
        public String http_title(String chtext)
        {
            return loadhtml.http_title(chtext);
        }
        public String http_price(String chtext, String s_url)
        {
            return loadhtml.http_price(chtext, s_url);
        }
        public String Save_filename(String ailibaba_html, String Zdy_title)
        {
            // Dropping the first digit of j gives counters "0001", "0002" and so on; after 9999
            // lines the counter wraps to "0000".
            int j = 10001;
            String newtext = "";
            String line = "";
            String Suffix = "jpg";
            string[] data = Regex.Split(ailibaba_html, System.Environment.NewLine, RegexOptions.IgnoreCase);
            for (int i = 0; i < data.Length; i++)
            {

                if (data[i] != "")
                {
                    // The appended newline lets IndexOf succeed even when jpgtofilename returns
                    // nothing, leaving an empty name.
                    Suffix = jpgtofilename(data[i]) + System.Environment.NewLine;
                    Suffix = Suffix.Substring(0, Suffix.IndexOf(System.Environment.NewLine));
                    // Takes the text after the first dot, up to three times: "a.jpg" gives "jpg",
                    // "a.b.c.png" gives "png" and "a.b.c.d.png" stops at "d.png". A name with no
                    // dot is used whole.
                    if (Suffix.IndexOf(".") >= 0)
                    {
                        Suffix = Suffix.Substring(Suffix.IndexOf(".") + 1, Suffix.Length - Suffix.IndexOf(".") - 1);
                        if (Suffix.IndexOf(".") >= 0)
                        {
                            Suffix = Suffix.Substring(Suffix.IndexOf(".") + 1, Suffix.Length - Suffix.IndexOf(".") - 1);
                        }
                        if (Suffix.IndexOf(".") >= 0)
                        {
                            Suffix = Suffix.Substring(Suffix.IndexOf(".") + 1, Suffix.Length - Suffix.IndexOf(".") - 1);
                        }
                    }
                    // Example: title "A产品主图" and a URL ending in x.jpg give "A产品主图0001.jpg". Each
                    // non-empty input line gets one name, which keeps names aligned with URLs.
                    line = Zdy_title + j.ToString().Substring(1, j.ToString().Length - 1) + "." + Suffix;
                    if (newtext == "")
                    {
                        newtext = line + System.Environment.NewLine;
                    }
                    else
                    {
                        newtext = newtext + line + System.Environment.NewLine;
                    }
                    j = j + 1;
                }
            }
            // Collapses blank lines, then drops up to two trailing and two leading newlines via
            // the {end} and {str} markers; literal {end} or {str} text goes too.
            newtext = newtext.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
            newtext = newtext.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
            newtext = (newtext + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
            newtext = (newtext + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
            newtext = (newtext + "{end}").Replace("{end}", "");
            newtext = ("{str}" + newtext).Replace("{str}" + System.Environment.NewLine, "{str}");
            newtext = ("{str}" + newtext).Replace("{str}" + System.Environment.NewLine, "{str}");
            newtext = newtext.Replace("{str}", "");
            return newtext;
        }
        public bool nr(String shtml, String url)
        {
            bool istrue = true;
            // Cleared first, so a run that throws leaves null instead of the previous page's
            // lists.
            pub.fie_ddr = null;
            pub.fie_name = null;
            pub.path_df = base_mulu(loadfile.lansalorset("0", "", ""), url);
            String ztstr = A_zhutu(shtml, url);
            String zturl = jpg_to_url(ztstr);
            String ztnstr = Save_filename(zturl, "A产品主图");
            String zsstr = B_zhanshi(shtml, url);
            String zsurl = jpg_to_url(zsstr);
            String zsnstr = Save_filename(zsurl, "B展示主图");
            String qqstr = cheackneirong(miaoshu_html(shtml), url);
            String qqurl = jpg_to_url(qqstr);
            String qqnstr = Save_filename(qqurl, "C描述图");


            // URLs and names are joined the same way, so an empty group leaves an empty entry at
            // the same index in both arrays.
            String wenzhang = zturl + Environment.NewLine + zsurl + Environment.NewLine + qqurl;
            String wenzhangname = ztnstr + Environment.NewLine + zsnstr + Environment.NewLine + qqnstr;
            try
            {
            
            
                pub.fie_ddr = Regex.Split(wenzhang, System.Environment.NewLine, RegexOptions.IgnoreCase);
                pub.fie_name = Regex.Split(wenzhangname, System.Environment.NewLine, RegexOptions.IgnoreCase);
                // Regex.Split returns at least one element, so the result is false only when the
                // split throws.
                if (pub.fie_ddr.Length < 1)
                {
                    istrue = false;
                }
                else
                {
                    istrue = true;
                }
            }
            catch
            {
                istrue = false;
            }
            return istrue;
        }
        public String beiyong(String ailibaba_html, String url)
        {

            String ailibaba_html_kz1 = "";
            String ailibaba_html_kz2 = "";
            if (ailibaba_html.IndexOf("jpg") < 0 && ailibaba_html.IndexOf("c.aliimg.com") < 0)
            {
                ailibaba_html_kz1 = "";
                ailibaba_html_kz2 = "";
            }
            if (ailibaba_html.IndexOf("cdn.com/bao") > 0 || ailibaba_html.IndexOf("c.aliimg.com") > 0)
            {
                // The greedy body reaches the last </ul>, so there is at most one match, from the
                // first <ul to the last </ul>.
                string regex_kz1 = "<ul(.|\\n)*(</ul>)+?";
                MatchCollection mc_kz1 = Regex.Matches(ailibaba_html, regex_kz1, RegexOptions.IgnoreCase);
                if (mc_kz1.Count > 0)
                {
                    for (int kz = 0; kz < mc_kz1.Count; kz++)
                    {
                        // An empty item id never counts as found, because IndexOf with an empty
                        // string returns 0.
                        if (mc_kz1[kz].Value.IndexOf(get_itemid(url)) > 0 && mc_kz1[kz].Value.IndexOf("c.aliimg.com") > 0 && mc_kz1[kz].Value.IndexOf("jpg") > 0)
                        {
                            // Only the matching blocks make up the result.
                            ailibaba_html_kz2 = ailibaba_html_kz2 + mc_kz1[kz];
                        }
                    }
                }
                ailibaba_html_kz1 = ailibaba_html_kz2 + ailibaba_html_kz1;

            }

            return ailibaba_html_kz1;
        }
        public String B_zhanshi(String shtml, String url)
        {
            String z_shtml = "";
            String z_zt = shtml;
            String t_shtml = shtml;
            if (shtml.IndexOf("jpg") < 0 && shtml.IndexOf("c.aliimg.com") < 0)
            {
                z_shtml = "";
                
            }
         
            // Only the first match is used; the greedy body runs from the 图片可放大 marker to the last
            // </ul> after it.
            string regex_l = "图片可放大(.*?)></i>(.|\\n)*(</ul>)+?";
            MatchCollection mc_l = Regex.Matches(z_zt, regex_l, RegexOptions.IgnoreCase);
            if (mc_l.Count > 0)

            {
                z_shtml = z_shtml + mc_l[0].Value;
                t_shtml = z_zt.Replace(z_shtml, "");
            }
            // With no match, t_shtml is still the whole page, so beiyong searches all of it.
            if (z_shtml == "") 
            {
                z_shtml = z_shtml + beiyong(t_shtml, url);
            }
            return z_shtml;
     
        }
        public String A_zhutu(String shtml, String url)
        {
            String z_shtml = "";
          
            if (shtml.IndexOf("jpg") < 0 && shtml.IndexOf("c.aliimg.com") < 0)
            {
                z_shtml = "";
            }
            if (shtml.IndexOf("cdn.com/bao") > 0 || shtml.IndexOf("c.aliimg.com") > 0)
            {
                // The lazy body ends each block at the next </ul>. Without single-line mode,
                // obj-title and >颜色 must be on the same line.
                string regex_z = "obj-title(.*?)>颜色(.|\\n)*?(</ul>)";
                MatchCollection mc_z = Regex.Matches(shtml, regex_z, RegexOptions.IgnoreCase);
                if (mc_z.Count > 0)
                {
                    for (int z = 0; z < mc_z.Count; z++)
                    {
                        // Keeps a block that names this item's id or has no detail.1688.com link,
                        // and also holds list-leading, c.aliimg.com and jpg.
                        bool istrue1 = mc_z[z].Value.IndexOf(get_itemid(url)) > 0 || mc_z[z].Value.IndexOf("detail.1688.com") < 0;
                        bool istrue2 =  mc_z[z].Value.IndexOf("list-leading") > 0 && mc_z[z].Value.IndexOf("c.aliimg.com") > 0 && mc_z[z].Value.IndexOf("jpg") > 0;
                        if (istrue1)
                        {
                            if (istrue2)
                            {
                                z_shtml = z_shtml + mc_z[z];
                             }           
                        }
                    }
                }
            }
            return z_shtml;

        }
        public String miaoshu_html(String newtext)
        {
            String fd = "";
            String js2_1 = "";
            String js2_2 = "";
            String js2_3 = "";
            // Quotes become a <tld> marker so the regex stops each description URL at its closing
            // quote.
            newtext = newtext.Replace("\"", "<tld>");
            string regex_cshtm2_1 = "http://dsc.taobaocdn.com(.*?)<tld>";
            if (newtext.IndexOf("http://dsc.taobaocdn.com") > 0)
            {
                MatchCollection mc = Regex.Matches(newtext, regex_cshtm2_1, RegexOptions.IgnoreCase);
                for (int j = 0; j < mc.Count; j++)
                {
                    // The "<tld>" marker at the end of the match is cut off.
                    int iz = mc[j].Value.Length - "<tld>".Length;
                    // Needs more than five characters and "http" anywhere (the "1" prefix lets
                    // position 0 count). Text already in js2_2 is skipped, including a URL that is
                    // a substring of an earlier one.
                    if (iz > 5 && ("1" + mc[j].Value).IndexOf("http") > 0 && js2_2.IndexOf(mc[j].Value.Substring(0, iz)) < 0)
                    {

                        js2_2 = js2_2 + mc[j].Value.Substring(0, iz);
                        js2_3=mc[j].Value.Substring(0, iz);
                        if (Validatedata(js2_3)) {
                            try
                            {
                                // A failed download adds only "<br>", and the loop goes on.
                                js2_1 = pub.GetHttpWebRequest(mc[j].Value.Substring(0, iz));
                            }
                            catch
                            {
                                js2_1 = "";
                            }
                            fd = fd + js2_1 + "<br>";
                        }
                    }

                }
            }

            return fd;
        }
        public String cheackneirong(String newtext, String url) {
            string a_href_regex = "<a\\s*[^>]*>([\\s\\S]+?)</a>";
            String shopitemid = get_itemid(url);
            // NUL, CR and LF each become two spaces, so the text is one line before links are
            // matched.
            newtext = newtext.Replace("\0", "  ");
            newtext = newtext.Replace("\r", "  ");
            newtext = newtext.Replace("\n", "  ");
            MatchCollection mcll = Regex.Matches(newtext, a_href_regex, RegexOptions.IgnoreCase);
         
            for (int i = 0; i < mcll.Count; i++)
            {
                // A missing id arrives as "", so nothing is removed; anchors of 23 characters or
                // fewer are also left.
                if (shopitemid != "" && mcll[i].Value.Length - 3 > 20 && shopitemid.Length < 80)
                {
                    // Reusing the pattern variable does not affect the Regex already built from
                    // it.
                    a_href_regex = mcll[i].Value;
                    bool istrue = (a_href_regex.IndexOf("detail") > 0 || a_href_regex.IndexOf("item") > 0) && a_href_regex.IndexOf("href=\"http") > 0;
                    if (istrue)
                    {
                        // A link counts as pointing at this item if it has &id= or ?id= plus the
                        // id, an href starting with #, or id.html. Every other such link is cut
                        // out wherever it occurs, along with any image inside it.
                        istrue = a_href_regex.IndexOf("&id=" + shopitemid) > 0 || a_href_regex.IndexOf("?id=" + shopitemid) > 0 || a_href_regex.IndexOf("href=\"#") > 0  || a_href_regex.IndexOf(shopitemid + ".html") > 0;
                        if (!istrue)
                        {
                            newtext = newtext.Replace(mcll[i].Value, "");
                           
                        }
                    }

                }
            }
            return newtext;
        }
        public bool Validatedata(string input)
        {
           return Regex.IsMatch(input, @"http(s)?://([\w+\.])+[\w-]+(//[\w-.//?%&=]*)?");
          
        }
        public String get_itemid(String url)
        {
            String itemid = null;
            // For example, …/offer/12345.html becomes …/?&&id=12345&&&&l, and the &id= search then
            // finds 12345.
            if (url.IndexOf("detail.1688.com") > 0 && url.IndexOf(".html")>0)
            {
                url = Regex.Replace(url, "offer/", "?&&id=", RegexOptions.IgnoreCase);
                url = Regex.Replace(url, ".htm", "&&&&", RegexOptions.IgnoreCase);
            }
            int indexofc = 0;
            indexofc = url.IndexOf("?id=");

            if (indexofc <= 0)
            {
                indexofc = url.IndexOf("&id=");
            }

            if (indexofc > 0)
            {
                itemid = url.Substring(indexofc + 4, url.Length - indexofc - 4);
            }
            // If no id is found, the result is "", not null.
            itemid = itemid + "&";
            // The appended & guarantees a cut point: "678&spm=x" gives "678", and a final id is
            // kept whole.
            int nn2 = itemid.IndexOf("&");
            if (nn2 >= 0)
            {
                itemid = itemid.Substring(0, nn2);
            }
            return itemid;
        }
        public String base_mulu(String path_df,String url)
        {
            String path = null;
            String itemid = get_itemid(url);
            String path_t = null;

            path = get_baselink(url);
            // Root R, label 1688 and id 12345 give R\1688_12345\. The two passes collapse doubled
            // backslashes, such as one from a root ending in \.
            path_t = path_df + "\\" + path + "_" + itemid + "\\";
            path_t = path_t.Replace("\\\\", "\\");
            path_t = path_t.Replace("\\\\", "\\");
            // A failure to create the folder is ignored, and the path is returned anyway.
            try
            {
                loadfile.creat_path(path_t);
            }
            catch
            {

            }
            
            return path_t;
        }
        public String get_baselink(String url)
        {
            String s1 = null;
            int s2 = 0;
            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                s1 = "1688";
            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {
                s1 = "TaoBao";
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {
                s1 = "Tmall";
            }
            else
            {
                // Other URLs keep their text up to the first ?, or failing that # or &, each
                // counted only from position 1.
                s1 = url;
                s2 = s1.IndexOf("?");
                if (s2 < 1) { s2 = s1.IndexOf("#"); }
                if (s2 < 1) { s2 = s1.IndexOf("&"); }
                if (s2 > 0) { s1 = s1.Substring(0, s2); }
                if ((s1 + "11111111111").Substring(0, 7) == "http://") { s1 = s1.Substring(7, s1.Length - 7); }

            }

            s1 = s1.Replace(":", "_");
            if (s1 == "") { s1 = "test"; }
            s1 = s1.Replace("?", "§");
            s1 = s1.Replace("*", "♥");
            s1 = s1.Replace("#", "");
            s1 = s1.Replace("/", "_");
            s1 = s1.Replace(".", "_");
            s1 = s1.Replace("/", "_");
            s1 = s1.Replace("=", "den");
            s1 = s1.Replace("&", "lian");
            s1 = s1.Replace("\\", "_");
            s1 = s1.Replace("\"", "_");
            s1 = s1.Replace("<", "_");
            s1 = s1.Replace(">", "_");
            s1 = s1.Replace("|", "_");
            if (s1.Length > 50)
            {
                s1 = s1.Substring(s1.Length-50,50);
            }
            return s1;
        }
        public String jpgtofilename(String newtext)
        {
            String ls = "";
            String lsxx = "";
            string[] data = Regex.Split(newtext, System.Environment.NewLine, RegexOptions.IgnoreCase);
            foreach (String ys in data)
            {
                ls = ys;
                if (ls != "")
                {
                    // Picks the first path segment holding ? after its first character, or else
                    // the last segment.
                    string[] str = Regex.Split(ls, "/", RegexOptions.IgnoreCase);
                    for (int i = 0; i < str.Length; i++)
                    {
                        if (str[i].IndexOf("?") > 0 || str[i].IndexOf("?")>0 || i==str.Length-1)
                        {
                            ls = str[i];
                            break;
                        }
                    }
                    // Cuts at the first /, ( or ), so "a(1).jpg" gives "a" and a bare "?" gives
                    // "_.jpg". A line left empty, such as a URL ending in /, adds no output line.
                    ls = ls.Replace("/", "?");
                    ls = ls.Replace("(", "?");
                    ls = ls.Replace(")", "?");
                    if (ls == "?") { ls = "_.jpg"; }
                    if (ls.IndexOf("?") > 0)
                    {
                        ls = ls.Substring(0, ls.IndexOf("?"));
                    }
                }
                if (ls != "")
                {

                    lsxx = lsxx + ls + Environment.NewLine;
                }
            }
            return lsxx;
        }
        public String jpg_to_url(String newtext)
        {
               
           
            if (newtext.Length < 20) { return ""; }
            String fd = "";
            // A quote before every ) makes URLs inside url(...) end at the terminator class.
            newtext = newtext.Replace(")", "\")");
          
            if (newtext.IndexOf("http") >= 0)
                {
                      // Each match runs lazily from http to the first quote, apostrophe, ^ or
                      // whitespace, and the terminator is cut off below.
                      string regex = "http(.*?)['\"^\\s]";
                    MatchCollection mc = Regex.Matches(newtext, regex, RegexOptions.IgnoreCase);

                    for (int i = 0; i < mc.Count; i++)
                    {
                        string mcl = mc[i].Value.ToLower();
                        if (mcl.IndexOf(".jpg") > 0 || mcl.IndexOf(".gif") > 0 || mcl.IndexOf(".tif") > 0 || mcl.IndexOf(".png") > 0 || mcl.IndexOf(".bmp") > 0 || mcl.IndexOf(".jpeg") > 0)
                        {
                            int iz = mc[i].Value.Length; iz--;
                            String st = mc[i].Value.Substring(0, iz);
                            if (iz > 5)
                            {
                                // Strips size and quality runs. The file name a.400x400.jpg has
                                // the run .400x400. (4 to 15 word characters), which contains x,
                                // so the URL becomes …/a.jpg; the replacement hits every
                                // occurrence in the URL.
                                st = st.Replace(".jpg_400x400.", ".");
                                String regex_cm_isnew = "[.]{1}[a-zA-Z0-9_]{4,15}[.]{1}";
                                MatchCollection mc_isnew = Regex.Matches(jpgtofilename(st), regex_cm_isnew, RegexOptions.IgnoreCase);
                                if (mc_isnew.Count > 0)
                                {
                                    regex_cm_isnew = mc_isnew[0].Value + "jjjjjjj";
                                    if (regex_cm_isnew.IndexOf("Q90") >= 0 || regex_cm_isnew.IndexOf("x") >= 0 || regex_cm_isnew.IndexOf("jpg") >= 0)
                                    {
                                        st = st.Replace(mc_isnew[0].Value, ".");
                                    }
                                }
                                // jpgtofilename adds a newline, so on Windows stjs > 25 means a
                                // name over 23 characters, and the duplicate test looks for an
                                // earlier line ending in /name.
                                int stjs = jpgtofilename(st).Length;
                                bool istrue = (mcl.IndexOf("aliimg.com/img/ibank") > 0 || stjs > 25 || mcl.IndexOf("aobaocdn.com/imgextra") > 0) && fd.IndexOf("/" + jpgtofilename(st)) < 1;
                                istrue = istrue && st.IndexOf(".alicdn.com/tps") < 0;
                                istrue = istrue && st.IndexOf("taobaocdn.com/app") < 0;
                                istrue = istrue && st.Length < 500;
                                istrue = istrue && st.IndexOf("img.taobao.com") < 0;
                                istrue = istrue && st.IndexOf(".summ.jpg") < 0;
                                if (istrue)
                                {
                                    fd = fd + st + System.Environment.NewLine;
                                }

                            }
                        }
                    }
                }
            
            

            // The same cleanup as in Save_filename leaves one URL per line, with no blank, leading
            // or trailing lines.
            if (fd != null)
            {
                fd = fd.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                if (fd != null)
                {
                    fd = fd.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                    fd = fd.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                    fd = (fd + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
                    fd = (fd + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
                    fd = (fd + "{end}").Replace("{end}", "");
                    fd = ("{str}" + fd).Replace("{str}" + System.Environment.NewLine, "{str}");
                    fd = ("{str}" + fd).Replace("{str}" + System.Environment.NewLine, "{str}");
                    fd = fd.Replace("{str}", "");
                }
            }
            return fd;
        }

    
      
    }
}
