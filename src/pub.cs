/*
 * Holds the parsed picture addresses, the file names with matching indexes and the item save
 * folder, and fetches a page by passing a fixed encoding to Form1.Reader_Html.
 */
using System.Text;

namespace lansalor
{
    /// <summary>
    /// 公共数据：nr 分析出来的图片地址、同序号的文件名和宝贝目录，以及抓网页
    /// </summary>
    static class pub
    {
        public static string[] fie_ddr;//图片地址
        public static string[] fie_name;//文件名，与 fie_ddr 同序号
        public static string path_df;//宝贝保存目录
        //抓网页（GBK），失败时抛出异常
        public static string GetHttpWebRequest(string url)
        {
            return Form1.Reader_Html(url, Encoding.GetEncoding("gbk"));
        }
        //抓网页（UTF-8），失败时抛出异常
        public static string GetHttpWebRequestutf8(string url)
        {
            return Form1.Reader_Html(url, Encoding.UTF8);
        }
    }
}
