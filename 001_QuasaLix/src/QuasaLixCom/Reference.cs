/*
 * Wraps a remote SOAP RPC message-queue service behind a typed client, plus the data shapes its
 * replies use: a message record with body, error text, recipient and sender numbers, and a
 * subclass that adds a date. Each remote operation has a blocking form that calls Invoke and casts
 * element 0 of the reply, and an asynchronous form that calls InvokeAsync with a callback created
 * on first use. When an asynchronous call finishes, the matching private On…OperationCompleted
 * handler wraps the framework's InvokeCompletedEventArgs in a typed event-args class and raises
 * the public event. That class's Result property rethrows any failure or cancellation before
 * returning the value. The endpoint comes from the application settings at construction, and the
 * Url and UseDefaultCredentials overrides keep credentials consistent when the address moves
 * between a localhost port and another host.
 */
namespace QuasaLix.QuasaLixCom {
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:SOAPSmsQueue")]
    [global::System.Xml.Serialization.SoapIncludeAttribute(typeof(DatedCustomerReturnIncomingFormat))]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class CustomerReturnIncomingFormat {
        
        /// <summary>
        /// Backing store for body. Because the property is marked IsNullable, a null value is
        /// written as an explicit nil element in the SOAP message rather than being left out.
        /// </summary>
        private string bodyField;

        /// <summary>
        /// Backing store for errorResult. It is plain text with no parsing here, so its meaning
        /// depends entirely on what the service puts in it.
        /// </summary>
        private string errorResultField;

        /// <summary>
        /// Backing store for recipientNumber. It is kept as a string, so leading zeros or a plus
        /// sign reach the caller unchanged.
        /// </summary>
        private string recipientNumberField;

        /// <summary>
        /// Backing store for senderNumber. Like the other fields it defaults to null until the
        /// deserializer or a caller sets it.
        /// </summary>
        private string senderNumberField;

        /// <remarks/>
        [global::System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string body {
            get {
                // Plain pass-through with no validation or trimming. Null is a legal value here.
                return this.bodyField;
            }
            set {
                // Accepts any string, including null and empty. Nothing checks the format before
                // the value is serialized.
                this.bodyField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string errorResult {
            get {
                // Returns whatever the service sent. Null means the element was nil or absent.
                return this.errorResultField;
            }
            set {
                // Stored as given. Whether an empty string means no error depends on the service.
                this.errorResultField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipientNumber {
            get {
                // Pass-through getter. The number is never normalised inside this class.
                return this.recipientNumberField;
            }
            set {
                // Stored unchecked. Numbers of any length or format are accepted.
                this.recipientNumberField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string senderNumber {
            get {
                // Pass-through getter for the sender value.
                return this.senderNumberField;
            }
            set {
                // Stored unchecked, like the other setters of this type.
                this.senderNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:SOAPSmsQueue")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DatedCustomerReturnIncomingFormat : CustomerReturnIncomingFormat {
        
        /// <summary>
        /// The date is held as text, so the proxy does no date parsing and its format is whatever
        /// the service emits. This subtype can appear where the base type is declared only because
        /// the base carries a SoapInclude for it.
        /// </summary>
        private string dateField;

        /// <remarks/>
        [global::System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string date {
            get {
                // Returns the raw date text. It is null when the service sent a plain base record,
                // since that record has no date element.
                return this.dateField;
            }
            set {
                // Stored as given. No check that the text is a valid date.
                this.dateField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class enqueueCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Holds the decoded reply parts of the finished call. Index 0 is the operation's return
        /// value, and the array may be unusable when the call failed.
        /// </summary>
        private object[] results;

        /// <summary>
        /// Internal, so only code in this assembly builds these. In practice that is
        /// OnenqueueOperationCompleted, which passes the framework's results, error, cancel flag
        /// and the caller's userState straight through.
        /// </summary>
        internal enqueueCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // The array is stored, not read, so a failed call does not throw here. The check is
            // deferred until Result is read.
            this.results = results;
        }

        /// <remarks/>
        public long[] Result {
            get {
                // Throws InvalidOperationException if the call was cancelled, or a
                // TargetInvocationException wrapping Error if it failed. So the cast below only
                // runs for calls that succeeded.
                this.RaiseExceptionIfNecessary();
                // Unboxes to long[], the type the deserializer produced from the enqueue
                // signature. Each element is a value returned by the service for the queued input.
                return ((long[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMessageIdCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply parts for getMessageId, with the single long return value at index 0.
        /// </summary>
        private object[] results;

        /// <summary>
        /// Built only inside this assembly, by OngetMessageIdOperationCompleted.
        /// </summary>
        internal getMessageIdCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Kept for later, so a failed call costs nothing until Result is read.
            this.results = results;
        }

        /// <remarks/>
        public long Result {
            get {
                // Cancellation or failure surfaces here as an exception instead of a default
                // value.
                this.RaiseExceptionIfNecessary();
                // An unbox, so the boxed value must be exactly a long. That holds because the
                // reply is decoded against the long return type of getMessageId.
                return ((long)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="TSOAPSoapBinding", Namespace="http://syrovo.com/soap/SOAPSmsQueue")]
    [global::System.Xml.Serialization.SoapIncludeAttribute(typeof(CustomerReturnIncomingFormat))]
    public partial class SoapSmsQueuableImplementationService : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each operation gets one of these callback fields. Each is null until that operation's
        /// first asynchronous call, then reused for every later call so no new delegate is
        /// allocated.
        /// </summary>
        private global::System.Threading.SendOrPostCallback enqueueOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getMessageIdOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getRealMessageStatusesOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getAllMessagesWithNumberOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getMessagesWithNumberOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getCreditOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getAllMessagesOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getMessagesOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback enqueueWithGatewayOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getMessageStatusesOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback getMessageStatusOperationCompleted;
        
        /// <summary>
        /// True when the caller chose UseDefaultCredentials, or when the start-up URL was not a
        /// local port. While false, the Url setter may switch default credentials off by itself.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public SoapSmsQueuableImplementationService() {
            // Reads the endpoint from the synchronized Settings.Default instance. Assigning
            // through this class's own Url property runs the credential check in the setter; at
            // this point base.Url is still unset, so the check cannot fire.
            this.Url = global::QuasaLix.Properties.Settings.Default.QuasaLix_QuasaLixCom_SoapSmsQueuableImplementationService;
            // Only a localhost address on port 1024 or above counts as local. Only in that case
            // are default credentials switched on, and the flag stays false so a later move to
            // another host can switch them off again.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // For any other address nothing is switched on. Marking the setting as explicit
                // means a later Url change never alters credentials by itself.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Hides the base Url so that every address change passes through the credential rule
        /// below. Code holding a base-class reference bypasses it.
        /// </summary>
        public new string Url {
            get {
                // No extra logic on read; the stored address lives in the base class.
                return base.Url;
            }
            set {
                // Turns default credentials off in one case only: the current address is local,
                // the caller never set credentials, and the new address is not local. Example:
                // moving from a localhost address on port 8080 to a remote host turns them off,
                // while moving between two local ports leaves them on.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // Writes the base property directly, so the explicit flag stays false and the
                    // automatic rule keeps working.
                    base.UseDefaultCredentials = false;
                }
                // The new address is stored after the check, because the check compares the old
                // base.Url with the incoming value.
                base.Url = value;
            }
        }
        
        /// <summary>
        /// Hides the base property so a caller's choice can be recorded. That choice then overrides
        /// the automatic switch in the Url setter.
        /// </summary>
        public new bool UseDefaultCredentials {
            get {
                // Reads the base value, which may have been set by the constructor or the Url
                // setter rather than by a caller.
                return base.UseDefaultCredentials;
            }
            set {
                // Applies the caller's value first. It then marks the choice as explicit so the
                // Url setter never changes it afterwards.
                base.UseDefaultCredentials = value;
                // Once true this flag is never reset, so every later Url change leaves credentials
                // alone.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event enqueueCompletedEventHandler enqueueCompleted;
        
        /// <remarks/>
        public event getMessageIdCompletedEventHandler getMessageIdCompleted;
        
        /// <remarks/>
        public event getRealMessageStatusesCompletedEventHandler getRealMessageStatusesCompleted;
        
        /// <remarks/>
        public event getAllMessagesWithNumberCompletedEventHandler getAllMessagesWithNumberCompleted;
        
        /// <remarks/>
        public event getMessagesWithNumberCompletedEventHandler getMessagesWithNumberCompleted;
        
        /// <remarks/>
        public event getCreditCompletedEventHandler getCreditCompleted;
        
        /// <remarks/>
        public event getAllMessagesCompletedEventHandler getAllMessagesCompleted;
        
        /// <remarks/>
        public event getMessagesCompletedEventHandler getMessagesCompleted;
        
        /// <remarks/>
        public event enqueueWithGatewayCompletedEventHandler enqueueWithGatewayCompleted;
        
        /// <remarks/>
        public event getMessageStatusesCompletedEventHandler getMessageStatusesCompleted;
        
        /// <remarks/>
        public event getMessageStatusCompletedEventHandler getMessageStatusCompleted;
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("enqueueReturn")]
        public long[] enqueue(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds) {
            // Sends the call named enqueue, with the arguments in the same order as the method's
            // parameters, because the RPC message is built by position. Failures are thrown to the
            // caller, not returned.
            object[] results = this.Invoke("enqueue", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds});
            // Element 0 is the decoded return value, typed as long[] to match the declared SOAP
            // return.
            return ((long[])(results[0]));
        }

        /// <remarks/>
        public void enqueueAsync(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds) {
            // Convenience overload. It passes null as userState, so the call has no token that can
            // later be handed to CancelAsync.
            this.enqueueAsync(domain, messageBodies, recipientNumbers, senderNumbers, encodings, udhs, messageClasses, priorities, checkingMessageIds, null);
        }
        
        /// <remarks/>
        public void enqueueAsync(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds, object userState) {
            // Creates the completion delegate on first use only. Every later enqueue call reuses
            // the same delegate.
            if ((this.enqueueOperationCompleted == null)) {
                this.enqueueOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnenqueueOperationCompleted);
            }
            // Starts the call and returns at once. userState comes back in the completion args,
            // which is how a caller tells overlapping calls apart or cancels one of them.
            this.InvokeAsync("enqueue", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds}, this.enqueueOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an asynchronous enqueue finishes. arg is the framework's
        /// InvokeCompletedEventArgs; if nobody subscribed to enqueueCompleted, the result and any
        /// error are dropped silently.
        /// </summary>
        private void OnenqueueOperationCompleted(object arg) {
            if ((this.enqueueCompleted != null)) {
                // The cast is only done when there are subscribers, so no args object is built for
                // an unheard event.
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw parts are passed on unchanged. Errors are not thrown here but when a
                // handler reads Result.
                this.enqueueCompleted(this, new enqueueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("getMessageIdReturn")]
        public long getMessageId(string domain, long checkingMessageId) {
            // Sends domain and the caller's checkingMessageId, and gets back a single long from
            // the service.
            object[] results = this.Invoke("getMessageId", new object[] {
                        domain,
                        checkingMessageId});
            // Unboxes element 0; the reply is decoded as long, matching the declared return type.
            return ((long)(results[0]));
        }

        /// <remarks/>
        public void getMessageIdAsync(string domain, long checkingMessageId) {
            // Overload without a userState token. It forwards null.
            this.getMessageIdAsync(domain, checkingMessageId, null);
        }
        
        /// <remarks/>
        public void getMessageIdAsync(string domain, long checkingMessageId, object userState) {
            // Completion delegate created once and cached in its own field, apart from the other
            // operations.
            if ((this.getMessageIdOperationCompleted == null)) {
                this.getMessageIdOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetMessageIdOperationCompleted);
            }
            // Argument order must match the synchronous form, since both send the same RPC call.
            this.InvokeAsync("getMessageId", new object[] {
                        domain,
                        checkingMessageId}, this.getMessageIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getMessageIdCompleted only when it has handlers. Otherwise the finished call
        /// leaves no trace.
        /// </summary>
        private void OngetMessageIdOperationCompleted(object arg) {
            if ((this.getMessageIdCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the results, error, cancel flag and userState into the typed args that
                // handlers receive.
                this.getMessageIdCompleted(this, new getMessageIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("getRealMessageStatusesReturn")]
        public int[] getRealMessageStatuses(long[] messagesId) {
            // Takes a whole array of ids in one request and returns an array of ints.
            object[] results = this.Invoke("getRealMessageStatuses", new object[] {
                        messagesId});
            // The service decides how the output relates to the input ids; nothing here checks
            // that both arrays have the same length.
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public void getRealMessageStatusesAsync(long[] messagesId) {
            // Forwards with a null userState.
            this.getRealMessageStatusesAsync(messagesId, null);
        }
        
        /// <remarks/>
        public void getRealMessageStatusesAsync(long[] messagesId, object userState) {
            // Lazy, one-time creation of this operation's callback.
            if ((this.getRealMessageStatusesOperationCompleted == null)) {
                this.getRealMessageStatusesOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetRealMessageStatusesOperationCompleted);
            }
            // The single array is sent as one argument, so an empty array still makes a full round
            // trip.
            this.InvokeAsync("getRealMessageStatuses", new object[] {
                        messagesId}, this.getRealMessageStatusesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Dispatches the completion to getRealMessageStatusesCompleted subscribers, if any.
        /// </summary>
        private void OngetRealMessageStatusesOperationCompleted(object arg) {
            if ((this.getRealMessageStatusesCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw parts so that Result can rethrow failures later.
                this.getRealMessageStatusesCompleted(this, new getRealMessageStatusesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("getAllMessagesWithNumberReturn")]
        public object[] getAllMessagesWithNumber(string domain, int numberOfMessages, string destNumber) {
            // Sends domain, a count and a destination number. The reply is untyped, so its
            // elements are whatever the deserializer builds. The class-level SoapInclude is what
            // lets those elements become message records, and through the record's own include,
            // dated records.
            object[] results = this.Invoke("getAllMessagesWithNumber", new object[] {
                        domain,
                        numberOfMessages,
                        destNumber});
            // Element 0 is an object[], and callers must test or cast each item themselves, since
            // base records and dated records can be mixed.
            return ((object[])(results[0]));
        }

        /// <remarks/>
        public void getAllMessagesWithNumberAsync(string domain, int numberOfMessages, string destNumber) {
            // Forwards with a null userState.
            this.getAllMessagesWithNumberAsync(domain, numberOfMessages, destNumber, null);
        }
        
        /// <remarks/>
        public void getAllMessagesWithNumberAsync(string domain, int numberOfMessages, string destNumber, object userState) {
            // Creates this operation's callback once and reuses it after that.
            if ((this.getAllMessagesWithNumberOperationCompleted == null)) {
                this.getAllMessagesWithNumberOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetAllMessagesWithNumberOperationCompleted);
            }
            // Same three arguments in the same order as the blocking call.
            this.InvokeAsync("getAllMessagesWithNumber", new object[] {
                        domain,
                        numberOfMessages,
                        destNumber}, this.getAllMessagesWithNumberOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getAllMessagesWithNumberCompleted only when handlers exist.
        /// </summary>
        private void OngetAllMessagesWithNumberOperationCompleted(object arg) {
            if ((this.getAllMessagesWithNumberCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the untyped result array through unchanged inside the typed args.
                this.getAllMessagesWithNumberCompleted(this, new getAllMessagesWithNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("getMessagesWithNumberReturn")]
        public object[] getMessagesWithNumber(string domain, int numberOfMessages, string destNumber) {
            // Same request shape as getAllMessagesWithNumber but a different remote operation
            // name. Which records each one returns is up to the service.
            object[] results = this.Invoke("getMessagesWithNumber", new object[] {
                        domain,
                        numberOfMessages,
                        destNumber});
            // Returns the untyped array; items need the same per-element type checks as above.
            return ((object[])(results[0]));
        }

        /// <remarks/>
        public void getMessagesWithNumberAsync(string domain, int numberOfMessages, string destNumber) {
            // Forwards with a null userState.
            this.getMessagesWithNumberAsync(domain, numberOfMessages, destNumber, null);
        }
        
        /// <remarks/>
        public void getMessagesWithNumberAsync(string domain, int numberOfMessages, string destNumber, object userState) {
            // One-time creation of the completion callback for this operation.
            if ((this.getMessagesWithNumberOperationCompleted == null)) {
                this.getMessagesWithNumberOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetMessagesWithNumberOperationCompleted);
            }
            // Starts the call without blocking; the reply arrives through the callback.
            this.InvokeAsync("getMessagesWithNumber", new object[] {
                        domain,
                        numberOfMessages,
                        destNumber}, this.getMessagesWithNumberOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getMessagesWithNumberCompleted when subscribed, otherwise drops the outcome.
        /// </summary>
        private void OngetMessagesWithNumberOperationCompleted(object arg) {
            if ((this.getMessagesWithNumberCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed wrapper so handlers read Result, which rethrows any failure.
                this.getMessagesWithNumberCompleted(this, new getMessagesWithNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("getCreditReturn")]
        public float getCredit(string domain) {
            // Only the domain is sent; the reply is a single float.
            object[] results = this.Invoke("getCredit", new object[] {
                        domain});
            // Unboxes element 0 as float, because the reply is decoded against the float return
            // type. A double would make this unbox fail.
            return ((float)(results[0]));
        }

        /// <remarks/>
        public void getCreditAsync(string domain) {
            // Forwards with a null userState.
            this.getCreditAsync(domain, null);
        }
        
        /// <remarks/>
        public void getCreditAsync(string domain, object userState) {
            // Lazily creates and caches this operation's callback.
            if ((this.getCreditOperationCompleted == null)) {
                this.getCreditOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetCreditOperationCompleted);
            }
            // Starts the credit query asynchronously.
            this.InvokeAsync("getCredit", new object[] {
                        domain}, this.getCreditOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getCreditCompleted only when it has subscribers.
        /// </summary>
        private void OngetCreditOperationCompleted(object arg) {
            if ((this.getCreditCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw outcome in getCreditCompletedEventArgs.
                this.getCreditCompleted(this, new getCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("getAllMessagesReturn")]
        public object[] getAllMessages(string domain, int numberOfMessages) {
            // Sends domain and a count, with no number filter; the count is passed through with no
            // range check.
            object[] results = this.Invoke("getAllMessages", new object[] {
                        domain,
                        numberOfMessages});
            // Element 0 is an untyped array whose items may be base or dated records.
            return ((object[])(results[0]));
        }

        /// <remarks/>
        public void getAllMessagesAsync(string domain, int numberOfMessages) {
            // Forwards with a null userState.
            this.getAllMessagesAsync(domain, numberOfMessages, null);
        }
        
        /// <remarks/>
        public void getAllMessagesAsync(string domain, int numberOfMessages, object userState) {
            // One-time creation of the getAllMessages callback.
            if ((this.getAllMessagesOperationCompleted == null)) {
                this.getAllMessagesOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetAllMessagesOperationCompleted);
            }
            // Asynchronous form with the same two arguments.
            this.InvokeAsync("getAllMessages", new object[] {
                        domain,
                        numberOfMessages}, this.getAllMessagesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getAllMessagesCompleted if anyone listens.
        /// </summary>
        private void OngetAllMessagesOperationCompleted(object arg) {
            if ((this.getAllMessagesCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw parts to the typed args unchanged.
                this.getAllMessagesCompleted(this, new getAllMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("getMessagesReturn")]
        public object[] getMessages(string domain, int numberOfMessages) {
            // Same argument shape as getAllMessages; the two differ only in the remote operation
            // they name.
            object[] results = this.Invoke("getMessages", new object[] {
                        domain,
                        numberOfMessages});
            // Returns the untyped array from element 0.
            return ((object[])(results[0]));
        }

        /// <remarks/>
        public void getMessagesAsync(string domain, int numberOfMessages) {
            // Forwards with a null userState.
            this.getMessagesAsync(domain, numberOfMessages, null);
        }
        
        /// <remarks/>
        public void getMessagesAsync(string domain, int numberOfMessages, object userState) {
            // Creates this operation's callback on first use.
            if ((this.getMessagesOperationCompleted == null)) {
                this.getMessagesOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetMessagesOperationCompleted);
            }
            // Starts the call and returns immediately.
            this.InvokeAsync("getMessages", new object[] {
                        domain,
                        numberOfMessages}, this.getMessagesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getMessagesCompleted only with subscribers present.
        /// </summary>
        private void OngetMessagesOperationCompleted(object arg) {
            if ((this.getMessagesCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed wrapper; failures surface when Result is read.
                this.getMessagesCompleted(this, new getMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("enqueueWithGatewayReturn")]
        public long[] enqueueWithGateway(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds, string gateway) {
            // Same nine arguments as enqueue, in the same order, with gateway appended as the
            // tenth. Reordering them would change what the service receives, because RPC arguments
            // are matched by position.
            object[] results = this.Invoke("enqueueWithGateway", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds,
                        gateway});
            // Returns the long[] from element 0, as enqueue does.
            return ((long[])(results[0]));
        }

        /// <remarks/>
        public void enqueueWithGatewayAsync(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds, string gateway) {
            // Forwards all ten arguments plus a null userState.
            this.enqueueWithGatewayAsync(domain, messageBodies, recipientNumbers, senderNumbers, encodings, udhs, messageClasses, priorities, checkingMessageIds, gateway, null);
        }
        
        /// <remarks/>
        public void enqueueWithGatewayAsync(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds, string gateway, object userState) {
            // Separate cached callback, so this operation's completions never reach
            // enqueueCompleted.
            if ((this.enqueueWithGatewayOperationCompleted == null)) {
                this.enqueueWithGatewayOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnenqueueWithGatewayOperationCompleted);
            }
            // The argument list must stay identical to the blocking form, gateway included and
            // last.
            this.InvokeAsync("enqueueWithGateway", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds,
                        gateway}, this.enqueueWithGatewayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises enqueueWithGatewayCompleted only when it has handlers.
        /// </summary>
        private void OnenqueueWithGatewayOperationCompleted(object arg) {
            if ((this.enqueueWithGatewayCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome so Result yields the long[] or rethrows.
                this.enqueueWithGatewayCompleted(this, new enqueueWithGatewayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("getMessageStatusesReturn")]
        public int[] getMessageStatuses(long[] messagesId) {
            // Same input and output types as getRealMessageStatuses but a different remote
            // operation.
            object[] results = this.Invoke("getMessageStatuses", new object[] {
                        messagesId});
            // Unboxes element 0 as int[].
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public void getMessageStatusesAsync(long[] messagesId) {
            // Forwards with a null userState.
            this.getMessageStatusesAsync(messagesId, null);
        }
        
        /// <remarks/>
        public void getMessageStatusesAsync(long[] messagesId, object userState) {
            // Lazily creates this operation's callback.
            if ((this.getMessageStatusesOperationCompleted == null)) {
                this.getMessageStatusesOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetMessageStatusesOperationCompleted);
            }
            // Sends the id array as one argument, asynchronously.
            this.InvokeAsync("getMessageStatuses", new object[] {
                        messagesId}, this.getMessageStatusesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getMessageStatusesCompleted when subscribed.
        /// </summary>
        private void OngetMessageStatusesOperationCompleted(object arg) {
            if ((this.getMessageStatusesCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed args built from the raw completion parts.
                this.getMessageStatusesCompleted(this, new getMessageStatusesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://syrovo.com/soap/SOAPSmsQueue", ResponseNamespace="http://syrovo.com/s" +
            "oap/SOAPSmsQueue")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("getMessageStatusReturn")]
        public int getMessageStatus(long messageId) {
            // Single-id form: one long in, one int out.
            object[] results = this.Invoke("getMessageStatus", new object[] {
                        messageId});
            // Unboxes as int, which matches the declared return type.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void getMessageStatusAsync(long messageId) {
            // Forwards with a null userState.
            this.getMessageStatusAsync(messageId, null);
        }
        
        /// <remarks/>
        public void getMessageStatusAsync(long messageId, object userState) {
            // One-time creation of the getMessageStatus callback.
            if ((this.getMessageStatusOperationCompleted == null)) {
                this.getMessageStatusOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OngetMessageStatusOperationCompleted);
            }
            // Starts the single-status query asynchronously.
            this.InvokeAsync("getMessageStatus", new object[] {
                        messageId}, this.getMessageStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getMessageStatusCompleted only if there are handlers.
        /// </summary>
        private void OngetMessageStatusOperationCompleted(object arg) {
            if ((this.getMessageStatusCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw outcome; Result rethrows on failure or cancellation.
                this.getMessageStatusCompleted(this, new getMessageStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            // Cancels the pending asynchronous call started with this userState. Its completion
            // then reports Cancelled, and reading Result throws.
            base.CancelAsync(userState);
        }
        
        /// <summary>
        /// Decides whether an address counts as a local service for the credential rules. Null or
        /// empty gives false; anything else must parse as an absolute URI, or the Uri constructor
        /// throws.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                // Empty input never counts as local, so an unset base.Url in the constructor or
                // setter never triggers the credential switch.
                return false;
            }
            // For http the Port property falls back to 80 when the address gives none, so a plain
            // localhost address counts as not local.
            System.Uri wsUri = new System.Uri(url);
            // Both tests must pass. Example: localhost on port 8080 gives true; localhost with no
            // port (80) gives false; LOCALHOST on port 1024 gives true, since the comparison
            // ignores case. A loopback IP address gives false, because only the host name is
            // compared.
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", global::System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void enqueueCompletedEventHandler(object sender, enqueueCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void getMessageIdCompletedEventHandler(object sender, getMessageIdCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void getRealMessageStatusesCompletedEventHandler(object sender, getRealMessageStatusesCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getRealMessageStatusesCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply parts for getRealMessageStatuses; index 0 holds the int[] return.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Built only within this assembly, by OngetRealMessageStatusesOperationCompleted.
        /// </summary>
        internal getRealMessageStatusesCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stored without inspection; errors are raised only when Result is read.
            this.results = results;
        }
        
        /// <remarks/>
        public int[] Result {
            get {
                // Throws on cancellation or failure before the cast is attempted.
                this.RaiseExceptionIfNecessary();
                // Unboxes element 0 as int[].
                return ((int[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void getAllMessagesWithNumberCompletedEventHandler(object sender, getAllMessagesWithNumberCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllMessagesWithNumberCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply parts for getAllMessagesWithNumber; index 0 holds an untyped array.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Internal constructor, called from the matching completion handler.
        /// </summary>
        internal getAllMessagesWithNumberCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stored as given; no check runs here.
            this.results = results;
        }
        
        /// <remarks/>
        public object[] Result {
            get {
                // Rethrows a failed or cancelled call before any value is returned.
                this.RaiseExceptionIfNecessary();
                // Returns the untyped array; callers must still type-check each item.
                return ((object[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void getMessagesWithNumberCompletedEventHandler(object sender, getMessagesWithNumberCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMessagesWithNumberCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply parts for getMessagesWithNumber.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Built by OngetMessagesWithNumberOperationCompleted only.
        /// </summary>
        internal getMessagesWithNumberCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Kept for the deferred read in Result.
            this.results = results;
        }
        
        /// <remarks/>
        public object[] Result {
            get {
                // Raises the stored error or the cancellation before returning.
                this.RaiseExceptionIfNecessary();
                // Untyped result array from element 0.
                return ((object[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void getCreditCompletedEventHandler(object sender, getCreditCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getCreditCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply parts for getCredit; index 0 holds a boxed float.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Built by OngetCreditOperationCompleted only.
        /// </summary>
        internal getCreditCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stored without inspection.
            this.results = results;
        }
        
        /// <remarks/>
        public float Result {
            get {
                // Throws instead of returning a default of zero when the call failed or was
                // cancelled.
                this.RaiseExceptionIfNecessary();
                // Unboxes element 0 as float.
                return ((float)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void getAllMessagesCompletedEventHandler(object sender, getAllMessagesCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllMessagesCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply parts for getAllMessages.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Built by OngetAllMessagesOperationCompleted only.
        /// </summary>
        internal getAllMessagesCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stored for the deferred read.
            this.results = results;
        }
        
        /// <remarks/>
        public object[] Result {
            get {
                // Failure or cancellation is rethrown here.
                this.RaiseExceptionIfNecessary();
                // Returns the untyped record array.
                return ((object[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void getMessagesCompletedEventHandler(object sender, getMessagesCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMessagesCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply parts for getMessages.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Built by OngetMessagesOperationCompleted only.
        /// </summary>
        internal getMessagesCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stored as given.
            this.results = results;
        }
        
        /// <remarks/>
        public object[] Result {
            get {
                // Throws before any value is returned if the call did not succeed.
                this.RaiseExceptionIfNecessary();
                // Untyped array from element 0.
                return ((object[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void enqueueWithGatewayCompletedEventHandler(object sender, enqueueWithGatewayCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class enqueueWithGatewayCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply parts for enqueueWithGateway; index 0 holds the long[] return.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Built by OnenqueueWithGatewayOperationCompleted only.
        /// </summary>
        internal enqueueWithGatewayCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stored without inspection.
            this.results = results;
        }
        
        /// <remarks/>
        public long[] Result {
            get {
                // Rethrows failure or cancellation first.
                this.RaiseExceptionIfNecessary();
                // Unboxes element 0 as long[], the same shape enqueue returns.
                return ((long[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void getMessageStatusesCompletedEventHandler(object sender, getMessageStatusesCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMessageStatusesCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply parts for getMessageStatuses.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Built by OngetMessageStatusesOperationCompleted only.
        /// </summary>
        internal getMessageStatusesCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stored for the deferred read.
            this.results = results;
        }
        
        /// <remarks/>
        public int[] Result {
            get {
                // Throws when the call was cancelled or failed.
                this.RaiseExceptionIfNecessary();
                // Unboxes element 0 as int[].
                return ((int[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void getMessageStatusCompletedEventHandler(object sender, getMessageStatusCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMessageStatusCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply parts for getMessageStatus; index 0 holds a single boxed int.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Built by OngetMessageStatusOperationCompleted only.
        /// </summary>
        internal getMessageStatusCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stored as given.
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                // Rethrows failure or cancellation instead of yielding a default of zero.
                this.RaiseExceptionIfNecessary();
                // Unboxes element 0 as int, matching the declared return of getMessageStatus.
                return ((int)(this.results[0]));
            }
        }
    }
}
