/*
 * Runs each gate service on a fresh node and checks its answers against a truth table, then checks
 * that input outside 0 and 1 gets no answer while the gate keeps serving. Each test starts a node,
 * has the proxy's CreateService create the service, and binds a proxy operations port to it
 * through Host.Bind. It then posts requests and waits for each answer through Host.Answer, which
 * fails the test on a Fault or on silence past five seconds.
 */
using Dss;
using Xunit;
using and = Robotics.Gates.Gate_AND.Proxy;
using or = Robotics.Gates.Gate_OR.Proxy;
using xor = Robotics.Gates.Gate_XOR.Proxy;
using inv = Robotics.Gates.Gate_Inverter.Proxy;

namespace Gates.Tests
{
    public class GateTests
    {
        [Fact]
        public void AndAnswersOneOnlyForOneAndOne()
        {
            Node node = Host.StartNode();
            and.Gate_ANDOperations port = Host.Bind(node, and.Contract.CreateService(node.ConstructorPort), new and.Gate_ANDOperations());
            // Each row holds first input, second input and expected result; row {1, 1, 1}, for
            // example, sends first = 1 and second = 1 and expects 1.
            int[,] table = { { 0, 0, 0 }, { 0, 1, 0 }, { 1, 0, 0 }, { 1, 1, 1 } };
            for (int row = 0; row < 4; row++)
            {
                and.andRequest request = new and.andRequest();
                request.first = table[row, 0];
                request.second = table[row, 1];
                // The answer's result must equal the row's third column.
                Assert.Equal(table[row, 2], Host.Answer(node, port.and(request)).result);
            }
        }

        [Fact]
        public void OrAnswersZeroOnlyForZeroAndZero()
        {
            Node node = Host.StartNode();
            or.Gate_OROperations port = Host.Bind(node, or.Contract.CreateService(node.ConstructorPort), new or.Gate_OROperations());
            // Only the first row, 0 and 0, expects 0.
            int[,] table = { { 0, 0, 0 }, { 0, 1, 1 }, { 1, 0, 1 }, { 1, 1, 1 } };
            for (int row = 0; row < 4; row++)
            {
                or.orRequest request = new or.orRequest();
                request.first = table[row, 0];
                request.second = table[row, 1];
                Assert.Equal(table[row, 2], Host.Answer(node, port.or(request)).result);
            }
        }

        [Fact]
        public void XorAnswersOneWhenTheInputsDiffer()
        {
            Node node = Host.StartNode();
            xor.Gate_XOROperations port = Host.Bind(node, xor.Contract.CreateService(node.ConstructorPort), new xor.Gate_XOROperations());
            // The last row, 1 and 1, expects 0, which tells XOR apart from OR.
            int[,] table = { { 0, 0, 0 }, { 0, 1, 1 }, { 1, 0, 1 }, { 1, 1, 0 } };
            for (int row = 0; row < 4; row++)
            {
                xor.xorRequest request = new xor.xorRequest();
                request.first = table[row, 0];
                request.second = table[row, 1];
                Assert.Equal(table[row, 2], Host.Answer(node, port.xor(request)).result);
            }
        }

        [Fact]
        public void InverterAnswersTheOtherValue()
        {
            Node node = Host.StartNode();
            inv.Gate_InverterOperations port = Host.Bind(node, inv.Contract.CreateService(node.ConstructorPort), new inv.Gate_InverterOperations());
            for (int input = 0; input < 2; input++)
            {
                inv.invertRequest request = new inv.invertRequest();
                request.input = input;
                // 1 - input turns 0 into 1 and 1 into 0, so both inputs are covered in two passes.
                Assert.Equal(1 - input, Host.Answer(node, port.invert(request)).result);
            }
        }

        [Fact]
        public void InputOtherThanZeroOrOneGetsNoAnswerAndTheGateGoesOn()
        {
            Node node = Host.StartNode();
            and.Gate_ANDOperations andPort = Host.Bind(node, and.Contract.CreateService(node.ConstructorPort), new and.Gate_ANDOperations());
            // Both services run on the same node, so the two out-of-range requests below reach
            // different services.
            inv.Gate_InverterOperations invPort = Host.Bind(node, inv.Contract.CreateService(node.ConstructorPort), new inv.Gate_InverterOperations());
            and.andRequest andRequest = new and.andRequest();
            // 2 is outside the 0 and 1 that the tables use.
            andRequest.first = 2;
            andRequest.second = 1;
            inv.invertRequest invRequest = new inv.invertRequest();
            invRequest.input = 2;

            // Wait returns null when neither a response nor a Fault arrives within 500 ms, so this
            // asserts that the gate sends no answer at all, not even a Fault.
            Assert.Null(Host.Wait(node, andPort.and(andRequest), 500));
            Assert.Null(Host.Wait(node, invPort.invert(invRequest), 500));

            // the handler has ended: an exclusive Replace still gets its turn, and later requests their answers
            Host.Answer(node, andPort.Replace());
            // The same request object is reused; second is still 1, so AND of 1 and 1 must give 1.
            andRequest.first = 1;
            Assert.Equal(1, Host.Answer(node, andPort.and(andRequest)).result);
        }
    }
}
