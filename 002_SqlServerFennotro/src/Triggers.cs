/*
 * Implements an AFTER UPDATE CLR trigger on table cnf that notifies client machines over TCP when
 * rows change. SendMessage uses the context connection to read the inserted and deleted tables,
 * the database name, the login and the hosts of SqlClient sessions on this database. It then
 * closes the connection before any network work. Unless every updated column is one of six named
 * columns, it builds an '@'-separated message ending in "@<EOF>" and sends it as UTF-16 to each
 * host on port 11000. The socket helpers signal SendMessage through static ManualResetEvents
 * shared by every trigger execution in the application domain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.SqlServer.Server;
using System.Threading;

public class Triggers
{
    #region variables and Eventes for TCPIP

    /// <summary>
    /// connectDone and sendDone are set by their callbacks on both success and failure. receiveDone
    /// is set when ReceiveCallback sees the peer close.
    /// </summary>
    private static ManualResetEvent connectDone =
        new ManualResetEvent(false);
    private static ManualResetEvent sendDone =
        new ManualResetEvent(false);
    private static ManualResetEvent receiveDone =
        new ManualResetEvent(false);

    /// <summary>
    /// Last text fully received by ReceiveCallback. It is static, so concurrent receives overwrite
    /// each other.
    /// </summary>
    private static String response = String.Empty;

    /// <summary>
    /// Per-receive state passed as AsyncState: the socket, a 256-byte buffer reused for every
    /// chunk, and the text gathered so far.
    /// </summary>
    public class StateObject
    {
        // Client socket.
        public Socket workSocket = null;
        // Size of receive buffer.
        public const int BufferSize = 256;
        // Receive buffer.
        public byte[] buffer = new byte[BufferSize];
        // Received data string.
        public StringBuilder sb = new StringBuilder();
    }

    #endregion

    // CLR stored procedure asynchronous sockets communication.
    #region procedures for TCPIP

    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void Receive(Object obj)
    {
        // Starts an asynchronous receive on the socket passed as obj. An error when starting is
        // swallowed, and receiveDone then stays unset.
        try
        {
            Socket client = (Socket)obj;
            StateObject state = new StateObject();
            state.workSocket = client;
            client.BeginReceive(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, new AsyncCallback(ReceiveCallback), state);
        }
        catch
        {
        }
    }

    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void ReceiveCallback(Object obj)
    {
        try
        {
            IAsyncResult ar = (IAsyncResult)obj;
            StateObject state = (StateObject)ar.AsyncState;
            Socket client = state.workSocket;

            int bytesRead = client.EndReceive(ar);

            // A positive count appends the chunk decoded as UTF-16 and re-arms the receive with
            // the same state. A count of 0 means the peer closed: the gathered text goes to
            // response if it is longer than one character, and receiveDone is set.
            if (bytesRead > 0)
            {
                state.sb.Append(Encoding.Unicode.GetString(state.buffer, 0, bytesRead));
                client.BeginReceive(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, new AsyncCallback(ReceiveCallback), state);
            }
            else
            {
                if (state.sb.Length > 1)
                {
                    response = state.sb.ToString();
                }
                receiveDone.Set();
            }
        }
        catch
        {
        }
    }

    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void Send(Object obj, String data)
    {
        Socket client = (Socket)obj;
        // Encoding.Unicode is UTF-16 little-endian, two bytes per character, matching the decoding
        // in ReceiveCallback. Completion arrives in SendCallback, which sets sendDone.
        byte[] byteData = Encoding.Unicode.GetBytes(data);
        client.BeginSend(byteData, 0, byteData.Length, SocketFlags.None, new AsyncCallback(SendCallback), client);
    }

    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void SendCallback(Object obj)
    {
        try
        {
            IAsyncResult ar = (IAsyncResult)obj;
            Socket client = (Socket)ar.AsyncState;
            // EndSend rethrows a send error, and the catch still sets sendDone so SendMessage's
            // wait ends.
            int bytesSent = client.EndSend(ar);
            Console.WriteLine("Sent {0} bytes to server.", bytesSent);
            sendDone.Set();
        }
        catch
        {
            sendDone.Set();
        }
    }

    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void ConnectCallback(Object obj)
    {
        try
        {
            IAsyncResult ar = (IAsyncResult)obj;
            Socket client = (Socket)ar.AsyncState;
            // EndConnect throws when the connect failed. connectDone is set in both branches, so
            // SendMessage does not wait forever on a failed connect.
            client.EndConnect(ar);
            Console.WriteLine("Socket connected to {0}", client.RemoteEndPoint.ToString());

            connectDone.Set();
        }
        catch
        {
            connectDone.Set();
        }
    }

    #endregion

    // sends SQL Trigger execution messages to client.connect port
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void SendMessage()
    {
        SqlConnection conn = null;
        SqlDataAdapter da = null;
        try
        {
            // The context connection runs in the trigger's own session, which is what makes the
            // inserted and deleted pseudo-tables readable.
            conn = new SqlConnection("context connection=true");

            // data variables
            String sqlStatement = String.Empty;
            String databaseName = String.Empty;
            String userName = String.Empty;

            // open the context connection
            conn.Open();

            #region data tables for deleted and inserted tables

            // query the deleted logical table & fill its data into a dataTable
            sqlStatement = "SELECT * FROM deleted";
            // One adapter serves three queries by swapping SelectCommand.CommandText. Only the
            // hosts query adds a parameter.
            da = new SqlDataAdapter(sqlStatement, conn);
            DataTable deleted = new DataTable();
            da.Fill(deleted);

            // query the inserted logical table & fill its data into a dataTable
            sqlStatement = "SELECT * FROM inserted";
            da.SelectCommand.CommandText = sqlStatement;
            DataTable inserted = new DataTable();
            da.Fill(inserted);

            #endregion

            #region get database and user name

            sqlStatement = "SELECT DB_NAME() AS DataBaseName";
            SqlCommand sqlComm = new SqlCommand(sqlStatement, conn);
            databaseName = (String)sqlComm.ExecuteScalar();

            sqlStatement = "SELECT ORIGINAL_LOGIN() AS loginName";
            sqlComm.CommandText = sqlStatement;
            userName = (String)sqlComm.ExecuteScalar();

            #endregion

            #region get the host and port

            // Targets are the distinct client machine names of sessions on this database whose
            // program name is the SqlClient provider's default. Each host gets one notification
            // per firing.
            sqlStatement = "SELECT DISTINCT hostname FROM sys.sysprocesses "
                + " WHERE DB_NAME([dbid]) = @dbName"
                + " AND program_name = '.Net SqlClient Data Provider'";
            da.SelectCommand.CommandText = sqlStatement;
            da.SelectCommand.Parameters.AddWithValue("@dbName", databaseName.Trim());
            DataTable hosts = new DataTable();
            da.Fill(hosts);

            #endregion

            #region count of updated columns

            int colCount = SqlContext.TriggerContext.ColumnCount;
            Dictionary<String, Boolean> isColUpdt = new Dictionary<string, bool>();
            int sumUpdt = 0;

            for (int i = 0; i < colCount; i++)
            {
                if (SqlContext.TriggerContext.IsUpdatedColumn(i))
                {
                    sumUpdt++;
                }
                // Pairs TriggerContext ordinal i with the i-th column of the inserted DataTable,
                // whose SELECT * follows table column order.
                isColUpdt.Add(inserted.Columns[i].ColumnName,SqlContext.TriggerContext.IsUpdatedColumn(i));
            }

            #endregion

            // Database work ends here. The rest uses only the filled DataTables and
            // TriggerContext, so no connection is held during socket calls.
            conn.Close();

            int sumIgnoredUpdt = 0;

            // Each of these six names must be a column of the table. Otherwise the dictionary
            // lookup throws and the outer catch reports it through SqlContext.Pipe.
            if (isColUpdt["Backup_Serial"])
            {
                sumIgnoredUpdt++;
            }
            if (isColUpdt["___CSLO"])
            {
                sumIgnoredUpdt++;
            }
            if (isColUpdt["cnf_date_exe"])
            {
                sumIgnoredUpdt++;
            }
            if (isColUpdt["___CountDayInspected"])
            {
                sumIgnoredUpdt++;
            }
            if (isColUpdt["___countUpDateDateInspectedInfo"])
            {
                sumIgnoredUpdt++;
            }
            if (isColUpdt["dateInspectedInfo"])
            {
                sumIgnoredUpdt++;
            }

            // If every updated column is in the ignored set, nothing is sent. An update touching
            // only Backup_Serial and cnf_date_exe gives sumUpdt = 2 and sumIgnoredUpdt = 2. An
            // update flagging no columns also returns, since 0 equals 0.
            if (sumIgnoredUpdt == sumUpdt) return;


            String message = userName;
            String updMessage = String.Empty;
            String oldMessage = String.Empty;
            String newMessage = String.Empty;

            #region string message creation

            // With the attribute on cnfTrigger, only updates fire it. The Insert and Delete
            // branches replace the login with a bare code.
            switch (SqlContext.TriggerContext.TriggerAction)
            {
                case TriggerAction.Update:
                    
                    message += "@1@";
                    
                    // The r-th inserted row is paired with the r-th deleted row. A flagged column
                    // is listed only if its text value changed, and the values of all rows go into
                    // the same three '$'-separated lists.
                    for (int r = 0; r < inserted.Rows.Count; r++)
                    for (int i = 0; i < colCount; i++)
                    {
                        if (SqlContext.TriggerContext.IsUpdatedColumn(i))
                        {
                            if (deleted.Rows[r][i].ToString() != inserted.Rows[r][i].ToString())
                            {
                                updMessage += inserted.Columns[i].ColumnName + "$";
                                oldMessage += deleted.Rows[r][i].ToString() + "$";
                                newMessage += inserted.Rows[r][i].ToString() + "$";
                            }
                            
                        }
                    }

                    if (updMessage.Length > 0)
                    {
                        updMessage = updMessage.Remove(updMessage.Length - 1, 1);
                        oldMessage = oldMessage.Remove(oldMessage.Length - 1, 1);
                        newMessage = newMessage.Remove(newMessage.Length - 1, 1);
                    }

                    // For login u1 and column Qty changed from 5 to 7, the final text is
                    // "u1@1@Qty@5@7@<EOF>". With no changed values it is "u1@1@@@@<EOF>".
                    message += updMessage + "@" + oldMessage + "@" + newMessage;

                    break;
                case TriggerAction.Insert:
                    message = "2";
                    break;
                case TriggerAction.Delete:
                    message = "3";
                    break;
            }

            message += "@<EOF>";

            #endregion

            #region write to socket
            
            for (int i = 0; i < hosts.Rows.Count; i++)
            {
                Socket client = null;
                try
                {
                    String host = hosts.Rows[i]["hostname"].ToString().Trim();
                    // The first address found for the host is used with an IPv4 TCP socket on the
                    // fixed port. Any failure for one host, lookup or connect included, is
                    // swallowed and the loop moves to the next host.
                    IPHostEntry ipHost = Dns.GetHostByName(host);
                    IPAddress ipAddress = ipHost.AddressList[0];
                    IPEndPoint ipep = new IPEndPoint(ipAddress, port);
                    
                    client = new Socket(
                        AddressFamily.InterNetwork,
                        SocketType.Stream, ProtocolType.Tcp);

                    // Locking connectDone serializes concurrent trigger executions around the
                    // shared static events. Both events are reset first so a signal left over from
                    // an earlier host cannot release the waits early.
                    lock (connectDone)
                    {
                        connectDone.Reset();
                        sendDone.Reset();
                        client.BeginConnect(ipep, new AsyncCallback(ConnectCallback), client);
                        connectDone.WaitOne();

                        Send(client, message);
                        sendDone.WaitOne();
                    }

                    client.Shutdown(SocketShutdown.Both);
                    
                }
                catch
                {
                    
                }
                finally
                {
                    if (client != null) client.Close();
                }
                
            }
            #endregion

        }
        catch (Exception ex)
        {
            // Errors outside the per-host loop, such as a failed query or a missing column name,
            // go to the calling client through SqlContext.Pipe instead of failing the update.
            SqlContext.Pipe.Send(ex.Message);
        }
        finally
        {
            if (da != null) da.Dispose();
            if (conn != null) conn.Close();
        }
    }

    /// <summary>
    /// Registers the AFTER UPDATE trigger cnfTrigger on table cnf. All its work happens in
    /// SendMessage.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlTrigger(Name = "cnfTrigger", Target = "cnf", Event = "AFTER UPDATE")]
    public static void cnfTrigger()
    {
        SendMessage();
    }

    // The port number for the remote device.
    private const int port = 11000;
}
