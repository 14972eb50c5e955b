using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.IO.Compression;
using Microsoft.SqlServer.Server;
using System.Security.Permissions;



public partial class StoredProcedures
{
    [Microsoft.SqlServer.Server.SqlProcedure ()]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")] 
    public static void CompressFile(ref string outtt,
    string sourceFile,
    string destinationFile)
    {
    outtt = "شروع";
        #region SERVICE VALI FILE EHS
        try
        {
            if (!File.Exists(sourceFile))
            {
                outtt= "فایل مبدأ یافت نشد.";
        
                return;
                }
        }
        catch (Exception ex) 
        {
            outtt = "خطا در یافت فایل مبدأ  " + ex.Message ;
        }
        #endregion
        
        outtt = "در حال گرفتن حافظه";
        byte[] thisBuffer = null;
        FileStream sourceMF1 = null;
        FileStream destMF3 = null;
        GZipStream compressionStreamD3 = null;
        
        try
        {

            outtt  = "در حال خواند فایل مبدأ";
            sourceMF1 = new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read);

            System.IO.StreamReader read = new System.IO.StreamReader(sourceMF1);

            outtt = "در حال باز کردن فایل مقصد";
            destMF3 = new FileStream(destinationFile, FileMode.Create, FileAccess.Write);

            outtt = "در حال ایجاد جریان فایل مقصد";
            
            compressionStreamD3 =
                new GZipStream(destMF3,
                    CompressionMode.Compress, true);
            
            int readed = 0;

            int SizeBuffer = 0;

            do
            {
                if (sourceMF1.Length - sourceMF1.Position > DefSize)
                {
                    SizeBuffer = DefSize;
                }
                else
                {
                    SizeBuffer = (int)(sourceMF1.Length - sourceMF1.Position);
                }
                thisBuffer = new byte[SizeBuffer];

                outtt = "در حال خواند مقدار فایل مبدأ ";
                readed += sourceMF1.Read(thisBuffer, 0, thisBuffer.Length);

                outtt = "در حال نوشتن فایل فشرده شده مقصد";
                compressionStreamD3.Write(thisBuffer, 0, thisBuffer.Length);

            } while (sourceMF1.Position != sourceMF1.Length);
            if (readed != sourceMF1.Length)
            {
                try 
                {
                
                    File.Delete(destinationFile);

                } finally { throw new Exception(); }

                }

            outtt = "";

        }
        
        catch (SqlException ex)
        {
          
            outtt = "خطا " + outtt + "*5.0 " + ex.Message + " " + sourceFile;


        }
        catch (IOException ex)
        {
            outtt = "خطا " + outtt + "*5.1 " + ex.Message + " " + sourceFile;
        }
        catch (Exception ex)
        {
            outtt = "خطا " + outtt + "*5.2 " + ex.Message + " " + sourceFile;
            
        }
        finally 
        {
            thisBuffer = null;
            if (sourceMF1 != null)
            {
                sourceMF1.Close();
                sourceMF1.Dispose();
            }
            if (compressionStreamD3 != null)
            {
                compressionStreamD3.Close();
                compressionStreamD3.Dispose();
            }
            if (destMF3 != null)
            {
                destMF3.Close();
                destMF3.Dispose();
            }
            try
            {
                if (outtt == "")
                File.Delete(sourceFile);
            }
            catch { }
        }
      

    }

    };
