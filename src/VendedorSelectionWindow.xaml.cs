/*
 * Lets the user pick a seller-type Usuario from a searchable list. The constructor loads the
 * employee types for the type filter, and Controls_Loaded captures the two filter text editors as
 * they load. GetFilteredItems then sends the editors' text and the chosen TipoEmpleado to
 * BranchFacade and returns the matches as selection rows. CreateDataFromEntity turns a single
 * Usuario into the same kind of row.
 */
using IPoint.Branch.BL;
using IPoint.Common.BL.Utils;
using IPoint.Commons.Interfaces;
using IPoint.Commons.UI.BaseWindows;
using IPoint.Commons.UI.Interfaces;
using IPoint.Commons.Utils;
using IPoint.Entities;
using IPoint_Sales.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


namespace IPoint_Sales.Busquedas
{
    /// <summary>
    /// Interaction logic for VendedorSelection.xaml
    /// </summary>
    public partial class VendedorSelectionWindow : SingletonEntitySelectionWindow<Usuario, VendedorSelectionWindow>
    {
        private BranchFacade BranchFacade;

        /// <summary>
        /// Set by Controls_Loaded, not by the XAML, so it stays null until its editor has loaded.
        /// </summary>
        private DevExpress.Xpf.Editors.TextEdit txtNombreUsuario;

        private DevExpress.Xpf.Editors.TextEdit txtNombreApellido;

        /// <summary>
        /// Employee type chosen as a filter.
        /// </summary>
        private TipoEmpleado _tipoEmpleado;

        private List<TipoEmpleado> _tipoEmpleadoLookup;

        #region Filter Prop Data
        public TipoEmpleado TipoEmpleado { get => _tipoEmpleado; set => _tipoEmpleado = value; }
        #endregion

        #region lookup entities
        public List<TipoEmpleado> TipoEmpleadoLookup { get => _tipoEmpleadoLookup; set => _tipoEmpleadoLookup = value; }
        #endregion

        #region Constructor
        protected VendedorSelectionWindow(IIPointApp app, SelectionType mode) : base(app, mode)
        {
            // The facade is cast to BranchFacade because the vendor queries below are only on that
            // type.
            BranchFacade = this.Facade as BranchFacade;

            // The lookup is filled before InitializeComponent, so the list already exists when the
            // XAML is built.
            this.TipoEmpleadoLookup = BranchFacade.GetAllObject<TipoEmpleado>(null, true);

            InitializeComponent();
        }
        #endregion

        #region Title
        public override string MakeTitle()
        {
            return string.Format(Labels.EntitySelectionWindow_Title, Labels.VendedorSelection_Vendedor);
        }

        #endregion

        #region GetFilteredItems
        /// <summary>
        /// Both editors must have been captured by Controls_Loaded, since their Text is read here.
        /// </summary>
        public override List<EntitySelectionData> GetFilteredItems(WaitCursorHelper wait)
        {
            return BranchFacade.GetVendedoresSucursalByFilter(
                this.txtNombreUsuario.Text,
                this.txtNombreApellido.Text,
                this.TipoEmpleado.IdOrNull(),
                true).Cast<EntitySelectionData>().ToList();

        }
        #endregion

        #region CreateDataFromEntity
        public override EntitySelectionData CreateDataFromEntity(ISTEntity entity)
        {
            Usuario u = entity as Usuario;

            VendedorSelectionData data = new VendedorSelectionData();
            data.Apellido = u.Empleado.Apellido;
            data.Nombre = u.Empleado.Nombre;
            data.NombreUsuario = u.NombreUsuario;
            // Only the employee type's name goes into the row, not the type itself.
            data.TipoEmpleado = u.Empleado.TipoEmpleado.Nombre;
            data.NumeroEmpleado = u.Empleado.NumeroEmpleado;

            return data;
        }
        #endregion

        #region Eventos


        #region Controls_Loaded
        private void Controls_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Editors are matched by Tag; a null Tag throws here and goes to ExceptionHandler,
                // and other tags are ignored.
                switch ((sender as FrameworkElement).Tag.ToString())
                {
                    case "txtNombreUsuario":
                        this.txtNombreUsuario = sender as DevExpress.Xpf.Editors.TextEdit;
                        break;

                    case "txtNombreApellido":
                        this.txtNombreApellido = sender as DevExpress.Xpf.Editors.TextEdit;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, this);
            }
        }
        #endregion

        #endregion



    }
}
