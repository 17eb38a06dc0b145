/*
 * Defines the client-side message port for a DSS service whose state type is Gate_ANDState, along
 * with the message classes for its @and, Get, Replace and Subscribe operations. A caller posts
 * typed operation messages into Gate_ANDOperations in one of two ways: through the Post overloads,
 * or through helper methods that build a message, post it and return the message's response port.
 * The caller then waits on that port for either the reply type or a Fault. Implicit conversions
 * let the port set be handed wherever a single typed port is expected. The body and response port
 * of each message come from the DSS generic base classes.
 */
using System;
using System.Collections.Generic;
using W3C.Soap;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.DsspHttp;
using System.Xml;
using System.Xml.Serialization;

namespace Robotics.Gates.Gate_AND.Proxy { 
	
	
/// <summary>
/// Carries seven message types, and the generic argument list and the constructor's type list name
/// the same seven. A message of any other type has no port in this set.
/// </summary>
[ServicePort()]
[System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
public class Gate_ANDOperations:PortSet<DsspDefaultLookup, DsspDefaultDrop, HttpGet, @and,Get, Replace, Subscribe>
{
    
    
    /// <summary>
    /// Each implicit conversion follows this pattern. A null port set converts to null rather than
    /// throwing. Otherwise the indexer returns the inner port registered for that message type,
    /// which exists because the constructor registered it.
    /// </summary>
    public static implicit operator Port<DsspDefaultLookup>(Gate_ANDOperations portSet)
    {
        if ((portSet == null))
        {
            return null;
        }
        return ((Port<DsspDefaultLookup>)(portSet[typeof(DsspDefaultLookup)]));
    }
    
    public static implicit operator Port<DsspDefaultDrop>(Gate_ANDOperations portSet)
    {
        if ((portSet == null))
        {
            return null;
        }
        return ((Port<DsspDefaultDrop>)(portSet[typeof(DsspDefaultDrop)]));
    }
    
    public static implicit operator Port<HttpGet>(Gate_ANDOperations portSet)
    {
        if ((portSet == null))
        {
            return null;
        }
        return ((Port<HttpGet>)(portSet[typeof(HttpGet)]));
    }
    
    public static implicit operator Port<@and>(Gate_ANDOperations portSet)
    {
        if ((portSet == null))
        {
            return null;
        }
        return ((Port<@and>)(portSet[typeof(@and)]));
    }
    
    public static implicit operator Port<Get>(Gate_ANDOperations portSet)
    {
        if ((portSet == null))
        {
            return null;
        }
        return ((Port<Get>)(portSet[typeof(Get)]));
    }
    
    public static implicit operator Port<Replace>(Gate_ANDOperations portSet)
    {
        if ((portSet == null))
        {
            return null;
        }
        return ((Port<Replace>)(portSet[typeof(Replace)]));
    }
    
    public static implicit operator Port<Subscribe>(Gate_ANDOperations portSet)
    {
        if ((portSet == null))
        {
            return null;
        }
        return ((Port<Subscribe>)(portSet[typeof(Subscribe)]));
    }
    
    /// <summary>
    /// Each Post overload forwards to PostUnknownType, which selects the inner port by the item's
    /// runtime type. The overloads restrict callers at compile time to the seven registered types.
    /// </summary>
    public void Post(DsspDefaultLookup item)
    {
        this.PostUnknownType(item);
    }
    
    public void Post(DsspDefaultDrop item)
    {
        this.PostUnknownType(item);
    }
    
    public void Post(HttpGet item)
    {
        this.PostUnknownType(item);
    }
    
    public void Post(@and item)
    {
        this.PostUnknownType(item);
    }
    
    public void Post(Get item)
    {
        this.PostUnknownType(item);
    }
    
    public void Post(Replace item)
    {
        this.PostUnknownType(item);
    }
    
    public void Post(Subscribe item)
    {
        this.PostUnknownType(item);
    }
    
    /// <summary>
    /// The type list given here creates the inner ports. Each conversion's indexer lookup depends
    /// on its type appearing in this list.
    /// </summary>
    public Gate_ANDOperations() : 
            base(typeof(DsspDefaultLookup), typeof(DsspDefaultDrop), typeof(HttpGet), typeof(@and), typeof(Get), typeof(Replace), typeof(Subscribe))
    {
    }
    
    /// <summary>
    /// The parameterless helpers post a message with a freshly constructed default body. The
    /// returned port is the one the operation object created, so the caller receives the result or
    /// a Fault there.
    /// </summary>
    public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
    {
        LookupRequestType body = new LookupRequestType();
        DsspDefaultLookup op = new DsspDefaultLookup(body);
        this.Post(op);
        return op.ResponsePort;
    }
    
    public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
    {
        DsspDefaultLookup op = new DsspDefaultLookup();
        // A null body is replaced with a new default request, so the posted message never carries
        // a null body. Every body-taking helper below does the same.
        op.Body = ((body != null) ? body : new LookupRequestType());
        this.Post(op);
        return op.ResponsePort;
    }
    
    public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
    {
        DropRequestType body = new DropRequestType();
        DsspDefaultDrop op = new DsspDefaultDrop(body);
        this.Post(op);
        return op.ResponsePort;
    }
    
    public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
    {
        DsspDefaultDrop op = new DsspDefaultDrop();
        op.Body = ((body != null) ? body : new DropRequestType());
        this.Post(op);
        return op.ResponsePort;
    }
    
    public virtual PortSet<HttpResponseType, Fault> HttpGet()
    {
        HttpGetRequestType body = new HttpGetRequestType();
        HttpGet op = new HttpGet(body);
        this.Post(op);
        return op.ResponsePort;
    }
    
    public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
    {
        HttpGet op = new HttpGet();
        op.Body = ((body != null) ? body : new HttpGetRequestType());
        this.Post(op);
        return op.ResponsePort;
    }
    
    public virtual DsspResponsePort<andResponse> @and()
    {
        andRequest body = new andRequest();
        @and op = new @and(body);
        this.Post(op);
        return op.ResponsePort;
    }
    
    public virtual DsspResponsePort<andResponse> @and(andRequest body)
    {
        @and op = new @and();
        op.Body = ((body != null) ? body : new andRequest());
        this.Post(op);
        return op.ResponsePort;
    }
    
    /// <summary>
    /// Requests the service's current state. A successful reply is a Gate_ANDState instance.
    /// </summary>
    public virtual DsspResponsePort<Gate_ANDState> Get()
    {
        GetRequestType body = new GetRequestType();
        Get op = new Get(body);
        this.Post(op);
        return op.ResponsePort;
    }
    
    public virtual DsspResponsePort<Gate_ANDState> Get(GetRequestType body)
    {
        Get op = new Get();
        op.Body = ((body != null) ? body : new GetRequestType());
        this.Post(op);
        return op.ResponsePort;
    }
    
    public virtual DsspResponsePort<DefaultReplaceResponseType> Replace()
    {
        // Without an argument, this sends a newly constructed Gate_ANDState, so the service is
        // asked to take on a default-valued state.
        Gate_ANDState body = new Gate_ANDState();
        Replace op = new Replace(body);
        this.Post(op);
        return op.ResponsePort;
    }
    
    public virtual DsspResponsePort<DefaultReplaceResponseType> Replace(Gate_ANDState body)
    {
        Replace op = new Replace();
        op.Body = ((body != null) ? body : new Gate_ANDState());
        this.Post(op);
        return op.ResponsePort;
    }
    
    /// <summary>
    /// Attaches the given port as the notification target and passes it on as given. Notifications
    /// are posted there after the subscription succeeds, while the returned port carries only the
    /// subscribe reply or a Fault.
    /// </summary>
    public virtual DsspResponsePort<SubscribeResponseType> Subscribe(Microsoft.Ccr.Core.IPort notificationPort)
    {
        Subscribe op = new Subscribe();
        op.Body = new SubscribeRequestType();
        op.NotificationPort = notificationPort;
        this.Post(op);
        return op.ResponsePort;
    }
    
    /// <summary>
    /// As above, a null body becomes a default SubscribeRequestType. The notification port is not
    /// checked.
    /// </summary>
    public virtual DsspResponsePort<SubscribeResponseType> Subscribe(SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort)
    {
        Subscribe op = new Subscribe();
        op.Body = ((body != null) ? body : new SubscribeRequestType());
        op.NotificationPort = notificationPort;
        this.Post(op);
        return op.ResponsePort;
    }
}

// The @and operation message: its body is an andRequest and its reply is an andResponse. The
// constructors forward to Submit, and the three-argument form lets a caller supply an existing
// response port instead of a new one.
[System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
public class @and:Submit<andRequest, DsspResponsePort<andResponse>>
{
    
    public @and() : 
            base()
    {
    }
    
    public @and(andRequest body) : 
            base(body)
    {
    }
    
    public @and(andRequest body, DsspResponsePort<andResponse> responsePort) : 
            base(body, responsePort)
    {
    }
}

[Description("Retrieves the current state of the service")]
[System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
public class Get:Get<GetRequestType, DsspResponsePort<Gate_ANDState>>
{
    
    public Get() : 
            base()
    {
    }
    
    public Get(GetRequestType body) : 
            base(body)
    {
    }
    
    public Get(GetRequestType body, DsspResponsePort<Gate_ANDState> responsePort) : 
            base(body, responsePort)
    {
    }
}

/// <summary>
/// The Replace operation message: its body is the complete new state, not a partial update. The
/// reply type is DefaultReplaceResponseType.
/// </summary>
[Description("Sets the current state of the service.\nThis is raised as an event whenever the state changes.")]
[System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
public class Replace:Replace<Gate_ANDState, DsspResponsePort<DefaultReplaceResponseType>>
{
    
    public Replace() : 
            base()
    {
    }
    
    public Replace(Gate_ANDState body) : 
            base(body)
    {
    }
    
    public Replace(Gate_ANDState body, DsspResponsePort<DefaultReplaceResponseType> responsePort) : 
            base(body, responsePort)
    {
    }
}

/// <summary>
/// The Subscribe operation message. The notification port is set as a property after construction,
/// as the Subscribe helpers do, rather than passed through these constructors.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
public class Subscribe:Subscribe<SubscribeRequestType, DsspResponsePort<SubscribeResponseType>>
{
    
    public Subscribe() : 
            base()
    {
    }
    
    public Subscribe(SubscribeRequestType body) : 
            base(body)
    {
    }
    
    public Subscribe(SubscribeRequestType body, DsspResponsePort<SubscribeResponseType> responsePort) : 
            base(body, responsePort)
    {
    }
}
}
