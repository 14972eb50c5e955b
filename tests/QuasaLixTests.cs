/*
 * Tests the SOAP proxy for the SMS queue service against an in-memory SmsQueueServer on a free
 * loopback port, with credit 10 per domain. Each test gets a new server and proxy, so ids start at
 * 1 and credit at 10, and Dispose closes both. Send enqueues messages for one recipient with
 * checking ids from 101 up. Completed turns an ...Async call and its Completed event into a Task,
 * so results, faults and cancels of asynchronous calls can be awaited.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using QuasaLix.QuasaLixCom;
using Xunit;

public class QuasaLixTests : IDisposable
{
    const string Domain = "shop", Sender = "09120000000", Recipient = "09350000000";
    readonly SmsQueueServer server;
    readonly string url;
    readonly SoapSmsQueuableImplementationService proxy = new SoapSmsQueuableImplementationService();

    public QuasaLixTests()
    {
        int port = FreePort();
        server = new SmsQueueServer(port, 10);
        // HttpListener matches any path below the server's prefix of bare host and port, so this
        // service path reaches it too.
        url = "http://localhost:" + port + "/services/urn:SOAPSmsQueue";
        proxy.Url = url;
    }

    public void Dispose()
    {
        proxy.Dispose();
        server.Dispose();
    }

    /// <summary>
    /// Port 0 makes the OS choose a free port, which is released at once for the server to bind.
    /// </summary>
    static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    long[] Send(string recipient, params string[] bodies)
    {
        int n = bodies.Length;
        // Checking ids run 101, 102, … in send order; encodings, udhs, classes and priorities are
        // zeros or nulls.
        return proxy.enqueue(Domain, bodies, Enumerable.Repeat(recipient, n).ToArray(), Enumerable.Repeat(Sender, n).ToArray(),
            new int[n], new string[n], new int[n], new int[n], Enumerable.Range(101, n).Select(i => (long)i).ToArray());
    }

    // Starts an async call and gives the Result of its Completed event.
    static Task<T> Completed<T>(Action<Action<Func<T>>> start)
    {
        TaskCompletionSource<T> done = new TaskCompletionSource<T>();
        // The thunk runs inside try because reading e.Result throws after a fault
        // (TargetInvocationException) or a cancel (InvalidOperationException), and that must fail
        // the Task rather than escape the event handler.
        start(result =>
        {
            try { done.SetResult(result()); }
            catch (Exception ex) { done.SetException(ex); }
        });
        return done.Task;
    }

    [Fact]
    public void EnqueueGivesOneIdPerMessageAndSpendsTheCredit()
    {
        // A domain gets the starting credit when first named; each message costs 1, so two leave 8
        // while another domain still has 10.
        Assert.Equal(10f, proxy.getCredit(Domain));
        Assert.Equal(new long[] { 1, 2 }, Send(Recipient, "first", "second"));
        Assert.Equal(8f, proxy.getCredit(Domain));
        Assert.Equal(10f, proxy.getCredit("other"));
    }

    [Fact]
    public void EnqueueWithGatewayQueuesTheMessages()
    {
        Send(Recipient, "first");
        // Ids count across calls, so the gateway message follows Send's message as 2; getMessages
        // lists unread messages in order, putting it at index 1.
        Assert.Equal(new long[] { 2 }, proxy.enqueueWithGateway(Domain, new[] { "by gateway" }, new[] { Recipient }, new[] { Sender },
            new int[1], new string[1], new int[1], new int[1], new long[] { 7 }, "gateway1"));
        Assert.Equal("by gateway", ((CustomerReturnIncomingFormat)proxy.getMessages(Domain, 5)[1]).body);
    }

    [Fact]
    public void GetMessageIdFindsTheMessageByItsCheckingId()
    {
        Send(Recipient, "first", "second");
        // Checking id 102 is the second message, id 2; an unknown checking id, or a known one
        // under another domain, gives -1.
        Assert.Equal(2, proxy.getMessageId(Domain, 102));
        Assert.Equal(-1, proxy.getMessageId(Domain, 999));
        Assert.Equal(-1, proxy.getMessageId("other", 101));
    }

    [Fact]
    public void StatusesTurnFromQueuedToReadOnceTheMessagesAreRead()
    {
        Send(Recipient, "first");
        Send("09351111111", "second");
        // Status 1 is unread, 2 read and 0 an unknown id; reading by Recipient's number marks only
        // message 1, since message 2 went to another number.
        Assert.Equal(1, proxy.getMessageStatus(1));
        Assert.Equal(0, proxy.getMessageStatus(9));
        proxy.getMessagesWithNumber(Domain, 5, Recipient);
        Assert.Equal(new[] { 2, 1, 0 }, proxy.getMessageStatuses(new long[] { 1, 2, 9 }));
        Assert.Equal(new[] { 2, 1, 0 }, proxy.getRealMessageStatuses(new long[] { 1, 2, 9 }));
    }

    [Fact]
    public void IncomingMessagesComeBackWithTheirBodyNumbersAndType()
    {
        Send(Recipient, "first", "second");
        Send("09351111111", "third");

        // getAllMessages returns read and unread alike as the dated type, and marks none read, so
        // the calls below still find all three unread.
        DatedCustomerReturnIncomingFormat[] all = proxy.getAllMessages(Domain, 5).Cast<DatedCustomerReturnIncomingFormat>().ToArray();
        Assert.Equal(new[] { "first", "second", "third" }, all.Select(m => m.body));
        Assert.Equal(new[] { Recipient, Recipient, "09351111111" }, all.Select(m => m.recipientNumber));
        Assert.All(all, m => Assert.Equal(Sender, m.senderNumber));
        Assert.All(all, m => Assert.Null(m.errorResult));
        Assert.All(all, m => Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d$", m.date));

        // Asking for one reads only "first"; getMessages then reads the other two, so a second
        // call is empty, while the getAll form still lists both of Recipient's.
        object[] one = proxy.getMessagesWithNumber(Domain, 1, Recipient);
        Assert.Equal(typeof(CustomerReturnIncomingFormat), Assert.Single(one).GetType());
        Assert.Equal("first", ((CustomerReturnIncomingFormat)one[0]).body);
        Assert.Equal(new[] { "second", "third" }, proxy.getMessages(Domain, 5).Cast<CustomerReturnIncomingFormat>().Select(m => m.body));
        Assert.Empty(proxy.getMessages(Domain, 5));
        Assert.Equal(new[] { "first", "second" }, proxy.getAllMessagesWithNumber(Domain, 5, Recipient).Cast<DatedCustomerReturnIncomingFormat>().Select(m => m.body));
    }

    [Fact(Timeout = 30000)]
    public async Task AsyncCallsRaiseCompletedWithTheResult()
    {
        // Three messages are enqueued over the first two calls, so credit ends at 10 − 3 = 7;
        // checking id 2 belongs to message 2.
        long[] ids = await Completed<long[]>(done => { proxy.enqueueCompleted += (s, e) => done(() => e.Result);
            proxy.enqueueAsync(Domain, new[] { "a", "b" }, new[] { Recipient, Recipient }, new[] { Sender, Sender }, new int[2], new string[2], new int[2], new int[2], new long[] { 1, 2 }); });
        Assert.Equal(new long[] { 1, 2 }, ids);
        Assert.Equal(new long[] { 3 }, await Completed<long[]>(done => { proxy.enqueueWithGatewayCompleted += (s, e) => done(() => e.Result);
            proxy.enqueueWithGatewayAsync(Domain, new[] { "c" }, new[] { "09351111111" }, new[] { Sender }, new int[1], new string[1], new int[1], new int[1], new long[] { 3 }, "gateway1"); }));
        Assert.Equal(2, await Completed<long>(done => { proxy.getMessageIdCompleted += (s, e) => done(() => e.Result); proxy.getMessageIdAsync(Domain, 2); }));
        Assert.Equal(1, await Completed<int>(done => { proxy.getMessageStatusCompleted += (s, e) => done(() => e.Result); proxy.getMessageStatusAsync(1); }));
        Assert.Equal(7f, await Completed<float>(done => { proxy.getCreditCompleted += (s, e) => done(() => e.Result); proxy.getCreditAsync(Domain); }));
        Assert.Equal(3, (await Completed<object[]>(done => { proxy.getAllMessagesCompleted += (s, e) => done(() => e.Result); proxy.getAllMessagesAsync(Domain, 5); })).Length);
        Assert.Equal(2, (await Completed<object[]>(done => { proxy.getAllMessagesWithNumberCompleted += (s, e) => done(() => e.Result); proxy.getAllMessagesWithNumberAsync(Domain, 5, Recipient); })).Length);
        // Reading message 1 here and 2 and 3 in the next call leaves all three read, so the
        // statuses are 2, 2, 2, and unknown id 9 gives 0.
        Assert.Single(await Completed<object[]>(done => { proxy.getMessagesWithNumberCompleted += (s, e) => done(() => e.Result); proxy.getMessagesWithNumberAsync(Domain, 1, Recipient); }));
        Assert.Equal(2, (await Completed<object[]>(done => { proxy.getMessagesCompleted += (s, e) => done(() => e.Result); proxy.getMessagesAsync(Domain, 5); })).Length);
        Assert.Equal(new[] { 2, 2, 2 }, await Completed<int[]>(done => { proxy.getMessageStatusesCompleted += (s, e) => done(() => e.Result); proxy.getMessageStatusesAsync(ids.Concat(new long[] { 3 }).ToArray()); }));
        Assert.Equal(new[] { 2, 0 }, await Completed<int[]>(done => { proxy.getRealMessageStatusesCompleted += (s, e) => done(() => e.Result); proxy.getRealMessageStatusesAsync(new long[] { 1, 9 }); }));
    }

    [Fact(Timeout = 30000)]
    public async Task AFaultThrowsFromResultAndFromTheSynchronousCall()
    {
        // Through the event the fault comes wrapped in TargetInvocationException; the synchronous
        // call throws the SoapException itself, whose message names the empty domain.
        Exception error = await Assert.ThrowsAsync<TargetInvocationException>(() => Completed<float>(done => {
            proxy.getCreditCompleted += (s, e) => done(() => e.Result); proxy.getCreditAsync(""); }));
        Assert.IsType<SoapException>(error.InnerException);
        Assert.Contains("domain", Assert.Throws<SoapException>(() => proxy.getCredit("")).Message);
    }

    [Fact(Timeout = 30000)]
    public async Task CancelAsyncCancelsThePendingCall()
    {
        // This listener never accepts or answers, so the call stays pending until CancelAsync,
        // which finds it by the same state object.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        try
        {
            proxy.Url = "http://localhost:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
            object state = new object();
            await Assert.ThrowsAsync<InvalidOperationException>(() => Completed<float>(done => {
                // After a cancel, Cancelled is true and reading Result throws
                // InvalidOperationException, the exception the test awaits.
                proxy.getCreditCompleted += (s, e) => done(() => { Assert.True(e.Cancelled); return e.Result; });
                proxy.getCreditAsync(Domain, state);
                proxy.CancelAsync(state); }));
        }
        finally { silent.Stop(); }
    }

    [Fact]
    public void TheEndpointComesFromTheSettingAndTheUrlRulesHold()
    {
        const string remote = "http://sms.example.com/services/urn:SOAPSmsQueue", setting = "QuasaLix_QuasaLixCom_SoapSmsQueuableImplementationService";
        ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(SoapSmsQueuableImplementationService).Assembly
            .GetType("QuasaLix.Properties.Settings").GetProperty("Default").GetValue(null);
        string defaultUrl = (string)settings[setting];

        // The assertions pin these rules: only a proxy constructed while the setting holds a local
        // Url starts with default credentials; setting a local Url later doesn't turn them on;
        // moving to a remote Url turns them off unless set explicitly; an unparsable Url throws
        // UriFormatException and leaves Url unchanged.
        SoapSmsQueuableImplementationService byDefault = new SoapSmsQueuableImplementationService();
        Assert.Equal(defaultUrl, byDefault.Url);
        Assert.False(byDefault.UseDefaultCredentials);
        byDefault.Url = url;
        byDefault.Url = remote;
        Assert.False(byDefault.UseDefaultCredentials);

        // Settings.Default is shared by the whole process, so the finally restores the value for
        // proxies built by other tests.
        settings[setting] = url;
        try
        {
            SoapSmsQueuableImplementationService local = new SoapSmsQueuableImplementationService();
            Assert.Equal(10f, local.getCredit(Domain));
            Assert.True(local.UseDefaultCredentials);
            Assert.Throws<UriFormatException>(() => local.Url = "not a url");
            Assert.Equal(url, local.Url);
            local.Url = remote;
            Assert.False(local.UseDefaultCredentials);

            SoapSmsQueuableImplementationService chosen = new SoapSmsQueuableImplementationService();
            chosen.UseDefaultCredentials = true;
            chosen.Url = remote;
            Assert.True(chosen.UseDefaultCredentials);
        }
        finally { settings[setting] = defaultUrl; }
    }
}
