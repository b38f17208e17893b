/*
 * Cuts values out of raw page HTML by string position: the title, and a price found with
 * host-specific markers. pass_otheritemid removes anchors that link to other items.
 * button2WebRequest fetches a page as GBK text and returns "{err}" on any failure.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;

namespace lansalor
{
    static class loadhtml
    {

        //抓googo标题
        public static string http_title(string str)
        {
            // The appended title pair ensures both tags are found: "<title>Abc</title>" gives
            // "Abc", and a page with no title gives "..".
            str = str + "<title>..</title>";

                int start;
                start = (str.IndexOf("<title>") + 7);
                int end;
                end = (str.IndexOf("</title>"));

                return str.Substring(start, end - start);
        }
        //抓分量
        public static string http_price(string str, string url)
        {
            str = str + "defaultItemPrice";
            int DongW = 0;
            int mWei = 0;
            string sw = "..";
            if (url.IndexOf("tmall.com") > 0)
            {
                // Takes 30 characters after the marker and cuts at '",':
                // 'defaultItemPrice":"128.00","' gives "128.00".
                DongW = str.IndexOf("defaultItemPrice\":\"") + 19;
                if ((str.Length > DongW + 60) && DongW > 0)
                {
                    sw = str.Substring(DongW, 30);
                    mWei = sw.IndexOf("\",");
                    if (mWei > 0)
                    {
                        sw = sw.Substring(0, mWei);
                    }//if
                }//if
            }//if tmall.com
            else if (url.IndexOf("detail.1688.com") > 0)
            {
                // Each step assumes its marker is present; if one is missing, Substring throws.
                DongW = str.IndexOf("<tr class=\"price\">") + 16;
                mWei = str.IndexOf("offerdetail_ditto_preferential_template");
                sw = str.Substring(DongW, mWei - DongW);
                //截短
                mWei = sw.IndexOf("</tr>");
                sw = sw.Substring(0, mWei);
                DongW = sw.IndexOf("class=\"value") + 10;
                sw = sw.Substring(DongW, sw.Length - DongW);
                DongW = sw.IndexOf(">") + 1;
                mWei = sw.IndexOf("</span>");
                sw = sw.Substring(DongW, mWei - DongW);


            }//if tmall.com 1688
            else if (url.IndexOf("item.taobao.com") > 0)
            {
                // Looks between "tb-meta" and "J_OtherDiscount" for the text after 'tb-rmb-num">'
                // up to "</em>".
                DongW = str.IndexOf("tb-meta") + 7;
                mWei = str.IndexOf("J_OtherDiscount");
                if (mWei > DongW)
                {

                    sw = str.Substring(DongW, mWei - DongW);
                    DongW = sw.IndexOf("tb-rmb-num\">") + 12;
                    sw = sw.Substring(DongW, sw.Length - DongW);
                    mWei = sw.IndexOf("</em>");
                    sw = sw.Substring(0, mWei);
                }//if

            }//
            if (sw.Length > 20)
            {
                sw = "..";
            }
            return sw;
        }

        private static string button2WebRequest(string url)
        {
            string chtext = "";
            try
            {
                // The response is decoded as GBK, and any exception returns "{err}".
                WebRequest myRequest = WebRequest.Create(url);
                WebResponse myResponse = myRequest.GetResponse();
                Stream ReceiveStream = myResponse.GetResponseStream();

                using (StreamReader sr = new StreamReader(ReceiveStream, Encoding.GetEncoding("GBK")))
                {
                    chtext = sr.ReadToEnd();
                    return chtext;
                }//using
            }
            catch
            {
                return "{err}";
            }

        }//抓网址

        //剔除每篇文章非本宝贝的ID
        public static string pass_otheritemid(string newtext, string itemid)
        {
            //搜索与这个ID相关
            string pattenA = @"<a\s*[^>]*>([\s\S]+?)</a>";
            MatchCollection mitemA = Regex.Matches(newtext, pattenA, RegexOptions.IgnoreCase);
            //有<a
            for (int i2 = 0; i2 < mitemA.Count; i2++)
            {
                // Only anchors of at least 84 characters are checked. Unlike cheackneirong, there
                // is no href="http" test and no exception for "#" links.
                if (itemid != "" && mitemA[i2].Value.Length - 3 > 80 && itemid.Length < 80)
                {
                    pattenA = mitemA[i2].Value;
                    //含有detail或item，并且是目录页面
                    if (pattenA.IndexOf("detail") > 0 || pattenA.IndexOf("item") > 0)
                    {
                        //如果在含有宝贝ID
                        if (pattenA.IndexOf("&id=" + itemid) > 0
                            || pattenA.IndexOf("?id=" + itemid) > 0
                            || pattenA.IndexOf(itemid + ".html") > 0)
                        { }
                        else
                        {
                            newtext = newtext.Replace(mitemA[i2].Value, "");
                        }//if
                    }//if
                }
            }//

            return newtext;
        }
    }
}
