// Stand-in for HHLimit.netHack of the HHLimit library, which can't be had: the upload scanner.
// ReadFile looks into an uploaded file for server script (a back door hidden in an image); when it finds
// some, it appends a line to the log file that Admin/netHackPage.aspx shows, and answers true.
using System;
using System.IO;
using System.Text;

namespace HHLimit
{
    public class netHack
    {
        // 上传的图片里不应出现的服务器脚本标记
        static readonly string[] marks = { "<%@ page", "<%@page", "<%@ webhandler", "<%eval", "<%execute", "runat=", "<script", "<?php", "eval(", "execute(", "executeglobal", "response.write", "request.form", "request.querystring", "request.item", "wscript.shell", "shell.application", "scripting.filesystemobject", "system.io.file", "system.diagnostics.process", "process.start(", "base64_decode(", "shell_exec(", "passthru(" };

        /// <summary>
        /// 检测上传的文件是否含有木马代码
        /// </summary>
        /// <param name="path">上传后的文件物理路径</param>
        /// <param name="who">上传者，写入日志</param>
        /// <param name="logPath">异常日志文件物理路径</param>
        /// <returns>检测到非法内容时返回 true</returns>
        public bool ReadFile(string path, string who, string logPath)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(path)).ToLowerInvariant();
            foreach (string mark in marks)
            {
                if (text.Contains(mark))
                {
                    File.AppendAllText(logPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + who + " 上传的文件 " + Path.GetFileName(path) + " 含有 " + mark + "\r\n", Encoding.UTF8);
                    return true;
                }
            }
            return false;
        }
    }
}
