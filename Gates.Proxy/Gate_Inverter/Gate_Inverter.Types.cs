/*
 * Declares the client-side contract and message types for an inverter gate service in DSS.
 * Contract.CreateService puts the contract identifier and any partners into a ServiceInfoType,
 * posts a Create to the given constructor port and returns the response port the caller waits on.
 * invertRequest holds one int input and invertResponse one int result; each copies, clones and
 * binary-serializes just that field. The state type holds no data, so its copy and serialization
 * steps move nothing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Robotics.Gates.Gate_Inverter.Proxy { 

[System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
public sealed class Contract
{
    
    /// <summary>
    /// The same string is the XmlRoot namespace of every type below, so a change here must be made
    /// there too for the names to stay in one namespace.
    /// </summary>
    public const string Identifier = "http://schemas.tempuri.org/2007/10/gates/gate_inverter.html";

    public static System.Collections.Generic.List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
    {
        Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader serviceSummaryLoader = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
        return serviceSummaryLoader.GetServiceSummaries(typeof(Robotics.Gates.Gate_Inverter.Proxy.Contract).Assembly);
    }
    
    public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort, params PartnerType[] partners)
    {
        DsspResponsePort<CreateResponse> createResponsePort = new DsspResponsePort<CreateResponse>();
        ServiceInfoType serviceInfo = new ServiceInfoType(Robotics.Gates.Gate_Inverter.Proxy.Contract.Identifier, null);
        // A null array leaves the partner list as ServiceInfoType's constructor sets it; any other
        // array, an empty one too, is copied into a new list, so later edits to the caller's array
        // do not reach the request.
        if ((partners != null))
        {
            serviceInfo.PartnerList = new List<PartnerType>(partners);
        }
        Microsoft.Dss.Services.Constructor.Create createOp = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, createResponsePort);
        // Post only queues the request and returns; the outcome arrives later on
        // createResponsePort, so the caller must receive from the returned port to learn it.
        contructorServicePort.Post(createOp);
        return createResponsePort;
    }
    
    public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort)
    {
        // The cast makes null the partner array itself rather than one null element, so the
        // overload above skips the partner list.
        return Robotics.Gates.Gate_Inverter.Proxy.Contract.CreateService(contructorServicePort, ((PartnerType[])(null)));
    }
}

[DataContract()]
[System.Xml.Serialization.XmlRootAttribute("Gate_InverterState", Namespace="http://schemas.tempuri.org/2007/10/gates/gate_inverter.html")]
public class Gate_InverterState : ICloneable, IDssSerializable
{
    
    public virtual void CopyTo(IDssSerializable target)
    {
        Gate_InverterState typedTarget = target as Gate_InverterState;
        // A target that is not a Gate_InverterState, null included, throws ArgumentException; a
        // matching one needs nothing copied, as the state has no fields.
        if ((typedTarget == null))
        {
            throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
        }
    }
    
    public virtual object Clone()
    {
        return this;
    }
    
    /// <summary>
    /// Writes nothing, and Deserialize reads nothing, so the state takes no bytes in the binary
    /// form.
    /// </summary>
    public virtual void Serialize(System.IO.BinaryWriter writer)
    {
    }
    
    public virtual object Deserialize(System.IO.BinaryReader reader)
    {
        return this;
    }
}

[DataContract()]
[System.Xml.Serialization.XmlRootAttribute("invertRequest", Namespace="http://schemas.tempuri.org/2007/10/gates/gate_inverter.html")]
public class invertRequest : ICloneable, IDssSerializable
{
    
    private int _input;
    
    [DataMember()]
    public int input
    {
        get
        {
            return _input;
        }
        set
        {
            _input = value;
        }
    }
    
    public virtual void CopyTo(IDssSerializable target)
    {
        invertRequest typedTarget = target as invertRequest;
        // Null or a target of another type throws ArgumentException before any field is written; a
        // subclass of invertRequest is accepted.
        if ((typedTarget == null))
        {
            throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
        }
        typedTarget.input = this.input;
    }
    
    public virtual object Clone()
    {
        invertRequest cloneTarget = new invertRequest();
        cloneTarget.input = this.input;
        return cloneTarget;
    }
    
    public virtual void Serialize(System.IO.BinaryWriter writer)
    {
        // BinaryWriter writes the int as four little-endian bytes, for example 1 as 01 00 00 00;
        // Deserialize reads those four bytes back with ReadInt32.
        writer.Write(this.input);
    }
    
    public virtual object Deserialize(System.IO.BinaryReader reader)
    {
        // Overwrites this instance in place and returns it rather than a new object.
        this.input = reader.ReadInt32();
        return this;
    }
}

[DataContract()]
[System.Xml.Serialization.XmlRootAttribute("invertResponse", Namespace="http://schemas.tempuri.org/2007/10/gates/gate_inverter.html")]
public class invertResponse : ICloneable, IDssSerializable
{
    
    private int _result;
    
    [DataMember()]
    public int result
    {
        get
        {
            return _result;
        }
        set
        {
            _result = value;
        }
    }
    
    public virtual void CopyTo(IDssSerializable target)
    {
        invertResponse typedTarget = target as invertResponse;
        if ((typedTarget == null))
        {
            throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
        }
        typedTarget.result = this.result;
    }
    
    public virtual object Clone()
    {
        invertResponse cloneTarget = new invertResponse();
        cloneTarget.result = this.result;
        return cloneTarget;
    }
    
    public virtual void Serialize(System.IO.BinaryWriter writer)
    {
        writer.Write(this.result);
    }
    
    public virtual object Deserialize(System.IO.BinaryReader reader)
    {
        this.result = reader.ReadInt32();
        return this;
    }
}
}
