// Stand-in for Dynamo's DynamoServices.dll: the two attributes that zero-touch nodes carry.
// Dynamo reads them when it loads the library; here they only hold their values.
using System;

namespace Autodesk.DesignScript.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public class IsVisibleInDynamoLibraryAttribute : Attribute
    {
        public IsVisibleInDynamoLibraryAttribute(bool visible)
        {
            Visible = visible;
        }

        public bool Visible { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class MultiReturnAttribute : Attribute
    {
        public MultiReturnAttribute(params string[] names)
        {
            ReturnKeys = names;
        }

        public string[] ReturnKeys { get; }
    }
}
