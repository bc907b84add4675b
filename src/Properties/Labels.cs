/*
 * Constant UI texts; the title is a format string with one {0} placeholder.
 */
namespace IPoint_Sales.Properties
{
    public static class Labels
    {
        public const string EntitySelectionWindow_Title = "Selección de {0}";
        public const string VendedorSelection_Vendedor = "Vendedor";
    }
}
