/*
 * Routes a product page URL to the handler for its marketplace, chosen by substring tests: 1688
 * offer pages go to A1ali1688, item.taobao.com to A1alitaobao and detail.tmall.com to A1alitamll.
 * GetHttp decides whether a URL is fetched and with which request helper, and dydh passes the
 * fetched HTML to the matching handler's nr. base_item_id and load_path turn the handler's site
 * label and item id into a folder name under a root path. Each method creates its per-site helper
 * fresh, so no state is kept here between calls.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Net.Sockets;
namespace lansalor
{
    class A0daohang
    {
        /// <summary>
        /// 取 中间 去头
        /// </summary>
        public String qutouwei(String shtml, String tou, String wei)
        {
            // Each pass prepends a {s} marker and deletes it together with a following tou, so up
            // to ten leading copies of tou are stripped; when tou is absent, the markers pile up
            // until they are cleared below.
            for (int i = 0; i < 10; i++)
            {
                shtml = ("{s}" + shtml).Replace("{s}" + tou, "");
            }
            // The same marker trick with {e} strips up to fifteen trailing copies of wei.
            for (int i = 0; i < 15; i++)
            {
                shtml = (shtml + "{e}").Replace(wei + "{e}", "");
            }
            // Clears leftover markers, along with any literal {s} or {e} already in the text.
            // Example: qutouwei("<<a>>", "<", ">") returns "a".
            shtml = ("{s}" + shtml).Replace("{s}", "");
            shtml = (shtml + "{e}").Replace("{e}", "");
            return shtml;
        }


        /// <summary>
        /// All four branches make the same loadhtml.http_title call, so the URL does not change the
        /// result.
        /// </summary>
        public String http_title(String chtext, String url)
        {

            if (url.IndexOf("http://detail.1688.com/offer/") >= 0) {
                return loadhtml.http_title(chtext);
            }
            if (url.IndexOf("item.taobao.com") >= 0) {
                return loadhtml.http_title(chtext);
            }
            if (url.IndexOf("detail.tmall.com") >= 0) {
                return loadhtml.http_title(chtext);
            }
            return loadhtml.http_title(chtext);
        }
        public String http_price(String chtext, String s_url)
        {
            
            if (s_url.IndexOf("http://detail.1688.com/offer/") >= 0) {
                return loadhtml.http_price(chtext, s_url);
            }
            if (s_url.IndexOf("item.taobao.com") >= 0) {
                return loadhtml.http_price(chtext, s_url);
            }
            if (s_url.IndexOf("detail.tmall.com") >= 0) {
                return loadhtml.http_price(chtext, s_url);
            }
            return loadhtml.http_price(chtext, s_url);
        }

       

    
        public String load_path(String path_df,String url)
        {
            String s =null;
            // For an unrecognized URL, base_item_id yields just "_", so the folder becomes
            // path_df\_\.
            s = path_df+"\\"+base_item_id(url)+"\\";
            return s;
        }       
      
        //获取网址路径
        public bool dydh(string strHTML,string url)
        {
            bool istrue = false;
     
            // The first matching substring wins; the handler's nr fills the shared pub download
            // lists, and any other URL gives false without parsing.
            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                A1ali1688 site = new A1ali1688();
                    istrue = site.nr(strHTML, url);
            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {
                A1alitaobao site = new A1alitaobao();
                    istrue = site.nr(strHTML, url);
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {
                A1alitamll site = new A1alitamll();
                    istrue = site.nr(strHTML, url);
            }
            else
            {
                istrue = false;
            }
            return istrue;
        }
        public String base_item_id(String url)
        {
            // Joins site label and item id, e.g. "1688_12345". A result over 100 characters is cut
            // to its first 40, and then characters Windows forbids in file names are removed.
            String s =get_baselink(url)+"_"+get_itemid(url);
            if (s.Length > 100)
            {
                s = s.Substring(0,40);
            }
            s = s.Replace("#","_");
            s = s.Replace("<", "");
            s = s.Replace(":", "");
            s = s.Replace(">", "");
            s = s.Replace("\\","");
            s = s.Replace("*", "");
            s = s.Replace("/", "");
            s = s.Replace("?", "");
            s = s.Replace("|", "");
            return s;
        }
        public String get_baselink(String url)
        {
            String s = null;
            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                A1ali1688 site = new A1ali1688();
                s = site.get_baselink(url);
            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {
                A1alitaobao site = new A1alitaobao();
                s = site.get_baselink(url);
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {
                A1alitamll site = new A1alitamll();
                s = site.get_baselink(url);
            }
            else
            {
                s = null;
            }
            return s;
        }
        public void swte(String shtml, String name)
        {
            // Writes the HTML as UTF-8 into the fixed d:\123 folder, which must already exist,
            // then opens it with the shell's default program for .htm.
            System.IO.File.WriteAllText(@"d:\123\" + name + ".htm", shtml, Encoding.GetEncoding("utf-8"));
            System.Diagnostics.Process.Start(@"d:\123\" + name + ".htm");
        }
        public String get_itemid(String url)
        {
            String s = null;

            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                A1ali1688 site = new A1ali1688();
               s = site.get_itemid(url);
            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {
                A1alitaobao site = new A1alitaobao();
                s = site.get_itemid(url);
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {
                A1alitamll site = new A1alitamll();
                s = site.get_itemid(url);
            }
            else
            {
                s = null;
            }
            // Ids shorter than two characters count as missing: "7" gives "71" (length 2) and
            // becomes null, "12" gives "121" and is kept, and a null s gives "1" and stays null.
            if (s == "" || (s + "1").Length < 3)
            {
                s = null;
            }
            return s;
        }
        public bool indx(String url, String str)
        {
            // A match at position 0 does not count.
            return url.IndexOf(str) > 0;
        }
        public String GetHttp(String url)
        {
            String chhtml = null;

            String shopitemid = null;
            bool isopemhome = false;

            bool isopem = url.IndexOf("taobao.com") > 0;
            isopem = isopem || url.IndexOf("tmall.") > 0;
            isopem = isopem || url.IndexOf("1688.com") > 0;
            isopem = isopem || url.IndexOf("jd.com") > 0;
            isopem = isopem || url.IndexOf("suning.com") > 0;
            isopem = isopem || url.IndexOf("yhd.com") > 0;
            isopem = isopem || url.IndexOf("aliexpress.com") > 0;
            shopitemid = get_itemid(url);

            isopemhome = indx(url, "/pms.yhd.com/pms/getUp");
            isopemhome = isopemhome || indx(url, "suning.com/emall/psl");
            isopemhome = isopemhome || indx(url, "vip.com");
            // Parsed as (isopem && shopitemid != null) ? true : isopemhome. get_itemid is non-null
            // only for the three handled sites, so other listed domains pass only through the
            // listing-page patterns.
            isopem = isopem && shopitemid != null ? true : isopemhome;


            if (isopem)
            {
                // These yhd, suning and vip pages use the UTF-8 request helper and all others use
                // GetHttpWebRequest; a URL that fails the test returns null without a request.
                if (indx(url, "item.yhd.com/it") || indx(url, "suning.com") || indx(url, "/pms.yhd.com/pms/getUp") || indx(url, "vip.com"))
                {
                    chhtml = pub.GetHttpWebRequestutf8(url);
                }
                else
                {
                    chhtml = pub.GetHttpWebRequest(url);
                }
            }

            return chhtml;
        }
    }
}
