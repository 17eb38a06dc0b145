using Microsoft.Ccr.Core;
using System.Xml.Serialization;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;

namespace Robotics.Gates.Gate_XOR.Proxy
{
    /// <summary>
    /// Gate_XOR Operations Port
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [ServicePort()]
    public class Gate_XOROperations : PortSet
    {
        /// <summary>
        /// Gate_XOROperations DsspDefaultLookup Port
        /// </summary>
        public static implicit operator Port<DsspDefaultLookup>(Gate_XOROperations portSet)
        {
            // A null port set converts to null. Otherwise the child port registered for this type
            // is returned.
            return portSet == null ? null : (Port<DsspDefaultLookup>)portSet[typeof(DsspDefaultLookup)];
        }

        /// <summary>
        /// Gate_XOROperations DsspDefaultDrop Port
        /// </summary>
        public static implicit operator Port<DsspDefaultDrop>(Gate_XOROperations portSet)
        {
            return portSet == null ? null : (Port<DsspDefaultDrop>)portSet[typeof(DsspDefaultDrop)];
        }

        /// <summary>
        /// Gate_XOROperations HttpGet Port
        /// </summary>
        public static implicit operator Port<HttpGet>(Gate_XOROperations portSet)
        {
            return portSet == null ? null : (Port<HttpGet>)portSet[typeof(HttpGet)];
        }

        /// <summary>
        /// Gate_XOROperations xor Port
        /// </summary>
        public static implicit operator Port<xor>(Gate_XOROperations portSet)
        {
            // The xor port exists only because xor is in the constructor's type list. Removing it
            // there breaks this cast.
            return portSet == null ? null : (Port<xor>)portSet[typeof(xor)];
        }

        /// <summary>
        /// Gate_XOROperations Get Port
        /// </summary>
        public static implicit operator Port<Get>(Gate_XOROperations portSet)
        {
            return portSet == null ? null : (Port<Get>)portSet[typeof(Get)];
        }

        /// <summary>
        /// Gate_XOROperations Replace Port
        /// </summary>
        public static implicit operator Port<Replace>(Gate_XOROperations portSet)
        {
            return portSet == null ? null : (Port<Replace>)portSet[typeof(Replace)];
        }

        /// <summary>
        /// Gate_XOROperations Subscribe Port
        /// </summary>
        public static implicit operator Port<Subscribe>(Gate_XOROperations portSet)
        {
            return portSet == null ? null : (Port<Subscribe>)portSet[typeof(Subscribe)];
        }

        /// <summary>
        /// Post DsspDefaultLookup
        /// </summary>
        public void Post(DsspDefaultLookup item)
        {
            // Routes by the item's runtime type to the matching child port. The typed overloads
            // limit accepted types at compile time.
            base.PostUnknownType(item);
        }

        /// <summary>
        /// Post DsspDefaultDrop
        /// </summary>
        public void Post(DsspDefaultDrop item)
        {
            base.PostUnknownType(item);
        }

        /// <summary>
        /// Post HttpGet
        /// </summary>
        public void Post(HttpGet item)
        {
            base.PostUnknownType(item);
        }

        /// <summary>
        /// Post xor
        /// </summary>
        public void Post(xor item)
        {
            base.PostUnknownType(item);
        }

        /// <summary>
        /// Post Get
        /// </summary>
        public void Post(Get item)
        {
            base.PostUnknownType(item);
        }

        /// <summary>
        /// Post Replace
        /// </summary>
        public void Post(Replace item)
        {
            base.PostUnknownType(item);
        }

        /// <summary>
        /// Post Subscribe
        /// </summary>
        public void Post(Subscribe item)
        {
            base.PostUnknownType(item);
        }

        /// <summary>
        /// Gate_XOROperations Constructor
        /// </summary>
        public Gate_XOROperations() :
                base(typeof(DsspDefaultLookup), typeof(DsspDefaultDrop), typeof(HttpGet), typeof(xor), typeof(Get), typeof(Replace), typeof(Subscribe))
        {
        }

        /// <summary>
        /// Gate_XOR DsspDefaultLookup
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // Delegates to the virtual body overload, so overriding that overload also changes
            // this one.
            return DsspDefaultLookup(new LookupRequestType());
        }

        /// <summary>
        /// Gate_XOR DsspDefaultLookup
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            // A null body becomes a default request. The body goes to the constructor rather than
            // being assigned afterwards.
            DsspDefaultLookup op = new DsspDefaultLookup(body ?? new LookupRequestType());
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Gate_XOR DsspDefaultDrop
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            // Sends a default Drop request through the body overload.
            return DsspDefaultDrop(new DropRequestType());
        }

        /// <summary>
        /// Gate_XOR DsspDefaultDrop
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            DsspDefaultDrop op = new DsspDefaultDrop(body ?? new DropRequestType());
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Gate_XOR HttpGet
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            // Sends a default HttpGet request through the body overload.
            return HttpGet(new HttpGetRequestType());
        }

        /// <summary>
        /// Gate_XOR HttpGet
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            HttpGet op = new HttpGet(body ?? new HttpGetRequestType());
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Gate_XOR xor
        /// </summary>
        public virtual DsspResponsePort<xorResponse> xor()
        {
            // Sends a default xorRequest through the body overload, so the null handling there
            // applies here too.
            return xor(new xorRequest());
        }

        /// <summary>
        /// Gate_XOR xor
        /// </summary>
        public virtual DsspResponsePort<xorResponse> xor(xorRequest body)
        {
            // A null body is replaced with a new xorRequest. The reply is an xorResponse or a
            // Fault on the returned port.
            xor op = new xor(body ?? new xorRequest());
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Retrieves the current state of the service
        /// </summary>
        public virtual DsspResponsePort<Gate_XORState> Get()
        {
            // Sends a default GetRequestType through the body overload.
            return Get(new GetRequestType());
        }

        /// <summary>
        /// Retrieves the current state of the service
        /// </summary>
        public virtual DsspResponsePort<Gate_XORState> Get(GetRequestType body)
        {
            Get op = new Get(body ?? new GetRequestType());
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Sets the current state of the service.
        /// This is raised as an event whenever the state changes.
        /// </summary>
        public virtual DsspResponsePort<DefaultReplaceResponseType> Replace()
        {
            // Replaces the service state with a freshly constructed one through the body overload.
            return Replace(new Gate_XORState());
        }

        /// <summary>
        /// Sets the current state of the service.
        /// This is raised as an event whenever the state changes.
        /// </summary>
        public virtual DsspResponsePort<DefaultReplaceResponseType> Replace(Gate_XORState body)
        {
            // A null state is never sent. A default state object takes its place.
            Replace op = new Replace(body ?? new Gate_XORState());
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Gate_XOR Subscribe
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> Subscribe(IPort notificationPort)
        {
            // Routes a default subscribe request through the two-argument overload.
            return Subscribe(new SubscribeRequestType(), notificationPort);
        }

        /// <summary>
        /// Gate_XOR Subscribe
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> Subscribe(SubscribeRequestType body, IPort notificationPort)
        {
            // NotificationPort is set after construction and before Post, so the message is
            // complete before it is queued.
            Subscribe op = new Subscribe(body ?? new SubscribeRequestType());
            // The notification port is stored as given and is not checked for null here.
            op.NotificationPort = notificationPort;
            this.Post(op);
            return op.ResponsePort;
        }
    }

    /// <summary>
    /// Gate_XOR xor Operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class xor : Submit<xorRequest, DsspResponsePort<xorResponse>>
    {
        /// <summary>
        /// xor Constructor
        /// </summary>
        public xor()
        {
        }

        /// <summary>
        /// xor Constructor
        /// </summary>
        public xor(xorRequest body) :
                base(body)
        {
        }

        /// <summary>
        /// xor Constructor
        /// </summary>
        public xor(xorRequest body, DsspResponsePort<xorResponse> responsePort) :
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// Gate_XOR Get Operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [System.ComponentModel.Description("Retrieves the current state of the service")]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, DsspResponsePort<Gate_XORState>>
    {
        /// <summary>
        /// Get Constructor
        /// </summary>
        public Get()
        {
        }

        /// <summary>
        /// Get Constructor
        /// </summary>
        public Get(GetRequestType body) :
                base(body)
        {
        }

        /// <summary>
        /// Get Constructor
        /// </summary>
        public Get(GetRequestType body, DsspResponsePort<Gate_XORState> responsePort) :
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// Gate_XOR Replace Operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [System.ComponentModel.Description("Sets the current state of the service.\nThis is raised as an event whenever the state changes.")]
    public class Replace : Microsoft.Dss.ServiceModel.Dssp.Replace<Gate_XORState, DsspResponsePort<DefaultReplaceResponseType>>
    {
        /// <summary>
        /// Replace Constructor
        /// </summary>
        public Replace()
        {
        }

        /// <summary>
        /// Replace Constructor
        /// </summary>
        public Replace(Gate_XORState body) :
                base(body)
        {
        }

        /// <summary>
        /// Replace Constructor
        /// </summary>
        public Replace(Gate_XORState body, DsspResponsePort<DefaultReplaceResponseType> responsePort) :
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// Gate_XOR Subscribe Operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Subscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<SubscribeRequestType, DsspResponsePort<SubscribeResponseType>>
    {
        /// <summary>
        /// Subscribe Constructor
        /// </summary>
        public Subscribe()
        {
        }

        /// <summary>
        /// Subscribe Constructor
        /// </summary>
        public Subscribe(SubscribeRequestType body) :
                base(body)
        {
        }

        /// <summary>
        /// Subscribe Constructor
        /// </summary>
        public Subscribe(SubscribeRequestType body, DsspResponsePort<SubscribeResponseType> responsePort) :
                base(body, responsePort)
        {
        }
    }
}
