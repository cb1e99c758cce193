using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;
using Autodesk.Revit.DB.Structure;
using Autodesk.DesignScript.Geometry;
using ServiceReinforcement;

namespace AreaReinforcement
{
  /// <summary> This class is the Dynamo Layer over Service Layer of AreaReinforcement. </summary>
	public static class Methods
	{
       /// <summary>
       /// This is hidden so that the static constructor never appears as a node.
       /// </summary>
       [IsVisibleInDynamoLibrary(false)]
       static Methods()
        {

        }
        /// <summary> 
        ///  Creates an area reinforcement object in the given host element in the nodal layer
        /// </summary>
        [MultiReturn(new[] { "AreaReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
	    public static Dictionary<string, object> Create(
			object HostElement, 
			object MajorDirection, 
			object AreaReinforcementTypeId, 
			object RebarBarType, 
			object RebarHookType)
		{
			// Every node works on the document held by Initializer, so that document must be set
			// before any node runs.
			return new Dictionary<string, object>
			{{"AreaReinforcement", 
			   ServiceReinforcement.ServiceAreaReinforcement.Create(
                    CaribouReinforcement.System.Initializer.Document,
					HostElement, 
					MajorDirection, 
					AreaReinforcementTypeId, 
					RebarBarType, 
					RebarHookType) }};
		}


		/// <summary> 
        ///  This Node Creates an area reinforcement object in the given host element in the nodal layer without Area Reinforcement Id
        /// </summary>
        [MultiReturn(new[] { "AreaReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
		public static Dictionary<string, object> Create(
			object HostElement, 
			object MajorDirection,  
			object RebarBarType, 
			object RebarHookType)
		{
			// This overload has no type id, so choosing the type is left to the service layer.
			// Dynamo tells it apart from the five-argument Create by its inputs.
			return new Dictionary<string, object>
			{{"AreaReinforcement", 
			   ServiceReinforcement.ServiceAreaReinforcement.Create(
                   CaribouReinforcement.System.Initializer.Document, 
					HostElement, 
					MajorDirection,  
					RebarBarType, 
					RebarHookType) }};
		}


		/// <summary> 
        ///  Creates an area reinforcement object using the DynamoCurves, AreaReinforcementType, MajorDirection, RebarBarType and RebarHookType .
        /// </summary>
        [MultiReturn(new[] { "AreaReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
		public static Dictionary<string, object> Create(
			object HostElement, 
			IList<Curve> DsCurves,
			object AreaReinforcementType,
			object MajorDirection, 
			object RebarBarType, 
			object RebarHookType)
		{
			// The curves stay as Dynamo geometry here and are handed to the service layer without
			// conversion.
			return new Dictionary<string, object>
			{{"AreaReinforcement", 
			   ServiceReinforcement.ServiceAreaReinforcement.Create(
                   CaribouReinforcement.System.Initializer.Document, 
					HostElement, 
					DsCurves, 
					AreaReinforcementType, 
					MajorDirection, 
					RebarBarType, 
					RebarHookType) }};
		}


		/// <summary> 
        /// Returns the bounding curves of the given area reinforcement object.
        /// </summary>
        [MultiReturn(new[] { "curves" })]
        [IsVisibleInDynamoLibrary(true)]
		public static Dictionary<string, object> GetBoundaryCurves(object AreaReinforcement)
		{
			// The key "curves" matches the MultiReturn name and is the port that downstream nodes
			// connect to.
			return new Dictionary<string, object>
			{{"curves", ServiceReinforcement.ServiceAreaReinforcement.GetBoundaryCurves(
                CaribouReinforcement.System.Initializer.Document, 
                AreaReinforcement) }};
		}


		/// <summary> 
        ///  Returns the list of all rebars present inside the Area Reinforcement.
        /// </summary>
        [MultiReturn(new[] { "RebarInSystem" })]
        [IsVisibleInDynamoLibrary(true)]
		public static Dictionary<string, object> GetRebarInSystem(object AreaReinforcement)
		{
			// The rebars are returned exactly as the service layer gives them, with no filtering
			// here.
			return new Dictionary<string, object>
			{{"RebarInSystem", 
			   ServiceReinforcement.ServiceAreaReinforcement.GetRebarInSystem(
                   CaribouReinforcement.System.Initializer.Document, 
					AreaReinforcement) }};
		}


		/// <summary> 
        ///  Removal of the given area reinforcement and rebarsystems.
        /// </summary>
        [MultiReturn(new[] { "Elements" })]
        [IsVisibleInDynamoLibrary(true)]
		public static Dictionary<string, object> RemoveAreaReinforcementSystem(object AreaReinforcement)
		{
			// The output is whatever the removal returns under "Elements", so downstream nodes can
			// use it.
			return new Dictionary<string, object>
			{{"Elements", 
			   ServiceReinforcement.ServiceAreaReinforcement.RemoveAreaReinforcementSystem(
                   CaribouReinforcement.System.Initializer.Document, 
					AreaReinforcement) }};
		}


		/// <summary> 
        /// Makes the given area reinforcement solid rebars in the given view.
        /// </summary>
        [MultiReturn(new[] { "AreaReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
	    public static Dictionary<string, object> SetSolidInView(
			object AreaReinforcement, 
			object View3D, 
			bool IsSolid)
		{
			// The change is made first, so that the element returned below already carries the new
			// view setting.
			ServiceReinforcement.ServiceAreaReinforcement.SetSolidInView(
                CaribouReinforcement.System.Initializer.Document, 
				AreaReinforcement, 
				View3D, 
				IsSolid);
			// The input element is returned, which lets nodes be chained in order in the graph.
			return new Dictionary<string, object>
			{{"AreaReinforcement", AreaReinforcement }};
		}

		/// <summary> 
        /// Makes the Rebars of the area reinforcements hidden or unobscured in the specified view.
        /// </summary>
        [MultiReturn(new[] { "AreaReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetUnobscuredInView(
            object AreaReinforcement,
            object View,
            bool IsUnobscured)
        {
            // The view setting is applied before the element is passed on, so that later nodes see
            // the change.
            ServiceReinforcement.ServiceAreaReinforcement.SetUnobscuredInView(
                CaribouReinforcement.System.Initializer.Document,
                AreaReinforcement,
                View,
                IsUnobscured);
            // The same AreaReinforcement object is returned, not a new one, so that calls can be
            // chained.
            return new Dictionary<string, object>
            {{"AreaReinforcement", AreaReinforcement }};
        }

    }
}
