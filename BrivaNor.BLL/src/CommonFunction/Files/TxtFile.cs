/*
 * Static helpers that read and write whole text files by physical path. WriteFile is the
 * exception: it maps its name through the current HttpContext. The readers use StreamReader's
 * defaults, which mean UTF-8 unless a byte-order mark says otherwise. WriteAll writes UTF-8 and
 * WriteAllGBK writes GBK, and both truncate any existing file.
 */
using System.IO;
using System.Text;
using System.Web;

namespace BrivaNor.BLL.CommonFunction.Files
{
    public class TxtFile
    {
        public TxtFile()
        {
        }

        public static string ReadLine(string path) //读取第一行字符串
        {
            // FileMode.Open throws when the file is missing, which is why ADFlash.GetAdJs checks
            // File.Exists first; an empty file gives null here.
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);//定义文件流变量
            StreamReader reader=new StreamReader(fs);//实例化一个阅读器
            reader.BaseStream.Seek(0, SeekOrigin.Begin);//从文件开头读取
            string str = reader.ReadLine();//吧数据给到字符串
            reader.Close();//阅读关闭
            fs.Close();//数据流关闭
            return str;
        }

        public static string ReadAll(string path) //读取全部字符串
        {
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);//定义文件流变量
            StreamReader reader = new StreamReader(fs);//实例化一个阅读器
            reader.BaseStream.Seek(0, SeekOrigin.Begin);//从文件开头读取
            string str = reader.ReadToEnd();//吧数据给到字符串
            reader.Close();//阅读关闭
            fs.Close();//数据流关闭
            return str;
        }

        public static void WriteAppend(string path, string ContentStr)//文件中按照追加方式写入字符串
        {
            // File.AppendText creates the file if it does not exist and appends in UTF-8.
            StreamWriter ws = File.AppendText(path);//实例化writers对象为存储字符串追加开辟空间
            ws.Flush();//清空缓冲区内容
            ws.Write(ContentStr);//追加数据
            ws.Flush();//清空缓冲区
            ws.Close();//数据流写入关闭
        }
        public static void WriteAll(string path, string ContentStr)//文件中按照全文件覆盖方式写入字符串
        {
            // FileMode.Create makes a new file or truncates the existing one, so no old content
            // survives; Encoding.UTF8 also writes a byte-order mark.
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);//定义文件流变量
            StreamWriter writer = new StreamWriter(fs, Encoding.UTF8);//实例化writers对象为存储占用空间最大字符串开辟空间
            writer.Flush();//清空缓冲区
            writer.BaseStream.Seek(0, SeekOrigin.Begin);
            writer.Write(ContentStr);//按照文件大小的覆盖方式写入字符串

            writer.Flush();//清空缓冲区
            writer.Close();//阅读关闭
            fs.Close();//数据流关闭
        }
        public static void WriteAllGBK(string path, string ContentStr)//文件中按照全文件覆盖方式写入GB字符串
        {
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);//定义文件流变量
            // No byte-order mark is written for GBK, so anything reading this file must already
            // know its encoding.
            StreamWriter writer = new StreamWriter(fs, Encoding.GetEncoding("GBK"));//实例化writers对象为存储占用空间最大字符串开辟空间
            writer.Flush();//清空缓冲区
            writer.BaseStream.Seek(0, SeekOrigin.Begin);
            writer.Write(ContentStr);//按照文件大小的覆盖方式写入字符串

            writer.Flush();//清空缓冲区
            writer.Close();//阅读关闭
            fs.Close();//数据流关闭
        }
        public static void CreatText(string TextPath)//创建文本文档
        {
            if (!File.Exists(TextPath))
            {
                // CreateText returns an open writer; closing it at once leaves an empty file and
                // releases the handle.
                File.CreateText(TextPath).Close();
            }
        }

        public static void WriteFile(string text, bool append, string fileName = "cjcount.txt")//文件中创建的写入方式
        {
            // fileName is mapped through Server.MapPath rather than used as a physical path;
            // append false overwrites the file, and WriteLine adds a line break after the text.
            string s=HttpContext.Current.Server.MapPath(fileName);
            StreamWriter sw = new StreamWriter(s, append);//创建写入文本的类
            sw.WriteLine(text);//写入自定义类型的文本内容
            sw.Flush();
            sw.Close();
        }
        public static string ReadFile(string path)//文件中创建的读取方式
        {
            StreamReader sr = new StreamReader(path);
            string content = sr.ReadToEnd();
            sr.Close();
            return content;
        }
    }
}
