using ServiceReinforcement;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Runtime;
using BLSystemReinforcement.RevitWrappers;
using CaribouReinforcement.System;
using Dynamo.Graph.Nodes;

namespace RebarContainer
{
    /// <summary>
    /// Nodes that add items to a bar container, create containers, read items back, and set item
    /// visibility, solidity and unobscured display. Each node forwards its inputs to
    /// ServiceRebarContainer together with Initializer.Document, so every call works on the
    /// document that Initializer currently holds.
    /// </summary>
    public static class Methods
    {
        /// <summary>
        /// The attribute keeps this empty static constructor out of the Dynamo library, so it never
        /// shows up as a node.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Methods()
        {
        }

        /// <summary>
        /// Add a new container element to the container
        /// </summary>
        /// <param name="RebarContainer">the container object</param>
        /// <param name="useExistingShapeIfPossible">use an existing shape if exist in doc with exactly the same string representation</param>
        /// <param name="createNewShape">if no existing shape with exactly the same string representation, create a new one</param>
        /// <returns>the newly added container item</returns>
        /// <search>
        /// RebarContainer.AppendItemFromCurves
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainerItem" })]
        public static Dictionary<string, object> AppendItemFromCurves(
            object RebarContainer,
            object RebarStyle,
            object RebarBarType,
            object StartRebarHookType,
            object EndRebarHookType,
            object XYZnormal,
            CurveLoopWrapper curveLoopWrapper,
            object startRebarHookOrientation,
            object endRebarHookOrientation,
            bool useExistingShapeIfPossible = true,
            bool createNewShape = true)
        {
            // The two flags are passed through as given. With both true, an existing shape with
            // the same string representation is reused if there is one; otherwise a new shape is
            // created. The service decides what happens when neither a match nor creation is
            // allowed.
            var RebarContainerItem =  ServiceRebarContainer.AppendItemFromCurves(
                Initializer.Document, 
                RebarContainer, 
                RebarStyle, 
                RebarBarType, 
                StartRebarHookType, 
                EndRebarHookType, 
                XYZnormal, 
               curveLoopWrapper,
                startRebarHookOrientation, 
                endRebarHookOrientation, 
                useExistingShapeIfPossible, 
                createNewShape);

            // Dynamo maps each dictionary key to the output port of the same name in MultiReturn.
            // Renaming the key without changing the attribute leaves the port empty.
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Add a new container element to the container
        /// </summary>
        /// <param name="rebarContainer">the container object</param>
        /// <returns>the newly added container item</returns>
        /// <search>
        /// RebarContainer.AppendItemFromCurves3
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainerItem" })]
        public static Dictionary<string, object> AppendItemFromCurvesAndShape(
            object rebarContainer,
            object rebarShape,
            object rebarBarType,
            object startRebarHookType,
            object endRebarHookType,
            object XYZnormal,
            CurveLoopWrapper curveLoopWrapper,
            object startRebarHookOrientation,
            object endRebarHookOrientation)
        {
            // This overload is picked when the curve input is a CurveLoopWrapper. Unlike
            // AppendItemFromCurves, it takes an explicit shape and no reuse or create flags.
            object RebarContainerItem = ServiceRebarContainer.AppendItemFromCurvesAndShape(
                Initializer.Document,
                rebarContainer,
                rebarShape,
                rebarBarType,
                startRebarHookType,
                endRebarHookType,
                XYZnormal,
                curveLoopWrapper,
                startRebarHookOrientation,
                endRebarHookOrientation
            );

            // The key must match the MultiReturn name "RebarContainerItem".
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Add a new container element to the container
        /// </summary>
        /// <param name="rebarContainer">the container object</param>
        /// <returns>the newly added container item</returns>
        /// <search>
        /// RebarContainer.AppendItemFromCurves3
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainerItem" })]
        public static Dictionary<string, object> AppendItemFromCurvesAndShape(
            object rebarContainer,
            object rebarShape,
            object rebarBarType,
            object startRebarHookType,
            object endRebarHookType,
            object XYZnormal,
            CurveCollection curveLoopWrapper,
            object startRebarHookOrientation,
            object endRebarHookOrientation)
        {
            // This overload differs only in taking a CurveCollection. C# chooses between the two
            // overloads from the static type of the curve argument.
            object RebarContainerItem = ServiceRebarContainer.AppendItemFromCurvesAndShape(
                Initializer.Document,
                rebarContainer,
                rebarShape,
                rebarBarType,
                startRebarHookType,
                endRebarHookType,
                XYZnormal,
                curveLoopWrapper,
                startRebarHookOrientation,
                endRebarHookOrientation
            );

            // The key must match the MultiReturn name "RebarContainerItem".
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }


        /// <summary>
        /// Adds a rebar element to the container
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <param name="Rebar"></param>
        /// <returns>the newly added container item</returns>
        /// <search>
        /// RebarContainer.AppendItemFromRebar
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainerItem" })]
        public static Dictionary<string, object> AppendItemFromRebar(
            object RebarContainer,
            object Rebar)
        {
            // Builds a new container item from an existing bar and returns that item.
            var RebarContainerItem = ServiceRebarContainer.AppendItemFromRebar(
                Initializer.Document, RebarContainer, Rebar);

            // The key must match the MultiReturn name "RebarContainerItem".
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Adds a rebar shape element to the container
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <param name="RebarShape"></param>
        /// <returns>the newly added container item</returns>
        /// <search>
        /// RebarContainer.AppendItemFromRebarShape
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainerItem" })]
        public static Dictionary<string, object> AppendItemFromRebarShape(
            object RebarContainer,
            object RebarShape,
            object RebarBarType,
            object origin_XYZ,
            object xVector_XYZ,
            object yVector_XYZ)
        {
            // The origin and the two vectors place the shape inside the container. They are passed
            // to the service in the order origin, x, y.
            var RebarContainerItem = ServiceRebarContainer.AppendItemFromRebarShape(
                Initializer.Document, 
                RebarContainer, 
                RebarShape, 
                RebarBarType, 
                origin_XYZ,
                xVector_XYZ,
                yVector_XYZ);

            // The key must match the MultiReturn name "RebarContainerItem".
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Clear all items of the container
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <returns>the container object</returns>
        /// <search>
        /// RebarContainer.ClearItems
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainer" })]
        public static Dictionary<string, object> ClearItems(
            object RebarContainer)
        {
            // Removes every item from the container. The container element itself stays in the
            // document.
            ServiceRebarContainer.ClearItems(Initializer.Document, RebarContainer);

            // Returns the same container object that came in, so graphs can chain further
            // container nodes after this one.
            return new Dictionary<string, object>
            {
                { "RebarContainer", RebarContainer }
            };
        }


        /// <summary>
        /// Creates a new instance of a container on a host element using a container type.
        /// </summary>
        /// <search>
        /// RebarContainer.Create
        /// </search>
        /// <param name="HostElementId">The host element id on which to create the container. It can be a structural element like a floor or structural foundation, or an element in a section, like a detail line for example.</param>
        /// <param name="rebarContainerTypeId">The rebar container type id of the container type that will be used to  create the new instance</param>
        /// <returns>The id of the newly created container element</returns>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainerId" })]
        public static Dictionary<string, object> Create(
            int HostElementId,
            int rebarContainerTypeId)
        {
            // Only the element id is returned, not the element. Downstream nodes receive the id
            // under "RebarContainerId".
            var RebarContainer =  ServiceRebarContainer.Create(Initializer.Document, HostElementId, rebarContainerTypeId);

            // The key must match the MultiReturn name "RebarContainerId".
            return new Dictionary<string, object>
            {
                { "RebarContainerId", RebarContainer.Id }
            };
        }

        /// <summary>
        /// Creates a new container on the specified host element.
        /// </summary>
        /// <param name="HostElementId">The id fo the host element on which to create the container. It can be a structural element like a floor or structural foundation, or an element in a section, like a detail line for example.</param>
        /// <returns>The id of the newly created container element</returns>
        /// <search>
        /// RebarContainer.Create2
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainerId" })]
        [IsDesignScriptCompatible]
        [NodeCategory("CaribouReinforcement.RebarContainer")]
        [NodeName("Create")]
        [NodeDescription("Create Default Rebar Container")]
        public static Dictionary<string, object> Create(
            int HostElementId)
        {
            // With no type id supplied, the service decides which container type to use. The
            // NodeName attribute shows this overload as "Create" in the library as well.
            var RebarContainer = ServiceRebarContainer.Create(Initializer.Document, HostElementId);
            
            // Returns the id, matching the output of the two-argument Create.
            return new Dictionary<string, object>
            {
                { "RebarContainerId", RebarContainer.Id }
            };
        }

        /// <summary>
        /// Gets all the items in the container
        /// </summary>
        /// <search>
        /// RebarContainer.GetRebarContainerItems
        /// </search>
        /// <param name="RebarContainer"></param>
        /// <returns name="RebarContainerItem"></returns>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainerItem" })]
        public static Dictionary<string, object> GetRebarContainerItems(
            object RebarContainer)
        {
            // The items go out as a single object on one port. Whatever collection the service
            // returns is passed through unchanged.
            object RebarContainerItem = ServiceRebarContainer.GetRebarContainerItems(Initializer.Document, RebarContainer);

            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Gets the container item stored at the specified index in the container.
        /// </summary>
        /// <search>
        /// RebarContainer.GetRebarContainerItem
        /// </search>
        /// <param name="RebarContainer"></param>
        /// <returns name="RebarContainerItem"></returns>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainerItem" })]
        public static Dictionary<string, object> GetRebarContainerItem(
            object RebarContainer,
            int index)
        {
            // Index bounds are not checked here. An out-of-range index is handled by the service.
            object RebarContainerItem = ServiceRebarContainer.GetRebarContainerItem(Initializer.Document, RebarContainer,index);

            // The key must match the MultiReturn name "RebarContainerItem".
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }


        /// <summary>
        /// Sets the visibility of the item stored at the specified index in the container for a given view.
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <returns name="RebarContainer"></returns>
        /// <search>
        /// RebarContainer.SetItemHiddenStatus
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainer" })]
        public static Dictionary<string, object> SetItemHiddenStatus(
            object RebarContainer,
            object DbView,
            int itemIndex,
            bool hide)
        {
            // The index selects which item to hide or show in the given view. No bounds check
            // happens at this level.
            ServiceRebarContainer.SetItemHiddenStatus(Initializer.Document, RebarContainer, DbView, itemIndex, hide);

            // Returns the input container unchanged so further nodes can chain.
            return new Dictionary<string, object>
            {
                { "RebarContainer", RebarContainer }
            };
        }

        /// <summary>
        /// Sets the visibility of all the items in the container for a given view.
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <returns name="RebarContainer"></returns>
        /// <search>
        /// RebarContainer.SetAllItemHiddenStatus
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainer" })]
        public static Dictionary<string, object> SetAllItemHiddenStatus(
            object RebarContainer,
            object DbView,
            bool hide)
        {
            // Applies one hidden state to every item of the container in the given view.
            ServiceRebarContainer.SetAllItemHiddenStatus(Initializer.Document, RebarContainer, DbView, hide);

            // Returns the input container unchanged so further nodes can chain.
            return new Dictionary<string, object>
            {
                { "RebarContainer", RebarContainer }
            };
        }

        /// <summary>
        /// Remove an item from the container
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <returns name="RebarContainer"></returns>
        /// <search>
        /// RebarContainer.RemoveItem
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainer" })]
        public static Dictionary<string, object> RemoveItem(
            object RebarContainer,
            object RebarContainerItem)
        {
            // The item is identified by the object passed in, not by an index.
            ServiceRebarContainer.RemoveItem(Initializer.Document, RebarContainer, RebarContainerItem);

            // Returns the input container unchanged so further nodes can chain.
            return new Dictionary<string, object>
            {
                { "RebarContainer", RebarContainer }
            };
        }

        /// <summary>
        /// Set the solidity of the container for a given view
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <param name="View3D"></param>
        /// <param name="Solid"></param>
        /// <returns name="RebarContainer"></returns>
        /// <search>
        /// RebarContainer.SetSolidInView
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainer" })]
        public static Dictionary<string, object> SetSolidInView(
            object RebarContainer,
            object View3D,
            bool Solid)
        {
            // Sets solid display of the container in the view that is passed in.
            ServiceRebarContainer.SetSolidInView(Initializer.Document, RebarContainer, View3D, Solid);

            // Returns the input container unchanged so further nodes can chain.
            return new Dictionary<string, object>
            {
                { "RebarContainer", RebarContainer }
            };
        }

        /// <summary>
        /// Set unobscured in view
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <param name="View"></param>
        /// <param name="Unobscured"></param>
        /// <returns name="RebarContainer"></returns>
        /// <search>
        /// RebarContainer.SetUnobscuredInView
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainer" })]
        public static Dictionary<string, object> SetUnobscuredInView(
            object RebarContainer,
            object View,
            bool Unobscured)
        {
            // Sets unobscured display of the container in the view that is passed in.
            ServiceRebarContainer.SetUnobscuredInView(Initializer.Document, RebarContainer, View, Unobscured);

            // Returns the input container unchanged so further nodes can chain.
            return new Dictionary<string, object>
            {
                { "RebarContainer", RebarContainer }
            };
        }

    }
}
