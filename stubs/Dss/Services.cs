// Stand-in for the DSS runtime of Microsoft Robotics Developer Studio, which no package registry
// serves: the constructor service's port, the contract summaries, and the subscription manager that
// keeps a service's subscribers. Only what the Gates services and proxies call, written from them.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.ContractModel;
using Dss;

namespace Microsoft.Dss.Services.Constructor
{
    public class ConstructorPort : Port<Create>
    {
    }

    /// <summary>
    /// Asks the constructor to create the service of the contract named in the body
    /// </summary>
    public class Create : DsspOperation<ServiceInfoType, DsspResponsePort<CreateResponse>>
    {
        public Create(ServiceInfoType body, DsspResponsePort<CreateResponse> responsePort) : base(body, responsePort)
        {
        }
    }
}

namespace Microsoft.Dss.Services.ContractModel
{
    public class ServiceSummary
    {
        public string Contract { get; set; }
    }
}

namespace Microsoft.Dss.Services.ContractManager
{
    public class ServiceSummaryLoader
    {
        /// <summary>
        /// One summary for each contract class of the assembly: a class Contract with a constant Identifier
        /// </summary>
        public List<ServiceSummary> GetServiceSummaries(Assembly assembly)
        {
            List<ServiceSummary> summaries = new List<ServiceSummary>();
            foreach (Type type in assembly.GetTypes())
            {
                FieldInfo identifier = type.GetField("Identifier");
                if (type.Name == "Contract" && identifier != null && identifier.IsLiteral)
                {
                    ServiceSummary summary = new ServiceSummary();
                    summary.Contract = (string)identifier.GetRawConstantValue();
                    summaries.Add(summary);
                }
            }
            return summaries;
        }
    }
}

namespace Microsoft.Dss.Services.SubscriptionManager
{
    public static class Contract
    {
        public const string Identifier = "urn:stand-in:subscription-manager";
    }

    public class SubscriptionManagerPort : PortSet
    {
        public SubscriptionManagerPort() : base(typeof(Insert), typeof(Notify))
        {
        }
    }

    internal sealed class Insert
    {
        internal readonly string Subscriber;
        internal readonly DsspResponsePort<SubscribeResponseType> ResponsePort;
        internal readonly SuccessFailurePort Result;

        internal Insert(string subscriber, DsspResponsePort<SubscribeResponseType> responsePort, SuccessFailurePort result)
        {
            Subscriber = subscriber;
            ResponsePort = responsePort;
            Result = result;
        }
    }

    internal sealed class Notify
    {
        internal readonly string Subscriber;
        internal readonly DsspOperation Notification;

        internal Notify(string subscriber, DsspOperation notification)
        {
            Subscriber = subscriber;
            Notification = notification;
        }
    }

    /// <summary>
    /// Keeps one service's subscribers and sends them its notifications, one message at a time,
    /// so that each subscriber gets them in the order they were sent
    /// </summary>
    internal sealed class SubscriptionManager
    {
        private readonly Node _node;
        private readonly List<string> _subscribers = new List<string>();

        internal SubscriptionManager(Node node, SubscriptionManagerPort port)
        {
            _node = node;
            Interleave interleave = new Interleave(node.TaskQueue);
            interleave.Bind(port[typeof(Insert)], true, delegate(object message) { OnInsert((Insert)message); return null; });
            interleave.Bind(port[typeof(Notify)], true, delegate(object message) { OnNotify((Notify)message); return null; });
        }

        private void OnInsert(Insert insert)
        {
            _subscribers.Add(insert.Subscriber);
            insert.ResponsePort.Post(new SubscribeResponseType());
            insert.Result.Post(SuccessResult.Instance);
        }

        private void OnNotify(Notify notify)
        {
            foreach (string subscriber in _subscribers)
            {
                if (notify.Subscriber == null || notify.Subscriber == subscriber)
                {
                    _node.Find(subscriber).PostUnknownType(notify.Notification);
                }
            }
        }
    }
}
