using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;

namespace Options
{
    /// <summary> 
    /// This class is the Dynamo representation of the Autodesk.Revit.RebarPresentationMode ENUM
    /// </summary>
    public static class RebarPresentationMode
    {
        /// <summary>
        /// This is hidden so that the empty static constructor is not listed as a node.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static RebarPresentationMode()
        {

        }
        /// <summary> 
        /// Returns all the rebars.
        /// </summary>
        [MultiReturn(new[] { "RebarPresentationMode" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> RebarPresentationMode_All()
        {
            // The key matches the MultiReturn name. A mismatch would leave the output port empty.
            return new Dictionary<string, object>
            {{"RebarPresentationMode", ServiceReinforcement.ServiceRebarPresentationMode.RebarPresentationMode_All() }};
        }

        /// <summary> 
        /// Returns the the first and last rebar in the direction.
        /// </summary>
        [MultiReturn(new[] { "RebarPresentationMode" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> RebarPresentationMode_FirstLast()
        {
            // This node shares the output key with the other modes, so downstream nodes can take
            // any of them.
            return new Dictionary<string, object>
            { {"RebarPresentationMode", ServiceReinforcement.ServiceRebarPresentationMode.RebarPresentationMode_FirstLast() }};
        }


        /// <summary> 
        ///  Returns only the middle rebar in the direction.
        /// </summary>
        [MultiReturn(new[] { "RebarPresentationMode" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> RebarPresentationMode_Middle()
        {
            // The value is passed straight through from the service layer.
            return new Dictionary<string, object>
            { {"RebarPresentationMode",  ServiceReinforcement.ServiceRebarPresentationMode.RebarPresentationMode_Middle() }};
        }

        /// <summary> 
        ///  This option shows only the rebars selected by SelectRebarsToDisplay.
        /// </summary>
        [MultiReturn(new[] { "RebarPresentationModet" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> RebarPresentationMode_Select()
        {
            // This key and its MultiReturn name both read "RebarPresentationModet", and the two
            // must stay identical to each other for the port to carry the value.
            return new Dictionary<string, object>
            { {"RebarPresentationModet",  ServiceReinforcement.ServiceRebarPresentationMode.RebarPresentationMode_Select() }};
        }
    }
}
