using System.Threading;
using Dss;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;

namespace Gates.Tests
{
    /// <summary>
    /// Joins a node, the services and the proxies as the start does, and waits for answers, never for long
    /// </summary>
    internal static class Host
    {
        public static Node StartNode()
        {
            return new Node(typeof(Robotics.Gates.Gate_AND.Gate_ANDService).Assembly);
        }

        /// <summary>
        /// Binds the proxy's operations port to the service that the proxy's CreateService created
        /// </summary>
        public static TPort Bind<TPort>(Node node, DsspResponsePort<CreateResponse> created, TPort proxyPort) where TPort : PortSet
        {
            node.Bind(proxyPort, Answer(node, created).Service);
            return proxyPort;
        }

        /// <summary>
        /// The answer posted to the port; a Fault, or no answer within 5 seconds, fails the test
        /// </summary>
        public static T Answer<T>(Node node, PortSet<T, Fault> port)
        {
            // The 5 second limit turns a lost answer into a failure instead of a hung test.
            object answer = Wait(node, port, 5000);
            // A Fault or a timeout fails the test here, so the cast below only sees a T.
            Assert.IsAssignableFrom<T>(answer);
            return (T)answer;
        }

        /// <summary>
        /// The answer or the Fault posted to the port, or null when none comes in time
        /// </summary>
        public static object Wait<T>(Node node, PortSet<T, Fault> port, int milliseconds)
        {
            object answer = null;
            ManualResetEvent answered = new ManualResetEvent(false);
            // Choice runs at most one of the two handlers, whichever message comes first.
            Arbiter.Activate(node.TaskQueue, Arbiter.Choice(port,
                delegate(T response) { answer = response; answered.Set(); },
                delegate(Fault fault) { answer = fault; answered.Set(); }));
            // The result of WaitOne is ignored. On a timeout, answer is still null.
            answered.WaitOne(milliseconds);
            return answer;
        }

        /// <summary>
        /// The next item posted to the port; none within 5 seconds fails the test
        /// </summary>
        public static T Next<T>(Node node, Port<T> port)
        {
            T item = default(T);
            ManualResetEvent received = new ManualResetEvent(false);
            // The false makes this receiver take one item only. Later items stay on the port for
            // the next call.
            Arbiter.Activate(node.TaskQueue, Arbiter.Receive(false, port, delegate(T posted) { item = posted; received.Set(); }));
            Assert.True(received.WaitOne(5000), "nothing was posted to the port");
            return item;
        }
    }
}
