/*
 * Checks facade queries against the application's datos.json, so these expectations depend on that
 * file's contents.
 */
using IPoint.Branch.BL;
using IPoint.Entities;
using System.Linq;
using Xunit;

namespace IPoint.Tests
{
    public class BranchFacadeTests
    {
        /// <summary>
        /// The relative path is resolved from the test's working directory, which is usually the
        /// build output folder four levels below the solution.
        /// </summary>
        private readonly BranchFacade facade = new BranchFacade("../../../../src/datos.json");

        [Fact]
        public void LookupDeTiposEmpleadoDaSoloLosActivos()
        {
            // Expects only active types, in file order.
            Assert.Equal(new[] { "Vendedor", "Cajero" }, facade.GetAllObject<TipoEmpleado>(null, true).Select(t => t.Nombre));
        }

        [Fact]
        public void ParteDelApellidoEnOtraCajaEncuentraSuUsuario()
        {
            // A case-insensitive partial surname must match exactly one active user.
            VendedorSelectionData fila = Assert.Single(facade.GetVendedoresSucursalByFilter("", "GARC", null, true));
            Assert.Equal(("jgarcia", "Juan", "García", "Vendedor", 101), (fila.NombreUsuario, fila.Nombre, fila.Apellido, fila.TipoEmpleado, fila.NumeroEmpleado));
            Assert.Equal(1, Assert.IsType<Usuario>(fila.Entity).Id);
        }

        [Fact]
        public void UsuarioConUnTipoQueNoTieneNoEncuentraNada()
        {
            // The user exists, but its employee type id is not 2, so the type filter alone empties
            // the result.
            Assert.Empty(facade.GetVendedoresSucursalByFilter("jgarcia", "", 2, true));
        }

        [Fact]
        public void TextosVaciosNoFiltranYSoloActivosFalseIncluyeInactivos()
        {
            Assert.Equal(2, facade.GetVendedoresSucursalByFilter("", "", null, true).Count);
            // The difference between 2 and 3 is one inactive user that is included only when
            // soloActivos is false.
            Assert.Equal(3, facade.GetVendedoresSucursalByFilter("", "", null, false).Count);
        }
    }
}
