/*
 * Client-side port set for the inverter gate service. It groups one CCR port per message type the
 * service accepts (lookup, drop, HTTP GET, invert, state get, state replace and subscribe), so a
 * caller can hold a single object and still post strongly typed messages. Each helper method
 * builds a request body, wraps it in the matching operation message, posts it through the typed
 * Post overloads and hands back that message's response port. Results and faults therefore arrive
 * later on that port rather than as return values. The implicit conversions let the same object be
 * passed where a single typed port is expected, and the classes at the end are the message types
 * these ports carry.
 */
namespace Robotics.Gates.Gate_Inverter.Proxy {
    
    
    /// <summary>
    /// Gate_InverterOperations Port.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    [global::Microsoft.Dss.Core.Attributes.ServicePortAttribute()]
    public class Gate_InverterOperations : global::Microsoft.Ccr.Core.PortSet
    {
        
        /// <summary>
        /// Implicit conversion to port <see cref="Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup"/>.
        /// </summary>
        /// <param name="portSet">Port collection.</param>
        public static implicit operator global::Microsoft.Ccr.Core.Port<global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup>(Gate_InverterOperations portSet)
        {
            // Looks up the inner port by message type through the PortSet indexer and casts it to
            // the typed port. A null port set converts to null rather than throwing, and every
            // conversion below follows this same pattern for its own type.
            return portSet == null ? null : (global::Microsoft.Ccr.Core.Port<global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup>)portSet[typeof(global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup)];
        }
        
        /// <summary>
        /// Implicit conversion to port <see cref="Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop"/>.
        /// </summary>
        /// <param name="portSet">Port collection.</param>
        public static implicit operator global::Microsoft.Ccr.Core.Port<global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop>(Gate_InverterOperations portSet)
        {
            // Same lookup as above, keyed on the drop message type.
            return portSet == null ? null : (global::Microsoft.Ccr.Core.Port<global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop>)portSet[typeof(global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop)];
        }
        
        /// <summary>
        /// Implicit conversion to port <see cref="Microsoft.Dss.Core.DsspHttp.HttpGet"/>.
        /// </summary>
        /// <param name="portSet">Port collection.</param>
        public static implicit operator global::Microsoft.Ccr.Core.Port<global::Microsoft.Dss.Core.DsspHttp.HttpGet>(Gate_InverterOperations portSet)
        {
            return portSet == null ? null : (global::Microsoft.Ccr.Core.Port<global::Microsoft.Dss.Core.DsspHttp.HttpGet>)portSet[typeof(global::Microsoft.Dss.Core.DsspHttp.HttpGet)];
        }
        
        /// <summary>
        /// Implicit conversion to port <see cref="Robotics.Gates.Gate_Inverter.Proxy.invert"/>.
        /// </summary>
        /// <param name="portSet">Port collection.</param>
        public static implicit operator global::Microsoft.Ccr.Core.Port<Robotics.Gates.Gate_Inverter.Proxy.invert>(Gate_InverterOperations portSet)
        {
            return portSet == null ? null : (global::Microsoft.Ccr.Core.Port<Robotics.Gates.Gate_Inverter.Proxy.invert>)portSet[typeof(Robotics.Gates.Gate_Inverter.Proxy.invert)];
        }
        
        /// <summary>
        /// Implicit conversion to port <see cref="Robotics.Gates.Gate_Inverter.Proxy.Get"/>.
        /// </summary>
        /// <param name="portSet">Port collection.</param>
        public static implicit operator global::Microsoft.Ccr.Core.Port<Robotics.Gates.Gate_Inverter.Proxy.Get>(Gate_InverterOperations portSet)
        {
            return portSet == null ? null : (global::Microsoft.Ccr.Core.Port<Robotics.Gates.Gate_Inverter.Proxy.Get>)portSet[typeof(Robotics.Gates.Gate_Inverter.Proxy.Get)];
        }
        
        /// <summary>
        /// Implicit conversion to port <see cref="Robotics.Gates.Gate_Inverter.Proxy.Replace"/>.
        /// </summary>
        /// <param name="portSet">Port collection.</param>
        public static implicit operator global::Microsoft.Ccr.Core.Port<Robotics.Gates.Gate_Inverter.Proxy.Replace>(Gate_InverterOperations portSet)
        {
            return portSet == null ? null : (global::Microsoft.Ccr.Core.Port<Robotics.Gates.Gate_Inverter.Proxy.Replace>)portSet[typeof(Robotics.Gates.Gate_Inverter.Proxy.Replace)];
        }
        
        /// <summary>
        /// Implicit conversion to port <see cref="Robotics.Gates.Gate_Inverter.Proxy.Subscribe"/>.
        /// </summary>
        /// <param name="portSet">Port collection.</param>
        public static implicit operator global::Microsoft.Ccr.Core.Port<Robotics.Gates.Gate_Inverter.Proxy.Subscribe>(Gate_InverterOperations portSet)
        {
            return portSet == null ? null : (global::Microsoft.Ccr.Core.Port<Robotics.Gates.Gate_Inverter.Proxy.Subscribe>)portSet[typeof(Robotics.Gates.Gate_Inverter.Proxy.Subscribe)];
        }
        
        /// <summary>
        /// Each Post overload only fixes the parameter type at compile time. PostUnknownType then
        /// routes the item to the inner port matching its type, so these overloads line up
        /// one-to-one with the types registered in the constructor.
        /// </summary>
        public void Post(global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup item)
        {
            PostUnknownType(item);
        }
        
        public void Post(global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop item)
        {
            PostUnknownType(item);
        }
        
        public void Post(global::Microsoft.Dss.Core.DsspHttp.HttpGet item)
        {
            PostUnknownType(item);
        }
        
        public void Post(Robotics.Gates.Gate_Inverter.Proxy.invert item)
        {
            PostUnknownType(item);
        }
        
        public void Post(Robotics.Gates.Gate_Inverter.Proxy.Get item)
        {
            PostUnknownType(item);
        }
        
        public void Post(Robotics.Gates.Gate_Inverter.Proxy.Replace item)
        {
            PostUnknownType(item);
        }
        
        public void Post(Robotics.Gates.Gate_Inverter.Proxy.Subscribe item)
        {
            PostUnknownType(item);
        }
        
        /// <summary>
        /// Registers the seven message types with the base PortSet, which creates an inner port for
        /// each. This list, the Post overloads and the implicit conversions all name the same seven
        /// types, so adding an operation means touching all three places.
        /// </summary>
        public Gate_InverterOperations() : 
                base(typeof(global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup),
                    typeof(global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop),
                    typeof(global::Microsoft.Dss.Core.DsspHttp.HttpGet),
                    typeof(Robotics.Gates.Gate_Inverter.Proxy.invert),
                    typeof(Robotics.Gates.Gate_Inverter.Proxy.Get),
                    typeof(Robotics.Gates.Gate_Inverter.Proxy.Replace),
                    typeof(Robotics.Gates.Gate_Inverter.Proxy.Subscribe)) {
        }
        
        /// <summary>
        /// DsspDefaultLookup operation.
        /// </summary>
        public virtual global::Microsoft.Ccr.Core.PortSet<global::Microsoft.Dss.ServiceModel.Dssp.LookupResponse, global::W3C.Soap.Fault> DsspDefaultLookup() {
            // The parameterless form always sends a freshly constructed, empty lookup request. The
            // returned port later carries either a LookupResponse or a Fault.
            global::Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new global::Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup op = new global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual global::Microsoft.Ccr.Core.PortSet<global::Microsoft.Dss.ServiceModel.Dssp.LookupResponse, global::W3C.Soap.Fault> DsspDefaultLookup(global::Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body) {
            global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup op = new global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup();
            // A null body is replaced by a new default request, so passing null behaves like the
            // parameterless overload. A non-null body is attached as given.
            op.Body = body != null ? body : new global::Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// DsspDefaultDrop operation.
        /// </summary>
        public virtual global::Microsoft.Ccr.Core.PortSet<global::Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType, global::W3C.Soap.Fault> DsspDefaultDrop() {
            // Builds an empty drop request and posts it; the returned port receives a
            // DefaultDropResponseType on success or a Fault.
            global::Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new global::Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop op = new global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual global::Microsoft.Ccr.Core.PortSet<global::Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType, global::W3C.Soap.Fault> DsspDefaultDrop(global::Microsoft.Dss.ServiceModel.Dssp.DropRequestType body) {
            global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop op = new global::Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop();
            // Same null-to-default substitution as the lookup overload, so a null DropRequestType
            // still produces a complete drop message.
            op.Body = body != null ? body : new global::Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// HttpGet operation.
        /// </summary>
        public virtual global::Microsoft.Ccr.Core.PortSet<global::Microsoft.Dss.Core.DsspHttp.HttpResponseType, global::W3C.Soap.Fault> HttpGet() {
            // Posts an HTTP GET with a default request body; the response port later carries the
            // HttpResponseType or a Fault.
            global::Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body = new global::Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            global::Microsoft.Dss.Core.DsspHttp.HttpGet op = new global::Microsoft.Dss.Core.DsspHttp.HttpGet(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual global::Microsoft.Ccr.Core.PortSet<global::Microsoft.Dss.Core.DsspHttp.HttpResponseType, global::W3C.Soap.Fault> HttpGet(global::Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body) {
            global::Microsoft.Dss.Core.DsspHttp.HttpGet op = new global::Microsoft.Dss.Core.DsspHttp.HttpGet();
            // A null HttpGetRequestType is swapped for a new default one before posting.
            op.Body = body != null ? body : new global::Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// invert operation.
        /// </summary>
        public virtual global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Robotics.Gates.Gate_Inverter.Proxy.invertResponse> invert() {
            // Sends an invert whose new invertRequest keeps its default field values. The outcome
            // is read from the invertResponse that arrives on the returned port, not from this
            // call.
            global::Robotics.Gates.Gate_Inverter.Proxy.invertRequest body = new global::Robotics.Gates.Gate_Inverter.Proxy.invertRequest();
            global::Robotics.Gates.Gate_Inverter.Proxy.invert op = new global::Robotics.Gates.Gate_Inverter.Proxy.invert(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Robotics.Gates.Gate_Inverter.Proxy.invertResponse> invert(global::Robotics.Gates.Gate_Inverter.Proxy.invertRequest body) {
            global::Robotics.Gates.Gate_Inverter.Proxy.invert op = new global::Robotics.Gates.Gate_Inverter.Proxy.invert();
            // Callers who need specific input values build the invertRequest themselves and pass
            // it here; null falls back to the same default request as the parameterless invert.
            op.Body = body != null ? body : new global::Robotics.Gates.Gate_Inverter.Proxy.invertRequest();
            Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Get operation.
        /// </summary>
        public virtual global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Gate_InverterState> Get() {
            // Requests the current Gate_InverterState with a default GetRequestType; the state, or
            // a Fault, arrives on the returned port.
            global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            global::Robotics.Gates.Gate_Inverter.Proxy.Get op = new global::Robotics.Gates.Gate_Inverter.Proxy.Get(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Gate_InverterState> Get(global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) {
            global::Robotics.Gates.Gate_Inverter.Proxy.Get op = new global::Robotics.Gates.Gate_Inverter.Proxy.Get();
            // Null handling matches the other overloads: a new GetRequestType is used in its
            // place.
            op.Body = body != null ? body : new global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Replace operation.
        /// </summary>
        public virtual global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType> Replace() {
            // Without an argument, the message carries a newly constructed Gate_InverterState with
            // its default values as the replacement state.
            Gate_InverterState body = new Gate_InverterState();
            Robotics.Gates.Gate_Inverter.Proxy.Replace op = new Robotics.Gates.Gate_Inverter.Proxy.Replace(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType> Replace(Gate_InverterState body) {
            Robotics.Gates.Gate_Inverter.Proxy.Replace op = new Robotics.Gates.Gate_Inverter.Proxy.Replace();
            // A null state is replaced by a new Gate_InverterState, making Replace(null) send the
            // same thing as Replace().
            op.Body = body != null ? body : new Gate_InverterState();
            Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Subscribe operation.
        /// </summary>
        public virtual global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType> Subscribe(global::Microsoft.Ccr.Core.IPort notificationPort) {
            // Always uses a new default SubscribeRequestType; the two-argument overload is the way
            // to send a custom request.
            global::Robotics.Gates.Gate_Inverter.Proxy.Subscribe op = new Robotics.Gates.Gate_Inverter.Proxy.Subscribe();
            op.Body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            // The notification port is attached as given, with no null check. It is kept separate
            // from the returned response port, which only carries the SubscribeResponseType or a
            // Fault for the subscribe request itself.
            op.NotificationPort = notificationPort;
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType> Subscribe(global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, global::Microsoft.Ccr.Core.IPort notificationPort) {
            global::Robotics.Gates.Gate_Inverter.Proxy.Subscribe op = new Robotics.Gates.Gate_Inverter.Proxy.Subscribe();
            // Only the body gets the null-to-default substitution; notificationPort is passed
            // through unchanged even when it is null.
            op.Body = body != null ? body : new global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            op.NotificationPort = notificationPort;
            Post(op);
            return op.ResponsePort;
        }
    }
    
    /// <summary>
    /// invert Port.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class invert : global::Microsoft.Dss.ServiceModel.Dssp.Submit<invertRequest, global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<invertResponse>> {
        
        /// <summary>
        /// The parameterless form leaves Body to be set afterwards, as the invert(body) helper
        /// above does.
        /// </summary>
        public invert() {
        }
        
        /// <summary>
        /// Used by the parameterless invert() helper to attach its default request at construction.
        /// </summary>
        public invert(invertRequest body) : 
                base(body) {
        }
        
        /// <summary>
        /// Lets a caller supply the port on which the invertResponse or Fault is delivered, for
        /// example to share one port across several requests.
        /// </summary>
        public invert(invertRequest body, global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<invertResponse> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Retrieves the current state of the service
    /// </summary>
    [global::System.ComponentModel.DescriptionAttribute("Retrieves the current state of the service")]
    [global::System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Get : global::Microsoft.Dss.ServiceModel.Dssp.Get<global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType, global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Gate_InverterState>> {
        
        /// <summary>
        /// Get is the state query message: its body is the standard GetRequestType and its reply is
        /// the whole Gate_InverterState.
        /// </summary>
        public Get() {
        }
        
        public Get(global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) : 
                base(body) {
        }
        
        /// <summary>
        /// Same as the invert form: the caller chooses the port that receives the state or Fault.
        /// </summary>
        public Get(global::Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Gate_InverterState> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Sets the current state of the service.
    /// This is raised as an event whenever the state changes.
    /// </summary>
    [global::System.ComponentModel.DescriptionAttribute("Sets the current state of the service.\nThis is raised as an event whenever t" +
        "he state changes.")]
    [global::System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Replace : global::Microsoft.Dss.ServiceModel.Dssp.Replace<Gate_InverterState, global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType>> {
        
        /// <summary>
        /// Replace carries a complete Gate_InverterState as its body and is answered with a
        /// DefaultReplaceResponseType.
        /// </summary>
        public Replace() {
        }
        
        public Replace(Gate_InverterState body) : 
                base(body) {
        }
        
        /// <summary>
        /// Caller-supplied response port form, mirroring the other message classes.
        /// </summary>
        public Replace(Gate_InverterState body, global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Subscribe Port.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Subscribe : global::Microsoft.Dss.ServiceModel.Dssp.Subscribe<global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType, global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType>> {
        
        /// <summary>
        /// None of these constructors takes a notification port, which is why the Subscribe helpers
        /// above set NotificationPort after construction.
        /// </summary>
        public Subscribe() {
        }
        
        public Subscribe(global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body) : 
                base(body) {
        }
        
        /// <summary>
        /// Caller-supplied response port form, as in the other message classes.
        /// </summary>
        public Subscribe(global::Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType> responsePort) : 
                base(body, responsePort) {
        }
    }
}
