/*
 * Shared helpers for the partial class. Instance methods empty the undo and redo folders named by
 * m_UndoFolder and m_RedoFolder, and register the .ftd extension for the current user. They turn
 * any failure into an ApplicationException that carries only the original message. Static methods
 * join arrays with "|", pad text to a fixed Shift_JIS byte width, split file names and extensions,
 * check characters, and clear error marks from an ErrorProvider or a DataTable. None of the static
 * helpers reads or changes the static fields at the end of the file.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Text;
using Microsoft.VisualBasic;

namespace FootingDesigner
{
    /// <summary>
    /// Core Layer public constant and static functions.
    /// </summary>
    public partial class Fd :  IDisposable
    {
        /// <summary>
        /// Undo,Redoのためのフォルダを作成する。
        /// </summary>
        public void CreateUndoRedoFolder()
        {
            // The catch keeps only error.Message, so the caller loses the original exception type
            // and stack trace.
            try
            {
                // After this method, both folders exist and no top-level files remain in them. A
                // missing folder is created, and an existing one is emptied file by file.
                if (Directory.Exists(m_UndoFolder) == false)
                {
                    Directory.CreateDirectory(m_UndoFolder);
                }
                else
                {
                    // GetFiles lists only top-level files, so subfolders and their contents stay.
                    // If one File.Delete throws, the loop stops and the remaining files stay in
                    // place.
                    string[] files = Directory.GetFiles(m_UndoFolder);
                    foreach (string file in files)
                    {
                        File.Delete(file);
                    }
                }
                
                // This step is reached only when the undo step succeeded, so a failure there
                // leaves the redo folder untouched.
                if (Directory.Exists(m_RedoFolder) == false)
                {
                    Directory.CreateDirectory(m_RedoFolder);
                }
                else
                {
                    string[] files = Directory.GetFiles(m_RedoFolder);
                    foreach (string file in files)
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception error)
            {
                throw new ApplicationException(error.Message);
            }
        }
        /// <summary>
        /// Undo,Redoのためのファイルを削除する。
        /// </summary>
        public void DeleteUndoRedoFiles()
        {
            try
            {
                // Unlike CreateUndoRedoFolder, this method never creates a folder: a missing
                // folder is simply skipped.
                if (Directory.Exists(m_UndoFolder))
                {
                    string[] files = Directory.GetFiles(m_UndoFolder);
                    foreach (string file in files)
                    {
                        File.Delete(file);
                    }
                }

                if (Directory.Exists(m_RedoFolder))
                {
                    string[] files = Directory.GetFiles(m_RedoFolder);
                    foreach (string file in files)
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception error)
            {
                throw new ApplicationException(error.Message);
            }
        }
       
        /// <summary>
        /// .ftdの拡張子がレジストリに登録されているか。
        /// </summary>
        public bool HasRegistryKey()
        {
            try
            {
                // The check is only that the key exists under the current user's Classes; its
                // default value is not compared with the ProgID that LinkExtToApp writes.
                string extKey = ".ftd";
                string regPath = @"Software\Classes\" + extKey;

                Microsoft.Win32.RegistryKey cuKey;
                // OpenSubKey returns null when the key is absent, and that null is what produces
                // false.
                cuKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regPath, false);
                if (cuKey != null)
                    return true;
                else
                    return false;
            }
            catch (Exception error)
            {
                throw new ApplicationException(error.Message);
            }
        }
        /// <summary>
        /// .ftdの拡張子をレジストリに登録する。
        /// </summary>
        public void LinkExtToApp()
        {
            try
            {
                string extKey = ".ftd";

                // Quoting both the executable path and %1 makes paths with spaces arrive as single
                // arguments; the shell puts the opened file's path in place of %1.
                string openCmd = "\"" + Application.ExecutablePath + "\" \"%1\"";
                // The ProgID is the product name with ".0" added, so a product name Abc gives
                // Abc.0; the extension key and every key below refer to it.
                string progId = Application.ProductName + ".0";
                string typeName = "FootingDesigner File";
                string cmdName = "open";
                string showName = "FootingDesignerで開く(&O)";
                string iconPath = Application.ExecutablePath;
                int iconNum = 0;

                Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;

                // CreateSubKey opens a key that already exists or creates it, so running this
                // again overwrites the same values. If a later step throws, the keys written
                // before it stay.
                Microsoft.Win32.RegistryKey extKeyRoot =
                    currentUser.CreateSubKey(
                    @"Software\Classes\" + extKey);
                // An empty value name sets the key's default value. Here it points the extension
                // at the ProgID, which links the extension to the shell keys written below.
                extKeyRoot.SetValue("", progId);
                extKeyRoot.Close();

                Microsoft.Win32.RegistryKey progIdRoot =
                    currentUser.CreateSubKey(
                    @"Software\Classes\" + progId);
                progIdRoot.SetValue("", typeName);
                progIdRoot.Close();

                // The default value of shell\open is the menu text, where & marks O as the access
                // key.
                Microsoft.Win32.RegistryKey shellKey =
                    currentUser.CreateSubKey(
                    @"Software\Classes\" + progId + @"\shell\" + cmdName);
                shellKey.SetValue("", showName);
                shellKey.Close();

                Microsoft.Win32.RegistryKey commandKey =
                    currentUser.CreateSubKey(
                    @"Software\Classes\" + progId + @"\shell\" + cmdName + @"\command");
                commandKey.SetValue("", openCmd);
                commandKey.Close();

                // DefaultIcon takes "path,index". Index 0 picks the first icon resource in the
                // executable, for example "app.exe,0".
                Microsoft.Win32.RegistryKey iconKey =
                     currentUser.CreateSubKey(
                     @"Software\Classes\" + progId + @"\DefaultIcon");
                iconKey.SetValue("", iconPath + "," + iconNum.ToString());
                iconKey.Close();
            }
            catch (Exception error)
            {
                throw new ApplicationException(error.Message);
            }
        }
        /// <summary>
        /// string配列を文字列に変換する。
        /// </summary>
        public static string ArrayToString(string[] array)
        {
            // Elements are joined with "|" and no trailing separator. Null or empty input gives
            // "", and {"a","b","c"} gives "a|b|c". A null element adds nothing, and a "|" inside
            // an element is not escaped.
            StringBuilder sb = new StringBuilder();
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    sb.Append(array[i]);
                    if (i < array.Length - 1)
                        sb.Append("|");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// float配列を文字列に変換する。
        /// </summary>
        public static string ArrayToString(float[] array)
        {
            // float.ToString follows the current culture, so {1.5f, 2f} gives "1.5|2", or "1,5|2"
            // where the culture's decimal separator is a comma.
            StringBuilder sb = new StringBuilder();
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    sb.Append(array[i].ToString());
                    if (i < array.Length - 1)
                        sb.Append("|");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 固定長形式の文字列に変換する。
        /// </summary>
        public static string ToFormatString(string data, int totalBytes, int postSpace)
        {
            //文字列の長さを取得
            int dataLen = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(data);
            //編集して全体の長さがn桁となるのに必要なスペースを計算する
            int spaces = totalBytes - dataLen - postSpace;

            // Width is counted in Shift_JIS bytes, so a full-width character takes 2 bytes. For
            // "AB" with totalBytes 6 and postSpace 1: dataLen is 2 and spaces is 3, giving "   AB
            // ". When the data is too wide, spaces is negative, no leading padding is added, and
            // the result is longer than totalBytes.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < spaces; i++)
            {
                sb.Append(" ");
            }
            StringBuilder sb2 = new StringBuilder();
            for (int i = 0; i < postSpace; i++)
            {
                sb2.Append(" ");
            }
            //もとのデータの前後に必要な桁数分のスペースをつける
            return sb.ToString() + data + sb2.ToString();
        }
        /// <summary>
        /// 固定長形式の文字列に変換する。
        /// </summary>
        public static string ToFormatString(float data, string format, int totalBytes, int postSpace)
        {
            //数値を書式に従って文字列に変換
            string str = data.ToString(format);

            //文字列の長さを取得
            int dataLen = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(str);
            //編集して全体の長さがn桁となるのに必要なスペースを計算する
            int spaces = totalBytes - dataLen - postSpace;

            // The format is applied first. For 3.14159f, format "0.00", totalBytes 8 and postSpace
            // 0: str is "3.14" (4 bytes) and spaces is 4, giving "    3.14", right-aligned.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < spaces; i++)
            {
                sb.Append(" ");
            }
            StringBuilder sb2 = new StringBuilder();
            for (int i = 0; i < postSpace; i++)
            {
                sb2.Append(" ");
            }
            //もとのデータの前後に必要な桁数分のスペースをつける
            return sb.ToString() + str + sb2.ToString();
        }
        /// <summary>
        /// 文字列配列から文字列を生成する。
        /// </summary>
        public static string GetStringFromStringArray(string[] array)
        {
            // The output is identical to ArrayToString(string[]), including the empty result for
            // null.
            StringBuilder sb = new StringBuilder();
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    sb.Append(array[i]);
                    if (i < array.Length - 1)
                        sb.Append("|");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// float配列から文字列を生成する。
        /// </summary>
        public static string GetStringFromFloatArray(float[] array)
        {
            // The output is identical to ArrayToString(float[]), with the same culture-dependent
            // number text.
            StringBuilder sb = new StringBuilder();
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    sb.Append(array[i].ToString());
                    if (i < array.Length - 1)
                        sb.Append("|");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// パスから拡張子なしのファイル名を取得する。
        /// </summary>
        public static string GetFileNameWithoutExt(string fileName)
        {
            // The directory part is dropped first and the name is cut at the first dot. So
            // "plan.v2.ftd" gives "plan", and ".cfg" gives an empty string.
            fileName = Path.GetFileName(fileName);
            int point = fileName.IndexOf(".");
            if (point != -1)
                return fileName.Substring(0, point);
            else
                return fileName;
        }

        /// <summary>
        /// サブ拡張子を含む拡張子を取得する。
        /// </summary>
        public static string GetFileExtension(string fileName, bool includeSubExtension)
        {
            if (includeSubExtension == false)
                return GetFileExtension(fileName);
            else
            {
                // Only the file name is used here, so dots in directory names do not affect the
                // result.
                string ext = Path.GetFileName(fileName);
                
                // The prefix is the name up to its first dot plus ".", for example "plan." for
                // "plan.v2.ftd".
                ext = GetFileNameWithoutExt(ext) + ".";

                // Removing the prefix leaves everything after the first dot, so "plan.v2.ftd"
                // gives "v2.ftd". A name with no dot gives the prefix "readme.", which is not
                // found, so "readme" comes back whole.
                string extension = Path.GetFileName(fileName).Replace(ext, string.Empty);
                return extension;
            }
        }

        /// <summary>
        /// 拡張子をファイル名から取得する。
        /// </summary>
        public static string GetFileExtension(string fileName)
        {
            // The search uses the last dot anywhere in the string, directory part included. So
            // "plan.v2.ftd" gives "ftd", and a string without a dot gives "".
            int point = fileName.LastIndexOf(".");
            if (point != -1)
                return fileName.Substring(point + 1);
            else
                return string.Empty;
        }

        /// <summary>
        /// 文字列を全角に変換する。
        /// </summary>
        public static string ToWideString(string s)
        {
            // VbStrConv.Wide turns half-width characters into their full-width forms; locale ID 0
            // selects the default locale.
            return Strings.StrConv(s, Microsoft.VisualBasic.VbStrConv.Wide, 0);
        }
        /// <summary>
        /// ファイル名に使用できない文字列を含んでいるかどうか。
        /// </summary>
        public static string IsValidString(string s)
        {
            // The result is a message rather than a bool: an empty string means none of the listed
            // characters occurs in s. Any match returns the fixed message at once.
            string str = @"\'/:,;*?""'<>|";
            char[] charArray = str.ToCharArray();
            for (int i = 0; i < charArray.Length; i++)
            {
                if (s.IndexOf(charArray[i].ToString()) != -1)
                    return @"「\」「'」「/」「:」「,」「;」「*」「?」「""」「'」「<」「>」「|」は使用できません。";
            }
            return string.Empty;
        }

        /// <summary>
        /// 文字列が全角だけかどうか
        /// </summary>
        public static bool IsAllZenkaku(string word)
        {
            // A string is all full-width when every character takes 2 Shift_JIS bytes. Three
            // full-width characters give 6 == 2*3, while "Aあ" gives 3 != 4. An empty string gives
            // false, and a null word passes the first test and then fails in GetByteCount.
            if (word == string.Empty)
                return false;
            else
                return System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(word) == 2 * word.Length;

        }
        /// <summary>
        /// 文字列が半角だけかどうか
        /// </summary>
        public static bool IsAllHankaku(string word)
        {
            // A string is all half-width when each character takes one byte. "abc" gives 3 == 3,
            // while "Aあ" gives 3 != 2. As in IsAllZenkaku, an empty string gives false.
            if (word == string.Empty)
                return false;
            else
                return System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(word) == word.Length;
        }
        /// <summary>
        /// エラーアイコンを消去する。
        /// </summary>
        public static void ClearErrIcon(ErrorProvider err, Control ctl)
        {
            // Both callers pass the whole form, so clearing every error of the provider clears the
            // same icons. SetError(child, "") per control does not work under Mono: it adds an icon
            // window to the parent being walked, even for "", and a TabControl refuses it.
            err.Clear();
        }
        /// <summary>
        /// データグリッドのエラーアイコンを消去する。
        /// </summary>
        public static void ClearGridErr(DataTable dt)
        {
            // GetErrors returns only rows whose HasErrors is set. That flag stays set while either
            // the row error or any column error is non-empty, so both are cleared for every
            // column.
            DataRow[] rowCollection = dt.GetErrors();
            foreach (DataRow row in rowCollection)
            {
                row.RowError = string.Empty;
                foreach (DataColumn c in dt.Columns)
                {
                    row.SetColumnError(c, string.Empty);
                }
            }
        }
       
       
        //セットアップした日付を保存する
        static string m_SetupDate = string.Empty;
        //インストールされているパスを保存する
        static string m_SetupPath = string.Empty;
        //シリアル番号を保存する
        static string m_SerialCode = string.Empty;
        //ライセンスキーを保存する
        static string m_LicenseKey = string.Empty;
        //有効期限を保存する
        static DateTime m_ExpirationDate = new DateTime(2000, 1, 1);
        //オフラインかどうか
        static string m_OfflineCode = string.Empty;
        //セットアップファイルの改ざんがあるかどうか
        static bool m_IsFraud = false;

        //コンフィグファイルのパス
        static string m_ConfigFileName = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\FootingDesigner\Config.xml";
        //パラメータファイルのパス
        static string m_ParameterFileName = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\FootingDesigner\Parameter.xml";
        //セットアップファイルのパス
        static string m_SetupFileName = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\FootingDesigner\Setup.xml";
        //ユーザー設定ファイルのパス
        static string m_ProfileFileName = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\FootingDesigner\Profile.xml";

        //自分の電話番号
        static string m_MyCompanyPhone = string.Empty;
    }
}
