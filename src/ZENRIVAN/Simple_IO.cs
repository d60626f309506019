/*
 * Whole-file text helpers. They read files as UTF-8, write them as UTF-8 without a byte order
 * mark, and collect a folder tree and its matching files. They also name files in the configured
 * Temp folder by timestamp plus a per-process counter.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace ZENRIVAN
{
    public class Simple_IO
    {
        static int h_fileCount = 0;
        public static string Load_to_String(string _filePath)
        {
            FileInfo newFile = new FileInfo(_filePath);
            if (false == newFile.Exists)
                return null;

            FileStream fileStream = new FileStream(_filePath, FileMode.Open, FileAccess.Read);

            byte[] btData = new byte[fileStream.Length];
            fileStream.Read(btData, 0, btData.Length);

            string result = System.Text.Encoding.UTF8.GetString(btData);
            fileStream.Close();

            return result;
        }

        public static bool Save_to_String(string _data, string _filePath, bool _Deletealready)
        {
            // A file that is already there is replaced only when _Deletealready is set.
            if (File.Exists(_filePath) && false == _Deletealready)
                return false;

            File.WriteAllText(_filePath, _data, new UTF8Encoding(false));
            return true;
        }

        /// <summary>
        /// Directory의 하위에 존재하는 폴더 정보를 수집한다.
        /// </summary>
        /// <param name="_path">수집하고자 하는 대상의 Directory경로</param>
        /// <returns>Directory의 하위에 존재하는 폴더의 절대경로를 배열로 반환한다.</returns>
        public static string[] Get_Directories(string _path)
        {
            if (!Directory.Exists(_path))
                return null;

            List<string> result = new List<string>();
            result.Add(_path);

            // The list grows while it is walked, so every level is visited breadth first, starting
            // with _path. For A holding B and C, where B holds D, the result is A, A/B, A/C,
            // A/B/D.
            for(int sNo = 0; sNo < result.Count; sNo++)
            {
                result.AddRange(Directory.GetDirectories(result[sNo]));
            }
            return result.ToArray();
        }


        public static string[] Get_Files(string _path, string _searchPattern) {
            string[] dirs = Get_Directories (_path);
            if (dirs == null)
                return null;
            
            List<string> result = new List<string>();

            // Each folder is searched on its own level only, but dirs already holds the whole
            // tree, so all matches below _path are found. Returns null if _path does not exist.
            foreach (string one in dirs) {
                result.AddRange(System.IO.Directory.GetFiles(one, _searchPattern));
            }
            return result.ToArray();
        }

        public static string Get_RandomFileName()
        {

            // The name is year, month and day as 4, 2 and 2 digits, a space, then hour, minute and
            // second, two spaces, then the counter padded to at least four digits. The counter
            // keeps names made within one second distinct.
            System.DateTime n = System.DateTime.Now;
            string result = string.Format("{0:D4}{1:D2}{2:D2} {3:D2}{4:D2}{5:D2}  {6:D4}",
                n.Year, n.Month, n.Day,
                n.Hour, n.Minute, n.Second,
                h_fileCount++);
            
            return result;
        }

        /// <summary>
        /// The file is not created. _suffix is given without the dot, so "log" gives
        /// "&lt;Temp&gt;/&lt;name&gt;.log".
        /// </summary>
        public static FileInfo Get_RandomFileName_TempDirectory(string _suffix)
        {
            string path = string.Format("{0}/{1}.{2}", ZENRIVAN.Path.get(Path.Fields.Temp, Path.Types.System), ZENRIVAN.Simple_IO.Get_RandomFileName(), _suffix);
            FileInfo result = new FileInfo(path);
            return result;
        }
    }
}
