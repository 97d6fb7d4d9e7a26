/*
 * Carries the tag of the element to focus, plus the previous element's tag and content.
 */
using System;

namespace RENTELIO.Selderex.Gui.Infrastructure.Base
{
    public class FocusEventArgs : EventArgs
    {
        public string ElementTag;
        public string OldElementTag;
        public string OldElementContent;
        public FocusEventArgs() { }
    }
}
