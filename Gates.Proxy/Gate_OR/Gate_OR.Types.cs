/*
 * Defines the contract for the OR gate service and the data types exchanged with it. A Contract
 * class identifies the service and asks a constructor service to create instances, alongside an
 * empty state type and request and response types that hold integers. The request and response
 * types implement copying, cloning and binary serialization by hand, field by field. Serialize and
 * Deserialize must keep the same fixed field order.
 */
namespace Robotics.Gates.Gate_OR.Proxy {
    
    
    /// <summary>
    /// Contract public contract class.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public sealed class Contract {
        
        /// <summary>
        /// Contract Identifier.
        /// </summary>
        public const string Identifier = "http://schemas.tempuri.org/2007/10/gates/gate_or.html";
        
        /// <summary>
        /// Service ServiceModel method.
        /// </summary>
        public static global::System.Collections.Generic.List<global::Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel() {
            // Builds service summaries by scanning the assembly that contains Contract, so the
            // result reflects the types in that assembly.
            global::Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader serviceSummaryLoader = new global::Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
            return serviceSummaryLoader.GetServiceSummaries(typeof(Contract).Assembly);
        }
        
        /// <summary>
        /// CreateService method.
        /// </summary>
        /// <param name="contructorServicePort">Constructor service port.</param>
        /// <param name="partners">A list of Partner objects.</param>
        public static global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(global::Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort, params global::Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners) {
            global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.CreateResponse> newServicePort = new global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            // The service info is keyed by the contract Identifier; the second argument is left
            // null.
            global::Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new global::Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(Identifier, null);
            // The one-argument overload passes a null literal, which C# binds to the params array
            // itself, so partners is null there rather than an array holding null. This check
            // leaves PartnerList unset in that case, while an empty array yields an empty list.
            if (partners != null) {
                // The List constructor copies the array, so later edits to the caller's array do
                // not change PartnerList.
                serviceInfo.PartnerList = new global::System.Collections.Generic.List<global::Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
            }
            global::Microsoft.Dss.Services.Constructor.Create contructorServiceCreate = new global::Microsoft.Dss.Services.Constructor.Create(serviceInfo, newServicePort);
            // Creation is asynchronous: this method returns at once, and the CreateResponse or a
            // Fault arrives later on newServicePort. A null contructorServicePort throws
            // NullReferenceException here.
            contructorServicePort.Post(contructorServiceCreate);
            return newServicePort;
        }
        
        /// <summary>
        /// CreateService method.
        /// </summary>
        /// <param name="contructorServicePort">Constructor service port.</param>
        public static global::Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<global::Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(global::Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort) {
            return CreateService(contructorServicePort, null);
        }
    }
    
    /// <summary>
    /// Gate_ORState Class.
    /// </summary>
    [global::Microsoft.Dss.Core.Attributes.DataContractAttribute]
    [global::System.Xml.Serialization.XmlRootAttribute("Gate_ORState", Namespace="http://schemas.tempuri.org/2007/10/gates/gate_or.html")]
    public class Gate_ORState : global::System.ICloneable, global::Microsoft.Dss.Core.IDssSerializable {
        public virtual void CopyTo(global::Microsoft.Dss.Core.IDssSerializable target) {
            // The state has no data members, so CopyTo only checks the target type. Any target
            // that is not a Gate_ORState, including null, throws ArgumentException.
            Gate_ORState typedTarget = target as Gate_ORState;
            if( typedTarget == null )
                throw new global::System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
        }
        
        public virtual object Clone() {
            return this;
        }
        
        /// <summary>
        /// The state has no fields, so nothing is written or read, and Deserialize returns the same
        /// instance.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer) {
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader) {
            return this;
        }
    }
    
    /// <summary>
    /// orRequest Class.
    /// </summary>
    [global::Microsoft.Dss.Core.Attributes.DataContractAttribute]
    [global::System.Xml.Serialization.XmlRootAttribute("orRequest", Namespace="http://schemas.tempuri.org/2007/10/gates/gate_or.html")]
    public class orRequest : global::System.ICloneable, global::Microsoft.Dss.Core.IDssSerializable {
        private int _first;
        private int _second;
        
        [global::Microsoft.Dss.Core.Attributes.DataMemberAttribute]
        public int first {
            get {
                return _first;
            }
            set {
                _first = value;
            }
        }
        
        [global::Microsoft.Dss.Core.Attributes.DataMemberAttribute]
        public int second {
            get {
                return _second;
            }
            set {
                _second = value;
            }
        }
        
        public virtual void CopyTo(global::Microsoft.Dss.Core.IDssSerializable target) {
            orRequest typedTarget = target as orRequest;
            if( typedTarget == null )
                throw new global::System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            // A null or differently typed target fails the as-cast and throws before any field is
            // copied.
            typedTarget.first = first;
            typedTarget.second = second;
        }
        
        public virtual object Clone() {
            orRequest cloned = new orRequest();
            cloned.first = first;
            cloned.second = second;
            return cloned;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer) {
            // BinaryWriter writes each int as four little-endian bytes, first then second. For
            // first = 1 and second = 0 that gives 8 bytes: 01 00 00 00 00 00 00 00.
            writer.Write(first);
            writer.Write(second);
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader) {
            // Reads in the same order Serialize wrote and returns this instance. Fewer than 8
            // bytes left in the stream makes ReadInt32 throw EndOfStreamException.
            first = reader.ReadInt32();
            second = reader.ReadInt32();
            return this;
        }
    }
    
    /// <summary>
    /// orResponse Class.
    /// </summary>
    [global::Microsoft.Dss.Core.Attributes.DataContractAttribute]
    [global::System.Xml.Serialization.XmlRootAttribute("orResponse", Namespace="http://schemas.tempuri.org/2007/10/gates/gate_or.html")]
    public class orResponse : global::System.ICloneable, global::Microsoft.Dss.Core.IDssSerializable {
        private int _result;
        
        [global::Microsoft.Dss.Core.Attributes.DataMemberAttribute]
        public int result {
            get {
                return _result;
            }
            set {
                _result = value;
            }
        }
        
        public virtual void CopyTo(global::Microsoft.Dss.Core.IDssSerializable target) {
            orResponse typedTarget = target as orResponse;
            if( typedTarget == null )
                throw new global::System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            typedTarget.result = result;
        }
        
        public virtual object Clone() {
            orResponse cloned = new orResponse();
            cloned.result = result;
            return cloned;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer) {
            // result is the only field, so a serialized orResponse is exactly 4 bytes; result = 1
            // gives 01 00 00 00.
            writer.Write(result);
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader) {
            result = reader.ReadInt32();
            return this;
        }
    }
}
