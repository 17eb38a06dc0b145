/*
 * Exercises the DSSP operations of the gate services and the Diagram service, each on a fresh
 * node: Get and HttpGet, Replace, Subscribe with notifications, Create through the constructor
 * port, Lookup and Drop. Services are created and bound through the Host helpers, and answers are
 * awaited with Host.Answer, or with Host.Wait where a Fault or no answer is expected. For
 * notifications, a second unbound operations port is passed to Subscribe, and its Replace port is
 * read with Host.Next.
 */
using Dss;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using and = Robotics.Gates.Gate_AND.Proxy;
using or = Robotics.Gates.Gate_OR.Proxy;
using inv = Robotics.Gates.Gate_Inverter.Proxy;
using diagram = Robotics.Gates.Diagram.Proxy;

namespace Gates.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void GetAndHttpGetAnswerTheStateThatReplaceSets()
        {
            Node node = Host.StartNode();
            and.Gate_ANDOperations port = Host.Bind(node, and.Contract.CreateService(node.ConstructorPort), new and.Gate_ANDOperations());

            // Get answers the proxy state type, while the HttpGet body is the service's own
            // Gate_ANDState type rather than the proxy's.
            Assert.IsType<and.Gate_ANDState>(Host.Answer(node, port.Get()));
            object before = Host.Answer(node, port.HttpGet()).Body;
            Assert.IsType<Robotics.Gates.Gate_AND.Gate_ANDState>(before);

            // Replace answers with the shared DefaultReplaceResponseType.Instance singleton.
            Assert.Same(DefaultReplaceResponseType.Instance, Host.Answer(node, port.Replace(new and.Gate_ANDState())));
            object after = Host.Answer(node, port.HttpGet()).Body;
            Assert.IsType<Robotics.Gates.Gate_AND.Gate_ANDState>(after);
            // After the Replace, HttpGet carries a different state object than before.
            Assert.NotSame(before, after);
        }

        [Fact]
        public void SubscriberGetsTheStateAtOnceAndEveryReplace()
        {
            Node node = Host.StartNode();
            inv.Gate_InverterOperations port = Host.Bind(node, inv.Contract.CreateService(node.ConstructorPort), new inv.Gate_InverterOperations());
            // This port is never bound to a service; it only collects the notifications sent to
            // the subscriber.
            inv.Gate_InverterOperations notifications = new inv.Gate_InverterOperations();

            Host.Answer(node, port.Subscribe(notifications));
            // The port set converts implicitly to its Replace port, where the notifications
            // arrive.
            Port<inv.Replace> replaced = notifications;
            // The first notification comes right after subscribing and carries the current state.
            Assert.IsType<inv.Gate_InverterState>(Host.Next(node, replaced).Body);

            Host.Answer(node, port.Replace(new inv.Gate_InverterState()));
            // Each Replace sends the subscriber another notification with the new state.
            Assert.IsType<inv.Gate_InverterState>(Host.Next(node, replaced).Body);
        }

        [Fact]
        public void DiagramAnswersActionAndOffersItsState()
        {
            Node node = Host.StartNode();
            diagram.DiagramOperations port = Host.Bind(node, diagram.Contract.CreateService(node.ConstructorPort), new diagram.DiagramOperations());
            Assert.IsType<diagram.ActionResponse>(Host.Answer(node, port.Action()));
            Assert.IsType<diagram.DiagramState>(Host.Answer(node, port.Get()));

            diagram.DiagramOperations notifications = new diagram.DiagramOperations();
            Host.Answer(node, port.Subscribe(notifications));
            Port<diagram.Replace> replaced = notifications;
            Assert.IsType<diagram.DiagramState>(Host.Next(node, replaced).Body);
            // This Replace takes no state argument, yet it still sends a notification.
            Host.Answer(node, port.Replace());
            Assert.IsType<diagram.DiagramState>(Host.Next(node, replaced).Body);
        }

        [Fact]
        public void CreateServiceNamesTheServiceThatTheProxyReaches()
        {
            Node node = Host.StartNode();
            CreateResponse created = Host.Answer(node, or.Contract.CreateService(node.ConstructorPort));
            // The service is named by the path "/Gates/Gate_OR".
            Assert.Equal("/Gates/Gate_OR", created.Service);

            or.Gate_OROperations port = new or.Gate_OROperations();
            // The proxy port is bound by hand, using the name that CreateResponse returned.
            node.Bind(port, created.Service);
            or.orRequest request = new or.orRequest();
            // second is left at its default; only the response type is checked below, not the
            // result.
            request.first = 1;
            Assert.IsType<or.orResponse>(Host.Answer(node, port.or(request)));
            Assert.IsType<or.Gate_ORState>(Host.Answer(node, port.Get()));
        }

        [Fact]
        public void CreateAnswersAFaultForAnUnknownContractOrASecondInstance()
        {
            Node node = Host.StartNode();
            DsspResponsePort<CreateResponse> unknown = new DsspResponsePort<CreateResponse>();
            // Wait is used instead of Answer because a Fault is the expected answer to a contract
            // that no service provides.
            node.ConstructorPort.Post(new Microsoft.Dss.Services.Constructor.Create(new ServiceInfoType("http://schemas.tempuri.org/2007/10/gates/none.html", null), unknown));
            Assert.IsType<Fault>(Host.Wait(node, unknown, 5000));

            Host.Answer(node, or.Contract.CreateService(node.ConstructorPort));
            // A second create of the same contract on the same node also answers a Fault.
            Assert.IsType<Fault>(Host.Wait(node, or.Contract.CreateService(node.ConstructorPort), 5000));
        }

        [Fact]
        public void LookupAnswersTheServiceAndDropEndsIt()
        {
            Node node = Host.StartNode();
            or.Gate_OROperations port = Host.Bind(node, or.Contract.CreateService(node.ConstructorPort), new or.Gate_OROperations());

            LookupResponse lookup = Host.Answer(node, port.DsspDefaultLookup());
            // Lookup reports the same contract identifier and path that creation produced.
            Assert.Equal(or.Contract.Identifier, lookup.Contract);
            Assert.Equal("/Gates/Gate_OR", lookup.Service);

            Assert.Same(DefaultDropResponseType.Instance, Host.Answer(node, port.DsspDefaultDrop()));
            // After Drop, Get receives neither an answer nor a Fault within 500 ms.
            Assert.Null(Host.Wait(node, port.Get(), 500));
        }
    }
}
