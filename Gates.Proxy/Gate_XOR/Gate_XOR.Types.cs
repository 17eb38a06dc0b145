/*
 * Declares the client-side contract and message types for an XOR gate service in DSS.
 * Contract.CreateService puts the contract identifier and any partners into a ServiceInfoType,
 * posts a Create to the constructor port and hands back the response port where the outcome later
 * arrives. xorRequest carries two ints, first and second, and xorResponse one int result; CopyTo,
 * Clone, Serialize and Deserialize each move every field of their type. The binary order, first
 * then second, must match on both sides. The state type holds nothing, so its copy and
 * serialization steps move no data.
 */
using Microsoft.Ccr.Core;
using System;
using System.Xml.Serialization;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;
using Microsoft.Dss.Services.ContractModel;
using Microsoft.Dss.Services.ContractManager;
using Microsoft.Dss.Services.Constructor;
using System.Collections.Generic;


namespace Robotics.Gates.Gate_XOR.Proxy
{

    /// <summary>
    /// Gate_XOR Contract
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public sealed class Contract
    {

        /// <summary>
        /// DSS Service Contract Identifier for Gate_XOR
        /// </summary>
        public const String Identifier = "http://schemas.tempuri.org/2007/10/gates/gate_xor.html";

        /// <summary>
        /// Service model
        /// </summary>
        public static List<ServiceSummary> ServiceModel()
        {
            ServiceSummaryLoader serviceHelper = new ServiceSummaryLoader();

            // Loads the summaries from the assembly in which this Contract type is compiled.
            return serviceHelper.GetServiceSummaries(typeof(Contract).Assembly);
        }

        /// <summary>
        /// Create a Gate_XOR service with the partners supplied
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> createResponsePort = new DsspResponsePort<CreateResponse>(); 

            ServiceInfoType creationInfo = new ServiceInfoType(
                Identifier, 
                null);

            // A null array keeps the partner list as ServiceInfoType's constructor leaves it; any
            // other array, an empty one too, is copied into a fresh list, so the caller's array
            // can change later without touching the request.
            if (partners != null)
            {
                creationInfo.PartnerList = new System.Collections.Generic.List<PartnerType>(partners);
            }
            
            Create create = new Create(
                creationInfo, 
                createResponsePort);
            // Posting only queues the Create; the caller learns the outcome by receiving on the
            // returned port.
            contructorServicePort.Post(create); 

            return createResponsePort; 
        }

        /// <summary>
        /// Create a Gate_XOR Service by Posting Subscribe to the partners supplied
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort)
        {
            // A bare null literal binds to the params parameter as the whole array, not as one
            // null element, so the overload above skips the partner list.
            return CreateService(contructorServicePort, null);
        }

    }


    /// <summary>
    /// Gate_XOR State
    /// </summary>
    [DataContract()]
    [XmlRoot("Gate_XORState", Namespace="http://schemas.tempuri.org/2007/10/gates/gate_xor.html")]
    public class Gate_XORState : ICloneable, IDssSerializable
    {

        /// <summary>
        /// Gate_XORState CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            Gate_XORState targetInstance = target as Gate_XORState;
            // Only checks the target's type, throwing ArgumentException for null or another type;
            // with no fields there is nothing else to copy.
            if (targetInstance == null)
                 throw new ArgumentException( "CopyTo({0}) requires type {0}", this.GetType().FullName);
        }

        /// <summary>
        /// Gate_XORState Clone
        /// </summary>
        public virtual object Clone()
        {
            return this;
        }

        /// <summary>
        /// Gate_XORState Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Gate_XORState Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }


    /// <summary>
    /// xorRequest
    /// </summary>
    [DataContract()]
    [XmlRoot("xorRequest", Namespace="http://schemas.tempuri.org/2007/10/gates/gate_xor.html")]
    public class xorRequest : ICloneable, IDssSerializable
    {
        private int _first;
        private int _second;

        /// <summary>
        /// first
        /// </summary>
        [DataMember()]
        public int first
        {
            get { return _first; }
            set { _first = value; }
        }

        /// <summary>
        /// second
        /// </summary>
        [DataMember()]
        public int second
        {
            get { return _second; }
            set { _second = value; }
        }


        /// <summary>
        /// xorRequest CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            xorRequest targetInstance = target as xorRequest;
            if (targetInstance == null)
                 throw new ArgumentException( "CopyTo({0}) requires type {0}", this.GetType().FullName);
            // Both fields are copied, so after CopyTo the target serializes to the same eight
            // bytes as this instance.
            targetInstance.first = this.first;
            targetInstance.second = this.second;
        }

        /// <summary>
        /// xorRequest Clone
        /// </summary>
        public virtual object Clone()
        {
            // Builds a separate object, so later changes to the clone's fields leave this instance
            // unchanged.
            xorRequest newInstance = new xorRequest();
            newInstance.first = this.first;
            newInstance.second = this.second;
            return newInstance;
        }

        /// <summary>
        /// xorRequest Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Writes first and then second, each as four little-endian bytes, eight bytes in all;
            // for first = 1 and second = 0 the output is 01 00 00 00 00 00 00 00.
            writer.Write(this.first);
            writer.Write(this.second);
        }

        /// <summary>
        /// xorRequest Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads back in the order Serialize wrote; swapping these two lines would swap the
            // inputs without any error, since both are plain Int32 values.
            this.first = reader.ReadInt32();
            this.second = reader.ReadInt32();
            // Fills this instance in place and returns it instead of a new object.
            return this;
        }
    }

    /// <summary>
    /// xorResponse
    /// </summary>
    [DataContract()]
    [XmlRoot("xorResponse", Namespace="http://schemas.tempuri.org/2007/10/gates/gate_xor.html")]
    public class xorResponse : ICloneable, IDssSerializable
    {
        private int _result;

        /// <summary>
        /// result
        /// </summary>
        [DataMember()]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }


        /// <summary>
        /// xorResponse CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            xorResponse targetInstance = target as xorResponse;
            if (targetInstance == null)
                 throw new ArgumentException( "CopyTo({0}) requires type {0}", this.GetType().FullName);
            // Copies the single result field; the type check above has already rejected null and
            // targets of other types.
            targetInstance.result = this.result;
        }

        /// <summary>
        /// xorResponse Clone
        /// </summary>
        public virtual object Clone()
        {
            xorResponse newInstance = new xorResponse();
            newInstance.result = this.result;
            return newInstance;
        }

        /// <summary>
        /// xorResponse Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Writes result as four little-endian bytes, which Deserialize reads back with
            // ReadInt32.
            writer.Write(this.result);
        }

        /// <summary>
        /// xorResponse Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.result = reader.ReadInt32();
            return this;
        }
    }
}
