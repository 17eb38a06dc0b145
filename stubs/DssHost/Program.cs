// Stand-in for the DSS host program of Microsoft Robotics Developer Studio, which no package registry
// serves. It starts a node with the Gates services, creates the gate named on its command line through
// that gate's proxy, posts the gate's operation with the inputs given and prints the answer's result.
using System;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Dss;
using and = Robotics.Gates.Gate_AND.Proxy;
using or = Robotics.Gates.Gate_OR.Proxy;
using xor = Robotics.Gates.Gate_XOR.Proxy;
using inv = Robotics.Gates.Gate_Inverter.Proxy;
using diagram = Robotics.Gates.Diagram.Proxy;

namespace DssHost
{
    public static class Program
    {
        private const string Usage = "usage: DssHost and A B | or A B | xor A B | invert A | action   (each input 0 or 1)";

        private static Node _node;

        /// <summary>
        /// Takes a gate name and its inputs on the command line and exits with 0, 1 or 2, unlike
        /// the DSS host program, which is started with options such as its ports and a manifest to
        /// load.
        /// </summary>
        public static int Main(string[] args)
        {
            int[] inputs = new int[Math.Max(args.Length - 1, 0)];
            for (int i = 0; i < inputs.Length; i++)
            {
                if (!int.TryParse(args[i + 1], out inputs[i]))
                {
                    return PrintUsage();
                }
            }
            string gate = args.Length > 0 ? args[0] : null;
            _node = new Node(typeof(Robotics.Gates.Gate_AND.Gate_ANDService).Assembly);

            if (gate == "and" && inputs.Length == 2)
            {
                and.Gate_ANDOperations port = new and.Gate_ANDOperations();
                and.andRequest request = new and.andRequest();
                request.first = inputs[0];
                request.second = inputs[1];
                return Bind(and.Contract.CreateService(_node.ConstructorPort), port)
                    ?? Print(port.and(request), delegate(and.andResponse response) { return response.result; });
            }
            if (gate == "or" && inputs.Length == 2)
            {
                or.Gate_OROperations port = new or.Gate_OROperations();
                or.orRequest request = new or.orRequest();
                request.first = inputs[0];
                request.second = inputs[1];
                return Bind(or.Contract.CreateService(_node.ConstructorPort), port)
                    ?? Print(port.or(request), delegate(or.orResponse response) { return response.result; });
            }
            if (gate == "xor" && inputs.Length == 2)
            {
                xor.Gate_XOROperations port = new xor.Gate_XOROperations();
                xor.xorRequest request = new xor.xorRequest();
                request.first = inputs[0];
                request.second = inputs[1];
                return Bind(xor.Contract.CreateService(_node.ConstructorPort), port)
                    ?? Print(port.xor(request), delegate(xor.xorResponse response) { return response.result; });
            }
            if (gate == "invert" && inputs.Length == 1)
            {
                inv.Gate_InverterOperations port = new inv.Gate_InverterOperations();
                inv.invertRequest request = new inv.invertRequest();
                request.input = inputs[0];
                return Bind(inv.Contract.CreateService(_node.ConstructorPort), port)
                    ?? Print(port.invert(request), delegate(inv.invertResponse response) { return response.result; });
            }
            if (gate == "action" && inputs.Length == 0)
            {
                diagram.DiagramOperations port = new diagram.DiagramOperations();
                return Bind(diagram.Contract.CreateService(_node.ConstructorPort), port)
                    ?? Print(port.Action(), delegate(diagram.ActionResponse response) { return "The Diagram answered Action"; });
            }
            return PrintUsage();
        }

        private static int PrintUsage()
        {
            Console.Error.WriteLine(Usage);
            return 2;
        }

        // Binds the proxy's operations port to the service created; an exit code if it was not created.
        private static int? Bind(DsspResponsePort<CreateResponse> created, PortSet proxyPort)
        {
            object answer = Wait(created);
            CreateResponse response = answer as CreateResponse;
            if (response == null)
            {
                return Fail(answer);
            }
            _node.Bind(proxyPort, response.Service);
            return null;
        }

        private static int Print<T>(PortSet<T, Fault> responsePort, Func<T, object> result)
        {
            object answer = Wait(responsePort);
            if (!(answer is T))
            {
                return Fail(answer);
            }
            Console.WriteLine(result((T)answer));
            return 0;
        }

        private static int Fail(object answer)
        {
            Console.Error.WriteLine(answer == null ? "No answer within 5 seconds" : "Fault: " + answer);
            return 1;
        }

        // The answer or the Fault posted to the port, or null when none comes within 5 seconds.
        private static object Wait<T>(PortSet<T, Fault> responsePort)
        {
            object answer = null;
            ManualResetEvent answered = new ManualResetEvent(false);
            Arbiter.Activate(_node.TaskQueue, Arbiter.Choice(responsePort,
                delegate(T response) { answer = response; answered.Set(); },
                delegate(Fault fault) { answer = fault; answered.Set(); }));
            answered.WaitOne(5000);
            return answer;
        }
    }
}
