/*
 * Exposes Dynamo nodes that add rebar to a rebar container in the Revit document held by
 * CaribouReinforcement.System.Initializer.Document. Each node does nothing when stopEval is true.
 * Otherwise it either takes an existing container or first creates one on a host through
 * ServiceRebarContainer.Create. It then hands the container, shape, bar type, normal and curve
 * input to ServiceRebarContainer.AppendItemFromCurvesAndShape. The nodes differ mainly in the kind
 * of curve input they accept and in whether hook types or a normal collection are supplied. Each
 * returns a one-entry dictionary keyed RebarContainerId, which is null when evaluation is stopped.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ServiceReinforcement;
using System;
using System.Collections.Generic;
using Curve = Autodesk.Revit.DB.Curve;

namespace RebarContainer
{
    /// <summary>
    /// Holds no fields. Every node reads the shared document from the Initializer on each call
    /// rather than keeping its own reference, so all nodes act on whatever document is current at
    /// that moment.
    /// </summary>
    public static class Quick
    {
        /// <summary>
        /// The empty static constructor is kept out of the Dynamo library by the attribute, so it
        /// never shows up as a node.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Quick()
        {
        }

        /// <summary>
        /// The MultiReturn name must match the dictionary key RebarContainerId so Dynamo can map
        /// the value to the output port. Unlike the other nodes here, this one creates no
        /// container; it appends to the rebarContainer it is given.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerId" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> AppendItemFromCurvesAndShape(Object rebarContainer,
                                         Object rebarShape,
                                         Object rebarBarType,
                                         Object XYZnormal,
                                         BLSystemReinforcement.RevitWrappers.CurveCollection curveCollection,
                                         Boolean stopEval = false)
        {
            // stopEval acts as a gate: with stopEval = true no call reaches the document and the
            // node outputs {RebarContainerId: null}, so a graph can be wired up without changing
            // the model.
            if (!stopEval)
            {
                // Both hook-type arguments are passed as null and the two trailing arguments are
                // fixed to "Left". The output Id is read from the object this call returns, not
                // from the rebarContainer input.
                var RebarContainer = ServiceReinforcement.ServiceRebarContainer.AppendItemFromCurvesAndShape(
                                               CaribouReinforcement.System.Initializer.Document,
                                               rebarContainer,
                                               rebarShape,
                                               rebarBarType,
                                               null,
                                               null,
                                               XYZnormal,
                                               curveCollection,
                                               "Left",
                                               "Left");

                // The key here is the only place the output name is tied to the MultiReturn
                // attribute; renaming one without the other breaks the port mapping.
                return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", RebarContainer.Id
                }
            };
            }
            else
            {
                // Same key as the live branch, so downstream nodes see the same port whether or
                // not evaluation ran.
                return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", null
                }
            };
            }
        }


        /// <summary>
        /// Builds a new container on the host given by hostElementId and fills it from a curve
        /// collection, instead of appending to an existing container.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerId" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CreateFromHostCurveCollectionAndShape(Object hostElementId,
                                 Object rebarShape,
                                 Object rebarBarType,
                                 Object XYZnormal,
                                 BLSystemReinforcement.RevitWrappers.CurveCollection curveCollectionWrapper,
                                 Boolean stopEval = false)
        {
               // When stopEval is true, Create is never reached, so no empty container is left in
               // the model.
               if (!stopEval)
            {
            // Create is evaluated as an argument before the append runs, so the container exists
            // when items are added to it. As in the first node, the Id comes from the value the
            // append call returns.
            var RebarContainer = ServiceReinforcement.ServiceRebarContainer.AppendItemFromCurvesAndShape(
                                               CaribouReinforcement.System.Initializer.Document,
                                               ServiceReinforcement.ServiceRebarContainer.Create(CaribouReinforcement.System.Initializer.Document, hostElementId),
                                               rebarShape,
                                               rebarBarType,
                                               null,
                                               null,
                                               XYZnormal,
                                               curveCollectionWrapper,
                                               "Left", "Left");

            return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", RebarContainer.Id
                }
            };
            }
            else
            {
                return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", null
                }
            };
            }
        }

        /// <summary>
        /// Creates a container on the host and fills it from a single curve loop, with no hooks.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerId" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CreateFromCurveLoopAndShape(Object hostElementId,
                                 Object rebarShape,
                                 Object rebarBarType,
                                 Object XYZnormal,
                                 BLSystemReinforcement.RevitWrappers.CurveLoopWrapper curveLoopWrapper,
                                     Boolean stopEval = false)
        {
            if (!stopEval)
            {
            // The container is kept in a local so its Id can be reported after the append, whose
            // return value is discarded.
            var container = ServiceReinforcement.ServiceRebarContainer.Create(CaribouReinforcement.System.Initializer.Document, hostElementId);
            // The output comes from the container local, not from the append result.
            ServiceReinforcement.ServiceRebarContainer.AppendItemFromCurvesAndShape(
                                  CaribouReinforcement.System.Initializer.Document,
                                  container,
                                  rebarShape,
                                  rebarBarType,
                                  null,
                                  null,
                                  XYZnormal,
                                  curveLoopWrapper,
                                  "Left", "Left");

            return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", container.Id
                }
            };
            }
            else
            {
                return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", null
                }
            };
            }
        }

        /// <summary>
        /// Overload of the curve-loop node that passes startHookType and endHookType through where
        /// the other nodes pass null; every other argument matches the hookless version.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerId" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CreateFromCurveLoopAndShape(Object hostElementId,
                                 Object rebarShape,
                                 Object rebarBarType,
                                 Object XYZnormal,
                                 BLSystemReinforcement.RevitWrappers.CurveLoopWrapper curveLoopWrapper,
                                 Object startHookType,
                                 Object endHookType,
                                     Boolean stopEval = false)
        {
            if (!stopEval)
            {
            // Create must run first, because the append needs the container it returns.
            var container = ServiceReinforcement.ServiceRebarContainer.Create(CaribouReinforcement.System.Initializer.Document, hostElementId);
            // The hook types go in the fifth and sixth positions, start before end, in the same
            // slots that hold null in the other calls.
            ServiceReinforcement.ServiceRebarContainer.AppendItemFromCurvesAndShape(
                                  CaribouReinforcement.System.Initializer.Document,
                                  container,
                                  rebarShape,
                                  rebarBarType,
                                  startHookType,
                                  endHookType,
                                  XYZnormal,
                                  curveLoopWrapper,
                                  "Left", "Left");

            return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", container.Id
                }
            };
            }
            else
            {
                return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", null
                }
            };
            }
        }

        /// <summary>
        /// Same path as the single-loop node, but it takes a collection of curve loops and hands it
        /// to the append call unchanged in one call.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerId" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CreateFromHostCurveLoopCollectionAndShape(Object hostElementId,
                                 Object rebarShape,
                                 Object rebarBarType,
                                 Object XYZnormal,
                                 BLSystemReinforcement.RevitWrappers.CurveLoopWrapperCollection curveLoopWrapperCollection,
                                     Boolean stopEval = false)
        {
            if (!stopEval)
            {
            // A single container is created for the whole loop collection; no loop gets its own
            // container.
            var container = ServiceReinforcement.ServiceRebarContainer.Create(CaribouReinforcement.System.Initializer.Document, hostElementId);
            ServiceReinforcement.ServiceRebarContainer.AppendItemFromCurvesAndShape(
                                               CaribouReinforcement.System.Initializer.Document,
                                               container,
                                               rebarShape,
                                               rebarBarType,
                                               null,
                                               null,
                                               XYZnormal,
                                               curveLoopWrapperCollection,
                                               "Left", "Left");

            return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", container.Id
                }
            };
            }
            else
            {
                return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", null
                }
            };
            }
        }
        /// <summary>
        /// Same as CreateFromHostCurveLoopCollectionAndShape except that the normal input is a
        /// NormalCollection rather than a single object.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerId" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CreateFromHostCurveLoopCollectionAndShape_NormalCol(Object hostElementId,
                                 Object rebarShape,
                                 Object rebarBarType,
                                 BLSystemReinforcement.RevitWrappers.NormalCollection XYZnormal,
                                 BLSystemReinforcement.RevitWrappers.CurveLoopWrapperCollection curveLoopWrapperCollection,
                                     Boolean stopEval = false)
        {
            if (!stopEval)
            {
            var container = ServiceReinforcement.ServiceRebarContainer.Create(CaribouReinforcement.System.Initializer.Document, hostElementId);
            // The NormalCollection is passed in the same slot that takes a single normal
            // elsewhere.
            ServiceReinforcement.ServiceRebarContainer.AppendItemFromCurvesAndShape(
                                               CaribouReinforcement.System.Initializer.Document,
                                               container,
                                               rebarShape,
                                               rebarBarType,
                                               null,
                                               null,
                                               XYZnormal,
                                               curveLoopWrapperCollection,
                                               "Left", "Left");

            return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", container.Id
                }
            };
            }
            else
            {
                return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", null
                }
            };
            }
        }
        /// <summary>
        /// Takes a collection of curve collections and passes it whole to one append call on a
        /// freshly created container.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerId" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CreateFromHostCurveCollectionCollectionAndShape(Object hostElementId,
                                 Object rebarShape,
                                 Object rebarBarType,
                                 Object XYZnormal,
                                 BLSystemReinforcement.RevitWrappers.CurveCollectionCollection curveCollectionWrapperCollection,
                                     Boolean stopEval = false)
        {
            if (!stopEval)
            {
            var container = ServiceReinforcement.ServiceRebarContainer.Create(CaribouReinforcement.System.Initializer.Document, hostElementId);
            ServiceReinforcement.ServiceRebarContainer.AppendItemFromCurvesAndShape(
                                               CaribouReinforcement.System.Initializer.Document,
                                               container,
                                               rebarShape,
                                               rebarBarType,
                                               null,
                                               null,
                                               XYZnormal,
                                               curveCollectionWrapperCollection,
                                               "Left", "Left");

            return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", container.Id
                }
            };
            }
            else
            {
                return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", null
                }
            };
            }
        }
        /// <summary>
        /// Takes a single curve object as the curve input and passes it to the append call without
        /// wrapping it.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerId" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CreateFromHostIndividualCurveAndShape(Object hostElementId,
                                 Object rebarShape,
                                 Object rebarBarType,
                                 Object XYZnormal,
                                 Object curve, Boolean stopEval = false)
        {
            if (!stopEval)
            {
            var container = ServiceReinforcement.ServiceRebarContainer.Create(CaribouReinforcement.System.Initializer.Document, hostElementId);
            // The curve goes in the same slot as the collections in the other nodes.
            ServiceReinforcement.ServiceRebarContainer.AppendItemFromCurvesAndShape(
                                               CaribouReinforcement.System.Initializer.Document,
                                               container,
                                               rebarShape,
                                               rebarBarType,
                                               null,
                                               null,
                                               XYZnormal,
                                               curve,
                                               "Left", "Left");

            return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", container.Id
                }
            };
            }
            else
            {
                 // Stopped evaluation yields a null Id, as in every other node in this class.
                 return new Dictionary<string, object>
            {
                {
                    "RebarContainerId", null
                }
            };
            }

        }
    }
}
