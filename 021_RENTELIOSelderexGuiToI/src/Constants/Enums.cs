/*
 * Nests one enum whose four members take the default values 0 to 3.
 */
namespace RENTELIO.Selderex.Gui.ToI.Constants
{
    public static class Enums
    {
        public enum ExtraTagEnum { Extra1, Extra2, Extra3, Extra4 };
    }
}
