using System;
using System.Security.Cryptography;
using System.Text;

// 授权检查用到的机器编号、注册码与注册状态，只有 Form1 使用。
// 不用 WMI（System.Management 在 Mono 下不能用），机器编号取机器名。
namespace FileDowner
{
    static class sysset
    {
        //本机编号，syscheack 以 jiqikey 发送
        public static string getMNum()
        {
            return Environment.MachineName;
        }
        //本机的注册码，与保存的注册码比较；从不返回null
        public static string getRNum()
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(getMNum()))).Replace("-", "");
            }
        }
    }
    static class usr
    {
        public static int zt = 0;//注册状态：1 已注册
    }
}
