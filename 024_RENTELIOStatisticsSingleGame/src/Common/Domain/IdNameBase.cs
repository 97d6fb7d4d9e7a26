/*
 * Base types for setup entries that carry an id and a name, optionally with a number or a sort key
 * and description, plus extensions that fill them from XML attributes. The generic helpers return
 * the same object, so they can be chained after an object initializer, as the setup parsers do.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain
{
    public abstract class IdNameBase
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
    }

    public abstract class IdNameNumberBase : IdNameBase
    {
        public int Number { get; internal set; }
    }

    public abstract class IdNameSortDescBase : IdNameBase
    {
        public int Sort { get; internal set; }

        public string Description { get; internal set; }
    }

    public static class Extension
    {
        public static void Parse(this IdNameBase obj, XElement node)
        {
            obj.Id = node.ReadAInt("Id");
            obj.Name = node.ReadAString("Name");
        }

        /// <summary>
        /// Returns obj itself, so a call such as new X { ... }.ParseIdName(node) both fills and
        /// yields the object.
        /// </summary>
        public static T ParseIdName<T>(this T obj, XElement node) where T : IdNameBase
        {
            Parse(obj, node);
            return obj;
        }

        public static void Parse(this IdNameSortDescBase obj, XElement node)
        {
            // The cast picks the IdNameBase overload. Without it the call would bind to this same
            // method and recurse without end.
            Parse(obj as IdNameBase, node);

            obj.Sort = node.ReadAInt("Sort");
            obj.Description = node.ReadAStringNull("Description");
        }

        /// <summary>
        /// Reads the same attributes as the non-generic overload but returns obj for chaining.
        /// Description stays null when the attribute is missing.
        /// </summary>
        public static T ParseIdNameSortDesc<T>(this T obj, XElement node) where T : IdNameSortDescBase
        {
            Parse(obj as IdNameBase, node);

            obj.Sort = node.ReadAInt("Sort");
            obj.Description = node.ReadAStringNull("Description");

            return obj;
        }
    }
}
