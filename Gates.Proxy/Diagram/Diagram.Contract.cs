/*
 * Starts new instances of the Gate_AND service through a DSS constructor service, and reports this
 * contract's service summaries. CreateService puts the contract identifier and any partners into a
 * ServiceInfoType. It wraps that in a Create message with a new response port, posts the message
 * and returns the port at once. The caller then waits on that port for a CreateResponse or a
 * fault. ServiceModel reads summaries from the assembly that holds this class.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Robotics.Gates.Diagram.Proxy
{
        
    /// <summary>
    /// Diagram Contract class
    /// </summary>
    [XmlType(IncludeInSchema = false)]    
    public sealed class Contract
    {
        
        /// <summary/>
        public const string Identifier = "http://schemas.tempuri.org/2007/10/gates/diagram.html";

        /// <summary>
        /// Service model
        /// </summary>
        public static List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
        {
            Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader loader = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
            // The assembly comes from typeof(Contract), so the summaries reflect whichever
            // assembly this proxy class is compiled into.
            return loader.GetServiceSummaries(typeof(Contract).Assembly);
        }

        /// <summary>
        /// Create service
        /// </summary>
        public static DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> _response = new DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            ServiceInfoType _serviceInfo = new ServiceInfoType(Identifier, null);
            // When partners is null, PartnerList keeps whatever the ServiceInfoType constructor
            // gave it. Otherwise the array is copied into a new list, so later edits to the
            // caller's array do not reach the request.
            if (partners != null)
            {
                _serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create Create = new Microsoft.Dss.Services.Constructor.Create(_serviceInfo, _response);
            // Post only queues the Create message for the constructor service, so the creation
            // result appears later on _response.
            contructorServicePort.Post(Create);
            return _response;
        }

        /// <summary>
        /// Create service
        /// </summary>
        public static DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort)
        {
            // The cast makes null bind as the params array itself, not as a one-element array
            // holding null. The null check above then skips setting partners.
            return CreateService(contructorServicePort, (PartnerType[])null);
        }
    }
}
