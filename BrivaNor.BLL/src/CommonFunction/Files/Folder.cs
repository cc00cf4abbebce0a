/*
 * Walks a folder tree depth-first, deleting every file in the folder and in its subfolders while
 * leaving the folders themselves in place. Failure is reported through the bool result and, in the
 * second overload, through a message.
 */
using System;
using System.IO;

namespace BrivaNor.BLL.CommonFunction.Files
{
    /// <summary>
    /// 文件夹相关的操作
    /// </summary>
    public class Folder
    {
        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="dirRoot">要删除文件夹的物理路径</param>
        /// <returns></returns>
        public static bool DeleteFolder(string dirRoot)
        {
            string message = "";
            return DeleteFolder(dirRoot, ref message);

        }

        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="dirRoot">要删除文件夹的物理路径</param>
        /// <param name="message">错误信息</param>
        /// <returns></returns>
        public static bool DeleteFolder(string dirRoot, ref string message)
        {
            try
            {
                // A missing root makes GetDirectories throw, and the catch turns that into false
                // with an error message.
                string[] _dirs = Directory.GetDirectories(dirRoot);
                foreach (string f in Directory.GetFiles(dirRoot))
                {
                    File.Delete(f);
                }
                foreach (string d in _dirs)
                {
                    // The first subfolder that fails stops the walk, and its message is passed
                    // back unchanged.
                    if (!DeleteFolder(d, ref message))
                    {
                        return false;
                    }
                }
                // This is set on every level that succeeds, so the caller sees the outermost
                // result.
                message = "文件缓存删除成功！";
                return true;
            }
            catch (Exception ex)
            {
                message = "删除失败！<br>请重新执行删除操作！<br>错误：<br>" + ex.ToString();
            }
            return false;
        }
    }
}
