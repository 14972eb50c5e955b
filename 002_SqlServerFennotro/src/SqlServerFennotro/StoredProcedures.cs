/*
 * Gives SQL Server callers two CLR procedures: one summarises the newest backup file on a drive,
 * and one copies a file after checking the target drive. FindEndBackup scans two nested backup
 * folders using one shared set of running maxima. It parses each matching file name through
 * val_int into a date, a time and a serial number, then fills its outputs from the single winning
 * name. BackUpCreator turns that name's two-letter source code into text. Both procedures report
 * failure in an output string instead of throwing.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using Microsoft.SqlServer.Server;
using System.Security.Permissions;
using System.Net.Sockets;


namespace SqlServerFennotro
{
    public partial class StoredProcedures
    {
        
        /// <summary>
        /// Returns details of the newest matching .amn file found in the backup folder under
        /// nameDrive or in its BackUpTime subfolder. The name must contain salMali just before an
        /// 'X'.
        /// </summary>
        [Microsoft.SqlServer.Server.SqlProcedure ()]
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")] 
        public static void FindEndBackup(
            string nameDrive,
            int salMali,
            out SqlString lastDateBackUp,
            out SqlString lastTimeBackUp,
            out SqlString sizeFile,
            out SqlString TitleSize,
            out SqlInt32 Serial,
            out SqlString Sharh,
            out SqlString DateInfo,
            out SqlString error)
        {
            #region initializ Output paramters

            // When no file qualifies, the caller receives these blanks, with Serial 0.
            lastDateBackUp = "";
            lastTimeBackUp = "";
            sizeFile = "";
            TitleSize = "";
            Serial = 0;
            Sharh = "";
            DateInfo = "";
            error = "";

            #endregion

            try
            {
                #region find last backup and fill Output paramters

                string Drive = nameDrive + "\\BackupFennotro";

                DirectoryInfo dirInfo = new DirectoryInfo(Drive);

                // A missing folder is created, so a first call on a fresh drive finds no files and
                // returns the blank outputs instead of failing.
                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }

                // Running best of the scan, compared as the tuple (date, time, serial). It starts
                // at zero and is shared by both folder scans.
                int dateLast = 0;
                int timeLast = 0;
                int serialLast = 0;

                string nameFileLast = "";

                double sizeFileLast = 0;


                // The wildcard keeps only names for the requested salMali. The index checks then
                // also require a '__' not at position 0, an 'X' not at position 0, and a last '__'
                // after that 'X'. Names that fail these checks are skipped.
                foreach (FileInfo fi in dirInfo.GetFiles("*__*__" + salMali + "X*.amn"))
                {

                    int pp1 = fi.Name.IndexOf("__");
                    int pp2 = fi.Name.IndexOf("X");
                    int lpp = fi.Name.LastIndexOf("__");

                    if (pp1 > 0 && pp2 > 0 && lpp > pp2)
                    {
                        // For 0001_02_03__04_05__9X7__BT.amn, pp1 = 10, pp2 = 20 and lpp = 22. The
                        // date "00010203" parses as 10203, the five characters "04_05" give time
                        // 405, and the one character between X and the last '__' gives serial 7.
                        int dateFile = val_int(fi.Name.Substring(0, pp1).Replace("_", ""));
                        int timeFile = val_int(fi.Name.Substring(pp1 + 2, 5).Replace("_", ""));
                        int serialFile = val_int(fi.Name.Substring(pp2 + 1, lpp - pp2 - 1));

                        // A file replaces the current best only if it is later by date, then by
                        // time, then by serial. On a full tie the file met first is kept.
                        if (dateLast == dateFile)
                        {
                            if (timeLast == timeFile)
                            {
                                if (serialLast < serialFile)
                                {
                                    serialLast = serialFile;
                                    nameFileLast = fi.Name;
                                    sizeFileLast = fi.Length;
                                }

                            }
                            else if (timeLast < timeFile)
                            {
                                timeLast = timeFile;
                                serialLast = serialFile;
                                nameFileLast = fi.Name;
                                sizeFileLast = fi.Length;
                            }
                        }
                        else if (dateLast < dateFile)
                        {
                            dateLast = dateFile;
                            timeLast = timeFile;
                            serialLast = serialFile;
                            nameFileLast = fi.Name;
                            sizeFileLast = fi.Length;
                        }
                    }
                }
                // This folder sits inside the first, and its scan continues from the same maxima,
                // so the result is the newest file across both folders.
                Drive += "\\BackUpTime";

                dirInfo = new DirectoryInfo (Drive);
                
                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }
                               

                foreach (FileInfo fi in dirInfo.GetFiles("*__*__" + salMali + "X*.amn"))
                {
                    int pp1 = fi.Name.IndexOf("__");
                    int pp2 = fi.Name.IndexOf("X");
                    int lpp = fi.Name.LastIndexOf("__");

                    if (pp1 > 0 && pp2 > 0 && lpp > pp2)
                    {
                        int dateFile = val_int(fi.Name.Substring(0, pp1).Replace("_", ""));
                        int timeFile = val_int(fi.Name.Substring(pp1 + 2, 5).Replace("_", ""));
                        int serialFile = val_int(fi.Name.Substring(pp2 + 1, lpp - pp2 - 1));

                        if (dateLast == dateFile)
                        {
                            if (timeLast == timeFile)
                            {
                                if (serialLast < serialFile)
                                {
                                    serialLast = serialFile;
                                    nameFileLast = fi.Name;
                                    sizeFileLast = fi.Length;
                                }

                            }
                            else if (timeLast < timeFile)
                            {
                                timeLast = timeFile;
                                serialLast = serialFile;
                                nameFileLast = fi.Name;
                                sizeFileLast = fi.Length;
                            }
                        }
                        else if (dateLast < dateFile)
                        {
                            dateLast = dateFile;
                            timeLast = timeFile;
                            serialLast = serialFile;
                            nameFileLast = fi.Name;
                            sizeFileLast = fi.Length;
                        }
                    }
                }
                #endregion


                #region fill output paramters

                // An empty name means no file passed the checks in either folder, so all outputs
                // stay blank.
                if (nameFileLast.Trim() != "")
                {

                    // Bytes become KB here. Above 1024 KB the value is divided again and reported
                    // in MB with two decimals, and '.' in the text is replaced by '/'. For
                    // example, 1,572,864 bytes is 1536 KB, then 1.5 MB, returned as "1/5" with
                    // TitleSize "MB".
                    sizeFileLast = sizeFileLast / 1024;
                    // The date is always the first ten characters, whatever the position of the
                    // first '__'. The example name gives "0001/02/03".
                    lastDateBackUp = nameFileLast.Substring(0, 10).Replace("_", "/");
                    int ppl1 = nameFileLast.IndexOf("__");
                    if (ppl1 > 0)
                    {
                        // For the example name this yields "04:05".
                        lastTimeBackUp = nameFileLast.Substring(ppl1 + 2, 5).Replace("_", ":");
                    }
                    if (sizeFileLast > 1024)
                    {
                        sizeFile = Math.Round(val_double(sizeFileLast / 1024), 2).ToString().Replace(".", "/");
                        TitleSize = "MB";
                    }
                    else
                    {
                        sizeFile = Math.Round(sizeFileLast, 2).ToString().Replace(".", "/");
                        TitleSize = "KB";
                    }
                    Serial = serialLast;

                    // pps is the start of the last '__', and the two characters after it are the
                    // source code: "BT" in the example.
                    int pps = nameFileLast.LastIndexOf("__");

                    string ss = nameFileLast.Substring(pps + 2, 2);

                    Sharh = BackUpCreator(ss);

                    DateInfo = "";
                    int ppn = nameFileLast.IndexOf(".amn");

                    // Any text between the code and ".amn" becomes DateInfo, with '_' shown as
                    // '/', and a "/H" marker is swapped for a bracketed label. At least two
                    // characters must lie in between. For the example, pps + 5 = 27 is not below
                    // ppn = 26, so DateInfo stays empty.
                    if (pps + 5 < ppn)
                    {
                        DateInfo = nameFileLast.Substring(pps + 4, ppn - (pps + 4)).Replace("_", "/");
                        if (DateInfo.Value.IndexOf("/H") > -1)
                        { DateInfo = DateInfo.Value.Replace("/H"," [حقوق] "); } 

                    }

                }
                #endregion

            }

            catch (Exception ex)
            {
                // Any exception stops processing and puts its message in error. Outputs assigned
                // before the failure keep their values.
                error = ex.Message;
            }
        }

        /// <summary>
        /// Maps a two-letter source code to a fixed description with an exact, case-sensitive
        /// comparison. Any other code, including null, gives an empty string.
        /// </summary>
        public static string BackUpCreator(string Type) 
        {
            string s = "";

                if (Type == "BT")
                {
                    s = "تهيه شده از طريق پشتيبان ساعتي";
                }
                else if (Type == "BE")
                {
                    s = "تهيه شده هنگام خروج از برنامه";
                }
                else if (Type == "BM")
                {
                    s = "تهيه شده از طريق منوي پشتيبان";
                }
                else if (Type == "BB")
                {
                    s = "تهيه شده قبل از به روز رساني ";
                }
                else if (Type == "BS")
                {
                    s = "تهيه شده قبل از بازيابي اطلاعات";
                }
                else if (Type == "BD")
                {
                    s = "تهيه شده قبل از حذف اطلاعات";
                }
                else if (Type == "BU")
                {
                    s = "تهيه شده قبل از دريافت اطلاعات";
                }
                else if (Type == "TD")
                {
                    s = "تهيه شده قبل از آماده سازي اطلاعات";
                }
                else if (Type == "BN")
                {
                    s = "تهيه شده قبل از انتقال به دوره مجدد";
                }
                else
                {
                    s = "";
                }
                return s;

             }

        /// <summary>
        /// Lenient integer parse. null gives 0. A '-' after the first character is read as a
        /// trailing sign: everything from it on is cut and a leading '-' is added, so "12-" and
        /// "12-5" both give -12. Commas are removed, and text int.TryParse rejects gives 0.
        /// </summary>
        public static int val_int(object st)
        {
            if (st == null) return 0;
            string s = st.ToString();
            int c = s.IndexOf('-');
            if (c > 0)
            {
                s = s.Remove(c);
                s = "-" + s;
                st = s;
            }
            int x = 0;
            int.TryParse(st.ToString().Replace(",", ""), out x);
            return x;
        }
        /// <summary>
        /// Same sign and comma rules as val_int, but '/' is turned into '.' before parsing as a
        /// double.
        /// </summary>
        public static double val_double(object st)
        {
            string s = st.ToString().Replace('/', '.');
            int c = s.IndexOf('-');
            if (c > 0)
            {
                s = s.Remove(c);
                s = "-" + s;
                st = s;
            }
            double x = 0;
            double.TryParse(st.ToString().Replace(",", "").Replace('/', '.'), out x);
            return x;
        }

        /// <summary>
        /// Copies sourceFileName to destFileName, overwriting any existing file and creating the
        /// destination folder first. Mesage is empty on success and otherwise holds the exception
        /// text, including fixed messages for a drive that is not ready or lacks free space.
        /// </summary>
        [Microsoft.SqlServer.Server.SqlProcedure ()]
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")] 
        public static void CopyFile(out SqlString Mesage,string Drive_Flash, string sourceFileName,string destFileName)
        {

            Mesage = "";

            try
            {
                

                DriveInfo di_Flash = new DriveInfo(Drive_Flash);

                if (di_Flash.IsReady)
                {
                    FileInfo fi_source = new FileInfo(sourceFileName);

                    // The free space checked is that of Drive_Flash, and the source must be
                    // strictly smaller than it.
                    if (fi_source.Length < di_Flash.TotalFreeSpace)
                    {
                        FileInfo fi_dest = new FileInfo(destFileName);
                        if (!fi_dest.Directory.Exists)
                        {
                            fi_dest.Directory.Create();
                        }
                        File.Copy(sourceFileName, destFileName, true);

                        Mesage = string.Empty;

                    }
                    else
                    {
                        throw new Exception("درایو فلش فضای ازاد ندارد");
                    }
                }
                else
                {
                    throw new Exception("درایو فلش آماده نیست");
                }
                
            }
            catch (Exception ex)
            {
                Mesage = ex.Message;
            }
        }

    };
}
