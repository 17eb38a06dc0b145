// Stand-in for a DSS node of Microsoft Robotics Developer Studio, which no package registry serves;
// a small class of the stand-in's own, not an API of the real runtime. It serves a constructor port
// that creates the services of the assemblies it was given, keeps their names, and binds a proxy's
// operations port to a created service, carrying each operation there and each answer back.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.Constructor;
using W3C.Soap;

namespace Dss
{
    public class Node
    {
        private readonly Assembly[] _serviceAssemblies;
        private readonly Dictionary<string, IPort> _directory = new Dictionary<string, IPort>();

        public Node(params Assembly[] serviceAssemblies)
        {
            _serviceAssemblies = serviceAssemblies;
            TaskQueue = new DispatcherQueue();
            ConstructorPort = new ConstructorPort();
            Arbiter.Activate(TaskQueue, Arbiter.Receive(true, ConstructorPort, CreateHandler));
        }

        public DispatcherQueue TaskQueue { get; private set; }

        public ConstructorPort ConstructorPort { get; private set; }

        /// <summary>
        /// Creates and starts the service whose [Contract] is the one asked for, and answers its name
        /// </summary>
        private void CreateHandler(Create create)
        {
            Type service = null;
            foreach (Assembly assembly in _serviceAssemblies)
            {
                foreach (Type type in assembly.GetTypes())
                {
                    ContractAttribute contract = (ContractAttribute)Attribute.GetCustomAttribute(type, typeof(ContractAttribute));
                    if (contract != null && contract.Identifier == create.Body.Contract && type.IsSubclassOf(typeof(DsspServiceBase)))
                    {
                        service = type;
                    }
                }
            }
            if (service == null)
            {
                create.ResponsePort.Post(new Fault("No service implements the contract " + create.Body.Contract));
                return;
            }
            FieldInfo portField = DsspServiceBase.ServicePortField(service);
            ServicePortAttribute servicePort = (ServicePortAttribute)Attribute.GetCustomAttribute(portField, typeof(ServicePortAttribute));
            string name = servicePort.AllowMultipleInstances ? servicePort.Path + "/" + Guid.NewGuid().ToString("N") : servicePort.Path;
            lock (_directory)
            {
                if (_directory.ContainsKey(name))
                {
                    create.ResponsePort.Post(new Fault("The service " + name + " runs already and allows one instance"));
                    return;
                }
                DsspServiceBase instance = (DsspServiceBase)Activator.CreateInstance(service, new DsspServiceCreationPort(this, name));
                instance.StartService();
                _directory.Add(name, (IPort)portField.GetValue(instance));
            }
            create.ResponsePort.Post(new CreateResponse(name));
        }

        internal IPort Find(string name)
        {
            lock (_directory)
            {
                return _directory[name];
            }
        }

        /// <summary>
        /// Binds a proxy's operations port to the service named: each proxy operation reaches the service
        /// as the service's operation of the same type name, and each answer comes back as the proxy's type
        /// </summary>
        public void Bind(PortSet proxyPort, string service)
        {
            PortSet servicePort = (PortSet)Find(service);
            for (int i = 0; i < proxyPort.Types.Length; i++)
            {
                Type target = Translator.Match(servicePort.Types, proxyPort.Types[i]);
                Arbiter.Activate(TaskQueue, new Receiver(true, (IReceivePort)proxyPort.Ports[i],
                    delegate(object operation) { Forward((DsspOperation)operation, target, servicePort); }));
            }
        }

        private void Forward(DsspOperation operation, Type target, PortSet servicePort)
        {
            if (target == operation.GetType())
            {
                servicePort.PostUnknownType(operation);
                return;
            }
            DsspOperation forwarded = (DsspOperation)Translator.Translate(operation, target);
            ISubscribe subscribe = operation as ISubscribe;
            if (subscribe != null)
            {
                ((SubscribeRequestType)forwarded.UntypedBody).Subscriber = Subscribe(subscribe.NotificationPort);
            }
            PortSet answers = forwarded.UntypedResponsePort;
            PortSet caller = operation.UntypedResponsePort;
            Receiver[] branches = new Receiver[answers.Ports.Length];
            for (int i = 0; i < branches.Length; i++)
            {
                branches[i] = new Receiver(false, (IReceivePort)answers.Ports[i],
                    delegate(object answer) { caller.PostUnknownType(Translator.Translate(answer, Translator.Match(caller.Types, answer.GetType()))); });
            }
            Arbiter.Activate(TaskQueue, new Choice(branches));
            servicePort.PostUnknownType(forwarded);
        }

        // Names the notification port, so that a subscription manager can send to it.
        private string Subscribe(IPort notificationPort)
        {
            lock (_directory)
            {
                string name = "/subscriber/" + _directory.Count;
                _directory.Add(name, new NotificationTarget(notificationPort));
                return name;
            }
        }

        /// <summary>
        /// A subscriber's port: each notification reaches it as the type of the same name that it takes
        /// </summary>
        private class NotificationTarget : IPort
        {
            private readonly IPort _port;
            private readonly Type[] _types;

            internal NotificationTarget(IPort port)
            {
                PortSet portSet = port as PortSet;
                _port = port;
                _types = portSet != null ? portSet.Types : new Type[] { ((IReceivePort)port).ItemType };
            }

            public void PostUnknownType(object item)
            {
                _port.PostUnknownType(Translator.Translate(item, Translator.Match(_types, item.GetType())));
            }
        }
    }

    /// <summary>
    /// Carries a value between a proxy's types and its service's: types of the same name, with the
    /// [DataMember] properties copied, and an operation's body translated likewise
    /// </summary>
    internal static class Translator
    {
        internal static Type Match(Type[] types, Type type)
        {
            foreach (Type candidate in types)
            {
                if (candidate == type)
                {
                    return candidate;
                }
            }
            foreach (Type candidate in types)
            {
                if (candidate.Name == type.Name)
                {
                    return candidate;
                }
            }
            return null;
        }

        internal static object Translate(object value, Type target)
        {
            if (value == null || target.IsInstanceOfType(value))
            {
                return value;
            }
            object copy = Activator.CreateInstance(target);
            DsspOperation operation = value as DsspOperation;
            if (operation != null)
            {
                DsspOperation translated = (DsspOperation)copy;
                translated.UntypedBody = Translate(operation.UntypedBody, translated.BodyType);
                return translated;
            }
            foreach (PropertyInfo property in target.GetProperties())
            {
                PropertyInfo source = value.GetType().GetProperty(property.Name);
                if (source != null && property.IsDefined(typeof(DataMemberAttribute), false))
                {
                    property.SetValue(copy, Translate(source.GetValue(value), property.PropertyType));
                }
            }
            return copy;
        }
    }
}
