// Stand-in for the SMS queue web service (urn:SOAPSmsQueue) that QuasaLix's proxy
// SoapSmsQueuableImplementationService calls: SOAP 1.1 RPC/encoded on http://localhost:PORT/, with the
// queue and the credit kept in memory. It is its own gateway: each message sent is at once an incoming
// message of its domain on its recipient number.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

public class SmsQueueServer : IDisposable
{
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Enc = "http://schemas.xmlsoap.org/soap/encoding/",
        Xsi = "http://www.w3.org/2001/XMLSchema-instance", Xsd = "http://www.w3.org/2001/XMLSchema",
        Tns = "http://syrovo.com/soap/SOAPSmsQueue", Types = "urn:SOAPSmsQueue";

    class Message
    {
        public long Id, CheckingId;
        public string Domain, Body, Sender, Recipient, Gateway;
        public DateTime Received;
        public bool Read;
    }

    readonly HttpListener listener = new HttpListener();
    readonly float startingCredit;
    readonly Dictionary<string, float> credits = new Dictionary<string, float>();
    readonly List<Message> messages = new List<Message>();

    public SmsQueueServer(int port, float credit)
    {
        startingCredit = credit;
        listener.Prefixes.Add("http://localhost:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        listener.Close();
    }

    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
        float credit = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 100;
        using (new SmsQueueServer(port, credit))
        {
            Console.WriteLine("SMS queue stand-in on http://localhost:" + port + "/, credit " + credit + " a domain; Enter stops it.");
            Console.ReadLine();
        }
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; } // the listener was closed
            XElement answer;
            try
            {
                XElement body = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body");
                XElement call = body.Elements().First();
                answer = new XElement(Tns + (call.Name.LocalName + "Response"),
                    new XElement(call.Name.LocalName + "Return", Answer(call.Name.LocalName, name => Parameter(body, call, name))));
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message), new XElement("detail"));
            }
            XElement envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap), new XAttribute(XNamespace.Xmlns + "soapenc", Enc),
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XAttribute(XNamespace.Xmlns + "xsd", Xsd),
                new XAttribute(XNamespace.Xmlns + "tns", Tns), new XAttribute(XNamespace.Xmlns + "q", Types),
                new XElement(Soap + "Body", new XAttribute(Soap + "encodingStyle", Enc.NamespaceName), answer));
            context.Response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                envelope.Save(writer);
            context.Response.Close();
        }
    }

    // A parameter's value: a string, null for xsi:nil, or for an array (href="#idN") the list of its items.
    static object Parameter(XElement body, XElement call, string name)
    {
        XElement parameter = call.Element(name);
        if (parameter == null) throw new ArgumentException("Parameter " + name + " is missing.");
        string href = (string)parameter.Attribute("href");
        if (href == null) return Text(parameter);
        return body.Elements().Single(e => "#" + (string)e.Attribute("id") == href).Elements().Select(Text).ToList();
    }

    static string Text(XElement element)
    {
        return (bool?)element.Attribute(Xsi + "nil") == true ? null : element.Value;
    }

    object[] Answer(string operation, Func<string, object> parameter)
    {
        Func<string, string> text = name => (string)parameter(name);
        switch (operation)
        {
            case "enqueue":
            case "enqueueWithGateway":
                return Array("xsd:long", Enqueue(Domain(text("domain")), parameter, operation == "enqueue" ? null : text("gateway")));
            case "getMessageId":
                string domain = Domain(text("domain"));
                long checkingId = XmlConvert.ToInt64(text("checkingMessageId"));
                Message sent = messages.LastOrDefault(m => m.Domain == domain && m.CheckingId == checkingId);
                return Value("xsd:long", sent == null ? -1 : sent.Id);
            case "getMessageStatus":
                return Value("xsd:int", Status(text("messageId")));
            case "getMessageStatuses":
            case "getRealMessageStatuses":
                return Array("xsd:int", ((List<string>)parameter("messagesId")).Select(id => (object)Status(id)));
            case "getCredit":
                return Value("xsd:float", credits[Domain(text("domain"))]);
            case "getMessages":
            case "getMessagesWithNumber":
            case "getAllMessages":
            case "getAllMessagesWithNumber":
                return Incoming(Domain(text("domain")), XmlConvert.ToInt32(text("numberOfMessages")),
                    operation.EndsWith("WithNumber") ? text("destNumber") : null, operation.StartsWith("getAll"));
            default:
                throw new NotSupportedException("Unknown operation " + operation + ".");
        }
    }

    string Domain(string domain)
    {
        if (string.IsNullOrEmpty(domain)) throw new ArgumentException("The domain is empty.");
        if (!credits.ContainsKey(domain)) credits[domain] = startingCredit;
        return domain;
    }

    IEnumerable<object> Enqueue(string domain, Func<string, object> parameter, string gateway)
    {
        List<string>[] arrays = new[] { "messageBodies", "recipientNumbers", "senderNumbers", "encodings", "udhs", "messageClasses", "priorities", "checkingMessageIds" }
            .Select(name => (List<string>)parameter(name)).ToArray();
        int count = arrays[0] == null ? 0 : arrays[0].Count;
        if (arrays.Any(array => array == null || array.Count != count)) throw new ArgumentException("The arrays of the messages differ in length.");
        if (credits[domain] < count) throw new InvalidOperationException("Not enough credit: " + credits[domain] + " left for " + count + " messages.");
        credits[domain] -= count;
        for (int i = 0; i < count; i++)
        {
            messages.Add(new Message
            {
                Id = messages.Count + 1, Domain = domain, CheckingId = XmlConvert.ToInt64(arrays[7][i]), Body = arrays[0][i],
                Recipient = arrays[1][i], Sender = arrays[2][i], Gateway = gateway, Received = DateTime.Now
            });
        }
        return messages.Skip(messages.Count - count).Select(m => (object)m.Id).ToList();
    }

    int Status(string id)
    {
        Message message = messages.FirstOrDefault(m => m.Id == XmlConvert.ToInt64(id));
        return message == null ? 0 : message.Read ? 2 : 1;
    }

    object[] Incoming(string domain, int count, string destNumber, bool all)
    {
        List<Message> found = messages.Where(m => m.Domain == domain && (all || !m.Read) && (destNumber == null || m.Recipient == destNumber))
            .Take(count).ToList();
        return new object[]
        {
            new XAttribute(Xsi + "type", "soapenc:Array"), new XAttribute(Enc + "arrayType", "xsd:anyType[" + found.Count + "]"),
            found.Select(m =>
            {
                m.Read |= !all;
                return new XElement("item", new XAttribute(Xsi + "type", all ? "q:DatedCustomerReturnIncomingFormat" : "q:CustomerReturnIncomingFormat"),
                    Field("body", m.Body), Field("errorResult", null), Field("recipientNumber", m.Recipient), Field("senderNumber", m.Sender),
                    all ? Field("date", m.Received.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)) : null);
            }).ToList()
        };
    }

    static XElement Field(string name, string value)
    {
        return value == null ? new XElement(name, new XAttribute(Xsi + "nil", true)) : new XElement(name, new XAttribute(Xsi + "type", "xsd:string"), value);
    }

    static object[] Value(string type, object value)
    {
        return new[] { new XAttribute(Xsi + "type", type), value };
    }

    static object[] Array(string type, IEnumerable<object> values)
    {
        List<object> items = values.ToList();
        return new object[]
        {
            new XAttribute(Xsi + "type", "soapenc:Array"), new XAttribute(Enc + "arrayType", type + "[" + items.Count + "]"),
            items.Select(value => new XElement("item", new XAttribute(Xsi + "type", type), value)).ToList()
        };
    }
}
