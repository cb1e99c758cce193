using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.DesignScript.Runtime;
using Autodesk.Revit.DB.Structure;
using ServiceReinforcement;

namespace AreaReinforcement
{
    /// <summary> 
    ///  this class is the Dynamo layer over the service layer for getting and setting the reinforcement properties of a area reinforcement element
    /// </summary>
	public static class Properties
	{
        /// <summary>
        /// This is hidden so that the static constructor does not appear as a node.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Properties()
        {

        }
      /// <summary> 
      ///  Gets the AdditionalBottomCoverOffset value.
      /// </summary>
        [MultiReturn(new[] { "double mm" })]
        [IsVisibleInDynamoLibrary(true)]
		public static Dictionary<string, object> AdditionalBottomCoverOffset(object AreaReinforcement)
		{
			// The getter and setter share one name, and Dynamo tells them apart by their inputs.
			// The value comes out on a port labelled "double mm".
			return new Dictionary<string, object>
			{{"double mm", 
			   ServiceReinforcement.ServiceAreaReinforcement.AdditionalBottomCoverOffset(
                   CaribouReinforcement.System.Initializer.Document, 
					AreaReinforcement) }};
		}


      /// <summary> 
      ///  This node Sets the AdditionalBottomCoverOffset value.
      /// </summary>
        [MultiReturn(new[] { "AreaReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
		public static Dictionary<string, object> AdditionalBottomCoverOffset(object AreaReinforcement, double offset)
		{
			// The offset is passed through as given, with no range or unit check at this layer.
			ServiceReinforcement.ServiceAreaReinforcement.AdditionalBottomCoverOffset(
                CaribouReinforcement.System.Initializer.Document, 
				AreaReinforcement, 
				offset);
			// The element is returned after the write, so that the order is kept when nodes are
			// chained.
			return new Dictionary<string, object>
			{{"AreaReinforcement", AreaReinforcement }};
		}

      /// <summary> 
      ///  Gets the AdditionalTopCoverOffset value.
      /// </summary>
        [MultiReturn(new[] { "double mm" })]
        [IsVisibleInDynamoLibrary(true)]
		public static Dictionary<string, object> AdditionalTopCoverOffset(object AreaReinforcement)
		{
			// This reads the top offset under the same "double mm" port name that the bottom
			// getter uses.
			return new Dictionary<string, object>
			{{"double mm", 
			   ServiceReinforcement.ServiceAreaReinforcement.AdditionalTopCoverOffset(
                   CaribouReinforcement.System.Initializer.Document, 
					AreaReinforcement) }};
		}


      /// <summary> 
      ///  This node sets the AdditionalTopCoverOffset value.
      /// </summary>
        [MultiReturn(new[] { "AreaReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
		public static Dictionary<string, object> AdditionalTopCoverOffset(
			object AreaReinforcement, double offset)
		{
			// The offset goes straight to the service layer, so any checking of its value happens
			// there.
			ServiceReinforcement.ServiceAreaReinforcement.AdditionalTopCoverOffset(
                CaribouReinforcement.System.Initializer.Document, 
                AreaReinforcement, offset);
			// The input element is returned so that the next node runs after the offset has been
			// set.
			return new Dictionary<string, object>
			{{"AreaReinforcement", AreaReinforcement }};
		}
    }
}
