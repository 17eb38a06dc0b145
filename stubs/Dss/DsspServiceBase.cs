// Stand-in for the DSS runtime of Microsoft Robotics Developer Studio, which no package registry
// serves: the base class of a DSS service. Start binds the service's handlers to its operations port
// and starts its subscription manager partner; the base answers DsspDefaultLookup and DsspDefaultDrop.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;
using Dss;

namespace Microsoft.Dss.ServiceModel.DsspServiceBase
{
    public enum ServiceHandlerBehavior
    {
        Concurrent,
        Exclusive
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ServiceHandlerAttribute : Attribute
    {
        public ServiceHandlerAttribute(ServiceHandlerBehavior behavior)
        {
            Behavior = behavior;
        }

        public ServiceHandlerBehavior Behavior { get; private set; }
    }

    public class DsspServiceBase
    {
        private readonly DsspServiceCreationPort _creationPort;
        private Interleave _interleave;

        protected DsspServiceBase(DsspServiceCreationPort creationPort)
        {
            _creationPort = creationPort;
        }

        /// <summary>
        /// The node that the service runs in
        /// </summary>
        protected Node Environment
        {
            get { return _creationPort.Node; }
        }

        /// <summary>
        /// The field that holds the operations port of a service class
        /// </summary>
        internal static FieldInfo ServicePortField(Type service)
        {
            foreach (FieldInfo field in service.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.IsDefined(typeof(ServicePortAttribute), false))
                {
                    return field;
                }
            }
            return null;
        }

        internal void StartService()
        {
            Start();
        }

        protected virtual void Start()
        {
            _interleave = new Interleave(Environment.TaskQueue);
            PortSet mainPort = (PortSet)ServicePortField(GetType()).GetValue(this);
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                PartnerAttribute partner = (PartnerAttribute)Attribute.GetCustomAttribute(field, typeof(PartnerAttribute));
                if (partner != null && partner.Contract == Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier)
                {
                    new SubscriptionManager(Environment, (SubscriptionManagerPort)field.GetValue(this));
                }
            }
            foreach (MethodInfo method in GetType().GetMethods())
            {
                ServiceHandlerAttribute handler = (ServiceHandlerAttribute)Attribute.GetCustomAttribute(method, typeof(ServiceHandlerAttribute));
                if (handler != null)
                {
                    MethodInfo bound = method;
                    _interleave.Bind(mainPort[method.GetParameters()[0].ParameterType], handler.Behavior == ServiceHandlerBehavior.Exclusive,
                        delegate(object message) { return (IEnumerator<ITask>)bound.Invoke(this, new object[] { message }); });
                }
            }
            _interleave.Bind(mainPort[typeof(DsspDefaultLookup)], false, LookupHandler);
            _interleave.Bind(mainPort[typeof(DsspDefaultDrop)], true, DropHandler);
        }

        private IEnumerator<ITask> LookupHandler(object message)
        {
            ContractAttribute contract = (ContractAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ContractAttribute));
            ((DsspDefaultLookup)message).ResponsePort.Post(new LookupResponse(contract.Identifier, _creationPort.Service));
            return null;
        }

        // After a drop the service takes no more requests.
        private IEnumerator<ITask> DropHandler(object message)
        {
            _interleave.Teardown();
            ((DsspDefaultDrop)message).ResponsePort.Post(DefaultDropResponseType.Instance);
            return null;
        }

        protected void LogError(XmlQualifiedName category, string message, Fault fault)
        {
            Console.Error.WriteLine(message + ": " + fault);
        }

        /// <summary>
        /// Adds the subscriber to the subscription manager; it answers the subscriber, then the port returned
        /// </summary>
        protected SuccessFailurePort SubscribeHelper(SubscriptionManagerPort subscriptionManager, SubscribeRequestType request, DsspResponsePort<SubscribeResponseType> responsePort)
        {
            SuccessFailurePort result = new SuccessFailurePort();
            subscriptionManager.PostUnknownType(new Insert(request.Subscriber, responsePort, result));
            return result;
        }

        /// <summary>
        /// Sends the notification to every subscriber
        /// </summary>
        protected void SendNotification<T>(SubscriptionManagerPort subscriptionManager, object notification)
            where T : DsspOperation, new()
        {
            SendNotification<T>(subscriptionManager, null, notification);
        }

        /// <summary>
        /// Sends the notification to the subscriber named, or to every subscriber when none is named;
        /// a notification that is not an operation of type T is sent as the body of one
        /// </summary>
        protected void SendNotification<T>(SubscriptionManagerPort subscriptionManager, string subscriber, object notification)
            where T : DsspOperation, new()
        {
            DsspOperation operation = notification as T;
            if (operation == null)
            {
                operation = new T();
                operation.UntypedBody = notification;
            }
            subscriptionManager.PostUnknownType(new Notify(subscriber, operation));
        }
    }
}
