// Stand-in for Dynamo's DynamoCore.dll: the node attributes of Dynamo.Graph.Nodes that the
// library names. Dynamo reads them to list a node; here they only hold their values.
using System;

namespace Dynamo.Graph.Nodes
{
    [AttributeUsage(AttributeTargets.All)]
    public class IsDesignScriptCompatibleAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public class NodeCategoryAttribute : Attribute
    {
        public NodeCategoryAttribute(string category)
        {
            ElementCategory = category;
        }

        public string ElementCategory { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class NodeNameAttribute : Attribute
    {
        public NodeNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class NodeDescriptionAttribute : Attribute
    {
        public NodeDescriptionAttribute(string description)
        {
            ElementDescription = description;
        }

        public string ElementDescription { get; }
    }
}
