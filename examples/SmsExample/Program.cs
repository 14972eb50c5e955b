// Sends SMS messages through the SMS queue service with QuasaLix's proxy, whose endpoint is the
// setting in App.config, then follows them: ids, statuses, credit and the recipient's incoming messages.
using System;
using System.Linq;
using System.Web.Services.Protocols;
using QuasaLix.QuasaLixCom;

static class Program
{
    static int Main(string[] args)
    {
        // Needs domain, sender, recipient and at least one text; each further argument is one more
        // message.
        if (args.Length < 4)
        {
            Console.Error.WriteLine("usage: SmsExample.exe <domain> <senderNumber> <recipientNumber> <text> [<text> ...]");
            return 1;
        }
        string domain = args[0], sender = args[1], recipient = args[2];
        string[] texts = args.Skip(3).ToArray();
        int count = texts.Length;
        SoapSmsQueuableImplementationService service = new SoapSmsQueuableImplementationService();
        try
        {
            // All nine arrays have one entry per message: zeros and nulls for the four middle
            // ones, and checking ids 1 to count, by which getMessageId finds the ids again below.
            long[] ids = service.enqueue(domain, texts, Enumerable.Repeat(recipient, count).ToArray(), Enumerable.Repeat(sender, count).ToArray(),
                new int[count], new string[count], new int[count], new int[count], Enumerable.Range(1, count).Select(i => (long)i).ToArray());
            Console.WriteLine("ids: " + string.Join(" ", ids));
            Console.WriteLine("ids by checking id: " + string.Join(" ", Enumerable.Range(1, count).Select(i => service.getMessageId(domain, i))));
            Console.WriteLine("statuses: " + string.Join(" ", service.getMessageStatuses(ids)));
            Console.WriteLine("credit: " + service.getCredit(domain));
            // At most count incoming messages for the recipient.
            foreach (CustomerReturnIncomingFormat message in service.getMessagesWithNumber(domain, count, recipient))
                Console.WriteLine("incoming: " + message.senderNumber + " -> " + message.recipientNumber + ": " + message.body);
            // Asked again after fetching incoming messages, so any change that reading made shows
            // against the first line.
            Console.WriteLine("statuses: " + string.Join(" ", service.getMessageStatuses(ids)));
            return 0;
        }
        catch (SoapException ex)
        {
            Console.WriteLine("fault: " + ex.Message);
            return 1;
        }
    }
}
