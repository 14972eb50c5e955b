using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.IO.Compression;
using Microsoft.SqlServer.Server;
using System.Security.Permissions;



public partial class StoredProcedures
{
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
        FileStream sourceMF1 = null;
        FileStream destMF3 =null;
        GZipStream decompressionStreamD3 = null;

        try
        {
            outtt = "در حال خواند فایل مبدأ";
            sourceMF1 = new FileStream(sourceFile, FileMode.Open);

            outtt = "در حال ایجاد جریان فایل مبدأ";

            decompressionStreamD3 =
                new GZipStream(sourceMF1,
                    CompressionMode.Decompress, true);

            outtt = "در حال ایجاد جریان فایل مقصد";

            destMF3 = new FileStream(destinationFile, FileMode.Create);

            outtt = "در حال خواند هدر فایل مبدأ";

            #region read original size
            
            byte[] vars = new byte[4];
            int lastOffset = (int)sourceMF1.Length - 4;
            sourceMF1.Position = lastOffset;
            sourceMF1.Read(vars, 0, 4);
            sourceMF1.Position = 0;
            int orgsize = BitConverter.ToInt32(vars,0);
            #endregion  

            int allreaded = 0;
            int SizeBuffer = 0;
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
                
                l = decompressionStreamD3.Read(thisBuffer, 0, thisBuffer.Length);
                
                allreaded += l;

                outtt = "در حال نوشتن فایل مقصد";

                destMF3.Write(thisBuffer, 0, l);

                counted -= l;

            } while (l != 0);
            
            outtt = "در حال پاک کردن حافظه";
            
            destMF3.Flush();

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
            if (sourceMF1 != null)
            {
                sourceMF1.Close();
                sourceMF1.Dispose();
            }
            if (decompressionStreamD3 != null)
            {
                decompressionStreamD3.Close();
                decompressionStreamD3.Dispose();
            }
            if (destMF3 != null)
            {
                destMF3.Close();
                destMF3.Dispose();
            }
        }



    }

    };
