using Microsoft.Ccr.Core;
using System;
using System.Xml.Serialization;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;
using Microsoft.Dss.Services.ContractModel;
using Microsoft.Dss.Services.ContractManager;
using Microsoft.Dss.Services.Constructor;


namespace Robotics.Gates.Gate_OR.Proxy
{
    /// <summary>
    /// Gate_OR Operations Port
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [ServicePort()]
    public class Gate_OROperations : PortSet
    {
        /// <summary>
        /// Implicit operator to post an item to its corresponding port
        /// </summary>
        public static implicit operator Port<DsspDefaultLookup>(Gate_OROperations portSet) 
        {
          // A null port set yields a null port instead of throwing, so assigning a null proxy to a
          // typed port variable quietly gives null. The indexer looks up the sub-port by message
          // type, which works only for the seven types passed to the constructor.
          return portSet == null ? null : (Port<DsspDefaultLookup>)portSet[typeof(DsspDefaultLookup)]; 
        }

        /// <summary>
        /// Implicit operator to post an item to its corresponding port
        /// </summary>
        public static implicit operator Port<DsspDefaultDrop>(Gate_OROperations portSet) 
        {
          return portSet == null ? null : (Port<DsspDefaultDrop>)portSet[typeof(DsspDefaultDrop)]; 
        }

        /// <summary>
        /// Implicit operator to post an item to its corresponding port
        /// </summary>
        public static implicit operator Port<HttpGet>(Gate_OROperations portSet) 
        {
          return portSet == null ? null : (Port<HttpGet>)portSet[typeof(HttpGet)]; 
        }

        /// <summary>
        /// Implicit operator to post an item to its corresponding port
        /// </summary>
        public static implicit operator Port<or>(Gate_OROperations portSet) 
        {
          return portSet == null ? null : (Port<or>)portSet[typeof(or)]; 
        }

        /// <summary>
        /// Implicit operator to post an item to its corresponding port
        /// </summary>
        public static implicit operator Port<Get>(Gate_OROperations portSet) 
        {
          return portSet == null ? null : (Port<Get>)portSet[typeof(Get)]; 
        }

        /// <summary>
        /// Implicit operator to post an item to its corresponding port
        /// </summary>
        public static implicit operator Port<Replace>(Gate_OROperations portSet) 
        {
          return portSet == null ? null : (Port<Replace>)portSet[typeof(Replace)]; 
        }

        /// <summary>
        /// Implicit operator to post an item to its corresponding port
        /// </summary>
        public static implicit operator Port<Subscribe>(Gate_OROperations portSet) 
        {
          return portSet == null ? null : (Port<Subscribe>)portSet[typeof(Subscribe)]; 
        }

        /// <summary>
        /// Post DsspDefaultLookup to the Gate_OROperations Port
        /// </summary>
        public void Post(DsspDefaultLookup item)
        {
          // PostUnknownType routes the message by its runtime type to the matching sub-port. Each
          // new operation type needs an entry in the constructor's type list, a Post overload and
          // an implicit operator, or it cannot be delivered.
          base.PostUnknownType(item);
        }

        /// <summary>
        /// Post DsspDefaultDrop to the Gate_OROperations Port
        /// </summary>
        public void Post(DsspDefaultDrop item)
        {
          base.PostUnknownType(item);
        }

        /// <summary>
        /// Post HttpGet to the Gate_OROperations Port
        /// </summary>
        public void Post(HttpGet item)
        {
          base.PostUnknownType(item);
        }

        /// <summary>
        /// Post or to the Gate_OROperations Port
        /// </summary>
        public void Post(or item)
        {
          base.PostUnknownType(item);
        }

        /// <summary>
        /// Post Get to the Gate_OROperations Port
        /// </summary>
        public void Post(Get item)
        {
          base.PostUnknownType(item);
        }

        /// <summary>
        /// Post Replace to the Gate_OROperations Port
        /// </summary>
        public void Post(Replace item)
        {
          base.PostUnknownType(item);
        }

        /// <summary>
        /// Post Subscribe to the Gate_OROperations Port
        /// </summary>
        public void Post(Subscribe item)
        {
          base.PostUnknownType(item);
        }

        /// <summary>
        /// Gate_OROperations Constructor
        /// </summary>
        public Gate_OROperations() : 
                base(typeof(DsspDefaultLookup), typeof(DsspDefaultDrop), typeof(HttpGet), typeof(or), typeof(Get), typeof(Replace), typeof(Subscribe))
        {
        }

        /// <summary>
        /// Every helper below builds the operation message, posts it and hands back its response
        /// port. The reply arrives there later, so the caller must receive on that port to get the
        /// result or a Fault.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            LookupRequestType processMsg = new LookupRequestType();
            DsspDefaultLookup operation = new DsspDefaultLookup(processMsg);
            // The body is complete before posting, because once posted the message can be picked
            // up by a handler on another thread.
            this.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// A null body is replaced with a default request, so a message with a null Body is never
        /// posted. The same rule holds for every body-taking helper here.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            DsspDefaultLookup operation = new DsspDefaultLookup();
            // Body is assigned after the parameterless constructor, where the no-argument helper
            // passes it to the constructor instead. Both routes end with the body set before Post.
            operation.Body = body ?? new LookupRequestType();
            this.Post(operation);
            return operation.ResponsePort;
        }

        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            DropRequestType processMsg = new DropRequestType();
            DsspDefaultDrop operation = new DsspDefaultDrop(processMsg);
            this.Post(operation);
            return operation.ResponsePort;
        }

        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            DsspDefaultDrop operation = new DsspDefaultDrop();
            operation.Body = body ?? new DropRequestType();
            this.Post(operation);
            return operation.ResponsePort;
        }

        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            HttpGetRequestType processMsg = new HttpGetRequestType();
            HttpGet operation = new HttpGet(processMsg);
            this.Post(operation);
            return operation.ResponsePort;
        }

        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            HttpGet operation = new HttpGet();
            operation.Body = body ?? new HttpGetRequestType();
            this.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Sends an or Submit with an empty orRequest. Whatever inputs the gate needs must come
        /// from a caller-built request passed to the overload below.
        /// </summary>
        public virtual DsspResponsePort<orResponse> or()
        {
            orRequest processMsg = new orRequest();
            or operation = new or(processMsg);
            this.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// A null request falls back to a fresh default orRequest, not to the service's current
        /// state.
        /// </summary>
        public virtual DsspResponsePort<orResponse> or(orRequest body)
        {
            or operation = new or();
            operation.Body = body ?? new orRequest();
            this.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Retrieves the current state of the service
        /// </summary>
        public virtual DsspResponsePort<Gate_ORState> Get()
        {
            GetRequestType processMsg = new GetRequestType();
            Get operation = new Get(processMsg);
            this.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Retrieves the current state of the service
        /// </summary>
        public virtual DsspResponsePort<Gate_ORState> Get(GetRequestType body)
        {
            Get operation = new Get();
            operation.Body = body ?? new GetRequestType();
            this.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Sets the current state of the service.
        /// This is raised as an event whenever the state changes.
        /// </summary>
        public virtual DsspResponsePort<DefaultReplaceResponseType> Replace()
        {
            // Posts a freshly constructed Gate_ORState, so calling this without a body asks the
            // service to replace its state with a default one, not to keep the current one.
            Gate_ORState processMsg = new Gate_ORState();
            Replace operation = new Replace(processMsg);
            this.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Sets the current state of the service.
        /// This is raised as an event whenever the state changes.
        /// </summary>
        public virtual DsspResponsePort<DefaultReplaceResponseType> Replace(Gate_ORState body)
        {
            Replace operation = new Replace();
            // A null body is not a no-op. It becomes a default state and still replaces the
            // current state.
            operation.Body = body ?? new Gate_ORState();
            this.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Only the request body gets a default. The notification port is used as given.
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> Subscribe(IPort notificationPort)
        {
            Subscribe operation = new Subscribe();
            operation.Body = new SubscribeRequestType();
            // notificationPort is stored unchecked, even when it is null. Notifications can only
            // be delivered if the caller supplies a real port.
            operation.NotificationPort = notificationPort;
            this.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Same as the overload above but with a caller-supplied request. A null request becomes a
        /// default SubscribeRequestType, while a null notificationPort is still passed through
        /// unchanged.
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> Subscribe(SubscribeRequestType body, IPort notificationPort)
        {
            Subscribe operation = new Subscribe();
            operation.Body = body ?? new SubscribeRequestType();
            operation.NotificationPort = notificationPort;
            this.Post(operation);
            return operation.ResponsePort;
        }

    }

    /// <summary>
    /// or
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class or : Submit<orRequest, DsspResponsePort<orResponse>>
    {
        /// <summary>
        /// or Constructor
        /// </summary>
        public or()
        {
        }

        /// <summary>
        /// or Constructor
        /// </summary>
        public or(orRequest body) : 
                base(body)
        {
        }

        /// <summary>
        /// or Constructor
        /// </summary>
        public or(orRequest body, DsspResponsePort<orResponse> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// Get
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [System.ComponentModel.Description("Retrieves the current state of the service")]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, DsspResponsePort<Gate_ORState>>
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
        public Get(GetRequestType body, DsspResponsePort<Gate_ORState> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// Replace
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [System.ComponentModel.Description("Sets the current state of the service.\nThis is raised as an event whenever the state changes.")]
    public class Replace : Microsoft.Dss.ServiceModel.Dssp.Replace<Gate_ORState, DsspResponsePort<DefaultReplaceResponseType>>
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
        public Replace(Gate_ORState body) : 
                base(body)
        {
        }

        /// <summary>
        /// Replace Constructor
        /// </summary>
        public Replace(Gate_ORState body, DsspResponsePort<DefaultReplaceResponseType> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// Subscribe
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
