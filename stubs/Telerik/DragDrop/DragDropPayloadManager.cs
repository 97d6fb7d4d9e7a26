// Stand-in for Telerik UI for WPF (not served): the drag payload, a WPF DataObject filled through
// SetData.
using System.Windows;
using Telerik.Windows.DragDrop.Behaviors;

namespace Telerik.Windows.DragDrop
{
    public static class DragDropPayloadManager
    {
        /// <summary>
        /// A new empty payload; the converter is not used by the stand-in.
        /// </summary>
        public static IDragPayload GeneratePayload(object dataConverter)
        {
            return new DragPayload();
        }
    }

    internal class DragPayload : IDragPayload
    {
        public DragPayload()
        {
            DataObject = new DataObject();
        }

        /// <summary>
        /// What WPF's drag and drop carries, so drop handlers read it as a DataObject.
        /// </summary>
        public DataObject DataObject { get; private set; }

        public void SetData(string format, object data)
        {
            DataObject.SetData(format, data);
        }
    }
}

namespace Telerik.Windows.DragDrop.Behaviors
{
    public interface IDragPayload
    {
        void SetData(string format, object data);
    }
}
