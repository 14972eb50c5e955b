/*
 * Restores a gzip file, such as one CompressFile writes, into destinationFile. It checks the byte
 * count against the length stored in the gzip trailer. Progress and errors are reported through
 * outtt as in CompressFile, with an empty value meaning success. The source file is left in place.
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
    /// <summary>
    /// Largest buffer either procedure allocates per pass: 7,340,032 bytes, that is 7 × 1024 ×
    /// 1024.
    /// </summary>
    public const int DefSize = 7340032;
    [Microsoft.SqlServer.Server.SqlProcedure ()]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")] 
    public static void DecompressFile(
    out SqlString outtt,
    string sourceFile,
    string destinationFile)
    {
    
        #region SERVICE VALI FILE EHS
        try
        {
            if (!File.Exists(sourceFile))
            {
                outtt = "فایل مبدأ یافت نشد.";
        
                return;
            }
        }
        catch (Exception ex) 
        {
            outtt = "خطا در یافت فایل مبدأ  " + ex.Message;
        }
        #endregion

        outtt = "در حال گرفتن حافظه";
        byte[] thisBuffer = null;
        FileStream sourceStream = null;
        FileStream destStream =null;
        GZipStream decompressionStream = null;

        try
        {
            outtt = "در حال خواند فایل مبدأ";
            sourceStream = new FileStream(sourceFile, FileMode.Open);

            outtt = "در حال ایجاد جریان فایل مبدأ";

            decompressionStream =
                new GZipStream(sourceStream,
                    CompressionMode.Decompress, true);

            outtt = "در حال ایجاد جریان فایل مقصد";

            destStream = new FileStream(destinationFile, FileMode.Create);

            outtt = "در حال خواند هدر فایل مبدأ";

            #region read original size
            
            // A gzip stream ends with a four-byte field holding the uncompressed length modulo
            // 2^32. It is read here, then the position returns to 0 so the GZipStream, which has
            // read nothing yet, starts at the header.
            byte[] vars = new byte[4];
            int lastOffset = (int)sourceStream.Length - 4;
            sourceStream.Position = lastOffset;
            sourceStream.Read(vars, 0, 4);
            sourceStream.Position = 0;
            int orgsize = BitConverter.ToInt32(vars,0);
            #endregion  

            int allreaded = 0;
            int SizeBuffer = 0;
            // counted starts 100 above the expected size and falls by each read. Once all expected
            // bytes are out, the next buffer still has room, and the read returning 0 at end of
            // stream ends the loop. For orgsize 10,000,000 the first buffer is 7,340,032 bytes.
            int counted = orgsize + 100;
            int l = 0;
            
            do
            {
                if (counted > DefSize)
                {
                    SizeBuffer = DefSize;
                }
                else
                {
                    SizeBuffer = counted;
                }
                

                thisBuffer = new byte[SizeBuffer];
                
                outtt = "در حال خواند دادهای فایل مبدأ";
                
                l = decompressionStream.Read(thisBuffer, 0, thisBuffer.Length);
                
                allreaded += l;

                outtt = "در حال نوشتن فایل مقصد";

                // Only the l bytes actually returned are written, because a GZipStream read can
                // fill less than the buffer.
                destStream.Write(thisBuffer, 0, l);

                counted -= l;

            } while (l != 0);
            
            outtt = "در حال پاک کردن حافظه";
            
            destStream.Flush();

            // A count different from the trailer value throws and is reported with tag 5.2.
            if (allreaded != orgsize)
                {throw new Exception("خطا در فایل");} 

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
            if (sourceStream != null)
            {
                sourceStream.Close();
                sourceStream.Dispose();
            }
            if (decompressionStream != null)
            {
                decompressionStream.Close();
                decompressionStream.Dispose();
            }
            if (destStream != null)
            {
                destStream.Close();
                destStream.Dispose();
            }
        }



    }

    };
