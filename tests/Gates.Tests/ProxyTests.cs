/*
 * Checks the proxy assembly by reflection rather than through a running node. One test checks that
 * every contract's ServiceModel lists the same sorted set of five contracts. Another finds every
 * IDssSerializable type in the assembly, fills its [DataMember] properties, and checks that Clone,
 * CopyTo and a Serialize/Deserialize round trip keep each value. A third checks that CopyTo into a
 * message of another type throws ArgumentException. The helpers MessageTypes, Members, Filled and
 * AssertSameMembers are shared by these tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Services.ContractModel;
using Xunit;
using and = Robotics.Gates.Gate_AND.Proxy;
using or = Robotics.Gates.Gate_OR.Proxy;
using inv = Robotics.Gates.Gate_Inverter.Proxy;

namespace Gates.Tests
{
    public class ProxyTests
    {
        [Fact]
        public void ServiceModelListsEveryContractOfTheProxyAssembly()
        {
            string[] expected = { and.Contract.Identifier, or.Contract.Identifier, inv.Contract.Identifier,
                Robotics.Gates.Gate_XOR.Proxy.Contract.Identifier, Robotics.Gates.Diagram.Proxy.Contract.Identifier };
            // Both lists are sorted, so the order ServiceModel returns does not matter.
            Array.Sort(expected);
            List<ServiceSummary>[] models = { and.Contract.ServiceModel(), or.Contract.ServiceModel(), inv.Contract.ServiceModel(),
                Robotics.Gates.Gate_XOR.Proxy.Contract.ServiceModel(), Robotics.Gates.Diagram.Proxy.Contract.ServiceModel() };
            foreach (List<ServiceSummary> model in models)
            {
                // Each ServiceSummary is reduced to its contract identifier so that plain string
                // arrays can be compared.
                string[] contracts = model.ConvertAll(delegate(ServiceSummary summary) { return summary.Contract; }).ToArray();
                Array.Sort(contracts);
                Assert.Equal(expected, contracts);
            }
        }

        [Fact]
        public void MessageTypesCloneCopyAndSerializeTheirFields()
        {
            List<Type> types = MessageTypes();
            // The count is fixed at 15, so adding or removing a message type in the proxy assembly
            // fails this line until it is updated.
            Assert.Equal(15, types.Count);
            foreach (Type type in types)
            {
                // Filled gives each member a different value, so a member copied into the wrong
                // place would show up as a mismatch.
                IDssSerializable message = Filled(type);
                AssertSameMembers(message, ((ICloneable)message).Clone());

                // Activator.CreateInstance needs a public parameterless constructor on every
                // message type.
                IDssSerializable copy = (IDssSerializable)Activator.CreateInstance(type);
                message.CopyTo(copy);
                AssertSameMembers(message, copy);

                MemoryStream stream = new MemoryStream();
                message.Serialize(new BinaryWriter(stream));
                // The stream is rewound so that reading starts from the first byte written.
                stream.Position = 0;
                IDssSerializable read = (IDssSerializable)Activator.CreateInstance(type);
                // Deserialize must fill the instance it is called on and return that same
                // instance.
                Assert.Same(read, read.Deserialize(new BinaryReader(stream)));
                // Position equal to Length means the reader used exactly the bytes the writer
                // wrote, no fewer and no more.
                Assert.Equal(stream.Length, stream.Position);
                AssertSameMembers(message, read);
            }
        }

        [Fact]
        public void CopyToATargetOfAnotherTypeThrows()
        {
            IDssSerializable other = new and.andRequest();
            foreach (Type type in MessageTypes())
            {
                // andRequest itself is skipped, because a copy between two messages of the same
                // type is expected to succeed.
                if (type != other.GetType())
                {
                    IDssSerializable message = (IDssSerializable)Activator.CreateInstance(type);
                    Assert.Throws<ArgumentException>(delegate { message.CopyTo(other); });
                }
            }
        }

        // Every message type of the proxy assembly.
        private static List<Type> MessageTypes()
        {
            // Every type in the assembly that can be assigned to IDssSerializable is kept.
            return new List<Type>(typeof(and.Contract).Assembly.GetTypes()).FindAll(
                delegate(Type type) { return typeof(IDssSerializable).IsAssignableFrom(type); });
        }

        private static List<PropertyInfo> Members(Type type)
        {
            // Only properties with [DataMember] declared on the property itself count, since
            // inherit is false.
            return new List<PropertyInfo>(type.GetProperties()).FindAll(
                delegate(PropertyInfo property) { return property.IsDefined(typeof(DataMemberAttribute), false); });
        }

        // A message with each [DataMember] set to a value of its own.
        private static IDssSerializable Filled(Type type)
        {
            IDssSerializable message = (IDssSerializable)Activator.CreateInstance(type);
            List<PropertyInfo> members = Members(type);
            for (int i = 0; i < members.Count; i++)
            {
                // Values are boxed ints, so every [DataMember] must accept an int; the first
                // property GetProperties returns gets 1, the next 2, and so on.
                members[i].SetValue(message, i + 1);
            }
            return message;
        }

        private static void AssertSameMembers(object expected, object actual)
        {
            // IsType needs the exact type, so a subclass would fail here.
            Assert.IsType(expected.GetType(), actual);
            foreach (PropertyInfo member in Members(expected.GetType()))
            {
                // Members are read from the expected type's [DataMember] properties and compared
                // one by one.
                Assert.Equal(member.GetValue(expected), member.GetValue(actual));
            }
        }
    }
}
