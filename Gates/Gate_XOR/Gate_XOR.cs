namespace Robotics.Gates.Gate_XOR
{


    /// <summary>
    /// Gate_XOR Contract class
    /// </summary>
    internal static class Contract
    {
        /// <summary>
        /// The DSS contract identifier for the Gate_XOR service
        /// </summary>
        public const string Identifier = "http://schemas.tempuri.org/2007/10/gates/gate_xor.html";
    }


}
