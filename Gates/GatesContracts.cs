namespace Robotics.Gates.Diagram
{
    /// <summary>
    /// Diagram Contract class
    /// </summary>
    internal static class Contract
    {
        /// <summary>
        /// The DSS contract identifier for the Diagram service
        /// </summary>
        public const string Identifier = "http://schemas.tempuri.org/2007/10/gates/diagram.html";
    }
}

namespace Robotics.Gates.Gate_AND
{
    /// <summary>
    /// Gate_AND Contract class
    /// </summary>
    internal static class Contract
    {
        /// <summary>
        /// The DSS contract identifier for the Gate_AND service
        /// </summary>
        public const string Identifier = "http://schemas.tempuri.org/2007/10/gates/gate_and.html";
    }
}

namespace Robotics.Gates.Gate_Inverter
{
    /// <summary>
    /// Gate_Inverter Contract class
    /// </summary>
    internal static class Contract
    {
        /// <summary>
        /// The DSS contract identifier for the Gate_Inverter service
        /// </summary>
        public const string Identifier = "http://schemas.tempuri.org/2007/10/gates/gate_inverter.html";
    }
}

namespace Robotics.Gates.Gate_OR
{
    /// <summary>
    /// Gate_OR Contract class
    /// </summary>
    internal static class Contract
    {
        /// <summary>
        /// The DSS contract identifier for the Gate_OR service
        /// </summary>
        public const string Identifier = "http://schemas.tempuri.org/2007/10/gates/gate_or.html";
    }
}
