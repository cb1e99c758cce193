/*
 * Wraps path reinforcement operations as Dynamo nodes. Each node forwards its inputs, together
 * with Initializer.Document, to ServicePathReinforcement or ServicePathReinforcementType, and
 * packages the outcome in a one-entry dictionary keyed by the MultiReturn name. Getters return the
 * service result. The setter and view nodes ignore any service result and hand back the
 * PathReinforcement argument they received, so a graph can chain further nodes after the change.
 * Create differs by returning the document's element looked up from the result's Id. No class
 * keeps state of its own; every node reads the shared document through Initializer when it runs.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using RevitServices.Persistence;
using RevitServices.Transactions;
using ServiceReinforcement;
using System;
using System.Collections.Generic;
using Point = Autodesk.DesignScript.Geometry.Point;
using DB = Autodesk.Revit.DB;

using CaribouReinforcement.Extensions;
using CaribouReinforcement.System;

namespace PathReinforcement
{
    public static class Methods
    {
        [IsVisibleInDynamoLibrary(false)]
        static Methods() { }

        [MultiReturn(new[] { "PathReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, DB.Element> Create(Object HostElement,
            IList<Object> OutlineCurves,
            bool Flip,
            Object PathReinforcementType,
            Object RebarBarType,
            Object StartRebarHook,
            Object EndRebarHook
            )
        {
            // The object inputs are passed through as-is, so this node does no type checking and
            // leaves any conversion to ServicePathReinforcement.Create. Flip is the only scalar
            // input.
            var res = ServicePathReinforcement.Create(Initializer.Document, HostElement, OutlineCurves,
                Flip, PathReinforcementType, RebarBarType, StartRebarHook, EndRebarHook);
            // The service result is not returned directly. Its Id is resolved again through
            // Initializer.Document.GetElement, so the port carries a DB.Element from the same
            // document the service was given, and res must expose an Id.
            return new(){
                { "PathReinforcement", Initializer.Document.GetElement(res.Id) }
            };
        }

        [MultiReturn(new[] { "Curves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetCurves(Object PathReinforcement)
        {
            return new(){
                { "Curves", ServicePathReinforcement.GetCurves(Initializer.Document, PathReinforcement)}
            };
        }

        [MultiReturn(new[] { "PathReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetSolidInView(Object PathReinforcement, Object View3D, bool Solid)
        {
            // The node returns its input unchanged after this call, so nodes wired to its output
            // are evaluated only after the solid-view setting has been applied.
            ServicePathReinforcement.SetSolidInView(Initializer.Document, PathReinforcement, View3D, Solid);
            return new(){
                { "PathReinforcement", PathReinforcement }
            };
        }

        [MultiReturn(new[] { "PathReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetUnobscuredInView(Object PathReinforcement, Object View, bool Unobscured)
        {
            ServicePathReinforcement.SetUnobscuredInView(Initializer.Document, PathReinforcement, View, Unobscured);
            return new(){
                { "PathReinforcement", PathReinforcement }
            };
        }

        [MultiReturn(new[] { "Components" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> RemovePathReinforcementSystem(Object PathReinforcement)
        {
            // Unlike the setters, this node returns the service's own result under "Components"
            // instead of echoing its input.
            var res = ServicePathReinforcement.RemovePathReinforcementSystem(Initializer.Document, PathReinforcement);
            return new()
            {
                { "Components", res}
            };
        }

        [MultiReturn(new[] { "Components" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetRebarInSystem(Object PathReinforcement)
        {
            var res = ServicePathReinforcement.GetRebarInSystem(Initializer.Document, PathReinforcement);

            // Uses the same "Components" key as RemovePathReinforcementSystem, so both nodes
            // expose an identically named port.
            return new(){
                { "Components", res }
            };
        }
    }

    /// <summary>
    /// Holds a single view node that follows the same pass-through pattern as SetUnobscuredInView.
    /// Unlike Methods, this class declares no static constructor.
    /// </summary>
    public static class VisibilityMethods
    {
        [MultiReturn(new[] { "PathReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> ClearPresentationMode(Object PathReinforcement, Object View)
        {
            ServicePathReinforcement.ClearPresentationMode(Initializer.Document, PathReinforcement, View);

            return new(){
                { "PathReinforcement", PathReinforcement }
            };
        }
    }

    public static class Properties
    {
        /// <summary>
        /// The getter and setter share a name and differ only in parameter count. The getter's port
        /// is labelled "double mm" and the setter takes OffsetMM, so both sides are labelled in
        /// millimetres, and any unit conversion happens inside the service.
        /// </summary>
        [MultiReturn(new[] { "double mm" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, double> AdditionalOffset(Object PathReinforcement)
        {
            var res = ServicePathReinforcement.AdditionalOffset(Initializer.Document, PathReinforcement);

            // The return type is Dictionary<string, double>, so res must convert implicitly to
            // double. Unlike the other getters here, the value is not stored as Object.
            return new (){
                { "double mm", res }
            };
        }

        [MultiReturn(new[] { "PathReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> AdditionalOffset(Object PathReinforcement, double OffsetMM)
        {
            ServicePathReinforcement.AdditionalOffset(Initializer.Document, PathReinforcement, OffsetMM);

            return new(){
                { "PathReinforcement", PathReinforcement }
            };
        }

        /// <summary>
        /// PrimaryBarShape and AlternatingBarShape follow the same overload pair as
        /// AdditionalOffset: a one-argument getter, and a setter that passes Shape through untyped
        /// and then echoes the input.
        /// </summary>
        [MultiReturn(new[] { "Shape" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> PrimaryBarShape(Object PathReinforcement)
        {
            var res = ServicePathReinforcement.PrimaryBarShape(Initializer.Document, PathReinforcement);
            return new (){
                { "Shape", res }
            };
        }

        [MultiReturn(new[] { "PathReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> PrimaryBarShape(Object PathReinforcement, Object Shape)
        {
            ServicePathReinforcement.PrimaryBarShape(Initializer.Document, PathReinforcement, Shape);
            return new(){
                { "PathReinforcement", PathReinforcement }
            };
        }

        [MultiReturn(new[] { "Shape" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> AlternatingBarShape(Object PathReinforcement)
        {
            var res = ServicePathReinforcement.AlternatingBarShape(Initializer.Document, PathReinforcement);
            return new (){
                { "Shape", res }
            };
        }

        [MultiReturn(new[] { "PathReinforcement" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> AlternatingBarShape(Object PathReinforcement, Object Shape)
        {
             ServicePathReinforcement.AlternatingBarShape(Initializer.Document, PathReinforcement, Shape);
            return new(){
                { "PathReinforcement", PathReinforcement }
            };
        }
    }

    public static class PathReinforcementType
    {
        [IsVisibleInDynamoLibrary(false)]
        static PathReinforcementType() { }

        [MultiReturn(new[] { "PathReinforcementType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CreateDefault()
        {
            // Calls the service on every run with only the document. Nothing here caches an
            // earlier result, so each evaluation returns whatever the service yields at that time.
            var res = ServicePathReinforcementType.CreateDefaultPathReinforcementType(Initializer.Document);
            return new(){
                { "PathReinforcementType", res }
            };
        }
    }
}
