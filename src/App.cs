/*
 * Opens the salesperson picker once in single-selection mode and shows the user name of each
 * chosen user.
 */
using IPoint.Branch.BL;
using IPoint.Commons.UI.BaseWindows;
using IPoint.Commons.UI.Interfaces;
using IPoint.Entities;
using IPoint_Sales.Busquedas;
using System;
using System.Windows;

namespace IPoint_Sales
{
    public class App : Application, IIPointApp
    {
        /// <summary>
        /// Reads datos.json beside the executable when the App is constructed.
        /// </summary>
        public object Facade { get; } = new BranchFacade(AppContext.BaseDirectory + "datos.json");

        [STAThread]
        static void Main()
        {
            foreach (Usuario usuario in VendedorSelectionWindow.Select(new App(), SelectionType.Single))
            {
                MessageBox.Show(usuario.NombreUsuario);
            }
        }
    }
}
