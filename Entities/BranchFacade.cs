/*
 * Loads entities from a JSON file into one in-memory list and answers queries by type. The
 * constructor reads the "TiposEmpleado" and "Usuarios" arrays. GetAllObject filters by type, an
 * optional predicate and Activo. GetVendedoresSucursalByFilter turns the matching users into grid
 * rows.
 */
using IPoint.Commons.Interfaces;
using IPoint.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace IPoint.Branch.BL
{
    public class BranchFacade
    {
        private readonly List<ISTEntity> objetos = new List<ISTEntity>();

        public BranchFacade(string archivoDatos)
        {
            using JsonDocument datos = JsonDocument.Parse(File.ReadAllText(archivoDatos));
            // GetProperty throws KeyNotFoundException if the array is absent. The default options
            // match JSON names to property names case-sensitively.
            objetos.AddRange(datos.RootElement.GetProperty("TiposEmpleado").Deserialize<List<TipoEmpleado>>());
            objetos.AddRange(datos.RootElement.GetProperty("Usuarios").Deserialize<List<Usuario>>());
        }

        public List<T> GetAllObject<T>(Func<T, bool> filtro, bool soloActivos) where T : ISTEntity
        {
            // A null filter accepts every object; with soloActivos false, inactive ones are kept
            // too.
            return objetos.OfType<T>().Where(o => (filtro == null || filtro(o)) && (!soloActivos || o.Activo)).ToList();
        }

        public List<VendedorSelectionData> GetVendedoresSucursalByFilter(string nombreUsuario, string nombreApellido, long? idTipoEmpleado, bool soloActivos)
        {
            StringComparison sinCaso = StringComparison.OrdinalIgnoreCase;
            // Contains with an empty string is true, so empty text does not filter. The second
            // text may match either first name or surname, ignoring case: "GARC" matches "García".
            return GetAllObject<Usuario>(u => u.NombreUsuario.Contains(nombreUsuario, sinCaso)
                && (u.Empleado.Nombre.Contains(nombreApellido, sinCaso) || u.Empleado.Apellido.Contains(nombreApellido, sinCaso))
                && (idTipoEmpleado == null || u.Empleado.TipoEmpleado.Id == idTipoEmpleado), soloActivos)
                .Select(u => new VendedorSelectionData
                {
                    Entity = u,
                    NombreUsuario = u.NombreUsuario,
                    Nombre = u.Empleado.Nombre,
                    Apellido = u.Empleado.Apellido,
                    TipoEmpleado = u.Empleado.TipoEmpleado.Nombre,
                    NumeroEmpleado = u.Empleado.NumeroEmpleado
                }).ToList();
        }
    }
}

namespace IPoint.Common.BL.Utils
{
    public static class EntityUtils
    {
        /// <summary>
        /// Gives null for a null entity instead of throwing.
        /// </summary>
        public static long? IdOrNull(this ISTEntity entity)
        {
            return entity?.Id;
        }
    }
}
