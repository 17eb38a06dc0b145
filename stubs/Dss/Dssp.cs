// Stand-in for the DSS runtime of Microsoft Robotics Developer Studio, which no package registry
// serves: the DSSP operations, their request and response types, and the attributes that the Gates
// services and proxies are marked with. Only what those files call, written from their callers.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Dss;

namespace W3C.Soap
{
    /// <summary>
    /// The failure answer to an operation
    /// </summary>
    public class Fault
    {
        public Fault(string reason)
        {
            Reason = reason;
        }

        public string Reason { get; private set; }

        public override string ToString()
        {
            return Reason;
        }
    }
}

namespace Microsoft.Dss.Core
{
    public interface IDssSerializable
    {
        void CopyTo(IDssSerializable target);
        void Serialize(BinaryWriter writer);
        object Deserialize(BinaryReader reader);
    }
}

namespace Microsoft.Dss.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ContractAttribute : Attribute
    {
        public ContractAttribute(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; private set; }
    }

    /// <summary>
    /// Marks the service's operations port; its path names the service
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
    public class ServicePortAttribute : Attribute
    {
        public ServicePortAttribute()
        {
        }

        public ServicePortAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public bool AllowMultipleInstances { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class PartnerAttribute : Attribute
    {
        /// <summary>
        /// The name argument is ignored in this stub, unlike the DSS runtime, whose
        /// PartnerAttribute keeps it as the partner's name.
        /// </summary>
        public PartnerAttribute(string name)
        {
        }

        public string Contract { get; set; }

        public PartnerCreationPolicy CreationPolicy { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class InitialStatePartnerAttribute : Attribute
    {
        public bool Optional { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DataContractAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the properties that cross between a proxy and its service
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DataMemberAttribute : Attribute
    {
        public bool IsRequired { get; set; }
    }
}

namespace Microsoft.Dss.Core.DsspHttp
{
    public class HttpGetRequestType
    {
    }

    public class HttpResponseType
    {
        public HttpResponseType(object body)
        {
            Body = body;
        }

        public object Body { get; private set; }
    }

    public class HttpGet : DsspOperation<HttpGetRequestType, PortSet<HttpResponseType, Fault>>
    {
        public HttpGet()
        {
        }

        public HttpGet(HttpGetRequestType body) : base(body)
        {
        }
    }
}

namespace Microsoft.Dss.ServiceModel.Dssp
{
    public enum PartnerCreationPolicy
    {
        /// <summary>
        /// This stub has only CreateAlways, while the DSS runtime's PartnerCreationPolicy also
        /// offers other policies such as UseExisting.
        /// </summary>
        CreateAlways
    }

    /// <summary>
    /// An operation: a request body and the port that its answer comes back on
    /// </summary>
    public abstract class DsspOperation
    {
        internal abstract object UntypedBody { get; set; }

        internal abstract Type BodyType { get; }

        internal abstract PortSet UntypedResponsePort { get; }
    }

    public class DsspOperation<TBody, TResponse> : DsspOperation
        where TResponse : PortSet, new()
    {
        public DsspOperation() : this(default(TBody))
        {
        }

        public DsspOperation(TBody body) : this(body, new TResponse())
        {
        }

        public DsspOperation(TBody body, TResponse responsePort)
        {
            Body = body;
            ResponsePort = responsePort;
        }

        public TBody Body { get; set; }

        public TResponse ResponsePort { get; private set; }

        internal override object UntypedBody
        {
            get { return Body; }
            set { Body = (TBody)value; }
        }

        internal override Type BodyType
        {
            get { return typeof(TBody); }
        }

        internal override PortSet UntypedResponsePort
        {
            get { return ResponsePort; }
        }
    }

    public class Submit<TBody, TResponse> : DsspOperation<TBody, TResponse>
        where TResponse : PortSet, new()
    {
        public Submit()
        {
        }

        public Submit(TBody body) : base(body)
        {
        }

        public Submit(TBody body, TResponse responsePort) : base(body, responsePort)
        {
        }
    }

    public class Get<TBody, TResponse> : DsspOperation<TBody, TResponse>
        where TResponse : PortSet, new()
    {
        public Get()
        {
        }

        public Get(TBody body) : base(body)
        {
        }

        public Get(TBody body, TResponse responsePort) : base(body, responsePort)
        {
        }
    }

    public class Replace<TBody, TResponse> : DsspOperation<TBody, TResponse>
        where TResponse : PortSet, new()
    {
        public Replace()
        {
        }

        public Replace(TBody body) : base(body)
        {
        }

        public Replace(TBody body, TResponse responsePort) : base(body, responsePort)
        {
        }
    }

    internal interface ISubscribe
    {
        IPort NotificationPort { get; }
    }

    public class Subscribe<TBody, TResponse> : DsspOperation<TBody, TResponse>, ISubscribe
        where TResponse : PortSet, new()
    {
        public Subscribe()
        {
        }

        public Subscribe(TBody body) : base(body)
        {
        }

        public Subscribe(TBody body, TResponse responsePort) : base(body, responsePort)
        {
        }

        /// <summary>
        /// The port that the subscriber's notifications are posted to
        /// </summary>
        public IPort NotificationPort { get; set; }
    }

    public class DsspDefaultLookup : DsspOperation<LookupRequestType, PortSet<LookupResponse, Fault>>
    {
        public DsspDefaultLookup()
        {
        }

        public DsspDefaultLookup(LookupRequestType body) : base(body)
        {
        }
    }

    public class DsspDefaultDrop : DsspOperation<DropRequestType, PortSet<DefaultDropResponseType, Fault>>
    {
        public DsspDefaultDrop()
        {
        }

        public DsspDefaultDrop(DropRequestType body) : base(body)
        {
        }
    }

    public class DsspResponsePort<T> : PortSet<T, Fault>
    {
    }

    public class LookupRequestType
    {
    }

    public class DropRequestType
    {
    }

    public class GetRequestType
    {
    }

    public class SubscribeRequestType
    {
        /// <summary>
        /// The name that the subscriber's notifications are sent to
        /// </summary>
        public string Subscriber { get; set; }
    }

    public class SubscribeResponseType
    {
    }

    public class DefaultReplaceResponseType
    {
        public static readonly DefaultReplaceResponseType Instance = new DefaultReplaceResponseType();
    }

    public class DefaultDropResponseType
    {
        public static readonly DefaultDropResponseType Instance = new DefaultDropResponseType();
    }

    public class PartnerType
    {
    }

    public class ServiceInfoType
    {
        public ServiceInfoType(string contract, string service)
        {
            Contract = contract;
            Service = service;
        }

        public string Contract { get; private set; }

        public string Service { get; private set; }

        public List<PartnerType> PartnerList { get; set; }
    }

    public class LookupResponse : ServiceInfoType
    {
        public LookupResponse(string contract, string service) : base(contract, service)
        {
        }
    }

    public class CreateResponse
    {
        public CreateResponse(string service)
        {
            Service = service;
        }

        /// <summary>
        /// The name of the created service
        /// </summary>
        public string Service { get; private set; }
    }

    /// <summary>
    /// What a service is constructed with: the node that it runs in and the name it has there
    /// </summary>
    public class DsspServiceCreationPort
    {
        internal DsspServiceCreationPort(Node node, string service)
        {
            Node = node;
            Service = service;
        }

        internal Node Node { get; private set; }

        internal string Service { get; private set; }
    }
}
