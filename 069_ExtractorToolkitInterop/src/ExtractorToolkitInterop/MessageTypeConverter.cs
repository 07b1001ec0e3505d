using System;
using autodesk.cloudplatform.designmetadata;

namespace ExtractorToolkitInterop
{
    //! Maps the toolkit's geometry node message types onto design metadata message types.
    internal static class MessageTypeConverter
    {
        /// <summary>
        /// Only Info, Warning and Error map to a design metadata type; any other value, including
        /// an undefined numeric value, throws.
        /// </summary>
        internal static DesignTreeNode.MessageType ConvertMessageType(GeometryNodeMessageType msgType)
        {
            switch (msgType)
            {
                case GeometryNodeMessageType.Info:
                    return DesignTreeNode.MessageType.Info;
                case GeometryNodeMessageType.Warning:
                    return DesignTreeNode.MessageType.Warning;
                case GeometryNodeMessageType.Error:
                    return DesignTreeNode.MessageType.Error;
            }
            // The message shows the enum's name, or its number when the value is undefined.
            throw new System.NotSupportedException(string.Format("{0} is not a supported message type.", msgType));
        }
    }
}
