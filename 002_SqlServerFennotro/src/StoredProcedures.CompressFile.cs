/*
 * Compresses one file to gzip in chunks of at most DefSize bytes, then deletes the source once
 * everything has been written without error. outtt is updated before each step, so a caught
 * exception still names the failing step. The catch blocks prefix that step with an error word and
 * append a 5.0, 5.1 or 5.2 tag, the exception message and the source path. An empty outtt means
 * success.
 */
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
            // A missing source returns at once with a fixed message and creates no destination
            // file.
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
        FileStream sourceStream = null;
        FileStream destStream = null;
        GZipStream compressionStream = null;
        
        try
        {

            outtt  = "در حال خواند فایل مبدأ";
            sourceStream = new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read);

            outtt = "در حال باز کردن فایل مقصد";
            destStream = new FileStream(destinationFile, FileMode.Create, FileAccess.Write);

            outtt = "در حال ایجاد جریان فایل مقصد";
            
            // leaveOpen is true, so the GZipStream does not close destStream. The finally block
            // closes the compression stream before destStream, so its remaining gzip data reaches
            // an open stream.
            compressionStream =
                new GZipStream(destStream,
                    CompressionMode.Compress, true);
            
            int readed = 0;

            int SizeBuffer = 0;

            do
            {
                // Each pass reads the smaller of DefSize and the bytes left. A 10,000,000-byte
                // file is read as 7,340,032 then 2,659,968 bytes. An empty file makes one pass
                // with a zero-length buffer.
                if (sourceStream.Length - sourceStream.Position > DefSize)
                {
                    SizeBuffer = DefSize;
                }
                else
                {
                    SizeBuffer = (int)(sourceStream.Length - sourceStream.Position);
                }
                thisBuffer = new byte[SizeBuffer];

                outtt = "در حال خواند مقدار فایل مبدأ ";
                readed += sourceStream.Read(thisBuffer, 0, thisBuffer.Length);

                outtt = "در حال نوشتن فایل فشرده شده مقصد";
                compressionStream.Write(thisBuffer, 0, thisBuffer.Length);

            } while (sourceStream.Position != sourceStream.Length);
            // If the total read differs from the source length, the destination is deleted. The
            // exception thrown from finally is then caught by the general handler with tag 5.2.
            if (readed != sourceStream.Length)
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
            if (sourceStream != null)
            {
                sourceStream.Close();
                sourceStream.Dispose();
            }
            if (compressionStream != null)
            {
                compressionStream.Close();
                compressionStream.Dispose();
            }
            if (destStream != null)
            {
                destStream.Close();
                destStream.Dispose();
            }
            try
            {
                // outtt is empty only on the success path, so the source is deleted only then. A
                // failed delete is ignored.
                if (outtt == "")
                File.Delete(sourceFile);
            }
            catch { }
        }
      

    }

    };
