/*
 * Defines the entity contract (Id and Activo), a grid-row base that links a row back to its
 * entity, and the user and employee types read from JSON.
 */
using IPoint.Commons.Interfaces;

namespace IPoint.Commons.Interfaces
{
    public interface ISTEntity
    {
        long Id { get; }
        bool Activo { get; }
    }

    public class EntitySelectionData
    {
        /// <summary>
        /// Set by the facade or the selection window so that accepting a row returns its entity.
        /// </summary>
        public ISTEntity Entity;
    }
}

namespace IPoint.Entities
{
    public class TipoEmpleado : ISTEntity
    {
        public long Id { get; set; }
        /// <summary>
        /// Defaults to true, so JSON entries without Activo count as active.
        /// </summary>
        public bool Activo { get; set; } = true;
        public string Nombre { get; set; }
    }

    /// <summary>
    /// Not an ISTEntity, so it is reached only through a Usuario and never listed by the facade.
    /// </summary>
    public class Empleado
    {
        public string Nombre { get; set; }
        public string Apellido { get; set; }
        public int NumeroEmpleado { get; set; }
        public TipoEmpleado TipoEmpleado { get; set; }
    }

    public class Usuario : ISTEntity
    {
        public long Id { get; set; }
        public bool Activo { get; set; } = true;
        public string NombreUsuario { get; set; }
        public Empleado Empleado { get; set; }
    }

    public class VendedorSelectionData : EntitySelectionData
    {
        public string NombreUsuario { get; set; }
        public string Nombre { get; set; }
        public string Apellido { get; set; }
        public string TipoEmpleado { get; set; }
        public int NumeroEmpleado { get; set; }
    }
}
